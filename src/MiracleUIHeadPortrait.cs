/*
 * Drives a portrait selection panel. It lists the portraits whose showOccpGrade config holds the
 * online hero's occupation, with unlocked ones first and then by descending quality, and shows
 * details plus an activate-or-change button for the selected one. Opening runs OpenUI, then
 * CreateHeadGrid (which loads the item prefab once), then InitLeftHeadiconGrid, which spawns one
 * MiracleUIHeadItem per entry and, after a short coroutine delay, selects a portrait through
 * OnHeadIconClick. The button only sends an unlock or change request. The panel refreshes later
 * through two static actions that Awake points at this instance and OnDestroy clears.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class MiracleUIHeadPortrait : MonoBehaviour
{
    public GameObject Bg;
    public GameObject btnClose;
    public GameObject PanelItemActiver;
    public GameObject PanelConditionActivator;
    public GameObject PanelChangeHead;
    public UISprite spr_alreadyhas;
    public GameObject m_Btn_AtyOrChange;
    public BoxCollider BtnActiveColider;
    public UISprite m_activeSpr;
    public UILabel lab_tn_AtyOrChange;
    public UILabel lab_Name;
    public UILabel lab_Desc;
    public UITexture HalfBodyTexture;
    public UILabel lab_using;

    public UIGrid RewardItemGrid;
    /// <summary>
    /// One entry per child of RewardItemGrid, filled in InitCompoment. SetActiveMaterial indexes it
    /// by the position of each cost entry, so it needs at least as many slots as a portrait has
    /// cost entries.
    /// </summary>
    public List<GameObject> RewardItem = new List<GameObject> { };
    public UILabel lab_ConditionDesc;
    public Transform Grid;
    /// <summary>
    /// Cached list-item prefab. It stays null until the first asynchronous load in CreateHeadGrid
    /// finishes, and every later grid build reuses it.
    /// </summary>
    private GameObject prb_headItem;
    private Transform myTrans;
    /// <summary>
    /// Guards InitCompoment so the child lookups and click bindings run once, even though Awake,
    /// OpenUI and OnHeadIconClick all call it.
    /// </summary>
    private bool isInit;
    private HeadIconUnlockType headIconType;
    

    /// <summary>
    /// Config rows for the hero's occupation. OnHeadIconClick looks the clicked id up here, so this
    /// list has to be rebuilt whenever headInfoDatas is.
    /// </summary>
    List<HeadIconInfo> headIconInfo = new List<HeadIconInfo> { };
    /// <summary>
    /// Spawned list items, in the same order as headInfoDatas at build time.
    /// OnHeadIconActiveCallBack pairs the two lists by index.
    /// </summary>
    List<MiracleUIHeadItem> headItems = new List<MiracleUIHeadItem> { };
    List<HeadInfoData> headInfoDatas = new List<HeadInfoData> { };
    /// <summary>
    /// The currently selected list item. OnHeadIconClick sets it, and the action button reads its
    /// id and unlock flag.
    /// </summary>
    MiracleUIHeadItem headItem = new MiracleUIHeadItem();

    /// <summary>
    /// Static entry points that Awake binds to this instance. Code outside the panel can update it
    /// without holding a reference, and they are nulled in OnDestroy.
    /// </summary>
    public static Action<int> OnActiveHeadIconCallBack;
    public static Action OnChangeHeadIconCallBack;
    /// <summary>
    /// Zero means "select the portrait the hero is using". Any other value is a portrait id to jump
    /// to. OpenUI overwrites it only with a non-zero argument, so a jump target survives later
    /// OpenUI() calls until OnDestroy resets it.
    /// </summary>
    public int curHeadIconId = 0;

    /// <summary>
    /// Pairs a config row with whether the online hero has already unlocked it. This pair is the
    /// sort key and the data handed to each list item.
    /// </summary>
    public class HeadInfoData
    {
        public HeadIconInfo HeadInfo = new HeadIconInfo { };
        public bool hasActive;

        public HeadInfoData(HeadIconInfo info, bool flag)
        {
            this.HeadInfo = info;
            this.hasActive = flag;
            DebugUtil.Log(string.Format("<color=yellow>{0} {1}</color>", info.id, flag));
        }

    }

    /// <summary>
    /// Components are resolved before the static actions are exposed, so a callback never reaches
    /// an instance whose fields are still unset.
    /// </summary>
    public void Awake()
    {
        InitCompoment();
        OnActiveHeadIconCallBack = OnHeadIconActiveCallBack;
        OnChangeHeadIconCallBack = OnHeadIconChangeCallBack;
    }

    /// <summary>
    /// Resolves every widget by a fixed child path under this object. A renamed or moved child
    /// makes FindChild return null, and the following .gameObject or GetComponent call then fails.
    /// </summary>
    public void InitCompoment()
    {
        if (isInit)
        {
            return;
        }

        isInit = true;
        myTrans = transform;
        Bg = myTrans.FindChild("UI_BG").gameObject;
        Grid = myTrans.FindChild("HeadList/Grid");
        btnClose = myTrans.FindChild("UI_BG/BtnClose").gameObject;
        PanelItemActiver = myTrans.FindChild("Right_Message/ItemActivator").gameObject;
        PanelConditionActivator = myTrans.FindChild("Right_Message/ConditionActivator").gameObject;
        PanelChangeHead = myTrans.FindChild("Right_Message/ChangeHead").gameObject;
        spr_alreadyhas = myTrans.FindChild("Right_Message/ChangeHead/Sprite").GetComponent<UISprite>();
        m_Btn_AtyOrChange = myTrans.FindChild("Right_Message/UI_Btn_AtyOrChange").gameObject;
        m_activeSpr = m_Btn_AtyOrChange.GetComponent<UISprite>();
        lab_tn_AtyOrChange = myTrans.FindChild("Right_Message/UI_Btn_AtyOrChange/Label").GetComponent<UILabel>();
        lab_Name = myTrans.FindChild("Right_Message/Label_Name").GetComponent<UILabel>();
        lab_Desc = myTrans.FindChild("Right_Message/Label_Discribe").GetComponent<UILabel>();
        lab_ConditionDesc = myTrans.FindChild("Right_Message/ConditionActivator/Label_Condition").GetComponent<UILabel>();
        HalfBodyTexture = myTrans.FindChild("UI_BG/UI_RightBG/UI_BigHead").GetComponent<UITexture>();
        lab_using = myTrans.FindChild("Right_Message/Label_using").GetComponent<UILabel>();
        BtnActiveColider = m_Btn_AtyOrChange.GetComponent<BoxCollider>();
        RewardItemGrid = myTrans.FindChild("Right_Message/ItemActivator/RewardItem").GetComponent<UIGrid>();
        // Child slots are found by the pattern "Item0" plus a 1-based index, so i = 0 looks up
        // "Item01" and i = 1 looks up "Item02". The list order therefore follows those names, not
        // the sibling order.
        for (int i = 0; i < RewardItemGrid.transform.childCount; i++)
        {
            RewardItem.Add(RewardItemGrid.transform.FindChild("Item0" + (i + 1).ToString()).gameObject);
        }

        // The same button both unlocks and equips; OnBtnActiveOrChangeClick picks which from the
        // selected item's state. Clicking the background only closes a shared item-detail popup.
        UIEventListener.Get(m_Btn_AtyOrChange).onClick = OnBtnActiveOrChangeClick;
        UIEventListener.Get(btnClose).onClick = OnCloseClick;
        UIEventListener.Get(Bg).onClick = CloseItemDetial;
    }

    public void OnCloseClick(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIHeadPortrait);
    }

    /// <summary>
    /// 按照是否有,颜色排序
    /// </summary>
    public int MyComnpareHeadData(HeadInfoData headData1, HeadInfoData headData2)
    {
        int result = 0;
        // Arguments are swapped to sort in descending order. If data1 is unlocked and data2 is
        // not, false.CompareTo(true) gives -1, so data1 comes first. Quality is then compared the
        // same way, so among unlocked portraits a quality of 5 sorts before 3. Full ties return 0,
        // and because List.Sort is not stable, tied entries keep no guaranteed order.
        result = headData2.hasActive.CompareTo(headData1.hasActive);
        if (result != 0)
        {
            return result;
        }

        result = headData2.HeadInfo.quality.CompareTo(headData1.HeadInfo.quality);
        if (result != 0)
        {
            return result;
        }

        return result;
    }

    /// <summary>
    /// 刷新响应头像ID
    /// </summary>
    public void RefreshActiveHeadIconData()
    {
        // Rebuilds only the data lists and leaves the spawned items alone. The occupation filter
        // is a substring search on the string form of the occupation inside showOccpGrade, the
        // same test OpenUI uses.
        headInfoDatas.Clear();
        headIconInfo = InfoMgr<HeadIconInfo>.Instance.InfoDic.Values.Where(s => s.showOccpGrade.IndexOf(MiracleHero.Instance.OnLineHeroRole.occupation.ToString()) != -1).ToList();
        // With no matching config the method returns with headInfoDatas empty.
        // OnHeadIconActiveCallBack then has nothing to pair with list items.
        if (headIconInfo.Count == 0)
        {
            return;
        }
        foreach (var info in headIconInfo)
        {
            headInfoDatas.Add(new HeadInfoData(info, MiracleHero.Instance.OnLineHeroRole.hasActiveHeadIcons.Contains(info.id)));
        }
    }

    /// <summary>
    /// 打开头像界面
    /// </summary>
    public void OpenUI(int headIconId = 0)
    {
        // Zero keeps the previous curHeadIconId rather than clearing it.
        if (headIconId != 0) {
            curHeadIconId = headIconId;
        }
 
        // The player-info panel is hidden while this one is open. OnHeadIconActiveCallBack still
        // refreshes that panel if it is active.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPlayerInfo);
        InitCompoment();
        // Old items are destroyed up front. If the prefab is still loading, the grid stays empty
        // until the load callback builds it.
        NGUITools.DestroyChildren(Grid);
        DebugUtil.Log(string.Format("<color=yellow>打开头像界面,当前职业ID:{0}，使用的头像ID：{1}</color>", MiracleHero.Instance.OnLineHeroRole.occupation, MiracleHero.Instance.OnLineHeroRole.currHeadIconId));
        headIconInfo.Clear();
        headInfoDatas.Clear();
        headIconInfo = InfoMgr<HeadIconInfo>.Instance.InfoDic.Values.Where(s => s.showOccpGrade.IndexOf(MiracleHero.Instance.OnLineHeroRole.occupation.ToString()) != -1).ToList();
            foreach (var info in headIconInfo)
			{
			headInfoDatas.Add(new HeadInfoData(info, MiracleHero.Instance.OnLineHeroRole.hasActiveHeadIcons.Contains(info.id)));
			}
		// Sorted before CreateHeadGrid so the spawn order, and with it headItems, matches the
		// sorted data.
		headInfoDatas.Sort(MyComnpareHeadData);
        CreateHeadGrid();
        
    }

    /// <summary>
    /// 创建头像
    /// </summary>
    public void CreateHeadGrid()
    {
        // The first call builds the grid inside the load callback, so InitLeftHeadiconGrid runs
        // later than OpenUI returns. Later calls build synchronously from the cached prefab.
        if (null == prb_headItem)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("HeadItem", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), delegate (UnityEngine.Object asset) {
                prb_headItem = (GameObject)asset;
                InitLeftHeadiconGrid();
            });
        }
        else
        {
            InitLeftHeadiconGrid();
        }
    }

    /// <summary>
    /// 初始化左边头像列表.
    /// </summary>
    public void InitLeftHeadiconGrid()
    {
        // Clears any children again because the prefab callback may run after other code has
        // already filled the grid.
        if (Grid.childCount > 0)
        {
            NGUITools.DestroyChildren(Grid);
        }
        headItems.Clear();
        foreach (var info in headInfoDatas)
        {
            if (Grid == null)
            {
                return;
            }
            // Spawned far off screen at x = 5000 and only then parented and zeroed, so the item
            // does not flash at a visible spot before Reposition lays out the grid.
            GameObject go = UnityEngine.Object.Instantiate(prb_headItem, new Vector3(5000, 0, 0), Quaternion.identity) as GameObject;
            MiracleUIHeadItem headComp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHeadItem>(go);
            // The icon object's name carries the portrait id. OnHeadIconClick parses go.name back
            // into the id, so this name must stay a plain integer.
            headComp.m_IconHead.name = info.HeadInfo.id.ToString();
            headItems.Add(headComp);
            headComp.SetData(info, MiracleHero.Instance.OnLineHeroRole.currHeadIconId);
            go.transform.parent = Grid;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            // Every icon routes its click into OnHeadIconClick, which needs the icon object
            // itself, not the item root.
            UIEventListener.Get(headComp.m_IconHead.gameObject).onClick = OnHeadIconClick;
        }
        Grid.GetComponent<UIGrid>().Reposition();

        // Selection is deferred to a coroutine. The waits let the freshly spawned items and the
        // grid layout settle before the selection frame is shown.
        if (curHeadIconId == 0)
        {
            StartCoroutine(SelectUseingHeadIcon());
        }
        else
        {
            StartCoroutine(SelecttargetHeadIcon(curHeadIconId));
        }
    }

    /// <summary>
    /// 加载默认选择
    /// </summary>
    public IEnumerator SelectUseingHeadIcon()
    {
        // After 0.2 s it clicks every item whose id equals the portrait in use. With no portrait
        // in use, it sets the hero's current id to 1 in client memory and selects the first item,
        // which requires at least one item in the list.
        yield return new WaitForSeconds(0.2f);
        DebugUtil.Log("当前使用头像ID：" + MiracleHero.Instance.OnLineHeroRole.currHeadIconId.ToString());
        if (MiracleHero.Instance.OnLineHeroRole.currHeadIconId != 0)
        {
            for (int i = 0; i < headItems.Count; i++)
            {
                if (headItems[i].headInfoID == MiracleHero.Instance.OnLineHeroRole.currHeadIconId)
                {
                    OnHeadIconClick(headItems[i].m_IconHead.gameObject);
                }
            }
        }
        else
        {
            MiracleHero.Instance.OnLineHeroRole.currHeadIconId = 1;
            OnHeadIconClick(headItems[0].m_IconHead.gameObject);
        }
    }

    /// <summary>
    /// 从头像到跳转
    /// </summary>
    public IEnumerator SelecttargetHeadIcon(int headIconId)
    {
        // After 0.5 s it selects the first item whose id matches. If no item matches, nothing is
        // selected and headItem keeps its previous value.
        yield return new WaitForSeconds(0.5f);
        DebugUtil.Log("跳转->需要选中的头像ID：" + headIconId.ToString());
        for (int i = 0; i < headItems.Count; i++)
        {
            if (headItems[i].headInfoID == headIconId)
            {
                OnHeadIconClick(headItems[i].m_IconHead.gameObject);
                break;
            }
        }
    }

    /// <summary>
    /// Requires go to be an icon object made by InitLeftHeadiconGrid. Its name must parse as an id
    /// present in headIconInfo and headItems, and its parent's first child is the selection frame.
    /// The default null cannot be used. The method first hides every item's highlight, then shows
    /// only this one.
    /// </summary>
    public void OnHeadIconClick(GameObject go = null)
    {
        InitCompoment();
        ResetSelectMask();
        //选中点击框
        go.transform.parent.GetChild(0).gameObject.SetActive(true);
        var info = headIconInfo.Where(s => s.id == int.Parse(go.name)).FirstOrDefault();
        // The status label is reset to white on every click because the same label shows "in use",
        // "wrong occupation" and similar states.
        lab_using.color = new Color(1, 1, 1, 1);
        headItem = headItems.Where(s => s.headInfoID == info.id).FirstOrDefault();

        //已拥有
        if (headItem.isUnlock)
        {
            if (info.occpId.IndexOf(MiracleHero.Instance.OnLineHeroRole.occupation.ToString()) == -1)
            {
                DebugUtil.Log("<color=red>" + info.occpId + " don't contain " + MiracleHero.Instance.OnLineHeroRole.occupation.ToString() + "</color>");
                lab_using.gameObject.SetActive(true);
                PanelItemActiver.gameObject.SetActive(false);
                PanelChangeHead.SetActive(false);
                PanelConditionActivator.gameObject.SetActive(false);
                lab_using.text = MiracleLanguageManager.Instance.GetText(6770);
                m_Btn_AtyOrChange.SetActive(false);
            }
            else
            {
                PanelItemActiver.gameObject.SetActive(false);
                PanelConditionActivator.gameObject.SetActive(false);
                PanelChangeHead.gameObject.SetActive(true);
                spr_alreadyhas.gameObject.SetActive(true);
                lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6148).cn;
                // The portrait already in use gets the "in use" text and no button. Any other
                // unlocked portrait gets an enabled, non-gray change button.
                if (MiracleHero.Instance.OnLineHeroRole.currHeadIconId == info.id)
                {
                    lab_using.gameObject.SetActive(true);
                    lab_using.text = MiracleLanguageManager.Instance.GetText(6769);
                    spr_alreadyhas.gameObject.SetActive(true);
                    m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_activeSpr.atlas);
                    BtnActiveColider.enabled = true;
                    m_Btn_AtyOrChange.SetActive(false);
                }
                else
                {
                    lab_using.gameObject.SetActive(false);
                    spr_alreadyhas.gameObject.SetActive(true);
                    m_Btn_AtyOrChange.SetActive(true);
                    m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_activeSpr.atlas);
                    BtnActiveColider.enabled = true;
                }

            }


        }
        else
        {
            // Locked portraits pick the right-hand panel by unlock type. For types without a case
            // here, the panels, button and label stay as the previous selection left them, apart
            // from the shared updates after the switch.
            switch (info.unlockType)
            {
                case HeadIconUnlockType.HeadIconUnlockType_Init:
                    {//初始化类型显示
                        PanelItemActiver.gameObject.SetActive(false);
                        PanelConditionActivator.gameObject.SetActive(false);
                        PanelChangeHead.gameObject.SetActive(true);
                        lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6148).cn;
                        m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_activeSpr.atlas);
                        BtnActiveColider.enabled = true;
                        lab_using.gameObject.SetActive(false);
                        m_Btn_AtyOrChange.SetActive(true);
                        break;
                    }
                case HeadIconUnlockType.HeadIconUnlockType_Item://道具激活类型
                    {
                        // Item unlock shows the cost list. SetActiveMaterial fills the slots from
                        // the same "id#count|id#count" argument string that
                        // IsHeroHeadIconCanActive checks.
                        PanelItemActiver.gameObject.SetActive(true);
                        PanelConditionActivator.gameObject.SetActive(false);
                        PanelChangeHead.gameObject.SetActive(false);
                        lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                        SetActiveMaterial(info.ActiveItemArgs);
                        if (info.occpId.IndexOf(MiracleHero.Instance.OnLineHeroRole.occupation.ToString()) == -1)
                        {
                            DebugUtil.Log("<color=red>" + info.occpId + " don't contain " + MiracleHero.Instance.OnLineHeroRole.occupation.ToString() + "</color>");
                            lab_using.gameObject.SetActive(true);
                            lab_using.text = MiracleLanguageManager.Instance.GetText(6770);
                            m_Btn_AtyOrChange.SetActive(false);
                            // Leaves the switch early; the code after the switch still hides
                            // spr_alreadyhas.
                            break;
                        }
                        else
                        {
                           
                            if (IsHeroHeadIconCanActive(info))//条件满足可激活
                            {
                            
                                m_Btn_AtyOrChange.SetActive(true);
                                lab_using.gameObject.SetActive(false);
                                m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_activeSpr.atlas);
                                lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                                BtnActiveColider.enabled = true;
                            }
                            else
                            {
                                m_Btn_AtyOrChange.SetActive(true);
                                lab_using.gameObject.SetActive(false);
                                // When the requirement is not met, the button stays visible but is
                                // grayed by swapping to the gray atlas. Its collider is disabled,
                                // so it can't be clicked.
                                m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_activeSpr.atlas);
                                lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                                BtnActiveColider.enabled = false;
                            }
                        }
                        break;
                    }

                case HeadIconUnlockType.HeadIconUnlockType_Level://等级激活类型
                    {
                 
                        PanelItemActiver.gameObject.SetActive(false);
                        PanelConditionActivator.gameObject.SetActive(true);
                        PanelChangeHead.gameObject.SetActive(false);
                        lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                        // ActiveItemArgs is the required level as a plain integer here. Both it
                        // and the hero's level go through GetCurLvlShowName before being inserted
                        // into the condition text.
                        lab_ConditionDesc.text = string.Format(MiracleLanguageManager.Instance.GetText(info.ConditionDescLanID), Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)MiracleHero.Instance.OnLineHeroRole.level), Singleton<ToolHelper>.Instance.GetCurLvlShowName(int.Parse(info.ActiveItemArgs)));
                        if (info.occpId.IndexOf(MiracleHero.Instance.OnLineHeroRole.occupation.ToString()) == -1)
                        {
                            DebugUtil.Log("<color=red>" + info.occpId + " don't contain " + MiracleHero.Instance.OnLineHeroRole.occupation.ToString() + "</color>");
                            lab_using.gameObject.SetActive(true);
                            lab_using.text = MiracleLanguageManager.Instance.GetText(6770);
                            m_Btn_AtyOrChange.SetActive(false);
                        }
                        else
                        {
                            if (IsHeroHeadIconCanActive(info))//条件满足可激活
                            {
                                m_Btn_AtyOrChange.SetActive(true);
                                lab_using.gameObject.SetActive(false);
                                m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_activeSpr.atlas);
                                lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                                BtnActiveColider.enabled = true;
                            }
                            else
                            {
                                m_Btn_AtyOrChange.SetActive(true);
                                lab_using.gameObject.SetActive(false);
                                m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_activeSpr.atlas);
                                lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                                BtnActiveColider.enabled = false;
                            }
                        }

                        break;
                    }

                case HeadIconUnlockType.HeadIconUnlockType_OccpationUpgrade://职业转职
                    {
                        // The displayed grade is reduced by one when the occupation's baseOcc is
                        // 1, so a hero at grade 3 would see 2. The requirement text uses the raw
                        // ActiveItemArgs, and the unlock check itself compares the unadjusted
                        // grade.
                        int grade = MiracleHero.Instance.OnLineHeroRole.occupationGrade;
                        var oppinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(MiracleHero.Instance.OnLineHeroRole.occupation);
                        if (info != null)
                        {
                            if (oppinfo.baseOcc == 1)
                            {
                                grade--;
                            }
                        }

                        PanelItemActiver.gameObject.SetActive(false);
                        PanelConditionActivator.gameObject.SetActive(true);
                        PanelChangeHead.gameObject.SetActive(false);
                        lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                        lab_ConditionDesc.text = string.Format(MiracleLanguageManager.Instance.GetText(info.ConditionDescLanID), grade, info.ActiveItemArgs);
                        if (info.occpId.IndexOf(MiracleHero.Instance.OnLineHeroRole.occupation.ToString()) == -1)
                        {
                            DebugUtil.Log("<color=red>" + info.occpId + " don't contain " + MiracleHero.Instance.OnLineHeroRole.occupation.ToString() + "</color>");
                            lab_using.gameObject.SetActive(true);
                            lab_using.text = MiracleLanguageManager.Instance.GetText(6770);
                            m_Btn_AtyOrChange.SetActive(false);
                        }
                        else
                        {
                            if (IsHeroHeadIconCanActive(info))//条件满足可激活
                            {
                                m_Btn_AtyOrChange.SetActive(true);
                                lab_using.gameObject.SetActive(false);
                                m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_activeSpr.atlas);
                                lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                                BtnActiveColider.enabled = true;
                            }
                            else
                            {
                                m_Btn_AtyOrChange.SetActive(true);
                                lab_using.gameObject.SetActive(false);
                                m_activeSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_activeSpr.atlas);
                                lab_tn_AtyOrChange.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(6147).cn;
                                BtnActiveColider.enabled = false;
                            }
                        }

                        break;
                    }
            }
            // A locked portrait never shows the "already owned" mark, whatever its unlock type.
            spr_alreadyhas.gameObject.SetActive(false);
        }
        // The display name is wrapped in an NGUI colour tag chosen from the quality, and "[-]"
        // closes that tag.
        lab_Name.text = Singleton<ToolHelper>.Instance.GetHexColor(info.quality) + MiracleLanguageManager.Instance.GetText(info.HeadIconNameLanID) + "[-]";
        lab_Desc.text = MiracleLanguageManager.Instance.GetText(info.HalfIconDescLanID);

        headIconType = info.unlockType;
        GetTextureByPath(info);
    }

    /// <summary>
    /// 英雄 是否可激活 头像
    /// </summary>
    /// <param name="headIconinfo"></param>
    /// <returns></returns>
    public bool IsHeroHeadIconCanActive(HeadIconInfo headIconinfo)
    {
        // Returns true only when the occupation appears in occpId and the unlock type's
        // requirement is met. Init, None and unknown types always return false, so those portraits
        // never count as activatable here.
        bool canActive = false;
        if (headIconinfo != null)
        {
            //限制职业
            if (headIconinfo.occpId.IndexOf(MiracleHero.Instance.OnLineHeroRole.occupation.ToString()) == -1)
            {
                return false;
            }
            switch (headIconinfo.unlockType)
            {
                case HeadIconUnlockType.HeadIconUnlockType_Item://道具
                    {
                        // Item requirements are "itemId#count" pairs joined by '|', and any one
                        // satisfied pair is enough. For "1001#5|1002#3", a backpack holding 6 of
                        // item 1001 returns true on the first pair. Every entry must contain both
                        // parts, because index 1 is parsed.
                        var arr_arg_itemID = headIconinfo.ActiveItemArgs.Split('|');
                        foreach (var arg_itemID in arr_arg_itemID)
                        {
                            var spec = arg_itemID.Split('#');
                            if (spec.Length > 0)
                            {
                                var countSelf = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(spec[0]));
                                if (countSelf >= int.Parse(spec[1]))
                                {
                                    canActive = true;
                                    DebugUtil.Log(string.Format("<color=yellow>道具激活：{0}可激活</color>", headIconinfo.id));
                                    break;
                                }
                            }
                        }
                        break;
                    }
                case HeadIconUnlockType.HeadIconUnlockType_Level:
                    {
                        // ActiveItemArgs must be a plain integer for level unlocks. A hero at
                        // level 30 passes an argument of "30" but not "31".
                        var leval = int.Parse(headIconinfo.ActiveItemArgs);
                        if (MiracleHero.Instance.OnLineHeroRole.level >= leval)
                        {
                            canActive = true;
                            DebugUtil.Log(string.Format("<color=yellow>等级激活：{0}可激活</color>", headIconinfo.id));
                        }

                        break;
                    }

                case HeadIconUnlockType.HeadIconUnlockType_OccpationUpgrade:
                    {
                        // The grade requirement is compared against the hero's unadjusted
                        // occupationGrade, not the decremented value shown in the condition text.
                        var activateGrade = int.Parse(headIconinfo.ActiveItemArgs);
                        if (MiracleHero.Instance.OnLineHeroRole.occupationGrade >= activateGrade)
                        {
                            canActive = true;
                            DebugUtil.Log(string.Format("<color=yellow>转职激活：{0}可激活</color>", headIconinfo.id));
                        }
                        break;
                    }
                case HeadIconUnlockType.HeadIconUnlockType_None:
                    break;
                case HeadIconUnlockType.HeadIconUnlockType_Init:
                    break;
                default:
                    break;
            }
        }
        else
        {
            DebugUtil.Log("info is null");
        }
        DebugUtil.Log("canActive:" + canActive);
        return canActive;
    }

    /// <summary>
    /// 左侧半身像.
    /// </summary>
    public void GetTextureByPath(HeadIconInfo info)
    {
        // Loads the large image asynchronously by its config name. Clicking quickly can start
        // several loads, and each result is applied when it arrives.
        var name = info.HalfBodyImgName;
        if (HalfBodyTexture != null)
        {
			MiracleResourceManager.Instance.LoadAssetBundle(name, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate (UnityEngine.Object asset)
			{
                //界面关掉后依然执行回调
                if (this != null)
                {
                    Texture texture = (Texture)asset;
                    if (texture != null)
                    {
                        HalfBodyTexture.mainTexture = texture;
                        HalfBodyTexture.MarkAsChanged();
                        texture = null;
                    }
                    else
                    {
                        DebugUtil.LogError("cant find npc icon in Resources/Texture " + name);
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(name, MiracleEnumType.TargetType.TEXTURE);
                }
			});

        }

    }

    /// <summary>
    /// Relies on Unity's bool conversion of the selected item. It sends an unlock request for a
    /// locked portrait and a change request for an unlocked one. Nothing on screen changes here;
    /// the refresh comes through the static callbacks.
    /// </summary>
    public void OnBtnActiveOrChangeClick(GameObject go)
    {
        if (headItem)
        {
            if (!headItem.isUnlock)//激活头像
            {
                OnCmdActiveHeadIconReq(headItem.headInfoID);
            }
            else//改变头像
            {
                OnCmdChangeHeadIconReq(headItem.headInfoID);

            }
        }
        else
        {
            DebugUtil.Log("请先选择一个头像");
        }
    }

    /// <summary>
    /// 激活头像请求.
    /// </summary>
    public void OnCmdActiveHeadIconReq(int headIconID)
    {
        // Serialises the unlock request with its packet id and sends it. Whether the unlock
        // succeeds is decided outside this panel.
        DebugUtil.Log(string.Format("要激活的头像ID：{0}", headIconID));
        var req = new Proto.CmdAttrHeadIconUnlockReq();
        req.headIcon = headIconID;
        byte[] message = BaseMessage.Instance.GetData<Proto.CmdAttrHeadIconUnlockReq>(req, (int)Packet.Id.CmdAttrHeadIconUnlockReq);
        Net.NetClient.Instance.SendData(message);
    }

    /// <summary>
    /// 更换头像请求.
    /// </summary>
    public void OnCmdChangeHeadIconReq(int headIconID)
    {
        // Same send path as the unlock request, but for equipping an already unlocked portrait.
        var req = new Proto.CmdAttrHeadIconChangeReq();
        req.headIcon = headIconID;
        byte[] message = BaseMessage.Instance.GetData(req, (int)Packet.Id.CmdAttrHeadIconChangeReq);
        Net.NetClient.Instance.SendData(message);
    }

    /// <summary>
    /// 重置选中框
    /// </summary>
    public void ResetSelectMask()
    {
        // Hides every item's highlight. Callers then turn on a single frame, so at most one item
        // looks selected.
        for (int i = 0; i < headItems.Count; i++)
        {
            headItems[i].m_brightSelect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows one reward slot per '|' entry and hides the rest. With "1001#5|1002#3" and four slots,
    /// slots 0 and 1 are filled with item info and required count, and slots 2 and 3 are hidden.
    /// More entries than slots would index past RewardItem.
    /// </summary>
    public void SetActiveMaterial(string itemArgs)
    {
        string[] args = itemArgs.Split('|');
        for (int i = 0; i < args.Length; i++)
        {
            RewardItem[i].SetActive(true);
            string[] commonArgs = args[i].Split('#');
            if(commonArgs.Length > 0)
            {
                int itemID = int.Parse(commonArgs[0]);
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
                MiracleUIHeadPortraitActiveItem activeItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHeadPortraitActiveItem>(RewardItem[i]);
                activeItem.SetData(itemInfo, int.Parse(commonArgs[1]));
            }

            
        }
        for (int j = args.Length; j < RewardItem.Count; j++)
        {
            RewardItem[j].SetActive(false);
        }
        RewardItemGrid.Reposition();
    }

    /// <summary>
    /// 当点击到界面其他位置时,关闭道具详细面板
    /// </summary>
    public void CloseItemDetial(GameObject go = null)
    {
        // Background clicks close the shared item-detail popup, if it is open, so it does not stay
        // over this panel.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo UIItemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != UIItemBox)
            {
                UIItemBox.Close(null);
            }
        }
    }

    /// <summary>
    /// Rebuilds and re-sorts the data after an unlock, then reloads the existing items in place by
    /// index instead of respawning them. This relies on headItems holding at least as many items as
    /// the rebuilt headInfoDatas. The newly unlocked portrait is selected so its now-unlocked panel
    /// appears at once.
    /// </summary>
    public void OnHeadIconActiveCallBack(int newActiveId)
    {
        DebugUtil.Log("头像激活回调，重新排序及刷新头像列表 newActiveId：" + newActiveId);
        ResetSelectMask();
        RefreshActiveHeadIconData();
        headInfoDatas.Sort(MyComnpareHeadData);
        for (int i = 0; i < headInfoDatas.Count; i++)
        {
            headItems[i].ClearData();
            headItems[i].SetData(headInfoDatas[i], MiracleHero.Instance.OnLineHeroRole.currHeadIconId);
            if(headInfoDatas[i].HeadInfo.id == newActiveId)
            {
                OnHeadIconClick(headItems[i].m_IconHead.gameObject);
            }
        }
        // Updates the player-info tip markers in the game UI and, when the player-info panel is
        // active, its role-data header. Those markers can depend on which portraits are unlocked.
        MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
        {
            MiracleUIPlayerInfo playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if(playerInfo != null)
            {
                playerInfo.RefreshPlayerTipState();
                MiracleUIRoleDataInfo headUI = playerInfo.m_RoleData;
                headUI.HeadTipCheck();
            }
            
        }
    }

    /// <summary>
    /// After a change, the in-use marker is hidden on every item and shown only on the portrait now
    /// in use. That portrait is then reselected so the right-hand panel shows its "in use" state.
    /// </summary>
    public void OnHeadIconChangeCallBack()
    {
        ResetSelectMask();
        for (int i = 0; i < headItems.Count; i++)
        {
            headItems[i].m_UseSpr.gameObject.SetActive(false);
            if (headItems[i].headInfoID == MiracleHero.Instance.OnLineHeroRole.currHeadIconId)
            {
                OnHeadIconClick(headItems[i].m_IconHead.gameObject);
                headItems[i].m_UseSpr.gameObject.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Clears the static actions so later callbacks do not reach this destroyed panel. It also
    /// drops any pending jump target so the next open selects the portrait in use.
    /// </summary>
    public void OnDestroy()
    {
        curHeadIconId = 0;
        OnActiveHeadIconCallBack = null;
        OnChangeHeadIconCallBack = null;
    }
}
