/*
 * Builds and drives a popup list of shortcuts to daily activities and tasks. Entries come from
 * LevelUpGride config rows, filtered by the hero's unlocks, alliance, tasks and activity counters.
 * OpenMenu caches the grid and loads the item prefab once, then SubInitItem rebuilds the list by
 * reusing pooled labels. A click parses the row id from the clicked item's name and either opens a
 * panel or sends a network request, and most paths then hide the popup. Entering an activity
 * instance runs EnterActivityInstance_Activity, then PropMessageBox, then EnterInstance, then
 * EnterInstanceReq, passing the chosen instance id through MiracleDailyActiveData.enterId.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleTaskLevelUpGride : MonoBehaviour
{
    /// <summary>
    /// Pooled labels, one per created list item. Entry i shows the i-th sorted row of the last
    /// build. Each label's parent is the item root, whose name holds the row id that
    /// OnClickGetSelect parses.
    /// </summary>
    List<UILabel> ItemList = new List<UILabel>();
    /// <summary>
    /// Prefab loaded by OpenMenu. SubInitItem instantiates it only when the pool is shorter than
    /// the filtered list, so it must be loaded before that happens.
    /// </summary>
    GameObject taskItem;

    /// <summary>
    /// Grid found under DragPlan/Grid. Its parent must carry a UIScrollView, which SubInitItem
    /// resets after each rebuild.
    /// </summary>
    UIGrid itemTransParent;

    public void OpenMenu()
    {
        // First-call setup. It caches the grid and binds a click on the popup's own object to
        // OnClickHendMenu, so tapping the background closes it.
        if (null == itemTransParent)
        {
            itemTransParent = transform.Find("DragPlan/Grid").GetComponent<UIGrid>();
            UIEventListener.Get(gameObject).onClick = OnClickHendMenu;
        }
        if (taskItem == null)
        {
            // The load is asynchronous, so on first open the list is only built inside this
            // callback once the asset arrives. Later opens rebuild straight away.
            MiracleResourceManager.Instance.LoadUIAssetBundle("TaskLevelUpGridItem", MiracleEnumType.TargetType.Prefab_common, typeof(GameObject), asset =>
            {
                taskItem = asset as GameObject;
                SubInitItem();
            });
        }
        else
        {
            SubInitItem();
        }
    }

    /// <summary>
    /// Rebuilds the list in stages: it admits config rows by per-row rules, strips more ids by
    /// global rules, hides the popup if nothing is left, sorts the rest, binds them to pooled
    /// items, hides the surplus items and lays out the grid.
    /// </summary>
    public void SubInitItem()
    {
        List<LevelUpGride> refList = new List<LevelUpGride>();
        foreach (var keyValue in InfoMgr<LevelUpGride>.Instance.InfoDic)
        {
            // Rows with grideId 0 skip the unlock check. Only row id 2 is taken from them, and
            // only when the hero holds a branch-class task; other rows with grideId 0 are never
            // listed.
            if (keyValue.Value.grideId == 0)
            {
                if (keyValue.Value.id == 2 &&
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.IsHaveClassByType(TaskClass.Task_Class_Branch))
                {
                    refList.Add(keyValue.Value);
                }
            }
            else
            {
                // A nonzero grideId is a function id. The row is listed only when IsFuncPush
                // reports it unlocked; otherwise it is just logged.
                if (MiracleFunctionPushManager.Instance.IsFuncPush(keyValue.Value.grideId))
                {
                    // Rows with a positive activeId are checked against that daily activity's open
                    // date and state. Other rows are checked through activeTimeId for remaining
                    // times only.
                    if (keyValue.Value.activeId > 0)
                    {
                        var dayActiveInfo = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(keyValue.Value.activeId);
                        // An empty openDate counts as open every day. Otherwise IsCurDateOpen
                        // decides for today.
                        if (string.IsNullOrEmpty(dayActiveInfo.openDate) ||
                            Singleton<MiracleDailyActiveData>.Instance.IsCurDateOpen(dayActiveInfo.openDate))
                        {
                            MiracleDailyActiveData.ActiveState state = MiracleDailyActiveData.ActiveState.OnGoing;
                            uint curTimes = 0, maxTimes = 0;
                            // GetActiveTimeInfo fills both counters by ref. The state used below
                            // is the value written into maxTimes, cast to ActiveState, which
                            // replaces the OnGoing initializer; curTimes is not read here.
                            Singleton<MiracleDailyActiveData>.Instance.GetActiveTimeInfo(dayActiveInfo, ref maxTimes,
                                ref curTimes);
                            state = (MiracleDailyActiveData.ActiveState)maxTimes;
                            if (state == MiracleDailyActiveData.ActiveState.OnGoing)
                            {
                                // While ongoing, row 2 needs an alliance and other rows need
                                // remaining times. Row 14 always falls to the log branch here, so
                                // it is decided only by the block below and is added at most once
                                // per pass.
                                if (keyValue.Value.id == 2)
                                {
                                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                                    {
                                        refList.Add(keyValue.Value);
                                    }
                                }
                                else if (keyValue.Value.id != 14 && HaveLeftTimes(dayActiveInfo))
                                {
                                    refList.Add(keyValue.Value);
                                }
                                else
                                {
                                    DebugUtil.Log("Have no LeftTimes " + keyValue.Value.id);
                                }
                            }
                            // Row 14 is checked whatever the state. The current time must be past
                            // the start and not past the end, taken from ConstData 205 and 206 and
                            // parsed as int. CheckTime refreshes the counter, and the row is
                            // listed only while battleInstanceLeftTime is above zero.
                            if (keyValue.Value.id == 14)
                            {
                                if (Singleton<MiracleDailyActiveData>.Instance.IsUnstart(
                                        int.Parse(InfoMgr<ConstData>.Instance.GetInfo(205).constdata)) == false &&
                                    Singleton<MiracleDailyActiveData>.Instance.IsEnd(
                                        int.Parse(InfoMgr<ConstData>.Instance.GetInfo(206).constdata)) == false)
                                {
                                    Singleton<MiracleBattleInstanceMessage>.Instance.CheckTime();
                                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime > 0)
                                    {
                                        refList.Add(keyValue.Value);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A missing activity record is treated as open with no limit, because
                        // HaveLeftTimes(null) returns true, so such a row is always listed once
                        // unlocked.
                        var info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(keyValue.Value.activeTimeId);
                        if (info == null || string.IsNullOrEmpty(info.openDate) ||
                            Singleton<MiracleDailyActiveData>.Instance.IsCurDateOpen(info.openDate))
                        {
                            if (HaveLeftTimes(info))
                            {
                                refList.Add(keyValue.Value);
                            }
                            else
                            {
                                DebugUtil.Log("Have no LeftTimes " + keyValue.Value.id);
                            }
                        }
                    }
                }
                else
                {
                    DebugUtil.Log("Have no IsFuncPush " + keyValue.Value.id);
                }
            }
        }
        // Post-filters that apply to rows admitted by any branch above. Without an alliance, ids
        // 1, 5 and 13 are dropped. Id 12 is dropped when CheckInstancePass returns 0, id 3 when
        // the hero has no occupation-class task, and id 9 once WorshipCount reaches the ConstData
        // 68 limit.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            refList.RemoveAll(a => a.id == 1 || a.id == 5 || a.id == 13);
        }

        if (Singleton<MiracleInstanceMessage>.Instance.CheckInstancePass() == 0)
        {
            refList.RemoveAll(want => want.id == 12);
        }
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.IsHaveClassByType(TaskClass.Task_Class_Occupation))
        {
            refList.RemoveAll(want => want.id == 3);
        }
        // int.Parse throws if the config string is not an integer, which aborts the whole rebuild.
        if (Singleton<MiracleAllienceData>.Instance.WorshipCount >= (int.Parse(InfoMgr<ConstData>.Instance.GetInfo(68).constdata)))
        {
            refList.RemoveAll(want => want.id == 9);
        }
        // With nothing to show, the popup hides and returns before touching the pool. Existing
        // items keep their old names and labels until the next non-empty rebuild.
        if (refList.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }
        // Ascending by sortID. List.Sort is not stable, so rows with equal sortID may come out in
        // any order.
        refList.Sort((a, b) => { return (a.sortID.CompareTo(b.sortID)); });

        // Reuses pooled items first and creates the rest. For example, with 5 pooled and 3 rows,
        // items 0 to 2 are refreshed and 3 and 4 hidden below; with 5 pooled and 7 rows, all 5 are
        // refreshed and 2 new items are created.
        for (int i = 0; i < refList.Count; i++)
        {
            if (ItemList.Count > i)
            {
                if (ItemList[i].transform.parent.gameObject.activeInHierarchy == false)
                {
                    ItemList[i].transform.parent.gameObject.SetActive(true);
                }
            }

            if (i < ItemList.Count)
            {
                // The root must be renamed on reuse because the click handler routes by this name;
                // a stale name would open the previous row's target.
                ItemList[i].transform.parent.gameObject.name = refList[i].id.ToString();
                ItemList[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(refList[i].nameId);
            }
            else
            {
                // Only new items get the click handler bound. Reused items keep the one bound when
                // they were created.
                GameObject itemtask = MiracleResourceManager.Instance.Instantiate(taskItem, "TaskLevelUpGridItem");
                itemtask.transform.parent = itemTransParent.transform;
                // Scale is reset after reparenting because setting transform.parent keeps the
                // world scale.
                itemtask.transform.localScale = Vector3.one;
                itemtask.name = refList[i].id.ToString();

                UIEventListener.Get(itemtask).onClick = OnClickGetSelect;
                UILabel label = itemtask.transform.Find("Label").GetComponent<UILabel>();
                label.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(refList[i].nameId);
                ItemList.Add(label);
            }
        }
        // The loop runs from refList.Count to ItemList.Count - 1, hiding every pooled item past
        // the current rows.
        if (ItemList.Count - refList.Count > 0)
        {
            for (int i = refList.Count; i < refList.Count + (ItemList.Count - refList.Count); i++)
            {
                ItemList[i].transform.parent.gameObject.SetActive(false);
            }
        }
        // Activation comes before layout so Reposition sees the active children. The scroll view
        // is then reset so the list starts at its beginning.
        gameObject.SetActive(true);
        itemTransParent.repositionNow = true;
        itemTransParent.Reposition();
        itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
    //是否还有剩余次数
    public bool HaveLeftTimes(DailyActiveDataInfo activeInfo)
    {
        if (activeInfo != null)
        {
            DebugUtil.Log("activeID " + activeInfo.ID + " GetActivityCurTimes " + Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(activeInfo) + " < " + Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(activeInfo));
            return Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(activeInfo) <
                   Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(activeInfo);
        }
        return true;
    }
    /// <summary>
    /// go is the clicked item root, and its name is the row id set by SubInitItem; int.Parse throws
    /// if it is not numeric. Ids without a case simply close the popup. The early returns in cases
    /// 8, 9, 14 and 15 skip the close, so the popup stays open behind the error tip.
    /// </summary>
    public void OnClickGetSelect(GameObject go)
    {
        DebugUtil.Log("OnClickGetSelect " + go.name);
        switch (int.Parse(go.name))
        {
            case 1:
                Singleton<MiracleDailyActiveData>.Instance.OnClick_EnterAllienceParty();
                break;
            case 2:
                // Case 2 passes the hero's branch-class task id along with the menu page.
                MiracleTaskMoveControl.Instance.ShowTaskMianMenu(5, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.GetTaskIdByClass(TaskClass.Task_Class_Branch));
                break;
            case 3:
                MiracleTaskMoveControl.Instance.ShowTaskMianMenu(4);
                break;
            case 4:
                MiracleTaskMoveControl.Instance.ShowTaskMianMenu(2);
                break;
            case 5:
                // Two alliance requests are sent before the task menu opens.
                Singleton<MiracleAllienceData>.Instance.SendFightDragMsg();
                Singleton<MiracleAllienceData>.Instance.SendGuardHomeReq();
                MiracleTaskMoveControl.Instance.ShowTaskMianMenu(6);
                break;
            case 6:
                // Cases 6 and 7 open the daily reward panel and preselect activity 4 or 5 once it
                // has loaded.
                OpenActiveMenu(4);
                break;
            case 7:
                OpenActiveMenu(5);
                break;
            case 8:
                // A true result means a match request was already sent, so nothing else runs.
                // Otherwise entry goes through the unlock check and team handling below.
                if (!MathActiveByEventIDPQG(4))
                {
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BraveReturn))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5091).cn, true);
                        return;
                    }
                    // A team member who has not temporarily left must do so first. When a
                    // level-matching event instance exists, a confirm box names its map, and OK
                    // sends ReqTempLeave and then enters. Without such an instance, ReqTempLeave
                    // is sent and no entry is tried.
                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam &&
                        !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                    {
                        int infoId = EventInstanceId(4);
                        // OkCallback is assigned inline and passed as the ShowPanel callback,
                        // which fills in the box once the panel is ready.
                        Action<MiracleConfirmBox> OkCallback = null;
                        if (infoId > 0)
                        {
                            if (InfoMgr<MiracleEventInfo>.Instance.InfoDic.ContainsKey(infoId))
                            {
                                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.Standard, Vector3.zero,
                                    OkCallback = delegate (MiracleConfirmBox box)
                                    {
                                        BigMapInfo mapinfo = InfoMgr<BigMapInfo>.Instance.GetInfo(InfoMgr<MiracleEventInfo>.Instance.InfoDic[infoId].mapId);
                                        string txt =
                                            Singleton<MiracleLanguageManager>.Instance.GetText(777,
                                                Singleton<MiracleLanguageManager>.Instance.GetText(mapinfo.nameLanID));
                                        box.ShowBox(txt, delegate
                                        {
                                            Singleton<MiracleTeamMessage>.Instance.ReqTempLeave();
                                            EnterActivityInstance_Activity(4);

                                        });
                                    });
                            }
                            else
                            {
                                Singleton<MiracleTeamMessage>.Instance.ReqTempLeave();
                            }
                        }
                        else
                        {
                            Singleton<MiracleTeamMessage>.Instance.ReqTempLeave();
                        }
                    }
                    else
                    {
                        // With no team, or after a temporary leave, entry goes straight on.
                        EnterActivityInstance_Activity(4);
                    }
                }
                break;
            case 9:
                // If the Rank function is locked, a condition tip is shown and the method returns.
                // Otherwise the leaderboard opens and its first page button is clicked
                // programmatically.
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Rank))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.TaskFly), true);
                    return;
                }
                MiracleUIManager.Instance.ShowPanel<MiracleUILeadBroad>(MiracleEnumType.UIType.UILeaderboard, Vector3.zero, leadbroad => { leadbroad.ClickPageEvt(leadbroad.m_BtnPages[0].gameObject); });
                break;
            case 10:
                // Cases 10 and 11 differ only in the activity id passed to the team instance flow.
                EnterRefinTowerInstance(1);
                break;
            case 11:
                EnterRefinTowerInstance(2);
                break;
            case 12:
                MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance, Vector3.zero, instance =>
                {
                    // The panel receives CheckInstancePass as firstId. This is the same value that
                    // makes SubInitItem drop row 12 when it is 0.
                    instance.firstId = Singleton<MiracleInstanceMessage>.Instance.CheckInstancePass();
                    instance.OpenPanel(1);
                });
                break;
            case 13:
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    Singleton<MiracleAllienceData>.Instance.OpenAllienceCaravan();
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true);
                }
                break;
            case 14:
                // Guards run in order: a battle info must exist for the hero's level, the start
                // time from ConstData 205 must have passed, the day counter is refreshed, and a
                // zero count shows a tip.
                var info = Singleton<MiracleBattleInstanceMessage>.Instance.GetCurAncientBattleInfo(0);
                if (info == null)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true);
                    return;
                }
                if (Singleton<MiracleDailyActiveData>.Instance.IsUnstart(int.Parse(InfoMgr<ConstData>.Instance.GetInfo(205).constdata)))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(391), true);
                    return;
                }
                // On a new server day the stored timestamp is renewed and the counter is reset
                // locally to info.dayTime. For example, with dayTime 3 and yesterday's count at 0,
                // the count becomes 3 and entry is allowed.
                if (!Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleBattleInstanceMessage>.Instance.time))
                {
                    Singleton<MiracleBattleInstanceMessage>.Instance.time = Singleton<MiracleTime>.Instance.CurServerTime;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime = (uint)info.dayTime;
                }
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.battleInstanceLeftTime == 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(392), true);
                    return;
                }
                // A team member is asked to confirm; OK leaves the team and then sends the enter
                // request. Without a team the request goes straight out.
                if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.Standard, Vector3.zero,
                        box =>
                        {
                            string txt =
                                Singleton<MiracleLanguageManager>.Instance.GetText(520);
                            box.ShowBox(txt, ConfirmLeaveTeamEnterBattle);
                        });
                }
                else
                {
                    SendEnterBattleMsg();
                }
                break;
            case 15:
                // Blocked only when both function 230 and Rank are locked; either one unlocked
                // opens the practice panel.
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(230)
                    && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Rank))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(230), true);
                    return;
                }
                MiracleUIManager.Instance.ShowPanel<UIOnlinePracticePanel>(MiracleEnumType.UIType.UIOnlinePracticePanel, Vector3.zero, practice =>
                {
                    practice.ShowPanle(true);
                });
                break;
        }
        // Reached after every case that does not return early, hiding the popup after dispatch.
        OnClickHendMenu(null);
    }

    /// <summary>
    /// The callbacks are nested so that page 1 is shown before the activity item is selected;
    /// selecting earlier would act on an unbuilt page.
    /// </summary>
    public void OpenActiveMenu(int activeID)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero, daily =>
        {
            daily.ShowPanle(1, delegate
            {
                daily.LinkFirstSelectItem(activeID);
            });
        });
    }

    /// <summary>
    /// The argument is ignored, so this serves both as the background click handler and as the
    /// post-dispatch close. The activeInHierarchy check makes it a no-op when already hidden.
    /// </summary>
    public void OnClickHendMenu(GameObject go)
    {
        if (gameObject.activeInHierarchy)
            gameObject.SetActive(false);
    }

    public void OpenRewardPanel()
    {
        MiracleEventClick.Instance.OpenReward(null);
    }

    /// <summary>
    /// While a reward is pending, the reward view opens and the daily panel closes instead of
    /// entering. Otherwise the level-matching instance id is stored in enterId, which EnterInstance
    /// later reads, possibly after a confirm box.
    /// </summary>
    public void EnterActivityInstance_Activity(int eventID)
    {
        if (Singleton<MiracleEventMessage>.Instance.reward)
        {
            OpenRewardPanel();
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
            return;
        }
        int result = EventInstanceId(eventID);

        if (result != -1)
        {
            Singleton<MiracleDailyActiveData>.Instance.enterId = result;
            MiracleEventInfo item = InfoMgr<MiracleEventInfo>.Instance.GetInfo(result);
            // A ticket of 0 means no cost. With a ticket and none in the backpack, the shortage
            // tip and item box show; otherwise entry moves on to confirmation.
            if (item.ticket != 0)
            {
                int data = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(item.ticket);
                if (data == 0)
                {
                    TicketNumTips(item);
                }
                else
                {
                    PropMessageBox();
                }
            }
            else
            {
                PropMessageBox();
            };
        }
        else
        {
            // -1 from EventInstanceId means no instance covers the hero's level.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90004901), true);
        }
    }

    public void PropMessageBox()
    {
        // string.Format with no arguments returns the text unchanged, provided its braces are well
        // formed.
        string msg = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(1080).cn);
        Action<MiracleConfirmBox> OkCallback = null;
        // The confirm box shows unless the key is already in twiceTipsHashSet; the same key is
        // passed to ShowBox as its last argument. When the key is present, entry happens without
        // asking.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleDailyRewardBreaveReturn"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.Standard, Vector3.zero,
                OkCallback = delegate (MiracleConfirmBox box)
                {
                    box.ShowBox(msg, delegate
                    {
                        EnterInstance();
                        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
                    }, null, true, "MiracleDailyRewardBreaveReturn");
                });
        }
        else
        {
            EnterInstance();
        }
    }

    public void EnterInstance()
    {
        // Depends on enterId having been set by EnterActivityInstance_Activity. The ticket is
        // rechecked here because confirmation can come later than the first check.
        MiracleEventInfo item = InfoMgr<MiracleEventInfo>.Instance.GetInfo(Singleton<MiracleDailyActiveData>.Instance.enterId);
        if (item.ticket != 0)
        {
            int data = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(item.ticket);
            if (data > 0)
            {
                EnterInstanceReq(item);
            }
            else
            {
                TicketNumTips(item);
            }
        }
        else
        {
            EnterInstanceReq(item);
        }
    }

    /// <summary>
    /// A pending reward for this instance opens the reward view instead of entering. Any running
    /// auto path-finding is stopped before the request so movement does not continue during entry.
    /// </summary>
    public void EnterInstanceReq(MiracleEventInfo info)
    {
        if (MiracleEventClick.Instance != null && MiracleEventClick.Instance.GetReward(InstanceType.InstanceType_Activity, info.id) == true)
        {
            MiracleEventClick.Instance.OpenReward(null);
            return;
        }
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            MiracleTaskMoveControl.Instance.StopTask();
        }

        CmdActivityInstanceEnterReq cmd = new CmdActivityInstanceEnterReq();
        cmd.insInfoId = info.id;
        // The command is serialized through the EnterEventInstace message wrapper and sent as raw
        // bytes.
        Byte[] send = Message<EnterEventInstace>.Instance.GetData(cmd);
        Net.NetClient.Instance.SendData(send);
    }

    /// <summary>
    /// Shows a tip built from text 5022 with the ticket item's name, then opens the item need box
    /// tied to the daily reward panel.
    /// </summary>
    public void TicketNumTips(MiracleEventInfo info)
    {
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.ticket);
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5022, Singleton<MiracleLanguageManager>.Instance.GetText(iteminfo.nameID)), true);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(iteminfo, MiracleEnumType.UIType.UIDailyActivityReward, null, true);
    }

    /// <summary>
    /// Returns true only when a match request was sent. match tracks the isMatch flag of the last
    /// row examined with the given id. The loop breaks on the first row that both allows matching
    /// and fits the hero's level.
    /// </summary>
    public bool MathActiveByEventIDPQG(int eventID, InstanceType insType = InstanceType.InstanceType_Activity)
    {
        int id = 0;
        bool match = false;
        switch (insType)
        {
            case InstanceType.InstanceType_Activity:
                foreach (KeyValuePair<int, MiracleEventInfo> item in InfoMgr<MiracleEventInfo>.Instance.InfoDic)
                {
                    if (item.Value.eventid == eventID)
                    {
                        // If matching rows exist but none fits the level, the result depends on
                        // which row comes last in dictionary enumeration. A last row with isMatch
                        // 0 returns false quietly; a last row with isMatch 1 leads to the error
                        // tip below.
                        match = item.Value.isMatch == 1 ? true : false;
                        if (match && CheckLevel(Singleton<MiracleHero>.Instance.OnLineHeroRole.level, item.Value.lvMin,
                            item.Value.lvMax))
                        {
                            id = item.Value.id;
                            break;
                        }
                    }
                }
                break;
            case InstanceType.InstanceType_PVP:
                // The PVP branch compares the row's own id, not an event id, with eventID.
                foreach (KeyValuePair<int, PVPInstanceInfo> item in InfoMgr<PVPInstanceInfo>.Instance.InfoDic)
                {
                    if (item.Value.id == eventID)
                    {
                        match = item.Value.isMatch == 1 ? true : false;
                        if (match &&
                      CheckLevel(Singleton<MiracleHero>.Instance.OnLineHeroRole.level, item.Value.enterLvMin, item.Value.enterLvMax))
                        {
                            id = item.Value.id;
                            break;
                        }
                    }
                }
                break;
        }

        if (match && id > 0)
        {

            SendMatchMsg(id, insType);
        }
        // Matching was allowed but no row fit the level, so a tip shows and false is returned.
        // Case 8 then continues with its normal entry path.
        if (match && id == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003912), true);
            match = false;
        }
        return match;
    }

    /// <summary>
    /// Returns the id of the first row, in dictionary enumeration order, whose eventid matches and
    /// whose inclusive level range holds the hero's level, or -1 if there is none.
    /// </summary>
    public int EventInstanceId(int eventid)
    {
        foreach (MiracleEventInfo item in InfoMgr<MiracleEventInfo>.Instance.InfoDic.Values)
        {
            if (item.eventid == eventid && item.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level
                && item.lvMax >= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                return item.id;
            }
        }
        return -1;
    }

    public void SendMatchMsg(int insInfoId, InstanceType insType)
    {
        CmdMatchInstanceMatchInfoReq cmd = new CmdMatchInstanceMatchInfoReq();
        cmd.insInfoId = insInfoId;
        cmd.insType = (int)insType;
        Byte[] send = Message<MatchInfoReqMessage>.Instance.GetData(cmd);
        Net.NetClient.Instance.SendData(send);
    }

    /// <summary>
    /// Both bounds are inclusive: level 30 passes for 30 to 40. Comparing a uint with an int
    /// promotes both to long, so negative bounds compare correctly.
    /// </summary>
    bool CheckLevel(uint level, int low, int high)
    {
        if (level < low || level > high) return false;
        return true;
    }

    /// <summary>
    /// With no team, the team panel opens on page 1 for this activity. A member who is not leader
    /// gets tip 5080. A leader is checked for entry times, member status, levels and team size
    /// before the team enter request is sent.
    /// </summary>
    public void EnterRefinTowerInstance(int activityID)
    {
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            if (Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
            {
                TeamInstanceInfo info = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(activityID,
                    (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                if (!Singleton<MiracleTeamMessage>.Instance.HaveEnterInstanceTimes(info))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(819), true);
                }
                else
                {
                    List<string> offlineNames = new List<string>();
                    List<string> tempLeaveNames = new List<string>();
                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                    {
                        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId ==
                            Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            List<string> leavelNames = new List<string>();
                            // One pass over the other members collects offline names, names with
                            // state 1 each followed by a comma, and names below the instance's
                            // minimum level.
                            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                            {
                                MiracleTeam item = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                                if (!item.isOnline)
                                {
                                    offlineNames.Add(item.name);
                                }
                                if (item.state == 1)
                                {
                                    tempLeaveNames.Add(item.name + ",");
                                }
                                if (item.level < info.lvMin)
                                {
                                    leavelNames.Add(item.name);
                                }
                            }
                            // Offline members block entry first, with one tip per name. After
                            // that, under-level members block entry with a single tip.
                            if (offlineNames.Count == 0)
                            {
                                if (leavelNames.Count > 0)
                                {
                                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003415), true);
                                }
                                else
                                {
                                    // The team size counts leader entries plus other members and
                                    // must reach info.teamNum.
                                    int memberCount = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count +
                                                      Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
                                    if (info != null)
                                    {
                                        if (memberCount >= info.teamNum)
                                        {
                                            if (tempLeaveNames.Count == 0)
                                            {
                                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209), true);
                                                // Tip 5209 shows before the request goes out. The
                                                // same fresh Guid is stored as both last and current
                                                // confirmation id, and the confirm flag is set.
                                                CmdTeamInstanceEnterReq cmd =
                                                    new CmdTeamInstanceEnterReq();
                                                cmd.infoId = info.id;
                                                Byte[] send = Message<TeamInstanceMessage>.Instance.GetData(cmd);
                                                Net.NetClient.Instance.SendData(send);
                                                Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = true;
                                                Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid = Guid.NewGuid().ToString();
                                                Singleton<MiracleTeamMessage>.Instance.curTeamMemberConfirmGuid =
                                                    Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid;
                                            }
                                            else
                                            {
                                                if (tempLeaveNames.Count > 0)
                                                {
                                                    // Joins the names with commas. The last name's
                                                    // trailing comma is trimmed and the list is padded
                                                    // to three entries with empty strings, which add
                                                    // nothing. For example, "A," and "B," become "A,B".
                                                    tempLeaveNames[tempLeaveNames.Count - 1] =
                                                        tempLeaveNames[tempLeaveNames.Count - 1].Trim(new[] { ',' });
                                                }
                                                while (tempLeaveNames.Count < 3)
                                                {
                                                    tempLeaveNames.Add(string.Empty);
                                                }
                                                string strs = string.Empty;
                                                for (int i = 0; i < tempLeaveNames.Count; i++)
                                                {
                                                    strs += tempLeaveNames[i];
                                                }
                                                MiracleUIManager.Instance.OpenErrorTips(strs + Singleton<MiracleLanguageManager>.Instance.GetText(778, Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId)), true);
                                            }
                                        }
                                        else
                                        {
                                            MiracleUIManager.Instance.OpenErrorTips(
                                                Singleton<MiracleLanguageManager>.Instance.GetText(5081), true);
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogError("当前副本不存在");
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < offlineNames.Count; i++)
                                {
                                    MiracleUIManager.Instance.OpenErrorTips(
                                        Singleton<MiracleLanguageManager>.Instance.GetText(5086, offlineNames[i]),
                                        true);
                                }
                            }
                        }
                        else
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5080), true);
                        }
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5079), true);
                    }
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5080), true);
            }
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero,
                delegate (MiracleUITeam team)
                {
                    team.OpenPanel(1, activityID);
                });
        }
    }
    /// <summary>
    /// The team is left before the enter request is sent.
    /// </summary>
    public void ConfirmLeaveTeamEnterBattle()
    {
        Singleton<MiracleTeamMessage>.Instance.LeaveTeam();
        SendEnterBattleMsg();
    }

    /// <summary>
    /// The battle info is looked up again at send time. If none matches the hero's level, only an
    /// error naming that level is logged and nothing is sent.
    /// </summary>
    public void SendEnterBattleMsg()
    {
        var ancientInfo = Singleton<MiracleBattleInstanceMessage>.Instance.GetCurAncientBattleInfo(0);
        if (ancientInfo != null)
        {
            CmdBattleInstanceEnterReq cmd = new CmdBattleInstanceEnterReq();
            cmd.infoId = ancientInfo.id;
            Byte[] send = Message<BattleInstanceEnterReqMessage>.Instance.GetData(cmd);
            Net.NetClient.Instance.SendData(send);
        }
        else
        {
            DebugUtil.LogError("古战场未找到匹配的等级：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.level.ToString());
        }
    }
}
