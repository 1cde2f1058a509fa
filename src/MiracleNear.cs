/*
 * Lists either nearby players or nearby teams in a vertical scrolling grid, chosen by
 * MiracleTeamMessage.m_teamtype, and orders the rows by level or combat value. OnEnable subscribes
 * RefeshNearPlayersItem to NearTeamMessageEvt. Each rebuild clears the rows and the parallel level
 * and pkPoint lists, creates one row per entry through CreateNearItem, then sorts by level. The
 * refresh button sends a request for the current mode, rebuilds from the data already held, and
 * starts a ten-second countdown run by InvokeRepeating of UpdateTimer, which keeps the button's
 * collider off until the countdown ends. Sorting renames each row with a zero-padded rank prefix
 * and then repositions the grid.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleNear : MonoBehaviour
{
    #region 附近的人
    public UIGrid grid;
    UIScrollView scroll;
    public GameObject btn_Ref;
    public GameObject lab_tips;
    public GameObject levelStor;
    public GameObject pkPointStor;
    public UILabel lab_ReferCD;
    public GameObject m_refer;

    GameObject nearitem;
    private List<MiracleNearTeamItem> nearItemList = new List<MiracleNearTeamItem>();
    private int maxCount = 30;
    string itemname = "UIItem";
    /// <summary>
    /// Scratch index of the largest remaining value in both selection sorts.
    /// </summary>
    private int temp;
    /// <summary>
    /// Seconds left on the refresh countdown, shown in lab_ReferCD.
    /// </summary>
    private int time = 10;
    /// <summary>
    /// Realtime second at which the refresh cooldown ends. UpdateTimer works out the remaining time
    /// from it rather than counting ticks.
    /// </summary>
    public int endTime;
    /// <summary>
    /// Row counts above which dragging on a row scrolls the list; with seven or fewer rows, each
    /// row's UIDragScrollView is disabled.
    /// </summary>
    public int NearTeamInfoMoveCount = 7;
    public int Team_NearPlayerMoveCount = 7;
    /// <summary>
    /// Levels and combat values of the built rows in creation order. LevelStor and PkPointStor sort
    /// these lists in descending order and match them back to rows through the rows' label text.
    /// </summary>
    List<int> level = new List<int>();
    List<int> pkPoint = new List<int>();
    
    void Awake()
    {
        #region 附近的人组件 初始化
        InitComponet();
        #endregion
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    public void InitComponet()
    {
        btn_Ref = transform.FindChild("UI_BtnRefresh").gameObject;
        lab_tips = transform.FindChild("Label").gameObject;
        levelStor = transform.FindChild("BG/Label/Lab_Level").gameObject;
        pkPointStor = transform.FindChild("BG/Label/Lab_Combat").gameObject;
        lab_ReferCD = transform.FindChild("UI_BtnRefresh/lab_time").GetComponent<UILabel>();
        grid = transform.FindChild("Panel/Grid").GetComponent<UIGrid>();
        scroll = transform.FindChild("Panel").GetComponent<UIScrollView>();
        scroll.movement = UIScrollView.Movement.Vertical;
        m_refer = transform.FindChild("UI_BtnRefresh/Label").gameObject;
    }



    void OnEnable()
    {
        

        // Nothing is rebuilt on enable; rows appear only after a NearTeamMessageEvt or a refresh
        // click.
        MiracleEventCenter.Instance.Register<NearTeamMessageEvt>(RefeshNearPlayersItem);

        
    }

    void OnDisable()
    {
        
        MiracleEventCenter.Instance.Unregister<NearTeamMessageEvt>(RefeshNearPlayersItem);

       
    }

    #region 附近的人
    void Start()
    {
        UIEventListener.Get(btn_Ref).onClick = ReferencePanel;
        UIEventListener.Get(levelStor).onClick = LevelStor;
        UIEventListener.Get(pkPointStor).onClick = PkPointStor;
    }

    public void LevelStor(GameObject go)
    {
        // Scroll back to the top before reordering.
        scroll.ResetPosition();
        grid.Reposition();

        // Nothing is reordered without rows; level and nearItemList are filled together during a
        // rebuild.
        if (nearItemList.Count > 0)
        {
            // Selection sort, largest first. Each pass finds the largest remaining value and swaps
            // it into position notSortLeft, so [30, 45, 12] becomes [45, 30, 12].
            for (int notSortLeft = 0; notSortLeft < level.Count - 1; notSortLeft++)
            {
                temp = notSortLeft;
                int rightNotSort;
                for (rightNotSort = notSortLeft + 1; rightNotSort < level.Count; rightNotSort++)
                {
                    if (level[rightNotSort] > level[temp])
                    {
                        temp = rightNotSort;
                    }
                }
                int demp = level[temp];
                level[temp] = level[notSortLeft];
                level[notSortLeft] = demp;
            }
            for (int i = 0; i < nearItemList.Count; i++)
            {
                for (int j = 0; j < level.Count; j++)
                {
                    // Row level text is "Lv" plus the number, so Substring(2) drops the prefix.
                    // The row is renamed to its rank, padded to the digit count of the list size:
                    // rank 3 of 12 rows with level 30 becomes "03_30", so the names compare
                    // correctly as text. Rows with equal levels all take the first matching rank.
                    if (Int32.Parse(nearItemList[i].lab_Leaderlv.text.Substring(2)) == level[j])
                    {
                        nearItemList[i].name = j.ToString().PadLeft(level.Count.ToString().Length, '0') + "_" + level[j].ToString();
                        break;
                    }
                }
            }
            grid.Reposition();

        }
            
    }

    public void PkPointStor(GameObject go)
    {
        // Same descending selection sort and renaming as LevelStor, but keyed on the combat value
        // read straight from the combat label; unlike LevelStor, it does not reset the scroll
        // position first.
        if (nearItemList.Count > 0)
        {
            for (int notSortLeft = 0; notSortLeft < pkPoint.Count - 1; notSortLeft++)
            {
                temp = notSortLeft;
                int rightNotSort;
                for (rightNotSort = notSortLeft + 1; rightNotSort < pkPoint.Count; rightNotSort++)
                {
                    if (pkPoint[rightNotSort] > pkPoint[temp])
                    {
                        temp = rightNotSort;
                    }
                }
                int demp = pkPoint[temp];
                pkPoint[temp] = pkPoint[notSortLeft];
                pkPoint[notSortLeft] = demp;
            }
            for (int i = 0; i < nearItemList.Count; i++)
            {
                for (int j = 0; j < pkPoint.Count; j++)
                {
                    if (Int32.Parse(nearItemList[i].lab_Leadercstre.text) == pkPoint[j])
                    {
                        nearItemList[i].name = j.ToString().PadLeft(pkPoint.Count.ToString().Length, '0') + "_" + pkPoint[j].ToString();
                        break;
                    }
                }
            }
            grid.Reposition();

        }

    }
    /// <summary>
    /// 刷新附近的人队伍
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    public void RefeshNearPlayersItem(object o, NearTeamMessageEvt evt)
    {
        // Clear the sort lists, the rows and the grid children together so the parallel lists
        // always match the rows built below.
        level.Clear();
        pkPoint.Clear();
        nearItemList.Clear();
        Singleton<ToolHelper>.Instance.DestroyTransChilds(grid.transform);
        switch(Singleton<MiracleTeamMessage>.Instance.m_teamtype)
        { 
            case MiracleEnumType.TeamPanel.Team_NearPlayer:
                if (Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count > 0)
                {
                    // Decided once from the list size before filtering, so players removed below
                    // still count toward enabling drag.
                    bool isMove = Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count > Team_NearPlayerMoveCount;
                    for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count; i++)
                    {
                        MiracleTeam leader = Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo[i];
                        bool removed = false;
                        if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
                        {
                            for (int j = 0; j < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; j++)
                            {
                                if (leader.roleId == Singleton<MiracleTeamMessage>.Instance.OthersInfo[j].roleId)
                                {
                                    // Nearby players already listed in OthersInfo are removed from
                                    // the shared NearPlayerInfo list itself, not only left out of
                                    // the view.
                                    Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Remove(leader);
                                    removed = true;
                                    break;
                                }
                            }
                        }
                        if (removed)
                        {
                            // Step back so the element that shifted into index i after the removal
                            // is not skipped.
                            i--;
                            continue;
                        }
                        level.Add((int)leader.level);
                        pkPoint.Add((int)leader.pkPoint);
                        // For players, teamId and teamNum both receive teamnum, and the last
                        // column shows the guild name.
                        CreateNearItem(MiracleEnumType.TeamPanel.Team_NearPlayer, leader.roleId, leader.teamnum, leader.teamnum, leader.name, leader.level, leader.pkPoint, leader.gulidName, leader.occu, isMove);
                        lab_tips.SetActive(false);
                    }
                }
                else
                {
                    // The empty tip is shown only when the list was empty before filtering.
                    lab_tips.SetActive(true);
                }

                break;

            case MiracleEnumType.TeamPanel.Team_NearTeam:

                if (Singleton<MiracleTeamMessage>.Instance.NearTeamInfo.Count > 0)
                {
                    bool isMove = Singleton<MiracleTeamMessage>.Instance.NearTeamInfo.Count > NearTeamInfoMoveCount;

                    for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.NearTeamInfo.Count; i++)
                    {
                        MiracleTeam leader = Singleton<MiracleTeamMessage>.Instance.NearTeamInfo[i];
                        level.Add((int)leader.level);
                        pkPoint.Add((int)leader.pkPoint);
                        // For teams, playerId is 0 and the last column shows the member count.
                        CreateNearItem(MiracleEnumType.TeamPanel.Team_NearTeam, 0, leader.teamId, leader.teamnum, leader.name, leader.level, leader.pkPoint, leader.teamnum.ToString(), leader.occu, isMove);
                        lab_tips.SetActive(false);
                    }
                }
                else
                {
                    lab_tips.SetActive(true);
                }

                break;

        }

        // Rows come out sorted by level after every rebuild. If the row prefab is still loading,
        // nearItemList is empty here, so the sort is skipped and those rows keep creation order.
        LevelStor(null);
        grid.Reposition();
        scroll.ResetPosition();
    }

    /// <summary>
    /// 生成附近的人实例
    /// </summary>
    /// <param name="name"></param>
    /// <param name="lv"></param>
    /// <param name="stre"></param>
    /// <param name="numorGuild"></param>
    public void CreateNearItem(MiracleEnumType.TeamPanel type, ulong playerId, uint teamId, uint teamNum, string name, uint lv, uint stre, string numorGuild, uint occu, bool isMove)
    {
        // With no cached prefab, each call starts its own load and builds its row in the callback.
        // The lv and stre captured by the closure are passed by ref only to fit
        // SubCreateNearItem's signature.
        if (null == nearitem)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TeamInfo", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                nearitem = (GameObject)asset;
                SubCreateNearItem(isMove, name, ref lv, ref stre, numorGuild, occu, type, playerId, teamId, teamNum);

            });
            return;
        }
        SubCreateNearItem(isMove, name, ref lv, ref stre, numorGuild, occu, type, playerId, teamId, teamNum);
    }

    public void SubCreateNearItem(bool isMove, string name, ref uint lv, ref uint stre, string numorGuild, uint occu, MiracleEnumType.TeamPanel type, ulong playerId, uint teamId, uint teamNum)
    {
        GameObject go = MiracleResourceManager.Instance.Instantiate(nearitem, "UI_TeamInfo");
        MiracleNearTeamItem miracleNearTeamItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNearTeamItem>(go);
        UIDragScrollView uidragScV = miracleNearTeamItem.GetComponent<UIDragScrollView>();
        //旧队伍从附近的人是否开启推动滑动
        if (uidragScV != null)
        {
            // Dragging on a row scrolls the list only when isMove was set, that is, when there are
            // more entries than the mode's move threshold.
            uidragScV.enabled = isMove;
        }
        miracleNearTeamItem.transform.parent = grid.transform;
        miracleNearTeamItem.transform.localScale = Vector3.one;
        // Zero local position and unit scale under the grid so Reposition places the row.
        miracleNearTeamItem.transform.localPosition = Vector3.zero;
        miracleNearTeamItem.lab_Leadername.text = name;
        // LevelStor parses this "Lv" plus number format back with Substring(2), so both must
        // change together.
        miracleNearTeamItem.lab_Leaderlv.text = "Lv" + lv.ToString();
        miracleNearTeamItem.lab_Leadercstre.text = stre.ToString();
        miracleNearTeamItem.lab_TeamNum.text = numorGuild;
        OccupationInfo o = InfoMgr<OccupationInfo>.Instance.GetInfo((int)occu);

        miracleNearTeamItem.spt_OccuIcon.GetComponent<UISprite>().spriteName = o.occpIcon;

        nearItemList.Add(miracleNearTeamItem);

        // Players get the invite button and a playerId; teams get the ask-to-join button plus
        // teamId and teamNum, which the row reads when clicked.
        switch (type)
        {
            case MiracleEnumType.TeamPanel.Team_NearPlayer:
                miracleNearTeamItem.btn_Inv.SetActive(true);
                miracleNearTeamItem.btn_AskJoin.SetActive(false);
                miracleNearTeamItem.playerId = playerId;
                break;
            case MiracleEnumType.TeamPanel.Team_NearTeam:
                miracleNearTeamItem.btn_Inv.SetActive(false);
                miracleNearTeamItem.btn_AskJoin.SetActive(true);
                miracleNearTeamItem.teamId = teamId;
                miracleNearTeamItem.teamNum = teamNum;
                break;
        }
    }

    public void ReferencePanel(GameObject go)
    {
        // Sends the refresh request for the current mode; other m_teamtype values send nothing.
        switch (Singleton<MiracleTeamMessage>.Instance.m_teamtype)
        {
            case MiracleEnumType.TeamPanel.Team_NearPlayer:
                SendCmdTeamRefreshNearPlayersReq();
                break;
            case MiracleEnumType.TeamPanel.Team_NearTeam:
                SendCmdTeamRefreshNearTeamsReq();
                break;
        }
        // Rebuilds at once from the data already held, before any reply to the request.
        RefeshNearPlayersItem(null, null);
        m_refer.SetActive(false);
        // Ten-second cooldown on realtimeSinceStartup: a click at 103.7s gives endTime 113.
        endTime = (int)Time.realtimeSinceStartup + 10;
        time = 10;
        lab_ReferCD.gameObject.SetActive(true);
        lab_ReferCD.text = time.ToString();
        // Cancel any running countdown first so repeated clicks do not stack timers; the first
        // tick runs at once and disables the button's collider.
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 0, 1);

    }

    #region 网络请求
    /// <summary>
    /// 发送刷新附近玩家请求
    /// </summary>
    public void SendCmdTeamRefreshNearPlayersReq()
    {
        // The request carries no fields; the message type alone selects the command.
        CmdTeamRefreshNearPlayersReq req = new CmdTeamRefreshNearPlayersReq();
        var bytes = Message<TeamNearPlayerMessage>.Instance.GetData<CmdTeamRefreshNearPlayersReq>(req);
        //发送
        Net.NetClient.Instance.SendData(bytes, true);
    }
    /// <summary>
    /// 发送刷新附近队伍请求
    /// </summary>
    public void SendCmdTeamRefreshNearTeamsReq()
    {
        CmdTeamRefreshNearTeamsReq req = new CmdTeamRefreshNearTeamsReq();
        var bytes = Message<TeamNearTeamMessage>.Instance.GetData<CmdTeamRefreshNearTeamsReq>(req);
        //发送
        Net.NetClient.Instance.SendData(bytes, true);
    }
    #endregion
    public void UpdateTimer()
    {
        // Remaining whole seconds: endTime 113 at 104.2s shows 9. At zero or below, the countdown
        // stops and the button becomes clickable again.
        time = endTime - (int)Time.realtimeSinceStartup;
        lab_ReferCD.text = time.ToString();

        if (time < 1)
        {
            CancelInvoke("UpdateTimer");
            btn_Ref.GetComponent<BoxCollider>().enabled = true;
            m_refer.SetActive(true);
            lab_ReferCD.gameObject.SetActive(false);
        }
        else
        {
            btn_Ref.GetComponent<BoxCollider>().enabled = false;
        }

    }

    #endregion

    #endregion
}
