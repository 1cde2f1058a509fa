/*
 * Drives the seven-day achievement panel: seven day buttons select a day, and a grid of eleven
 * reward rows shows that day's goals from MiracleSevenAchieveUtil. SetSevenAchieveInfo runs Init
 * itself, builds the rows from an asset bundle on first use and reuses them afterwards. currentday
 * records the day on screen, so MiracleUpdateSevenAchieve events (listened to only while the panel
 * is enabled) redraw that day and refresh the tip markers on the day buttons. A header label shows
 * the event's time window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleSevenAchieve : MonoBehaviour
{
    /// <summary>
    /// One entry per day button, filled in Init from children Day01_Dark to Day07_Dark; a button's
    /// index here is the day index passed to SetSevenAchieveInfo.
    /// </summary>
    GameObject[] m_btns = new GameObject[7] { null, null, null, null, null, null, null };
    private Transform m_parent;
    private UILabel m_time;
    UIToggle m_toggle;
    UIGrid m_grid;
    /// <summary>
    /// Rows in type order: index a holds the row for achievement type a + 1. Rows for closed goals
    /// stay in the list, hidden, so positions never shift. A count other than 11 makes
    /// SetSevenAchieveInfo rebuild every row.
    /// </summary>
    List<MiracleSevenAchieveItem> achievements = new List<MiracleSevenAchieveItem>();
    bool init = false;
    UIScrollView m_scrollview;
    /// <summary>
    /// -1 means no day has been drawn yet, and UpdateSevenAchieve skips redraws in that state.
    /// </summary>
    int currentday = -1;
    MiracleWelfareMain m_welfareMain;
    GameObject[] m_tips = new GameObject[] { null, null, null, null, null, null, null };

    public void Init()
    {
        if (init)
            return;
        init = true;
        var trans = transform;
        m_time = trans.FindChild("Texture_Title/Label").GetComponent<UILabel>();
        m_parent = trans.FindChild("List/Grid");
        m_grid = m_parent.GetComponent<UIGrid>();
        m_scrollview = trans.FindChild("List").GetComponent<UIScrollView>();
        // Button i maps to the child named Day0(i+1)_Dark, so i = 0 finds Day01_Dark.
        for (int i = 0; i < m_btns.Length; ++i)
        {
            m_btns[i] = trans.FindChild("Day/Day0" + (i + 1) + "_Dark").gameObject;
            m_tips[i] = trans.FindChild("Day/Day0" + (i + 1) + "_Dark/UI_Tips").gameObject;
            UIEventListener.Get(m_btns[i]).onClick = ClickDaysInfo;
        }

        // The first day's toggle is kept so OnEnable can select it when it draws day index 0.
        m_toggle = m_btns[0].GetComponent<UIToggle>();

        m_welfareMain = MiracleUIManager.Instance.GetUIRoot<MiracleWelfareMain>(MiracleEnumType.UIType.UIWelfare);
    }

    /// <summary>
    /// Before day index 7 the end time is opentime + 3600 * 144 = 518400 (six days in seconds) with
    /// text 5295. On days 7 and 8 it is opentime + 691200 (eight days) with text 5296. From day 9
    /// on, the label keeps its old text.
    /// </summary>
    public void SetActiveTime()
    {
        var day = Singleton<MiracleSevenAchieveUtil>.Instance.GetActiveIsOningDate();
        var startTime = Singleton<ToolHelper>.Instance.ConverToLocalDateTime(Singleton<MiracleSevenAchieveUtil>.Instance.opentime);
        if (day < 7)
        {
            var endTime = Singleton<ToolHelper>.Instance.ConverToLocalDateTime(Singleton<MiracleSevenAchieveUtil>.Instance.opentime + (uint)(3600 * 144));
            m_time.text = Singleton<MiracleLanguageManager>.Instance.GetText(5295, startTime, endTime);
        }
        else if (day < 9)
        {
            var endTime = Singleton<ToolHelper>.Instance.ConverToLocalDateTime(Singleton<MiracleSevenAchieveUtil>.Instance.opentime + (uint)(3600 * 192));
            m_time.text = Singleton<MiracleLanguageManager>.Instance.GetText(5296, startTime, endTime);
        }
    }
    /// <summary>
    /// Order matters: SetSevenAchieveInfo runs Init, so m_toggle exists before Set is called on it.
    /// </summary>
    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleUpdateSevenAchieve>(UpdateSevenAchieve);
        SetSevenAchieveInfo(0);
        m_toggle.Set(true, true);

        SetActiveTime();

        SetDayBtnTipState();
    }

    /// <summary>
    /// Clears currentday so stray redraws are skipped until a day is drawn again, and closes any
    /// item popup opened from a reward slot.
    /// </summary>
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleUpdateSevenAchieve>(UpdateSevenAchieve);

        currentday = -1;

        HideItemDetailBox();
    }
    /// <summary>
    /// Closes the shared item info panel only if the UI manager has one.
    /// </summary>
    public void HideItemDetailBox()
    {
        var UIItemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != UIItemInfo)
        {
            UIItemInfo.Close(null);
        }
    }

    /// <summary>
    /// Redraws only once a day has been drawn, and then refreshes the tips of all seven buttons,
    /// not just the current day's.
    /// </summary>
    public void UpdateSevenAchieve(object obj, MiracleUpdateSevenAchieve evt)
    {
        if (currentday != -1)
        {
            SetSevenAchieveInfo(currentday);

            SetDayBtnTipState();
        }
    }

    /// <summary>
    /// Clicking Day03_Dark gives index 2 and draws day index 2.
    /// </summary>
    public void ClickDaysInfo(GameObject go)
    {
        var idx = Array.IndexOf(m_btns, go);
        SetSevenAchieveInfo(idx);

        HideItemDetailBox();
    }

    /// <summary>
    /// cangot marks whether the day has been reached: if GetActiveIsOningDate returns 2, days 0 to
    /// 2 are claimable and later days show locked buttons. When the day has no data, nothing
    /// changes, not even currentday.
    /// </summary>
    public void SetSevenAchieveInfo(int day)
    {
        Init();
        var max = 11;
        var rewards = "";
        var title = "";
        var dayAchive = Singleton<MiracleSevenAchieveUtil>.Instance.GetAchieveByDay(day);

        if (dayAchive == null)
            return;

        var dayNum = Singleton<MiracleSevenAchieveUtil>.Instance.GetActiveIsOningDate();
        var cangot = day <= dayNum;

        // First use, or an earlier build that did not leave 11 rows, loads the row prefab and
        // rebuilds; later calls take the reuse branch.
        if (achievements.Count != max)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("miracle7daysaimitem", MiracleEnumType.TargetType.SEVENACHIEVE, typeof(GameObject), (asset) =>
            {
                // Unity's overloaded null check skips the build if the panel or the grid has been
                // destroyed by the time the callback runs.
                if (null != this && null != m_parent)
                {
                    // Old children are removed and the list cleared, so exactly max rows exist
                    // afterwards.
                    Singleton<ToolHelper>.Instance.DestroyTransChilds(m_parent);
                    achievements.Clear();
                    for (int a = 0; a < max; ++a)
                    {
                        GameObject go = UnityEngine.Object.Instantiate(asset) as GameObject;
                        go.transform.parent = m_parent;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = new Vector3(1f, 1f, 1f);

                        MiracleSevenAchieveItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSevenAchieveItem>(go);
                        // Must come before SetGiftDetail, whose first Init hands this scroll view
                        // to each reward slot's drag component.
                        item.SetBindScrollView(m_scrollview);

                        // dayAchieve is read by row index, so the day's list is taken in type
                        // order. Closed or null goals still get a hidden row to keep the
                        // alignment.
                        if (dayAchive.dayAchieve[a] != null && dayAchive.dayAchieve[a].open)
                        {
                            GetRewards(day, a, out rewards, out title);
                            item.SetGiftDetail(rewards, title, dayAchive.dayAchieve[a], day, a, cangot);
                            achievements.Add(item);
                            go.SetActive(true);
                        }
                        else
                        {
                            achievements.Add(item);
                            go.SetActive(false);
                        }
                    }

                    // currentday is set only after the rows exist, so UpdateSevenAchieve cannot
                    // redraw into an empty grid.
                    if (currentday != day)
                    {
                        currentday = day;
                    }
                    ResetPosition();
                }
            });            
        }
        else
        {
            for (int a = 0; a < max; ++a)
            {
                // Rows whose goal entry is null keep whatever they showed before.
                if (a < achievements.Count && dayAchive.dayAchieve[a] != null)
                {
                    if (dayAchive.dayAchieve[a].open)
                    {
                        GetRewards(day, a, out rewards, out title);
                        achievements[a].SetGiftDetail(rewards, title, dayAchive.dayAchieve[a], day, a, cangot);
                        achievements[a].gameObject.SetActive(true);
                    }
                    else
                    {
                        achievements[a].gameObject.SetActive(false);
                    }
                }                
            }
            if (currentday != day)
            {
                currentday = day;
            }
            ResetPosition();
        }

        // The welfare tab's marker covers all reached days through HasGiftCanGot and is set
        // whichever branch ran.
        if (null != m_welfareMain)
        {
            m_welfareMain.m_AchievTips.SetActive(Singleton<MiracleSevenAchieveUtil>.Instance.HasGiftCanGot());
        }
    }

    public void ResetPosition()
    {
        if (null != m_grid)
            m_grid.Reposition();
        if (null != m_scrollview)
            m_scrollview.ResetPosition();
    }

    /// <summary>
    /// Days after the active day are turned off. For a reached day the marker ends on when an open
    /// entry is achieved but unclaimed, because the loop breaks there. Otherwise each non-null
    /// entry turns it off, and a day whose entries are all null keeps its old state. Missing data
    /// for a day returns from the whole method, leaving later days unchanged.
    /// </summary>
    public void SetDayBtnTipState()
    {
        var dayNum = Singleton<MiracleSevenAchieveUtil>.Instance.GetActiveIsOningDate();
        for (int i = 0; i < 7; ++i)
        {
            var cangot = i <= dayNum;

            if (cangot)
            {
                var dayAchive = Singleton<MiracleSevenAchieveUtil>.Instance.GetAchieveByDay(i);
                if (dayAchive == null)
                    return;

            
                for (int j = 0; j < dayAchive.dayAchieve.Count; ++j)
                {
                    if (dayAchive.dayAchieve[j] == null)
                        continue;
                    if (dayAchive.dayAchieve[j].open) //开放中
                    {
                        if (dayAchive.dayAchieve[j].hasGot) //如果已经领取过了的话
                        {
                            if (m_tips[i].activeSelf)
                            {
                                m_tips[i].SetActive(false);
                            }
                        }
                        else //开放中没有领息的话
                        {
                            if (dayAchive.dayAchieve[j].hasAchieved) //达成了目标
                            {
                                if (m_tips[i].activeSelf)
                                {
                                    break;
                                }                                    
                                else
                                {
                                    m_tips[i].SetActive(true);
                                    break;
                                }
                                    
                            }
                            else //没有达成目标
                            {
                                if (m_tips[i].activeSelf)
                                {
                                    m_tips[i].SetActive(false);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (m_tips[i].activeSelf)
                        {
                            m_tips[i].SetActive(false);
                        }
                    }
                }
            }
            else
            {
                if (m_tips[i].activeSelf)
                {
                    m_tips[i].SetActive(false);
                }
            }
        }        
    }


    /// <summary>
    /// The config row is keyed by day + 1 and the type by idx + 1. So day index 0, row 3 reads info
    /// 1 and type 4: the horse score reward with text 5309. Types outside 1 to 11 leave both
    /// strings empty.
    /// </summary>
    public void GetRewards(int day, int idx, out string rewards, out string title)
    {
        var SevenAchieveInfo = InfoMgr<SevenAchieveInfo>.Instance.GetInfo(day + 1);
        rewards = "";
        title = "";

        var type = idx + 1;
        switch (type)
        {
            case 1:
                rewards = SevenAchieveInfo.wingReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5306, SevenAchieveInfo.wingRank, SevenAchieveInfo.wingLevel);
                break;
            case 2:
                rewards = SevenAchieveInfo.equipEnhanceReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5307, SevenAchieveInfo.equipEnhanceNum, SevenAchieveInfo.equipEnhanceLv);
                break;
            case 3:
                rewards = SevenAchieveInfo.equipPowerOnReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5308, SevenAchieveInfo.equipPowerOnNum, SevenAchieveInfo.equipPowerOnLv);
                break;
            case 4:
                rewards = SevenAchieveInfo.horseScoreReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5309, SevenAchieveInfo.horseMaxScore);
                break;
            case 5:
                rewards = SevenAchieveInfo.petCollectReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5310, SevenAchieveInfo.petCollectNum);
                break;
            case 6:
                rewards = SevenAchieveInfo.petScoreReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5311, SevenAchieveInfo.petMaxScore);
                break;
            case 7:
                rewards = SevenAchieveInfo.instanceStarReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5312, SevenAchieveInfo.instanceStarNum);
                break;
            case 8:
                rewards = SevenAchieveInfo.arenaRankReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5313, SevenAchieveInfo.arenaRank);
                break;
            case 9:
                rewards = SevenAchieveInfo.guildLevelReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5314, SevenAchieveInfo.guildLevel);
                break;
            case 10:
                rewards = SevenAchieveInfo.ClimbTowerReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5315, SevenAchieveInfo.ClimbTowerMode, SevenAchieveInfo.ClimbTowerTollGate);
                break;
            case 11:
                rewards = SevenAchieveInfo.horseCollectReward;
                title = Singleton<MiracleLanguageManager>.Instance.GetText(5845, SevenAchieveInfo.horseCollectCount);
                break;
        }
    }
}
