/*
 * Runs a guild donation panel. It looks up its labels, buttons and grids under its own transform
 * once, then on each UpdateInfo call it reads the online hero's daily donation counts and the
 * contribution tables to show remaining tries, the next price and whether it can be paid, for both
 * a diamond and a crystal donation. The same refresh rebuilds a donor record list from the
 * alliance data and a row of reward boxes placed along a progress bar by their score thresholds,
 * loading both prefabs asynchronously on first use. Clicking a box requests that reward and shows
 * a tip of its items; clicking a donate button checks the daily limit, then ConfirmDonate checks
 * the price against the hero's balance before sending the request or opening an exchange box. A
 * small row component at the end fills one donor row's two labels.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;

/// <summary>
/// Several lists are parallel and indexed by reward box position: rewardItemList, RewardCanGetList,
/// particleItems, scoreDic and rewardItem all use the index i of the dailyDonate segment, so they
/// must keep the same order and length.
/// </summary>
public class MiracleUIAllienceDonateControl : MonoBehaviour
{

    /// <summary>
    /// Pooled donor row components, reused by index across refreshes; rows beyond the current
    /// record count are hidden, not destroyed.
    /// </summary>
    IList<MiracleUIAllienceDonateItem> ItemList = new List<MiracleUIAllienceDonateItem>();
    /// <summary>
    /// Maps a reward box index to the money threshold parsed from the first $-field of its
    /// dailyDonate segment; compared with CurAddMoney to decide whether a box can be claimed.
    /// </summary>
    private IDictionary<int, int> scoreDic = new Dictionary<int, int>();
    private UILabel allenceContributeLab;
    private UILabel allenceTotalLab;
    /// <summary>
    /// Box sprites, one per dailyDonate segment in segment order; a Count of zero is what triggers
    /// the one-time box build in RefreshRewardItems.
    /// </summary>
    private IList<UISprite> rewardItemList = new List<UISprite>();
    /// <summary>
    /// One effect instance per box, parented under the matching sprite; it stays empty until the
    /// effect prefab has loaded, which is why each use checks Count first.
    /// </summary>
    private IList<GameObject> particleItems = new List<GameObject>();
    /// <summary>
    /// Highlight objects shown on boxes whose threshold is reached and whose reward has not been
    /// taken.
    /// </summary>
    private IList<GameObject> RewardCanGetList = new List<GameObject>();
    /// <summary>
    /// Closed-box sprite names indexed by box position; RefreshRewardItems reads iconNameStr[i] for
    /// each box, so there must be at least as many names as dailyDonate segments, here five.
    /// </summary>
    string[] iconNameStr = new string[]
    {
        "UI_Common_Box01",
        "UI_Common_Box02",
        "UI_Common_Box03",
        "UI_Common_Box04",
        "UI_Common_Box05"
    };

    private UISprite m_DiamondBtn;//参与按钮

    private UILabel m_DiamondItemCountLab;//该类型贡献所需材料数量文本  根据次数不同 消耗的材料可能不同 取其基础值

    private UILabel m_DiamondLastLab;//钻石剩余可贡献次数

    private int diamondTimes;//玩家的钻石贡献次数
    /// <summary>
    /// UpdateInfo stores today's remaining tries here: daily count plus VIP extra minus used,
    /// floored at zero, e.g. 5 + 2 - 3 = 4.
    /// </summary>
    private int diamondDailyMaxTime;//每日贡献的最大钻石次数
    /// <summary>
    /// Set in Init from the GuildContriCountInfo entry keyed by the table's entry count. UpdateInfo
    /// and ConfirmDonate add it to the VIP surcharge once the tiers are used up.
    /// </summary>
    private int normalDimondCost;//钻石贡献的基础价值

    private UISprite m_CrystalBtn;//参与按钮

    private UILabel m_CrystaItemCountLab;//该类型贡献所需材料数量文本  根据次数不同 消耗的材料可能不同 取其基础值

    private UILabel m_CrystalLastLab;//宝石剩余可贡献次数

    private int crystalTimes;//玩家宝石贡献次数
    private int crystalDailyMaxTime;//每日可贡献的宝石次数
    private int normalCrysCost;//贡献宝石的基础代价

    /// <summary>
    /// Reward contents per box index, as a flat list of alternating item id and count that
    /// OnClickGetReward reads two at a time.
    /// </summary>
    private Dictionary<int, List<int>> rewardItem = new Dictionary<int, List<int>>();

    UILabel[] infoLab;

    UIGrid itemTransParent;

    GameObject donateItemPre;

    /// <summary>
    /// Lets UpdateInfo run Init only on its first call, so lookups and click handlers are wired
    /// once.
    /// </summary>
    bool haveInit = false;

    /// <summary>
    /// 捐赠类型
    /// </summary>
    GuildContrType donateType;

    /// <summary>
    /// 当前捐赠类型的info
    /// </summary>
    GuildContribution curDonageInfo;

    /// <summary>
    /// Threshold of the last dailyDonate segment; the progress bar fill and every box position are
    /// fractions of it.
    /// </summary>
    int maxContribution = 0;//资金上限

    UIProgressBar progressBar;

    Transform getRewardItemParent;

    GameObject rewardItemPre;

    //点击领取显示的奖励包含内容
    private GameObject rewardBoxItemsObj;
    private UILabel rewardBoxItemsLab;

    GameObject particleItemPre;

    /// <summary>
    /// Must run before UpdateInfo's work and before any click handler, since they read the fields
    /// set here. The transform paths must match the prefab; a missing child makes Find return null
    /// and the GetComponent call on it throws.
    /// </summary>
    public void Init()
    {
        haveInit = true;
        var trans = transform;
        allenceContributeLab = trans.Find("DonateNode/ContributionNode/Label_ContributionNum").GetComponent<UILabel>();
        allenceTotalLab = trans.Find("DonateProcessNode/ScoreBG/Label").GetComponent<UILabel>();
        itemTransParent = trans.Find("DonateRecordNode/ListDetails/Grid").GetComponent<UIGrid>();

        m_DiamondBtn = trans.Find("DonateNode/DonateDiamondNode/UI_Btn_DonateDiamond").GetComponent<UISprite>();
        m_DiamondLastLab = trans.Find("DonateNode/DonateDiamondNode/BG12/Label_CrystalNum").GetComponent<UILabel>();
        m_DiamondItemCountLab = trans.Find("DonateNode/DonateDiamondNode/UI_Btn_DonateDiamond/Label8/Label_CrystalNum").GetComponent<UILabel>();

        m_CrystalBtn = trans.Find("DonateNode/DonateCrystalNode/UI_Btn_DonateCrystal").GetComponent<UISprite>();
        m_CrystalLastLab = trans.Find("DonateNode/DonateCrystalNode/BG12/Label_CrystalNum").GetComponent<UILabel>();
        m_CrystaItemCountLab = trans.Find("DonateNode/DonateCrystalNode/UI_Btn_DonateCrystal/Label8/Label_CrystalNum").GetComponent<UILabel>();

        infoLab = new UILabel[4];
        //宝石捐赠单次基础获得金钱
        infoLab[0] = trans.Find("DonateNode/DonateCrystalNode/Label7/Label").GetComponent<UILabel>();
        //宝石捐赠获得贡献
        infoLab[1] = trans.Find("DonateNode/DonateCrystalNode/Label9/Label").GetComponent<UILabel>();
        //钻石捐赠获得金钱
        infoLab[2] = trans.Find("DonateNode/DonateDiamondNode/Label7/Label").GetComponent<UILabel>();
        //钻石捐赠获得贡献
        infoLab[3] = trans.Find("DonateNode/DonateDiamondNode/Label9/Label").GetComponent<UILabel>();

        // Both donate buttons share one handler, and OnClickOpenContribute tells them apart by the
        // name of each button's parent node.
        UIEventListener.Get(m_DiamondBtn.gameObject).onClick = OnClickOpenContribute;
        UIEventListener.Get(m_CrystalBtn.gameObject).onClick = OnClickOpenContribute;
        UIEventListener.Get(trans.Find("Backgroud/BtnClose").gameObject).onClick = OnClickHiden;

        // Uses InfoDic.Count as a key, which reads the highest tier when keys run 1 to Count; with
        // keys 1..10 this reads entry 10.
        normalCrysCost = InfoMgr<GuildContriCountInfo>.Instance.InfoDic[InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count].conCyanite;
        normalDimondCost = InfoMgr<GuildContriCountInfo>.Instance.InfoDic[InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count].conDimond;

        getRewardItemParent = trans.Find("DonateProcessNode/ItemList");

        progressBar = trans.Find("DonateProcessNode/Frame/Line").GetComponent<UIProgressBar>();

        // dailyDonate for the current money store level is a '|'-separated list of segments, each
        // 'threshold$item#count$item#count...'. The threshold of the last segment becomes the cap,
        // so "100$..|300$..|600$.." gives maxContribution 600.
        string[] costs = InfoMgr<GuildMoneyStoreInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_MoneyStore)).dailyDonate.Split('|');
        string[] lastInfo = costs[costs.Length - 1].Split('$');
        maxContribution = int.Parse(lastInfo[0]);

        rewardBoxItemsObj = trans.Find("DonateProcessNode/ItemList/InfoBrightBG").gameObject;
        rewardBoxItemsLab = trans.Find("DonateProcessNode/ItemList/InfoBrightBG/BG/Label").GetComponent<UILabel>();
        // The reward tip starts hidden; a click on the background sprite hides it again.
        ControlObjShow(rewardBoxItemsObj, false);
        UIEventListener.Get(trans.Find("Backgroud/Sprite").gameObject).onClick = OnClickHidenRewardBox;
    }
    /// <summary>
    /// Hides the reward tip before closing so it is not still showing when the panel opens again.
    /// </summary>
    public void OnClickHiden(GameObject go)
    {
        ControlObjShow(rewardBoxItemsObj, false);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Donate);
    }
    /// <summary>
    /// Toggles only when the state differs; activeInHierarchy also reflects parents, so an object
    /// under an inactive parent counts as hidden and would be set active.
    /// </summary>
    public void ControlObjShow(GameObject go, bool isShow)
    {
        if (go.activeInHierarchy != isShow)
        {
            go.SetActive(isShow);
        }
    }
    /// <summary>
    /// Refreshes both donate columns, the totals, the donor list and the reward boxes, then
    /// restarts a one-second repeating call. The diamond column uses the contribution record and
    /// table entry with id 3, the crystal column id 2.
    /// </summary>
    public void UpdateInfo()
    {
        if (!haveInit)
        {
            Init();
        }
        // A missing record, or one last refreshed on an earlier day, counts as no tries used
        // today.
        var info = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.ContributeInfo.Find(item => item.contrId == 3);
        var degreeInfo = InfoMgr<GuildContribution>.Instance.GetInfo(3);
        if ((null == info || !Singleton<MiracleTime>.Instance.IsSameDay(info.lastRefreshTime)))
            diamondTimes = 0;
        else
            diamondTimes = (int) info.curCount;
        // Shows used over allowed, e.g. 3/7 for 3 used with 5 daily plus 2 from VIP.
        m_DiamondLastLab.text = diamondTimes + "/" +
                              (degreeInfo.dailyCount +
                               Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.VipAddDonateDimondTime);
        diamondDailyMaxTime = degreeInfo.dailyCount +
                              Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.VipAddDonateDimondTime -
                              diamondTimes;
        diamondDailyMaxTime = diamondDailyMaxTime < 0 ? 0 : diamondDailyMaxTime;
        // Grey the button once the used count reaches the daily count plus the VIP extra.
        if (diamondTimes >=
            degreeInfo.dailyCount + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.VipAddDonateDimondTime)
        {
            // The grey atlas only changes the look; clicks still reach OnClickOpenContribute,
            // which repeats the limit check.
            m_DiamondBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_DiamondBtn.atlas);
        }
        else
        {
            m_DiamondBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_DiamondBtn.atlas);
        }
        // Price of the next try: inside the tier table it is the tier for try number used+1; past
        // the table a VIP surcharge indexed from 1 is added to the top-tier base. With a 10-entry
        // table and 11 tries used, this is VIP entry 2 plus normalDimondCost.
        int price = 0;
        if (diamondTimes < InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count)
        {
            price = InfoMgr<GuildContriCountInfo>.Instance.GetInfo(diamondTimes + 1).conDimond;
            DebugUtil.Log("normal add times " + price);
        }
        else
        {
            price =
                InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(diamondTimes - InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count + 1).guildContriDimond + normalDimondCost;
            DebugUtil.Log("vip add times " + price);
        }
        m_DiamondItemCountLab.text = price.ToString();
        // The price is compared as unsigned with the hero's ticket balance; a price above it is
        // shown in the shortage color.
        if ((uint) price > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
        {
            m_DiamondItemCountLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        }
        else
        {
            m_DiamondItemCountLab.color = Color.white;
        }
        // The crystal column repeats the same steps with record id 2, the VIP crystal extra,
        // cyanite tier costs and the cyanite balance.
        var info1 = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.ContributeInfo.Find(item => item.contrId == 2);
        var degreeInfo1 = InfoMgr<GuildContribution>.Instance.GetInfo(2);
        if ((null == info1 || !Singleton<MiracleTime>.Instance.IsSameDay(info1.lastRefreshTime)))
            crystalTimes = 0;
        else
            crystalTimes = (int) info1.curCount;
        m_CrystalLastLab.text = crystalTimes + "/" +
                              (degreeInfo1.dailyCount +
                               Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.VipAddDonateCrystalTime);
        crystalDailyMaxTime = degreeInfo1.dailyCount +
                              Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.VipAddDonateCrystalTime -
                              crystalTimes;
        crystalDailyMaxTime = crystalDailyMaxTime < 0 ? 0 : crystalDailyMaxTime;
        if (crystalTimes >=
            degreeInfo1.dailyCount + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.VipAddDonateCrystalTime)
        {
            m_CrystalBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_CrystalBtn.atlas);
        }
        else
        {
            m_CrystalBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_CrystalBtn.atlas);
        }
        price = 0;
        if (crystalTimes < InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count)
        {
            price = InfoMgr<GuildContriCountInfo>.Instance.GetInfo(crystalTimes + 1).conCyanite;
            DebugUtil.Log("normal add times " + price);
        }
        else
        {
            price = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(crystalTimes - InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count + 1).guildContriCyanite + normalCrysCost;
            DebugUtil.Log("vip add times " + price);
        }
        m_CrystaItemCountLab.text = price.ToString();
        if ((uint)price > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
        {
            m_CrystaItemCountLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        }
        else
        {
            m_CrystaItemCountLab.color = Color.white;
        }
        //宝石捐赠单次基础获得金钱
        infoLab[0].text = degreeInfo1.addMoney.ToString();
        infoLab[1].text = degreeInfo1.gainContribution.ToString();
        infoLab[2].text = degreeInfo.addMoney.ToString();
        infoLab[3].text = degreeInfo.gainContribution.ToString();

        allenceContributeLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute.ToString();
        allenceTotalLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAddMoney.ToString();

        // Both list refreshes may complete later, since each can wait on an asset load.
        UpdateContributionItems();
        UpdateRewardItems();
        // Cancelling first keeps repeated UpdateInfo calls from stacking several one-second
        // repeats of the same method.
        if (IsInvoking("UpdateObjTipsInfo"))
        {
            CancelInvoke("UpdateObjTipsInfo");
        }
        InvokeRepeating("UpdateObjTipsInfo", 1, 1);
    }

    /// <summary>
    /// InvokeRepeating and CancelInvoke find this method by its name string, so a rename must also
    /// change those strings.
    /// </summary>
    private void UpdateObjTipsInfo()
    {
        
    }

    /// <summary>
    /// Background click handler wired in Init; it hides only the reward tip, and the panel stays
    /// open.
    /// </summary>
    private void OnClickHidenRewardBox(GameObject go)
    {
        ControlObjShow(rewardBoxItemsObj, false);
    }

    /// <summary>
    /// 更新捐赠信息列表
    /// </summary>
    public void UpdateContributionItems()
    {
        // Until the row prefab has loaded, the refresh runs from the load callback instead of
        // right away.
        if(null == donateItemPre)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceDonateItem", MiracleEnumType.TargetType.NGUI, typeof(GameObject), (asset) =>
                {
                    donateItemPre = asset as GameObject;
                    RefreshItems();
                });
            return;
        }
        RefreshItems();
        
    }

    /// <summary>
    /// Matches the row pool to AllienceAllContributeList by index: existing rows are shown again
    /// and refilled, missing rows are instantiated and appended, and extra rows are hidden. Needs
    /// donateItemPre loaded and itemTransParent found.
    /// </summary>
    public void RefreshItems()
    {
        for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Count; i++)
        {
            if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
            {
                ItemList[i].gameObject.SetActive(true);
            }
            var tempStr = new string[2];
            // roleName is held as bytes and converted to text by the helper.
            tempStr[0] = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList[i].roleName);

            // The type text defaults to one string and switches for contrId 3, the same id the
            // diamond column uses.
            string contriTypeStr = Singleton<MiracleLanguageManager>.Instance.GetText(1000002);
            if (Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList[i].contrId == 3)
            {
                contriTypeStr = Singleton<MiracleLanguageManager>.Instance.GetText(1000001);
            }

            // Records that added money use the template that takes amount, type and money; the
            // others use the template without money.
            if(Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList[i].addMoney>0)
            {
                tempStr[1] = Singleton<MiracleLanguageManager>.Instance.GetText(853,
                    Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList[i].contrNum.ToString(),
                    contriTypeStr,
                    Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList[i].addMoney);
            }
            else
            {
                tempStr[1] = Singleton<MiracleLanguageManager>.Instance.GetText(5874,
                    Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList[i].contrNum.ToString(),
                    contriTypeStr);
            }
            if (i < ItemList.Count)
            {
                ItemList[i].InitInfo(tempStr);
            }
            else
            {
                var msg = MiracleResourceManager.Instance.Instantiate(donateItemPre, "UI_AllianceDonateItem");
                // Without a grid parent the new row is destroyed and not pooled, so ItemList stays
                // shorter than the record list.
                if (null == itemTransParent)
                {
                    Destroy(msg);
                }
                else
                {
                    msg.transform.parent = itemTransParent.transform;
                    msg.transform.localScale = Vector3.one;
                    var script = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceDonateItem>(msg);
                    script.InitInfo(tempStr);
                    ItemList.Add(script);
                }
            }
        }
        // Pooled rows beyond the record count are hidden: 8 rows for 5 records gives dif 3, and
        // rows 5 to 7 are turned off.
        var dif = ItemList.Count - Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Count;
        if (dif > 0)
        {
            for (int i = Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Count;
                i < Singleton<MiracleAllienceData>.Instance.AllienceAllContributeList.Count + dif;
                i++)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        // Forces the grid to lay out its children again, then resets the scroll view on the grid's
        // parent, which must carry a UIScrollView.
        itemTransParent.repositionNow = true;
        itemTransParent.Reposition();
        itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Loads the box prefab and then the effect prefab in sequence, and builds boxes only in the
    /// inner callback. The progress bar is set right away in either case as CurAddMoney over
    /// maxContribution, e.g. 300/600 gives 0.5.
    /// </summary>
    public void UpdateRewardItems()
    {
        if (null == rewardItemPre || null == particleItemPre)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceDonateRewardItem", MiracleEnumType.TargetType.NGUI, typeof(GameObject), (asset) =>
            {
                rewardItemPre = asset as GameObject;
                MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_baoxiang/Fx_UI_baoxiang", MiracleEnumType.TargetType.FX, typeof(GameObject), (asset1) =>
                {
                    particleItemPre = asset1 as GameObject;
                    RefreshRewardItems();
                });
                return;
            });
        }
        else
        {
            RefreshRewardItems();
        }
        progressBar.value = (float)Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAddMoney / maxContribution;
    }

    /// <summary>
    /// Builds the boxes once, when rewardItemList is empty, then builds the effects once, then
    /// updates each box's state on every call. A taken reward shows the open sprite; an untaken box
    /// whose threshold CurAddMoney has reached shows its highlight and effect; any other box shows
    /// neither.
    /// </summary>
    public void RefreshRewardItems()
    {
        if (rewardItemList.Count == 0)
        {
            rewardItem.Clear();

            string[] costs = InfoMgr<GuildMoneyStoreInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_MoneyStore)).dailyDonate.Split('|');
            for (int i = 0; i < costs.Length; i++)
            {
                string[] temp = costs[i].Split('$');

                var itemGo = MiracleResourceManager.Instance.Instantiate(rewardItemPre, "UI_AllianceDonateRewardItem");
                if (null == getRewardItemParent)
                {
                    Destroy(itemGo);
                    continue;
                }
                itemGo.transform.parent = getRewardItemParent.transform;
                itemGo.transform.localScale = Vector3.one;
                // temp[0] is the threshold; temp[1] onward are 'item#count' fields.
                int score = int.Parse(temp[0]);
                scoreDic.Add(i, score);
                itemGo.transform.Find("Label").GetComponent<UILabel>().text = score.ToString();
                // Boxes sit on a 740-unit track starting at -370, at the threshold's fraction of
                // the cap: threshold 300 of 600 gives -370 + 0.5 * 740 = 0, and the last box lands
                // at 370.
                itemGo.transform.localPosition = new Vector3(-370f + score / (float)maxContribution * 740, 0, 0);

                // The index is stored as the object name so OnClickGetReward can parse it back as
                // the box id.
                itemGo.name = i.ToString();
                UIEventListener.Get(itemGo).onClick = OnClickGetReward;
                rewardItemList.Add(itemGo.transform.Find("Activity").GetComponent<UISprite>());
                RewardCanGetList.Add(itemGo.transform.Find("Activity/BG_Common/BG_Bright").gameObject);
                List<int> templist = new List<int>();
                // Each 'id#count' field adds two entries, so '1001#5' adds 1001 and then 5.
                for (int j = 1; j < temp.Length; j++)
                {
                    string[] itemInfo = temp[j].Split('#');
                    templist.Add(int.Parse(itemInfo[0]));
                    templist.Add(int.Parse(itemInfo[1]));
                }
                rewardItem.Add(i, templist);
            }

        }
        // Effects are made once per box; each is cloned, parented under its box sprite and kept
        // hidden until the box can be claimed.
        if (particleItems.Count == 0)
        {
            DebugUtil.Log(" rewardItemList.Count "+rewardItemList.Count);
            for (int i = 0; i < rewardItemList.Count; i++)
            {
                var item = Instantiate(particleItemPre, Vector3.zero, Quaternion.identity) as GameObject;
                if (null == rewardItemList[i])
                {
                    Destroy(item);
                    continue;
                }
                item.transform.parent = rewardItemList[i].transform;
                item.name = "particle";
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = new Vector3(0, -7, 0);
                item.transform.localEulerAngles = Vector3.zero;
                // Layer 5 and render queue 3500 are applied to the root and its direct children
                // only. Writing sharedMaterial changes the material asset for every renderer that
                // uses it, not just this clone.
                item.layer = 5;
                //设置layer
                for (int j = 0; j < item.transform.childCount; j++)
                {
                    item.transform.GetChild(j).gameObject.layer = 5;
                    if (item.transform.GetChild(j).GetComponent<MeshRenderer>() != null)
                    {
                        item.transform.GetChild(j).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 3500;
                    }
                    if (item.transform.GetChild(j).GetComponent<ParticleSystem>() != null && item.transform.GetChild(j).GetComponent<ParticleSystem>().renderer.sharedMaterial != null)
                    {
                        item.transform.GetChild(j).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 3500;
                    }
                }
                item.SetActive(false);
                particleItems.Add(item);
            }
        }
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            // The box index passed here is the same index sent when the reward is claimed.
            if (Singleton<MiracleAllienceData>.Instance.HaveGetRewardItem(i))
            {
                RewardCanGetList[i].SetActive(false);
                rewardItemList[i].spriteName = "UI_Common_Box01_Open";
                if(particleItems.Count > 0)
                {
                    if(particleItems[i].activeInHierarchy)
                    {
                        particleItems[i].SetActive(false);
                    }
                }
            }
            else
            {
                // Untaken boxes use the closed sprite for their index and are switched back to the
                // normal atlas.
                rewardItemList[i].spriteName = iconNameStr[i];
                var atlas = rewardItemList[i].GetComponent<UISprite>();
                atlas.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(atlas.atlas);
                // A box can be claimed once today's CurAddMoney is at least its threshold, e.g.
                // 300 reaches a box at 300 but not one at 600.
                if (scoreDic[i] <= (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAddMoney)
                {
                    if (particleItems.Count > 0)
                    {
                        if (!particleItems[i].activeInHierarchy)
                        {
                            particleItems[i].SetActive(true);
                        }
                    }
                    RewardCanGetList[i].SetActive(true);
                }
                else
                {
                    RewardCanGetList[i].SetActive(false);
                    if (particleItems.Count > 0)
                    {
                        if (particleItems[i].activeInHierarchy)
                        {
                            particleItems[i].SetActive(false);
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// 点击领取奖励
    /// </summary>
    /// <param name="go"></param>
    public void OnClickGetReward(GameObject go)
    {
        // Sends the claim request for the box id parsed from the clicked object's name, and at
        // once shows a tip above the box listing its items.
        DebugUtil.Log("OnClickGetReward "+go.name);
        bool canGet = true;
        if(canGet)
        {
            //请求领取奖励
            Singleton<MiracleAllienceData>.Instance.SendGuildContriPrizeGainReq(uint.Parse(go.name));
        }
        string tipStr = string.Empty;
        // The list is read in pairs by advancing i twice per pass: the loop's i points at the item
        // id and the inner i++ moves to its count. For [1001, 5, 2002, 1] the tip gets two lines,
        // one name with X5 and one with X1.
        List<int> tempItems = rewardItem[int.Parse(go.name)];
        for(int i = 0;i < tempItems.Count;i++)
        {
            ItemInfo itemTemp = InfoMgr<ItemInfo>.Instance.GetInfo(tempItems[i]);
            i++;
            tipStr += Singleton<MiracleLanguageManager>.Instance.GetText(itemTemp.nameID) + "X" + tempItems[i];
            tipStr += "\n";
        }
        // Places the tip 120 units above the clicked box; both sit under the ItemList node, so
        // their local positions share one space.
        rewardBoxItemsObj.transform.localPosition = go.transform.localPosition + new Vector3(0, 120, 0);
        rewardBoxItemsLab.text = tipStr;
        ControlObjShow(rewardBoxItemsObj, true);
    }

    /// <summary>
    /// Chooses the donation type by comparing the clicked button's parent name with the diamond
    /// button's parent name; any other button counts as crystal.
    /// </summary>
    public void OnClickOpenContribute(GameObject go)
    {
        // Any open reward tip is hidden first.
        ControlObjShow(rewardBoxItemsObj, false);
        if(go.transform.parent.name.Equals(m_DiamondBtn.transform.parent.name, StringComparison.Ordinal))
        {
            
            donateType = GuildContrType.GuildContrType_Diamond;
            
            // Table entry for the chosen type, keyed by the enum's int value; its dailyCount plus
            // the VIP extra is today's limit.
            curDonageInfo = InfoMgr<GuildContribution>.Instance.GetInfo((int)donateType);
            // Blocks the donation with a tip once today's used count reaches the limit.
            if (diamondTimes >= curDonageInfo.dailyCount + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.VipAddDonateDimondTime)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003338), true, false);
                return;
            }
        }
        else
        {
            donateType = GuildContrType.GuildContrType_Cyanite;
            curDonageInfo = InfoMgr<GuildContribution>.Instance.GetInfo((int)donateType);
            if (crystalTimes >= curDonageInfo.dailyCount + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.VipAddDonateCrystalTime)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003338), true, false);
                return;
            }
        }
        // Reached only under the limit. The counts checked here are the ones stored by the last
        // UpdateInfo, so that method must have run.
        ConfirmDonate();
    }
    /// <summary>
    /// 确认捐赠
    /// </summary>
    public void ConfirmDonate()
    {
        // Works out the next price again and checks it against the balance. If diamonds are short,
        // it opens an exchange box and stops. If crystals are short, it opens an exchange box for
        // the difference whose callback sends the donation. With enough balance, it sends one
        // donation of donateType.
        if(donateType == GuildContrType.GuildContrType_Diamond)
        {
            int priceDimond = 0;
            // Scans the tiers for the one whose count is exactly used+1; with 2 tries used only
            // count 3 matches, so the sum is that tier's cost, and no match leaves 0.
            foreach (var data in InfoMgr<GuildContriCountInfo>.Instance.InfoDic)
            {
                if (data.Value.count > diamondTimes && data.Value.count <= diamondTimes + 1)
                {
                    DebugUtil.Log("add times " + data.Value.count);
                    priceDimond += data.Value.conDimond;
                }
            }
            // Past the table, the VIP surcharge plus the top-tier base replaces the tier sum, as
            // in UpdateInfo.
            if (diamondTimes >= InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count)
            {
                priceDimond = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(diamondTimes - InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count + 1).guildContriDimond + normalDimondCost;
            }
            if (priceDimond > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                // No callback is passed here, so this branch sends no donation itself.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3, null, null);
                return;
            }
        }
        else if(donateType == GuildContrType.GuildContrType_Cyanite)
        {

            int priceCryst = 0;
            foreach (var data in InfoMgr<GuildContriCountInfo>.Instance.InfoDic)
            {
                if (data.Value.count > crystalTimes && data.Value.count <= crystalTimes + 1)
                {
                    DebugUtil.Log("add times " + data.Value.count);
                    priceCryst += data.Value.conCyanite;
                }
            }
            if (crystalTimes >= InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count)
            {
                priceCryst = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo(crystalTimes - InfoMgr<GuildContriCountInfo>.Instance.InfoDic.Count + 1).guildContriCyanite + normalCrysCost;
            }
            if (priceCryst > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {
                // The shortfall, e.g. a price of 50 with 30 held gives 20, goes to the exchange
                // box, and its first delegate sends the donation.
                int valueDif = priceCryst - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite;
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(valueDif, 2,
                    delegate
                    {
                        Singleton<MiracleAllienceData>.Instance.SendContributeReq((uint)donateType, 1);
                    }, null);
                return;
            }

        }
        // One donation of the chosen type; the counts on this panel change only when UpdateInfo
        // runs again.
        Singleton<MiracleAllienceData>.Instance.SendContributeReq((uint)donateType, 1);
    }

}

/// <summary>
/// View for one donor row: msg[0] is the donor name and msg[1] the donation sentence, both built in
/// RefreshItems. The labels are looked up on the first call and cached for reuse.
/// </summary>
public class MiracleUIAllienceDonateItem : MonoBehaviour
{
    UILabel nameLab;

    UILabel infoLab;

    public void InitInfo(string[] msg)
    {
        var trans = transform;
        if (null == nameLab)
        {
            nameLab = trans.Find("Label_MemberName").GetComponent<UILabel>();
        }
        if (null == infoLab)
        {
            infoLab = trans.Find("Label_DonateContent").GetComponent<UILabel>();
        }
        nameLab.text = msg[0];
        infoLab.text = msg[1];
    }
}
