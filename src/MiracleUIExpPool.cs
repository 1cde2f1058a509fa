/*
 * Drives the HUD button for the sealed-experience pool and holds the pool figures that
 * MiracleUIExpPoolPackage reads. InitCommpent runs only once and indexes every LevelInfo row with
 * a non-zero day by id. OnEnable refreshes at once and then subscribes to
 * MiracleUpdateLimitExpEvt. UpdateLimitExpData shows or hides the button, finds the LevelInfo for
 * the hero's current limit level and picks the gain tier curExpGetScale from the stored exp. It
 * also starts a one-second countdown toward limitOpenTime, where 9999 means there is no time
 * limit. When the countdown reaches zero, it stops and asks the server for fresh pool information.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using ProtoBuf;
using Net;

public class MiracleUIExpPool : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to wake; a later one keeps its own state but is not reachable
    /// here.
    /// </summary>
    public  static MiracleUIExpPool Instance;

    private GameObject expPoolBtn;
	private UISprite expPoolColor;

	private bool init = false;

    /// <summary>
    /// Tier 1 to 3, chosen from the sealexp thresholds and reset to 1 when the pool is empty.
    /// </summary>
    public uint curExpGetScale;

	public Dictionary<int, LevelInfo> levelLimitDic = new Dictionary<int, LevelInfo>();
    public LevelInfo curLevelInfo = null;
	
	public uint haveTime = 0;
	/// <summary>
	/// Remembers the open time the running countdown was started for, so repeated events with the
	/// same time don't restart it.
	/// </summary>
	public uint OldOpentime = 0;

	// Use this for initialization
	public void Awake () 
	{
        if (Instance == null)
        {
            Instance = this;
        }
        // Called from Awake, Start, OnEnable and the update paths because any of them may run
        // first; the init flag makes the repeats do nothing.
        InitCommpent();
	}

    public void Start()
    {
        InitCommpent();
    }
	
	public void InitCommpent()
    {
        if (init)
        {
            return;
        }
        init = true;

        Transform tf = this.transform;
        expPoolBtn = tf.Find("Sprite_LvType").gameObject;
        expPoolBtn.gameObject.SetActive(false);
        expPoolColor = tf.Find("Sprite_LvType").GetComponent<UISprite>();

        UIEventListener.Get(expPoolBtn).onClick = OpenExpPoolPanle;

        // A later row with the same id replaces the earlier one instead of throwing on a duplicate
        // key.
        foreach(var temp in InfoMgr<LevelInfo>.Instance.InfoDic)
        {
			if(temp.Value.day != 0)
			{
				if(levelLimitDic.ContainsKey(temp.Value.id))
				{
					levelLimitDic[temp.Value.id] = temp.Value;
				}
				else
				{
					levelLimitDic.Add(temp.Value.id, temp.Value);
				}
			}
        }
    }
	
	public void OnEnable () 
	{
        InitCommpent();
        UpdateLimitExpData(null, null);
		// Registered after the immediate refresh, and removed again in OnDisable, so a disabled
		// button gets no events.
		MiracleEventCenter.Instance.Register<MiracleUpdateLimitExpEvt>(UpdateLimitExpData);
    }
		
	public void OnDisable()
    {
		MiracleEventCenter.Instance.Unregister<MiracleUpdateLimitExpEvt>(UpdateLimitExpData);
    }

	public void UpdateLimitExpData(object sender, MiracleUpdateLimitExpEvt evt)
    {
        InitCommpent();
        // With no stored exp the button is hidden and an open pool panel is closed, because the
        // panel has nothing to show.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp == 0)
        {
            expPoolBtn.gameObject.SetActive(false);
            curExpGetScale = 1;
			if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIExpPool))
			{
				MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIExpPool);
			}
            return;
        }
		else
		{
			expPoolBtn.gameObject.SetActive(true);
		}

        // Cleared first so a limit level missing from levelLimitDic leaves no stale LevelInfo
        // behind.
        curLevelInfo = null;
        foreach(var temp in levelLimitDic)
		{
			if(temp.Value.id == Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl)
			{
				curLevelInfo = temp.Value;
				break;
			}
		}
		
        if(curLevelInfo != null)
        {
            // Picks the first tier whose threshold is at least the stored exp; for example, with
            // sealexp {100, 200, 300} and 150 exp, i = 1 matches and the tier becomes 2. Above
            // every threshold the tier keeps its last value.
            for (int i = 0; i < curLevelInfo.factor.Length; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp <= curLevelInfo.sealexp[i])
                {
					curExpGetScale = (uint)(i + 1);
                    SetCurGetScaleColor();
                    break;
                }
            }
        }
        // An open time of 0, or one already in the past, starts no countdown; 9999 is exempt from
        // the past-time test.
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime == 0 || (Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime != 9999 && Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime < Singleton<MiracleTime>.Instance.CurServerTime))
        {
            DebugUtil.Log("解封时间小于服务器时间");
            return;
        }
        // The value 9999 means no time limit, so an open panel is refreshed and no countdown runs.
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime == 9999)
        {
            if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIExpPool))
            {
                MiracleUIExpPoolPackage expPackage = MiracleUIManager.Instance.GetUIRoot<MiracleUIExpPoolPackage>(MiracleEnumType.UIType.UIExpPool);
                expPackage.FreshShow();
            }
            return;
        }

        if (OldOpentime == Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime)
            return;

		// The check above ensures the open time is not earlier than the server time here, so the
		// unsigned subtraction cannot wrap.
		haveTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime - Singleton<MiracleTime>.Instance.CurServerTime;
		OldOpentime = Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime;

        // Cancels any earlier countdown before starting a new one at 0 s and repeating every 1 s.
        this.CancelInvoke("ShowHaveTime");
		InvokeRepeating ("ShowHaveTime", 0f, 1f);
    }

	public void ShowHaveTime()
	{
        InitCommpent();
		// Clamped to 0 because subtracting a later server time from the open time as uint would
		// wrap to a huge value.
		haveTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime > Singleton<MiracleTime>.Instance.CurServerTime
			? Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime - Singleton<MiracleTime>.Instance.CurServerTime
			: 0;
		if(haveTime >= 0)
		{
			if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIExpPool))
			{
				MiracleUIExpPoolPackage expPackage = MiracleUIManager.Instance.GetUIRoot<MiracleUIExpPoolPackage>(MiracleEnumType.UIType.UIExpPool);
                expPackage.FreshShow();
			}

			// At zero the countdown stops and a new pool-info request is sent, whose reply arrives
			// through the update event.
			if(haveTime == 0)
			{
				this.CancelInvoke("ShowHaveTime");
				SendGetNewLimitInfoReq();
			}
		}
	}

    public void SendGetNewLimitInfoReq()
    {
        CmdAttrLevelSealExpInfoReq proto = new CmdAttrLevelSealExpInfoReq();
        byte[] data = Message<AttrLevelSealExpInfoReq>.Instance.GetData<CmdAttrLevelSealExpInfoReq>(proto);
        NetClient.Instance.SendData(data);
    }

    public void SetCurGetScaleColor()
    {
        if (curExpGetScale == 0)
            return;

        // Tier 1 shows UI_Exp03 and tier 3 shows UI_Exp01; any other tier leaves the sprite
        // unchanged.
        switch (curExpGetScale)
        {
            case 1:
                expPoolColor.spriteName = "UI_Exp03";
                break;
            case 2:
                expPoolColor.spriteName = "UI_Exp02";
                break;
            case 3:
                expPoolColor.spriteName = "UI_Exp01";
                break;
            default:
                return;
        }
    }

    public void OpenExpPoolPanle(GameObject go)
    {
		// The panel is filled through InitView in the ShowPanel callback, once the panel instance
		// exists.
		MiracleUIManager.Instance.ShowPanel<MiracleUIExpPoolPackage>(MiracleEnumType.UIType.UIExpPool, Vector3.zero, (expPackage) => 
			{
				expPackage.InitView();
			});
    }
}
