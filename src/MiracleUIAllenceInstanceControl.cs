/*
 * Drives the alliance monster-invasion panel. It either lists the instances of activity 1 or, when
 * one is live, shows a detail box with difficulty, participant count and a countdown. ShowMenu
 * picks the view from MiracleAllienceData, fills the detail labels and sets giftFreshLastTime,
 * which Update then counts down once per real-time second into lastTimeLab. In list mode it loads
 * the row prefab once, and RefreshItems reuses pooled row controls by index. The next-day schedule
 * lives in curSelectHour, curSelectMin and curSelectMode: SetOpenTime seeds it, the time picker
 * and difficulty buttons edit it, and the Btn click sends it. Init must run first, since every
 * handler uses the references it caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleUIAllenceInstanceControl : MonoBehaviour
{
    private GameObject parentMenuBox;
    private UIGrid itemTransParent;
    private GameObject itemPre;
    private GameObject subDetialMenuBox;
    private UILabel harderLab, lastTimeLab, activeNoLab;
    /// <summary>
    /// Seconds left on the detail countdown; at 0 Update stops ticking.
    /// </summary>
    private UInt32 giftFreshLastTime;
    /// <summary>
    /// realtimeSinceStartup of the last countdown tick, so Update steps at most once per second.
    /// </summary>
    private float tagTime;
    private MiracleUITimeSelectControl selectTimeContrl;

    private UILabel todayOpenTimeLab, nextOpenTimeLab,nextOpenModeLab;
    /// <summary>
    /// Pool of list rows, index-aligned with the sorted info list; rows are hidden rather than
    /// destroyed when there are fewer entries.
    /// </summary>
    private List<MiracleUIAllienceMonsterInvaItem> ItemList = new List<MiracleUIAllienceMonsterInvaItem>();
    private int curSelectHour, curSelectMin;
    private GameObject modeObj;
    /// <summary>
    /// Difficulty chosen for the next opening; it starts at 1 and SetOpenTime overwrites it.
    /// </summary>
    int curSelectMode = 1;
    public void Init()
    {
        Transform trans = this.transform;

        parentMenuBox = trans.Find("EventPar").gameObject;
        itemTransParent = trans.Find("EventPar/Gride").GetComponent<UIGrid>();

        subDetialMenuBox = trans.Find("EventDetialNode").gameObject;

        harderLab = subDetialMenuBox.transform.Find("EventContent/Label_EventDifficulty/Label_EventDifficultyNum").GetComponent<UILabel>();
        lastTimeLab= subDetialMenuBox.transform.Find("EventContent/Label_ResidualTime/Label_ResidualTimeNum").GetComponent<UILabel>();
        activeNoLab= subDetialMenuBox.transform.Find("EventContent/Label_Participants/Label_ParticipantsNum").GetComponent<UILabel>();

        UIEventListener.Get(subDetialMenuBox.transform.Find("EventContent/Btn_ImmediatelyGo").gameObject).onClick = OnClickStartInstance;

        nextOpenModeLab = trans.Find("CommonInfo/Label_Difficult/Label_TimeNum").GetComponent<UILabel>();
        selectTimeContrl = trans.Find("CommonInfo/NextDayTimeSetting").GetComponent<MiracleUITimeSelectControl>();

        todayOpenTimeLab = trans.Find("CommonInfo/Label_StartTime/Label_TimeNum").GetComponent<UILabel>();
        nextOpenTimeLab = trans.Find("CommonInfo/Label_NextDayTime/Label_TimeNum").GetComponent<UILabel>();
        // Btn and the Frame sprite share one handler, which tells them apart by GameObject name:
        // Btn submits the schedule, and the sprite opens the time picker.
        UIEventListener.Get(trans.Find("CommonInfo/Label_NextDayTime/Btn").gameObject).onClick = OnClickSelectTimeControl;
        UIEventListener.Get(trans.Find("CommonInfo/Label_NextDayTime/Frame/Sprite").gameObject).onClick = OnClickSelectTimeControl;
        // BG and the Frame sprite share one handler: the object named Sprite opens the difficulty
        // list, and BG closes it.
        UIEventListener.Get(trans.Find("CommonInfo/Label_Difficult/DifficultSetting/BG").gameObject).onClick = OnClickControlModeObj;
        UIEventListener.Get(trans.Find("CommonInfo/Label_Difficult/Frame/Sprite").gameObject).onClick = OnClickControlModeObj;
        modeObj = trans.Find("CommonInfo/Label_Difficult/DifficultSetting").gameObject;
        // The difficulty buttons are children named 1 to 7; OnClickGetSelectMode parses the name
        // back into the mode, so these names must stay numeric.
        for (int i = 1; i < 8; ++i)
        {
            UIEventListener.Get(trans.Find("CommonInfo/Label_Difficult/DifficultSetting/" + i.ToString()).gameObject).onClick = OnClickGetSelectMode;

        }
    }

    /// <summary>
    /// Exactly one box is visible: the list when false, the detail when true.
    /// </summary>
    public void ControlShowMenuBox(bool isShowDetial)
    {
        parentMenuBox.SetActive(!isShowDetial);
        subDetialMenuBox.SetActive(isShowDetial);
    }

    public void ShowMenu()
    {
       
        // Marks the invasion as the current instance type and clears InstanceID to -1 until an
        // active instance supplies its id.
        Singleton<MiracleAllienceData>.Instance.CurAllienInstanceType = MiracleEnumType.AllienceInstanceType.MonsterInvasion;
        Singleton<MiracleAllienceData>.Instance.InstanceID = -1;
        bool haveActive = Singleton<MiracleAllienceData>.Instance.IsHaveMonsterInvaID(1);
        DebugUtil.Log("haveActive  " + haveActive.ToString());
        ControlShowMenuBox(haveActive);
        if (haveActive)
        {
            GuildInstInfo data = Singleton<MiracleAllienceData>.Instance.GetCurActiveData();
            Singleton<MiracleAllienceData>.Instance.InstanceID = data.insId;
            // Participants show as joined/total, with joinNum from the live instance and memberNum
            // from the config row.
            activeNoLab.text = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion).joinNum.ToString() + "/" + data.memberNum.ToString();
            harderLab.text = data.mode.ToString();
           
            GuildInstData instRefreshData =InfoMgr<GuildInstData>.Instance.GetInfo(1);

            UInt32 createTime = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion).createTime;
            if (createTime == 0)//在未生成的情况下，判断当成前时间所需的剩余时长
            {
                UInt32 lastTime = Singleton<MiracleAllienceData>.Instance.GetInstance(MiracleEnumType.AllienceInstanceType.MonsterInvasion).lastTime;
                // Clamps now to at least lastTime, so the remaining time below can never exceed
                // waitTime.
                UInt32 atrueTime = Singleton<MiracleTime>.Instance.CurServerTime < lastTime ? lastTime : Singleton<MiracleTime>.Instance.CurServerTime;

                // Remaining wait is lastTime + waitTime - now, floored at 0; for example lastTime
                // 500, waitTime 300 and now 600 give 200.
                giftFreshLastTime = (UInt32)instRefreshData.waitTime + lastTime > atrueTime ? (UInt32)instRefreshData.waitTime + lastTime - atrueTime : 0;
            }
            else//已经生成了的情况下，刷新时间不会改变
            {
                // Now is clamped to at least createTime so the unsigned elapsed time below cannot
                // wrap around.
                UInt32 atrueTime = Singleton<MiracleTime>.Instance.CurServerTime < createTime ? createTime : Singleton<MiracleTime>.Instance.CurServerTime;
                // Splits on whether the preparation period preTime has passed since creation.
                if (atrueTime - createTime >= (UInt32)data.preTime)
                {
                    // Adds before subtracting, and gives 0 once the end time has passed.
                    // createTime 1000, preTime 60, lastTime 1800, now 1100 gives 1760.
                    giftFreshLastTime = (UInt32)(data.lastTime + data.preTime) + createTime > atrueTime ? (UInt32)(data.lastTime + data.preTime) + createTime - atrueTime : 0;
                }
                else
                {
                    // Same end time as the other branch but with no 0 floor: elapsed is still
                    // under preTime, so the sum stays above atrueTime. For example createTime
                    // 1000, preTime 60, lastTime 1800 and now 1030 give 1830.
                    giftFreshLastTime = (UInt32)(data.preTime) + createTime + (UInt32)data.lastTime - atrueTime;
                }

            }
            DebugUtil.Log("giftFreshLastTime " + giftFreshLastTime.ToString());
            // Returns early so the detail view skips the list refresh; Update fills lastTimeLab
            // once its one-second gate opens.
            return;
        }
        else
        {
            // With nothing live, the countdown stops and its label is cleared.
            giftFreshLastTime = 0;
            lastTimeLab.text = string.Empty;
        }
 
        // RefreshItems instantiates from itemPre, so on first use the refresh waits in the load
        // callback until the prefab has arrived.
        if (null == itemPre)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllenceInstanceItem", MiracleEnumType.TargetType.INSTANCE_PIC, typeof(GameObject), (asset) =>
            {
                itemPre = (GameObject)asset;

                if (itemTransParent != null)
                {
                    RefreshItems();
                }
            });
        }
        else
        {
            if (itemTransParent != null)
            {
                RefreshItems();
            }
        }

    }

    public void SetOpenTime()
    {
        // The array needs at least five entries: 0 to 2 seed hour, minute and mode for the next
        // opening, and 3 and 4 are formatted as today's open time with text 5681.
        int[] mTimeArray = Singleton<MiracleAllienceData>.Instance.NextOpenTime_MonsterInva();
        curSelectHour=mTimeArray[0];
        curSelectMin=mTimeArray[1];
        curSelectMode = mTimeArray[2];
        todayOpenTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5681, mTimeArray[3].ToString(), mTimeArray[4].ToString());
        UpdateLastTimeLab();
        UpdateLastModeLab();
    }

    public void RefreshItems()
    {
        // Only configs of activity 1 are listed, and they are sorted by ascending insId so each
        // row index maps to the same instance across refreshes.
        List<GuildInstInfo> infoList = new List<GuildInstInfo>();
        foreach (KeyValuePair<int, GuildInstInfo> pair in InfoMgr<GuildInstInfo>.Instance.InfoDic)
        {
            if (pair.Value.activityId == 1)
            {
                infoList.Add(pair.Value);
            }
        }
        infoList.Sort((GuildInstInfo a, GuildInstInfo b) => { return a.insId - b.insId; });
        for (int i = 0; i < infoList.Count; i++)
        {
            // Pooled rows hidden by an earlier, shorter refresh are reactivated before reuse.
            if (ItemList.Count > i && ItemList[i].gameObject.activeInHierarchy == false)
            {
                ItemList[i].gameObject.SetActive(true);
            }
            if (i < ItemList.Count)
            {
                ItemList[i].UpdateInfo(infoList[i]);
            }
            else
            {
                // Rows beyond the pool are created from itemPre under the grid at unit scale and
                // appended to the pool.
                GameObject go = MiracleResourceManager.Instance.Instantiate(itemPre, "UI_AllenceInstanceItem");
                if (null == itemTransParent)
                {
                    GameObject.Destroy(go);
                    continue;
                }
                go.transform.parent = itemTransParent.transform;
                go.transform.localScale = new Vector3(1, 1, 1);

                MiracleUIAllienceMonsterInvaItem control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceMonsterInvaItem>(go);
                control.UpdateInfo(infoList[i]);
                ItemList.Add(control);
            }
        }

        // Rows left over from a longer earlier list are hidden; for example 5 pooled rows and 3
        // entries hide rows 3 and 4.
        int disCountNo = ItemList.Count - infoList.Count;
        if (disCountNo > 0)
        {
            for (int i = infoList.Count; i < infoList.Count + disCountNo; ++i)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        // The grid is laid out again at once, and the UIScrollView on the grid's parent is reset
        // after the layout change.
        itemTransParent.repositionNow = true;
        itemTransParent.Reposition();
        itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();

    }

    public void OnClickStartInstance(GameObject go)
    {
        //挂机中？
        MiracleHangerControl.Instance.EndHang(false);
        //是否在剧情中？
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            // Entry is refused while the hero is in a story; the hang has already been ended by
            // then.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5217), true, false);
            return;
        }

        // The request is sent and both alliance panels close without waiting for a reply.
        Singleton<MiracleAllienceData>.Instance.SendGoToInstance();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Event);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);
    }

    void Update()
    {
        // Ticks only while time remains and more than one real second has passed since the last
        // tick; realtimeSinceStartup ignores Time.timeScale.
        if (giftFreshLastTime > 0 && Time.realtimeSinceStartup - tagTime > 1.0f)
        {
            tagTime = Time.realtimeSinceStartup;

            giftFreshLastTime--;
            // The label goes blank at 0 instead of showing a zero time.
            lastTimeLab.text = (giftFreshLastTime == 0) ? string.Empty : Singleton<ToolHelper>.Instance.ConverToLocalSecondTime((UInt32)giftFreshLastTime);
        }
    }

    public void OnClickControlModeObj(GameObject go)
    {
        if (go.name.Equals("Sprite"))
        {
            modeObj.SetActive(true);
        }
        else
        {
            modeObj.SetActive(false);
        }
    }

    public void OnClickGetSelectMode(GameObject go)
    {
        // The button name is the mode number, as wired in Init.
        int mode = int.Parse(go.name);
        GuildInstInfo info = null;
        // Looks up the activity-1 config for that mode. If several match, the last one enumerated
        // wins; if none match, the click does nothing.
        foreach (var infoData in InfoMgr<GuildInstInfo>.Instance.InfoDic)
        {
            if (infoData.Value.activityId==1 && infoData.Value.mode==mode )
            {
                info = infoData.Value;
            }
        }
        if (info != null)
        {
            // A mode is accepted only if it does not exceed MonsterInvaHaveActiveID() and the
            // alliance level reaches openLevel. Otherwise tip 856 shows openLevel and the mode
            // minus 1.
            if (info.mode<=Singleton<MiracleAllienceData>.Instance.MonsterInvaHaveActiveID() && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level>=info.openLevel )
            {
                curSelectMode = mode;
                DebugUtil.Log("OnClickGetSelectMode "+curSelectMode);
                UpdateLastModeLab();
                modeObj.SetActive(false);
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(856, info.openLevel.ToString(), (info.mode - 1).ToString()), true, false);
            }
        }
    }

    public void OnClickSelectTimeControl(GameObject go)
    {
        if (go.name.Equals("Btn"))
        {
            // Only with canOpenInstance are the chosen hour, minute and mode sent, along with tip
            // 5614. Otherwise tip 5378 shows and nothing is sent.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canOpenInstance)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5614), true, false);
                Singleton<MiracleAllienceData>.Instance.SendInstanceSetDefiniteTimeReq(curSelectHour, curSelectMin, (uint)curSelectMode);
                return;
            }
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5378), true, false);

            return;
        }

        // Any sender other than Btn opens the picker, passing GetSelectHour and GetSelectMin,
        // which store the picked values and redraw the label.
        selectTimeContrl.OpenMenu(this.GetSelectHour, this.GetSelectMin);
    }

    public void UpdateLastTimeLab()
    {
        // Uses the same text 5681 format as today's open time in SetOpenTime.
        nextOpenTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5681, curSelectHour.ToString(), curSelectMin.ToString());
    }

    public void UpdateLastModeLab()
    {
        nextOpenModeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1082, curSelectMode.ToString());
    }

    public void GetSelectHour(int hour)
    {
        curSelectHour = hour;
        DebugUtil.Log("GetSelectHour "+curSelectHour);

        UpdateLastTimeLab();
    }

    public void GetSelectMin(int min)
    {
        curSelectMin=min;
        DebugUtil.Log("GetSelectMin "+curSelectMin);
        UpdateLastTimeLab();
    }
}
