/*
 * Drives a territory-war panel built with NGUI. Init caches labels, grids and buttons found under
 * fixed child paths and wires their click handlers. ShowMenu then fills the held and targeted
 * territory names, re-initialises one item per GuildManorInstanceInfo entry and picks the
 * event-time text. A reward box switches between two pages whose rows are built once from config
 * tables after that page's prefab loads asynchronously, and item icons open a shared detail popup.
 * OpenDeclearWarObj stores the chosen territory in m_SelectDeclearWarID, which
 * OnClickConfirmDeclearWar later checks against unlock, level, time and territory-type rules; Init
 * must run first because every other method uses the references it caches.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 攻城战
/// </summary>
public class MiracleUIAllenceFightingControl : MonoBehaviour {

    /// <summary>
    /// Event-info labels, reward-box objects and the two reward pages' grids and prefabs; all of
    /// them are assigned in Init except the prefabs.
    /// </summary>
    private UILabel m_StartTimeLab;
    private UILabel m_OwnerNameLab;
    private UILabel m_TargetNameLab;
    private GameObject m_RewardBoxObj;
    private GameObject m_Reward1Obj;
    /// <summary>
    /// Stays null until the asset-bundle callback in UpdateRewardItems sets it; the null check
    /// there lets later visits to page 1 skip the load.
    /// </summary>
    private GameObject m_Reward1Perfab;
    private UIGrid m_Reward1Trans;
    private GameObject m_Reward2Obj;
    private GameObject m_Reward2Perfab;
    private UIGrid m_Reward2Trans;
    private GameObject m_RewardTips1;
    private GameObject m_RewardTips2;


    public GameObject m_DeclearWarObj;
    private UILabel m_DeclearNameLab;
    private UILabel m_DeclearLvLab;
    private UILabel m_DeclearOwnerNameLab;
    private UILabel m_DeclearNumLab;
    /// <summary>
    /// Six labels: indices 0 to 3 are the per-alliance rank lines, and 4 and 5 are extra lines
    /// filled from Date1List in OpenDeclearWarObj.
    /// </summary>
    private UILabel[] m_DeclearRankLabStr;

    /// <summary>
    /// Holds 1 or 2, parsed from the page toggle names. It is not reset when the box closes, so
    /// reopening shows the last page viewed.
    /// </summary>
    private int m_RewardPage = 1;
    /// <summary>
    /// Row lists for the two reward pages; a Count of 0 means that page's rows have not been built
    /// yet.
    /// </summary>
    private List<GameObject> m_RewardItemsList1=new List<GameObject>();
    private List<GameObject> m_RewardItemsList2=new List<GameObject>();
    /// <summary>
    /// Index-aligned with the enumeration order of the GuildManorInstanceInfo dictionary; ShowMenu
    /// walks it by position and assumes the same order and count as Init.
    /// </summary>
    private List<MiracleUIAllenceFightingItem> m_DeclearWarItemList=new List<MiracleUIAllenceFightingItem>();
    /// <summary>
    /// Set to -1 until OpenDeclearWarObj stores the territory ID the confirm button acts on.
    /// </summary>
    private int m_SelectDeclearWarID=-1;

    /// <summary>
    /// Shared item-detail popup and its parts, filled by OnClickShowItemDetial and hidden by
    /// OnClickCloseItem.
    /// </summary>
    private GameObject m_ItemObj;
    private UILabel m_LabName;
    private UISprite m_SpriteColor;
    private UISprite m_SprIcon;
    private UILabel m_LabUseLv;
    private UILabel m_LabItemDes;
    private MiracleUIAllenceFightingRules fightingRulesControl=null;

    public void Init() {
        Transform tran = this.transform;
        // Every lookup uses a fixed child path. If the prefab layout changes, Transform.Find
        // returns null and the GetComponent call on it throws.
        m_StartTimeLab = tran.Find("EventInfo/InfoBG02/Label_Time").GetComponent<UILabel>();
        m_OwnerNameLab = tran.Find("EventInfo/Info_TerritoryName/Label/Label01").GetComponent<UILabel>();
        m_TargetNameLab = tran.Find("EventInfo/Info_TerritoryAim/Label/Label01").GetComponent<UILabel>();

        GameObject tmpObj = tran.Find("EventInfo/Go_Btn").gameObject;
        // Handlers are assigned with =, so each one replaces any earlier delegate and running Init
        // twice does not stack calls.
        UIEventListener.Get(tmpObj).onClick = OnClickGoFinghting;

        tmpObj = tran.Find("EventInfo/RuleBtn").gameObject;
        UIEventListener.Get(tmpObj).onClick = OnClickOperating;
        //榜单
        tmpObj = tran.Find("EventInfo/RewardBtn").gameObject;
        // The open button and the close button at Panel_Reward/MainBG/ClosedBtn share this
        // handler; it tells them apart by object name.
        UIEventListener.Get(tmpObj).onClick = OnClickOpenRewardBox;
        //宣战面板
        m_DeclearWarObj = tran.Find("FightAim").gameObject;

        m_DeclearNameLab = tran.Find("FightAim/Label01").GetComponent<UILabel>();
        m_DeclearLvLab = tran.Find("FightAim/Label02").GetComponent<UILabel>();
        m_DeclearOwnerNameLab = tran.Find("FightAim/Label03").GetComponent<UILabel>();
        m_DeclearNumLab = tran.Find("FightAim/Label04").GetComponent<UILabel>();

        tmpObj = tran.Find("FightAim/Btn").gameObject;
        UIEventListener.Get(tmpObj).onClick = OnClickConfirmDeclearWar;

        tmpObj = tran.Find("FightAim/BG").gameObject;
        UIEventListener.Get(tmpObj).onClick = CloseDeclearWarObj;

        // The array has six slots: the loop fills 0 to 3 from Label_Alliance01 to
        // Label_Alliance04, and slots 4 and 5 are set separately below.
        m_DeclearRankLabStr = new UILabel[6];
        for (int i = 0; i < 4; i++)
        {
            m_DeclearRankLabStr[i] = tran.Find("FightAim/Label_Alliance/Label_Alliance0" + (i + 1)).GetComponent<UILabel>();
        }
        m_DeclearRankLabStr[4] = tran.Find("FightAim/Label05").GetComponent<UILabel>();
        m_DeclearRankLabStr[5] = tran.Find("FightAim/Label06").GetComponent<UILabel>();

        //奖励
        m_RewardBoxObj = tran.Find("Panel_Reward").gameObject;
        m_Reward1Trans = tran.Find("Panel_Reward/Item1/Grid").GetComponent<UIGrid>();
        m_Reward1Obj = m_Reward1Trans.transform.parent.gameObject;


        m_Reward2Trans = tran.Find("Panel_Reward/Item2/Grid").GetComponent<UIGrid>();
        m_Reward2Obj = m_Reward2Trans.transform.parent.gameObject;

        m_RewardTips1 = tran.Find("Panel_Reward/Tips1").gameObject;
        m_RewardTips2 = tran.Find("Panel_Reward/Tips2").gameObject;

        tmpObj = tran.Find("Panel_Reward/MainBG/ClosedBtn").gameObject;
        UIEventListener.Get(tmpObj).onClick = OnClickOpenRewardBox;

        tmpObj = tran.Find("Panel_Reward/PagingBtn_Top/1").gameObject;
        // Both page toggles share one handler, which parses their object names "1" and "2" as the
        // page number.
        UIEventListener.Get(tmpObj).onClick = OnClickChangeRewardPage;
        tmpObj = tran.Find("Panel_Reward/PagingBtn_Top/2").gameObject;
        UIEventListener.Get(tmpObj).onClick = OnClickChangeRewardPage;
        tmpObj = tran.Find("Panel_Reward/UIShelter").gameObject;
        // Clicking the shelter behind the detail popup hides it.
        UIEventListener.Get(tmpObj).onClick = OnClickCloseItem;


        // Cleared first so that repeated Init calls do not append duplicate items.
        m_DeclearWarItemList.Clear();
        foreach (KeyValuePair<int, GuildManorInstanceInfo> keyValuePair in InfoMgr<GuildManorInstanceInfo>.Instance.InfoDic)
        {
            // Each config entry needs a child under TerritoryGroup named by its numeric id;
            // otherwise Find returns null and .gameObject throws.
            GameObject child=this.transform.transform.Find("TerritoryGroup/"+keyValuePair.Value.id.ToString()).gameObject;
            MiracleUIAllenceFightingItem item= Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceFightingItem>(child);
            m_DeclearWarItemList.Add(item);
        }

        //tip
        m_ItemObj = tran.Find("ItemDetail").gameObject;
        m_LabName = tran.FindChild("ItemDetail/Label_ItemName").GetComponent<UILabel>();
        m_SprIcon = tran.FindChild("ItemDetail/UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        m_SpriteColor = tran.FindChild("ItemDetail/UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        m_LabUseLv = tran.FindChild("ItemDetail/Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
        m_LabItemDes = tran.FindChild("ItemDetail/scroll/Label_ItemInfo").GetComponent<UILabel>();
        // The rules sub-panel is fetched once here and opened by OnClickOperating.
        fightingRulesControl = tran.Find("UIAllianceTerritoryRule").GetComponent<MiracleUIAllenceFightingRules>();
    }

    /// <summary>
    /// 打开菜单
    /// </summary>
    public void ShowMenu()
    {
        #region 更新显示数据

        //占领地信息
        string ownerStr = Singleton<MiracleLanguageManager>.Instance.GetText(5978);
        // Text 5978 stays as the default when the held ID is 0 or less; a positive ID swaps in
        // that instance's localized name.
        GuildManorInstanceInfo tmpInfo;
        if (Singleton<MiracleAllienceData>.Instance.manor_HoldManorId > 0)
        {
            // The GetInfo result is used without a null check, so a positive ID must exist in the
            // config table.
            tmpInfo = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.manor_HoldManorId);
            ownerStr = Singleton<MiracleLanguageManager>.Instance.GetText(tmpInfo.nameId);
        }
        m_OwnerNameLab.text = ownerStr;

        //宣战领地信息
        string declearStr = Singleton<MiracleLanguageManager>.Instance.GetText(5978);
        // Same default-or-name choice as above, this time for the declared target territory.
        GuildManorInstanceInfo tmpInfo1;
        if (Singleton<MiracleAllienceData>.Instance.manor_DeclareManorId > 0)
        {
            tmpInfo1 = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.manor_DeclareManorId);
            declearStr = Singleton<MiracleLanguageManager>.Instance.GetText(tmpInfo1.nameId);
        }
        m_TargetNameLab.text = declearStr;

        //更新领地状态
        Singleton<MiracleAllienceData>.Instance.UpdateAllenceFightingState();
        // i_i walks m_DeclearWarItemList by position in step with the dictionary, matching the
        // order the items were added in Init.
        int i_i = 0;
        foreach (KeyValuePair<int, GuildManorInstanceInfo> v in InfoMgr<GuildManorInstanceInfo>.Instance.InfoDic)
        {
            m_DeclearWarItemList[i_i].Init(v.Value.id);
            i_i++;
        }

        //活动开启时间
        if (Singleton<MiracleAllienceData>.Instance.ManorOpenUnlock)//已开放
        {
            if (Singleton<MiracleAllienceData>.Instance.IsManorOpenDay())
            {
                MiracleDailyActiveData.ActiveState state = MiracleDailyActiveData.ActiveState.OnGoing;
                DailyActiveDataInfo Info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo((int)DailyActiveDataInfo.ActionType.ActionType_Manor);
                uint next_s = 0;
                uint dayIngoreState = 0;
                // The state comes back through the dayIngoreState ref parameter and overwrites the
                // OnGoing default. The returned time string is used only for the UnStart case.
                string time = Singleton<MiracleDailyActiveData>.Instance.GetActiveTimeInfo(Info, ref dayIngoreState, ref next_s);
                state = (MiracleDailyActiveData.ActiveState)dayIngoreState;
                string dataStr = string.Empty;
                // A state outside these four cases leaves dataStr empty, which clears the label.
                switch (state)
                {
                    case MiracleDailyActiveData.ActiveState.OnGoing:
                        dataStr = Singleton<MiracleLanguageManager>.Instance.GetText(818);
                        break;
                    case MiracleDailyActiveData.ActiveState.UnStart:
                        dataStr = Singleton<MiracleLanguageManager>.Instance.GetText(6096,new object[]{ time });
                        break;
                    case MiracleDailyActiveData.ActiveState.HaveFinish:
                        dataStr = Singleton<MiracleLanguageManager>.Instance.GetText(820);
                        break;
                    case MiracleDailyActiveData.ActiveState.TimesOut:
                        dataStr = Singleton<MiracleLanguageManager>.Instance.GetText(819);
                        break;
                }
                m_StartTimeLab.text = dataStr;
            }
            else
            {
                m_StartTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5980, Singleton<MiracleAllienceData>.Instance.GetManorNextOpenDayString());
            }
        }
        else//未开放
        {
            m_StartTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6071, Singleton<MiracleAllienceData>.Instance.ManorOpenDay.ToString());
        }
        #endregion
    }



    /// <summary>
    /// Calls SetActive only when the active state actually differs; go must not be null.
    /// </summary>
    public void ControlGameObjShow(GameObject go, bool isShow)
    {
        if (go.activeSelf != isShow)
        {
            go.SetActive(isShow);
        }
    }
    /// <summary>
    /// 进入战场
    /// </summary>
    /// <param name="go"></param>
    public void OnClickGoFinghting(GameObject go)
    {
        // EndHang runs before any check, so it happens even when entry is then refused.
        MiracleHangerControl.Instance.EndHang(false);
        // The checks run in order: unlock, function push, open day, entry time, participation,
        // then level. The first one that fails shows a tip and nothing is sent.
        if (!Singleton<MiracleAllienceData>.Instance.ManorOpenUnlock)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6071, Singleton<MiracleAllienceData>.Instance.ManorOpenDay.ToString()), true);
            return;
        }
        if (!MiracleFunctionPushManager.Instance.IsFuncPush((uint)FunctionType.Manor))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition((uint)FunctionType.Manor), true);
            return;
        }

        DailyActiveDataInfo dailyInfo = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo((int)DailyActiveDataInfo.ActionType.ActionType_Manor);

        if (Singleton<MiracleAllienceData>.Instance.IsManorOpenDay())
        {
            if (Singleton<MiracleAllienceData>.Instance.IsCanManorEnter())
            {
                //判断是否加入攻城战
                GuildManorActivityInfo activityInfo = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo((int)GuildManorActivityInfo.ETYPE.NORMAL);
                GuildManorInstanceInfo tmpInfo = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.manor_DeclareManorId);
                // The player counts as taking part either when the declared target ID is positive
                // and exists in config, or when the guild already holds a territory.
                if ((Singleton<MiracleAllienceData>.Instance.manor_DeclareManorId > 0 && tmpInfo != null) ||
                    Singleton<MiracleAllienceData>.Instance.GetMyGuildManor() != null)
                {
                    // The comparison is >=, so a level equal to joinLevel is allowed to join.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= activityInfo.joinLevel)
                    {
                        Singleton<MiracleAllienceData>.Instance.SendAllenceManor_JoinWarReq();
                    }
                    else
                    {
                        //未达到参与条件
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6052), true);
                    }
                }
                else
                {
                    //未参加攻城战
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6051), true);
                }
            }
            else
            {
                //当前时间不可参加
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6050), true);
            }
        }
        else
        {
            //不在当日活动时间
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5980, Singleton<MiracleAllienceData>.Instance.GetManorNextOpenDayString()), true);
        }

    }

    /// <summary>
    /// 玩法说明
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOperating(GameObject go)
    {
        // Opens the rules panel that Init cached.
        fightingRulesControl.ShowMenu();
    }

    public void OnClickCloseItem(GameObject go)
    {
        m_ItemObj.SetActive(false);
    }
    /// <summary>
    /// Acts as both open and close for the reward box: the clicked object's name decides which.
    /// </summary>
    public void OnClickOpenRewardBox(GameObject go)
    {
        // Only an object named "RewardBtn" opens the box. The close button, or any other name,
        // hides it.
        bool isShow = go.name.Equals("RewardBtn");
        ControlGameObjShow(m_RewardBoxObj, isShow);

        if (isShow)//如果打开 直接显示第一页
        {
            // Sets the tab toggle to the stored page so the highlighted tab matches the content
            // shown on reopen.
            this.transform.Find("Panel_Reward/PagingBtn_Top/" + m_RewardPage).GetComponent<UIToggle>().Set(true);
            UpdateRewardItems();
        }
        // The detail popup is hidden on both open and close. Passing null works because
        // OnClickCloseItem never reads its argument.
        OnClickCloseItem(null);
    }
    public void UpdateRewardItems()
    {
        // Page 1 shows Item1 and Tips1; any other page value shows Item2 and Tips2.
        bool isShowPage1 = (m_RewardPage == 1);
        ControlGameObjShow(m_Reward1Obj, isShowPage1);
        ControlGameObjShow(m_Reward2Obj, !isShowPage1);
        ControlGameObjShow(m_RewardTips1, isShowPage1);
        ControlGameObjShow(m_RewardTips2, !isShowPage1);
        if (m_RewardPage == 1)
        {
            if(m_Reward1Perfab == null)
            {
                // The load is asynchronous: the callback stores the prefab and then refreshes.
                // When the prefab is already cached, the refresh runs at once.
                MiracleResourceManager.Instance.LoadUIAssetBundle("TerritoryAllianceRewardList", MiracleEnumType.TargetType.RewardItem, typeof(GameObject), (asset) =>
                {
                    m_Reward1Perfab = asset as GameObject;
                    SubRefreshWindowTasks();
                });

            }
            else
            {
                SubRefreshWindowTasks();
            }
        }
        else
        {
            if (m_Reward2Perfab == null)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle("TerritoryPersonalRewardList", MiracleEnumType.TargetType.RewardItem, typeof(GameObject), (asset) =>
                {
                    m_Reward2Perfab = asset as GameObject;
                    SubRefreshWindowTasks();
                });
            }
            else
            {
                SubRefreshWindowTasks();
            }
        }
    }
    public void SubRefreshWindowTasks()
    {
        
        // Reads m_RewardPage at call time, so it builds or repositions whichever page is current
        // when it runs.
        if (m_RewardPage == 1)//军团荣耀
        {
            // Rows are created only on the first visit to a page; later visits only reposition
            // them, so rows are not rebuilt if config or server level changes.
            if (m_RewardItemsList1.Count == 0)//还没生成item 需要生成
            {
                foreach (KeyValuePair<int, GuildManorTypeInfo> keyValuePair in InfoMgr<GuildManorTypeInfo>.Instance.InfoDic)
                {
                    // One row per GuildManorTypeInfo entry, named by that entry's id.
                    GameObject tmpItem = MiracleResourceManager.Instance.Instantiate(m_Reward1Perfab,"TerritoryAllianceRewardList");
                    if (null == m_Reward2Trans)
                    {
                        GameObject.Destroy(tmpItem);
                        continue;
                    }
                    tmpItem.transform.parent = m_Reward1Trans.transform;
                    tmpItem.transform.localScale = Vector3.one;
                    tmpItem.name = keyValuePair.Value.id.ToString();
                    // Clicking anywhere on a row closes the item-detail popup.
                    UIEventListener.Get(tmpItem).onClick = OnClickCloseItem;
                    m_RewardItemsList1.Add(tmpItem);

                    UpdateRewardsInfo(tmpItem, keyValuePair.Value.prizeItem);//奖励

                    // The type entry's id is used as a GuildManorInstanceInfo key, so both tables
                    // must share ids for the icon and name lookup to work.
                    GuildManorInstanceInfo info = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(keyValuePair.Value.id);
                    UpdateRewardsInfo(info.manorType, tmpItem.transform.Find("List/Rank/Label_Rank/Sprite").GetComponent<UISprite>());//图标
                    tmpItem.transform.Find("List/Rank/Label_Name").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
                }
            }
            // Repositions the grid and then resets the scroll view that is the grid's parent, so
            // the list starts scrolled to its beginning.
            m_Reward1Trans.repositionNow = true;
            m_Reward1Trans.Reposition();
            m_Reward1Trans.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
        else //胜负战功
        {
            if (m_RewardItemsList2.Count == 0)//还没生成item 需要生成
            {
                // Keeps only entries whose server-level range includes the player's ServerLevel,
                // inclusive at both ends. For example, ServerLevel 50 keeps an entry with range 40
                // to 59 and drops one with range 60 to 79.
                List<GuildManorPrizeInfo> list=new List<GuildManorPrizeInfo>();
                foreach (KeyValuePair<int, GuildManorPrizeInfo> keyValuePair in InfoMgr<GuildManorPrizeInfo>.Instance.InfoDic)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= keyValuePair.Value.minSrvLv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= keyValuePair.Value.maxSrvLv)
                    {
                        list.Add(keyValuePair.Value);
                    }
                }
                for (int i = 0; i < list.Count; i++)
                {
                    GameObject tmpItem = MiracleResourceManager.Instance.Instantiate(m_Reward2Perfab,"TerritoryPersonalRewardList");
                    if (null == m_Reward2Trans)
                    {
                        GameObject.Destroy(tmpItem);
                        continue;
                    }
                    tmpItem.transform.parent = m_Reward2Trans.transform;
                    tmpItem.transform.localScale = Vector3.one;
                    tmpItem.name = list[i].id.ToString();
                    UIEventListener.Get(tmpItem).onClick = OnClickCloseItem;
                    m_RewardItemsList2.Add(tmpItem);

                    UpdatePersonRewardsInfo(tmpItem, list[i].prizeItem);//奖励
                    // Each personal row shows its score through text 6083.
                    tmpItem.transform.Find("List/Rank/Label_Score").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(6083, list[i].score.ToString());
                }
            }
            m_Reward2Trans.repositionNow = true;
            m_Reward2Trans.Reposition();
            m_Reward2Trans.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }
    /// <summary>
    /// Maps territory type to the rank icon: 2 and 3 get their own sprites, and any other value,
    /// including 1, keeps the _01 sprite.
    /// </summary>
    public void UpdateRewardsInfo(int type, UISprite icon)
    {
        string spriteName = "LeaderNoard_01";
        switch (type)
        {
            case 2:
                spriteName = "LeaderNoard_02";
                break;
            case 3:
                spriteName = "LeaderNoard_03";
                break;
            default:
                break;
        }
        icon.spriteName = spriteName;
    }

    /// <summary>
    /// Parses "itemId#count" entries separated by '|' into up to three reward slots. Slots past the
    /// entry count are hidden and entries past the third are ignored; for example, "1001#5|1002#2"
    /// shows slots 1 and 2 and hides slot 3.
    /// </summary>
    public void UpdatePersonRewardsInfo(GameObject go,string rewardInfo)
    {

        string[] rewardStrs = rewardInfo.Split('|');
        for (int i = 0; i < 3; i++)
        {
            bool isShow = i < rewardStrs.Length;
            ControlGameObjShow(go.transform.Find("List/Reward/" + (i + 1)).gameObject, isShow);
            if (isShow)
            {
                string[] itemStr = rewardStrs[i].Split('#');
                UISprite iconPic = go.transform.Find("List/Reward/" + (i + 1) + "/ICON").GetComponent<UISprite>();
                UISprite colorPic = go.transform.Find("List/Reward/" + (i + 1) + "/UI_Quality").GetComponent<UISprite>();
                UILabel numLab = go.transform.Find("List/Reward/" + (i + 1) + "/Label_count").GetComponent<UILabel>();

                // int.Parse throws a FormatException on a non-numeric id, and the looked-up
                // ItemInfo is used without a null check.
                ItemInfo tmpInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(itemStr[0]));

                numLab.text = itemStr[1];
                
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tmpInfo, iconPic);
                // The pet-lock marker is shown only for PetIcon atlas items, and only when that
                // child exists under the icon.
                if (iconPic.transform.FindChild("UI_PetLock")!=null)
                  iconPic.transform.FindChild("UI_PetLock").gameObject.SetActive(tmpInfo.atlasType == (uint) AtlasPictureInfo.PictureType.PetIcon ? true : false);

                iconPic.spriteName = tmpInfo.icon;
                // The icon is renamed to the item id so OnClickShowItemDetial can parse the id
                // back from go.name.
                iconPic.name = tmpInfo.itemId.ToString();
                UIEventListener.Get(iconPic.gameObject).onClick = OnClickShowItemDetial;

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(tmpInfo.color, colorPic);
            }
        }
    }

    /// <summary>
    /// 更新奖励信息
    /// </summary>
    /// <param name="go"></param>
    /// <param name="rewardInfo"></param>
    public void UpdateRewardsInfo(GameObject go, string rewardInfo)
    {
        // The reward string is a set of '|'-separated groups of the form
        // "minServerLevel&id#count#id#count". The loop keeps the last group whose threshold is at
        // or below ServerLevel. With groups listed in ascending order this picks the highest
        // reached tier; for example, "1&a|50&b|100&c" at ServerLevel 70 picks b.
        string[] teams = rewardInfo.Split('|');
        string[] rewardStrs = null;
        for (int i = 0; i < teams.Length; i++)
        {
            string[] tmpStrs = teams[i].Split('&');
            //排序顺序小的优先
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= uint.Parse(tmpStrs[0]))
            {
                rewardStrs = tmpStrs[1].Split('#');
            }
        }

        // i steps 0, 2, 4, and i/2+1 maps these to slots 1 to 3. rewardStrs[i] holds the item id
        // and rewardStrs[i+1] the count; with 4 tokens, slots 1 and 2 are shown and slot 3 is
        // hidden.
        for (int i = 0; i < 6; i++,i++)
        {
            bool isShow = i < rewardStrs.Length;
            ControlGameObjShow(go.transform.Find("List/Reward/" + (i / 2 + 1)).gameObject, isShow);
            if (isShow)
            {
                UISprite iconPic = go.transform.Find("List/Reward/" + (i / 2 + 1) + "/ICON").GetComponent<UISprite>();
                UISprite colorPic = go.transform.Find("List/Reward/" + (i / 2 + 1) + "/UI_Quality").GetComponent<UISprite>();
                UILabel numLab = go.transform.Find("List/Reward/" + (i / 2 + 1) + "/Label_count").GetComponent<UILabel>();

                ItemInfo tmpInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(rewardStrs[i]));

                numLab.text = rewardStrs[i + 1];

                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tmpInfo, iconPic);
                if (iconPic.transform.FindChild("UI_PetLock") != null)
                iconPic.transform.FindChild("UI_PetLock").gameObject.SetActive(tmpInfo.atlasType == (uint)AtlasPictureInfo.PictureType.PetIcon ? true : false);

                iconPic.spriteName = tmpInfo.icon;
                iconPic.name = tmpInfo.itemId.ToString();
                UIEventListener.Get(iconPic.gameObject).onClick = OnClickShowItemDetial;

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(tmpInfo.color, colorPic);
            }
        }
    }
    //点击显示物品详情
    public void OnClickShowItemDetial(GameObject go)
    {
        m_ItemObj.SetActive(true);
        // go.name must be the numeric item id that the reward builders assign to each icon.
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name));


        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, m_SprIcon);

        m_SprIcon.spriteName = info.icon;
        if (m_SprIcon.transform.FindChild("UI_PetLock") != null)
            m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == (uint)AtlasPictureInfo.PictureType.PetIcon ? true : false);

        m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
        m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_SpriteColor);
        // Applies the level warning styling to the use-level label, and the line after it writes
        // the level number into the same label.
        Singleton<ToolHelper>.Instance.SetLevWarn(info.useLevel, m_LabUseLv);

        m_LabUseLv.text = info.useLevel.ToString();
        m_LabItemDes.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)info.des);
    }
    public void OnClickChangeRewardPage(GameObject go)
    {
        // The toggle's name is the page number. Clicking the page already shown does nothing, so
        // rows are not refreshed twice.
        int pageChange = int.Parse(go.name);
        if (pageChange != m_RewardPage)
        {
            m_RewardPage = pageChange;
            UpdateRewardItems();
        }
    }

    #region 宣战面板
    /// <summary>
    /// Besides hiding the panel, this clears the selection state on every territory item.
    /// </summary>
    public void CloseDeclearWarObj(GameObject go)
    {
        ControlGameObjShow(m_DeclearWarObj, false);
        //选中复位
        for (int i = 0; i < m_DeclearWarItemList.Count; i++)
        {
            m_DeclearWarItemList[i].UpdateSelectState(false);
        }
    }

    /// <summary>
    /// Date1List must hold at least five entries, since indices 1 to 4 are read. DateList holds
    /// name and value pairs, and idList has one alliance uid per pair.
    /// </summary>
    public void OpenDeclearWarObj(int infoID, List<string> DateList,List<string> Date1List,List<ulong> idList)
    {
        ControlGameObjShow(m_DeclearWarObj, true);
        // Resets the panel's local position to zero on every open.
        m_DeclearWarObj.transform.localPosition = Vector3.zero;
        m_SelectDeclearWarID = infoID;

        GuildManorInstanceInfo info = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(m_SelectDeclearWarID);
        m_DeclearNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5984) + Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);

        // manorType 2 selects 6353 and 1 selects 6354; any other type falls back to 6352.
        string typeStr = Singleton<MiracleLanguageManager>.Instance.GetText(6352);
        if(info.manorType==2)
            typeStr = Singleton<MiracleLanguageManager>.Instance.GetText(6353);
        else if(info.manorType == 1)
            typeStr = Singleton<MiracleLanguageManager>.Instance.GetText(6354);

        m_DeclearLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5985) + typeStr; 

        m_DeclearNumLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5987) + Date1List[3];
        m_DeclearOwnerNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5986) + Date1List[1];
        
        // i steps 0, 2, 4, 6, so idx runs from 0 to 3 and each row reads the pair DateList[i] and
        // DateList[i+1]. For example, with a DateList count of 4, rows 0 and 1 are filled and rows
        // 2 and 3 are cleared.
        for (int i = 0; i < 8; i++ , i++)
        {
            int idx = i / 2;

            if (i < DateList.Count)
            {   //判断是否自己军团
                // A row whose uid matches the player's own alliance uses text 6806; other rows use
                // 6797.
                if (idList[idx] == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid)
                {
                    m_DeclearRankLabStr[idx].text = Singleton<MiracleLanguageManager>.Instance.GetText(6806, DateList[i], DateList[i + 1]);
                }
                else
                {
                    m_DeclearRankLabStr[idx].text = Singleton<MiracleLanguageManager>.Instance.GetText(6797, DateList[i], DateList[i + 1]);
                }
            }
            else
            {
                m_DeclearRankLabStr[idx].text = string.Empty;
            }
        }
        
        m_DeclearRankLabStr[4].text = Singleton<MiracleLanguageManager>.Instance.GetText(6798, Date1List[2]);
        m_DeclearRankLabStr[5].text = Singleton<MiracleLanguageManager>.Instance.GetText(6799, Date1List[4]);

    }
    /// <summary>
    /// After a successful declaration, the main panel data is refreshed first and then the
    /// sub-panel is closed and its selection cleared.
    /// </summary>
    public void DeclearWarSucess()
    {
        ShowMenu();
        CloseDeclearWarObj(null);
    }
    /// <summary>
    /// 确认宣战
    /// </summary>
    /// <param name="go"></param>
    public void OnClickConfirmDeclearWar(GameObject go)
    {
        // Permission, unlock, level and function-push checks run in order; the first failure shows
        // a tip and returns.
        if(!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canOpenManor)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6027), true);
            return;
        }

        if (!Singleton<MiracleAllienceData>.Instance.ManorOpenUnlock)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6071, Singleton<MiracleAllienceData>.Instance.ManorOpenDay.ToString()), true);
            return;
        }
        GuildManorActivityInfo activityInfo = InfoMgr<GuildManorActivityInfo>.Instance.GetInfo((int)GuildManorActivityInfo.ETYPE.NORMAL);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < activityInfo.joinLevel)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6094, activityInfo.joinLevel.ToString()), true);
            return;
        }
        
        if (!MiracleFunctionPushManager.Instance.IsFuncPush((uint)FunctionType.Manor))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition((uint)FunctionType.Manor), true);
            return;
        }

        // Outside the declaration time window, only tip 6028 is shown.
        if (Singleton<MiracleAllienceData>.Instance.IsCanDeclearWarTime())
        {
            // An ID with no matching guild-manor record is logged and the method returns without
            // any tip.
            if (Singleton<MiracleAllienceData>.Instance.GetGuildManor_ByID(m_SelectDeclearWarID) == null)
            {
                DebugUtil.LogError("error cant find GuildManor " + m_SelectDeclearWarID);
                return;
            }
            // While entering the battle is currently possible, declaring is blocked.
            if (Singleton<MiracleAllienceData>.Instance.IsCanManorEnter())
            {
                //当前时间不可同时宣战和战斗
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6373), true);
            }
            else
            {
                GuildManorInstanceInfo selectInfo = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(m_SelectDeclearWarID);
                // A guild without a territory can send a declaration only at a type 3 target.
                // Types 2 and 1 show tips, and any other type does nothing.
                if (Singleton<MiracleAllienceData>.Instance.GetMyGuildManor() == null)
                {
                    if (selectInfo.manorType == 3)
                    {//没有领地  可以宣战任意中级领地
                        Singleton<MiracleAllienceData>.Instance.SendAllenceManor_DeclearWarReq(m_SelectDeclearWarID);
                    }
                    else
                    {
                        if (selectInfo.manorType == 2)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6085), true);
                        }
                        else if (selectInfo.manorType == 1)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6086), true);
                        }
                    }
                }
                else
                {
                    //有领地   需遵从以下原则
                    GuildManorInstanceInfo curInfo = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.GetMyGuildManor().infoId);
                    // When the guild already holds a territory, no branch here sends a request;
                    // each handled pair of held and target types only shows a tip.
                    if (curInfo.manorType == 3)//已拥有中级领地
                    {
                        if (selectInfo.manorType == 3)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6087), true);
                        }
                        else if (selectInfo.manorType == 2)
                        {
                            // A type 2 target that equals the held territory's upManorId gets tip
                            // 6088; any other type 2 target gets 6089.
                            if (curInfo.upManorId == selectInfo.id)
                            {
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6088), true);
                            }
                            else
                            {
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6089), true);
                            }
                        }
                        else if (selectInfo.manorType == 1)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6089), true);
                        }
                    }
                    else if (curInfo.manorType == 2)//已拥有初级领地
                    {
                        if (selectInfo.manorType == 3)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6090), true);
                        }
                        else if (selectInfo.manorType == 2)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6089), true);
                        }
                        else if (selectInfo.manorType == 1)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6088), true);
                        }
                    }
                    else if (curInfo.manorType == 1)//已拥有要塞
                    {
                        // Holding a type 1 territory gives tip 6093 whatever the target type is.
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6093), true);
                    }
                }
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6028), true);
        }
    }
    #endregion

}
