/*
 * Fills one row of a world boss list and forwards its clicks to callbacks set by the owning list.
 * Init caches the child widgets once and must run before SetItemData. SetItemData looks up the
 * boss, monster and map config for a Proto.WorldBossData and writes the name, level, time window
 * and state text. It also builds a numeric key in val, writes it to gameObject.name and passes it
 * with the row index to DefaultSelectCall. While enabled, the row listens for
 * MiracleOneWorldBossGetBottomPrizeEvt to toggle its red tip, and SetItemData calls ShowRedTips
 * itself so the tip matches the data on every refresh.
 */
using System;
using UnityEngine;

public class MiracleEventBossItem : MonoBehaviour
{
    /// <summary>
    /// Guards Init so repeated calls do not re-bind the click handlers.
    /// </summary>
    bool haveInit = false;
    private WorldBossInfo m_info;
    private Proto.WorldBossData m_data;
    private UILabel m_boosNameLab;
    private UILabel timeCountLab;
    private UILabel bossStateLab;
    private UILabel bossLvLab;
    private GameObject selectMarkObj;
    private GameObject goToBtn;
    private UISprite goToBtnSprite;
    private GameObject selectObj;
    private GameObject lvTipsObj;
    private GameObject redTipsObj;
    /// <summary>
    /// Callbacks are set by the owner through the Set*Call methods. Each is null-checked before
    /// use, so an unset one makes the matching click do nothing.
    /// </summary>
    private Action<int, Proto.WorldBossData, WorldBossInfo> ClickItemCall;
    private Action<int, int> DefaultSelectCall;
    private int m_index = 0;
    private Action<WorldBossInfo> ClickGoToTagetCall;
    private Action CloseUIInfoCall;

    public void Init()
    {
        if (haveInit)
        {
            return;
        }
        Transform selfTrans = transform;
        m_boosNameLab = selfTrans.FindChild("NameBG/Label").GetComponent<UILabel>();
        goToBtn = selfTrans.FindChild("Btn_Go").gameObject;
        goToBtnSprite = goToBtn.GetComponent<UISprite>();
        selectObj = selfTrans.FindChild("BG").gameObject;
        timeCountLab = selfTrans.FindChild("Label_Status").GetComponent<UILabel>();
        bossLvLab = selfTrans.FindChild("NameBG/Label_Lv").GetComponent<UILabel>();
        bossStateLab = selfTrans.FindChild("Label_State").GetComponent<UILabel>();
        selectMarkObj = selfTrans.FindChild("BG/SelectMark").gameObject;
        lvTipsObj = selfTrans.FindChild("Label_Tips").gameObject;
        redTipsObj = selfTrans.FindChild("Sprite_RedTips").gameObject;

        UIEventListener.Get(selectObj).onClick = SelectItem;
        UIEventListener.Get(goToBtn).onClick = GoToTargetPostion;
        // Starting a drag on either the row or the Go button calls CloseUIInfoCall.
        UIEventListener.Get(selectObj).onDragStart = CloseUIItemInfo;
        UIEventListener.Get(goToBtn).onDragStart = CloseUIItemInfo;

        haveInit = true;
    }

    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleOneWorldBossGetBottomPrizeEvt>(ShowRedTips);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleOneWorldBossGetBottomPrizeEvt>(ShowRedTips);
    }

    /// <summary>
    /// Ignores events for other bosses and any event that arrives before SetItemData has set
    /// m_info. The tip shows only while the reward state is Actived.
    /// </summary>
    public void ShowRedTips(System.Object o,MiracleOneWorldBossGetBottomPrizeEvt evt)
    {
        if (m_info == null)
        {
            return;
        }
        if (evt == null)
        {
            return;
        }
        if (m_info.monsterId != evt.BossID)
        {
            return;
        }

        var bossState = MiracleDailyActiveData.Instance.GetBossRewardState(evt.BossID);
        bool isActive = bossState == MiracleDailyActiveData.BossRewardState.Actived;

        redTipsObj.SetActive(isActive);
    }
    /// <summary>
    /// 世界boss免费传送通知
    /// </summary>
    public void CheckIsWorldBossFreeDelivery()
    {
        // Reads m_info, so it must run after SetItemData. With free delivery and vipTransfer, the
        // button text is set to text 575 and the MiracleSurfaceLanguage component is disabled.
        // Otherwise OnLocalize is called on that component.
        UILabel btnLabel = transform.FindChild("Btn_Go/Label").GetComponent<UILabel>() as UILabel;
        if (btnLabel != null)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsWorldBossFreeDelivery() && Convert.ToBoolean(m_info.vipTransfer))
            {
                btnLabel.GetComponent<MiracleSurfaceLanguage>().enabled = false;
                btnLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(575);
            }
            else
            {
                btnLabel.GetComponent<MiracleSurfaceLanguage>().OnLocalize();
            }
        }
    }

    public void SetCall(Action<int, Proto.WorldBossData, WorldBossInfo> cal)
    {
        ClickItemCall = cal;
    }

    public void SetGotoTargetCall(Action<WorldBossInfo> cal)
    {
        ClickGoToTagetCall = cal;
    }

    public void SetDefaultCall(Action<int, int> cal)
    {
        DefaultSelectCall = cal;
    }

    public void SetCloseUIInfoCall(Action cal)
    {
        CloseUIInfoCall = cal;
    }

    /// <summary>
    /// This index is passed back through ClickItemCall and DefaultSelectCall.
    /// </summary>
    public void SetIndex(int index)
    {
        m_index = index;
    }

    public void SetSelectBgActive(bool bActive)
    {
        selectMarkObj.SetActive(bActive);
    }
    /// <summary>
    /// 设置 item的数据
    /// </summary>
    public void SetItemData(Proto.WorldBossData data)
    {
        m_data = data;
        int val = 0;
        m_info = InfoMgr<WorldBossInfo>.Instance.GetInfo(data.infoId);
        var temC = InfoMgr<ConstData>.Instance.GetInfo(291);
        // Base of the key: 10000000, raised to 20000000 when the hero's level is at least the boss
        // level plus the offset from config entry 291.
        int index = 10000000;
        // Rows with no WorldBossInfo, or further down no BigMapInfo, are hidden and return before
        // DefaultSelectCall, so the owner gets no key for them.
        if (m_info == null)
        {
            gameObject.SetActive(false);
            return;
        }

        var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(m_info.monsterId);
        int bossLv = 0;
        // A server level above 0 wins over the MonsterInfo level. With neither, bossLv stays 0.
        if (data.level > 0)
        {
            bossLv = data.level;
        }
        else if (monsterInfo != null)
        {
            bossLv = monsterInfo.level;
        }
        if (monsterInfo != null)
        {
            m_boosNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(monsterInfo.nameLanID);
            bossLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6953, bossLv.ToString());
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= bossLv + int.Parse(temC.constdata))
            {
                if (!lvTipsObj.activeSelf)
                {
                    lvTipsObj.SetActive(true);
                }
                index = 20000000;
            }
            else
            {
                if (lvTipsObj.activeSelf)
                {
                    lvTipsObj.SetActive(false);
                }
            }
        }

        var mapData = InfoMgr<BigMapInfo>.Instance.GetInfo(m_info.mapId);

        if (mapData != null)
        {
            // The grey atlas only changes the look; GoToTargetPostion does not check the map
            // level.
            if (mapData.openLev > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                goToBtnSprite.atlas = ToolHelper.Instance.ReplaceAtlasGray(goToBtnSprite.atlas);
            }
            else
            {
                goToBtnSprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal(goToBtnSprite.atlas);
            }
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }

        var nowTime = MiracleTime.Instance.GetServerDateTime();
        // refreshTime is a '|'-separated list of "H#M" start times, and liveTime is the boss's
        // lifetime in seconds.
        string[] refreshTimeArray = m_info.refreshTime.Split('|');
        int liveSecond = m_info.liveTime;
        int nowHour = nowTime.Hour;
        int nowMinute = nowTime.Minute;
        int hour = 0;
        int minute = 0;
        int myFrontTime = -1;

        int remainHour = 0;
        int remainMinute = 0;
        // The lifetime is split into whole hours and minutes, and leftover seconds are dropped:
        // 5400 gives 1 h 30 min, and 1800 gives 0 h 30 min.
        if (liveSecond >= 3600)
        {
            remainHour = liveSecond / 3600;
            remainMinute = (liveSecond % 3600) / 60;
        }
        else
        {
            remainHour = 0;
            remainMinute = liveSecond / 60;
        }

        string countTimeShowStr = "";
        if (!data.alive)
        {
            // Dead boss: pick the first refresh whose start plus lifetime is later than now.
            // Example with "12#0|20#30", liveTime 5400 and now 14:00: 12:00 ends at 13:30, which
            // is not later, while 20:30 ends at 22:00, so hour 20 and minute 30 are used.
            for (int i = 0; i < refreshTimeArray.Length; i++)
            {
                var timeSplit = refreshTimeArray[i].Split('#');
                hour = int.Parse(timeSplit[0]);
                minute = int.Parse(timeSplit[1]);

                if ((hour + remainHour) * 60 + minute + remainMinute > nowHour * 60 + nowMinute)
                {
                    if (i > 0)
                    {
                        var frontTimeSplit = refreshTimeArray[i - 1].Split('#');
                        myFrontTime = int.Parse(frontTimeSplit[0]);
                        int.Parse(frontTimeSplit[1]);
                        break;
                    }
                    else
                    {
                        var frontTimeSplit = refreshTimeArray[refreshTimeArray.Length - 1].Split('#');
                        myFrontTime = int.Parse(frontTimeSplit[0]);
                        int.Parse(frontTimeSplit[1]);
                        break;
                    }
                }
            }

            // -1 means no entry ends after now, so the first entry in the list is shown instead.
            if (myFrontTime == -1)
            {
                var frontTimeSplit = refreshTimeArray[0].Split('#');
                hour = int.Parse(frontTimeSplit[0]);
                minute = int.Parse(frontTimeSplit[1]);
                var endTimeSplit = refreshTimeArray[refreshTimeArray.Length - 1].Split('#');
                myFrontTime = int.Parse(endTimeSplit[0]);
                int.Parse(endTimeSplit[1]);
            }
            int startH =hour;
            int startM = minute;
            int liveS = m_info.liveTime;
            // The end of the window wraps at 24 hours. The example above gives endh
            // (72000+1800+5400)/3600 = 22 and endm (1800+5400)/60 % 60 = 0, shown as
            // "20:30-22:00".
            int endh = ((startH*3600 + startM*60 + liveS)/3600)%24;
            int endm = ((startM*60 + liveS)/60)%60;
            countTimeShowStr = string.Format("{0}:{1}-{2}:{3}", startH.ToString().PadLeft(2,'0'), startM.ToString().PadLeft(2,'0'), endh.ToString().PadLeft(2,'0'), endm.ToString().PadLeft(2,'0'));
            timeCountLab.text = countTimeShowStr;
            // Dead rows add 200000000 when the map is open to the hero or 400000000 when it is
            // not, plus diffHour times 100000, plus the map's openLev. Example: an over-leveled
            // hero, start hour 20, now 18 and openLev 60 give 20000000 + 200000000 + 2*100000 + 60
            // = 220200060.
            if (mapData.openLev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                int diffHour = 0;
                // A start hour earlier than now counts as the next day: hour 8 at 22:00 gives 24 -
                // 14 = 10.
                if(hour<nowHour)
                {
                    diffHour = 24 - Mathf.Abs(hour - nowHour);
                }
                else
                {
                    diffHour = Mathf.Abs(hour - nowHour);
                }
                val = index + 200000000 + diffHour * 100000 + mapData.openLev;
                gameObject.name = (val).ToString();
            }
            else
            {
                int diffHour = 0;
                if (hour < nowHour)
                {
                    diffHour = 24 - Mathf.Abs(hour - nowHour);
                }
                else
                {
                    diffHour = Mathf.Abs(hour - nowHour);
                }
                val = index + 400000000 + diffHour * 100000 + mapData.openLev;
                gameObject.name = (val).ToString();
            }

            // Seconds since midnight for now, the chosen start and its end, with the lifetime's
            // hours and minutes added separately.
            int[] refreshArray = new int[3];
            refreshArray[0] = nowHour * 3600 + nowMinute * 60;
            refreshArray[1] = hour * 3600 + minute * 60;
            refreshArray[2] = (hour + remainHour) * 3600 + (minute + remainMinute) * 60;

            // Inside the window while data.alive is false, the row shows text 996. It also takes
            // the alive-style key (100000000 or 300000000 plus openLev), replacing the key set
            // above.
            if (refreshArray[0] >= refreshArray[1] && refreshArray[0] <= refreshArray[2])
            {
                bossStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(996);
                if (mapData.openLev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    val = index + 100000000 + mapData.openLev;
                    gameObject.name = (val).ToString();
                }
                else
                {
                    val = index + 300000000 + mapData.openLev;
                    gameObject.name = (val).ToString();
                }
            }
            else if (refreshArray[1] > refreshArray[0] && refreshArray[1] - refreshArray[0] < MiracleDailyActiveData.Instance.BossComingPreTime)
            {
                // The start is still ahead and closer than BossComingPreTime in seconds. For
                // example, now 20:10 and start 20:30 differ by 1200, so text 6059 shows when
                // BossComingPreTime exceeds 1200.
                bossStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6059);
            }
            else
            {
                bossStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6038);
            }
        }
        else
        {
            // Alive boss: the key is 100000000 (map open) or 300000000 (not open) on top of index
            // plus openLev, with no hour term.
            if (mapData.openLev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                val = index + 100000000 + mapData.openLev;
                gameObject.name = (val).ToString();
            }
            else
            {
                val = index + 300000000 + mapData.openLev;
                gameObject.name = (val).ToString();
            }

            // The window is the refresh whose hour equals the current hour. If none matches, hour
            // and minute keep the last entry's values after the loop.
            for (int i = 0; i < refreshTimeArray.Length; i++)
            {
                var timeSplit = refreshTimeArray[i].Split('#');
                hour = int.Parse(timeSplit[0]);
                minute = int.Parse(timeSplit[1]);

                if (hour == nowHour)
                {
                    if (i > 0)
                    {
                        var frontTimeSplit = refreshTimeArray[i - 1].Split('#');
                        myFrontTime = int.Parse(frontTimeSplit[0]);
                        int.Parse(frontTimeSplit[1]);
                        break;
                    }
                    else
                    {
                        var frontTimeSplit = refreshTimeArray[refreshTimeArray.Length - 1].Split('#');
                        myFrontTime = int.Parse(frontTimeSplit[0]);
                        int.Parse(frontTimeSplit[1]);
                        break;
                    }
                }

            }

            int[] alreadyRefreshArray = new int[2];
            // Now and the window's end, in seconds since midnight.
            alreadyRefreshArray[0] = nowHour * 3600 + nowMinute * 60;
            if (liveSecond / 3600 > 0)
            {
                alreadyRefreshArray[1] = hour * 3600 + minute * 60 + liveSecond;
            }
            else
            {
                alreadyRefreshArray[1] = hour * 3600 + minute * 60 + liveSecond;
            }

            int startH =hour;
            int startM = minute;
            int liveS = m_info.liveTime;
            int endh = ((startH*3600 + startM*60 + liveS)/3600)%24;
            int endm = ((startM*60 + liveS)/60)%60;
            countTimeShowStr = string.Format("{0}:{1}-{2}:{3}", startH.ToString().PadLeft(2,'0'), startM.ToString().PadLeft(2,'0'), endh.ToString().PadLeft(2,'0'), endm.ToString().PadLeft(2,'0'));
            timeCountLab.text = countTimeShowStr;
            // Shows text 6062 when the end is ahead by less than BossLeavingPreTime. Otherwise it
            // shows text 90026 wrapped in an NGUI color tag.
            if (alreadyRefreshArray[1] > alreadyRefreshArray[0] && alreadyRefreshArray[1] - alreadyRefreshArray[0] < MiracleDailyActiveData.Instance.BossLeavingPreTime)
            {
                bossStateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6062);
            }
            else
            {
                bossStateLab.text = "[51D324]" + Singleton<MiracleLanguageManager>.Instance.GetText(90026) + "[-]";
            }
        }

        // The owner receives the row index and the final key on every SetItemData call, not only
        // the first.
        if (DefaultSelectCall != null)
        {
            DefaultSelectCall(m_index, val);
        }

        // A synthetic event for this boss brings the red tip in line with the current reward
        // state.
        ShowRedTips(null, new MiracleOneWorldBossGetBottomPrizeEvt(m_info.monsterId));
    }

    public void SelectItem(GameObject go)
    {
        if (ClickItemCall != null)
        {
            ClickItemCall(m_index, m_data, m_info);
        }
    }

    public void GoToTargetPostion(GameObject go)
    {
        // Hanging is ended before the callback, even when no callback is set.
        MiracleHangerControl.Instance.EndHang(false);
        if (ClickGoToTagetCall != null)
        {
            ClickGoToTagetCall(m_info);
        }
    }

    public void CloseUIItemInfo(GameObject go)
    {
        if (CloseUIInfoCall != null)
        {
            CloseUIInfoCall();
        }
    }
}
