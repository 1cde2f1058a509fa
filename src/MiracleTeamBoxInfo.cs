/*
 * Shows the local hero's team as a grid of member cells, using a fixed pool of maxCount cells that
 * Awake clones from a template child, plus a separate cell shown when there is no team. On enable
 * it redraws at once and then subscribes to team-message events. Each event matches itemDic
 * (roleId to cell) against the leader and the other members in the team message: existing cells
 * are reused, new roles take cells from the pool, and cells no longer needed go back through
 * PushItem. Key 0 holds the add-member cell, which is shown only to a leader whose team has fewer
 * than four people. Layout changes set isUpdateGrid, so Update repositions the grid once.
 * ReferItemInfo, CreateTeamsInfo and ItemInfo take another path that builds new cells from a
 * loaded asset bundle into teamItemList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleTeamBoxInfo : MonoBehaviour
{
    /// <summary>
    /// Number of pooled cells that Awake creates. Because PopItem returns null once the pool is
    /// empty, this also limits how many members plus the add cell can be shown at once.
    /// </summary>
    public int maxCount = 4;
    /// <summary>
    /// Filled only by the CreateTeamsInfo load callback. Its Count limits how many more cells
    /// CreateTeamsInfo will create.
    /// </summary>
    public List<MiracleTeamInterfaceItem> teamItemList = new List<MiracleTeamInterfaceItem>();

    //缓存UI对象
    public List<MiracleTeamInterfaceItem> itemCacheList = new List<MiracleTeamInterfaceItem>();
    //当前队伍中显示的UI对象
    public Dictionary<ulong, MiracleTeamInterfaceItem> itemDic = new Dictionary<ulong, MiracleTeamInterfaceItem>();
    /// <summary>
    /// Dirty flag set whenever a cell is shown, hidden or reparented. Update then calls
    /// grid.Reposition once on its next run, instead of once per change.
    /// </summary>
    public bool isUpdateGrid;
    /// <summary>
    /// Holds the asset most recently loaded by the CreateAddPlayerBtn or CreateTeamsInfo callbacks.
    /// </summary>
    public GameObject teamItem;

    public UIGrid grid;
    /// <summary>
    /// Shown alone when there is no leader. It is never added to itemCacheList, so PopItem can
    /// never hand it out as a member cell.
    /// </summary>
    public MiracleTeamInterfaceItem noTeamItem;

    void Awake()
    {
        // The UIGrid must be on this same GameObject. Every cell below is added under the grid's
        // object.
        grid = GetComponent<UIGrid>();
        // Template for every cell. It is cloned maxCount + 1 times and then hidden.
        GameObject item = transform.FindChild("UI_PartnerItemBG").gameObject;


        //没队伍item
        noTeamItem = ToolHelper.Instance.GetComponentNeed<MiracleTeamInterfaceItem>(NGUITools.AddChild(grid.gameObject, item));
        // InitComponet returns early when isInit is already set, so calling it here is harmless
        // even if the clone's own Awake already ran. The call makes sure the child references used
        // below are assigned.
        noTeamItem.InitComponet();
        // Sets this cell up for the no-team case: the add button and the member panel are hidden
        // and only the tips area is shown. The whole cell then stays hidden until OnTeamMessageEvt
        // finds no leader.
        noTeamItem.m_addPlayer.SetActive(false);
        noTeamItem.obj_PartnerItem.SetActive(false);
        noTeamItem.lab_tips.SetActive(true);
        noTeamItem.gameObject.SetActive(false);


        // Builds the pool. With maxCount 4 this makes four hidden cells, which PopItem hands out
        // from the front.
        for (int i = 0; i < maxCount; i++)
        {
            GameObject tmpItem = NGUITools.AddChild(grid.gameObject, item);
            MiracleTeamInterfaceItem curTeamMemberItem = ToolHelper.Instance.GetComponentNeed<MiracleTeamInterfaceItem>(tmpItem);
            curTeamMemberItem.InitComponet();

            // Pooled cells start hidden. PopItem's callers activate a cell only after parenting
            // and resetting it.
            curTeamMemberItem.gameObject.SetActive(false);
            itemCacheList.Add(curTeamMemberItem);
        }

        // The template is hidden only after all cloning is done, so every clone is made while the
        // template is still active.
        item.gameObject.SetActive(false);
        item.transform.parent = transform;

    }

    void Update()
    {
        // Reposition is deferred to here so that several changes in one event cause only a single
        // layout pass.
        if (isUpdateGrid && grid != null)
        {
            grid.Reposition();
            isUpdateGrid = false;
        }
    }

    /// <summary>
    /// 获取一个队员Item
    /// </summary>
    /// <returns></returns>
    private MiracleTeamInterfaceItem PopItem()
    {
        // Takes cells from the front of the list. It returns null when the pool is empty, and each
        // caller then skips drawing that entry.
        if (itemCacheList.Count > 0)
        {
            MiracleTeamInterfaceItem item = itemCacheList[0];
            itemCacheList.RemoveAt(0);
            return item;
        }
        return null;
    }
    /// <summary>
    /// 放入item进入缓存池
    /// </summary>
    /// <param name="item"></param>
    public void PushItem(MiracleTeamInterfaceItem item)
    {
        // Hides the cell and parents it back under this component.
        item.gameObject.SetActive(false);
        item.transform.parent = this.transform;
        // The IndexOf check keeps duplicates out of the pool, so pushing the same cell twice
        // cannot let PopItem hand it out to two roles.
        if (itemCacheList.IndexOf(item) == -1)
        {
            itemCacheList.Add(item);
        }
    }

    void OnEnable()
    {
        //刷新组队信息
        OnTeamMessageEvt(null, null);
        // The call just above redraws the current state before any event arrives. That works
        // because the handler never reads its sender or evt arguments.
        MiracleEventCenter.Instance.Register<MiracleTeamMessageEvt>(OnTeamMessageEvt);
    }

    void OnDisable()
    {
        // Unregistering on disable stops a hidden panel from reacting to team updates. OnEnable
        // redraws everything again when the panel is shown.
        MiracleEventCenter.Instance.Unregister<MiracleTeamMessageEvt>(OnTeamMessageEvt);
    }

    /// <summary>
    /// A non-empty LeaderInfo counts as being in a team. Otherwise every cell in itemDic goes back
    /// to the pool and the no-team cell is shown.
    /// </summary>
    void OnTeamMessageEvt(object sender, MiracleTeamMessageEvt evt)
    {
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            if (noTeamItem.gameObject.activeSelf)
            {
                noTeamItem.gameObject.SetActive(false);
                isUpdateGrid = true;
            }

            // Collects each roleId that gets a cell in this pass, plus 0 when the add cell is
            // kept. Any itemDic key not in this list is recycled at the end.
            List<ulong> curItemIdList = new List<ulong>();

            // Set only when the local hero is the leader and the team has fewer than four people.
            bool isHaveSelf = false;//是否显示添加队员按钮

            //队长信息
            MiracleTeam leader = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0];

            // Cells of roleIds no longer in the team go back to the pool first, so new members can use them.
            List<ulong> teamIdList = new List<ulong>();
            teamIdList.Add(leader.roleId);
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
            {
                teamIdList.Add(Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].roleId);
            }
            // The keys are copied first because removing entries while enumerating itemDic would
            // throw. Key 0 is not in teamIdList unless a member's roleId is 0, so the add cell is
            // usually recycled here too and popped again below if it is still needed.
            List<ulong> oldIdList = new List<ulong>(itemDic.Keys);
            for (int i = 0; i < oldIdList.Count; i++)
            {
                if (teamIdList.IndexOf(oldIdList[i]) == -1)
                {
                    PushItem(itemDic[oldIdList[i]]);
                    itemDic.Remove(oldIdList[i]);
                    isUpdateGrid = true;
                }
            }

            // The leader is drawn before the other members, so the leader takes the first free
            // cell when a new cell is needed.
            ShowMainTeamMemberInfo(leader, curItemIdList);

            //自己是队长
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == leader.roleId)
            {
                //删除添加队员的item
                if (itemDic.ContainsKey(0))
                {
                    // Puts any add cell back into the pool before the members are drawn. Members
                    // can then use that cell, and the add cell is popped last.
                    MiracleTeamInterfaceItem tmpItem = itemDic[0];
                    itemDic.Remove(0);

                    //缓存
                    PushItem(tmpItem);

                }


                // For example, one leader plus two others gives 3, which is under 4, so the add
                // cell is shown. The limit here is the literal 4, not maxCount.
                int allCount = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
                if (allCount < 4)
                {
                    isHaveSelf = true;
                }
            }

            //成员信息
            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
            {
                int memberCount = Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
                for (int i = 0; i < memberCount; i++)
                {
                    MiracleTeam otherMember = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                    // Each member either keeps the cell already keyed by its roleId or pops a new
                    // one. Once the pool is empty, the remaining members are not drawn.
                    ShowMainTeamMemberInfo(otherMember, curItemIdList);
                }
            }

            //队伍未满，显示添加队员按钮
            if (isHaveSelf)
            {
                // With maxCount 4, a leader plus two others use three cells and the fourth becomes
                // the add cell. If the pool is empty, nothing is added under key 0.
                MiracleTeamInterfaceItem curItem = null;
                if (!itemDic.ContainsKey(0))
                {
                    curItem = PopItem();
                    if (curItem != null)
                    {
                        curItem.transform.parent = grid.transform;
                        curItem.transform.localPosition = Vector3.zero;
                        curItem.transform.localScale = Vector3.one;
                        // With state false, ShowPlayerInfo shows either the add button or the
                        // matching label, depending on IsMatch.
                        curItem.ShowPlayerInfo(false, false);
                        // Replaces the OnClick_m_addPlayer handler that InitComponet attached to
                        // m_addPlayer. In this grid the button therefore opens the team panel with
                        // OpenPanel(2, 1).
                        UIEventListener.Get(curItem.m_addPlayer).onClick = OnClick_AddPlayer;
                        curItem.gameObject.SetActive(true);
                        isUpdateGrid = true;
                        itemDic.Add(0, curItem);
                    }
                }
                else
                {
                    curItem = itemDic[0];
                }

                if (curItem != null)
                {
                    // Adding 0 keeps the add cell from being recycled by the cleanup loop below.
                    curItemIdList.Add(0);
                }
            }

            //遍历所有点打出来的Item，并找出哪些是不用的列表
            List<ulong> removeItemIdList = new List<ulong>();
            // Stale keys are gathered into a separate list because itemDic cannot be changed while
            // it is being enumerated.
            foreach (var item in itemDic)
            {
                if (curItemIdList.IndexOf(item.Key) == -1)
                {
                    removeItemIdList.Add(item.Key);
                }
            }

            //进行回收未使用的
            for (int i = 0; i < removeItemIdList.Count; i++)
            {
                ulong roinId = removeItemIdList[i];
                if (itemDic.ContainsKey(roinId))
                {
                    MiracleTeamInterfaceItem tmpItem = itemDic[roinId];
                    itemDic.Remove(roinId);

                    //缓存
                    PushItem(tmpItem);
                    isUpdateGrid = true;
                }
            }
        }
        else
        {
            if (itemDic.Count > 0)
            {
                // Every cell goes back to the pool first, and the dictionary is cleared after the
                // loop because it cannot be changed while it is being enumerated.
                foreach (var item in itemDic)
                {
                    PushItem(item.Value);
                }
                itemDic.Clear();
                isUpdateGrid = true;
            }

            if (!noTeamItem.gameObject.activeSelf)
            {
                noTeamItem.gameObject.SetActive(true);
                // Repositions immediately and also sets the flag, so Update runs one more layout
                // pass.
                grid.Reposition();
                isUpdateGrid = true;
            }
        }
    }

    /// <summary>
    /// 显示主队信息
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="curItemIdList"></param>
    public void ShowMainTeamMemberInfo(MiracleTeam msg, List<ulong> curItemIdList)
    {

        // If the pool is empty, no cell is found and the roleId stays out of curItemIdList. An
        // entry not found in itemDic is then not drawn at all.
        MiracleTeamInterfaceItem curItem = null;

        if (itemDic.ContainsKey(msg.roleId))
        {
            curItem = itemDic[msg.roleId];
        }
        else
        {
            curItem = PopItem();
            if (curItem != null)
            {
                // Position and scale are reset after reparenting so the cell starts from a neutral
                // transform before the grid lays it out.
                curItem.transform.parent = grid.transform;
                curItem.transform.localPosition = Vector3.zero;
                curItem.transform.localScale = Vector3.one;
                curItem.gameObject.SetActive(true);
                itemDic.Add(msg.roleId, curItem);
                isUpdateGrid = true;
            }
        }


        if (curItem != null)
        {
            curItemIdList.Add(msg.roleId);
            // Runs on every event, even for reused cells, so changes to HP, map or online state
            // are redrawn.
            curItem.SetUIData(msg);
        }
    }

    public void OnClick_AddPlayer(GameObject go)
    {
        // The callback runs once the UITeam02 panel is shown and opens its view with OpenPanel(2,
        // 1).
        MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate(MiracleUITeam team)
        {
            // 角色信息队伍查找界面
            team.OpenPanel(2, 1);
        });
    }

    //自动已弃用
    void ReferItemInfo(object o, MiracleTeamMessageEvt evt)
    {
        // This path does not use the pool. It empties teamItemList and clears the grid's children
        // before adding new cells.
        teamItemList.Clear();
        ToolHelper.Instance.DestroyTransChilds(grid.transform);

        if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            // Without a team, it requests a single cell with tips set to true and all other values
            // zero or empty.
            CreateTeamsInfo(null, 0, 0, 0, 0, false, 0, 0, true, 0);
        }
        else
        {
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
            {
                float val;
                MiracleTeam leader = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0];
                // The local hero is left out here, found through onLineRoleID. The pooled path
                // uses OnLineHeroRole.roleID instead.
                if (leader.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    // This is a float division: hp 300 with maxHp 1200 gives 0.25. A maxHp of 0
                    // gives Infinity, or NaN when hp is also 0.
                    val = leader.hp * 1.0f / leader.maxHp;
                    CreateTeamsInfo(
                        leader.name,
                        leader.level,
                        leader.hp,
                        val,
                        leader.occu,
                        leader.isOnline,
                        leader.roleId,
                        leader.mapId,
                        false,
                        leader.state
                        );
                }
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
                {
                    for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                    {
                        MiracleTeam member = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                        if (member.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            val = member.hp * 1.0f / member.maxHp;
                            CreateTeamsInfo(
                                member.name,
                                member.level,
                                member.hp,
                                val,
                                member.occu,
                                member.isOnline,
                                member.roleId,
                                member.mapId,
                                false,
                                member.state);
                        }
                    }
                }
                // Adds the add button only when the local hero leads a team smaller than maxCount.
                if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    int findCount = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
                    if (findCount < maxCount)
                    {
                        CreateAddPlayerBtn();
                    }
                }
            }
        }
        // The cells are created later, in asset-load callbacks, and those callbacks set
        // isUpdateGrid so Update lays them out afterwards.
        grid.Reposition();
    }

    /// <summary>
    /// 创建查找玩家按钮
    /// </summary>
    public void CreateAddPlayerBtn()
    {
        // The cell made here is added to neither itemDic nor teamItemList, so only the grid's own
        // children keep track of it.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_PartnerItemBG", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            teamItem = asset as GameObject;
            GameObject item = MiracleResourceManager.Instance.Instantiate(teamItem, "UI_PartnerItemBG");
            MiracleTeamInterfaceItem op = ToolHelper.Instance.GetComponentNeed<MiracleTeamInterfaceItem>(item);
            op.transform.parent = grid.transform;
            op.transform.localPosition = Vector3.zero;
            op.transform.localScale = Vector3.one;
            op.ShowPlayerInfo(false, false);

            UIEventListener.Get(op.m_addPlayer).onClick = OnClick_AddPlayer;
            isUpdateGrid = true;
        }
        );
    }

    /// <summary>
    /// 队伍信息 自动已弃用
    /// </summary>
    /// <param name="name"></param>
    /// <param name="lv"></param>
    /// <param name="hp"></param>
    /// <param name="val"></param>
    /// <param name="occu"></param>
    /// <param name="isOnLine"></param>
    /// <param name="roleid"></param>
    /// <param name="mapid"></param>
    /// <param name="tips"></param>
    /// <param name="state"></param>
    public void CreateTeamsInfo(string name, uint lv, uint hp, float val, uint occu, bool isOnLine, ulong roleid, uint mapid, bool tips, uint state)
    {
        int tmp;

        tmp = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count
            + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
        // For example, with tmp 3, creation is allowed while Count is 0, 1 or 2. A Count of 0
        // always passes, which lets the no-team tips cell through. Count grows only inside the
        // load callback, so calls made before any callback runs all see the same Count.
        if (teamItemList.Count <= maxCount && (teamItemList.Count < tmp || teamItemList.Count == 0))
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_PartnerItemBG", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                teamItem = asset as GameObject;
                GameObject item = UnityEngine.Object.Instantiate(teamItem.gameObject) as GameObject;
                MiracleTeamInterfaceItem op = ToolHelper.Instance.GetComponentNeed<MiracleTeamInterfaceItem>(item);
                OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo((int)occu);
                if (info != null)
                {
                    op.spt_Headshow.spriteName = info.headIcon;
                }
                op.transform.parent = grid.transform;
                op.transform.localPosition = Vector3.zero;
                op.transform.localScale = Vector3.one;
                // Shows the member panel and uses the tips flag for the tips area. ItemInfo then
                // hides the panel again when there is no team.
                op.ShowPlayerInfo(true, tips);
                ItemInfo(op, name, lv, hp, val, occu, isOnLine, roleid, mapid, state);
                teamItemList.Add(op);
                isUpdateGrid = true;
            }
            );
        }
        grid.Reposition();
    }

    /// <summary>
    /// 设置组队信息显示
    /// </summary>
    public void ItemInfo(MiracleTeamInterfaceItem item, string name, uint lv, uint hp, float val, uint occu,
        bool isOnLine, ulong roleid, uint mapid, uint state)
    {
        // The member panel starts hidden and is shown again only while IsHaveTeam is true.
        // Otherwise the tips area is shown instead.
        item.obj_PartnerItem.SetActive(false);
        item.roinId = roleid;

        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo((int)occu);
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            item.obj_PartnerItem.SetActive(true);
            ToolHelper.Instance.GetComponentNeed<MiracleUIBuffTeamItem>(item.obj_PartnerItem).SetRole(roleid);
        }
        else
        {
            item.lab_tips.SetActive(true);
        }

        item.lab_Name.text = name;
        item.lab_Level.text = lv.ToString();
        item.slider.value = val;
        if (info != null)
        {
            item.spt_Headshow.spriteName = info.headIcon;
        }
        // Offline members get gray atlases and the offline label. Their HP slider and distance
        // label are hidden.
        if (!isOnLine)
        {
            item.spt_Headshow.atlas = ToolHelper.Instance.ReplaceAtlasGray(item.spt_Headshow.atlas);
            item.spt_expBuffItem.atlas = ToolHelper.Instance.ReplaceAtlasGray(item.spt_expBuffItem.atlas);
            item.spt_Headshow.color = Color.white;
            item.lab_Offline.SetActive(true);
            item.slider.gameObject.SetActive(false);
            item.lab_Far.gameObject.SetActive(false);
        }
        else
        {
            // For the local hero's own cell, while online, the atlas and color are left as they
            // are.
            if (roleid != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                item.spt_Headshow.atlas = ToolHelper.Instance.ReplaceAtlasNormal(item.spt_Headshow.atlas);
                item.spt_expBuffItem.atlas = ToolHelper.Instance.ReplaceAtlasNormal(item.spt_expBuffItem.atlas);
                if (mapid == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
                {
                    item.spt_Headshow.color = Color.white;
                }
                else
                {
                    // The text set next is then replaced: within this branch the inner mapid check
                    // is always true, so the surface text replaces it. A state of 1 then overrides
                    // both.
                    item.spt_Headshow.color = Color.gray;
                    item.lab_Offline.SetActive(false);
                    item.lab_Far.gameObject.SetActive(true);
                    item.lab_Far.text = Singleton<MiracleLanguageManager>.Instance.GetText(659);
                    if (mapid != Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
                    {
                        item.lab_Far.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(162);
                    }
                    if (state == 1)
                    {
                        item.lab_Far.text = Singleton<MiracleLanguageManager>.Instance.GetText(779);
                    }
                }
            }
        }
    }
}
