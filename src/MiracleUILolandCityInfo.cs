/*
 * Shows the Loland instance HUD: four crown slots with holder guild icon, name and remaining time,
 * plus kill count, score and total experience. All values come from LuoLanInstanceInfo in the
 * MiracleLolandCityInstanceMessage singleton. Awake resolves the child widgets once. OnEnable
 * redraws everything, then subscribes to four notifications, and each one redraws only its own
 * part from the singleton rather than from the event payload. The crown held by
 * currBelongGuildFlag counts down in a coroutine started by SetCrownItem, and every crown refresh
 * stops all running coroutines first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using System;

/// <summary>
/// 罗兰_副本主界面
/// </summary>
public class MiracleUILolandCityInfo : MonoBehaviour 
{
    #region Private Static Member
    /// <summary>
    /// Parameterless callback raised when the battle ranking label is clicked; if nothing assigns
    /// openRankViewHandler, the click does nothing.
    /// </summary>
    public delegate void OpenRankViewHandler();
    public OpenRankViewHandler openRankViewHandler;
    #endregion

    #region Private Memeber
    /// <summary>
    /// One entry per crown slot, filled from children Node/Grid/1 to Node/Grid/4, so it holds four
    /// slots whose order matches the order of crownBelongInfos.
    /// </summary>
    List<CrownInfo> list_CrownInfo = new List<CrownInfo>();
    UILabel label_KillPoint;
    UILabel label_Score;
    UILabel label_CurGetExp;
    /// <summary>
    /// References to one slot's widgets; passing this struct by value to SetCrownItem still changes
    /// the shared widgets because its fields are references.
    /// </summary>
    public struct CrownInfo
    {
        public UISprite sprite_Icon;
        public UILabel label_Name;
        public UILabel label_Time;
        public GameObject go_Lighting;
    }
    #endregion

    #region MonoMethod
    // Use this for initialization
    public void Awake() 
    {
        OnParseComponent();
	}

    /// <summary>
    /// Redraws from the singleton before subscribing, so the view is current even if notifications
    /// arrived while disabled.
    /// </summary>
    public void OnEnable() 
    {
        RefreshView();
        OnRegisterEvent();
    }

    public void OnDisable() 
    {
        OnUnregisterEvent();
        // Stops any running crown countdown so it no longer writes to the labels while disabled.
        StopAllCoroutines();
    }

    /// <summary>
    /// 解析组件
    /// </summary>
    public void OnParseComponent() 
    {
        list_CrownInfo.Clear();
        // i runs from 1 through 4 to match the child names; if a child is missing, FindChild
        // returns null and the following GetComponent call throws.
        for (int i = 1; i < 5; i++) 
        {
            CrownInfo info = new CrownInfo();
            info.sprite_Icon = transform.FindChild(string.Format("Node/Grid/{0}/Alliance", i)).GetComponent<UISprite>();
            info.label_Name = transform.FindChild(string.Format("Node/Grid/{0}/Name", i)).GetComponent<UILabel>();
            info.label_Time = transform.FindChild(string.Format("Node/Grid/{0}/Value", i)).GetComponent<UILabel>();
            info.go_Lighting = transform.FindChild(string.Format("Node/Grid/{0}/Lighting", i)).gameObject;
            list_CrownInfo.Add(info);
        }

        label_KillPoint = transform.FindChild("Node/Label_Fraction/Label_FractionNum").GetComponent<UILabel>();
        label_Score = transform.FindChild("Node/Label_Score/Label_ScoreNum").GetComponent<UILabel>();
        label_CurGetExp = transform.FindChild("Node/Label_Exp/Label_ExpNum").GetComponent<UILabel>();

        UIEventListener.Get(transform.FindChild("Node/Label_BattleRanking").gameObject).onClick = OnClick_RankButton;

        if (MiracleGameManager.Instance.isIphoneX)
        {
            UIWidget widget = transform.GetComponentInChildren<UIWidget>();
            if (widget != null)
            {
                widget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset -1;
                widget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 1;
            }

        }
    
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdLuoLanInstance_CrownTimeNtfEvt>(OnCmdLuoLanInstance_CrownTimeNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdLolandCityInstance_UpdateScoreNtfEvt>(OnCmdLolandCityInstance_UpdateScoreNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdLolandCityInstance_UpdateExpNtfEvt>(OnCmdLolandCityInstance_UpdateExpNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdLolandCityInstance_UpdateKillNtfEvt>(OnCmdLolandCityInstance_UpdateKillNtfEvt);
    }

    /// <summary>
    /// 注销事件
    /// </summary>
    public void OnUnregisterEvent() 
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdLuoLanInstance_CrownTimeNtfEvt>(OnCmdLuoLanInstance_CrownTimeNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdLolandCityInstance_UpdateScoreNtfEvt>(OnCmdLolandCityInstance_UpdateScoreNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdLolandCityInstance_UpdateExpNtfEvt>(OnCmdLolandCityInstance_UpdateExpNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdLolandCityInstance_UpdateKillNtfEvt>(OnCmdLolandCityInstance_UpdateKillNtfEvt);
    }
    #endregion

    #region Public Method
    /// <summary>
    /// 更新皇冠倒计时UI
    /// </summary>
    public void UpdateCrownTime() 
    {
        // Stops every coroutine on this component, because SetCrownItem starts a fresh countdown
        // from the recomputed time; without this, repeated notifications would stack countdowns on
        // the same label.
        StopAllCoroutines();
        List<LuoLanCrownBelongInfo> crownBelongInfoList = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.crownBelongInfos;
        int flag = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.currBelongGuildFlag;

        // Slots past the end of crownBelongInfos are cleared by passing null info; entries beyond
        // the fourth are never shown.
        for (int i = 0, count = list_CrownInfo.Count; i < count; i++) 
        {
            if (i < crownBelongInfoList.Count) 
            {
                SetCrownItem(list_CrownInfo[i], crownBelongInfoList[i], flag);
            }
            else 
            {
                SetCrownItem(list_CrownInfo[i], null, flag);
            }
        }
    }

    /// <summary>
    /// 创建皇冠Item
    /// </summary>
    /// <param name="view"></param>
    /// <param name="info"></param>
    public void SetCrownItem(CrownInfo view, LuoLanCrownBelongInfo info, int flag) 
    {
        if (info == null) 
        {
            view.sprite_Icon.spriteName = string.Empty;
            view.label_Name.text = string.Empty;
            view.label_Time.text = string.Empty;
            view.go_Lighting.SetActive(false);
            return;
        }
        // time stays 0 when entry 463 is missing or its text does not parse, and remainTime then
        // clamps to 0.
        int time = 0;
        ConstData constData = InfoMgr<ConstData>.Instance.GetInfo(463);
        if(constData != null)
            int.TryParse(constData.constdata, out time);
        // Example: a parsed value of 300 and a belongTime of 125 give a remainTime of 175, shown
        // as 02:55; a belongTime above the parsed value clamps to 0 and shows 00:00.
        int remainTime = time - (int)info.belongTime;
        if (remainTime <= 0)
        {
            remainTime = 0;
        }
        List<LuoLanGuildInfo> guildInfoList = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.guildInfos;
        // The guild name comes from guildInfos matched on guildFlag; with no match the name label
        // is blank, but the icon is still set.
        LuoLanGuildInfo guildInfo = guildInfoList.Find(x => x.guildFlag == info.guildFlag);
        // The flag is zero-padded to two digits, so guildFlag 3 selects sprite
        // UI_Loland_Alliance03.
        view.sprite_Icon.spriteName = string.Format("UI_Loland_Alliance{0}", info.guildFlag.ToString("D2"));
        view.label_Name.text = guildInfo == null ? string.Empty : Singleton<ToolHelper>.Instance.ConvertByteToString(guildInfo.guildName);
        view.label_Time.text = string.Format(
            "{0}:{1}", 
            (remainTime/60).ToString("D2"),
            (remainTime % 60).ToString("D2")
        );
        // Only the crown whose guildFlag equals currBelongGuildFlag lights up and counts down;
        // other crowns show a fixed time.
        view.go_Lighting.SetActive(info.guildFlag == flag);
        if (info.guildFlag == flag) 
        {
            StartCoroutine(StartCrownTime(view.label_Time, (uint)remainTime));
        }
    }

    /// <summary>
    /// 是拥有皇冠倒计时
    /// </summary>
    public IEnumerator StartCrownTime(UILabel label, uint time) 
    {
        // time is unsigned, so 0 skips the loop. Each pass waits one second before decrementing,
        // so time 2 shows 00:01 after one second and 00:00 after two, then the loop ends.
        while (time > 0) 
        {
            yield return new WaitForSeconds(1.0f);
            time--;
            label.text = string.Format(
                "{0}:{1}", 
                (time /60).ToString("D2"), 
                (time % 60).ToString("D2")
            );
        }
    }

    public void UpdateKillPoint() 
    {
        label_KillPoint.text = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.killCount.ToString();
    }

    public void UpdateScore() 
    {
        label_Score.text = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.score.ToString();
    }

    public void UpdateGetExp() 
    {
        label_CurGetExp.text = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.totalExp.ToString();
    }

    public void RefreshView() 
    {
        UpdateCrownTime();
        UpdateKillPoint();
        UpdateScore();
        UpdateGetExp();
    }
    #endregion

    #region EventHandler
    
    /// <summary>
    /// 打開排行榜
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_RankButton(GameObject go) 
    {
        if (openRankViewHandler != null)
        {
            openRankViewHandler();
        }
    }
    
    public void OnCmdLuoLanInstance_CrownTimeNtfEvt(object sender, MiracleCmdLuoLanInstance_CrownTimeNtfEvt evt) 
    {
        UpdateCrownTime();
    }

    public void OnCmdLolandCityInstance_UpdateScoreNtfEvt(object sender, MiracleCmdLolandCityInstance_UpdateScoreNtfEvt evt) 
    {
        UpdateScore();
    }

    public void OnCmdLolandCityInstance_UpdateExpNtfEvt(object sender, MiracleCmdLolandCityInstance_UpdateExpNtfEvt evt)
    {
        UpdateGetExp();
    }

    public void OnCmdLolandCityInstance_UpdateKillNtfEvt(object sender, MiracleCmdLolandCityInstance_UpdateKillNtfEvt evt)
    {
        UpdateKillPoint();   
    }
    #endregion

}
