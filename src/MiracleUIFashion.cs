/*
 * Runs a fashion screen with two tabs beside a 3D preview and a charm panel: one tab lists outfits
 * with stat bonuses and activation or equip controls, the other lists the same outfits for
 * choosing the worn appearance. InitCompoment caches widgets by hierarchy path once. SetData then
 * rebuilds both lists from the FashionDress config table and the hero's owned fashionItems,
 * reusing pooled rows and item widgets. Item clicks fill the detail panels and set leftSelectId,
 * leftSelectAppearId and rightSelectAppearId, which the activate, equip and appearance request
 * senders read; selectLeft decides which tab's click rebuilds the preview model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Proto;

public class MiracleUIFashion : MonoBehaviour
{

    /// <summary>
    /// Parallel lists filled in InitCompoment with four slots each. Index i of attrDes and
    /// attrValue, and index i of every activityAttrTime*, activityAttrTimeBtn* and activityAttrTip
    /// list, refer to the same row or button slot, so one loop index addresses all of them.
    /// </summary>
    private List<UILabel> attrDes = new List<UILabel>();
    private List<UILabel> attrValue = new List<UILabel>();
    private List<UILabel> activityAttrTimeLabels = new List<UILabel>();
    private List<UILabel> activityAttrTimeBtnLabels = new List<UILabel>();
    private List<GameObject> activityAttrTimeBtns = new List<GameObject>();
    private List<GameObject> activityAttrTimeBtnBgs = new List<GameObject>();
    private List<GameObject> activityAttrTips = new List<GameObject>(); 
    private List<GameObject> charmStars = new List<GameObject>(); 

    /// <summary>
    /// Static handle set in InitCompoment; the refresh callback in ClickGoodsItem checks it before
    /// calling SetData.
    /// </summary>
    public static MiracleUIFashion Instance;

    /// <summary>
    /// Guards InitCompoment so that repeated calls, from Awake or from elsewhere, cache components
    /// and register click handlers only once.
    /// </summary>
    private bool isInit;

    private GameObject fashionBtn;
    private GameObject fashionSurfaceBtn;
    private GameObject activityBtn;
    private GameObject takeBtn;
    private GameObject closeBtn;
    /// <summary>
    /// True while the dress tab (Right01) is shown and false on the appearance tab (Right02). Only
    /// the click handler of the visible tab rebuilds the 3D model, and SetData uses this flag to
    /// decide which tab to reselect last.
    /// </summary>
    private bool selectLeft = true;


    private UILabel attrDes1;
    private UILabel attrDes2;
    private UILabel attrDes3;
    private UILabel attrDes4;

    private UILabel attrValue1;
    private UILabel attrValue2;
    private UILabel attrValue3;
    private UILabel attrValue4;


    private UILabel activityAttr;
    private UILabel activityAttrTime1;
    private UILabel activityAttrTime2;
    private UILabel activityAttrTime3;
    private UILabel activityAttrTime4;


    private GameObject activityAttrTip1;
    private GameObject activityAttrTip2;
    private GameObject activityAttrTip3;
    private GameObject activityAttrTip4;

    private UILabel activityAttrTimeBtnLabel1;
    private UILabel activityAttrTimeBtnLabel2;
    private UILabel activityAttrTimeBtnLabel3;
    private UILabel activityAttrTimeBtnLabel4;

    private GameObject activityAttrTimeBtn1;
    private GameObject activityAttrTimeBtn2;
    private GameObject activityAttrTimeBtn3;
    private GameObject activityAttrTimeBtn4;

    private GameObject activityAttrTimeBtnBg1;
    private GameObject activityAttrTimeBtnBg2;
    private GameObject activityAttrTimeBtnBg3;
    private GameObject activityAttrTimeBtnBg4;

    /// <summary>
    /// Inactive template rows under each grid. AddDressItem, AddDressSettingItem and the padding
    /// loops in SetData clone them, so they stay hidden and act only as sources.
    /// </summary>
    private GameObject leftFashionSuitBgPerfab;
    private GameObject rightFashionSuitBgPerfab;

    /// <summary>
    /// Inactive item templates inside the template rows; each pooled item widget is a clone of one
    /// of these.
    /// </summary>
    private MiracleUIFashionItem leftFashionSuitItem;
    private MiracleUIFashionItem rightFashionSuitItem;

    /// <summary>
    /// Pools that only grow. Each SetData reuses entries by position and hides any beyond the
    /// current count, so Count is the largest list ever shown, not the size of the current one.
    /// </summary>
    private List<MiracleUIFashionItem> leftFashionItems = new List<MiracleUIFashionItem>();
    private List<GameObject> leftBackgrounds = new List<GameObject>();

    private List<MiracleUIFashionItem> rightFashionItems = new List<MiracleUIFashionItem>();
    private List<GameObject> rightBackgrounds = new List<GameObject>();

    private UIScrollView leftScrollView;
    private UIScrollView rightScrollView;

    private UIGrid gridLeft;
    private UIGrid gridRight;

    private UILabel leftCharmDressName;
    private UILabel rightCharmDressName;
    private UILabel charmDressValue;

    /// <summary>
    /// Config rows (duration variants) of the outfit selected on the left, in the same order as the
    /// variant buttons. OnClickedAttBtn indexes this list by a button's position, so
    /// SetDifferentActivityAttr must fill it first.
    /// </summary>
    private List<FashionDress> itemStatus = new List<FashionDress>();

    /// <summary>
    /// Whole panels switched on and off in SetAttrStatus; they are toggled in place rather than
    /// cloned.
    /// </summary>
    private GameObject activityPrefab;
    private GameObject conditionActivityPrefab;
    private GameObject itemAactivityPrefab;

    /// <summary>
    /// Labels inside Condition03; SetAttrStatus shows the first for a permanent copy and the second
    /// for a timed copy.
    /// </summary>
    private GameObject foreverActPrefab;
    private GameObject timeLimitActPrefab;

    private UILabel leftTestClothing;
    private UILabel rightTestClothing;

    private UILabel remainTime;
    private UILabel conditionLabel;

    private GameObject appearTakeBtn;
    private UILabel appearTakeLabel;

    private MiracleUINeedItem activityNeedItem;
    /// <summary>
    /// Pooled clones of activityNeedItem for the item-cost list in SetAttrStatus, reused by
    /// position and hidden when not needed.
    /// </summary>
    public List<GameObject> needItems = new List<GameObject>();

    private GameObject fashionBtnBg;
    private GameObject fashionSurfaceBtnBg;

    private GameObject dressPage;
    private GameObject outSetPage;


    private UILabel charmLv;
    private UILabel charmLabel;
    private GameObject charmBtn;
    private GameObject charmStar1;
    private GameObject charmStar2;
    private GameObject charmStar3;
    private GameObject charmStar4;
    private GameObject CharmLvUp;
    private GameObject charmTips;

    private UILabel take;

    private UITexture texture;
    private UILabel zhanLi;

    /// <summary>
    /// Pool positions of the last clicked item on each tab, restored by the tab buttons and by
    /// SetData after a rebuild. They are positions, not ids, so if the list order changes they
    /// restore whatever item now sits at that position.
    /// </summary>
    private int leftDefault;
    private int rightDefault;

    private int leftSubDefault;
    private int rightSubDefault;


    private bool showResult;
    private float lastClicked;
    /// <summary>
    /// Caching on Awake fills every widget field before a later SetData call uses them.
    /// </summary>
    public void Awake()
    {
        InitCompoment();
    }
    /// <summary>
    /// Each FindChild path below must match the panel hierarchy exactly. FindChild returns null for
    /// a missing path, so the chained .gameObject or GetComponent call throws and initialization
    /// stops partway.
    /// </summary>
    public void InitCompoment()
    {
        if (isInit)
        {
            return;
        }
        Instance = this;
        isInit = true;
        Transform uiTransform = this.transform;

        //大按钮
        fashionBtn = uiTransform.FindChild("Right/RightBtn/Btn01").gameObject;
        fashionSurfaceBtn = uiTransform.FindChild("Right/RightBtn/Btn02").gameObject;
        fashionBtnBg = uiTransform.FindChild("Right/RightBtn/Btn01/Bright").gameObject;
        fashionSurfaceBtnBg = uiTransform.FindChild("Right/RightBtn/Btn02/Bright").gameObject;

        dressPage = uiTransform.FindChild("Right/Right01").gameObject;
        outSetPage = uiTransform.FindChild("Right/Right02").gameObject;
        //按钮
        activityBtn = uiTransform.FindChild("Right/Right01/Message01/Condition02/UI_Btn01").gameObject;
        closeBtn = uiTransform.FindChild("MainBG/RedBtn/BtnClose").gameObject;

        //左侧Prefab
        leftFashionSuitBgPerfab = uiTransform.FindChild("Right/Right01/ItemList/Grid/BG01").gameObject;
        //右侧Prefab
        rightFashionSuitBgPerfab = uiTransform.FindChild("Right/Right02/ItemList/Grid/BG01").gameObject;

        // Item behaviours are attached to the templates so that every clone made from them carries
        // one.
        leftFashionSuitItem = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFashionItem>(uiTransform.FindChild("Right/Right01/ItemList/Grid/BG01/Grid/SkinIcon01").gameObject);
        rightFashionSuitItem = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFashionItem>(uiTransform.FindChild("Right/Right02/ItemList/Grid/BG01/Grid/SkinIcon01").gameObject);

        leftScrollView = uiTransform.FindChild("Right/Right01/ItemList").GetComponent<UIScrollView>();
        rightScrollView = uiTransform.FindChild("Right/Right02/ItemList").GetComponent<UIScrollView>();

        gridLeft = uiTransform.FindChild("Right/Right01/ItemList/Grid").GetComponent<UIGrid>();
        gridRight = uiTransform.FindChild("Right/Right02/ItemList/Grid").GetComponent<UIGrid>();

        attrDes1 = uiTransform.FindChild("Right/Right01/Message/Label_Property01/Grid/Lab01").GetComponent<UILabel>();
        attrDes2 = uiTransform.FindChild("Right/Right01/Message/Label_Property01/Grid/Lab02").GetComponent<UILabel>();
        attrDes3 = uiTransform.FindChild("Right/Right01/Message/Label_Property01/Grid/Lab03").GetComponent<UILabel>();
        attrDes4 = uiTransform.FindChild("Right/Right01/Message/Label_Property01/Grid/Lab04").GetComponent<UILabel>();

        attrValue1 = uiTransform.FindChild("Right/Right01/Message/Label_Property01/Grid/Lab01/NUM").GetComponent<UILabel>();
        attrValue2 = uiTransform.FindChild("Right/Right01/Message/Label_Property01/Grid/Lab02/NUM").GetComponent<UILabel>();
        attrValue3 = uiTransform.FindChild("Right/Right01/Message/Label_Property01/Grid/Lab03/NUM").GetComponent<UILabel>();
        attrValue4 = uiTransform.FindChild("Right/Right01/Message/Label_Property01/Grid/Lab04/NUM").GetComponent<UILabel>();

        activityAttr = uiTransform.FindChild("Right/Right01/Message/Lab01").GetComponent<UILabel>();
        // Stays hidden until SetData finds at least one outfit to list.
        activityAttr.gameObject.SetActive(false);

        leftCharmDressName = uiTransform.FindChild("Right/Right01/Message/Label_FashionName").GetComponent<UILabel>();
        rightCharmDressName = uiTransform.FindChild("Right/Right02/Message/Label_FashionName").GetComponent<UILabel>();

        activityAttrTime1 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/1/Label").GetComponent<UILabel>();
        activityAttrTimeBtnLabel1 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/1/BtnNum02_Bright/Label").GetComponent<UILabel>();
        activityAttrTimeBtn1 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/1").gameObject;
        activityAttrTimeBtnBg1 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/1/BtnNum02_Bright").gameObject;
        activityAttrTip1 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/1/Tips").gameObject;

        activityAttrTime2 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/2/Label").GetComponent<UILabel>();
        activityAttrTimeBtnLabel2 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/2/BtnNum02_Bright/Label").GetComponent<UILabel>();
        activityAttrTimeBtn2 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/2").gameObject;
        activityAttrTimeBtnBg2 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/2/BtnNum02_Bright").gameObject;
        activityAttrTip2 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/2/Tips").gameObject;

        activityAttrTime3 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/3/Label").GetComponent<UILabel>();
        activityAttrTimeBtnLabel3 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/3/BtnNum02_Bright/Label").GetComponent<UILabel>();
        activityAttrTimeBtn3 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/3").gameObject;
        activityAttrTimeBtnBg3 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/3/BtnNum02_Bright").gameObject;
        activityAttrTip3 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/3/Tips").gameObject;
      

        activityAttrTime4 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/4/Label").GetComponent<UILabel>();
        activityAttrTimeBtnLabel4 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/4/BtnNum02_Bright/Label").GetComponent<UILabel>();
        activityAttrTimeBtn4 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/4").gameObject;
        activityAttrTimeBtnBg4 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/4/BtnNum02_Bright").gameObject;
        activityAttrTip4 = uiTransform.FindChild("Right/Right01/Message01/PagingBtn_Top/Grid/4/Tips").gameObject;
      

        // Condition03, Condition01 and Condition02 are alternative panels. On every path
        // SetAttrStatus sets all three: Condition03 for an owned, valid copy, Condition02 for
        // item-cost activation and Condition01 for other activation conditions.
        activityPrefab = uiTransform.FindChild("Right/Right01/Message01/Condition03").gameObject;
        activityPrefab.SetActive(false);

        conditionActivityPrefab = uiTransform.FindChild("Right/Right01/Message01/Condition01").gameObject;
        conditionLabel = uiTransform.FindChild("Right/Right01/Message01/Condition01/Label").GetComponent<UILabel>();

        itemAactivityPrefab = uiTransform.FindChild("Right/Right01/Message01/Condition02").gameObject;

        foreverActPrefab = uiTransform.FindChild("Right/Right01/Message01/Condition03/Lab02").gameObject;

        take = uiTransform.FindChild("Right/Right01/Message01/Condition03/UI_Btn01/Lab_Advance").GetComponent<UILabel>();
        takeBtn = uiTransform.FindChild("Right/Right01/Message01/Condition03/UI_Btn01").gameObject;

        timeLimitActPrefab = uiTransform.FindChild("Right/Right01/Message01/Condition03/Lab01").gameObject;

        leftTestClothing = uiTransform.FindChild("Right/Right01/Message01/Condition03/Label_null").GetComponent<UILabel>();


        appearTakeBtn = uiTransform.FindChild("Right/Right02/Message/UI_Btn01").gameObject;
        appearTakeLabel = uiTransform.FindChild("Right/Right02/Message/UI_Btn01/Lab_Advance").GetComponent<UILabel>();


        rightTestClothing = uiTransform.FindChild("Right/Right02/Message/Label_null").GetComponent<UILabel>();


        remainTime = uiTransform.FindChild("Right/Right01/Message01/Condition03/Lab01/Label1").GetComponent<UILabel>();

        // Template for required-item widgets. It is hidden further down and cloned into needItems
        // by SetAttrStatus.
        activityNeedItem = Singleton<ToolHelper>.Instance.AddComponent<MiracleUINeedItem>(uiTransform.FindChild("Right/Right01/Message01/Condition02/Grid/Item01").gameObject);



        //魅力值
        charmLv = uiTransform.FindChild("Left/Charm/CharmLv/Label_lv").GetComponent<UILabel>();
        charmLabel = uiTransform.FindChild("Left/Charm/Label/Num").GetComponent<UILabel>();
        charmBtn = uiTransform.FindChild("Left/Charm/Btn_Charm").gameObject;
        charmTips = uiTransform.FindChild("Left/Charm/Btn_Charm/Tips").gameObject;
        charmStar1 = uiTransform.FindChild("Left/Charm/CharmLv/StarDark01/StarBright01").gameObject;
        charmStar2 = uiTransform.FindChild("Left/Charm/CharmLv/StarDark02/StarBright01").gameObject;
        charmStar3 = uiTransform.FindChild("Left/Charm/CharmLv/StarDark03/StarBright01").gameObject;
        charmStar4 = uiTransform.FindChild("Left/Charm/CharmLv/StarDark04/StarBright01").gameObject;

        // Gives the charm popup its behaviour; OnClickedCharmBtn later activates it and calls its
        // SetData.
        CharmLvUp = uiTransform.FindChild("CharmLvUp").gameObject;
        Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFashionCharm>(CharmLvUp);
        //形象
        texture = uiTransform.FindChild("Left/Avatar/AvatarTexture").GetComponent<UITexture>();
        // The avatar widget shows the texture returned by Miracle3DUIModelManager.FindTexture, and
        // DragAvatar forwards drags on it to the same manager.
        texture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();

        //zhanli
        zhanLi = uiTransform.FindChild("Left/Avatar/Value_Combat").GetComponent<UILabel>();



        //魅力值星星集合
        charmStars.Add(charmStar1);
        charmStars.Add(charmStar2);
        charmStars.Add(charmStar3);
        charmStars.Add(charmStar4);

        activityNeedItem.gameObject.SetActive(false);

        activityAttrTimeLabels.Add(activityAttrTime1);
        activityAttrTimeLabels.Add(activityAttrTime2);
        activityAttrTimeLabels.Add(activityAttrTime3);
        activityAttrTimeLabels.Add(activityAttrTime4);

        activityAttrTimeBtnLabels.Add(activityAttrTimeBtnLabel1);
        activityAttrTimeBtnLabels.Add(activityAttrTimeBtnLabel2);
        activityAttrTimeBtnLabels.Add(activityAttrTimeBtnLabel3);
        activityAttrTimeBtnLabels.Add(activityAttrTimeBtnLabel4);

        activityAttrTimeBtns.Add(activityAttrTimeBtn1);
        activityAttrTimeBtns.Add(activityAttrTimeBtn2);
        activityAttrTimeBtns.Add(activityAttrTimeBtn3);
        activityAttrTimeBtns.Add(activityAttrTimeBtn4);

        activityAttrTimeBtnBgs.Add(activityAttrTimeBtnBg1);
        activityAttrTimeBtnBgs.Add(activityAttrTimeBtnBg2);
        activityAttrTimeBtnBgs.Add(activityAttrTimeBtnBg3);
        activityAttrTimeBtnBgs.Add(activityAttrTimeBtnBg4);

        activityAttrTips.Add(activityAttrTip1);
        activityAttrTips.Add(activityAttrTip2);
        activityAttrTips.Add(activityAttrTip3);
        activityAttrTips.Add(activityAttrTip4);

        // All four variant buttons start hidden; SetDifferentActivityAttr shows one per variant.
        foreach (GameObject attrBtn in activityAttrTimeBtns)
        {
            attrBtn.SetActive(false);
        }

        attrDes.Add(attrDes1);
        attrDes.Add(attrDes2);
        attrDes.Add(attrDes3);
        attrDes.Add(attrDes4);

        attrValue.Add(attrValue1);
        attrValue.Add(attrValue2);
        attrValue.Add(attrValue3);
        attrValue.Add(attrValue4);

        foreach (UILabel des in attrDes)
        {
            des.gameObject.SetActive(false);
        }
        foreach (UILabel value in attrValue)
        {
            value.gameObject.SetActive(false);
        }

        leftFashionSuitBgPerfab.gameObject.SetActive(false);
        leftFashionSuitItem.gameObject.SetActive(false);


        // A MiracleUIHorseSkinItem left on an item template would be copied into every clone, so
        // it is removed here. DestroyImmediate takes effect at once rather than at frame end, so
        // the component is gone before any Instantiate in SetData.
        if (leftFashionSuitItem.gameObject.GetComponent<MiracleUIHorseSkinItem>() != null)
        {
            DebugUtil.LogError("左侧发现不应该存在的组件");
            DestroyImmediate(leftFashionSuitItem.gameObject.GetComponent<MiracleUIHorseSkinItem>());
        }
        if (rightFashionSuitItem.gameObject.GetComponent<MiracleUIHorseSkinItem>() != null)
        {
            DebugUtil.LogError("右侧发现不应该存在的组件");
            DestroyImmediate(rightFashionSuitItem.gameObject.GetComponent<MiracleUIHorseSkinItem>());
        }

        rightFashionSuitBgPerfab.gameObject.SetActive(false);
        rightFashionSuitItem.gameObject.SetActive(false);

        // Alphabetic sorting orders rows by name. AddDressItem prefixes the names of new rows with
        // a four-digit index, so those rows appear in creation order.
        gridLeft.sorting = UIGrid.Sorting.Alphabetic;
        gridRight.sorting = UIGrid.Sorting.Alphabetic;

        // UIEventListener handlers are assigned with =, which replaces any previous handler. The
        // take and wear buttons rely on this to switch between two actions.
        UIEventListener.Get(fashionBtn).onClick = OnBtnSelectFashionClick;
        UIEventListener.Get(fashionSurfaceBtn).onClick = OnBtnSelectFashionSurfaceClick;

        UIEventListener.Get(closeBtn).onClick = OnCloseClick;
        UIEventListener.Get(texture.gameObject).onDrag = DragAvatar;

        UIEventListener.Get(charmBtn).onClick = OnClickedCharmBtn;

        UIEventListener.Get(activityBtn).onClick = OnBtnActiveClick;
        leftFashionItems.Clear();



        
    }

    public void DragAvatar(GameObject go, Vector2 v)
    {
        Miracle3DUIModelManager.Instance.OnDrag(v);
    }

    /// <summary>
    /// Opens the charm upgrade popup and asks its component to refresh its own contents.
    /// </summary>
    public void OnClickedCharmBtn(GameObject obj)
    {
        DebugUtil.Log("打开魅力界面");
        CharmLvUp.SetActive(true);
        CharmLvUp.GetComponent<MiracleUIFashionCharm>().SetData();
    }

    /// <summary>
    /// Rebuilds the whole panel from current hero data in this order: charm summary, both outfit
    /// lists, padding rows, then reselection of each tab's remembered item. The showRes argument is
    /// only stored in showResult.
    /// </summary>
    public void SetData(bool showRes = true)
    {
        showResult = showRes;
        SetCharmTips();
        FashionDressCharm charmInfo;
        // Looks up the next charm level (charmId + 1). If that row exists, the label fills text
        // 6988 with the current charmValue and the row's upgradeNeedCharm, for example 350 and
        // 500. With no next row, the one-argument text 6440 shows the value alone.
        if(InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId+1,out charmInfo))
        {
            charmLabel.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6988),Singleton<MiracleHero>.Instance.OnLineHeroRole.charmValue, charmInfo.upgradeNeedCharm);
        }
        else
        {
            charmLabel.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6440),Singleton<MiracleHero>.Instance.OnLineHeroRole.charmValue);
        }

        int charmStarCount = 0;
        // charmId 0 reads no table row, so the level shows 0 and no stars are lit; otherwise rank
        // and star count come from the current charm row.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0)
        {
            charmLv.text = "0";
        }
        else
        {
            charmLv.text = InfoMgr<FashionDressCharm>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId).rank.ToString();
            charmStarCount = InfoMgr<FashionDressCharm>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId).charmStar;
        }
        // Lights the first charmStarCount stars and hides the rest; with charmStar 3, indices 0 to
        // 2 are on and index 3 is off.
        for (int i = 0; i < charmStarCount; i++)
        {
            charmStars[i].SetActive(true);
        }
        for (int i = charmStarCount; i < charmStars.Count; i++)
        {
            charmStars[i].SetActive(false);
        }
        //所有的时装列表
        Dictionary<int, FashionDress> totalListInfo = InfoMgr<FashionDress>.Instance.InfoDic;
        //已经拥有的时装列表
        List<FashionItem> wearList = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems;
        //未激活的时装列表
        List<MiracleUIFashionItemData> unActivityFashionList = new List<MiracleUIFashionItemData>();
        //已经激活的时装列表
        List<MiracleUIFashionItemData> hasActivityFashionList = new List<MiracleUIFashionItemData>();
        //所有的时装列表
        List<MiracleUIFashionItemData> totalList = new List<MiracleUIFashionItemData>();

        // Owned outfits come first. A hero may hold several FashionItem entries with one
        // fashionid, such as a permanent and a timed copy, so the Exists check keeps only the
        // first. An outfit is skipped when its '#'-separated visibledOccuption, such as "1#3",
        // does not contain the hero's occupation as text.
        foreach (FashionItem wearItemData in wearList)
        {
            //第一次的话不进入这里
            if (totalList.Exists(one =>one.fashionDressId == wearItemData.fashionid))
            {
                continue;
            }
            //用来表示是不是在穿戴
            var needoccups = InfoMgr<FashionDress>.Instance.GetInfo((int)wearItemData.cfgId).visibledOccuption.Split('#');
            var list = needoccups.ToList();
            string occupstr = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString();
            if (!list.Contains(occupstr))
            {
                continue;
            }

            bool isEquiped = false;
            bool isAppearEquiped = false;
            // equipId and appearanceId are compared separately, so one outfit can carry both flags
            // at once.
            if (wearItemData.fashionid == Singleton<MiracleHero>.Instance.OnLineHeroRole.equipId)
            {
                isEquiped = true;
            }

            if (wearItemData.fashionid == Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId)
            {
                isAppearEquiped = true;
            }

            // canActivity is computed from the cfgId of the owned copy, not from the other
            // variants of the outfit.
            MiracleUIFashionItemData data = new MiracleUIFashionItemData
            {
                fashionDressId = wearItemData.fashionid,
                cfgId = wearItemData.cfgId,
                alreadyActivity = true,
                equiped = isEquiped,
                isAppearEquiped = isAppearEquiped,
                canActivity = IsCanActivityTestCfgId(wearItemData.cfgId),
            };
            hasActivityFashionList.Add(data);
            totalList.Add(data);
        }
        //遍历所有的时装s,如果找到，并且不存在，直接添加【删选职业】

        foreach (KeyValuePair<int, FashionDress> item in totalListInfo)
        {
            // Unowned outfits are config rows whose faionDressId matches no owned item. Several
            // rows can share a faionDressId, one per variant, so only the first row met during
            // dictionary enumeration becomes the entry. canActivity for that entry asks whether
            // any of its variants can be activated.
            if (!wearList.Exists(one => one.fashionid == item.Value.faionDressId))
            {
                if (!totalList.Exists(one => one.fashionDressId == item.Value.faionDressId))
                {
                    var needoccups = InfoMgr<FashionDress>.Instance.GetInfo(item.Value.id).visibledOccuption.Split('#');
                    var list = needoccups.ToList();
                    string occupstr = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString();
                    if (list.Contains(occupstr))
                    {
                        MiracleUIFashionItemData data = new MiracleUIFashionItemData
                        {
                            fashionDressId = (uint)item.Value.faionDressId,
                            cfgId = (uint)item.Key,
                            alreadyActivity = false,
                            equiped = false,
                            canActivity = IsCanActivityTestFashionID((uint)item.Value.faionDressId),
                        };
                        unActivityFashionList.Add(data);
                        totalList.Add(data);
                    }
                }
            } 
        }


        // Both lists sort ascending by quality and then by cfgId (see SortList). Owned outfits are
        // added before unowned ones, so in both grids owned outfits precede unowned ones.
        hasActivityFashionList.Sort(SortList);

        // Resets the pool cursors and the three-per-row counters, so the Add methods start a fresh
        // first row and reuse widgets from the front of each pool.
        leftItemIndex = 0;
        leftBGIndex = 0;
        rightBGIndex = 0;
        rightItemIndex = 0;


        leftIndex = 0;
        rightIndex = 0;
        foreach(MiracleUIFashionItemData data in hasActivityFashionList)
        {
            // Each outfit goes into both lists, so the two pools hold the same outfits in the same
            // order.
            AddDressItem(data);
            AddDressSettingItem(data);

        }

        unActivityFashionList.Sort(SortList);
        foreach (MiracleUIFashionItemData data in unActivityFashionList)
        {
            AddDressItem(data);
            AddDressSettingItem(data);
        }


        // Pads the left grid to at least three rows and activates the first three, so a short list
        // still fills the visible area. This also reactivates rows that AddDressItem hid when
        // fewer than three were used; those appear as empty rows.
        for (int i = leftBackgrounds.Count; i < 3; i++)
        {
            GameObject go = Instantiate(leftFashionSuitBgPerfab, Vector3.zero, Quaternion.identity) as GameObject;
            go.SetActive(true);
            leftBackgrounds.Add(go);
            go.transform.parent = leftFashionSuitBgPerfab.transform.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        for (int i = 0; i < 3; i++)
        {
            leftBackgrounds[i].SetActive(true);
        }

        // Reposition lays out all rows once they exist, and ResetPosition returns the scroll view
        // to its start.
        gridLeft.repositionNow = true;
        gridLeft.Reposition();
        leftScrollView.ResetPosition();

        // The right grid is padded the same way, but to five rows.
        for (int i = rightBackgrounds.Count; i < 5; i++)
        {
            GameObject go = Instantiate(rightFashionSuitBgPerfab, Vector3.zero, Quaternion.identity) as GameObject;
            go.SetActive(true);
            rightBackgrounds.Add(go);
            go.transform.parent = rightFashionSuitBgPerfab.transform.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        for (int i = 0; i < 5; i++)
        {
            rightBackgrounds[i].SetActive(true);
        }

        gridRight.repositionNow = true;
        gridRight.Reposition();

        rightScrollView.ResetPosition();
     

        // leftFashionItems never shrinks, so this returns only if no outfit has ever been listed;
        // activityAttr then stays hidden and nothing is selected.
        if(leftFashionItems.Count == 0)
        {
            return;
        }
        activityAttr.gameObject.SetActive(true);

        // The hidden tab's remembered item is clicked first; because selectLeft does not match
        // that tab, its handler updates only its own panel. The visible tab's button handler then
        // reclicks its own item, so the preview model ends up built for the visible tab.
        if (selectLeft)
        {
            rightFashionItems[rightDefault].OnClicked(null);
            OnBtnSelectFashionClick(null);
        }
        else
        {
            leftFashionItems[leftDefault].OnClicked(null);
            OnBtnSelectFashionSurfaceClick(null);
        }
        
    }


    /// <summary>
    /// Passes true to the manager when the occupation row's ShowWeaponPos is 0. The callback reads
    /// m_model from the manager and hands that model's animator to WaitAnim.
    /// </summary>
    public void Create3DModel(int selectID)
    {
        var occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        Miracle3DUIModelManager.Instance.Create3DModelCharmDress(selectID, occInfo.ShowWeaponPos == 0, () =>
        {
            var roleCom = Miracle3DUIModelManager.Instance.m_model.GetComponent<MiracleCharacterCustomization>();
            WaitAnim(roleCom.animator);
        });
        texture.gameObject.SetActive(true);
    }

    /// <summary>
    /// Plays the named base-layer state and sets two animator parameters; HasWing is true when the
    /// hero has any WingInfo entry. The state and parameter names have to exist in the model's
    /// controller.
    /// </summary>
    public void WaitAnim(Animator animator)
    {
        animator.Play("Base Layer.UnChooseIdel");
        animator.SetBool("Choose", true);
        animator.SetBool("HasWing", Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count > 0);
    }


    /// <summary>
    /// Unity's object truth test skips the update when charmTips is missing or destroyed.
    /// </summary>
    public void SetCharmTips()
    {
        if (charmTips)
        {
            charmTips.SetActive(CheckCharmUpgrade());
        }
    }

    /// <summary>
    /// Returns true only when all three hold: a next charm level exists, every "id#count" entry of
    /// its '|'-separated upgradeNeed is covered by the backpack, and charmValue reaches
    /// upgradeNeedCharm. For example, "2001#5|2002#1" with four of item 2001 returns false. A null
    /// or empty upgradeNeed skips the item check.
    /// </summary>
    public static bool CheckCharmUpgrade()
    {
        FashionDressCharm charmInfo;
        if(!InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmInfo))
        {
            return false;
        }

        if (charmInfo.upgradeNeed != null && charmInfo.upgradeNeed != "")
        {
            var upgradeNeeds = charmInfo.upgradeNeed.Split('|');
            foreach (string s in upgradeNeeds)
            {
                var ss = s.Split('#');
                int id = Convert.ToInt32(ss[0]);
                int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id);
                if (Convert.ToInt32(ss[1]) > count)
                {
                    return false;
                }
            }
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmValue < charmInfo.upgradeNeedCharm)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// An unknown cfg returns false. activityType 1 means argv lists '|'-separated "id#count"
    /// costs, and every one must be covered by the backpack. Any other type reads argv as
    /// '#'-separated and handles only a first field of 1, as a minimum hero level: "1#30" passes at
    /// level 30 and fails at 29. Any other first field returns false.
    /// </summary>
    static public bool IsCanActivityTestCfgId(uint cfg)
    {
        FashionDress itemInfo;
        if (InfoMgr<FashionDress>.Instance.InfoDic.TryGetValue((int)cfg, out itemInfo))
        {
            //有条件的
            if (itemInfo.activityType == 1)
            {
                var s = itemInfo.argv.Split('|');
                foreach (string item in s)
                {
                    var ss = item.Split('#');
                    int id = Convert.ToInt32(ss[0]);
                    int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id);
                    if (Convert.ToInt32(ss[1]) > count)
                    {
                        return false;
                    }
                }
                return true;
            }
            var arr = itemInfo.argv.Split('#');
            int result = Convert.ToInt32(arr[0]);
            if (result == 1)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < Convert.ToInt32(arr[1]))
                {
                    return false;
                }
                return true;
            }
        }
        return false;
    }  
    /// <summary>
    /// True if any config row with this faionDressId passes IsCanActivityTestCfgId. Unowned list
    /// entries use this because their cfgId is only one of several variants.
    /// </summary>
    static public bool IsCanActivityTestFashionID(uint fashionId)
    {
        foreach (KeyValuePair<int, FashionDress> item in InfoMgr<FashionDress>.Instance.InfoDic)
        {
            if (item.Value.faionDressId == fashionId)
            {
                if (IsCanActivityTestCfgId((uint)item.Key))
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// True when the hero lacks the kind of copy a row needs: for a dressType 1 row, a copy with
    /// expireTime 0; for any other row, any copy of that outfit at all.
    /// </summary>
    static public bool IsNotActivity(uint cfgId)
    {
        FashionDress itemInfo = InfoMgr<FashionDress>.Instance.GetInfo((int)cfgId);

        if (itemInfo.dressType == 1)
        {
            FashionItem foreverItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Find(delegate (FashionItem item)
        {
            return item.fashionid == itemInfo.faionDressId && item.expireTime == 0;
        });
            if (foreverItem == null)
            {
                return true;
            }
        }
        else
        {
            FashionItem anyItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Find(delegate (FashionItem item)
        {
            return item.fashionid == itemInfo.faionDressId;
        });
            if (anyItem == null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first item id in an activityType 1 cost list that the backpack cannot cover;
    /// "2001#1|2002#3" while holding one and two returns 2002. Returns 0 when every cost is met,
    /// the row is unknown, or the row uses another activity type; OnBtnActiveClick treats 0 as
    /// nothing to show.
    /// </summary>
    static public int GetNeedItemID(uint cfg)
    {
        FashionDress itemInfo;
        if (InfoMgr<FashionDress>.Instance.InfoDic.TryGetValue((int)cfg, out itemInfo))
        {
            //有条件的
            if (itemInfo.activityType == 1)
            {
                var s = itemInfo.argv.Split('|');
                foreach (string item in s)
                {
                    var ss = item.Split('#');
                    int id = Convert.ToInt32(ss[0]);
                    int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id);
                    if (Convert.ToInt32(ss[1]) > count)
                    {
                        return id;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Comparator for List.Sort. Lower quality sorts first, so quality 2 precedes 3; equal quality
    /// falls back to the lower cfgId, so 101 precedes 105. Config is looked up on every comparison,
    /// so both cfgIds must exist in the table.
    /// </summary>
    public int SortList(MiracleUIFashionItemData one, MiracleUIFashionItemData two)
    {
        int oneValue = InfoMgr<FashionDress>.Instance.GetInfo((int)one.cfgId).quality;
        int twoValue = InfoMgr<FashionDress>.Instance.GetInfo((int)two.cfgId).quality;


        //倒序

        if (oneValue > twoValue)
        {
            return 1;
        }
        if (oneValue < twoValue)
        {
            return -1;
        }

        if (one.cfgId > two.cfgId)
        {
            return 1;
        }
        if (one.cfgId < two.cfgId)
        {
            return -1;
        }


        return 0;
    }

    /// <summary>
    /// Layout cursors for AddDressItem. leftIndex counts items in the current row (0 to 2),
    /// leftGrid is that row's inner grid, and leftBGIndex and leftItemIndex are the next pool
    /// positions for rows and items. The right-hand set serves AddDressSettingItem.
    /// </summary>
    int leftIndex;
    Transform leftGrid;
    int leftBGIndex;
    int leftItemIndex;

    int rightIndex;
    Transform rightGrid;
    int rightBGIndex;
    int rightItemIndex;

    /// <summary>
    /// Places one outfit in the left list, three per row. With seven outfits, new rows start at
    /// items 1, 4 and 7, so leftBGIndex ends at 3 and the last row holds one item.
    /// </summary>
    public void AddDressItem(MiracleUIFashionItemData data)
    {
        // A row is opened when the previous one is full. A pooled row is reused by position, or a
        // clone is added whose name gets a "D4" prefix, so row 12 becomes "0012" followed by the
        // template name.
        if (leftIndex == 0)
        {
            GameObject goBg;
            if (leftBGIndex < leftBackgrounds.Count)
            {
                goBg = leftBackgrounds[leftBGIndex];
            }
            else
            {
                goBg = Instantiate(leftFashionSuitBgPerfab, Vector3.zero, Quaternion.identity) as GameObject;
                leftBackgrounds.Add(goBg);
                goBg.name = leftBGIndex.ToString("D4") + goBg.name;
            }

            // Hides every pooled row after the one being filled; rows left over from a longer
            // earlier list stay hidden unless later calls reuse them.
            for (int i = leftBGIndex + 1; i < leftBackgrounds.Count;i++)
            {
                leftBackgrounds[i].SetActive(false);
            }
            leftBGIndex++;
            goBg.SetActive(true);
            // Reparents the row under the template's grid and resets rotation and scale so it
            // matches the template's layout.
            goBg.transform.parent = leftFashionSuitBgPerfab.transform.parent;
            goBg.transform.localPosition = Vector3.zero;
            goBg.transform.localEulerAngles = Vector3.zero;
            goBg.transform.localScale = Vector3.one;
            // Items go into this row's inner Grid, which is switched to custom sorting instead of
            // sorting by name.
            leftGrid = goBg.transform.FindChild("Grid");
            leftGrid.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Custom;
        }

        GameObject go;
        MiracleUIFashionItem item;
        // Reuses a pooled item widget by position or clones the template; a clone joins the pool
        // permanently.
        if (leftItemIndex < leftFashionItems.Count)
        {
            go = leftFashionItems[leftItemIndex].gameObject;
            item = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFashionItem>(go);


        }
        else
        {
            go = Instantiate(leftFashionSuitItem.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
            item = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFashionItem>(go);
            leftFashionItems.Add(item);
        }
        // Hides every pooled item after the current one, so leftovers from a longer earlier list
        // stay off.
        for (int i = leftItemIndex + 1; i < leftFashionItems.Count; i++)
        {
            leftFashionItems[i].gameObject.SetActive(false);
        }
        leftItemIndex++;
        // Reparenting is needed even for reused widgets, which may still sit in a different row
        // from an earlier rebuild.
        go.transform.parent = leftGrid;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
        leftGrid.GetComponent<UIGrid>().repositionNow = true;
        leftGrid.GetComponent<UIGrid>().Reposition();

        // Binds the outfit data to the widget and registers OnClickedItemLeft as its click
        // callback.
        item.SetAttrData(data, OnClickedItemLeft);

        leftIndex++;
        // Wraps to 0 after the third item so that the next call opens a new row.
        if (leftIndex == 3)
        {
            leftIndex = 0;
        }
    }

    /// <summary>
    /// Uses the same pooling and three-per-row layout as AddDressItem, for the appearance list;
    /// widgets are bound with SetApearData and OnClickedItemRight.
    /// </summary>
    public void AddDressSettingItem(MiracleUIFashionItemData data)
    {
        if (rightIndex == 0)
        {
            GameObject goBg;
            if (rightBGIndex < rightBackgrounds.Count)
            {
                goBg = rightBackgrounds[rightBGIndex];
            }
            else
            {
                goBg = Instantiate(rightFashionSuitBgPerfab, Vector3.zero, Quaternion.identity) as GameObject;
                rightBackgrounds.Add(goBg);
                goBg.name = rightBGIndex.ToString("D4") + goBg.name;
            }

            for (int i = rightBGIndex + 1; i < rightBackgrounds.Count; i++)
            {
                rightBackgrounds[i].SetActive(false);
            }
            rightBGIndex++;
            goBg.SetActive(true);
            goBg.transform.parent = rightFashionSuitBgPerfab.transform.parent;
            goBg.transform.localPosition = Vector3.zero;
            goBg.transform.localEulerAngles = Vector3.zero;
            goBg.transform.localScale = Vector3.one;
            rightGrid = goBg.transform.FindChild("Grid");
            rightGrid.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Custom;
        }

        GameObject go;
        MiracleUIFashionItem item;
        if (rightItemIndex < rightFashionItems.Count)
        {
            go = rightFashionItems[rightItemIndex].gameObject;
            item = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFashionItem>(go);


        }
        else
        {
            go = Instantiate(rightFashionSuitItem.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
            item = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFashionItem>(go);
            rightFashionItems.Add(item);
        }
        for (int i = rightItemIndex + 1; i < rightFashionItems.Count; i++)
        {
            rightFashionItems[i].gameObject.SetActive(false);
        }
        rightItemIndex++;

        go.transform.parent = rightGrid;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
        rightGrid.GetComponent<UIGrid>().repositionNow = true;
        rightGrid.GetComponent<UIGrid>().Reposition();

        item.SetApearData(data, OnClickedItemRight);

        rightIndex++;
        if (rightIndex == 3)
        {
            rightIndex = 0;
        }
    }

    /// <summary>
    /// Shows the config row's mark in the combat value label; appending "" turns the number into
    /// text.
    /// </summary>
    public void SetPoint (int cfgId)
    {
        zhanLi.text = InfoMgr<FashionDress>.Instance.GetInfo(cfgId).mark + "";
    }


    /// <summary>
    /// Selection state read by the request senders. leftSelectId is the config id of the chosen
    /// variant, set in SetAttrStatus, and goes into the activate request. leftSelectAppearId and
    /// rightSelectAppearId are fashion ids and go into the equip and appearance requests.
    /// </summary>
    public uint leftSelectId;
    public uint leftSelectAppearId;
    public uint rightSelectAppearId;
    /// <summary>
    /// Handles a click on a dress-tab item. It records the fashion id and rebuilds the model only
    /// when this tab is visible. It then fills the combat value, attributes, name and ownership
    /// colour, and finally builds the variant buttons.
    /// </summary>
    public void OnClickedItemLeft(MiracleUIFashionItemData clickedData)
    {
        leftSelectAppearId = clickedData.fashionDressId;
        if(selectLeft)
        {
            Create3DModel((int)clickedData.fashionDressId);
        }
        

        SetPoint((int)clickedData.cfgId);

        // Stores the clicked item's pool position in leftDefault and clears the selection mark on
        // every pooled item.
        for (int i = 0; i < leftFashionItems.Count; i++)
        {
            if (leftFashionItems[i].cacheData.fashionDressId == clickedData.fashionDressId)
            {
                leftDefault = i;
            }
            leftFashionItems[i].SelectItem(false);
        }

        List<string> strs = new List<string>();
        List<string> values = new List<string>();
        // Collects up to four attribute slots in order, skipping any slot whose attrType is 0 or
        // less. Each description comes from surface text id attrType + 1000, so type 3 reads 1003;
        // each value comes from ToolHelper.GetAttrTypeValue.
        if (InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType1>0)
        {
            string desc = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType1 + 1000);
            string value = Singleton<ToolHelper>.Instance.GetAttrTypeValue(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType1, InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrValue1);
            strs.Add(desc);
            values.Add(value);
        }
        if (InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType2>0)
        {
            string desc = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType2 + 1000);
            string value = Singleton<ToolHelper>.Instance.GetAttrTypeValue(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType2, InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrValue2);
            strs.Add(desc);
            values.Add(value);
        }
        if (InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType3>0)
        {

            string desc = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType3 + 1000);
            string value = Singleton<ToolHelper>.Instance.GetAttrTypeValue(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType3, InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrValue3);
            strs.Add(desc);
            values.Add(value);
        }
        if (InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType4>0)
        {

            string desc = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType4 + 1000);
            string value = Singleton<ToolHelper>.Instance.GetAttrTypeValue(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrType4, InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).attrValue4);
            strs.Add(desc);
            values.Add(value);
        }
        // Filled slots are packed to the front. If only slots 1 and 3 have a type, labels 0 and 1
        // show them and labels 2 and 3 are hidden.
        for (int i = 0; i < strs.Count; i++)
        {
            attrDes[i].gameObject.SetActive(true);
            attrDes[i].text = strs[i];
            attrValue[i].gameObject.SetActive(true);
            attrValue[i].text = values[i];
        }
        for (int i = strs.Count; i < attrDes.Count; i++)
        {
            attrDes[i].gameObject.SetActive(false);
            attrValue[i].gameObject.SetActive(false);
        }
        int name = InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).nameId;
        leftCharmDressName.text = Singleton<MiracleLanguageManager>.Instance.GetText(name);

        leftCharmDressName.color = Singleton<ToolHelper>.Instance.GetRGBColor(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).quality);

        // Green when the hero owns any copy of this outfit, timed or permanent, and gray
        // otherwise.
        FashionItem ownedItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Find(delegate (FashionItem item)
        {
            return item.fashionid == clickedData.fashionDressId;
        });
        //这个fashionId为装备描述的ID
        if(ownedItem != null)
        {
            activityAttr.color = Color.green;
        }
        else
        {
            activityAttr.color = Color.gray;
        }
        activityAttr.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6995),InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).activityAttr);
        // Rebuilds the variant buttons and ends by selecting the first one, which sets
        // leftSelectId.
        SetDifferentActivityAttr(clickedData.fashionDressId, clickedData.cfgId);
    }

    /// <summary>
    /// Handles a click on an appearance-tab item. It records rightSelectAppearId, rebuilds the
    /// model only on this tab, stores rightDefault and updates the wear button.
    /// </summary>
    public void OnClickedItemRight(MiracleUIFashionItemData clickedData)
    {
        rightSelectAppearId = clickedData.fashionDressId;
        if (!selectLeft)
        {
            Create3DModel((int)clickedData.fashionDressId);
        }
        foreach(MiracleUIFashionItem item in rightFashionItems)
        {
            item.SelectItem(false);
        }
        //这个fashionId为装备描述的ID

        for (int i = 0; i < rightFashionItems.Count; i++)
        {
            if (rightFashionItems[i].cacheData.fashionDressId == clickedData.fashionDressId)
            {
                rightDefault = i;
            }
        }

        int name = InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).nameId;
        rightCharmDressName.text = Singleton<MiracleLanguageManager>.Instance.GetText(name);
        rightCharmDressName.color = Singleton<ToolHelper>.Instance.GetRGBColor(InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).quality);

        // Wearing is checked against usedOccuption, which is separate from the visibledOccuption
        // that decided listing. An outfit can therefore be listed but not wearable; in that case
        // the notice label shows and the button hides.
        string occup = InfoMgr<FashionDress>.Instance.GetInfo((int)clickedData.cfgId).usedOccuption;
        string[] occups = occup.Split('#');

        bool istrue = false;
        foreach (string s in occups)
        {
            if (s == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString())
            {
                istrue = true;
                break;
            }
        }
        if (istrue)
        {
            rightTestClothing.gameObject.SetActive(false);

            // If the outfit is owned and not worn as appearance, the button wears it. If it is
            // worn, the button takes it off by sending 0. If it is not owned, the button is
            // hidden.
            if (!clickedData.isAppearEquiped && clickedData.alreadyActivity)
            {
                appearTakeBtn.SetActive(true);
                UIEventListener.Get(appearTakeBtn).onClick = OnClickedAppearClothing;
                appearTakeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6996);

            }
            else if (clickedData.isAppearEquiped)
            {
                appearTakeBtn.SetActive(true);
                UIEventListener.Get(appearTakeBtn).onClick = OnClickedAppearDisClothing;
                appearTakeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6997);
            }
            else
            {
                appearTakeBtn.SetActive(false);
            }
        }
        else
        {
            rightTestClothing.gameObject.SetActive(true);

            appearTakeBtn.SetActive(false);
        }
    }
    /// <summary>
    /// Collects every config row sharing this fashion id and sorts them with ActivitySort, so timed
    /// variants run from shortest to longest and permanent ones come last. The list is then trimmed
    /// by what the hero owns.
    /// </summary>
    public void SetDifferentActivityAttr(uint fashionId, uint cfgId)
    {
        itemStatus.Clear();
        Dictionary<int, FashionDress> totalListInfo = InfoMgr<FashionDress>.Instance.InfoDic;
        foreach (KeyValuePair<int, FashionDress> keyPair in totalListInfo)
        {
            if (keyPair.Value.faionDressId == fashionId)
            {
                itemStatus.Add(keyPair.Value);
            }
        }
        itemStatus.Sort(ActivitySort);

        // Owning a permanent copy leaves only the last row after sorting, so [168h, 720h,
        // permanent] becomes [permanent].
        FashionItem itemStatus1 = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Find(delegate (FashionItem item) { return item.fashionid == fashionId && item.expireTime == 0; });
      
        bool isNeedChangeItemStatus = false;
        if (itemStatus1 != null)
        {
            FashionDress f = itemStatus[itemStatus.Count - 1];
            itemStatus.Clear();
            itemStatus.Add(f);
        }
        else
        {
            // Owning only a timed copy keeps the first, shortest row as one representative and
            // drops the other dressType 2 rows, so [168h, 720h, permanent] becomes [168h,
            // permanent]. isNeedChangeItemStatus then labels that slot with text 6992 instead of a
            // duration.
            FashionItem timedItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Find(delegate (FashionItem item) { return item.fashionid == fashionId && item.expireTime != 0; });

            if (timedItem != null)
            {
                FashionDress f = itemStatus[0]; 
                itemStatus.RemoveAll((FashionDress item) => { return item.dressType == 2; });
                itemStatus.Add(f);
                itemStatus.Sort(ActivitySort);
                isNeedChangeItemStatus = true;
            }
        }

        int i;
        // Shows one button slot per remaining variant, out of four slots. The click handler is
        // reassigned on each pass, replacing the previous one.
        for (i = 0; i < itemStatus.Count;i++)
        {
            activityAttrTimeBtns[i].SetActive(true);
            UIEventListener.Get(activityAttrTimeBtns[i]).onClick = OnClickedAttBtn;
            if (itemStatus[i].dressType == 1)
            {
                activityAttrTimeLabels[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6991);
                activityAttrTimeBtnLabels[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6991);
            }
            else
            {
                if (isNeedChangeItemStatus)
                {
                    activityAttrTimeLabels[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6992);
                    activityAttrTimeBtnLabels[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6992);
                }
                else
                {
                    // Divides dressTypeTime by 24 and appends text 6932, the same suffix
                    // SetAttrStatus puts after a day count; 168 shows as 7 and 36 as 1.5.
                    float f = (InfoMgr<FashionDress>.Instance.GetInfo(itemStatus[i].id)).dressTypeTime / 24f;
                    activityAttrTimeLabels[i].text = f.ToString() + Singleton<MiracleLanguageManager>.Instance.GetText(6932);
                    activityAttrTimeBtnLabels[i].text = f.ToString() + Singleton<MiracleLanguageManager>.Instance.GetText(6932);
                }
            }
            // A slot's tip shows when no permanent copy is owned and the variant's activation
            // condition is met. For a timed variant it also requires that no timed copy is owned.
            activityAttrTips[i].SetActive(false);
            // The delegate reads itemStatus[i] with this iteration's i because Find runs
            // immediately.
            FashionItem foreverItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Find(delegate (FashionItem item) { return item.fashionid == itemStatus[i].faionDressId &&item.expireTime == 0; });
            if (foreverItem == null && IsCanActivityTestCfgId((uint)itemStatus[i].id))
            {
                if (itemStatus[i].dressType == 1)
                {
                    activityAttrTips[i].SetActive(true);
                } 
                else if (itemStatus[i].dressType == 2 && Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems != null)
                {
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Exists((FashionItem item) => { return item.fashionid == itemStatus[i].faionDressId && item.expireTime != 0; }))
                    {
                        activityAttrTips[i].SetActive(true);
                    }
                }
            }
        }

        // Hides the slots beyond the variant count; after the loop, i holds that count.
        for (int j = i; j < activityAttrTimeBtns.Count; j++)
        {
            activityAttrTimeBtns[j].SetActive(false);
        }
        
        activityAttrTimeBtns[0].transform.parent.gameObject.GetComponent<UIGrid>().Reposition();

        // Selects the first slot, which runs SetAttrStatus; itemStatus needs at least one row
        // here.
        OnClickedAttBtn(activityAttrTimeBtns[0]);
    }
    /// <summary>
    /// Comparator that places dressType 1 rows after all others and orders the rest by
    /// dressTypeTime ascending, so 168 precedes 720. When a has dressType 1 it is reported as
    /// greater without looking at b.
    /// </summary>
    public int ActivitySort(FashionDress a, FashionDress b)
    {
        if (a.dressType == 1)
        {
            return 1;
        }
        if (b.dressType == 1)
        {
            return -1;
        }
        int oneValue = InfoMgr<FashionDress>.Instance.GetInfo((int)a.id).dressTypeTime;
        int twoValue = InfoMgr<FashionDress>.Instance.GetInfo((int)b.id).dressTypeTime;

        if (oneValue > twoValue)
        {

            return 1;
        }
        if (oneValue < twoValue)
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Turns this slot's UIToggle on, highlights only its background, and shows the status of the
    /// matching row. The button's position in activityAttrTimeBtns is its index into itemStatus.
    /// </summary>
    public void OnClickedAttBtn(GameObject obj)
    {
        obj.GetComponent<UIToggle>().Set(true, true);
        int index = activityAttrTimeBtns.IndexOf(obj);
        FashionDress itemData = itemStatus[index];

        foreach (GameObject btnBg in activityAttrTimeBtnBgs)
        {
            btnBg.SetActive(false);
        }
        activityAttrTimeBtnBgs[index].SetActive(true);

        SetAttrStatus(itemData);
    }

    /// <summary>
    /// Fills the lower dress panel for one variant and sets leftSelectId to its config id. An owned
    /// permanent variant, or an owned timed variant that has not expired, shows the owned panel and
    /// returns. Everything else, including an expired timed copy, falls through to the
    /// activation-condition block.
    /// </summary>
    public void SetAttrStatus(FashionDress dressData)
    {
        //myhero类里的onlineHeroRole里的fashionItems列表
        List<FashionItem> wearList = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems;
        bool isTrue = false;

        leftSelectId = (uint)dressData.id;
        // Ownership must match the variant kind: a permanent variant needs a copy with expireTime
        // 0, and a timed variant needs a copy with a nonzero expireTime.
        if (dressData.dressType == 1)
        {
           
            if (wearList.Exists(one => one.fashionid == dressData.faionDressId && one.expireTime == 0))
            {            
                isTrue = true;
            }
        }
        else
        {
            if (wearList.Exists(one => one.fashionid == dressData.faionDressId && one.expireTime != 0))
            {
                isTrue = true;
            }
        }

        // For an owned variant the take button equips the outfit if it is not the current equipId
        // and unequips it otherwise; swapping the handler works because onClick is replaced, not
        // added to.
        if (isTrue)
        {
            //不等于已点击的衣服时装就改成已装备
            if (dressData.faionDressId != Singleton<MiracleHero>.Instance.OnLineHeroRole.equipId)
            {
                UIEventListener.Get(takeBtn).onClick = OnClickedTakeBtn;
                take.text = Singleton<MiracleLanguageManager>.Instance.GetText(6996);
            }
            else
            {
                UIEventListener.Get(takeBtn).onClick = OnBtnDisTakeClick;
                take.text = Singleton<MiracleLanguageManager>.Instance.GetText(6997);
            }

            if (dressData.dressType == 1)
            {
                activityPrefab.SetActive(true);
                conditionActivityPrefab.SetActive(false);
                itemAactivityPrefab.SetActive(false);

                foreverActPrefab.gameObject.SetActive(true);
                timeLimitActPrefab.gameObject.SetActive(false);

                string occup = InfoMgr<FashionDress>.Instance.GetInfo(dressData.id).usedOccuption;
                string[] occups = occup.Split('#');

                // Hides equip and shows the notice when the hero's occupation is not in
                // usedOccuption.
                bool istrue = false;
                foreach (string s in occups)
                {
                    if (s == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString())
                    {
                        istrue = true;
                        break;
                    }
                }

                if (istrue)
                {
                    leftTestClothing.gameObject.SetActive(false);

                    takeBtn.SetActive(true);
                }
                else
                {
                    leftTestClothing.gameObject.SetActive(true);
                    takeBtn.SetActive(false);
                }

                return;
            }
            //限时
            FashionItem itemStatus = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Find(delegate (FashionItem item)
            {
                return (int)item.fashionid == dressData.faionDressId;
            });
            // The local itemStatus above is a FashionItem that hides the field of the same name;
            // Find took the first owned copy of the outfit, whatever its expireTime. That
            // expireTime is read as seconds after this fixed base instant. timeCut is server time
            // minus expiry, so a negative value means the copy has not expired.
            DateTime minDateTime = new DateTime(1970, 1, 1, 8,0,0,DateTimeKind.Utc);//服务器UTC时间
            int timeCut = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - minDateTime.AddSeconds(itemStatus.expireTime)).TotalSeconds;
            if (timeCut < 0)
            {
                activityPrefab.SetActive(true);
                conditionActivityPrefab.SetActive(false);
                itemAactivityPrefab.SetActive(false);

                foreverActPrefab.gameObject.SetActive(false);
                timeLimitActPrefab.gameObject.SetActive(true);

                string occup = InfoMgr<FashionDress>.Instance.GetInfo(dressData.id).usedOccuption;
                string[] occups = occup.Split('#');

                bool istrue = false;
                foreach (string s in occups)
                {
                    if (s == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString())
                    {
                        istrue = true;
                        break;
                    }
                }

                if (istrue)
                {
                    leftTestClothing.gameObject.SetActive(false);

                    takeBtn.SetActive(true);
                }
                else
                {
                    leftTestClothing.gameObject.SetActive(true);
                    takeBtn.SetActive(false);
                }

             
                DateTime newTime = minDateTime.AddSeconds(itemStatus.expireTime);
               
                // The remaining span is shown as days, hours and minutes, with seconds dropped;
                // 90061 seconds left gives 1, 1 and 1.
                TimeSpan ts = newTime.Subtract(Singleton<MiracleTime>.Instance.GetServerDateTime());
               
                //默认展现出来的时间是0天XX时XX分

                remainTime.text = ts.Days.ToString() + Singleton<MiracleLanguageManager>.Instance.GetText(6932) + ts.Hours.ToString() + Singleton<MiracleLanguageManager>.Instance.GetText(6933) + ts.Minutes.ToString() + Singleton<MiracleLanguageManager>.Instance.GetText(6934);
                return;
            }
            // For an expired timed copy, hides equip and continues to the activation conditions
            // below.
            takeBtn.SetActive(false);
        }

        {

            // The surrounding braced block runs whenever the method has not returned above, which
            // covers variants that are not owned and variants whose owned copy has expired.
            if (dressData.activityType == 1)
            {
                activityPrefab.SetActive(false);
                conditionActivityPrefab.SetActive(false);
                itemAactivityPrefab.SetActive(true);

                // Item-cost activation builds one need widget per "id#count" entry, pooled in
                // needItems. All widgets are hidden first, so leftovers from a longer earlier list
                // stay off.
                var s = dressData.argv.Split('|');

                int index = 0;
                //先全部隐藏，再从复用的开始
                foreach (GameObject tempOb in needItems)
                {
                    tempOb.SetActive(false);
                }
                foreach (string item in s)
                {
                    var ss = item.Split('#');

                    GameObject ob;
                    if (index < needItems.Count)
                    {
                        ob = needItems[index];
                    }
                    else
                    {
                        ob = Instantiate(activityNeedItem.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                        needItems.Add(ob);
                    }
                    index++;
                    ob.SetActive(true);
                    ob.transform.parent = activityNeedItem.transform.parent;
                    ob.transform.localPosition = Vector3.zero;
                    ob.transform.localEulerAngles = Vector3.zero;
                    ob.transform.localScale = Vector3.one;

                    // Each widget is initialised, then given the item's icon, the needed count,
                    // ClickGoodsItem as its click callback and a background colour from
                    // ItemInfo.color.
                    MiracleUINeedItem need = ob.GetComponent<MiracleUINeedItem>();
                    need.Init();

                    int id = Convert.ToInt32(ss[0]);
                    
                    
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
                    need.SetIconSprite(info);
                    need.SetNeedAndId(Convert.ToInt32(ss[1]), id);

                    need.SetCall(ClickGoodsItem);
                    need.SetBgColor(info.color);
                    need.gameObject.SetActive(true);
                }
                // The grid is enabled and repositioned once all widgets are placed, so they are
                // laid out together.
                activityNeedItem.transform.parent.GetComponent<UIGrid>().enabled = true;
                activityNeedItem.transform.parent.GetComponent<UIGrid>().repositionNow = true;
                activityNeedItem.transform.parent.GetComponent<UIGrid>().Reposition();
                return;
            }
            //等级
            activityPrefab.SetActive(false);
            conditionActivityPrefab.SetActive(true);
            itemAactivityPrefab.SetActive(false);


            // For other activation types, argv fields after the first fill the placeholders of
            // text conditionDes. "1#30" passes 30 as {0}; a three-field argv passes its second and
            // third fields.
            int desc = dressData.conditionDes;
            var s1 = dressData.argv.Split('#');
            if (s1.Length == 2)//说明不含有最后一项，也就是*
            {
                string str = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(desc), s1[1]);
                conditionLabel.text = str;
            }
            else
            {
                string str = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(desc), s1[1], s1[2]);
                conditionLabel.text = str;
            }



        }
    }

    /// <summary>
    /// Closes any open item box and opens the source box for the needed item. Its callback re-runs
    /// SetData; Unity's overloaded == makes a destroyed panel compare equal to null, so the refresh
    /// is skipped once the panel is gone.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        MiracleUIManager.Instance.CloseItemBox();
        ItemInfo config = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(config, MiracleEnumType.UIType.UIFashion, delegate
        {
            if (Instance != null)
            {
                SetData();
            }
        }, true);
    }


    /// <summary>
    /// Closes the panel and destroys the preview model. If a player info panel is returned, it is
    /// asked to show its role details again.
    /// </summary>
    public void OnCloseClick(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIFashion);
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        MiracleUIPlayerInfo playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
        if (playerInfo != null)
        {
            playerInfo.ShowRoleDetail();
        }
    }

    /// <summary>
    /// Switches to the dress tab and reclicks the remembered left item; SetData must already have
    /// filled leftFashionItems up to position leftDefault.
    /// </summary>
    public void OnBtnSelectFashionClick(GameObject go)
    {
        selectLeft = true;
        dressPage.SetActive(true);
        fashionBtnBg.SetActive(true);
        outSetPage.SetActive(false);
        fashionSurfaceBtnBg.SetActive(false);
        leftFashionItems[leftDefault].OnClicked(null);
    }

    /// <summary>
    /// Switches to the appearance tab and reclicks the remembered right item, under the same
    /// precondition on rightFashionItems.
    /// </summary>
    public void OnBtnSelectFashionSurfaceClick(GameObject go)
    {
        selectLeft = false;
        dressPage.SetActive(false);
        fashionBtnBg.SetActive(false);
        outSetPage.SetActive(true);
        fashionSurfaceBtnBg.SetActive(true);
        rightFashionItems[rightDefault].OnClicked(null);
    }

    /// <summary>
    /// Sends the activation request when the selected variant's conditions hold; otherwise it opens
    /// the source box of the first missing item. A failed level condition yields no item id, so
    /// that case only logs.
    /// </summary>
    public void OnBtnActiveClick(GameObject go)
    {
        DebugUtil.Log("激活按钮被按下" + leftSelectId);

        if (IsCanActivityTestCfgId(leftSelectId))
        {
            SendNetReq();
        }
        else
        {
            DebugUtil.Log("弹出物体提示信息");

            int needId = GetNeedItemID(leftSelectId);
            if (needId == 0)
            {
                DebugUtil.LogError("没有找到需要的item id" + leftSelectId);
                return;
            }
            ClickGoodsItem(0, needId);


        }
    }
    /// <summary>
    /// Serialises the request with leftSelectId, the config id of the selected variant, under
    /// message id 9200, and sends it.
    /// </summary>
    public void SendNetReq()
    {

        DebugUtil.Log("发送激活消息,收到数据刷新整体界面。调用SetData");

        CmdFashionActiveReq netMsg = new CmdFashionActiveReq();
        //点击的时装
        netMsg.id = leftSelectId;
        byte[] bytes = BaseMessage.Instance.GetData<Proto.CmdFashionActiveReq>(netMsg, 9200);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// Equips by fashion id, using leftSelectAppearId from the last left item click, rather than by
    /// the variant's config id.
    /// </summary>
    public void OnClickedTakeBtn(GameObject go)
    {
        DebugUtil.Log("装备按钮被按下" + leftSelectId);

        CmdFashionEquipReq netMsg = new CmdFashionEquipReq();

        netMsg.fashionId = leftSelectAppearId;
        byte[] bytes = BaseMessage.Instance.GetData<Proto.CmdFashionEquipReq>(netMsg, 9206);
        Net.NetClient.Instance.SendData(bytes, true);
    }
    /// <summary>
    /// Sends the same request type and message id as equipping, with fashionId 0.
    /// </summary>
    public void OnBtnDisTakeClick(GameObject go)
    {
        DebugUtil.Log("卸载按钮被按下" + leftSelectId);
        CmdFashionEquipReq netMsg = new CmdFashionEquipReq();
        netMsg.fashionId = 0;
        byte[] bytes = BaseMessage.Instance.GetData<Proto.CmdFashionEquipReq>(netMsg, 9206);
        Net.NetClient.Instance.SendData(bytes, true);
    }


    /// <summary>
    /// Sends rightSelectAppearId as the appearance under message id 9208; the take-off handler
    /// below sends 0 instead.
    /// </summary>
    public void OnClickedAppearClothing(GameObject go)
    {
        DebugUtil.Log("外观穿戴按钮被按下" + rightSelectAppearId);

        CmdFashionAppearanceChangeReq netMsg = new CmdFashionAppearanceChangeReq();

        netMsg.fashionId = rightSelectAppearId;
        byte[] bytes = BaseMessage.Instance.GetData<Proto.CmdFashionAppearanceChangeReq>(netMsg, 9208);
        Net.NetClient.Instance.SendData(bytes, true);
    }
    public void OnClickedAppearDisClothing(GameObject go)
    {
        DebugUtil.Log("外观卸载按钮被按下" + rightSelectAppearId);
        CmdFashionAppearanceChangeReq netMsg = new CmdFashionAppearanceChangeReq();
        netMsg.fashionId = 0;
        byte[] bytes = BaseMessage.Instance.GetData<Proto.CmdFashionAppearanceChangeReq>(netMsg, 9208);
        Net.NetClient.Instance.SendData(bytes, true);
    }


}
