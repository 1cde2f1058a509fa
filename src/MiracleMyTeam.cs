/*
 * Shows the player's own team as a grid of partner cards and switches between the create-team and
 * exit-team buttons. Awake finds the child widgets and starts loading the partner card prefab.
 * OnEnable subscribes to team-change events and rebuilds at once, and OnDisable unsubscribes. Each
 * rebuild clears the grid, then calls ReferceItem for the leader and for each other member;
 * ReferceItem either builds a card right away or waits for the prefab load, and ItemInfo fills in
 * the card. The buildVersion counter, shared by JudgeHaveTeam and the load callbacks, lets a
 * callback from an earlier rebuild drop its card.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleMyTeam : MonoBehaviour
{ 
    #region My Team

    public GameObject lab_Tips;
    /// <summary>
    /// Partner card prefab. It stays null until the asset bundle load started in Awake or
    /// ReferceItem finishes, and ReferceItem checks it to decide whether it must wait for that
    /// load.
    /// </summary>
    GameObject UIParther;
    public GameObject btn_Creat;
    public GameObject btn_Exit;
    public UIGrid grid;

    public GameObject spt_AutoInvite;
    public GameObject btn_AutoInvite;
    public GameObject spt_AutoApply;
    public GameObject btn_AutoApply;

    public ulong id;

    public bool isDelete = false;

    /// <summary>
    /// Cards created in the current rebuild. Its count, compared with maxCount and the member
    /// total, decides whether SubReferceItem adds another card.
    /// </summary>
    private List<MiracleTeamPartnerItem> itemInfoList = new List<MiracleTeamPartnerItem>();
    /// <summary>
    /// Checked as itemInfoList.Count &lt;= maxCount together with the member total, so this test
    /// alone still passes while four cards exist.
    /// </summary>
    private int maxCount = 4;
    /// <summary>
    /// Bumped on every rebuild. A pending prefab-load callback compares its captured copy with this
    /// value and skips building when a newer rebuild has started, so members from an old rebuild
    /// are not added to the new grid.
    /// </summary>
    private int buildVersion = 0;
    void Awake()
    {
        lab_Tips = transform.FindChild("Label_tips").gameObject;
        btn_Creat = transform.FindChild("UI_Btn/btn_Create").gameObject;
        btn_Exit = transform.FindChild("UI_Btn/btn_Exit").gameObject;
        grid = transform.FindChild("UIGrid_PartnerBG").GetComponent<UIGrid>();
        spt_AutoInvite = transform.FindChild("UI_AutoInvite01/Sprite").gameObject;
        spt_AutoApply = transform.FindChild("UI_AutoApply01/Sprite").gameObject;
        btn_AutoApply = transform.FindChild("UI_AutoApply01").gameObject;
        btn_AutoInvite = transform.FindChild("UI_AutoInvite01").gameObject;
        // Loads the prefab ahead of time so later rebuilds can instantiate at once; if a rebuild
        // runs before this finishes, ReferceItem starts its own load.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_PartnerBG", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            UIParther = (GameObject)asset;
        });
    }

    void Start()
    {
        UIEventListener.Get(btn_Creat).onClick = CreateNewTeam;
        UIEventListener.Get(btn_Exit).onClick = ExitTeam;
        UIEventListener.Get(btn_AutoApply).onClick = AutoApply;
        // The checkmark is shown when isAutoApply is 0 and hidden when it is nonzero, the same
        // rule AutoApply uses after toggling.
        spt_AutoApply.gameObject.SetActive(!(Convert.ToBoolean(MiracleTaskManager.Instance.isAutoApply)));
    }

    void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleTeamMessageEvt>(JudgeHaveTeam);
        // Rebuild right away with null arguments, because the event only fires on later changes
        // and JudgeHaveTeam reads neither parameter.
        JudgeHaveTeam(null, null);
    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleTeamMessageEvt>(JudgeHaveTeam);
    }

    /// <summary>
    /// 设置初始状态
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    void JudgeHaveTeam(object o, MiracleTeamMessageEvt evt)
    {
        // Clear the list, invalidate pending load callbacks and destroy the old cards before
        // rebuilding, so repeated events never stack duplicate cards.
        itemInfoList.Clear();
        buildVersion++;
        Singleton<ToolHelper>.Instance.DestroyTransChilds(grid.transform);
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            MiracleTeam leader = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0];
            // The leader is built first so that, when cards are built without waiting, it takes
            // the first grid slot.
            ReferceItem(leader.name, leader.level, leader.occu, leader.roleId, leader.isOnline, leader.pkPoint, leader.mapId);
        }
        if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
        {
            //生成成员
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
            {
                MiracleTeam temmer = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                ReferceItem(temmer.name, temmer.level, temmer.occu, temmer.roleId, temmer.isOnline, temmer.pkPoint, temmer.mapId);
            }
        }
        // The tips label and create button appear only when IsHaveTeam is false; the member cards
        // above are built either way from whatever LeaderInfo and OthersInfo hold.
        if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            lab_Tips.SetActive(true);
            btn_Creat.SetActive(true);
            btn_Exit.SetActive(false);
        }
        else
        {

            lab_Tips.SetActive(false);
            btn_Exit.SetActive(true);
            btn_Creat.SetActive(false);

        }
        grid.Reposition();
        //无论是否创建过队伍 都与队长一起生成实例
    }

    /// <summary>
    /// Hides the current cards without destroying them; the next JudgeHaveTeam still destroys them
    /// as children of the grid.
    /// </summary>
    public void HideItem()
    {
        if (itemInfoList != null)
        {
            for (int i = 0; i < itemInfoList.Count; i++)
            {
                itemInfoList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 生成队伍
    /// </summary>
    /// <param name="name">名字</param>
    /// <param name="level">等级</param>
    /// <param name="occu">头像</param>
    public void ReferceItem(string name, uint level, uint occu, ulong roleid, bool isOnLine, uint pkPoint, uint mapid)
    {
        // If the prefab is not loaded yet, capture the current buildVersion and build in the load
        // callback instead. The callback stores the prefab even when its rebuild has gone stale.
        if (UIParther == null)
        {
            int version = buildVersion;
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_PartnerBG", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                UIParther = (GameObject)asset;
                if (version != buildVersion)
                    return;
                SubReferceItem(occu, roleid, name, level, pkPoint, isOnLine, mapid);

            });
            return;
        }
        SubReferceItem(occu, roleid, name, level, pkPoint, isOnLine, mapid);
    }

    public void SubReferceItem(uint occu, ulong roleid, string name, uint level, uint pkPoint, bool isOnLine, uint mapid)
    {
        // num is the current member total (leader plus others). A card is added only while there
        // are fewer cards than members: with 1 leader and 2 others num is 3, so a fourth call adds
        // nothing.
        int num = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
        if (itemInfoList.Count <= maxCount && itemInfoList.Count < num)
        {
            GameObject go = MiracleResourceManager.Instance.Instantiate(UIParther, "UI_PartnerBG");
            MiracleTeamPartnerItem miracleTeamPartnerItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTeamPartnerItem>(go);
            OccupationInfo occupationInfo = InfoMgr<OccupationInfo>.Instance.GetInfo((int)occu);
            if (occupationInfo != null)
            {
                miracleTeamPartnerItem.btn_UIBox.spriteName = occupationInfo.headIcon;
            }
            // Parent to the grid and reset the scale to one so Reposition lays the card out at
            // grid size.
            miracleTeamPartnerItem.transform.parent = grid.transform;
            miracleTeamPartnerItem.transform.localScale = Vector3.one;
            miracleTeamPartnerItem.id = roleid;
            itemInfoList.Add(miracleTeamPartnerItem);
            ItemInfo(miracleTeamPartnerItem, name, level, occu, pkPoint, isOnLine, roleid, mapid);
        }

        grid.Reposition();
    }

    /// <summary>
    /// 生成队伍信息
    /// </summary>
    /// <param name="item">队伍item</param>
    /// <param name="name"></param>
    /// <param name="level"></param>
    /// <param name="occu"></param>
    /// <param name="pkPoint"></param>
    /// <param name="isOnLine"></param>
    /// <param name="roleid"></param>
    /// <param name="mapid"></param>
    public void ItemInfo(MiracleTeamPartnerItem item, string name, uint level, uint occu, uint pkPoint, bool isOnLine, ulong roleid, uint mapid)
    {
        // Switch every status marker off first, because the code below only ever switches them on.
        item.lab_Faraway.SetActive(false);
        item.lab_offLine.SetActive(false);
        item.spt_Leader.SetActive(false);
        OccupationInfo occupationInfo = InfoMgr<OccupationInfo>.Instance.GetInfo((int)occu);
        item.lab_Name.text = name;
        item.lab_Level.text = "Lv." + level.ToString();
        item.lab_Combat.text = pkPoint.ToString();
        item.id = roleid;
        if (occupationInfo != null)
        {
            item.btn_UIBox.spriteName = occupationInfo.headIcon;
        }

            // Offline members get the grey atlas and the offline label. Online members other than
            // the hero get the normal atlas: white when on the hero's map, gray with the far-away
            // label otherwise. The hero's own card keeps its atlas and color.
            if (isOnLine == false)
            {
                //整体变灰
                item.btn_UIBox.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(item.btn_UIBox.atlas);
                item.btn_UIBox.color = Color.white;
                item.lab_offLine.SetActive(true);
            }
            //在线
            else
            {
                //是自己  不用变灰
                if (roleid != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                {
                    item.btn_UIBox.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(item.btn_UIBox.atlas);
                    //1.与自己在同一地图
                    if (mapid == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
                        item.btn_UIBox.color = Color.white;
                    else
                    {
                        //2.不在同一地图
                        item.btn_UIBox.color = Color.gray;
                        item.lab_Faraway.SetActive(true);
                    }
                }
            }

        // The leader mark is shown by matching roleid against the first LeaderInfo entry; the
        // count guard skips this when there is no leader.
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0 && roleid == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId)
        {
            item.spt_Leader.SetActive(true);
            
        }

        //获取地图名
        BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo((int)mapid);
        // The area label keeps its previous text when mapid has no BigMapInfo entry.
        if (bigMapInfo != null)
        {
            item.lab_Area.text = Singleton<MiracleLanguageManager>.Instance.GetText(bigMapInfo.nameLanID, new object[0]);
        }
    }

    public void CreateNewTeam(GameObject go)
    {
        //发送创建队伍 
        CmdTeamCreateTeamReq req = new CmdTeamCreateTeamReq();
        // The request is sent with no fields set, and nothing on screen changes here.
        var bytes = Message<TeamCreateMessage>.Instance.GetData<CmdTeamCreateTeamReq>(req);
        //发送
        Net.NetClient.Instance.SendData(bytes, true);

    }

    public void ExitTeam(GameObject go)
    {
    }

    public void AutoApply(GameObject go)
    {
        // Flips isAutoApply between 0 and 1 (any nonzero value becomes 0) and updates the
        // checkmark as Start does. It then stores the value in PlayerPrefs under a key ending in
        // the hero's roleID, so each character keeps its own setting.
        MiracleTaskManager.Instance.isAutoApply = MiracleTaskManager.Instance.isAutoApply == 0 ? 1 : 0;
        spt_AutoApply.gameObject.SetActive(!(Convert.ToBoolean(MiracleTaskManager.Instance.isAutoApply)));
        PlayerPrefs.SetInt("isAutoApply" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString(), MiracleTaskManager.Instance.isAutoApply);
    }

    public void MoveSpt(bool ismove, GameObject movepro)
    {
        // Slides movepro to local x -80 over 0.3 seconds when ismove is false, or to x 80 when
        // true.
        if (ismove == false)
            TweenPosition.Begin(movepro, 0.3f, new Vector3(-80, 0, 0));
        else
            TweenPosition.Begin(movepro, 0.3f, new Vector3(80, 0, 0));
    }

    public void MoveLabel(bool ismove, UILabel movepro)
    {
        // Same as MoveSpt but for a label, moving to x 10 or -10.
        if (ismove == false)
            TweenPosition.Begin(movepro.gameObject, 0.3f, new Vector3(10, 0, 0));
        else
            TweenPosition.Begin(movepro.gameObject, 0.3f, new Vector3(-10, 0, 0));
    }
    #endregion
}
