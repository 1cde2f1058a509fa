/*
 * Runs a three-page book screen: page 1 shows the book's tier, stars, blessing bar, attributes and
 * upgrade costs, page 2 levels up the chapter in the selected slot, and page 3 shows that
 * chapter's enchant attributes. Init looks up every widget by child path and wires the click
 * handlers, and ShowMeiLanBook runs it lazily. The shared selectChapterPos picks the slot, and
 * curPage decides which refresh a slot click triggers. In fast mode, DelayToFastStartLvUp,
 * StartLvUpReq and BookStarsLvUpSuc resend upgrades on a timer until StopStarsFastLvUp ends the
 * chain. Click checks read state that earlier refreshes left behind, so the matching refresh must
 * run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIMeiLanControl : MonoBehaviour
{
    /// <summary>
    /// Cast to MiracleEnumType.UIType and passed as the UI type of the item-need box that OpenItem
    /// and StartLvUpReq open.
    /// </summary>
    const int curDepthID = 137;

    GameObject m_BookObj;
    GameObject m_ChapterStrongObj; //强化页面
    GameObject m_ChapterEhance;    //章节炼化页面

    UILabel bookNameLab;
    UISprite bookStageSpr;
    UILabel bookLvLab;
    UISprite bookColSpr;
    UISprite bookIconSpr;
    UILabel[] bookAttrNameStr; //属性
    UILabel[] bookAttrValueStr;
    UILabel[] bookAttrAddValueStr;
    UILabel bookMaxStarLvLab;
    GameObject[] bookStarsStr;
    UIProgressBar bookBar;
    GameObject bookBarThumb;
    UILabel bookProgressLab;
    UILabel bookMoneyLab;
    UILabel bookPowerLab;
    GameObject bookMoneyTipsObj;

    /// <summary>
    /// ShowMeiLanBook sets this to the id of the first required item the backpack holds too few of,
    /// or 0 when every item is enough. StartLvUpReq treats any positive value as a reason to open
    /// the item box instead of sending the upgrade.
    /// </summary>
    int needItemId;
    Transform advanceParticalTrans;

    UISprite[] bookChapterIocnStr;
    UISprite[] bookChapterSelectStr;
    UILabel[] bookChapterNameLabStr;
    GameObject[] bookChapterErrorObjStr;

    UISprite[] bookNeedItemIconStr;
    UILabel[] bookNeedItemCountStr;
    UISprite[] bookNeedItemBgStr;

    UIToggle[] toggle;

    GameObject bookFinishObj;
    GameObject bookUnFinishObj;

    GameObject fastStrengthBtn;
    UILabel fastStrengthLab;
    GameObject strengthenBtn;
    UISprite strengthenSpr;
    GameObject m_Fx;

    /// <summary>
    /// Set at the start of Init so that ShowMeiLanBook runs Init only once. Other public methods
    /// use the widget fields without checking it, so ShowMeiLanBook or Init must have run before
    /// them.
    /// </summary>
    bool hasInit;

    public MiracleUIMeiLanBackPack meiLanBackPack;
    /// <summary>
    /// Chapter slot from 1 to 5 that the chapter pages, the backpack and the chapter detail work
    /// on. Values 0 and -1 both mean no slot and show no highlight. Code indexes arrays with
    /// selectChapterPos - 1, so CreateEff and page 3 need a value of at least 1.
    /// </summary>
    public int selectChapterPos;
    public MiracleUIMeiLanChapterItem meiLanChapterItem;

    UISprite strongChapterIconSpr;
    UILabel strongChapterNameLab;
    UILabel strongChapterSuitLab;
    UILabel[] strongCurrencyStr;
    GameObject strongAddObj;
    UILabel strongAddLab;
    UILabel[] strongLabStr;
    UILabel strongChapterMaxLvLab;
    GameObject strongChapterFinishObj;
    GameObject strongChapterUnFinishObj;
    /// <summary>
    /// UpdateChapterLvUpInfo writes this only on its not-max-level branch: true when the book level
    /// is below the level the next chapter level needs. OnClickChapterLvUp reads it to refuse the
    /// request.
    /// </summary>
    bool isStrongLvError;

    public UITexture UITexture;

    GameObject bookSuitObj;
    UILabel[] bookSuitLabStr;
    UILabel boosSuitNameLab;
    GameObject bookSuitObj1;
    UILabel[] bookSuitLabStr1;

    GameObject helpTipsObj;
    GameObject[] redTipsObjStr;
    Transform parTrans1;

    UISprite enhanceChapterIconSpr;
    UILabel enhanceChapterNameLab;
    GameObject enhanceChapterBtn;
    GameObject noChapterTip;
    GameObject[] m_enhanceobj;
    UILabel[] m_AttrNames;
    UILabel[] m_enhanceNotOpenLabel;
    GameObject[] m_enhanceAttrobj;
    UISlider[] m_enhanceAttrSliders;
    UILabel[] m_enhanceAttrValues;
    GameObject chapterEnhancePanle;
    public MiracleUIMeiLanEhance meiLanEnhance;

    /// <summary>
    /// 1 is the book page, 2 chapter level-up, 3 chapter enhance. OnClickChangePageBtn parses it
    /// from the toggle's name, and OnMoveOut resets it to 1.
    /// </summary>
    int curPage = 1;
    /// <summary>
    /// True for single upgrades and false while the fast chain runs. StarsLvUpQuickReq flips it,
    /// and both StopStarsFastLvUp and a click on UI_Btn01 set it back to true.
    /// </summary>
    bool isNormalStarsLvUp = true;

    /// <summary>
    /// Delay in seconds between requests in the fast chain. Init overwrites this default with a
    /// config value.
    /// </summary>
    float strengthCDTime = 1.5f;

    /// <summary>
    /// Sprite names that UpdateChapterInfo gives to empty slots, indexed by slot - 1, so the array
    /// needs five entries.
    /// </summary>
    string[] defaultChapterIconName = new string[] { "1", "1", "1", "1", "1" };

    /// <summary>
    /// Finds each widget by its hierarchy path. A renamed or moved child makes Find return null,
    /// and the following GetComponent or gameObject call then throws.
    /// </summary>
    public void Init()
    {
        hasInit = true;

        Transform t = transform;

        // The config text is in milliseconds, so dividing by 1000f turns "1500" into 1.5 seconds.
        // int.Parse throws if the text is not an integer.
        strengthCDTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(284).constdata) / 1000f;

        m_BookObj = t.Find("Right/MagicBook").gameObject;
        m_ChapterStrongObj = t.Find("Right/ChapterStrong").gameObject;
        m_ChapterEhance = t.Find("Right/ChapterEhance").gameObject;

        bookFinishObj = t.Find("Right/MagicBook/Label_limited").gameObject;
        bookUnFinishObj = t.Find("Right/MagicBook/StrenghBG").gameObject;

        bookNameLab = t.Find("Right/MagicBook/Lab_BookName").GetComponent<UILabel>();

        bookStageSpr = t.Find("Left/Step/StepFlame/StepNum").GetComponent<UISprite>();
        bookLvLab = t.Find("Left/Step/StepLV/Sprite").GetComponent<UILabel>();
        bookColSpr = t.Find("Left/Step/StepLV").GetComponent<UISprite>();

        bookMaxStarLvLab = t.Find("Right/MagicBook/Label/Num").GetComponent<UILabel>();
        bookBar = t.Find("Right/MagicBook/StrenghBG/UI_BlessingFrame/UI_BlessingLine").GetComponent<UIProgressBar>();
        bookBarThumb = t.Find("Right/MagicBook/StrenghBG/UI_BlessingFrame/UI_BlessingLine/Sprite").gameObject;
        bookProgressLab = t.Find("Right/MagicBook/StrenghBG/UI_BlessingFrame/Lab_Value").GetComponent<UILabel>();

        bookMoneyLab = t.Find("Left/Message/Label_ElementNum").GetComponent<UILabel>();
        bookPowerLab = t.Find("Left/TopDeco01/Num_Score").GetComponent<UILabel>();
        UIEventListener.Get(t.Find("Left/Message/Sprite").gameObject).onClick = OnClickOpenEelemt;

        UIEventListener.Get(bookColSpr.gameObject).onClick = OnClickOpenSuitTips;

        bookSuitObj1 = t.Find("MagicBookInfo1").gameObject;
        bookSuitLabStr1 = new UILabel[5];
        for (int i = 0; i < 5; i++)
        {
            bookSuitLabStr1[i] = t.Find("MagicBookInfo1/SuitInfo/" + (i + 1)).GetComponent<UILabel>();
        }
        UIEventListener.Get(t.Find("MagicBookInfo1/UI_Btn_Close").gameObject).onClick = OnClickCloseSuit1Tips;

        bookAttrNameStr = new UILabel[4];
        bookAttrValueStr = new UILabel[4];
        bookAttrAddValueStr = new UILabel[4];
        // Each of the four property rows gives three labels: the row label for the name, its child
        // Label for the current value, and the sibling AddObj/Label for the increase.
        // UpdateAttrInfo hides the increase by toggling the AddObj parent.
        for (int i = 0; i < 4; i++)
        {
            UILabel lb = t.Find("Right/MagicBook/Property/" + (i + 1)).GetComponent<UILabel>();
            bookAttrNameStr[i] = lb;
            lb = lb.transform.Find("Label").GetComponent<UILabel>();
            bookAttrValueStr[i] = lb;
            lb = lb.transform.parent.transform.Find("AddObj/Label").GetComponent<UILabel>();
            bookAttrAddValueStr[i] = lb;
        }

        // Ten star sprites, one per level inside a tier of ten. ShowMeiLanBook lights level % 10
        // of them.
        bookStarsStr = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            bookStarsStr[i] = t.Find("Right/MagicBook/StrenghBG/UI_Stars/" + (i + 1).ToString() + "/Sprite").gameObject;
        }

        bookChapterIocnStr = new UISprite[5];
        bookChapterSelectStr = new UISprite[5];
        bookChapterNameLabStr = new UILabel[5];
        bookChapterErrorObjStr = new GameObject[5];
        // Slot children are named 1 to 5. OnClickChangeChapter parses the clicked icon's parent
        // name back into selectChapterPos, so these names must stay numeric.
        for (int i = 0; i < 5; i++)
        {
            UISprite spr = t.Find("Left/ChildBG/BookPut/" + (i + 1) + "/Sprite").GetComponent<UISprite>();
            bookChapterIocnStr[i] = spr;
            UIEventListener.Get(bookChapterIocnStr[i].gameObject).onClick = OnClickChangeChapter;

            bookChapterSelectStr[i] = spr.transform.parent.transform.Find("Sprite_select").GetComponent<UISprite>();
            bookChapterNameLabStr[i] = t.Find("Left/ChildBG/BookPut/" + (i + 1) + "/Name").GetComponent<UILabel>();

            bookChapterErrorObjStr[i] = t.Find("Left/ChildBG/BookPut/" + (i + 1) + "/UI_ErrorMark").gameObject;
        }

        bookSuitObj = t.Find("MagicBookInfo").gameObject;
        bookSuitLabStr = new UILabel[12];
        for (int i = 0; i < 12; i++)
        {
            bookSuitLabStr[i] = t.Find("MagicBookInfo/SuitInfo/" + (i + 1)).GetComponent<UILabel>();
        }
        // Rows 7 and 11 are the requirement lines of the two next-suit blocks. OnClickOpenSuitTips
        // recolours them whenever it fills them with text, so red remains only where it leaves
        // them blank.
        bookSuitLabStr[7].color = Color.red;
        bookSuitLabStr[11].color = Color.red;

        boosSuitNameLab = t.Find("MagicBookInfo/Title01/03BaseProperty_Title").GetComponent<UILabel>();
        UIEventListener.Get(t.Find("MagicBookInfo/UI_EquipBG/UI_Btn_Close").gameObject).onClick = OnClickCloseSuitTips;


        bookNeedItemIconStr = new UISprite[3];
        bookNeedItemCountStr = new UILabel[3];
        bookNeedItemBgStr = new UISprite[3];

        // i runs from 1 to 3 to match the child names 1, 2 and 3, and each slot is stored at j = i
        // - 1. A click on an icon calls OpenItem, which parses the icon's name; ShowMeiLanBook
        // sets that name to the item id.
        for (int i = 1; i < 4; i++)
        {
            int j = i - 1;

            bookNeedItemIconStr[j] = t.Find("Right/MagicBook/StrenghBG/UI_ItemBG/ItemS/" + i + "/Sprite").GetComponent<UISprite>();
            bookNeedItemCountStr[j] = t.Find("Right/MagicBook/StrenghBG/UI_ItemBG/ItemS/" + i + "/Label").GetComponent<UILabel>();
            bookNeedItemBgStr[j] = t.Find("Right/MagicBook/StrenghBG/UI_ItemBG/ItemS/" + i + "/Sprite/Sprite").GetComponent<UISprite>();

            UIEventListener.Get(bookNeedItemIconStr[j].gameObject).onClick = OpenItem;
        }

        //点击黑屏关物品
        UIEventListener.Get(t.Find("BG/MainBG/UIShelter").gameObject).onClick = OnClickCloseItem;
        UIEventListener.Get(t.Find("Left/btnview").gameObject).onClick = OnClickOpenChapterBagPack;

        fastStrengthBtn = t.Find("Right/MagicBook/StrenghBG/UI_Btn02").gameObject;
        fastStrengthLab = t.Find("Right/MagicBook/StrenghBG/UI_Btn02/Lab_AutoStrengh").GetComponent<UILabel>();
        // Text 925 is the normal-mode caption. UpdateStrenghLab switches between 925 and 926 when
        // fast mode changes.
        fastStrengthLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(925);

        strengthenBtn = t.Find("Right/MagicBook/StrenghBG/UI_Btn01").gameObject;
        strengthenSpr = t.Find("Right/MagicBook/StrenghBG/UI_Btn01").GetComponent<UISprite>();

        // The fast-mode effect is shown only while the chain runs, through ShowProgress and
        // HideProgress. Its SetRenderQueue gets queue 3200 with isParticle false.
        m_Fx = t.FindChild("Right/MagicBook/StrenghBG/UI_Btn02/Lab_AutoStrengh/Fx_zidongqianghua_01").gameObject;
        SetRenderQueue SetQueue = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(m_Fx);
        SetQueue.isParticle = false;
        SetQueue.SetQueue(3200);

        UIEventListener.Get(fastStrengthBtn).onClick = StarsLvUpQuickReq;
        UIEventListener.Get(strengthenBtn).onClick = StartLvUpReq;

        // GetComponentNeed returns the backpack component on Right/ChapterSelect. The handlers
        // show and hide this component's gameObject.
        meiLanBackPack = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMeiLanBackPack>(t.Find("Right/ChapterSelect").gameObject);

        meiLanChapterItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMeiLanChapterItem>(t.Find("ChapterInfo").gameObject);


        // The toggles are named 1, 2 and 3, and OnClickChangePageBtn parses those names into
        // curPage.
        toggle = new UIToggle[3];
        toggle[0] = t.Find("BG/PagingBtns/1").GetComponent<UIToggle>();
        toggle[1] = t.Find("BG/PagingBtns/2").GetComponent<UIToggle>();
        toggle[2] = t.Find("BG/PagingBtns/3").GetComponent<UIToggle>();

        UIEventListener.Get(toggle[0].gameObject).onClick = OnClickChangePageBtn;
        UIEventListener.Get(toggle[1].gameObject).onClick = OnClickChangePageBtn;
        UIEventListener.Get(toggle[2].gameObject).onClick = OnClickChangePageBtn;

        UIEventListener.Get(t.Find("BG/MainBG/BtnClose").gameObject).onClick = OnClickClose;


        //强化界面

        strongChapterIconSpr = t.Find("Right/ChapterStrong/ChapterBG/ChapterICON").GetComponent<UISprite>();
        // OnClickOpenItem parses this icon's name, which UpdateChapterLvUpInfo sets to the
        // equipped chapter's item id.
        UIEventListener.Get(strongChapterIconSpr.gameObject).onClick = OnClickOpenItem;

        strongChapterNameLab = t.Find("Right/ChapterStrong/ChapterBG/Lab_ChapterName").GetComponent<UILabel>();
        strongChapterSuitLab = t.Find("Right/ChapterStrong/Label_Tips").GetComponent<UILabel>();
        strongChapterMaxLvLab = t.Find("Right/ChapterStrong/Label/Num").GetComponent<UILabel>();

        strongCurrencyStr = new UILabel[2];
        strongCurrencyStr[0] = t.Find("Right/ChapterStrong/StrongMessage/Label01/Num").GetComponent<UILabel>();
        strongCurrencyStr[1] = t.Find("Right/ChapterStrong/StrongMessage/Label02/Num").GetComponent<UILabel>();
        UIEventListener.Get(t.Find("Right/ChapterStrong/StrongMessage/UI_Btn01").gameObject).onClick = OnClickChapterLvUp;

        strongAddObj = t.Find("Right/ChapterStrong/Property/1/AddObj").gameObject;
        strongAddLab = t.Find("Right/ChapterStrong/Property/1/AddObj/Label").GetComponent<UILabel>();

        strongLabStr = new UILabel[2];
        strongLabStr[0] = t.Find("Right/ChapterStrong/Property/1").GetComponent<UILabel>();
        strongLabStr[1] = t.Find("Right/ChapterStrong/Property/1/Label").GetComponent<UILabel>();

        strongChapterFinishObj = t.Find("Right/ChapterStrong/Label_limited").gameObject;
        strongChapterUnFinishObj = t.Find("Right/ChapterStrong/StrongMessage").gameObject;

        UITexture = t.Find("Left/ChildBG/avatar/AvatarTexture").GetComponent<UITexture>();
        // A click on the avatar texture opens the chapter attribute list in OnClickOpenSuit1Tips.
        UIEventListener.Get(UITexture.gameObject).onClick = OnClickOpenSuit1Tips;

        advanceParticalTrans = t.Find("Left/ChildBG/Fx_UI_melinbook_02").transform;

        helpTipsObj = t.Find("CommonBG").gameObject;
        UIEventListener.Get(t.Find("BG/MainBG/RightBG/Btn_Help").gameObject).onClick = OnClickOpenHelp;
        UIEventListener.Get(t.Find("CommonBG/BG01/CloseBtn").gameObject).onClick = OnClickCloseHelp;

        // UpdateRedTips shows or hides indexes 0 to 2.
        redTipsObjStr = new GameObject[4];
        redTipsObjStr[0] = t.Find("BG/PagingBtns/1/Sprite").gameObject;
        redTipsObjStr[1] = t.Find("BG/PagingBtns/2/Sprite").gameObject;
        redTipsObjStr[2] = t.Find("Left/btnview/Sprite").gameObject;
        redTipsObjStr[3] = t.Find("BG/PagingBtns/3/Tips").gameObject;


        //章节炼化界面
        enhanceChapterIconSpr = t.Find("Right/ChapterEhance/ChapterBG/ChapterICON").GetComponent<UISprite>();
        enhanceChapterNameLab = t.Find("Right/ChapterEhance/ChapterBG/Lab_ChapterName").GetComponent<UILabel>();
        enhanceChapterBtn = t.Find("Right/ChapterEhance/UI_Btn01").gameObject;
        UIEventListener.Get(enhanceChapterBtn).onClick = OnClickOpenEnhancePanle;

        chapterEnhancePanle = t.Find("Right/ChapterEhance/SAVEQualification").gameObject;
        meiLanEnhance = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMeiLanEhance>(chapterEnhancePanle);

        noChapterTip = t.Find("Right/ChapterEhance/Label_NoChapter").gameObject;

        m_enhanceobj = new GameObject[4];
        m_enhanceNotOpenLabel = new UILabel[4];
        m_enhanceAttrobj = new GameObject[4];
        m_enhanceAttrSliders = new UISlider[4];
        m_enhanceAttrValues = new UILabel[4];
        m_AttrNames = new UILabel[4];
        // Builds the four enchant rows UI_Property01 to UI_Property04. Each row has a name label,
        // a locked-tip label, and a Line group with a slider and a value label.
        // UpdateChapterEnhanceInfo switches each row between the locked tip and the Line group.
        for (int i = 1; i < 5; i++)
        {
            m_enhanceobj[i - 1] = t.Find("Right/ChapterEhance/UI_Property0" + i).gameObject;
            m_AttrNames[i - 1] = m_enhanceobj[i - 1].transform.Find("Label").GetComponent<UILabel>();
            m_enhanceNotOpenLabel[i - 1] = m_enhanceobj[i - 1].transform.Find("Lab_Tips").GetComponent<UILabel>();
            m_enhanceAttrobj[i - 1] = m_enhanceobj[i - 1].transform.Find("Line").gameObject;
            m_enhanceAttrSliders[i - 1] = m_enhanceobj[i - 1].transform.Find("Line/UI_BlessingLine").transform.GetComponent<UISlider>();
            m_enhanceAttrValues[i - 1] = m_enhanceobj[i - 1].transform.Find("Line/Lab_Value").transform.GetComponent<UILabel>();
        }
        parTrans1 = t.Find("Left/ChildBG/Fx_UI_melinbook_01").transform;
        // The effect is loaded asynchronously, and only when no child named par is found at this
        // path. The callback parents the instance under parTrans1 and names it par.
        if (null == t.Find("Fx_UI_melinbook_01/par"))
        {
            MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_melinbook/Fx_UI_melinbook_01", MiracleEnumType.TargetType.FX, typeof(GameObject),
                (asset) =>
                {
                    GameObject particle = (GameObject)asset;
                    if (particle != null)
                    {
                        GameObject ga = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
                        ga.transform.parent = parTrans1;
                        ga.name = "par";
                        ga.transform.localScale = Vector3.one;
                        ga.transform.localPosition = Vector3.zero;

                        // Layer 5 is Unity's built-in UI layer. Only the root and its direct
                        // children are moved to it; deeper descendants keep their own layer.
                        ga.layer = 5;
                        for (var i = 0; i < ga.transform.childCount; i++)
                        {
                            ga.transform.GetChild(i).gameObject.layer = 5;
                        }

                        //最后设置渲染顺序
                        Renderer[] tabRenders = ga.transform.GetComponentsInChildren<Renderer>();

                        if (tabRenders != null && tabRenders.Length > 0)
                        {
                            for (int i = 0; i < tabRenders.Length; ++i)
                            {
                                if (tabRenders[i].sharedMaterial != null)
                                {
                                    // Writing sharedMaterial changes the material asset itself, so
                                    // queue 3100 also applies to every other renderer that uses
                                    // the same material.
                                    tabRenders[i].sharedMaterial.renderQueue = 3100;
                                }
                            }
                        }
                    }
                });
        }
    }

    public void OnClickOpenEelemt(GameObject go)
    {
        MiracleTaskMoveControl.Instance.ShowItemDetial(12, Vector3.zero, true);
    }

    /// <summary>
    /// Clears isSelectBagItem before showing the detail. go.name must be a numeric item id, or
    /// int.Parse throws.
    /// </summary>
    public void OnClickOpenItem(GameObject go)
    {
        Singleton<MiracleMeiLanData>.Instance.isSelectBagItem = false;
        int id = int.Parse(go.name);

        MiracleTaskMoveControl.Instance.ShowItemDetial(id, Vector3.zero, true);
    }


    /// <summary>
    /// Shows or hides three red dots from flags in MiracleMeiLanData, then publishes
    /// MiracleMeiLanBookSucEvt with null arguments. UpdateBookLvInfo calls this method, so the
    /// event fires on every book redraw.
    /// </summary>
    public void UpdateRedTips()
    {
        //BookLvUp
        ControlGameObjShow(redTipsObjStr[0], Singleton<MiracleMeiLanData>.Instance.IsItemEnoughCanMeiLanBookLvUp);
        ControlGameObjShow(redTipsObjStr[1], Singleton<MiracleMeiLanData>.Instance.IsElemtEnoughCanChapterLvUp);
        ControlGameObjShow(redTipsObjStr[2], Singleton<MiracleMeiLanData>.Instance.IsHaveEmptyChapterSuit);

        MiracleEventCenter.Instance.Publish<MiracleMeiLanBookSucEvt>(null, null);
    }

    /// <summary>
    /// Redraws all of page 1. It also sets needItemId and the colour of the max-level label, which
    /// StartLvUpReq reads later. It must therefore run again after any level or item change, which
    /// is why OpenItem's callback and BookStarsLvUpSuc call it.
    /// </summary>
    public void ShowMeiLanBook()
    {
        if (!hasInit)
        {
            Init();
        }

        // Forces the first page toggle on.
        toggle[0].Set(true, true);

        MagicBookLevelInfo curBookLvInfo = Singleton<MiracleMeiLanData>.Instance.CurBookInfo;
        UpdateBookLvInfo(curBookLvInfo);

        uint maxRoleLv = Singleton<MiracleMeiLanData>.Instance.GetMaxBookRoleLv();
        bookMaxStarLvLab.text = maxRoleLv.ToString();
        // White when the hero's level reaches the level from GetMaxBookRoleLv, red otherwise.
        // StartLvUpReq reads red as the level requirement not being met.
        bookMaxStarLvLab.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= maxRoleLv ? Color.white : Color.red;

        UpdateChapterInfo();

        MagicBookLevelInfo nextbookLvInfo = null;
        // A next entry exists while the level is below the number of level entries, and it is
        // looked up by key level + 1. For example, level 23 of 100 reads entry 24. At the last
        // level nextbookLvInfo stays null, and the finished state is shown.
        if (curBookLvInfo.level < InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count)
        {
            nextbookLvInfo = InfoMgr<MagicBookLevelInfo>.Instance.InfoDic[curBookLvInfo.level + 1];
        }
        UpdateAttrInfo(curBookLvInfo, nextbookLvInfo);

        this.needItemId = 0;
        // Costs come from the next level's entry, since that is what the next upgrade needs. At
        // the last level the current entry only fills the slots.
        int[] needItemNum = nextbookLvInfo != null ? nextbookLvInfo.itemNum : curBookLvInfo.itemNum;
        int[] needItemId = nextbookLvInfo != null ? nextbookLvInfo.itemID : curBookLvInfo.itemID;
        int coutItemCount = 0;

        // Assumes at most three required items, the number of slots Init builds, and an itemNum
        // array as long as the id array. Ids with no ItemInfo hide their slot.
        for (int i = 0; i < needItemId.Length; i++)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(needItemId[i]);

            bool isShow = info != null;
            ControlGameObjShow(bookNeedItemIconStr[i].transform.parent.gameObject, isShow);

            if (isShow)
            {
                coutItemCount++;
                int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needItemId[i]);

                bookNeedItemIconStr[i].name = info.itemId.ToString();
                bookNeedItemIconStr[i].spriteName = info.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, bookNeedItemBgStr[i]);
                bookNeedItemCountStr[i].text = count + "/" + needItemNum[i];
                // Only the first short item is kept. For example, counts 5/3 and 1/4 set
                // needItemId to the second id.
                if (this.needItemId == 0 && count < needItemNum[i])
                {
                    this.needItemId = needItemId[i];
                }

                bookNeedItemCountStr[i].color = count < needItemNum[i] ? Color.red : Color.white;
            }
        }

        // Positions the visible slots: one item sits at x -87, and two sit at -140 and -40. Zero
        // or three items fall through to the three-slot layout.
        if (coutItemCount == 1)
        {
            bookNeedItemIconStr[0].transform.parent.localPosition = new Vector3(-87, 0, 0);
        }
        else if (coutItemCount == 2)
        {
            bookNeedItemIconStr[0].transform.parent.localPosition = new Vector3(-140, 0, 0);
            bookNeedItemIconStr[1].transform.parent.localPosition = new Vector3(-40, 0, 0);
        }
        else
        {
            bookNeedItemIconStr[0].transform.parent.localPosition = new Vector3(-180, 0, 0);
            bookNeedItemIconStr[1].transform.parent.localPosition = new Vector3(-85, 0, 0);
            bookNeedItemIconStr[2].transform.parent.localPosition = new Vector3(10, 0, 0);
        }

        bool isMaxLv = null == nextbookLvInfo;
        ControlGameObjShow(bookFinishObj, isMaxLv);
        ControlGameObjShow(bookUnFinishObj, !isMaxLv);

        UpdateMoneyLab();

        // Stars show progress within a tier of ten. At level 23 of 100, n is 3 and stars 0 to 2
        // light up; at the top level n stays 10 and all ten light. A multiple of ten below the top
        // gives n = 0.
        uint totalLv = (uint)InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count;
        uint n = 10;
        if (Singleton<MiracleMeiLanData>.Instance.GetCurBookLV < totalLv)
        {
            n = Singleton<MiracleMeiLanData>.Instance.GetCurBookLV % 10;
        }
        for (uint i = 0; i < bookStarsStr.Length; i++)
        {
            bool isShowStar = i < n;
            ControlGameObjShow(bookStarsStr[i], isShowStar);
        }

        // The blessing value is divided by 10000, so 2500 gives g = 0.25: a quarter-filled bar and
        // the label 25%. The thumb sprite is hidden while g is 0.
        float g = (float)Singleton<MiracleMeiLanData>.Instance.GetCurBookBlessvalue / 10000;
        bookProgressLab.text = string.Format("{0:0}", g * 100) + "%";
        bookBar.value = g;
        ControlGameObjShow(bookBarThumb, g > 0);

        ControlGameObjShow(meiLanBackPack.gameObject, false);
        ControlGameObjShow(m_ChapterStrongObj, false);
        ControlGameObjShow(m_BookObj, true);

        // Update3DModel skips the rebuild when the model name equals the last one it loaded.
        Update3DModel(Singleton<MiracleMeiLanData>.Instance.CurBookInfo.modle, Singleton<MiracleMeiLanData>.Instance.CurBookInfo.monsterId);
    }

    /// <summary>
    /// Binds the render texture from Miracle3DUIModelManager to the avatar texture, and assigns it
    /// only when it differs from the current one.
    /// </summary>
    public void FindTexture()
    {
        RenderTexture ret = Miracle3DUIModelManager.Instance.FindTexture();
        if (null != UITexture && UITexture.mainTexture != ret)
        {
            UITexture.mainTexture = ret;
        }
    }

    /// <summary>
    /// Name of the model last passed to Set3DModel_MeiLan. Update3DModel compares against it so the
    /// same model is not rebuilt.
    /// </summary>
    string lastBookModleName = string.Empty;

    public void Update3DModel(string modle, int monsterID)
    {
        if (!lastBookModleName.Equals(modle))
        {
            lastBookModleName = modle;
            Miracle3DUIModelManager.Instance.Set3DModel_MeiLan(modle, monsterID, new Vector3(0.015f, 0.07f, 0), Vector3.one);
        }
    }

    /// <summary>
    /// Writes the hero's element amount to both the page 1 currency label and the page 2 currency
    /// label. The null check lets this run before Init has assigned the labels.
    /// </summary>
    public void UpdateMoneyLab()
    {
        if (null != bookMoneyLab)
        {
            bookMoneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.element + "";
            strongCurrencyStr[1].text = Singleton<MiracleHero>.Instance.OnLineHeroRole.element + "";
        }
    }

    /// <summary>
    /// Opens the item-need box for the clicked cost slot, whose name holds the item id. The
    /// callback reruns ShowMeiLanBook so the counts and needItemId are recomputed.
    /// </summary>
    void OpenItem(GameObject go)
    {
        ItemInfo info = (InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name)));
        if (info != null)
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, (MiracleEnumType.UIType)curDepthID, () =>
                {
                    ShowMeiLanBook();
                },
                true);
        }
    }

    /// <summary>
    /// Clears the chapter item selection in MiracleMeiLanData and closes the item box. Besides the
    /// shelter click, many handlers call it with null before they change panels.
    /// </summary>
    void OnClickCloseItem(GameObject go)
    {
        Singleton<MiracleMeiLanData>.Instance.chaperItemSelelt = null;
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// If no slot is selected, slot 1 is picked and highlighted first, so OpenBagData receives a
    /// positive slot.
    /// </summary>
    public void OnClickOpenChapterBagPack(GameObject go)
    {
        OnClickCloseItem(null);

        if (selectChapterPos <= 0)
        {
            selectChapterPos = 1;
            UpdateSelectChaperBGState();
        }
        ControlGameObjShow(meiLanBackPack.gameObject, true);

        meiLanBackPack.OpenBagData(selectChapterPos);
    }

    /// <summary>
    /// On page 1, closing the backpack clears the selection to 0. On pages 2 and 3 the slot stays
    /// selected, since their panels draw from it.
    /// </summary>
    public void OnClickCloseChapterBagPack()
    {
        OnClickCloseItem(null);

        ControlGameObjShow(meiLanBackPack.gameObject, false);

        if (curPage == 1)
        {
            selectChapterPos = 0;
            UpdateSelectChaperBGState();
        }
    }

    /// <summary>
    /// Highlights only the frame at index selectChapterPos - 1. A value of 0 or below matches no
    /// index, so all five frames are hidden.
    /// </summary>
    void UpdateSelectChaperBGState()
    {

        for (int i = 0; i < bookChapterSelectStr.Length; i++)
        {
            bool b = selectChapterPos - 1 == i;
            ControlGameObjShow(bookChapterSelectStr[i].gameObject, b);
        }
    }
    /// <summary>
    /// Uses -1 rather than 0; both values clear the highlight.
    /// </summary>
    public void ReSetSelectChapterBGState()
    {
        selectChapterPos = -1;
        UpdateSelectChaperBGState();
    }

    /// <summary>
    /// Takes the slot number from the parent object's name, 1 to 5. If the backpack is open, it
    /// reloads the bag for the new slot. It then redraws page 2 or 3, or on page 1 with the
    /// backpack closed opens the chapter detail, but only for an occupied slot.
    /// </summary>
    public void OnClickChangeChapter(GameObject go)
    {
        selectChapterPos = int.Parse(go.transform.parent.name);

        DebugUtil.Log("OnClickOpenChapter " + selectChapterPos);

        UpdateSelectChaperBGState();

        if (meiLanBackPack.gameObject.activeSelf)
        {
            meiLanBackPack.OpenBagData(selectChapterPos);
        }

        if (curPage == 2)
        {
            UpdateChapterLvUpInfo();
        }
        else if (curPage == 3)
        {
            UpdateChapterEnhanceInfo();
        }
        else
        {
            if (!meiLanBackPack.gameObject.activeSelf && Singleton<MiracleMeiLanData>.Instance.IsEquipChapter(selectChapterPos))
            {
                meiLanChapterItem.ShowChapter(selectChapterPos);
            }
        }
    }


    /// <summary>
    /// Fills up to four attribute rows in one of three modes. When IsHvaeNoBook is true, the value
    /// shows 0 and the increase shows the full value. At the last level, only the value shows.
    /// Otherwise the increase is next minus current: 120 to 150 shows 30, formatted by
    /// GetAttrTypeValue. Rows whose attrId is 0 or below are blanked. nextBook must be non-null
    /// unless bookInfo is the last level.
    /// </summary>
    public void UpdateAttrInfo(MagicBookLevelInfo bookInfo, MagicBookLevelInfo nextBook)
    {
        // Uses the same count comparison that ShowMeiLanBook uses to leave the next entry null, so
        // both methods agree on the last level.
        bool isMaxLv = bookInfo.level == InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count;
        for (int i = 0; i < bookInfo.attrId.Length && i < bookAttrNameStr.Length; i++)
        {
            bool b = false;

            if (i < bookAttrNameStr.Length && bookInfo.attrId[i] > 0)
            {

                bookAttrNameStr[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + bookInfo.attrId[i]);
                if (Singleton<MiracleMeiLanData>.Instance.IsHvaeNoBook())
                {
                    bookAttrValueStr[i].text = "0";
                    bookAttrAddValueStr[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)bookInfo.attrId[i], bookInfo.attrValue[i]);

                    b = true;
                }
                else if (isMaxLv)
                {
                    bookAttrValueStr[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)bookInfo.attrId[i], bookInfo.attrValue[i]);

                    bookAttrAddValueStr[i].text = string.Empty;
                }
                else
                {
                    bookAttrValueStr[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)bookInfo.attrId[i], bookInfo.attrValue[i]);

                    int addV = nextBook.attrValue[i] - bookInfo.attrValue[i];
                    bookAttrAddValueStr[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)bookInfo.attrId[i], addV);
                    b = true;
                }
            }
            else
            {

                bookAttrNameStr[i].text = string.Empty;
                bookAttrValueStr[i].text = string.Empty;
                bookAttrAddValueStr[i].text = string.Empty;
            }
            // The increase row is shown only when b was set, so blank rows and last-level rows
            // hide it.
            ControlGameObjShow(bookAttrAddValueStr[i].transform.parent.gameObject, b);
        }
    }

    public void UpdateBookLvInfo(MagicBookLevelInfo bookInfo)
    {
        bookNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(bookInfo.nameId);

        bookPowerLab.text = Singleton<MiracleMeiLanData>.Instance.GetCurBookPower + "";

        int[] chapterLV = Singleton<MiracleMeiLanData>.Instance.GetChapterCurColorLV();
        // A minimum chapter level of 999 is displayed as 0.
        bookLvLab.text = Singleton<MiracleMeiLanData>.Instance.GetMinChapterLv == 999 ? "0" : Singleton<MiracleMeiLanData>.Instance.GetMinChapterLv + "";

        // The frame number comes from chapterLV[0]: 999 or 2 give frame 1, 3 gives 2, and 4 and
        // above give 3. Any other value keeps the default of 1.
        int m = 1;
        if (chapterLV[0] == 999 || chapterLV[0] == 2)
        {
            m = 1;
        }
        else if (chapterLV[0] == 3)
        {
            m = 2;
        }
        else if (chapterLV[0] >= 4)
        {
            m = 3;
        }
        else if (chapterLV[0] >= 5)
        {
            m = 4;
        }
        bookColSpr.spriteName = "UI_MagicBook_Frame0" + m;

        // The tier is level / 10 + 1 below the top level and level / 10 at it. Level 23 gives tier
        // 3 and sprite UI_MagicBook_Step03; level 100 of 100 gives 10 and Step10, since only
        // values below 10 get a leading zero.
        int totalLv = InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count;
        uint step = Singleton<MiracleMeiLanData>.Instance.GetCurBookLV / 10;
        if (Singleton<MiracleMeiLanData>.Instance.GetCurBookLV < totalLv)
        {
            step = Singleton<MiracleMeiLanData>.Instance.GetCurBookLV / 10 + 1;
        }

        string st = step < 10 ? "0" + step : step.ToString();
        bookStageSpr.spriteName = "UI_MagicBook_Step" + st;

        UpdateRedTips();
    }

    /// <summary>
    /// Plays particle 14 on the selected slot's icon. selectChapterPos must be 1 to 5, or the array
    /// index is out of range.
    /// </summary>
    public void CreateEff()
    {
        Transform parent = bookChapterIocnStr[selectChapterPos - 1].transform;
        MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(14, parent, 5, 3500, 1f, new Vector3(0, 0, 0));
    }

    /// <summary>
    /// Walks slots 1 to 5. Equipped slots show their chapter item's icon and the error mark from
    /// GetChapterOccErrorStr. Empty slots get the default sprite and no mark.
    /// </summary>
    public void UpdateChapterInfo()
    {
        bool[] chapterError = Singleton<MiracleMeiLanData>.Instance.GetChapterOccErrorStr;
        for (int i = 1; i < 6; i++)
        {
            bool isError = false;
            if (Singleton<MiracleMeiLanData>.Instance.IsEquipChapter(i))
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleMeiLanData>.Instance.GetCurChapter(i).chapterid);

                bookChapterIocnStr[i - 1].spriteName = info.icon;
                isError = chapterError[i - 1];
            }
            else
            {
                bookChapterIocnStr[i - 1].spriteName = defaultChapterIconName[i - 1];
            }

            ControlGameObjShow(bookChapterErrorObjStr[i - 1], isError);
        }

        bookPowerLab.text = Singleton<MiracleMeiLanData>.Instance.GetCurBookPower + "";
    }

    /// <summary>
    /// Handles the result of a book upgrade. A success at a non-zero multiple of ten completes a
    /// tier: fast mode stops, all ten stars light with an effect on the tenth, and the full redraw
    /// waits 0.5 s in DelayShowMeiLanBook. The early return skips the normal redraw and the next
    /// chain step. Any other success plays the effect on star (level - 1) % 10, so level 23 marks
    /// index 2.
    /// </summary>
    public void BookStarsLvUpSuc(bool isLvUpSuc)
    {
        if (isLvUpSuc)
        {
            if (Singleton<MiracleMeiLanData>.Instance.GetCurBookLV != 0 && Singleton<MiracleMeiLanData>.Instance.GetCurBookLV % 10 == 0)
            {
                StopStarsFastLvUp();

                Invoke("DelayShowMeiLanBook", 0.5f);

                CreateSucParticle("UI_effect/Fx_UI_qianghua_zhuijia_jinglian/Fx_UI_qianghuachenggong", bookStarsStr[9].transform);
                for (uint i = 0; i < bookStarsStr.Length; i++)
                {
                    ControlGameObjShow(bookStarsStr[i], true);
                }
                return;
            }
            else
            {
                CreateSucParticle("UI_effect/Fx_UI_qianghua_zhuijia_jinglian/Fx_UI_qianghuachenggong", bookStarsStr[(Singleton<MiracleMeiLanData>.Instance.GetCurBookLV - 1) % 10].transform);
            }
        }

        // After a failure or a normal success, page 1 is redrawn if it is showing. If fast mode is
        // still on, the next request is queued after strengthCDTime, which keeps the chain going.
        if (curPage == 1)
        {
            ShowMeiLanBook();
        }

        if (!isNormalStarsLvUp)
        {
            DebugUtil.Log("continue fast req");
            Invoke("DelayToFastStartLvUp", strengthCDTime);
            ShowProgress();
        }
    }

    /// <summary>
    /// Runs after the tier-up delay. It redraws page 1 if it is still the current page, plays the
    /// advance effect, and loads the model for the new level.
    /// </summary>
    void DelayShowMeiLanBook()
    {
        if (curPage == 1)
        {
            ShowMeiLanBook();
        }

        CreateSucParticle("UI_effect/Fx_UI_melinbook/Fx_UI_melinbook_02", advanceParticalTrans);

        MagicBookLevelInfo curBookLvInfo = Singleton<MiracleMeiLanData>.Instance.CurBookInfo;
        Update3DModel(curBookLvInfo.modle, curBookLvInfo.monsterId);
    }

    /// <summary>
    /// Calls SetActive only when the state changes, so repeated refreshes do not re-set objects
    /// that are already in the wanted state.
    /// </summary>
    void ControlGameObjShow(GameObject go, bool isSHow)
    {
        if (go.activeSelf != isSHow)
        {
            go.SetActive(isSHow);
        }
    }


    /// <summary>
    /// Timer target of the fast chain. It passes null so StartLvUpReq keeps fast mode on.
    /// </summary>
    void DelayToFastStartLvUp()
    {
        StartLvUpReq(null);
    }

    /// <summary>
    /// Toggles fast mode. If less than 0.8 s has passed since lastClickTime, it shows tip 5510 and
    /// returns. A pending chain step is cancelled before a new one is queued, so two quick toggles
    /// cannot leave two timers. Turning fast mode on waits strengthCDTime before the first request.
    /// </summary>
    void StarsLvUpQuickReq(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (Time.realtimeSinceStartup - lastClickTime < 0.8f)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true, false);
            return;
        }

        isNormalStarsLvUp = !isNormalStarsLvUp;

        UpdateStrenghLab();

        DebugUtil.Log("isNormalStarsLvUp " + isNormalStarsLvUp);

        if (IsInvoking("DelayToFastStartLvUp"))
        {
            CancelInvoke("DelayToFastStartLvUp");
        }

        if (!isNormalStarsLvUp)
        {
            Invoke("DelayToFastStartLvUp", strengthCDTime);
            ShowProgress();
        }
        else
        {
            HideProgress();
        }
    }

    /// <summary>
    /// Sends one book upgrade unless a check blocks it. A click on UI_Btn01 leaves fast mode, while
    /// null from the timer keeps it. The checks run in order: needItemId set opens the item-need
    /// box, max level shows tip 6147, and a red role-level label shows tip 6146. Any block also
    /// stops the fast chain so it does not keep retrying.
    /// </summary>
    void StartLvUpReq(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (null != go && go.name.Equals("UI_Btn01", System.StringComparison.Ordinal))
        {
            isNormalStarsLvUp = true;
        }

        bool isMaxLv = Singleton<MiracleMeiLanData>.Instance.IsMeiLanBookMaxLv;
        // Reads the colour ShowMeiLanBook assigned instead of comparing levels again, so page 1
        // must have been drawn first.
        bool isColorGray = bookMaxStarLvLab.color == Color.red;
        if (needItemId > 0 || isMaxLv || isColorGray)
        {
            if (needItemId > 0)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(needItemId);
                if (info != null)
                {
                    Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, (MiracleEnumType.UIType)curDepthID, () =>
                        {
                            ShowMeiLanBook();
                        },
                        true);
                }
            }
            else if (isMaxLv)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6147), true);
            }
            else if (isColorGray)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6146), true);
            }
            StopStarsFastLvUp();
            return;
        }
        SendStartLvUpReqMsg();
    }

    /// <summary>
    /// The caption is text 925 in normal mode and 926 in fast mode. The single-upgrade button is
    /// disabled and grey while fast mode runs.
    /// </summary>
    void UpdateStrenghLab()
    {
        fastStrengthLab.text = isNormalStarsLvUp ? Singleton<MiracleLanguageManager>.Instance.GetText(925) : Singleton<MiracleLanguageManager>.Instance.GetText(926);

        UpdateStrengthBtn(isNormalStarsLvUp);
    }

    void UpdateStrengthBtn(bool isNormalColor)
    {
        // Turning the collider off stops UI_Btn01 from receiving clicks in fast mode, while the
        // atlas swap gives the grey look.
        strengthenSpr.collider.enabled = isNormalColor;

        if (isNormalColor)
        {
            strengthenSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(strengthenSpr.atlas);
        }
        else
        {
            strengthenSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(strengthenSpr.atlas);
        }
    }

    void SendStartLvUpReqMsg()
    {
        DebugUtil.Log("SendStartLvUpReqMsg ");
        Singleton<MiracleMeiLanData>.Instance.SendMagicBookLevelUp();
    }


    void ShowProgress()
    {
        if (!m_Fx.activeSelf)
            m_Fx.SetActive(true);
    }

    void HideProgress()
    {
        if (m_Fx.activeSelf)
            m_Fx.SetActive(false);
    }

    /// <summary>
    /// Ends fast mode from any state: it resets the flag, cancels a pending chain step, restores
    /// the button and hides the effect. Tier-ups, blocked requests, the help button and closing all
    /// call it.
    /// </summary>
    public void StopStarsFastLvUp()
    {
        if (!isNormalStarsLvUp)
        {
            isNormalStarsLvUp = true;
        }

        if (IsInvoking("DelayToFastStartLvUp"))
        {
            CancelInvoke("DelayToFastStartLvUp");
        }
        UpdateStrenghLab();
        HideProgress();
    }
    /// <summary>
    /// Draws page 2 for selectChapterPos. It also stores isStrongLvError and turns the cost label
    /// red when the element amount is short; OnClickChapterLvUp reads both. It must therefore run
    /// after any change of slot, level or currency.
    /// </summary>
    public void UpdateChapterLvUpInfo()
    {
        bool isEquip = Singleton<MiracleMeiLanData>.Instance.IsEquipChapter(selectChapterPos);

        strongChapterIconSpr.enabled = isEquip;
        strongChapterNameLab.enabled = isEquip;

        if (isEquip)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleMeiLanData>.Instance.GetCurChapter(selectChapterPos).chapterid);
            strongChapterIconSpr.spriteName = info.icon;
            strongChapterIconSpr.name = info.itemId.ToString();

            strongChapterNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
            strongChapterNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);

            ControlGameObjShow(strongLabStr[0].transform.parent.gameObject, true);
            strongLabStr[0].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + info.attrId);
            strongLabStr[1].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)info.attrId, info.attrval);

            strongChapterSuitLab.gameObject.SetActive(false);

            bool isMaxLv = Singleton<MiracleMeiLanData>.Instance.IsChapterMaxLv(selectChapterPos);

            ControlGameObjShow(strongChapterFinishObj, isMaxLv);
            ControlGameObjShow(strongChapterUnFinishObj, !isMaxLv);

            if (isMaxLv)
            {
                strongCurrencyStr[0].text = "0";
                strongCurrencyStr[0].color = Color.white;
                ControlGameObjShow(strongAddObj, false);

                strongChapterMaxLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6215);
                strongChapterMaxLvLab.color = Color.white;
            }
            else
            {
                // The next chapter level is the current item id plus one, used as both the
                // MagicChapterInfo key and the ItemInfo key. The increase shown is the attribute
                // difference between the two item entries.
                MagicChapterInfo nextChapterInfo = InfoMgr<MagicChapterInfo>.Instance.GetInfo(info.itemId + 1);

                isStrongLvError = Singleton<MiracleMeiLanData>.Instance.GetCurBookLV < nextChapterInfo.MagicBookLvl;

                strongCurrencyStr[0].text = nextChapterInfo.ItemNum + "";
                ItemInfo nextInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.itemId + 1);


                ControlGameObjShow(strongAddObj, true);
                strongAddLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)nextInfo.attrId, nextInfo.attrval - info.attrval);

                bool isOk = Singleton<MiracleHero>.Instance.OnLineHeroRole.element >= nextChapterInfo.ItemNum;
                strongCurrencyStr[0].color = isOk ? Color.white : Color.red;

                // The required book level is shown as tier and star: MagicBookLvl 34 gives tier 4,
                // star 4, the same tier rule page 1 uses.
                int lv = nextChapterInfo.MagicBookLvl / 10 + 1;
                int starLv = nextChapterInfo.MagicBookLvl % 10;

                strongChapterMaxLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6853, lv + "", starLv + "");
                if (Singleton<MiracleMeiLanData>.Instance.GetCurBookLV < nextChapterInfo.MagicBookLvl)
                {
                    strongChapterMaxLvLab.color = Color.red;
                }
                else
                {
                    strongChapterMaxLvLab.color = Color.white;
                }
            }
        }
        else
        {
            // For an empty slot, hides the property row, shows the hint label, and sets the cost
            // to a white 0.
            ControlGameObjShow(strongLabStr[0].transform.parent.gameObject, false);
            strongCurrencyStr[0].text = "0";
            strongCurrencyStr[0].color = Color.white;

            strongChapterSuitLab.gameObject.SetActive(true);
            ControlGameObjShow(strongAddObj, false);

            strongChapterMaxLvLab.text = string.Empty;
        }


        strongCurrencyStr[1].text = Singleton<MiracleHero>.Instance.OnLineHeroRole.element + "";
    }

    /// <summary>
    /// Time of the last accepted chapter level-up click. StarsLvUpQuickReq also reads it for its
    /// 0.8 s guard.
    /// </summary>
    float lastClickTime;
    /// <summary>
    /// Ignores clicks within 0.5 s of the last accepted one. It then checks, in order, max level
    /// (6158), a book level that is too low (6159) and a red cost label (6157), and sends the
    /// request for the selected slot only if all pass. An empty slot shows tip 6386 and leaves the
    /// timer unchanged.
    /// </summary>
    public void OnClickChapterLvUp(GameObject go)
    {
        if (Singleton<MiracleMeiLanData>.Instance.IsEquipChapter(selectChapterPos))
        {
            if (Time.realtimeSinceStartup - lastClickTime < 0.5f)
            {
                return;
            }
            lastClickTime = Time.realtimeSinceStartup;
            if (Singleton<MiracleMeiLanData>.Instance.IsChapterMaxLv(selectChapterPos))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6158), true);
            }
            else if (isStrongLvError)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6159), true);
            }
            else if (strongCurrencyStr[0].color == Color.red)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6157), true);
            }
            else
            {
                DebugUtil.Log("OnClickChapterLvUp" + selectChapterPos);
                Singleton<MiracleMeiLanData>.Instance.SendMagicBookChapterLevelUp(selectChapterPos);
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6386), true);
        }
    }



    /// <summary>
    /// If fast mode is on, switching pages first calls StarsLvUpQuickReq, whose toggle turns it off
    /// unless its 0.8 s guard returns first. Each case shows one right-hand panel, and pages 2 and
    /// 3 select slot 1 and draw it. A toggle name outside 1 to 3 leaves the panels unchanged.
    /// </summary>
    public void OnClickChangePageBtn(GameObject go)
    {
        if (!isNormalStarsLvUp)
        {
            StarsLvUpQuickReq(null);
        }

        UIToggle tog = go.GetComponent<UIToggle>();
        tog.Set(true, true);
        curPage = int.Parse(go.name);

        OnClickCloseItem(null);

        switch (curPage)
        {
            case 1:

                ControlGameObjShow(meiLanBackPack.gameObject, false);
                ControlGameObjShow(m_ChapterStrongObj, false);
                ControlGameObjShow(m_BookObj, true);
                ControlGameObjShow(m_ChapterEhance, false);
                break;
            case 2:

                ControlGameObjShow(meiLanBackPack.gameObject, false);
                ControlGameObjShow(m_ChapterStrongObj, true);
                ControlGameObjShow(m_BookObj, false);
                ControlGameObjShow(m_ChapterEhance, false);
                selectChapterPos = 1;
                UpdateSelectChaperBGState();
                UpdateChapterLvUpInfo();
                break;
            case 3:
                ControlGameObjShow(meiLanBackPack.gameObject, false);
                ControlGameObjShow(m_ChapterStrongObj, false);
                ControlGameObjShow(m_BookObj, false);
                ControlGameObjShow(m_ChapterEhance, true);
                selectChapterPos = 1;
                UpdateSelectChaperBGState();
                UpdateChapterEnhanceInfo();
                break;
        }
    }

    /// <summary>
    /// Redraws page 2 or 3 for the current slot. Page 1 is not redrawn here; ShowMeiLanBook covers
    /// it.
    /// </summary>
    public void UpdateCurPage()
    {
        switch (curPage)
        {
            case 1:
                break;
            case 2:

                UpdateChapterLvUpInfo();
                break;
            case 3:
                UpdateChapterEnhanceInfo();
                break;
        }
    }

    /// <summary>
    /// Draws page 3 for selectChapterPos. UpdateEnhanceAttr first shows or hides all four rows. For
    /// an equipped chapter, rows beyond the top level's attribute count are hidden. Rows within the
    /// current level's count show value/max, and the remaining rows show the tier that unlocks
    /// them.
    /// </summary>
    public void UpdateChapterEnhanceInfo()
    {
        bool isEquip = Singleton<MiracleMeiLanData>.Instance.IsEquipChapter(selectChapterPos);

        enhanceChapterIconSpr.enabled = isEquip;
        enhanceChapterNameLab.enabled = isEquip;
        noChapterTip.SetActive(!isEquip);
        UpdateEnhanceAttr(isEquip);
        if (isEquip)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleMeiLanData>.Instance.GetCurChapter(selectChapterPos).chapterid);
            enhanceChapterIconSpr.spriteName = info.icon;
            enhanceChapterIconSpr.name = info.itemId.ToString();

            enhanceChapterNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
            enhanceChapterNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);

            List<uint> nums = Singleton<MiracleMeiLanData>.Instance.GetSelectPosEnhanceInfo(selectChapterPos);

            int[] ViewSlotLvUp = new int[4];
            int index = 0;
            int index2 = 0;
            // Scans level entries by keys 1 up to the entry count. It records a level each time
            // this chapter's enchant-id string gets longer, up to four levels, and ViewSlotLvUp[i]
            // later serves as the unlock level of row i.
            for (int i = 0; i < InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count; i++)
            {
                var p = InfoMgr<MagicBookLevelInfo>.Instance.GetInfo((i + 1));
                if (p.EnchantAttrId[(selectChapterPos - 1)].Length > index2)
                {
                    ViewSlotLvUp[index] = p.level;
                    index2 = p.EnchantAttrId[(selectChapterPos - 1)].Length;
                    index++;
                    if (index >= ViewSlotLvUp.Length)
                    {
                        break;
                    }
                }
            }

            string[] IDsz = Singleton<MiracleMeiLanData>.Instance.CurBookInfo.EnchantAttrId[selectChapterPos - 1].Split('#');
            string[] temps = Singleton<MiracleMeiLanData>.Instance.CurBookInfo.EnchantAttrVaule[selectChapterPos - 1].Split('#');

            string[] IDszMax = Singleton<MiracleMeiLanData>.Instance.MaxLvlBookInfo.EnchantAttrId[selectChapterPos - 1].Split('#');

            int attrNamesIndex = 1000;

            for (int i = 0; i < m_enhanceobj.Length; i++)
            {
                if (IDszMax.Length <= i)
                {
                    m_enhanceobj[i].gameObject.SetActive(false);
                    continue;
                }

                // The name text id is 1000 plus the value GetCurOccIDByAttrID returns for the
                // attribute id.
                var pos = Singleton<MiracleMeiLanData>.Instance.GetCurOccIDByAttrID(int.Parse(IDszMax[i]));

                m_AttrNames[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNamesIndex + pos);

                if (i < IDsz.Length)
                {
                    uint value = 0;

                    // A missing or zero entry in the list from GetSelectPosEnhanceInfo counts as
                    // 0. Zero also hides the slider's fill sprite.
                    if ((i >= nums.Count || nums[i] == 0))
                    {
                        value = 0;
                    }
                    else
                    {
                        value = nums[i];
                    }

                    // The maximum comes from the current level's value list at the same index. For
                    // example, 30 and 120 give a slider at 0.25 and the text 30/120.
                    int maxValue = int.Parse(temps[i]);

                    m_enhanceAttrSliders[i].value = value * 1f / maxValue;
                    m_enhanceAttrSliders[i].transform.Find("Sprite").gameObject.SetActive(value != 0);
                    m_enhanceAttrValues[i].text = string.Format("{0}/{1}", value.ToString(), maxValue.ToString());

                    m_enhanceNotOpenLabel[i].gameObject.SetActive(false);
                    m_enhanceAttrobj[i].gameObject.SetActive(true);
                    m_enhanceAttrValues[i].gameObject.SetActive(true);

                }
                else
                {
                    // The unlock tier comes from the recorded level: level 25 gives tier 3.
                    int colLv = ViewSlotLvUp[i] / 10 + 1;
                    m_enhanceNotOpenLabel[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6901, colLv + "");
                    m_enhanceNotOpenLabel[i].gameObject.SetActive(true);
                    m_enhanceAttrobj[i].gameObject.SetActive(false);
                    m_enhanceAttrValues[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void UpdateEnhanceAttr(bool show)
    {
        for (int i = 0; i < m_enhanceobj.Length; i++)
        {
            m_enhanceobj[i].SetActive(show);
        }
    }

    public void CloseEnhancePanle(GameObject go)
    {
        SetEnhancePanle(false);
    }

    /// <summary>
    /// Opens the enhance sub panel only for an occupied slot; an empty slot shows tip 6914 instead.
    /// </summary>
    public void OnClickOpenEnhancePanle(GameObject go)
    {
        bool isEquip = Singleton<MiracleMeiLanData>.Instance.IsEquipChapter(selectChapterPos);
        if (isEquip)
        {
            SetEnhancePanle(true);
            meiLanEnhance.OpenEnhancePanle(selectChapterPos);
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6914), true);
        }
    }

    public void SetEnhancePanle(bool open)
    {
        chapterEnhancePanle.SetActive(open);
    }

    /// <summary>
    /// Maps a grade to a text id: 3 gives 6390, 4 and above give 6391, and 2 or any other value
    /// gives 6389.
    /// </summary>
    public int GetColNameId(int lv)
    {
        if (lv == 2)
            return 6389;
        else if (lv == 3)
            return 6390;
        else if (lv >= 4)
            return 6391;
        return 6389;
    }

    /// <summary>
    /// Passes the drag delta to the 3D model manager and closes the suit tips.
    /// </summary>
    public void DragAvatar(GameObject go, Vector2 v)
    {
        Miracle3DUIModelManager.Instance.OnDrag(v);
        OnClickCloseSuitTips(null);
    }


    /// <summary>
    /// Lists the attribute name and value of each equipped chapter whose item passes IsMyOcc. The
    /// lines fill in order into five slots, the size of both temp and the label array. When no
    /// chapter qualifies, the first line shows text 6915.
    /// </summary>
    public void OnClickOpenSuit1Tips(GameObject go)
    {
        ControlGameObjShow(bookSuitObj1, true);
        string[] temp = new string[5];
        int index = 0;
        for (int i = 0; i < Singleton<MiracleMeiLanData>.Instance.GetCurBookChapterList.Count; i++)
        {
            var j = i + 1;
            if (Singleton<MiracleMeiLanData>.Instance.IsEquipChapter(j) && Singleton<MiracleMeiLanData>.Instance.IsMyOcc((int)Singleton<MiracleMeiLanData>.Instance.GetCurBookChapterList[i].chapterid))
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleMeiLanData>.Instance.GetCurBookChapterList[i].chapterid);

                temp[index] = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId + 1000) +" : "+ Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)info.attrId, info.attrval);
                index++;
            }
        }
        for (int i = 0; i < bookSuitLabStr1.Length; i++)
        {
            bookSuitLabStr1[i].text = temp[i];
        }

        if (index == 0)
        {
            bookSuitLabStr1[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(6915);
        }

        OnClickCloseItem(null);
    }

    public void OnClickCloseSuit1Tips(GameObject go)
    {
        ControlGameObjShow(bookSuitObj1, false);
    }

    /// <summary>
    /// With a current suit, rows 0 to 3 show it in white, rows 4 to 7 show nextSuitInfo[1] and rows
    /// 8 to 11 show nextSuitInfo[0] in unEnoughColor. A null next entry shows message 6849 or 6850
    /// in green. Without a current suit, the fixed entries 2005, 3005 and 2010 fill the three
    /// blocks, with rows 7 and 11 in unEnoughColor and the rest grey.
    /// </summary>
    public void OnClickOpenSuitTips(GameObject go)
    {
        ControlGameObjShow(bookSuitObj, true);

        MagicChapterSuitInfo nowSuitInfo = Singleton<MiracleMeiLanData>.Instance.GetMagicChapterSuitInfo();
        if (nowSuitInfo != null)
        {
            int[] chapterLV = Singleton<MiracleMeiLanData>.Instance.GetChapterCurColorLV();
            // The title joins the grade name from GetColNameId(chapterLV[0]) with chapterLV[1].
            // Text 6167 takes the same pair in the opposite order.
            boosSuitNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6164, Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(GetColNameId(chapterLV[0])), chapterLV[1] + "");
            bookSuitLabStr[0].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + nowSuitInfo.attrId[0]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(nowSuitInfo.attrId[0], nowSuitInfo.attrValue[0]);
            bookSuitLabStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + nowSuitInfo.attrId[1]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(nowSuitInfo.attrId[1], nowSuitInfo.attrValue[1]);
            bookSuitLabStr[2].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + nowSuitInfo.attrId[2]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(nowSuitInfo.attrId[2], nowSuitInfo.attrValue[2]);
            bookSuitLabStr[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(6167, chapterLV[1] + "", Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(GetColNameId(chapterLV[0])));
            bookSuitLabStr[0].color = bookSuitLabStr[1].color = bookSuitLabStr[2].color = bookSuitLabStr[3].color = Color.white;


            MagicChapterSuitInfo info = Singleton<MiracleMeiLanData>.Instance.nextSuitInfo[1];
            if (info != null)
            {
                bookSuitLabStr[4].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + info.attrId[0]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(info.attrId[0], info.attrValue[0]);
                bookSuitLabStr[5].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + info.attrId[1]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(info.attrId[1], info.attrValue[1]);
                bookSuitLabStr[6].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + info.attrId[2]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(info.attrId[2], info.attrValue[2]);
                bookSuitLabStr[7].text = Singleton<MiracleLanguageManager>.Instance.GetText(6167, info.ChapterMinLvl + "", Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(GetColNameId(info.ChapterMinGrad)));
                bookSuitLabStr[4].color = bookSuitLabStr[5].color = bookSuitLabStr[6].color = bookSuitLabStr[7].color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                bookSuitLabStr[4].text = Singleton<MiracleLanguageManager>.Instance.GetText(6849);
                bookSuitLabStr[4].color = Color.green;
                bookSuitLabStr[5].text = string.Empty;
                bookSuitLabStr[6].text = string.Empty;
                bookSuitLabStr[7].text = string.Empty;
            }
            info = Singleton<MiracleMeiLanData>.Instance.nextSuitInfo[0];
            if (info != null)
            {
                bookSuitLabStr[8].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + info.attrId[0]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(info.attrId[0], info.attrValue[0]);
                bookSuitLabStr[9].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + info.attrId[1]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(info.attrId[1], info.attrValue[1]);
                bookSuitLabStr[10].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + info.attrId[2]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(info.attrId[2], info.attrValue[2]);
                bookSuitLabStr[11].text = Singleton<MiracleLanguageManager>.Instance.GetText(6167, info.ChapterMinLvl + "", Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(GetColNameId(info.ChapterMinGrad)));


                bookSuitLabStr[8].color = bookSuitLabStr[9].color = bookSuitLabStr[10].color = bookSuitLabStr[11].color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                bookSuitLabStr[8].text = Singleton<MiracleLanguageManager>.Instance.GetText(6850);
                bookSuitLabStr[8].color = Color.green;
                bookSuitLabStr[9].text = string.Empty;
                bookSuitLabStr[10].text = string.Empty;
                bookSuitLabStr[11].text = string.Empty;
            }

        }
        else
        {
            MagicChapterSuitInfo data = InfoMgr<MagicChapterSuitInfo>.Instance.GetInfo(2005);
            int[] nowLV = new int[] { data.ChapterMinGrad, data.ChapterMinLvl };

            boosSuitNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6164, Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(GetColNameId(nowLV[0])), nowLV[1] + "");

            bookSuitLabStr[0].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data.attrId[0]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data.attrId[0], data.attrValue[0]);
            bookSuitLabStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data.attrId[1]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data.attrId[1], data.attrValue[1]);
            bookSuitLabStr[2].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data.attrId[2]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data.attrId[2], data.attrValue[2]);
            bookSuitLabStr[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(6167, nowLV[1] + "", Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(GetColNameId(nowLV[0])));
            bookSuitLabStr[0].color = bookSuitLabStr[1].color = bookSuitLabStr[2].color = bookSuitLabStr[3].color = Color.gray;

            MagicChapterSuitInfo data1_2 = InfoMgr<MagicChapterSuitInfo>.Instance.GetInfo(3005);

            bookSuitLabStr[4].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data1_2.attrId[0]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data1_2.attrId[0], data1_2.attrValue[0]);
            bookSuitLabStr[5].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data1_2.attrId[1]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data1_2.attrId[1], data1_2.attrValue[1]);
            bookSuitLabStr[6].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data1_2.attrId[2]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data1_2.attrId[2], data1_2.attrValue[2]);
            bookSuitLabStr[7].text = Singleton<MiracleLanguageManager>.Instance.GetText(6167, data1_2.ChapterMinLvl + "", Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(GetColNameId(data1_2.ChapterMinGrad)));
            bookSuitLabStr[7].color = Singleton<ToolHelper>.Instance.unEnoughColor;
            bookSuitLabStr[4].color = bookSuitLabStr[0].color;
            bookSuitLabStr[5].color = bookSuitLabStr[0].color;
            bookSuitLabStr[6].color = bookSuitLabStr[0].color;


            MagicChapterSuitInfo data2_1 = InfoMgr<MagicChapterSuitInfo>.Instance.GetInfo(2010);

            bookSuitLabStr[8].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data2_1.attrId[0]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data2_1.attrId[0], data2_1.attrValue[0]);
            bookSuitLabStr[9].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data2_1.attrId[1]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data2_1.attrId[1], data2_1.attrValue[1]);
            bookSuitLabStr[10].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + data2_1.attrId[2]) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue(data2_1.attrId[2], data2_1.attrValue[2]);
            bookSuitLabStr[11].text = Singleton<MiracleLanguageManager>.Instance.GetText(6167, data2_1.ChapterMinLvl + "", Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(GetColNameId(data2_1.ChapterMinGrad)));
            bookSuitLabStr[11].color = Singleton<ToolHelper>.Instance.unEnoughColor;

            bookSuitLabStr[8].color = bookSuitLabStr[0].color;
            bookSuitLabStr[9].color = bookSuitLabStr[0].color;
            bookSuitLabStr[10].color = bookSuitLabStr[0].color;
        }

        OnClickCloseItem(null);
    }

    public void OnClickCloseSuitTips(GameObject go)
    {
        ControlGameObjShow(bookSuitObj, false);
    }

    /// <summary>
    /// Destroys the 3D model and clears the item selection. It stops fast mode so no queued chain
    /// step fires after the panel closes, then closes the panel.
    /// </summary>
    public void OnClickClose(GameObject go)
    {
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        OnClickCloseItem(null);
        StopStarsFastLvUp();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIMagicBook);
    }

    /// <summary>
    /// Loads an effect asynchronously and parents it under parent; a null parent loads nothing. The
    /// setup matches the idle effect in Init but uses render queue 3500. It also adds
    /// MiracleEffectDestroyTime with destroyTime 2.5.
    /// </summary>
    public void CreateSucParticle(string path, Transform parent)
    {
        if (null != parent)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject),
            (asset) =>
            {
                GameObject particle = (GameObject)asset;
                if (particle != null)
                {
                    GameObject ga = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
                    ga.transform.parent = parent;
                    ga.transform.localScale = Vector3.one;
                    ga.transform.localPosition = Vector3.zero;

                    ga.layer = 5;
                    for (var i = 0; i < ga.transform.childCount; i++)
                    {
                        ga.transform.GetChild(i).gameObject.layer = 5;
                    }
                    //最后设置渲染顺序
                    Renderer[] tabRenders = ga.transform.GetComponentsInChildren<Renderer>();

                    if (tabRenders != null && tabRenders.Length > 0)
                    {
                        for (int i = 0; i < tabRenders.Length; ++i)
                        {
                            if (tabRenders[i].sharedMaterial != null)
                            {
                                tabRenders[i].sharedMaterial.renderQueue = 3500;
                            }
                        }
                    }

                    MiracleEffectDestroyTime temp = ga.AddComponent<MiracleEffectDestroyTime>();
                    if (null!=temp)
                    {
                        temp.destroyTime = 2.5f;
                    }
                }
            });
        }
    }

    /// <summary>
    /// Stops fast mode before showing the help window.
    /// </summary>
    public void OnClickOpenHelp(GameObject go)
    {
        StopStarsFastLvUp();
        helpTipsObj.SetActive(true);
    }

    public void OnClickCloseHelp(GameObject go)
    {
        helpTipsObj.SetActive(false);
    }
    /// <summary>
    /// Resets to page 1 with the backpack, both chapter pages, both suit tips and the enhance panel
    /// closed. It then clears the slot to -1.
    /// </summary>
    public void OnMoveOut()
    {
        curPage = 1;
        OnClickCloseItem(null);
        ControlGameObjShow(meiLanBackPack.gameObject, false);
        ControlGameObjShow(m_ChapterStrongObj, false);
        ControlGameObjShow(m_ChapterEhance, false);
        ControlGameObjShow(bookSuitObj, false);
        ControlGameObjShow(bookSuitObj1, false);
        meiLanEnhance.CloseEnhancePanle(null);
        ControlGameObjShow(m_BookObj, true);

        ReSetSelectChapterBGState();
    }
}
