/*
 * Runs a gem-merge panel: it lists the player's gems from the backpack, sorted by item id, and
 * lets the player pick one as the material. The player then chooses how many merges to make, each
 * costing `ave` (3) of that gem, and requests the item whose id is one higher. Awake→Init caches
 * child widgets and wires clicks. InitData loads the row prefab, and AddGemCompItem syncs one row
 * per gem. SelectGemItem fills the before/after preview and count range. Plus/minus/keypad adjust
 * curCount, and CombineGem routes through confirm or exchange boxes to ConfirmMerge. The server
 * reply locks the panel via GemMergeRes, and 0.8 s later GemCompoundSuceess rebuilds the list and
 * re-selects.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宝石合成界面
/// </summary>
public class MiracleUIGemCompound : MonoBehaviour {

    #region Member Variable Defines 成员变量定义
    /// <summary>
    /// Lower clamp for curCount; the minus button turns gray once curCount reaches it.
    /// </summary>
    private int minCount = 1;
    /// <summary>
    /// Upper clamp for curCount and the keypad's maximum; SelectGemItem recomputes it as min(owned
    /// / 3 + 1, 999).
    /// </summary>
    private int maxCount = 999;
    /// <summary>
    /// Material gems consumed per merge; needed gems are always curCount * ave, so 4 merges need
    /// 12.
    /// </summary>
    private int ave = 3;
    private GameObject m_close;
    private GameObject m_hideBtn;
    private GameObject m_comBtn;
    private UISprite m_befIcon;
    private UISprite m_befqulity;
    private UISprite m_aftIcon;
    private UISprite m_aftqulity;
    private UILabel m_countLab;
    private GameObject m_plusBtn;
    private GameObject m_subBtn;
    private UILabel m_comCountLab;
    private GameObject m_select;
    private UIGrid m_grid;
    private UIScrollView m_scrollview;
    private GameObject m_auto;
    /// <summary>
    /// Guards Init so the child lookups and listener wiring happen once, since both Awake and
    /// InitData call it.
    /// </summary>
    private bool init = false;
    private GameObject m_prefab;
    /// <summary>
    /// Row components in grid order; after a sync its length equals the sorted gem list and row i
    /// shows entry i.
    /// </summary>
    private List<MiracleUIGemCompItem> m_gemComp = new List<MiracleUIGemCompItem>();
    /// <summary>
    /// Currently selected row; while null, plus, minus, keypad and merge show a "select a gem" tip
    /// instead of acting.
    /// </summary>
    private MiracleUIGemCompItem tempGemCompItem;
    /// <summary>
    /// Number of merges to request; sent as the request's num and multiplied by ave for the
    /// owned/needed label.
    /// </summary>
    private int curCount;
    private GameObject m_numKey;
    /// <summary>
    /// True while plus or minus is held down; Update uses it to repeat steps.
    /// </summary>
    private bool isPress = false;
    private GameObject m_befSpr;
    private GameObject m_aftSpr;
    private UISprite m_btnSpr;
    /// <summary>
    /// Keypad component, created on first keypad click and reused afterwards.
    /// </summary>
    private MiraclePressKeyGetValue m_keyValue;
    private GameObject m_des;
    /// <summary>
    /// Set by SetBtnGray when a merge reply arrives and cleared by SetBtnNormal; while true, the
    /// click and press handlers return early, so the panel ignores input.
    /// </summary>
    private bool isCanCom = false;
    /// <summary>
    /// Premium-currency amount computed by CombineGem when gems are short; read later by ConfirmGem
    /// and ShowReplaceBindTicketPanel.
    /// </summary>
    private uint needCyanite = 0;
    private UISprite m_plusSpr;
    private UISprite m_subSpr;
    private UILabel m_newName;
    private Transform m_parent;
    private UISprite m_costIcon;
    private UILabel m_label;
    /// <summary>
    /// realtimeSinceStartup at the last press or repeat step; Update compares against it.
    /// </summary>
    private float time = 0.0f;
    /// <summary>
    /// Direction of the held-button repeat: true steps up, false steps down.
    /// </summary>
    private bool plus = false;
    /// <summary>
    /// While false, FreshGempCount ignores backpack gem updates; GemMergeRes clears it, and
    /// GemCompoundSuceess, OnEnable and OnDisable set it again.
    /// </summary>
    private bool m_fresh = true;
    /// <summary>
    /// Local position, under m_parent, where SetBtnGray spawns its particle effect.
    /// </summary>
    private Vector3 pos = new Vector3(158, -34, 0);
    #endregion

    #region Function Defines 成员方法定义
    /// <summary>
    /// Caches child widgets by hierarchy path and binds their NGUI listeners; every later method
    /// relies on these references.
    /// </summary>
    public void Init()
    {
        if (init) return;
        init = true;
        Transform tran = transform;
        m_close = tran.FindChild("Backgroud/BtnClose").gameObject;
        m_hideBtn = tran.FindChild("Backgroud/Sprite").gameObject;
        m_parent = tran.FindChild("CompoundOption");
        m_comBtn = tran.FindChild("CompoundOption/CompoundBtn/UI_Btn").gameObject;
        m_befIcon = tran.FindChild("CompoundOption/MaterialGem/GemFrame/Icon").GetComponent<UISprite>();
        m_befqulity = tran.FindChild("CompoundOption/MaterialGem/GemFrame/Quality").GetComponent<UISprite>();
        m_aftIcon = tran.FindChild("CompoundOption/NewGem/GemFrame/Icon").GetComponent<UISprite>();
        m_aftqulity = tran.FindChild("CompoundOption/NewGem/GemFrame/Quality").GetComponent<UISprite>();
        m_newName = tran.FindChild("CompoundOption/NewGem/Label_Name").GetComponent<UILabel>();
        m_countLab = tran.FindChild("CompoundOption/MaterialGem/Label_Num").GetComponent<UILabel>();
        m_plusBtn = tran.FindChild("CompoundOption/QuantityFrame/Plus").gameObject;
        m_subBtn = tran.FindChild("CompoundOption/QuantityFrame/Minus").gameObject;
        m_comCountLab = tran.FindChild("CompoundOption/QuantityFrame/Label_Num").GetComponent<UILabel>();
        m_select = tran.FindChild("CompoundOption/CompoundBtn/Flag").gameObject;
        m_auto = tran.FindChild("CompoundOption/CompoundBtn/AutoTicket").gameObject;
        m_grid = tran.FindChild("MyGemList/Grid").GetComponent<UIGrid>();
        m_scrollview = tran.FindChild("MyGemList").GetComponent<UIScrollView>();
        m_numKey = tran.FindChild("CompoundOption/QuantityFrame").gameObject;
        m_befSpr = tran.FindChild("CompoundOption/MaterialGem/GemFrame").gameObject;
        m_aftSpr = tran.FindChild("CompoundOption/NewGem/GemFrame").gameObject;
        m_btnSpr = m_comBtn.GetComponent<UISprite>();
        m_des = tran.FindChild("LabDes").gameObject;

        m_plusSpr = m_plusBtn.GetComponent<UISprite>();
        m_subSpr = m_subBtn.GetComponent<UISprite>();

        m_label = tran.FindChild("CompoundOption/CoinFrame/Label_Num").GetComponent<UILabel>();
        m_costIcon = tran.FindChild("CompoundOption/CoinFrame/Coin").GetComponent<UISprite>();


        // Plus and minus get both onClick (a single step) and onPress (starts or stops the repeat
        // driven by Update).
        UIEventListener.Get(m_comBtn).onClick = CombineGem;
        UIEventListener.Get(m_close).onClick = CloseGemUI;
        UIEventListener.Get(m_hideBtn).onClick = HideBox;
        UIEventListener.Get(m_auto).onClick = AutoTicket;
        UIEventListener.Get(m_plusBtn).onClick = PlusBtn;
        UIEventListener.Get(m_subBtn).onClick = SubBtn;
        UIEventListener.Get(m_plusBtn).onPress = PressPlusBtn;
        UIEventListener.Get(m_subBtn).onPress = PressSubBtn;
        UIEventListener.Get(m_numKey).onClick = KeyBoard;
        UIEventListener.Get(m_befSpr).onClick = ShowOldItem;
        UIEventListener.Get(m_aftSpr).onClick = ShowNewItem;
    }

    public void Awake()
    {
        // Running Init here means the references exist before OnEnable or any outside call to
        // InitData.
        Init();
    }

    /// <summary>
    /// 点击打开Itembox
    /// </summary>
    /// <param name="go"></param>
    public void ShowOldItem(GameObject go)
    {
        // Opens the info box for the selected material gem; ignored while the panel is locked.
        if (isCanCom) return;
        if (null != tempGemCompItem)
        {
            ShowItem(tempGemCompItem.InfoId);
        }
    }

    /// <summary>
    /// 点击打开Itembox
    /// </summary>
    /// <param name="go"></param>
    public void ShowNewItem(GameObject go)
    {
        if (isCanCom) return;
        if (null != tempGemCompItem)
        {
            // The merge product is looked up as the material's id + 1, the same rule ConfirmMerge
            // sends as the target.
            ShowItem(tempGemCompItem.InfoId + 1);
        }
    }

    /// <summary>
    /// 显示itembox
    /// </summary>
    /// <param name="id"></param>
    public void ShowItem(int id)
    {
        // Opens the item box only when the id resolves to an ItemInfo; an unknown id does nothing.
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (itemInfo != null)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBox, Vector3.zero, box =>
            {
                box.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
            });
        }
    }

    public void OnEnable()
    {
        // Subscriptions are paired with the removals in OnDisable, so the handlers only run while
        // the panel is active.
        Net.EventDispatcher.Instance.AddEventListener((int)ITEM_PROTO_ENUM.GEM_MERGE_RES, GemMergeRes);
        MiracleEventCenter.Instance.Register<MiracleGemItemUpdate>(GemItemUpdate);
        m_fresh = true;
    }




    public void OnDisable()
    {
        Net.EventDispatcher.Instance.RemoveEventListener((int)ITEM_PROTO_ENUM.GEM_MERGE_RES, GemMergeRes);
        MiracleEventCenter.Instance.Unregister<MiracleGemItemUpdate>(GemItemUpdate);
        // Clears the selection, restores the button and cancels a pending success callback, so no
        // delayed rebuild runs after the panel is hidden.
        if (null != tempGemCompItem)
        {
            tempGemCompItem.UnSelected();
            tempGemCompItem = null;
        }
        SetBtnNormal();
        if (IsInvoking("GemCompoundSuceess"))
        {
            CancelInvoke("GemCompoundSuceess");
        }
        m_fresh = true;
    }


    #region 复合宝石
    /// <summary>
    /// 合成宝石返回
    /// </summary>
    /// <param name="msg"></param>
    public void GemMergeRes(Net.NetMsg msg)
    {
        // m_fresh goes false first, so gem-update events that arrive during the 0.8 s delay do not
        // rebuild the list under the effect.
        m_fresh = false;
        SetBtnGray();
        // Cancelling before Invoke restarts the delay: a second reply inside 0.8 s pushes the
        // success handling back to 0.8 s after the latest reply.
        if (IsInvoking("GemCompoundSuceess"))
        {
            CancelInvoke("GemCompoundSuceess");
        }
        Invoke("GemCompoundSuceess", 0.8f);
    }

    /// <summary>
    /// Locks input and swaps the merge button to its gray atlas, then plays a particle effect under
    /// the option panel at pos.
    /// </summary>
    public void SetBtnGray()
    {
        isCanCom = true;
        UIAtlas tempAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_btnSpr.atlas);
        m_btnSpr.atlas = tempAtlas;

        MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle(15, m_parent, 5, 3500, 0.9f, pos);
    }


    public void GemItemUpdate(object o, MiracleGemItemUpdate evt)
    {
        // Backpack change for one gem id; forwarded to FreshGempCount.
        FreshGempCount(evt.infoId);
    }

    /// <summary>
    /// When a row already shows the id, only that row's count is refreshed from the backpack. If
    /// the row is selected it is re-selected, which recomputes curCount, maxCount, cost and the
    /// owned/needed label. An id with no row, such as a gem type the player did not have before,
    /// triggers a full InitData rebuild. All of this is skipped while m_fresh is false.
    /// </summary>
    public void FreshGempCount(int id)
    {
        if (m_fresh)
        {
            bool isInit = false;
            for (int i = 0; i < m_gemComp.Count; i++)
            {
                if (null != m_gemComp[i] && m_gemComp[i].InfoId == id)
                {
                    int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id);
                    m_gemComp[i].UpdateNum(count);
                    if (null != tempGemCompItem && tempGemCompItem.InfoId == id)
                    {
                        SelectGemItem(tempGemCompItem.gameObject);
                    }
                    isInit = true;
                    break;
                }
            }
            if (!isInit) InitData();
        }         
    }


    /// <summary>
    /// Unlocks input and restores the merge button's normal atlas; the counterpart of SetBtnGray.
    /// </summary>
    public void SetBtnNormal()
    {
        isCanCom = false;
        UIAtlas tempAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_btnSpr.atlas);
        m_btnSpr.atlas = tempAtlas;
    }
    /// <summary>
    /// 合成宝石成功
    /// </summary>
    public void GemCompoundSuceess()
    {
        // Runs 0.8 s after the latest merge reply. It unlocks the panel, shows a tip naming the
        // product and curCount, then rebuilds the rows from the sorted backpack list.
        m_fresh = true;
        SetBtnNormal();
        // With nothing selected or no hero online, only the unlock above happens and the list is
        // left unchanged.
        if (null != tempGemCompItem && null != Singleton<MiracleHero>.Instance.OnLineHeroRole)
        {
            //记录当前这个宝石的id
            int curId = tempGemCompItem.InfoId;
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(tempGemCompItem.InfoId + 1);
            string name;
            // The success tip is shown only when the product id has an ItemInfo.
            if (info != null)
            {
                name = Singleton<ToolHelper>.Instance.CombineHexColor(info.color, Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID));
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleTextIDEnum.ID_20003, name, curCount.ToString()), true);
            }
            //根据ItemInfoId排序
            List<MiracleItemInfo> list = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Gem);
            List<MiracleItemInfo> equipList = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.ReBuildItemList(list);
            equipList.Sort((MiracleItemInfo info1, MiracleItemInfo info2) =>
            {
                return info1.infoId.CompareTo(info2.infoId);
            });
            //设置宝石列表
            if (equipList.Count > m_gemComp.Count)
            {
                int j = equipList.Count - m_gemComp.Count;
                for (int i = 0; i < j; i++)
                {
                    GameObject tempObj = NGUITools.AddChild(m_grid.gameObject, m_prefab);
                    tempObj.transform.localScale = Vector3.one;
                    UIEventListener.Get(tempObj).onClick = SelectGemItem;
                    MiracleUIGemCompItem gemItem1 = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIGemCompItem>(tempObj);
                    m_gemComp.Add(gemItem1);
                }
            }
            else
            {
                //销毁
                for (int i = equipList.Count; i < m_gemComp.Count; i++)
                {
                    Singleton<ToolHelper>.Instance.DestroyGameObject(m_gemComp[i].gameObject, false);
                }
                m_gemComp.RemoveRange(equipList.Count, m_gemComp.Count - equipList.Count);
            }
            // Selection is cleared first so the search below starts from null and takes the first
            // matching row.
            if (null != tempGemCompItem)
            {
                tempGemCompItem.UnSelected();
                tempGemCompItem = null;
            }
            GameObject obj = null;
            for (int i = 0; i < m_gemComp.Count; i++)
            {
                // Re-selection prefers the row still holding the old material id; if every gem of
                // id N was merged away, the first row of id N + 1 is picked instead. If neither
                // exists, the selection is cleared.
                if (i < equipList.Count)
                {
                    m_gemComp[i].InitData(equipList[i]);
                    if (null == tempGemCompItem && equipList[i].infoId == curId)
                    {
                        tempGemCompItem = m_gemComp[i];
                    }
                    if (null == obj && equipList[i].infoId == curId + 1)
                    {
                        obj = m_gemComp[i].gameObject;
                    }
                }
            }
            if (null != tempGemCompItem)
            {
                SelectGemItem(tempGemCompItem.gameObject);
            }
            else
            {
                if (null != obj)
                {
                    SelectGemItem(obj.gameObject);
                }
                else
                {
                    SelectGemItem(null);
                }
            }
            //宝石列表重新排序子节点排布
            m_grid.repositionNow = true;
        }
    }

    #endregion


    /// <summary>
    /// Opens a numeric keypad bounded by 1..maxCount whose result goes to GetKeyPressValue; ignored
    /// while locked, and shows the select tip when no gem is chosen.
    /// </summary>
    public void KeyBoard(GameObject go)
    {
        if (isCanCom) return;
        if (null == tempGemCompItem)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleTextIDEnum.ID_5450), true);
            return;
        }
        if (null == m_keyValue)
        {
            // First use loads the keypad from an asset bundle asynchronously, parents it under
            // this panel with depth 15, then initialises it inside the callback.
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.UIPanel, typeof(GameObject), asset =>
            {
                GameObject obj = (GameObject)asset;
                GameObject go1 = (GameObject)GameObject.Instantiate(obj);
                go1.name = "KeyBoard";
                go1.transform.parent = transform;
                go1.transform.localScale = Vector3.one;
                go1.transform.localPosition = new Vector3(-40, 40, 0);
                m_keyValue = go1.AddComponent<MiraclePressKeyGetValue>();
                go1.GetComponent<UIPanel>().depth = 15;
                go1.transform.Find("Bg").localPosition = new Vector3(0, 0, 0);
                m_keyValue.Init(1, maxCount, GetKeyPressValue, null);
            });
        }
        else
        {
            // Later clicks reuse the existing keypad and re-initialise it with the current
            // maxCount, which changes per selected gem.
            m_keyValue.Init(1, maxCount, GetKeyPressValue, null);
        }
    }

    /// <summary>
    /// 获得值
    /// </summary>
    /// <param name="number"></param>
    public void GetKeyPressValue(int number)
    {
        curCount = number;
        if (curCount <= minCount)
        {
            curCount = minCount;
            if (maxCount != 1)
            {
                SetSprColor(m_subSpr, Color.gray);
                SetSprColor(m_plusSpr, Color.white);
            }
            else
            {
                SetSprColor(m_subSpr, Color.gray);
                SetSprColor(m_plusSpr, Color.gray);
            }
        }
        else if (curCount >= maxCount)
        {
            curCount = maxCount;
            SetSprColor(m_subSpr, Color.white);
            SetSprColor(m_plusSpr, Color.gray);
        }
        else
        {
            SetSprColor(m_subSpr, Color.white);
            SetSprColor(m_plusSpr, Color.white);
        }
        SetGemComLabelValue();
    }

    /// <summary>
    /// 列表的初始化
    /// </summary>
    public void InitData()
    {
        // Init is called again so the list can be built even if this runs before Awake; the guard
        // makes the repeat harmless.
        Init();

        // The row prefab is loaded once, asynchronously, and rows are added only after it arrives.
        if (m_prefab == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("GemCompItem", MiracleEnumType.TargetType.UIItem, typeof(GameObject), asset =>
            {
                m_prefab = (GameObject)asset;
                AddGemCompItem();
            });
        }
        else
        {
            AddGemCompItem();
        }
    }

    /// <summary>
    /// Syncs the grid to the backpack's gems. The list is sorted by ascending infoId, and surplus
    /// rows are created or destroyed so row i matches entry i. Each row is then filled, the
    /// selection is cleared and the scroll view is reset. Nothing happens when no hero is online.
    /// </summary>
    public void AddGemCompItem()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            //获取宝石背包的物品列表
            List<MiracleItemInfo> list = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Gem);
            List<MiracleItemInfo> equipList = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.ReBuildItemList(list);
            //根据ItemId进行排序
            equipList.Sort((MiracleItemInfo info1, MiracleItemInfo info2) =>
            {
                return info1.infoId.CompareTo(info2.infoId);
            });
            // The empty-list description is shown only when the player has no gems, and is toggled
            // only when its state differs.
            if (m_des.activeSelf != (equipList.Count == 0))
            {
                m_des.SetActive(equipList.Count == 0);
            }
            if (equipList.Count > m_gemComp.Count)
            {
                int j = equipList.Count - m_gemComp.Count;
                for (int i = 0; i < j; i++)
                {
                    // New rows come from the prefab at unit scale, and their click selects them
                    // through SelectGemItem.
                    GameObject tempObj = NGUITools.AddChild(m_grid.gameObject, m_prefab);
                    tempObj.transform.localScale = Vector3.one;
                    UIEventListener.Get(tempObj).onClick = SelectGemItem;
                    MiracleUIGemCompItem gemItem1 = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIGemCompItem>(tempObj);
                    m_gemComp.Add(gemItem1);
                }
            }
            else
            {
                //销毁
                for (int i = equipList.Count; i < m_gemComp.Count; i++)
                {
                    Singleton<ToolHelper>.Instance.DestroyGameObject(m_gemComp[i].gameObject, false);
                }
                m_gemComp.RemoveRange(equipList.Count, m_gemComp.Count - equipList.Count);
            }

            for (int i = 0; i < m_gemComp.Count; i++)
            {
                if (i < equipList.Count)
                {
                    m_gemComp[i].InitData(equipList[i]);
                }
            }

            // A rebuild always clears the selection, so the player must pick a gem again.
            SelectGemItem(null);
            m_grid.Reposition();
            m_scrollview.ResetPosition();
            // After ResetPosition, the view is scrolled by a small delta of 0.01.
            m_scrollview.Scroll(0.01f);
        }
    }

    /// <summary>
    /// 选择宝石
    /// </summary>
    /// <param name="go"></param>
    public void SelectGemItem(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (null != tempGemCompItem)
        {
            tempGemCompItem.UnSelected();
        }
        if (null != go)
        {
            MiracleUIGemCompItem gemItem = Singleton<ToolHelper>.Instance.GetComponent<MiracleUIGemCompItem>(go);
            gemItem.Selected();
            tempGemCompItem = gemItem;
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(gemItem.InfoId);
            m_befIcon.spriteName = info.icon; ;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_befqulity);
            //设置合成后的宝石
            ItemInfo nextInfo = InfoMgr<ItemInfo>.Instance.GetInfo(gemItem.InfoId + 1);
            if (nextInfo != null)
            {
                m_aftIcon.spriteName = nextInfo.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(nextInfo.color, m_aftqulity);
                m_newName.color = Singleton<ToolHelper>.Instance.GetRGBColor(nextInfo.color);
                m_newName.text = Singleton<MiracleLanguageManager>.Instance.GetText(nextInfo.nameID);
            }
            // Integer division gives the merges the owned gems fully cover, and maxCount allows
            // one more, whose shortfall CombineGem covers with currency. Owning 7 gives curCount 2
            // and maxCount 3, so both buttons are white. Owning 2 gives 0, forced to 1 with
            // maxCount 1, so both are gray. Owning 3 gives 1 with maxCount 2, so minus is gray.
            curCount = (int)gemItem.Count / ave;
            maxCount = Mathf.Min(curCount + 1, 999);
            if (curCount == 0)
            {
                curCount = minCount;
                SetSprColor(m_subSpr, Color.gray);
                SetSprColor(m_plusSpr, Color.gray);
            }
            else if (curCount <= minCount)
            {
                curCount = minCount;
                SetSprColor(m_subSpr, Color.gray);
                SetSprColor(m_plusSpr, Color.white);
            }
            else if (curCount >= maxCount)
            {
                curCount = maxCount;
                SetSprColor(m_subSpr, Color.white);
                SetSprColor(m_plusSpr, Color.gray);
            }
            else
            {
                SetSprColor(m_subSpr, Color.white);
                SetSprColor(m_plusSpr, Color.white);
            }
            int needCount = curCount * ave;
            UpdateGemCoin(gemItem.InfoId, curCount);
            SetCurrCompState((int)gemItem.Count, needCount);
        }
        else
        {
            if (m_befqulity.gameObject.activeSelf)
            {
                m_befqulity.gameObject.SetActive(false);
            }
            if (m_aftqulity.gameObject.activeSelf)
            {
                m_aftqulity.gameObject.SetActive(false);
            }
            // Hiding the flag also turns off the auto-ticket option that CombineGem and
            // ConfirmMerge read.
            if (m_select.activeSelf)
            {
                m_select.SetActive(false);
            }
            SetSprColor(m_subSpr, Color.gray);
            SetSprColor(m_plusSpr, Color.gray);
            m_befIcon.spriteName = "";
            m_aftIcon.spriteName = "";
            m_newName.text = "";
            m_label.text = "";
            m_countLab.text = "0/0";
            m_comCountLab.text = "";
            curCount = 0;
            tempGemCompItem = null;
        }
    }

    /// <summary>
    /// Shows the currency cost of `count` merges of the given material: mergeCostNum * count,
    /// colored red when the hero holds less. A cost of 500 for 3 merges shows 1500. With no cost
    /// entry or a zero cost, the label keeps its previous text.
    /// </summary>
    public void UpdateGemCoin(int infoId, int count)
    {
        GemCostInfo gemInfo = InfoMgr<GemCostInfo>.Instance.GetInfo(infoId);
        if (gemInfo != null && gemInfo.mergeCostNum != 0)
        {
            ulong ownMoney = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetMoney((CurrencyType)gemInfo.mergeCostId);
            uint needMoney = (uint)(gemInfo.mergeCostNum * count);
            if (ownMoney >= needMoney)
            {
                m_label.color = Color.white;
            }
            else
            {
                m_label.color = Color.red;
            }
            m_label.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, needMoney);
            m_costIcon.spriteName = Singleton<ToolHelper>.Instance.GetCostIconNameByCurrencyType((CurrencyType)gemInfo.mergeCostId);
        }
    }

    /// <summary>
    /// Returns how much currency the hero lacks for `count` merges, or 0 when there is enough or
    /// the merge is free. A need of 1500 against 1000 owned returns 500.
    /// </summary>
    public uint CostGemMoney(int infoId, int count)
    {
        GemCostInfo gemInfo = InfoMgr<GemCostInfo>.Instance.GetInfo(infoId);
        if (gemInfo != null && gemInfo.mergeCostNum != 0)
        {
            ulong ownMoney = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetMoney((CurrencyType)gemInfo.mergeCostId);
            uint needMoney = (uint)(gemInfo.mergeCostNum * count);
            if (needMoney > ownMoney)
            {
                return (uint)(needMoney - ownMoney);
            }
        }
        return 0;
    }

    /// <summary>
    /// Shows curCount and "owned/needed" for the selected gem; owning 7 with 9 needed shows "7/9"
    /// in the shortage color, otherwise the label is green.
    /// </summary>
    public void SetCurrCompState(int own, int ned)
    {
        m_comCountLab.text = curCount.ToString();
        m_countLab.text = tempGemCompItem.Count.ToString() + "/" + ned.ToString();
        if (own < ned)
        {
            m_countLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        }
        else
        {
            m_countLab.color = Color.green;
        }
    }

    /// <summary>
    /// press is true on button down and false on release; resetting `time` delays the first repeat
    /// step by 0.15 s of holding.
    /// </summary>
    public void PressPlusBtn(GameObject go, bool press)
    {
        if (isCanCom) return;
        isPress = press;
        plus = true;
        time = Time.realtimeSinceStartup;
    }

    public void PressSubBtn(GameObject go, bool press)
    {
        if (isCanCom) return;
        isPress = press;
        plus = false;
        time = Time.realtimeSinceStartup;
    }

    public void Update()
    {
        // While a button is held, steps once every 0.15 s of real time, using the same handlers as
        // a single click.
        if (isPress)
        {
            if (Time.realtimeSinceStartup - time > 0.15f)
            {
                time = Time.realtimeSinceStartup;
                if (plus)
                {
                    PlusBtn(null);
                }
                else
                {
                    SubBtn(null);
                }
            }
        }
    }

    /// <summary>
    /// 加操作合成数量
    /// </summary>
    /// <param name="go"></param>
    public void PlusBtn(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (isCanCom) return;
        if (null == tempGemCompItem)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleTextIDEnum.ID_5450), true);
            return;
        }
        curCount++;
        if (curCount >= maxCount)
        {
            SetSprColor(m_plusSpr, Color.gray);
            curCount = maxCount;
        }
        if (maxCount != 1)
        {
            SetSprColor(m_subSpr, Color.white);
            SetGemComLabelValue();
        }
        else
        {
            SetSprColor(m_subSpr, Color.gray);
        }
    }

    /// <summary>
    /// 减操作合成数量
    /// </summary>
    /// <param name="go"></param>
    public void SubBtn(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (isCanCom) return;
        if (null == tempGemCompItem)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleTextIDEnum.ID_5450), true);
            return;
        }
        curCount--;
        if (curCount <= minCount)
        {
            SetSprColor(m_subSpr, Color.gray);
            curCount = minCount;
        }
        if (maxCount != 1)
        {
            SetSprColor(m_plusSpr, Color.white);
            SetGemComLabelValue();
        }
        else
        {
            SetSprColor(m_subSpr, Color.gray);
        }
    }

    /// <summary>
    /// Writes the color only when it differs from the sprite's current one.
    /// </summary>
    public void SetSprColor(UISprite spr, Color c)
    {
        if (spr.color != c)
        {
            spr.color = c;
        }
    }

    /// <summary>
    /// Refreshes the count label and, when a gem is selected, the cost and owned/needed labels for
    /// the current curCount.
    /// </summary>
    public void SetGemComLabelValue()
    {
        m_comCountLab.text = curCount.ToString();
        if (null != tempGemCompItem)
        {
            int needCount = curCount * ave;
            UpdateGemCoin(tempGemCompItem.InfoId, curCount);
            SetCurrCompState((int)tempGemCompItem.Count, needCount);
        }
    }

    /// <summary>
    /// Chooses the merge path. Short on gems with auto-ticket on, it prices the gap in premium
    /// currency; with auto-ticket off, it opens the purchase box for the material. With enough
    /// gems, it sends when no currency is lacking. Otherwise it checks tickets when auto-ticket is
    /// on, or opens an exchange box that sends afterwards.
    /// </summary>
    public void CombineGem(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (isCanCom) return;
        needCyanite = 0;
        if (null != tempGemCompItem)
        {
            int needCount = curCount * ave;
            if (needCount > (int)tempGemCompItem.Count)
            {
                //弹出宝石合成消耗的界面
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(tempGemCompItem.InfoId);
                if (m_select.activeSelf)
                {
                    uint money = CostGemMoney(tempGemCompItem.InfoId, curCount);
                    uint cutCount = (uint)needCount - tempGemCompItem.Count;
                    // Cost of the missing gems plus the currency shortfall per 1000, rounded up.
                    // With dimondCharge 20000, 2 missing gems and a shortfall of 1500, the result
                    // is 4 + 2 = 6.
                    needCyanite = (uint)(info.dimondCharge * cutCount / 10000 + Mathf.CeilToInt(money * 1.0f / 1000.0f));
                    // The confirm prompt is skipped when its key is already in twiceTipsHashSet,
                    // and ConfirmGem runs directly.
                    if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("GemCompoundConfirmGem"))
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.one, box =>
                        {
                            ItemInfo gemItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(tempGemCompItem.InfoId + 1);
                            if (gemItemInfo != null)
                            {
                                string gemName = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleTextIDEnum.ID_5449, needCyanite, curCount, Singleton<MiracleLanguageManager>.Instance.GetText(gemItemInfo.nameID));
                                box.ShowBox(gemName, ConfirmGem, null, true, "GemCompoundConfirmGem");
                            }
                        });
                    }
                    else
                    {
                        ConfirmGem();
                    }
                }
                else
                {
                    Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIGemCompound);
                }
            }
            else
            {
                //获取金币数量
                uint money = CostGemMoney(tempGemCompItem.InfoId, curCount);
                if (money == 0)
                {
                    ConfirmMerge();
                }
                else
                {
                    if (m_select.activeSelf)
                    {
                        // Tickets count as 1000 currency each here, and the merge is sent only
                        // when that total exceeds the shortfall.
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.GetMoney(CurrencyType.CurrencyType_Ticket) * 1000 > money)
                        {
                            ConfirmMerge();
                        }
                        else
                        {
                            Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3, null);
                        }
                    }
                    else
                    {
                        // The exchange box gets the shortfall and ConfirmMerge as its
                        // continuation.
                        Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)money, 1, ConfirmMerge);
                    }
                }
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleTextIDEnum.ID_5450), true);
        }
    }

    /// <summary>
    /// Closes the prompt, then either sends the merge or opens the currency fill panel when the
    /// hero's cyanite is below needCyanite.
    /// </summary>
    public void ConfirmGem()
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
        if (needCyanite > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
        {
            ShowReplaceBindTicketPanel();
        }
        else
        {
            ConfirmMerge();
        }
    }


    public void ShowReplaceBindTicketPanel()
    {
        // Only reached when needCyanite exceeds the hero's cyanite, so the unsigned difference is
        // positive; the fill panel continues with ConfirmMerge.
        uint needticket = needCyanite - Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite;
        MiracleUIManager.Instance.ShowPanel<MiracleUICurrencyExChange>(MiracleEnumType.UIType.UICurrencyFill, Vector3.zero, exchange =>
        {
            exchange.OpenExChangeBox((int)needticket, 2, ConfirmMerge, null);
        });
    }

    public void Charge()
    {
        Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3, null);
    }

    /// <summary>
    /// Sends the merge request for curCount merges into the material id + 1, with the auto-ticket
    /// flag as the ticket option. It reads the selection and curCount when it runs, including when
    /// it runs as a deferred exchange-panel callback. The reply arrives in GemMergeRes.
    /// </summary>
    public void ConfirmMerge()
    {
        Proto.CmdItemGemMergeReq req = new Proto.CmdItemGemMergeReq();
        req.num = (uint)curCount;
        req.targetItemId = (uint)(tempGemCompItem.InfoId + 1);
        if (null != m_select)
        {
            req.ticket = m_select.activeSelf;
        }
        Net.NetClient.Instance.SendData(BaseMessage.Instance.GetData(req, (int)ITEM_PROTO_ENUM.GEM_MERGE_REQ), true);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void CloseGemUI(GameObject go)
    {
        // Closes any item box before hiding this panel.
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIGemCompound);
    }

    public void HideBox(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Toggles the auto-ticket flag read by CombineGem and ConfirmMerge; ignored while locked.
    /// </summary>
    public void AutoTicket(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (isCanCom) return;
        if (null != m_select)
        {
            m_select.SetActive(!m_select.activeSelf);
        }
    }
    #endregion
}
