/*
 * Runs a next-day reward panel that shows a draggable 3D pet model rendered into a texture and
 * lets the online hero claim the reward. Awake caches the widgets and Start wires the click and
 * drag handlers. UpdateView creates the model and shows either the claim button or the label,
 * depending on whether the hero's open time falls on today. Claiming only sends a request to the
 * server. OnDisable and OnMoveOut stop the countdown and destroy the model, and the countdown
 * closes the panel by itself after about ten seconds.
 */
using UnityEngine;
using System.Collections;
using Proto;
/**
次日钜惠面板. 
 */
public class MiracleUINextDayReward : MonoBehaviour {
    private Transform m_trans;
    private UITexture m_rtTexture;
    private GameObject m_btnGet;
    private UILabel m_label;
    private GameObject m_closeBtn;

    private bool isInit;
    void Awake()
    {
        InitComponent();
    }
    void Start()
    {
        RegiserClickEvent();
    }
    void OnDisable()
    {
        StopCountDown();
        if (null != Miracle3DUIModelManager.Instance)
            Miracle3DUIModelManager.Instance.Destroy3DModel();
    }
    void OnBack()
    {
        if (this.gameObject.activeSelf)
            UpdateView();
    }

    /// <summary>
    /// 切换界面
    /// </summary>
    void OnMoveOut()
    {
        if (this.gameObject.activeSelf)
        {
            // Calls OnDisable by hand so the countdown stops and the model is destroyed even
            // though the object stays active.
            OnDisable();
        }
    }
    #region 设置界面
    /// <summary>
    /// 初始化控件
    /// </summary>
    public void InitComponent()
    {
        if(isInit) return;
        m_trans = transform;
        m_rtTexture = m_trans.FindChild("RtTexture").GetComponent<UITexture>();
        m_btnGet = m_trans.FindChild("Btn_Get").gameObject;
        m_label = m_trans.FindChild("Label").GetComponent<UILabel>();
        m_closeBtn = m_trans.FindChild("CloseSprite").gameObject;
    }

    private void RegiserClickEvent()
    {
        UIEventListener.Get(m_btnGet).onClick = OnClickGetBtn;
        UIEventListener.Get(m_closeBtn).onClick =OnClickClose;
        UIEventListener.Get(m_rtTexture.gameObject).onDrag = DragAvatar;
    }
    public void OnClickGetBtn(GameObject go)
    {
		MiracleHeroRole heroRole = Singleton<MiracleHero>.Instance.OnLineHeroRole;
		// A claim needs all three: the reward is not yet taken, an open time is recorded, and
		// today is a different day from that open time. In any other case the click does nothing
		// and shows nothing.
		if(heroRole != null && heroRole.NextDayHasGotReward == false && heroRole.NextDayOpenTime > 0 && !Singleton<MiracleTime>.Instance.IsSameDay(heroRole.NextDayOpenTime))
        {
            SendNextDayReward();
        }
    }
    public void SendNextDayReward()
    {
        CmdNextDayRewardGetReq req = new CmdNextDayRewardGetReq();
        byte[] msg = Message<NextDayRewardMessage>.Instance.GetData<CmdNextDayRewardGetReq>(req);
        // Nothing in this class changes the button after sending; the view changes only when
        // UpdateView runs again.
        Net.NetClient.Instance.SendData(msg, true);
    }


    public void OnClickClose(GameObject go)
    {
        StopCountDown();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINextDayReward);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void UpdateView()
    {
		MiracleHeroRole heroRole = Singleton<MiracleHero>.Instance.OnLineHeroRole;
		if(heroRole != null && heroRole.NextDayHasGotReward == false && heroRole.NextDayOpenTime > 0 )
        {
            ConstData constData = InfoMgr<ConstData>.Instance.GetInfo(224);
            if (constData == null)
            {
                DebugUtil.LogError("ConstData key 224 Not Found!!!");
                return;
            }
            // Const entry 224 is a '#'-separated string. Only the fourth field (index 3) is used,
            // as the pet model ID, so at least four fields are needed. int.Parse throws if that
            // field is not an integer.
            string[] constParam = constData.constdata.Split('#');
            if (constParam == null || constParam.Length < 4)
            {
                DebugUtil.LogError("ConstData key 224 is Wrong!!!");
                return;
            }
            // The callback puts the model camera's render target on the UITexture once the model
            // is ready.
            Miracle3DUIModelManager.Instance.CreateNextDayPet3DModel(int.Parse(constParam[3]), () => { m_rtTexture.mainTexture = Miracle3DUIModelManager.Instance.m_Camera.targetTexture; }, 28);
            // On the same day as the open time, the button is hidden and the label shown. On a
            // later day, the button is shown and the label hidden. This matches the check in
            // OnClickGetBtn.
            if (Singleton<MiracleTime>.Instance.IsSameDay(heroRole.NextDayOpenTime))
            {
                m_btnGet.SetActive(false);
                m_label.alpha = 1f;
            }
            else 
            {
                m_btnGet.SetActive(true);
                m_label.alpha = 0f;
            }
                
        }
      
    }
    #endregion
    #region 倒计时

    public void StatCountDown()
    {
        // Stops the running countdown first, so a second call restarts the full ten seconds
        // instead of running two coroutines. The name-based start is what lets StopCoroutine find
        // it by name.
        this.StopCoroutine("CountDown");
        this.StartCoroutine("CountDown");
    }

    public void StopCountDown()
    {
        this.StopCoroutine("CountDown");
    }

    private IEnumerator CountDown()
    {
        float closeTime = 10f;
        while (closeTime > 0f)
        {
            // Subtracts scaled frame time, so the close follows game time, not real time.
            closeTime -= Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINextDayReward);
    }
    #endregion


    private void DragAvatar(GameObject go, Vector2 v)
    {
        Miracle3DUIModelManager.Instance.OnDrag(v);
    }
}
