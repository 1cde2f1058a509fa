/*
 * Runs an item-compound panel built on NGUI: a left table of category buttons, some expanding into
 * child recipe buttons, and a right detail area that shows the product, up to three materials with
 * owned/required counts, coin cost and success rate. Init caches the widgets and starts loading
 * the two button prefabs from asset bundles. OnEnable starts SubLoadLeft, which waits for both
 * prefabs and then rebuilds the table from every ItemCompoundInfo. A button click sets infoid, and
 * UpdateInfo redraws the detail area from that recipe. Compound checks materials and coin,
 * CanCompound sends the request, and ComposeRes publishes MiracleItemComposeEvt, which calls
 * UpdateInfo again to refresh counts.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;
using System.Linq;
using System.IO;
using ProtoBuf;
using Net;

public class MiracleItemCompoundMain : MonoBehaviour
{
    #region Component
    /// <summary>
    /// Category button prefab. It stays null until its asset-bundle callback in Init runs, and
    /// SubLoadLeft polls until it is set.
    /// </summary>
    public GameObject btn_Left;
    /// <summary>
    /// Child recipe button prefab. It is loaded the same way as btn_Left and is also awaited by
    /// SubLoadLeft.
    /// </summary>
    public GameObject btn_LeftItem;
    UITable table;
    GameObject close;
    GameObject btn_Compound;
    GameObject btn_Bind;
    UISprite spt_ItemIcon;
    /// <summary>
    /// Material slot icons, three in all. Entry i matches spt_Lock, lab_ItemNum and lab_ItemName at
    /// i, and it is filled from the recipe's i-th nonzero material.
    /// </summary>
    List<UISprite> spt_ItemChildIcon = new List<UISprite >();
    List<UISprite> spt_Lock = new List<UISprite >();
    List<UILabel> lab_ItemNum = new List<UILabel>();
    List<UILabel> lab_ItemName = new List<UILabel>();
    UILabel lab_ItemDic;
    UILabel lab_Title;
    UILabel lab_Coin;
    UILabel lab_SuccPoint;
    UILabel lab_Tips;
    public GameObject m_Sprite;
    GameObject background;
    UIAtlas atlas;
    /// <summary>
    /// After SubLoadLeft removes duplicates, holds the distinct recipe categories in first-seen
    /// order, parallel to typename.
    /// </summary>
    List<int> type = new List<int>();
    /// <summary>
    /// Every recipe id, in InfoDic order. Duplicates are not removed.
    /// </summary>
    List<int> id = new List<int>();
    List<string> typename = new List<string>();
    /// <summary>
    /// Value parsed from the name of the expanded category icon, at index 1 of its '_' parts; -1
    /// means no category is expanded.
    /// </summary>
    int curParentBtnIndex = -1;
    /// <summary>
    /// Euler rotation for a category's arrow sprite when it is expanded; unSelectBtnAnglue below
    /// turns it back 180 degrees.
    /// </summary>
    Vector3 selectBtnAnglue = new Vector3(0, 0, 0);
    Vector3 unSelectBtnAnglue = new Vector3(0, 0, -180);
    /// <summary>
    /// When 0, material counts include every copy in the backpack. When nonzero, bound copies are
    /// excluded, and the value is sent to the server as useUnBoundOnly.
    /// </summary>
    int isBind = 1;
    /// <summary>
    /// Recipe currently shown in the detail area. SelectChildBtn sets it, and UpdateInfo, Compound
    /// and CanCompound read it.
    /// </summary>
    public int infoid;
    /// <summary>
    /// Filled by Compound in material-slot order: owned count in curcount, required count in
    /// itemcount, item id in itemsId.
    /// </summary>
    List<int> curcount = new List<int>();
    List<int> itemcount = new List<int>();
    List<int> itemsId = new List<int>();
    bool isCanCompound = true;
    /// <summary>
    /// Every child recipe button, used by SelectChildBtn to reset their sprites and by
    /// OpenCompontInfo to search by id.
    /// </summary>
    List<GameObject> list = new List<GameObject>();
    /// <summary>
    /// Category icons in creation order. Lookups use info.type - 1, so they find the right icon
    /// only when the category types run 1, 2, 3 and so on in the order they first appear.
    /// </summary>
    List<GameObject> parentlist = new List<GameObject>();
    /// <summary>
    /// Maps recipe id to its child button. It only has entries for recipes with isChild != 0.
    /// </summary>
    Dictionary<int, GameObject> dic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Category icons currently counted as expanded, checked by SelectTagBtn when a second click
    /// arrives.
    /// </summary>
    List<GameObject> haveClickBtn = new List<GameObject>();
    UIScrollView scroll;
    /// <summary>
    /// 上次间接使用的材料
    /// </summary>
    public int lastWantCompoundID = 0;
    /// <summary>
    /// 是否已初始化
    /// </summary>
    bool init = false;
    #endregion

    #region Ini
    /// <summary>
    /// Init has its own guard, so calling it here and again from outside still caches the widgets
    /// only once.
    /// </summary>
    public void Awake()
    {
        Init();
    }

    /// <summary>
    /// Widget paths are fixed to the prefab hierarchy. A missing child makes FindChild return null,
    /// and the following .gameObject throws.
    /// </summary>
    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;

        Transform trans = this.transform;
        m_Sprite = trans.FindChild("Sprite").gameObject;
        m_Sprite.SetActive(false);
        close = trans.FindChild("Backgroud/BtnClose").gameObject;
        table = trans.FindChild("Option/OptionFrame/OptionBG/SubPanel/Table").gameObject.GetComponent<UITable>();
        // Fixes the table's starting offset inside the scroll panel, so each rebuild begins from
        // the same place.
        table.transform.localPosition = new Vector3(-132, 285.6f, 0);
        btn_Compound = trans.FindChild("Backgroud/UI_Compound_ChildBG/Operation/UI_BG/UI_Btn").gameObject;
        btn_Bind = trans.FindChild("Backgroud/UI_Compound_ChildBG/Texture/UI_Tips").gameObject;
        spt_ItemIcon = trans.FindChild("Backgroud/UI_Compound_ChildBG/Item/UI_Product_ICON").gameObject.GetComponent<UISprite>();
        spt_ItemChildIcon.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Item/UI_Material_01/Sprite").gameObject.GetComponent<UISprite>());
        spt_ItemChildIcon.Add(trans.Find("Backgroud/UI_Compound_ChildBG/Item/UI_Material_02/Sprite").gameObject.GetComponent<UISprite>());
        spt_ItemChildIcon.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Item/UI_Material_03/Sprite").gameObject.GetComponent<UISprite>());
        spt_Lock.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Item/UI_Material_01/Lock").gameObject.GetComponent<UISprite>());
        spt_Lock.Add(trans.Find("Backgroud/UI_Compound_ChildBG/Item/UI_Material_02/Lock").gameObject.GetComponent<UISprite>());
        spt_Lock.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Item/UI_Material_03/Lock").gameObject.GetComponent<UISprite>());
        lab_ItemNum.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Item/UI_Material_01/Sprite/Label").gameObject.GetComponent<UILabel>());
        lab_ItemNum.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Item/UI_Material_02/Sprite/Label").gameObject.GetComponent<UILabel>());
        lab_ItemNum.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Item/UI_Material_03/Sprite/Label").gameObject.GetComponent<UILabel>());
        lab_ItemName.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Info/UI_BG/Label_Material_01").gameObject.GetComponent<UILabel>());
        lab_ItemName.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Info/UI_BG/Label_Material_02").gameObject.GetComponent<UILabel>());
        lab_ItemName.Add(trans.FindChild("Backgroud/UI_Compound_ChildBG/Info/UI_BG/Label_Material_03").gameObject.GetComponent<UILabel>());
        lab_ItemDic = trans.FindChild("Backgroud/UI_Compound_ChildBG/Info/UI_BG/Label_DetailInfo").gameObject.GetComponent<UILabel>();
        lab_Title = trans.FindChild("Backgroud/UI_Compound_ChildBG/Info/UI_BG/Label_Name").gameObject.GetComponent<UILabel>();
        lab_Coin = trans.FindChild("Backgroud/UI_Compound_ChildBG/Operation/UI_BG/Label_Price/Sprite/Label").gameObject.GetComponent<UILabel>();
        lab_SuccPoint = trans.FindChild("Backgroud/UI_Compound_ChildBG/Operation/UI_BG/Label_Rate/Sprite/Label").gameObject.GetComponent<UILabel>();
        lab_Tips = trans.FindChild("Backgroud/UI_Compound_ChildBG/Texture/Label").GetComponent<UILabel>();
        background = trans.FindChild("Option/OptionFrame/OptionBG").gameObject;
        // Removes the UISprite from OptionBG if it has one, so the option background draws no
        // sprite.
        if (background.GetComponent<UISprite>())
            Destroy(background.GetComponent<UISprite>());
        scroll = background.transform.FindChild("SubPanel").GetComponent<UIScrollView>();
        // The list stays draggable vertically even when all buttons fit in view.
        scroll.disableDragIfFits = false;
        scroll.movement = UIScrollView.Movement.Vertical;


        // The asset callbacks may run later than Init returns. Nothing here reads the prefabs
        // directly; SubLoadLeft waits for both.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_CompoundTradeParBtn", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            btn_Left = (GameObject)asset;
        });
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TradeSubBtn", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            btn_LeftItem = (GameObject)asset;
        });
        // The scroll view stays hidden until Start turns it back on.
        scroll.gameObject.SetActive(false);
    }

    public void OnEnable()
    {
        // lab_Tips is null only before Init has run. The tip is re-localized and then blanked, and
        // UpdateInfo fills it once a recipe is chosen.
        if (lab_Tips)
        {
            lab_Tips.GetComponent<MiracleSurfaceLanguage>().OnLocalize();
            lab_Tips.text = "";
        }
        // Registered here and removed in OnDisable, so only an enabled panel handles compose
        // replies and compose events.
        EventDispatcher.Instance.AddEventListener((int)CmdCompose.CmdCompose_ComposeRes, ComposeRes);
        // The saved value is overwritten at once by ResetIsBind, which sets 0 and syncs the
        // toggle.
        isBind = PlayerPrefs.GetInt("isBind");
        ResetIsBind();
        LoadLeft();
        MiracleEventCenter.Instance.Register<MiracleItemComposeEvt>(UpdateInfo);
        // DoDeleAct clears deleAct after running it. Of these three calls (now, after 1 s, after 2
        // s) and the one at the end of SubLoadLeft, only the first that finds a pending action
        // runs it; the rest do nothing.
        DoDeleAct();
        Invoke("DoDeleAct", 1);
        Invoke("DoDeleAct", 2);
        SetChildActive(true);
    }

    /// <summary>
    /// ResetData runs before the listeners are removed, clearing the link flag and
    /// lastWantCompoundID.
    /// </summary>
    public void OnDisable()
    {
        ResetData();
        EventDispatcher.Instance.RemoveEventListener((int)CmdCompose.CmdCompose_ComposeRes, ComposeRes);
        MiracleEventCenter.Instance.Unregister<MiracleItemComposeEvt>(UpdateInfo);
    }

    /// <summary>
    /// Click handlers are wired here because Start runs after Awake's Init, when close,
    /// btn_Compound, btn_Bind and m_Sprite are already cached.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(close).onClick = Close;
        UIEventListener.Get(btn_Compound).onClick = Compound;
        UIEventListener.Get(btn_Bind).onClick = Bind;
        UIEventListener.Get(m_Sprite).onClick = ItemInfoClose;
        scroll.gameObject.SetActive(true);
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// 重置绑定状态
    /// </summary>
    public void ResetIsBind()
    {
        // Forces "count every copy" and pushes that state onto the toggle. Every category or
        // recipe selection calls this.
        isBind = 0;
        ClickBind();
    }

    public void ResetData()
    {
        // Clears the "missing material" flag set by Compound and shows the option and background
        // roots again.
        isOpenLinkNeedBack = false;
        SetChildActive(true);
        this.lastWantCompoundID = 0;
    }

    public void SetClickClose(bool open)
    {
        // m_Sprite is the click target wired to ItemInfoClose, so showing it lets a click close
        // the item-info popup.
        m_Sprite.SetActive(open);
    }

    /// <summary>
    /// One-shot action, for example a pending link jump. DoDeleAct runs it at most once, then
    /// clears it.
    /// </summary>
    [HideInInspector]
    public Action deleAct = null;

    /// <summary>
    /// 执行跳转间接合成材料
    /// </summary>
    public void DoDeleAct()
    {
        if (deleAct != null)
        {
            deleAct();
            deleAct = null;
        }
    }

    /// <summary>
    /// 跳转到间接使用的材料合成链接
    /// </summary>
    /// <param name="wantCompoundID"></param>
    public void ItemLinkToCompuond(int wantCompoundID)
    {
        // Records the target and searches for the first recipe whose succItem list contains it.
        // Later recipes with the same product are ignored.
        DebugUtil.Log("wantCompoundID " + wantCompoundID);
        this.lastWantCompoundID = wantCompoundID;
        ItemCompoundInfo targetInfo = null;
        foreach (var item in InfoMgr<ItemCompoundInfo>.Instance.InfoDic)
        {
            // succItem holds '#'-separated item ids. For "1001#1002" and wantCompoundID 1002, the
            // second piece matches. A non-numeric piece makes int.Parse throw.
            foreach (var s in item.Value.succItem.Split('#'))
            {
                if (int.Parse(s) == wantCompoundID)
                {
                    targetInfo = item.Value;
                    break;
                }
            }
            if (targetInfo != null)
                break;
        }
        if (targetInfo != null)
        {
            DebugUtil.Log(parentlist[targetInfo.type - 1].name);
            // Icon names are "Item_<type>" or "Item_<id>_<type>", so index 1 is the type for a
            // category with children and the recipe id for a category that is itself a recipe.
            string[] splitCount = parentlist[targetInfo.type - 1].name.Split('_');
            // The category is only toggled when it differs from the one already expanded;
            // otherwise playing the tween could collapse it.
            if (curParentBtnIndex != int.Parse(splitCount[1]))
            {
                curParentBtnIndex = int.Parse(splitCount[1]);
                UIPlayTween playTween = parentlist[targetInfo.type - 1].GetComponent<UIPlayTween>();
                bool haveSelect = false;
                // The child list counts as already open when the tween target is active at full y
                // scale. Play(true) is issued only when it is not.
                if (playTween.tweenTarget != null && playTween.tweenTarget.transform.localScale.y == 1 && playTween.tweenTarget.activeSelf)
                {
                    haveSelect = true;
                }
                if (!haveSelect)
                    playTween.Play(true);
            }
            // Only recipes with isChild != 0 have a button in dic. Any other recipe is reached
            // through its category icon alone, and a missing key would throw here.
            if (targetInfo.isChild != 0)
            {
                SelectChildBtn(dic[targetInfo.id]);
            }
        }
    }

    #endregion
    #region Event
    public void ItemInfoClose(GameObject go)
    {
        // The popup is closed only if the UI manager currently holds one.
        if (MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo) != null)
        {
            MiracleUIItemBoxInfo ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            ui.Close(null);
        }
    }

    public void Bind(GameObject go)
    {
        // Flips between 0 and 1, mirrors the value onto the toggle, and redraws counts so they
        // match the new mode.
        if (Convert.ToBoolean(isBind))
        {
            isBind = 0;
        }
        else
        {
            isBind = 1;
        }
        ClickBind();
        UpdateInfo(null, null);
    }

    public void ClickBind()
    {
        // Keeps the toggle widget in step with isBind after code changes the field directly.
        UIToggle toggle = btn_Bind.GetComponent<UIToggle>();
        if (isBind == 0)
        {
            toggle.Set(false, true);
        }
        else
        {
            toggle.Set(true, true);
        }
    }
    public void Compound(GameObject go)
    {
        // Clears the flag first, so it ends up true only if this attempt stops on a short
        // material.
        this.isOpenLinkNeedBack = false;
        curcount.Clear();
        itemcount.Clear();
        itemsId.Clear();
        int breakIndex = 0;
        ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.GetInfo(infoid);
        if (info != null)
        {
            // An id of 0 means an empty slot, so the three lists hold 0 to 3 entries in slot order
            // and stay index-aligned.
            if (info.item1Id != 0)
            {
                if (isBind == 0)
                {
                    curcount.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.item1Id));
                }
                else
                {
                    curcount.Add(GetBindUseCount(info.item1Id));
                }
                itemcount.Add(info.item1Num);
                itemsId.Add(info.item1Id);
            }
            if (info.item2Id != 0)
            {
                if (isBind == 0)
                {
                    curcount.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.item2Id));
                }
                else
                {
                    curcount.Add(GetBindUseCount(info.item2Id));
                }
                itemcount.Add(info.item2Num);
                itemsId.Add(info.item2Id);
            }
            if (info.item3Id != 0)
            {
                if (isBind == 0)
                {
                    curcount.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.item3Id));
                }
                else
                {
                    curcount.Add(GetBindUseCount(info.item3Id));
                }
                itemcount.Add(info.item3Num);
                itemsId.Add(info.item3Id);
            }
            // Stops at the first short material and records its slot. For owned [5, 1] and
            // required [3, 2], slot 0 passes and slot 1 sets breakIndex 1.
            for (int i = 0; i < curcount.Count; i++)
            {
                isCanCompound = curcount[i] < itemcount[i] ? false : true;
                if (!isCanCompound)
                {
                    breakIndex = i;
                    break;
                }
            }
            if (!isCanCompound)
            {
                // Leaves isOpenLinkNeedBack set for outside code and sends no request.
                this.isOpenLinkNeedBack = true;
                InfoMgr<ItemInfo>.Instance.GetInfo(itemsId[breakIndex]);
                return;
            }
            // With 300 coin and a cost of 500, the exchange box opens for the 200 shortfall and
            // passes CanCompound as the callback to run after the exchange. Otherwise the request
            // goes out at once.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.coin < (uint)info.coinCost)
            {
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(info.coinCost - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin,1,CanCompound,null);
            }
            else
            {
                CanCompound();
            }
        }
    }

    /// <summary>
    /// 获取材料数量，需要区分是否绑定
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetBindUseCount(int itemId)
    {
        // Returns how many copies are not bound. For 10 copies of which 4 sit in bound stacks, the
        // result is 6. With no bound stack of this id, the result is the plain total, and with an
        // empty backpack it stays 0.
        int bindCount = 0;
        int noBindCount = 0;
        // The loop breaks at the first bound stack of this id. Until then, each pass stores the
        // full count, so reaching the end means no bound stack exists.
        foreach (var componentItem in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
        {
            /*通过itemId 检查是否有绑定的物品*/
            if (componentItem.isBind == true && componentItem.infoId == itemId)
            {
                /*获取绑定物品数量*/
                bindCount = GetBindItemId(itemId);
                /*非绑定物品数量*/
                noBindCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId) - bindCount;
                break;
            }
            noBindCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
        }
        return noBindCount;
    }

    public void CanCompound()
    {
        // The request carries only the recipe id and the unbound-only flag. The server result
        // arrives in ComposeRes.
        CmdComposeComposeReq req = new CmdComposeComposeReq();
        req.useUnBoundOnly = Convert.ToBoolean(isBind);
        req.infoId = (uint)infoid;
        // Serialized through the ItemCompound message helper and sent over NetClient with its
        // second argument set to true.
        byte[] bytes = Message<global::ItemCompound>.Instance.GetData<CmdComposeComposeReq>(req);
        NetClient.Instance.SendData(bytes, true);
    }

    public void Close(GameObject go)
    {
        // Clears link state, closes any item popup and forgets the expanded category. An active
        // wing-control UI then gets its menu refreshed and reshown at its current index.
        ResetData();
        ItemInfoClose(null);
        curParentBtnIndex = -1;
        MiracleUIWingControl ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing);
        if (null != ui && ui.gameObject.activeInHierarchy)
        {
            ui.ReFreshMenu();
            if (ui.menu.gameObject.activeInHierarchy)
                ui.menu.ShowMenu(ui.menu.M_Index);
        }
    }

    #endregion

    #region private Methods
    public void LoadLeft()
    {
        // Runs as a coroutine because the button prefabs may not have loaded yet.
        StartCoroutine(SubLoadLeft());
    }

    public IEnumerator SubLoadLeft()
    {
        // Yields one frame at a time until both asset callbacks from Init have run.
        while (btn_Left == null || btn_LeftItem == null)
        {
            yield return null;
        }
        // Resets scroll, highlight, toggle and detail area, and locks all three material slots
        // before the list is rebuilt.
        scroll.ResetPosition();
        SetlastSelectTagBtn(null);
        ClickBind();
        HideIcon();
        for (int i = 0; i < spt_Lock.Count; i++)
        {
            spt_Lock[i].gameObject.SetActive(true);
        }
        type.Clear();
        id.Clear();
        list.Clear();
        dic.Clear();
        typename.Clear();
        parentlist.Clear();
        // Old buttons are destroyed and every lookup list is cleared, so repeated enables do not
        // add duplicate buttons.
        NGUITools.DestroyChildren(table.transform);
        foreach (var v in InfoMgr<ItemCompoundInfo>.Instance.InfoDic.Values)
        {
            ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.GetInfo(v.id);
            type.Add(info.type);
            typename.Add(Singleton<MiracleLanguageManager>.Instance.GetText(info.typeId));
            id.Add(info.id);
        }

        // Keeps the first occurrence of each type and removes the matching typename entry with it.
        // Types [2, 1, 2, 1] become [2, 1]. id is left untouched.
        for (int i = 0; i < type.Count; i++)
        {
            for (int j = type.Count - 1; j > i; j--)
            {
                if (type[i] == type[j])
                {
                    type.RemoveAt(j);
                    typename.RemoveAt(j);
                }
            }
        }

        for (int i = 0; i < type.Count; i++)
        {
            GameObject go = UnityEngine.Object.Instantiate(btn_Left) as GameObject;
            go.transform.parent = table.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // The root is named by its position; only the "Item" icon child carries the type and
            // recipe data in its name.
            go.name = i.ToString();
            GameObject icon = go.transform.Find("Item").gameObject;
            icon.name = "Item_" + type[i].ToString();
            icon.transform.Find("Label").GetComponent<UILabel>().text = typename[i];
            icon.transform.Find("UI_Bright/Label").GetComponent<UILabel>().text = typename[i];
            icon.transform.FindChild("UI_Bright").gameObject.SetActive(false);
            parentlist.Add(icon);
            UIEventListener.Get(icon).onClick = SelectTagBtn;
            // Walks every recipe and takes those in this category. isChild == 0 makes the category
            // icon itself the recipe, with its id in the name and no child list. Otherwise a child
            // button is added under Tween. If a category mixes both kinds, the last recipe decides
            // the icon name and arrow.
            for (int j = 0; j < id.Count; j++)
            {
                ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.GetInfo(id[j]);
                if (info.type == type[i])
                {
                    if (info.isChild == 0)
                    {
                        go.transform.Find("Tween").gameObject.SetActive(false);
                        icon.name = "Item_" + info.id + "_" + type[i].ToString();
                        icon.transform.Find("Sprite").gameObject.SetActive(false);
                    }
                    else
                    {
                        go.transform.Find("Tween").gameObject.SetActive(true);
                        icon.name = "Item_" + type[i].ToString();
                        icon.transform.Find("Sprite").gameObject.SetActive(true);
                        if (info.type == type[i])
                        {
                            GameObject btn_Child = UnityEngine.Object.Instantiate(btn_LeftItem) as GameObject;
                            btn_Child.transform.parent = go.transform.Find("Tween").transform;
                            btn_Child.GetComponent<UISprite>().width = 255;
                            btn_Child.transform.localScale = Vector3.one;
                            btn_Child.transform.localPosition = Vector3.zero;
                            // Named "ItemChild_<id>" so that SelectChildBtn and OpenCompontInfo
                            // can parse the recipe id from index 1.
                            btn_Child.name = "ItemChild_" + id[j];
                            btn_Child.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
                            UISprite sprite = btn_Child.GetComponent<UISprite>();
                            atlas = sprite.atlas;
                            list.Add(btn_Child);
                            dic.Add(id[j], btn_Child);
                            // Child labels start gray; SetSelectChildBtnState turns the selected
                            // one white.
                            btn_Child.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                            UIEventListener.Get(btn_Child).onClick = SelectChildBtn;
                        }
                    }
                }
            }
            // Every child list starts collapsed, whatever the loop above set.
            go.transform.Find("Tween").gameObject.SetActive(false);
        }

        table.Reposition();
        // Runs any pending link action now that parentlist and dic are filled.
        DoDeleAct();
    }

    public void HideIcon()
    {
        for (int i = 0; i < spt_ItemChildIcon.Count; i++)
        {
            // Clears all three material slots and the product header, and shows text 595 centered
            // in the description.
            spt_ItemChildIcon[i].spriteName = "";
            lab_ItemNum[i].text = "";
            lab_ItemName[i].text = "";
        }
        lab_ItemDic.text = Singleton<MiracleLanguageManager>.Instance.GetText(595);
        // UpdateInfo switches the pivot to TopLeft and moves the label when a recipe is shown.
        // This restores the empty-state layout.
        lab_ItemDic.gameObject.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Center;
        lab_ItemDic.transform.localPosition = new Vector3(0, 163, 0);
        spt_ItemIcon.spriteName = "";
        lab_Title.text = "";
        lab_Coin.text = "";
        lab_SuccPoint.text = "";
    }

    /// <summary>
    /// Currently highlighted category icon and currently white child button; each allows at most
    /// one highlight.
    /// </summary>
    public GameObject lastSelectTagBtn;
    public GameObject lastSelectChildBtn;

    public void SetlastSelectTagBtn(GameObject go)
    {
        // Turns off the old highlight before showing the new one, so only one category glows. A
        // null go just clears the highlight.
        if (lastSelectTagBtn != null)
        {
            lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(false);
        }
        lastSelectTagBtn = go;
        if (lastSelectTagBtn != null)
        {
            lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 父级按钮
    /// </summary>
    /// <param name="go"></param>
    public void SelectTagBtn(GameObject go)
    {
        ResetIsBind();
        SetlastSelectTagBtn(go);
        // A name with more than two parts ("Item_<id>_<type>") is a category that is a recipe by
        // itself, so its details are loaded directly.
        string[] splitCount = go.name.Split('_');
        GameObject target = go.transform.Find("Sprite").gameObject;
        if (splitCount.Length > 2)
        {
            SelectChildBtn(go);
        }

        // Three cases. Clicking the expanded category again collapses it and clears
        // curParentBtnIndex. Clicking a different one already in haveClickBtn turns its arrow back
        // and removes it from the list. Otherwise the icon is recorded as expanded and its arrow
        // turns to 0.
        if (curParentBtnIndex == int.Parse(splitCount[1]))
        {
            TweenRotation.Begin(target, 0.3f, Quaternion.Euler(unSelectBtnAnglue));
            haveClickBtn.Remove(go);
            curParentBtnIndex = -1;
        }
        else if (haveClickBtn.Contains(go))
        {
            TweenRotation.Begin(target, 0.3f, Quaternion.Euler(unSelectBtnAnglue));
            haveClickBtn.Remove(go);
        }
        else
        {
            haveClickBtn.Add(go);
            curParentBtnIndex = int.Parse(splitCount[1]);
            TweenRotation.Begin(target, 0.3f, Quaternion.Euler(selectBtnAnglue));
        }
    }

    public void SetSelectChildBtnState(GameObject go)
    {
        // Reselecting the same button does nothing, so its label stays white.
        if (go == lastSelectChildBtn)
        {
            return;
        }
        if (lastSelectChildBtn != null)
            lastSelectChildBtn.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
        if (go != null)
            go.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
        lastSelectChildBtn = go;
    }

    /// <summary>
    /// 子级按钮
    /// </summary>
    /// <param name="go"></param>
    public void SelectChildBtn(GameObject go)
    {
        ResetIsBind();
        SetSelectChildBtnState(go);
        // Cleared here and again in UpdateInfo before the material lists are rebuilt.
        itemid.Clear();
        itemnum.Clear();
        // Index 1 is the recipe id for both "ItemChild_<id>" and "Item_<id>_<type>" names.
        string[] splitCount = go.name.Split('_');
        int count = int.Parse(splitCount[1]);
        infoid = count;
        // Only real child buttons (two name parts) reset every child sprite and then mark
        // themselves as selected; a category icon leaves the child sprites alone.
        if (list.Count > 0 && splitCount.Length < 3)
        {
            for (int i = 0; i < list.Count; i++)
            {
                UISprite sprite = list[i].GetComponent<UISprite>();
                sprite.spriteName = "Common_Btn11";
            }
        }
        if (splitCount.Length < 3)
        {
            go.GetComponent<UISprite>().spriteName = "Common_Btn13";
        }
        // For a child button, parent.parent is the category root, whose "Item..." icon has
        // UI_Bright, so the owning category is highlighted as well.
        Transform parent = go.transform.parent.parent;
        foreach (Transform child in parent)
        {
            if (child.name.Contains("Item"))
            {
                if (child.FindChild("UI_Bright"))
                {
                    SetlastSelectTagBtn(child.gameObject);
                    break;
                }
            }
        }
        UpdateInfo(null, null);
    }
    /// <summary>
    /// 更新打开的信息
    /// </summary>
    public void UpdateInfo(object o, MiracleItemComposeEvt ent)
    {
        // The material lists are rebuilt on every call, including calls from compose events and
        // bind toggles.
        itemid.Clear();
        itemnum.Clear();
        lab_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(693);
        ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.GetInfo(infoid);
        if (info != null)
        {
            // A nonzero bindType hides the toggle and shows tip 694 for type 1 or 695 for type 2.
            // For any other nonzero value, the default tip 693 set above stays.
            if (info.bindType != 0)
            {
                btn_Bind.SetActive(false);
                if (info.bindType == 1)
                {
                    lab_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(694);
                }
                else if (info.bindType == 2)
                {
                    lab_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(695);
                }

            }
            else
            {
                btn_Bind.SetActive(true);
                lab_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(693);
            }
            lab_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
            lab_ItemDic.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.dic);
            lab_ItemDic.gameObject.GetComponent<UIWidget>().pivot = UIWidget.Pivot.TopLeft;
            lab_ItemDic.transform.localPosition = new Vector3(-150.82f, 179.8f, 0);
            lab_Coin.text = info.coinCost.ToString();
            // The cost turns to the shortage color when the hero's coin is below it.
            lab_Coin.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (uint)info.coinCost ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            // Integer division drops the fraction: a succPoint of 5000 shows "50%", and 9950 shows
            // "99%".
            lab_SuccPoint.text = (info.succPoint / 100).ToString() + "%";
            // A recipe icon overrides the product icon. Otherwise the icon comes from succItem,
            // which here must be a single id, because a '#'-separated value would make int.Parse
            // throw.
            if (info.icon != "")
            {
                Singleton<MiracleAtlas>.Instance.GetUIAtlas("ICONAtlas", delegate(UIAtlas atlas)
                {
                    spt_ItemIcon.atlas = atlas;
                    spt_ItemIcon.spriteName = info.icon;
                });
            }
            else
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(info.succItem));
                // useType 14 takes PetsUIAtlas. The sprite name is set right away, while the atlas
                // arrives through the callback.
                if (itemInfo.useType == 14)
                {
                    Singleton<MiracleAtlas>.Instance.GetUIAtlas("PetsUIAtlas", delegate(UIAtlas atlas)
                    {
                        spt_ItemIcon.atlas = atlas;
                    });
                }
                else
                    Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, spt_ItemIcon, 0);
                spt_ItemIcon.spriteName = itemInfo.icon;
            }
            if (info.item1Id != 0)
            {
                itemid.Add(info.item1Id);
                itemnum.Add(info.item1Num);
            }
            if (info.item2Id != 0)
            {
                itemid.Add(info.item2Id);
                itemnum.Add(info.item2Num);
            }
            if (info.item3Id != 0)
            {
                itemid.Add(info.item3Id);
                itemnum.Add(info.item3Num);
            }
            for (int i = 0; i < spt_ItemChildIcon.Count; i++)
            {
                if (i < itemid.Count)
                {
                    //显示物品提示的Component
                    MiracleItemCompoundItem tip = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemCompoundItem>(spt_ItemChildIcon[i].gameObject);
                    ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemid[i]);
                    // Slots with a material are unlocked; the rest are locked and blanked.
                    spt_Lock[i].gameObject.SetActive(false);
                    spt_ItemChildIcon[i].spriteName = itemInfo.icon;
                    tip.id = itemInfo.itemId;
                    lab_ItemName[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
                }
                else
                {
                    spt_Lock[i].gameObject.SetActive(true);
                    spt_ItemChildIcon[i].spriteName = " ";
                    lab_ItemName[i].text = "";
                }
            }
            int itemCount = 0;
            int bindCount = 0;
            //更新底部数量并显示,每一项在列表
            for (int i = 0; i < lab_ItemNum.Count; i++)
            {
                if (i < itemnum.Count)
                {
                    if (isBind == 0)
                    {
                        itemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemid[i]);
                    }
                    else
                    {
                        // Same rule as GetBindUseCount: total minus bound copies if a bound stack
                        // of this id exists, else the plain total.
                        foreach (var a in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
                        {
                            if (a.isBind == true && a.infoId == itemid[i])
                            {
                                bindCount = GetBindItemId(itemid[i]);
                                itemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemid[i]) - bindCount;
                                break;
                            }
                            itemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemid[i]);
                        }
                    }
                    // Shown as "owned/required", for example "3/5", in the shortage color when
                    // owned is below required.
                    lab_ItemNum[i].text = itemCount.ToString() + "/" + itemnum[i].ToString();
                    lab_ItemNum[i].color = itemCount >= itemnum[i] ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                }
                else
                {
                    lab_ItemNum[i].text = "";
                }
            }
        }
    }
    /// <summary>
    /// 获取绑定物品数量
    /// </summary>
    /// <param name="infoid"></param>
    /// <returns></returns>
    public int GetBindItemId(int infoid)
    {
        // Collects the instance ids (ulong) of bound stacks of this item and adds up the count of
        // each stack.
        itemidlist.Clear();
        int bindnum = 0;
        foreach (var b in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
        {
            if (b.infoId == infoid && b.isBind)
            {
                itemidlist.Add(b.itemId);
            }
        }

        // The sum is only taken while the material list itemid holds entries; otherwise the result
        // is 0.
        if (itemid.Count > 0)
        {
            for (int i = 0; i < itemidlist.Count; i++)
            {
                bindnum += Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByItemID(itemidlist[i]);
            }
            return bindnum;
        }
        return 0;
    }

    /// <summary>
    /// itemid and itemnum: the current recipe's material ids and required amounts, filled by
    /// UpdateInfo. itemidlist: scratch list for GetBindItemId.
    /// </summary>
    List<int> itemid = new List<int>();
    List<int> itemnum = new List<int>();
    List<ulong> itemidlist = new List<ulong>();

    public void OpenCompontInfo(int id)
    {
        // Selects the child button whose parsed id matches, if one exists, then the category, and
        // forces the child list open.
        ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.GetInfo(id);
        for (int j = 0; j < list.Count; j++)
        {
            string[] splitCount = list[j].name.Split('_');
            if (int.Parse(splitCount[1]) == id)
            {
                SelectChildBtn(list[j]);
                break;
            }
        }
        SelectTagBtn(parentlist[info.type - 1]);
        parentlist[info.type - 1].transform.parent.FindChild("Tween").gameObject.SetActive(true);
    }

    public void OpenPetCompontItemInfo(int id)
    {
        ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.GetInfo(id);
        // An empty dic means SubLoadLeft has not built the list yet, so the selection is retried
        // once after half a second.
        if (this.dic.Count == 0)
        {
            StartCoroutine(WaitInitOpenPetCompontItemInfo(id));
            return;
        }
        SelectChildBtn(dic[id]);
        SelectTagBtn(parentlist[info.type - 1]);
        parentlist[info.type - 1].transform.parent.FindChild("Tween").gameObject.SetActive(true);
    }
    public IEnumerator WaitInitOpenPetCompontItemInfo(int id)
    {
        // Waits once for 0.5 s. If the list is still unbuilt, dic[id] throws.
        yield return new WaitForSeconds(0.5f);
        ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.GetInfo(id);
        SelectChildBtn(dic[id]);
        SelectTagBtn(parentlist[info.type - 1]);
        parentlist[info.type - 1].transform.parent.FindChild("Tween").gameObject.SetActive(true);
    }

    public void ComposeRes(Net.NetMsg msg)
    {
        // The reply body is a protobuf CmdComposeComposeRes.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdComposeComposeRes result = Serializer.Deserialize<CmdComposeComposeRes>(ms);
            if (!result.result)
            {
                // A failed compose shows tip 5038; a success shows no message here.
                Tips(5038);
            }

            // Published on success and on failure, so UpdateInfo redraws counts and cost after
            // every reply.
            MiracleEventCenter.Instance.Publish<MiracleItemComposeEvt>(null, new MiracleItemComposeEvt());
        }
    }

    public void Tips(int num, ItemInfo item = null, bool isWarm = true)
    {
        string str = "";
        if (item != null)
        {
            // With an item, its localized name is passed into text num as an argument.
            str = Singleton<MiracleLanguageManager>.Instance.GetText(num, Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID));
        }
        else
        {
            str = Singleton<MiracleLanguageManager>.Instance.GetText(num);
        }
        MiracleUIManager.Instance.OpenErrorTips(str, isWarm, false);
    }

    public void SetChildActive(bool state)
    {
        this.transform.FindChild("Option").gameObject.SetActive(state);
        this.transform.FindChild("Backgroud").gameObject.SetActive(state);
        // Alpha is 37 while the content is shown and 0 while it is hidden.
        this.m_Sprite.GetComponent<UISprite>().alpha = state ? 37 : 0;
    }

    /// <summary>
    /// 是否有间接材料
    /// </summary>
    public bool isOpenLinkNeedBack = false;
    #endregion
}
