/*
 * Renders one instance's reward card and handles its solo and team entry buttons. On its first
 * call, SetItem caches the five reward slots and wires the buttons. It then fills icons, quality
 * frames and stars from the instance's '#'-separated reward list, and renames each icon object to
 * its item id so OnClickOpenItem can parse it back. Both entry handlers apply the same gate: run
 * counts and open time for the Kalima, and VIP level, run counts and activity state for the
 * castle. The solo path then opens a pending reward or sends an enter request. The team path first
 * validates the party and its members, then sends the request and starts the member-confirm flow.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using System;

public class MiracleUIKalimaItem : MonoBehaviour {

    /// <summary>
    /// Set by SetItem and read by both entry handlers, so SetItem must run before any button here
    /// is clicked.
    /// </summary>
    private int instanceType = 0;
    List<UISprite> iconList = new List<UISprite>();
    List<UISprite> bgList = new List<UISprite>();
    UILabel stateLab;
    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="type"></param>
    public void SetItem(int type)
    {
        instanceType = type;
        // Empty lists mark the first call, so widgets are looked up and listeners attached only
        // once per card.
        if (iconList.Count == 0)
        {
            for (int i = 0; i < 5; i++)
            {
                // Slots are named Item01 to Item05. Each icon's sibling UI_Quality is stored at
                // the same index in bgList.
                var sp = transform.Find("Data/Title03/Grid_Item/Item0" + (i + 1).ToString() + "/UI_ICON").GetComponent<UISprite>();
                iconList.Add(sp);
                UIEventListener.Get(sp.gameObject).onClick = OnClickOpenItem;
                sp = sp.transform.parent.transform.Find("UI_Quality").GetComponent<UISprite>();
                bgList.Add(sp);
            }
            UIEventListener.Get(transform.Find("Data/Title03/Grid_Btn/BtnMopup").gameObject).onClick = OnClickOperate1;
            UIEventListener.Get(transform.Find("Data/Title03/Grid_Btn/BtnStart").gameObject).onClick = OnClickOperate2;
            UIEventListener.Get(transform.Find("Data").gameObject).onClick = OnClickCloseItem;
            stateLab = transform.Find("Data/Title02/Lab01").GetComponent<UILabel>();
        }

        TeamInstanceInfo info = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(instanceType);
        // Each '#'-separated part must parse as an item id. With three parts, slots 0 to 2 are
        // filled and slots 3 and 4 are hidden.
        string[] items = info.clientReward.Split('#');
        for (int i = 0; i < iconList.Count; i++)
        {
            if (i < items.Length)
            {
                ItemInfo iinfo = InfoMgr<ItemInfo>.Instance.GetInfo(Int32.Parse(items[i]));

                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(iinfo, iconList[i]);

                // Where a slot has a pet lock child, it is shown only for items whose atlas type
                // is the pet face type.
                if (iconList[i].transform.FindChild("UI_PetLock") != null)
                    iconList[i].transform.FindChild("UI_PetLock").gameObject.SetActive(iinfo.atlasType == (int)ICONTYPE.petFace);

                iconList[i].spriteName = iinfo.icon;
                // OnClickOpenItem later parses this object name back into the item id.
                iconList[i].transform.name = (iinfo.itemId).ToString();
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(iinfo.color, bgList[i]);
                SetStart(iinfo.starNum, iconList[i].transform.parent);
            }
            else
            {
                iconList[i].transform.parent.gameObject.SetActive(false); 
            }
        }

        // The kill row is shown only on the castle card, as the two boss values separated by a
        // slash after text 1238.
        bool isKill = instanceType == (int)Proto.SceneState.SceneState_INSTANCE_CASTLE;
        stateLab.transform.parent.gameObject.SetActive(isKill);
        if (isKill)
        {
            stateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1238)
                + ":" + Singleton<KalimaTempleData>.Instance.TempleBossData[0] + "/" + Singleton<KalimaTempleData>.Instance.TempleBossData[1];
        }
    }

    public void OnClickCloseItem(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Turns on Star1 to Star3 when star is at least the star's index. For example, 2 lights Star1
    /// and Star2, 0 lights none, and any value above 3 lights all three.
    /// </summary>
    public void SetStart(int star, Transform trans)
    {
        for (int i = 1; i < 4; i++)
        {
            GameObject go = trans.Find("Star/Star" + i.ToString()).gameObject;
            go.SetActive(star >= i);
        }
    }

    /// <summary>
    /// 查看奖励
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOpenItem(GameObject go)
    {
        // Depends on SetItem having renamed the icon object to a numeric item id; any other name
        // makes Int32.Parse throw.
        int id = Int32.Parse(go.name);
        MiracleTaskMoveControl.Instance.ShowItemDetial(id, Vector3.zero, true);
    }

    /// <summary>
    /// 玩家没有卡利玛次数，参加卡利玛次数判断
    /// </summary>
    /// <returns></returns>
    public bool IsHaveNoTimesKalima()
    {
        // Index 0 of the kill counts is compared with the first total. Reaching it, for example 5
        // of 5, returns true.
        int[] info = Singleton<KalimaTempleData>.Instance.MyKillCountStr();
        return info[0] >= Singleton<KalimaTempleData>.Instance.TotalCountStr[0];
    }

    /// <summary>
    /// 玩家没有城堡次数，参加城堡次数判断
    /// </summary>
    /// <returns></returns>
    public bool IsHaveNoTimesTemple()
    {
        // Same rule as IsHaveNoTimesKalima, using index 1 of the counts and totals.
        int[] info = Singleton<KalimaTempleData>.Instance.MyKillCountStr();
        return info[1] >= Singleton<KalimaTempleData>.Instance.TotalCountStr[1];
    }

    /// <summary>
    /// 单人
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOperate1(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();

        // Solo entry is refused while the player belongs to a team.
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5699), true);
            return;
        }
        // The record is used here only for logging, and later for its id and name id.
        TeamInstanceInfo team = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(instanceType);
        if (team != null)
        {
            DebugUtil.Log("confrim enter single " + team.id);
        }

        // Run count is checked before open time, so a player out of runs gets the count message
        // even outside the window.
        if (instanceType == (int)SceneState.SceneState_INSTANCE_KALIMA)
        {
            //次数
            if (IsHaveNoTimesKalima())
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104
                    , Singleton<MiracleLanguageManager>.Instance.GetText(team.nameId)), true);
                return;
            }
            //只有开启时间中做判断
            if (!Singleton<KalimaTempleData>.Instance.IsKaLiMaOpen())
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(391), true);
                return;
            }
        }
        else if (instanceType == (int)SceneState.SceneState_INSTANCE_CASTLE)
        {
            //VIP限制
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.vip < Singleton<KalimaTempleData>.Instance.TempleNeedVipLv)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6102), true);
                return;
            }
            // Reads the activity state held by the control that KalimaTempleData.kalimaControl
            // refers to, as set when its ShowMenu last ran.
            if (Singleton<KalimaTempleData>.Instance.kalimaControl.state == MiracleDailyActiveData.ActiveState.OnGoing)
            {
                //次数
                if (IsHaveNoTimesTemple())
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104
                       , Singleton<MiracleLanguageManager>.Instance.GetText(team.nameId)), true);
                    return;
                }
            }
            else
            {
                //次数
                if (IsHaveNoTimesTemple())
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104
                       , Singleton<MiracleLanguageManager>.Instance.GetText(team.nameId)), true);
                    return;
                }
                //只有开启时间中做判断
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(391), true);
                return;
            }
        }

        // If GetReward reports a reward for this team instance, the panel closes and the reward
        // view opens instead of entering.
        if (MiracleEventClick.Instance.GetReward(Proto.InstanceType.InstanceType_Team, team.id))
        {
            MiracleUIManager.Instance.ClosePanel(
            MiracleEnumType.UIType.UIKalimaTemple);

            MiracleEventClick.Instance.OpenReward(null);
            return;
        }

        // The panel is closed before the enter request for this instance id is sent.
        MiracleUIManager.Instance.ClosePanel(
               MiracleEnumType.UIType.UIKalimaTemple);

        CmdTeamInstanceEnterReq req = new CmdTeamInstanceEnterReq();
        req.infoId = team.id;
        byte[] msg = Message<TeamInstanceEnterReq>.Instance.GetData<CmdTeamInstanceEnterReq>(req);
        Net.NetClient.Instance.SendData(msg);
    }

    /// <summary>
    /// 组队
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOperate2(GameObject go)
    {
        // Cleared on every click and set again only when a target change is sent below.
        Singleton<KalimaTempleData>.Instance.IsTeamTargetError = false;

        MiracleUIManager.Instance.CloseItemBox();

        TeamInstanceInfo info = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(instanceType);
        // If the instance record is missing, the click does nothing beyond closing the item box.
        if (info != null)
        {
            if (instanceType == (int)SceneState.SceneState_INSTANCE_KALIMA)
            {
                //次数
                if (IsHaveNoTimesKalima())
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104
                        , Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId)), true);
                    return;
                }
                //只有开启时间中做判断
                if (!Singleton<KalimaTempleData>.Instance.IsKaLiMaOpen())
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(391), true);
                    return;
                }
            }
            else if (instanceType == (int)SceneState.SceneState_INSTANCE_CASTLE)
            {
                //VIP限制
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.vip < Singleton<KalimaTempleData>.Instance.TempleNeedVipLv)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6102), true);
                    return;
                }
                if (Singleton<KalimaTempleData>.Instance.kalimaControl.state == MiracleDailyActiveData.ActiveState.OnGoing)
                {
                    //次数
                    if (IsHaveNoTimesTemple())
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104
                           , Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId)), true);
                        return;
                    }
                }
                else
                {
                    //次数
                    if (IsHaveNoTimesTemple())
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104
                           , Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId)), true);
                        return;
                    }
                    //只有开启时间中做判断
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(391), true);
                    return;
                }
            }

            // A player without a team gets the team panel. Only the team leader may go on to start
            // entry.
            if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
            {
                // The callback runs once the team panel is shown and points its search at this
                // instance id.
                MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate(MiracleUITeam teamPanel)
                {
                    teamPanel.TurnToSearchTeamSpecificActivity(info.id);
                });
            }
            else if (!Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5700), true);
            }
            else
            {
                //如果不够队伍上限人数则提示组队失败，然后退出
                int iCurrentCountMember = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
                if (iCurrentCountMember < info.teamNum)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5081), true);
                    return;
                }
                //卡利玛城堡BOSS组队，要求一律都改变目标副本
                if (instanceType == (int)SceneState.SceneState_INSTANCE_CASTLE)
                {
                    if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
                    {
                        TeamInstanceInfo tiinfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].target);
                        if (tiinfo != null && tiinfo.activeId != 7/*统一写死改BOSS类型*/)
                        {
                            tiinfo = null;
                            foreach (KeyValuePair<int, TeamInstanceInfo> item in InfoMgr<TeamInstanceInfo>.Instance.InfoDic)
                            {
                                if (item.Value.activeId == 7
                                    && Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level >= item.Value.lvMin && Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].level <= item.Value.lvMax)
                                {
                                    tiinfo = item.Value;
                                    break;
                                }
                            }
                            // If no record matches, the click falls through to the member checks
                            // with the current target.
                            if (tiinfo != null)
                            {
                                Singleton<KalimaTempleData>.Instance.IsTeamTargetError = true;
                                Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
                                //发消息改目标
                                SendTeamChangeTeamInfoReq(tiinfo.id
                                        , tiinfo.lvMin, tiinfo.lvMax);
                                return;
                            }
                        }
                    }
                }

                // Only OthersInfo is scanned. The local player's own runs and VIP level were
                // already checked by the gate above.
                List<string> offline = new List<string>();
                List<string> team1 = new List<string>();
                List<string> lv = new List<string>();
                List<string> vip = new List<string>();
                List<string> tNum = new List<string>();
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                {
                    MiracleTeam member = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                    if (!member.isOnline)
                    {
                        offline.Add(member.name);
                    }
                    // Members in state 1 are collected with a trailing comma, so their names can
                    // be joined later.
                    if (member.state == 1)
                    {
                        team1.Add(member.name + ",");
                    }
                    // Members below the instance's minimum level are collected; the maximum level
                    // is not checked.
                    if (member.level < info.lvMin)
                    {
                        lv.Add(member.name);
                    }
                    if (instanceType == (int)SceneState.SceneState_INSTANCE_KALIMA)
                    {
                        int count = member.killCount;
                        if (count >= Singleton<KalimaTempleData>.Instance.TotalCountStr[0])
                        {
                            tNum.Add(member.name);
                        }
                    }
                    else if (instanceType == (int)SceneState.SceneState_INSTANCE_CASTLE)
                    {
                        if (member.vipLv < Singleton<KalimaTempleData>.Instance.TempleNeedVipLv)
                        {
                            vip.Add(member.name);
                        }

                        if (member.killCount >= Singleton<KalimaTempleData>.Instance.TotalCountStr[1])
                        {
                            tNum.Add(member.name);
                        }
                    }
                }

                // Only the first failing category is reported, in the order level, offline, state,
                // VIP, runs.
                if (lv.Count > 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003415), true);
                    return;
                }
                if (offline.Count > 0)
                {
                    // Each offline member gets a separate tip.
                    for (int i = 0; i < offline.Count; i++)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5086, offline[i]), true);
                    }
                    return;
                }
                if (team1.Count > 0)
                {
                    // Trims the last name's comma, so ["A,", "B,"] concatenates to "A,B" before
                    // text 778. Padding to three entries only adds empty strings.
                    team1[team1.Count - 1] = team1[team1.Count - 1].Trim(',');
                    while (team1.Count < 3)
                    {
                        team1.Add(string.Empty);
                    }
                    string str1 = string.Empty;
                    for (int i = 0; i < team1.Count; i++)
                    {
                        str1 += team1[i];
                    }
                    MiracleUIManager.Instance.OpenErrorTips(str1 + Singleton<MiracleLanguageManager>.Instance.GetText(778, Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId)), true);
                    return;
                }
                if (vip.Count > 0)
                {
                    string str1 = string.Empty;
                    // Names are concatenated without a separator, so members A and B appear as AB.
                    for (int i = 0; i < vip.Count; i++)
                    {
                        str1 += vip[i];
                    }
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6103, str1), true);
                    return;
                }
                if (tNum.Count > 0)
                {
                    string str1 = string.Empty;
                    for (int i = 0; i < tNum.Count; i++)
                    {
                        str1 += tNum[i];
                    }
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104, str1), true);
                    return;
                }
                DebugUtil.Log("confrim enter team " + info.id);

                // Clears every member's confirm flag, then marks only the local player as
                // confirmed before the enter request goes out.
                Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);

                Singleton<MiracleTeamMessage>.Instance.SetInviteTeamMemberConfirm(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, true);

                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209), true);

                CmdTeamInstanceEnterReq req = new CmdTeamInstanceEnterReq();
                req.infoId = info.id;
                byte[] msg = Message<TeamInstanceMessage>.Instance.GetData<CmdTeamInstanceEnterReq>(req);
                Net.NetClient.Instance.SendData(msg);

                // A fresh GUID is stored as both the last and the current confirm id, then the
                // confirm event is published to listeners.
                Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = true;
                Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid = Guid.NewGuid().ToString();
                Singleton<MiracleTeamMessage>.Instance.curTeamMemberConfirmGuid = Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid;

                MiracleEventCenter.Instance.Publish(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
            }
        }
    }

    /// <summary>
    /// Sends the team's new target and level range. The values are cast to uint, so a negative
    /// level would wrap to a large number.
    /// </summary>
    public void SendTeamChangeTeamInfoReq(int targetID, int low, int high)
    {
        //控制台
        DebugUtil.Log("SendTeamChangeTeamInfoReq " + targetID + " " + low + " " + high);

        CmdTeamChangeTeamInfoReq req = new CmdTeamChangeTeamInfoReq();
        req.lowlvl = (uint)(low);
        req.highlvl = (uint)high;
        req.target = (uint)targetID;
        byte[] msg = Message<TeamChangeTeamInfoReqMessage>.Instance.GetData<CmdTeamChangeTeamInfoReq>(req);
        Net.NetClient.Instance.SendData(msg);
    }
}
