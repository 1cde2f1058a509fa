/*
 * Runs the melee result screen. SetIsInstance is the entry point: it sets the mode, shows or hides
 * the countdown label, and calls SetUI. SetUI picks the win or fail logo from successReward, fills
 * in the score, sets an exit deadline in server time, and shows the reward icons. While the
 * countdown is on, Update counts down to that deadline and then calls Close, the same as pressing
 * the leave button after the reward claim has been sent. In instance mode, Close also hides the
 * melee panel and asks to leave the instance.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

/// <summary>
/// 乱天下结算界面
/// </summary>
public class MiracleUIMeleeAccount : MonoBehaviour
{
    public bool isInit = false;
    /// <summary>
    /// Seconds left before the automatic close, recomputed every frame.
    /// </summary>
    public uint curTimer;
    /// <summary>
    /// The exit deadline as an absolute server time.
    /// </summary>
    public uint curendTimer;
    /// <summary>
    /// Turns the countdown on. Only SetIsInstance sets it, and Close clears it.
    /// </summary>
    public bool isUpateTimer;
    /// <summary>
    /// Decides whether the score shows curKillNum and whether Close also leaves the instance.
    /// </summary>
    public bool isInstance = false;

    public GameObject Btn_Leave;
    public UISprite AccountLogo;
    public UILabel Label_Score;
    public UITable resultRewardTable;
    public UILabel leaveTimer;
    public UITable reward_table;
    /// <summary>
    /// The index order matters to SetUIReward: 0 is the kill reward, 1 the success reward, and 2
    /// the survival reward.
    /// </summary>
    public List<UISprite> rewardList = new List<UISprite>();

    public void Awake()
    {
        Init();
    }

    public void Start()
    {
        UIEventListener.Get(this.Btn_Leave).onClick = OnClick_Btn_Leave;
    }

    public void Update()
    {
        if (isUpateTimer)
            UpdateQuitTimer();
    }

    /// <summary>
    ///  初始化
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Transform mSel = transform;
        Btn_Leave = mSel.FindChild("Btn_Leave").gameObject;
        AccountLogo = mSel.FindChild("AccountLogo").GetComponent<UISprite>();
        Label_Score = mSel.FindChild("Label_Reward/Label_IndividualScore/Label_Score").GetComponent<UILabel>();
        resultRewardTable = mSel.FindChild("Label_Reward/Table").GetComponent<UITable>();
        leaveTimer = mSel.FindChild("Label").GetComponent<UILabel>();

        // Uses the same node as resultRewardTable. This field is the one that gets repositioned.
        reward_table = mSel.FindChild("Label_Reward/Table").GetComponent<UITable>();
        rewardList.Add(mSel.FindChild("Label_Reward/Table/Label_FractionReward/Sprite_FractionRewardItem").GetComponent<UISprite>());
        rewardList.Add(mSel.FindChild("Label_Reward/Table/Label_VictoryReward/Sprite_VictoryRewardItem").GetComponent<UISprite>());
        rewardList.Add(mSel.FindChild("Label_Reward/Table/Label_SurvivalReward/Sprite_VictoryRewardItem").GetComponent<UISprite>());
    }

    public void OnClick_Btn_Leave(GameObject go)
    {
        //胜负奖励领取
        SendRewardReq();
        // The reward claim is sent before closing, whatever the mode.
        Close();
    }

    public void SetUI()
    {
        // Counts as a win only when successReward exists and has an itemId above 0.
        bool isSuccess = false;
        if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward != null
            && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId > 0)
        {
            isSuccess = true;
        }
        AccountLogo.spriteName = isSuccess ? "UI_WiningLogo" : "UI_FailureLogo";
        if (isInstance)
        {
            Label_Score.text = Singleton<MiracleMeleeInstanceMessage>.Instance.curKillNum.ToString();
        }
        else
        {
            // Outside instance mode, text 976 is shown instead of a kill count.
            Label_Score.text = Singleton<MiracleLanguageManager>.Instance.GetText(976);
        }
        MeleeInstanceInfo instanceInfo = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.infoId);
        // For example, a server time of 1000 and a quitTime of 15 give a deadline of 1015. With no
        // instance info, the deadline is 1010.
        curendTimer = Singleton<MiracleTime>.Instance.CurServerTime;
        curTimer = 0;
        if (instanceInfo != null)
        {
            curendTimer = curendTimer + (uint)instanceInfo.quitTime;
        }
        else
        {
            curendTimer = curendTimer + 10;
        }

        //资源
        SetUIReward();
    }

    public void UpdateQuitTimer()
    {
        // The unsigned subtraction runs before the check. Once the deadline has passed it would
        // wrap around, but Close returns before that value can be shown. For example, a deadline
        // of 1015 at time 1010 shows 5.
        curTimer = curendTimer - Singleton<MiracleTime>.Instance.CurServerTime;
        // Uses <= so the screen closes at the exact deadline second.
        if (curendTimer <= Singleton<MiracleTime>.Instance.CurServerTime)
        {
            Close();
            return;
        }
        string timerString = Singleton<MiracleLanguageManager>.Instance.GetText(729, curTimer);
        leaveTimer.text = timerString;
    }

    public void SetUIReward()
    {
        // Hides every reward entry first, so icons from an earlier result do not stay on screen.
        foreach (var reward in rewardList)
        {
            reward.transform.parent.gameObject.SetActive(false);
        }
        // A reward shows only when it is non-null and has both an itemId and a num above 0. If the
        // item has no info record, it is logged and stays hidden.
        if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward != null
            && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId > 0
            && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.num > 0)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId);
            if (info != null)
            {
                rewardList[1].spriteName = info.icon;
                rewardList[1].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                DebugUtil.LogError("successReward未找到道具ID:" + Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId);
            }
        }

        if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward != null
            && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId > 0
            && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.num > 0)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId);
            if (info != null)
            {
                rewardList[0].spriteName = info.icon;
                rewardList[0].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                DebugUtil.LogError("killReward未找到道具ID:" + Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId);
            }
        }

        if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward != null
            && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId > 0
            && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.num > 0)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId);
            if (info != null)
            {
                rewardList[2].spriteName = info.icon;
                rewardList[2].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                DebugUtil.LogError("surviveReward未找到道具ID:" + Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId);
            }
        }
        // Repositions the table so hidden reward entries leave no gaps.
        reward_table.Reposition();
    }

    public void SendRewardReq()
    {
        CmdMeleeInstanceRewardGetReq req = new CmdMeleeInstanceRewardGetReq();
        var data = Message<MeleeInstanceRewardGetReqMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// 关闭结算界面
    /// </summary>
    public void Close()
    {
        // The timer stops first, so Update does not call Close again on later frames and resend
        // the quit request.
        isUpateTimer = false;
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIMeleeAccount);
        if (isInstance)
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIMelee);
            SendCmdInstanceQuitReq();
        }
    }

    public void SendCmdInstanceQuitReq()
    {
        CmdInstanceQuitReq req = new CmdInstanceQuitReq();
        var data = Message<QuitInstanceMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Must be called after Init, because it uses leaveTimer. The countdown runs only in instance
    /// mode.
    /// </summary>
    public void SetIsInstance(bool isInstance)
    {
        this.isInstance = isInstance;
        isUpateTimer = isInstance;
        leaveTimer.gameObject.SetActive(isInstance);
        SetUI();
    }
};
