/*
 * Drives an NGUI crafting panel with a list of recipes grouped by type, a target item with up to
 * three material slots, cost, success rate, a quantity picker, a binding filter and a record of
 * results. Enabling the panel rebuilds the list from the ItemCompoundInfo table. Clicks on type
 * headers and recipe rows lead to SetUITarget and SetUINeedData, which read backpack counts
 * through the chosen filter. The compose button checks materials, bag space and coin, and may ask
 * for confirmation. It then plays an effect before sending a protobuf request, and the reply
 * refreshes counts and adds a record line.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Net;
using Proto;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Lives on the panel root. Init finds every child by a fixed hierarchy path, so renaming or moving
/// a child in the prefab makes the matching FindChild return null and the next member access fails.
/// </summary>
public class MiracleUISynthesis : MonoBehaviour
{
    /// <summary>
    /// Guard for Init. Awake and the public Link entry points all call Init, and only the first
    /// call does the lookups and reparenting.
    /// </summary>
    public bool isInit = false;
    /// <summary>
    /// Binding filter used for material counts and for the compose request. It is set from the
    /// three toggles and reset to ComposeType_All whenever a different recipe row is picked.
    /// </summary>
    public ComposeType type = ComposeType.ComposeType_All;
    /// <summary>
    /// Recipe id of the current selection, a key of the ItemCompoundInfo table. 0 means nothing is
    /// selected, and the quantity handlers and the keyboard opener then do nothing.
    /// </summary>
    public int linkId;
    /// <summary>
    /// Bounds handed to the quantity buttons in Init and OnClickItem; item_MaxCount also caps the
    /// number keyboard.
    /// </summary>
    public int item_MinCount = 1;
    public int item_MaxCount = 99;
    /// <summary>
    /// Number of crafts requested. ResetData sets it to 1, and collapsing a type header sets it to
    /// 0, which makes the compose button ignore clicks.
    /// </summary>
    public int item_Count = 0;
    /// <summary>
    /// Coin cost of one craft, copied from coinCost in SetUITarget. The total is item_Count *
    /// item_Price, e.g. 5 * 200 = 1000.
    /// </summary>
    public int item_Price = 0;
    /// <summary>
    /// Read by SetUITarget for the owned product count and passed to PlayResultEffect from the
    /// exchange callback. While it is true, bound copies are not subtracted from the product count.
    /// </summary>
    public bool isUseBind = true;
    public float initResetTablePosTime = 0.1f;
    public GameObject GO_Sprite;//关闭图片
    public GameObject object_Fx_UI_hecheng_cunzai;//特效
    public UITable Table_Table;//table
    public GameObject Prefab_Item;
    /// <summary>
    /// Recipe row that is currently highlighted. ResetItem hides its highlight child before another
    /// row takes its place.
    /// </summary>
    public GameObject Last_ClickItem;//上次选中的ICON
    public GameObject Prefab_ItemType;
    public GameObject Button_BtnClose;//关闭

    /// <summary>
    /// Type header (its Item child) that is currently selected; its UI_Bright child being active
    /// marks the type as expanded.
    /// </summary>
    public GameObject Last_ClickItemType;
    /// <summary>
    /// Map recipe id to list row, and type to header row. SetUILeftItem rebuilds both, and Link and
    /// OnClickItemType use them to find rows by id.
    /// </summary>
    public Dictionary<int, GameObject> itemDict = new Dictionary<int, GameObject>();
    public Dictionary<int, GameObject> itemTypeDict = new Dictionary<int, GameObject>();
    // 拖拽赛
    public UIScrollView Scroll_SynthesisPanel;	//目标物品拖拽赛
    public UISprite Sprite_UI_Product_ICON;
    //目标物品总数
    public UILabel Label_Label_Num;
    /// <summary>
    /// Three material slots filled in order by SetUINeedData. A recipe uses as many slots as it has
    /// non-zero material ids.
    /// </summary>
    public List<MiracleUISynthesisItemData> MaterialList = new List<MiracleUISynthesisItemData>();
    // 材料来源标记
    public UISprite centerBindingSprite;

    /// <summary>
    /// Filter toggles in the order all, bound only, unbound only. Start wires each index to
    /// ChangeMaterialType.
    /// </summary>
    public UIToggle[] materialTypesToggle = new UIToggle[3];
    public UILabel materialTips;

    public UILabel Label_PropName;//道具名字
    public UILabel Label_Illustrate;//描述
    public UILabel Label_ConsumeNum;//消耗颜
    public UILabel Label_QuantityNum;//数量
    // 材料
    public List<UILabel> Label_MaterialNameList = new List<UILabel>();

    // 数量
    public GameObject GO_GoodsInfoNode;
    public UILabel Label_SuccessRatioNum;//成功率
    public GameObject Button_BtnSynthesis;
    public UILabel Button_BtnSynthesis_Label;

    // 记录合成记录
    public GameObject GO_SynthesisRecordNode;

    /// <summary>
    /// Quantity plus/minus control, initialised in Init and again whenever a different recipe is
    /// chosen.
    /// </summary>
    public MiraclePressBtnGetValue getBtnValue;//键盘数字
    /// <summary>
    /// Number keyboard created on first use by OnClick_countLab; null until then.
    /// </summary>
    public MiraclePressKeyGetValue getKeyValue;

    public UIGrid recordGrid;   //记录
    public GameObject Prefab_recordGridItem;    //记录预制
    /// <summary>
    /// Local y of the record grid while it holds four records or fewer. Each record beyond four
    /// raises it by one cellHeight.
    /// </summary>
    public int recordGridInitY = 98;
    public UIScrollView recordScorllView;
    public float tweenPosItemSpeed = 0.3f;

    // 特效
    public Transform resultEffect; 
    /// <summary>
    /// Seconds the compose effect plays before the request is sent. Init overwrites the inspector
    /// value with the first particle system's startLifetime, or with 1 when there is none.
    /// </summary>
    public float resultEffectShowTime = 2.5f;
    /// <summary>
    /// The running PlayResultEffect coroutine, kept so that ResetData can stop it and restore the
    /// button.
    /// </summary>
    private IEnumerator resultEffectRoutine;

    /// <summary>
    /// Objects under the material area that Init hides once; null entries are skipped.
    /// </summary>
    public List<Transform> closeObjList = new List<Transform>();
    internal void CheckOtherUI()
    {
    }

    #region --unity触发函数--

    /// <summary>
    /// Delay before WaitLoadUI moves the warehouse panel away, used when that panel is already open
    /// as this one enables.
    /// </summary>
    public float WaitLoadUITime = 0.2F;//延迟等待界面
    public void Awake()
    {
        // Init runs here so that every reference exists before OnEnable, which Unity calls after
        // Awake and which uses them straight away.
        Init();
    }
    // Use this for initialization
    public void Start()
    {
        UIEventListener.Get(GO_Sprite).onClick = OnClick_CloseItemInfo;//关闭
        UIEventListener.Get(Button_BtnSynthesis).onClick = OnClick_Button_BtnSynthesis;//点击合成按钮
        UIEventListener.Get(Label_QuantityNum.gameObject).onClick = OnClick_countLab;
        // MaterialList was filled by Init during Awake, so all three slots exist by the time Start
        // wires them.
        foreach (MiracleUISynthesisItemData comSynthesisItemData in MaterialList)
        {
            UIEventListener.Get(comSynthesisItemData.gameObject).onClick = OnClick_Material;
        }
        UIEventListener.Get(Sprite_UI_Product_ICON.gameObject).onClick = OnClick_Sprite_UI_Product_ICON;
        for (int i = 0; i < materialTypesToggle.Length; i++)
        {
            // NGUI's EventDelegate finds ChangeMaterialType by name and passes parameters[0] to
            // its int argument. Each toggle therefore calls it with its own index, 0, 1 or 2.
            var UIToggleEventDelegate = new EventDelegate(this, "ChangeMaterialType");
            UIToggleEventDelegate.parameters[0] = new EventDelegate.Parameter(i);
            materialTypesToggle[i].onChange.Add(UIToggleEventDelegate);
        }
    }

    public void OnEnable()
    {
        // Starts with the compose button gray and its collider off, and with the result effect and
        // the product quality frame hidden.
        SetButton_BtnSynthesisState(false);
        resultEffect.gameObject.SetActive(false);
        //物品品质
        UISprite UI_Quality = Sprite_UI_Product_ICON.transform.FindChild("UI_Quality").GetComponent<UISprite>();
        UI_Quality.gameObject.SetActive(false);

        // Rebuilds the recipe list from the table on every enable. Link has to run after this
        // because it looks rows up in itemTypeDict and itemDict.
        SetUILeftItem();//设置左边列表
        Link(linkId);

        // The reply listener exists only while the panel is enabled. OnDisable removes it, so
        // replies that arrive while the panel is closed are not handled here.
        EventDispatcher.Instance.AddEventListener((int)CmdCompose.CmdCompose_ComposeRes, OnCmdCompose_ComposeResEvt);//合成回馈
        // When the warehouse panel is open as well, it is pushed off screen after WaitLoadUITime
        // seconds, and OnDisable brings it back.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
        {
            StartCoroutine(WaitLoadUI());
        }
    }

    public void OnDisable()
    {
        if (IsInvoking("WaitLoadUI"))
        {
            CancelInvoke("WaitLoadUI");
        }
        // ResetData stops any pending compose effect, and with it the unsent request, before the
        // reply listener is removed.
        ResetData();
        //面板关闭，反注册监听事件
        Net.EventDispatcher.Instance.RemoveEventListener((int)CmdCompose.CmdCompose_ComposeRes, OnCmdCompose_ComposeResEvt);//合成回馈
        //关闭背包
        MiracleUIBackPack miracleUIBackPack = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
        if (miracleUIBackPack != null)
        {
            // Undoes WaitLoadUI's shift to x = 8000 by putting the warehouse back at x = 0 while
            // keeping y and z.
            miracleUIBackPack.transform.localPosition = new Vector3(0f, miracleUIBackPack.transform.localPosition.y, miracleUIBackPack.transform.localPosition.z);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
            {
                // WaitLoadUI destroyed the body model, so it is rebuilt for the hero's occupation
                // if the warehouse is still showing.
                miracleUIBackPack.ShowBodyItemInfo(MiracleHero.Instance.OnLineHeroRole.occupation);
            }
        }
    }

    #endregion--unity触发函数--
    #region --初始化--

    public void Init()
    {
        if (isInit == true)
        {
            return;
        }
        isInit = true;
        GO_Sprite = transform.FindChild("UISynthesisBG/Sprite").gameObject;//关闭图片
        Button_BtnClose = transform.FindChild("UISynthesisBG/BtnClose").gameObject;//关闭
        // Row templates are taken from inside the table, hidden and moved under the panel root. If
        // they stayed in the table, DestroyChildren in SetUILeftItem would delete them and the
        // table would lay them out as rows.
        Prefab_Item = transform.FindChild("Synthesis/SynthesisList/SynthesisPanel/Table/ItemType/Tween/Item").gameObject;//预设物品排序Item
        Prefab_ItemType = transform.FindChild("Synthesis/SynthesisList/SynthesisPanel/Table/ItemType").gameObject;//预设排序大类
        Table_Table = transform.FindChild("Synthesis/SynthesisList/SynthesisPanel/Table").GetComponent<UITable>();//table物品列表
        Scroll_SynthesisPanel = transform.FindChild("Synthesis/SynthesisList/SynthesisPanel").GetComponent<UIScrollView>();//拖拽赛
        Prefab_Item.SetActive(false);
        Prefab_ItemType.SetActive(false);
        Prefab_Item.transform.parent = transform;
        Prefab_ItemType.transform.parent = transform;
        //材料道具
        Sprite_UI_Product_ICON = transform.FindChild("Synthesis/UISynthesisMaterial/Item/UI_Product_ICON").GetComponent<UISprite>();
        //目标物品总数
        Label_Label_Num = transform.FindChild("Synthesis/UISynthesisMaterial/Item/UI_Product_ICON/Label_All/Label_Num").GetComponent<UILabel>();
        MiracleUISynthesisItemData itemData;
        // Slots are named UI_Material_01 to UI_Material_03, so i runs from 1 to 3 to build the
        // paths. GetComponentNeed supplies the data component on each slot sprite.
        for (int i = 1; i < 4; i++)
        {
            itemData = ToolHelper.Instance.GetComponentNeed<MiracleUISynthesisItemData>(transform.FindChild("Synthesis/UISynthesisMaterial/Item/UI_Material_0" + i + "/Sprite").gameObject);
            itemData.Init();
            MaterialList.Add(itemData);
        }
        // Index order sets the filter meaning used by ChangeMaterialType: 0 whole, 1 binding, 2 no
        // binding.
        materialTypesToggle[0] = transform.FindChild("Synthesis/UISynthesisPropChoicel/Label_Whole/CheckFrame").GetComponent<UIToggle>();
        materialTypesToggle[1] = transform.FindChild("Synthesis/UISynthesisPropChoicel/Label_Binding/CheckFrame").GetComponent<UIToggle>();
        materialTypesToggle[2] = transform.FindChild("Synthesis/UISynthesisPropChoicel/Label_NoBinding/CheckFrame").GetComponent<UIToggle>();

        // 来源标记图片
        centerBindingSprite = transform.FindChild("Synthesis/UISynthesisMaterial/Item/UI_Product_ICON/Lock2").GetComponent<UISprite>();
        // 提示信息标注
        materialTips = transform.FindChild("Synthesis/Label_Tips").GetComponent<UILabel>();

        Button_BtnSynthesis = transform.FindChild("Synthesis/UISynthesisContent/BtnSynthesis").gameObject;
        Button_BtnSynthesis_Label = Button_BtnSynthesis.transform.FindChild("Label").GetComponent<UILabel>();
        GO_GoodsInfoNode = transform.FindChild("Synthesis/UISynthesisContent/GoodsInfoNode").gameObject;
        GO_SynthesisRecordNode = transform.FindChild("Synthesis/UISynthesisContent/SynthesisRecordNode").gameObject;

        Label_PropName = transform.FindChild("Synthesis/UISynthesisContent/GoodsInfoNode/Label_PropName").GetComponent<UILabel>();//道具名字
        Label_Illustrate = transform.FindChild("Synthesis/UISynthesisContent/GoodsInfoNode/Label_Illustrate").GetComponent<UILabel>();//描述
        Label_ConsumeNum = transform.FindChild("Synthesis/UISynthesisContent/ConsumeNode/Label_ConsumeNum").GetComponent<UILabel>();//消耗颜
        Label_SuccessRatioNum = transform.FindChild("Synthesis/UISynthesisContent/SuccessRatioNode/Label_SuccessRatioNum").GetComponent<UILabel>();  //成功率     
        Label_QuantityNum = transform.FindChild("Synthesis/UISynthesisContent/Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();//数量

        recordGrid = transform.FindChild("Synthesis/UISynthesisContent/SynthesisRecordNode/List/Grid").GetComponent<UIGrid>();//记录
        recordScorllView = transform.FindChild("Synthesis/UISynthesisContent/SynthesisRecordNode/List").GetComponent<UIScrollView>();//记录
        Prefab_recordGridItem = transform.FindChild("Synthesis/UISynthesisContent/SynthesisRecordNode/List/Grid/RecordNode").gameObject;

        // The quantity buttons report through GetBtnPressValue and stay within
        // item_MinCount..item_MaxCount, 1 to 99 by default.
        getBtnValue = transform.Find("Synthesis/UISynthesisContent/Quantity").GetComponent<MiraclePressBtnGetValue>();
        getBtnValue.Init(item_MinCount, item_MaxCount, GetBtnPressValue);

        // Name labels pair by index with MaterialList, so SetUINeedData writes slot n's name into
        // Label_MaterialName n+1.
        for (int i = 1; i < 4; i++)
        {
            Label_MaterialNameList.Add(transform.FindChild("Synthesis/UISynthesisContent/GoodsInfoNode/MaterialName/Label_MaterialName" + i).gameObject.GetComponent<UILabel>());
        }
        
        // The cost label starts white, and SetUINeedData recolours it when coin is short.
        if (Label_ConsumeNum.color != Color.white)
        {
            Label_ConsumeNum.color = Color.white;
        }

        resultEffect = transform.FindChild("Synthesis/resultEffect");
        // The lookups include inactive children because the effect root is hidden most of the
        // time. Setting renderQueue on sharedMaterial changes the material asset itself, so every
        // renderer sharing it also draws at 3500.
        MeshRenderer[] mr = resultEffect.GetComponentsInChildren<MeshRenderer>(true);
        ParticleSystem[] fxs = resultEffect.GetComponentsInChildren<ParticleSystem>(true);
        foreach (MeshRenderer m in mr)
        {
            m.sharedMaterial.renderQueue = 3500;
        }
        foreach (ParticleSystem fx in fxs)
        {
            fx.renderer.sharedMaterial.renderQueue = 3500;
        }
        // The effect duration defaults to 1 second and then takes the first particle system's
        // startLifetime. For example, a 2-second lifetime makes the request wait 2 seconds.
        this.resultEffectShowTime = 1f;
        if (fxs.Length > 0)
            this.resultEffectShowTime = fxs[0].startLifetime;
        resultEffect.gameObject.SetActive(false);

        // The record template is moved out of the grid so that DestroyChildren in ResetRecord
        // cannot remove it, and so the grid's childCount counts only real records.
        Prefab_recordGridItem.SetActive(false);
        Prefab_recordGridItem.transform.parent = transform;
        //需要关闭的对象列表
        closeObjList.Add(transform.FindChild("Synthesis/UISynthesisMaterial/Texture/UI_Tips"));
        closeObjList.Add(transform.FindChild("Synthesis/UISynthesisMaterial/Texture/Label"));
        foreach (Transform closeObj in closeObjList)
        {
            if (closeObj != null)
            {
                closeObj.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Second layout pass after initResetTablePosTime seconds, started by SetUILeftItem after its
    /// immediate Reposition.
    /// </summary>
    public IEnumerator ResetTablePos()
    {
        yield return new WaitForSeconds(this.initResetTablePosTime);
        Table_Table.Reposition();
        Scroll_SynthesisPanel.ResetPosition();
    }

    public void SetUILeftItem()
    {
        // 初始化相关数据
        ResetData();
        this.itemDict.Clear();
        this.itemTypeDict.Clear();

        // Destroys all previous rows first. The templates survive because Init moved them out of
        // the table.
        NGUITools.DestroyChildren(Table_Table.transform);
        Dictionary<int, ItemCompoundInfo> compoundInfo = InfoMgr<ItemCompoundInfo>.Instance.InfoDic;

        GameObject Item_Type = null;
        GameObject Item = null;

        // Rows are grouped by recipe type. The first recipe of a type creates a header, and later
        // ones reuse it through itemTypeDict. For example, recipes 101 and 102 of type 3 give one
        // header named 3 with rows named 101 and 102 under its Tween child.
        foreach(KeyValuePair<int,ItemCompoundInfo> itemInfo in compoundInfo)
        {
            Item_Type = null;
            Item = null;

            if (itemTypeDict.ContainsKey(itemInfo.Value.type) == false)
            {
                Item_Type = NGUITools.AddChild(Table_Table.gameObject, Prefab_ItemType);
                // Headers start collapsed, with Tween hidden and UI_Bright off; OnClickItemType
                // toggles both.
                Item_Type.transform.FindChild("Tween").gameObject.SetActive(false);
                Item_Type.transform.FindChild("Tween").gameObject.GetComponent<UIGrid>().enabled = true;
                Item_Type.transform.FindChild("Item/UI_Bright").gameObject.SetActive(false);
                UIEventListener.Get(Item_Type.transform.FindChild("Item").gameObject).onClick = OnClickItemType;
                Item_Type.transform.FindChild("Item/Label").GetComponent<UILabel>().text = MiracleLanguageManager.Instance.GetText(itemInfo.Value.typeId);
                Item_Type.transform.FindChild("Item/UI_Bright/Label").GetComponent<UILabel>().text = MiracleLanguageManager.Instance.GetText(itemInfo.Value.typeId);
                ToolHelper.Instance.GetComponentNeed<UIDragScrollView>(Item_Type.transform.FindChild("Item").gameObject);
                // The header root stores its type in MiracleUISynthesisItemData, and
                // OnClickItemType reads it back through the parent of the clicked Item child.
                ToolHelper.Instance.GetComponentNeed<MiracleUISynthesisItemData>(Item_Type).ItemType = itemInfo.Value.type;
                Item_Type.SetActive(true);

                itemTypeDict.Add(itemInfo.Value.type, Item_Type);
                // Headers are named after their type and rows after their recipe id. The lookups
                // by name in OnClickItemType and OnClickItem depend on these names.
                Item_Type.name = itemInfo.Value.type.ToString();
            }

            Item_Type = itemTypeDict[itemInfo.Value.type];

            Item = NGUITools.AddChild(Item_Type.transform.FindChild("Tween").gameObject, Prefab_Item);
            Item.transform.FindChild("GameObject").gameObject.SetActive(false);
            Item.transform.FindChild("Label").GetComponent<UILabel>().text = MiracleLanguageManager.Instance.GetText(itemInfo.Value.nameId);
            Item.transform.FindChild("GameObject/Label").GetComponent<UILabel>().text = MiracleLanguageManager.Instance.GetText(itemInfo.Value.nameId);
            ToolHelper.Instance.GetComponentNeed<UIDragScrollView>(Item);
            // Each row's data component carries its recipe id, which OnClickItem and the compose
            // button read.
            ToolHelper.Instance.GetComponentNeed<MiracleUISynthesisItemData>(Item).Item = itemInfo.Value.id;
            UIEventListener.Get(Item.gameObject).onClick = OnClickItem;
            Item.SetActive(true);

            // Recipe ids key itemDict, so two table entries with the same id make Add throw.
            itemDict.Add(itemInfo.Value.id, Item);
            Item.name = itemInfo.Value.id.ToString();
        }
        Table_Table.Reposition();
        Scroll_SynthesisPanel.ResetPosition();

        StartCoroutine(ResetTablePos());
    }

    public void StartUpdateDrag()
    {
        CancelInvoke("UpdateDrag");
        StartCoroutine(UpdateDrag());
    }

    public IEnumerator UpdateDrag()
    {
        yield return new WaitForSeconds(0.2f);

        // After 0.2 seconds it counts the drag handles under the table. With more than 9 the list
        // can scroll; with 9 or fewer every handle is disabled and the view snaps back to its
        // start.
        UIDragScrollView[] uICDScrollView = Table_Table.GetComponentsInChildren<UIDragScrollView>();
        bool canDrag = uICDScrollView.Length > 9 ? true : false;
        for (int i = 0; i < uICDScrollView.Length; i++)
        {
            uICDScrollView[i].enabled = canDrag ? true : false;
        }
        if (!canDrag)
        {
            Scroll_SynthesisPanel.ResetPosition();
        }
        yield break;
    }

    #endregion --初始化--

    #region --数据请求和回馈--
    public IEnumerator WaitLoadUI()
    {
        yield return new WaitForSeconds(WaitLoadUITime);
        // Moves the warehouse panel to x = 8000, out of view, and drops its body model. OnDisable
        // reverses the move.
        MiracleUIBackPack warHourse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
        if (warHourse != null)
        {
            warHourse.transform.localPosition = new Vector3(8000, warHourse.transform.localPosition.y, warHourse.transform.localPosition.z);
            warHourse.DestroyBodyModel();
        }
    }

    public void ChangeMaterialType(int index)
    {
        // NGUI raises onChange for the toggle being unchecked as well. The value check lets only
        // the newly checked toggle set type and refresh the counts.
        if (!materialTypesToggle[index].value)
        {
            return;
        }
        switch (index)
        {
            case 0:
                {
                    type = ComposeType.ComposeType_All;
                    SetUINeedData();
                    break;
                }
            case 1:
                {
                    type = ComposeType.ComposeType_OnlyBind;
                    SetUINeedData();
                    break;
                }
            case 2:
                {
                    type = ComposeType.ComposeType_OnlyUnBind;
                    SetUINeedData();
                    break;
                }
            // Indices outside 0 to 2 leave type unchanged.
            default:
                return;
        }
    }

    /// <summary>
    /// 合成反馈
    /// </summary>
    /// <param name="msg"></param>
    public void OnCmdCompose_ComposeResEvt(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Refersh re-selects the current row first, so material and product counts match the
            // backpack before the record is added.
            Refersh();
            SetButton_BtnSynthesisState(false);

            string textString = string.Empty;
            // The payload is a protobuf CmdComposeComposeRes, read from msg.data through
            // ProtoBuf's Serializer.
            CmdComposeComposeRes response = Serializer.Deserialize<CmdComposeComposeRes>(ms);
            if (response.items != null && response.items.Count > 0)
            {
                ItemInfo itemInfo = null;
                // Builds "name X count" for each produced item whose id is in ItemInfo and joins
                // them with commas, e.g. two results give "A X2,B X1". Unknown ids are skipped,
                // and text 921 then wraps the list.
                foreach (ComposeItem item in response.items)
                {
                    itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
                    if (itemInfo != null)
                    {
                        if (textString == string.Empty)
                        {
                            textString = MiracleLanguageManager.Instance.GetText(itemInfo.nameID) + "X" + item.count;
                        }
                        else
                        {
                            textString += "," + MiracleLanguageManager.Instance.GetText(itemInfo.nameID) + "X" + item.count;
                        }
                    }
                }
                textString = MiracleLanguageManager.Instance.GetText(921, textString);
            }
            // times minus succTimes gives the failed crafts; 5 tried and 3 succeeded gives 2. The
            // result is formatted with text 927 and appended after a comma when text already
            // exists.
            if (response.succTimes != response.times)
            {
                uint failTime = response.times - response.succTimes;
                if (textString != string.Empty)
                {
                    textString += ",";
                }
                textString += MiracleLanguageManager.Instance.GetText(927, "", failTime);
            }

            // A record is added only when there is text. The first record swaps the goods info
            // node for the record node.
            if (textString != string.Empty)
            {
                GO_GoodsInfoNode.SetActive(false);
                GO_SynthesisRecordNode.SetActive(true);
                GameObject recordItem = NGUITools.AddChild(recordGrid.gameObject, Prefab_recordGridItem);
                recordItem.transform.FindChild("Label_SynthesisRecord").GetComponent<UILabel>().text = textString;
                recordItem.SetActive(true);
                recordGrid.Reposition();
                //如果记录超过了5个治疗就开始移动
                if (recordGrid.transform.childCount > 4)
                {
                    TweenPosition.Begin(recordGrid.gameObject, tweenPosItemSpeed, new Vector3(recordGrid.transform.localPosition.x, this.recordGridInitY + recordGrid.cellHeight * (recordGrid.transform.childCount - 4), recordGrid.transform.localPosition.z));
                }
                else
                {
                    recordGrid.transform.localPosition = new Vector3(3, recordGridInitY, 0);
                }
            }
        }
    }

    /// <summary>
    /// Grays the button and replays the effect, then waits resultEffectShowTime. It then appends
    /// lineStr as a record with the same scrolling rule as the reply handler, restores the button
    /// and hides the effect.
    /// </summary>
    public IEnumerator AddRecordNode(string lineStr)
    {
        SetButton_BtnSynthesisState(true);
        //播放特效，显示成合成记录
        resultEffect.gameObject.SetActive(false);
        resultEffect.gameObject.SetActive(true);
        yield return new WaitForSeconds(resultEffectShowTime);
        GameObject recordItem = NGUITools.AddChild(recordGrid.gameObject, Prefab_recordGridItem);
        recordItem.transform.FindChild("Label_SynthesisRecord").GetComponent<UILabel>().text = lineStr;
        recordItem.SetActive(true);
        recordGrid.Reposition();
        //如果记录超过了5个治疗就开始移动
        if (recordGrid.transform.childCount > 4)
        {
            TweenPosition.Begin(recordGrid.gameObject, tweenPosItemSpeed, new Vector3(recordGrid.transform.localPosition.x, this.recordGridInitY + recordGrid.cellHeight * (recordGrid.transform.childCount - 4), recordGrid.transform.localPosition.z));
        }
        else
        {
            recordGrid.transform.localPosition = new Vector3(3, recordGridInitY, 0);
        }
        SetButton_BtnSynthesisState(false);
        resultEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows goods info again instead of records. DestroyChildren leaves the record template alone
    /// because Init moved it out of the grid.
    /// </summary>
    public void ResetRecord()
    {
        GO_GoodsInfoNode.SetActive(true);
        GO_SynthesisRecordNode.SetActive(false);
        NGUITools.DestroyChildren(recordGrid.transform);
    }
    #endregion 数据请求回馈
    #region --事件处理--
    /// <summary>
    /// 点击物品栏大类Item
    /// </summary>
    /// <param name="go"></param>
    public void OnClickItemType(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        Transform itemTweem = null;
        // go may be a header from another copy of this panel, with no MiracleUISynthesis above it.
        // In that case the header named 1 in this table is searched for a child with go's name,
        // and that child is used instead.
        if (go != null)
        {
            // itemTweem is read before any substitution of go, so it always belongs to the object
            // that was actually clicked.
            itemTweem = go.transform.parent.FindChild("Tween");
            MiracleUISynthesis component = go.GetComponentInParent<MiracleUISynthesis>();

            if (component == null)
            {
                foreach (Transform child in Table_Table.transform)
                {
                    if (child.name =="1")
                    {
                        Transform targetTaransform = child.FindChild(go.name);
                        if (targetTaransform != null)
                        {
                            go = targetTaransform.gameObject;
                            break;
                        }
                    }
                }
            }
        }
        Button_BtnSynthesis_Label.text = MiracleLanguageManager.Instance.GetText(928);
        GameObject UI_Bright;

        // Clicking a different header collapses the one that was open, so at most one type is
        // expanded, and flags the table for re-layout.
        if (Last_ClickItemType != null)
        {
            if (Last_ClickItemType != go)
            {
                UI_Bright = Last_ClickItemType.transform.FindChild("UI_Bright").gameObject;
                if (UI_Bright.activeSelf)
                {
                    UI_Bright.SetActive(false);
                    Last_ClickItemType.GetComponent<UIPlayTween>().Play(false);
                }
                Table_Table.repositionNow = true;
            }
        }
        Last_ClickItemType = go;
        // Clears the record lines and the target detail before the new type is shown.
        ResetRecord();
        SetUITarget(0);

        // 物品品质
        UISprite UI_Quality = Sprite_UI_Product_ICON.transform.FindChild("UI_Quality").GetComponent<UISprite>();
        UI_Quality.gameObject.SetActive(false);

        UI_Bright = Last_ClickItemType.transform.FindChild("UI_Bright").gameObject;
        // UI_Bright toggles: clicking an expanded header collapses it, and clicking a collapsed
        // one expands it.
        UI_Bright.gameObject.SetActive(!UI_Bright.gameObject.activeSelf);
        if (UI_Bright.gameObject.activeSelf)
        {
            Last_ClickItemType.GetComponent<UIPlayTween>().Play(true);

            // The type defaults to 1 when the header root has no data component.
            int itemType = 1;
            if (Last_ClickItemType.transform.parent.GetComponent<MiracleUISynthesisItemData>() != null)
            {
                itemType = Last_ClickItemType.transform.parent.GetComponent<MiracleUISynthesisItemData>().ItemType;
            }
            // Opening a type selects its first recipe. When the type has no recipe, or the recipe
            // has no row, only the old row's highlight is cleared.
            int firstItemId = GetTypeFirstId(itemType);
            if (firstItemId > 0)
            {
                if (itemDict.ContainsKey(firstItemId))
                {
                    OnClickItem(itemDict[firstItemId]);
                }
                else
                {
                    ResetItem(Last_ClickItem);
                }
            }
            else
            {
                ResetItem(Last_ClickItem);
            }
            if (Scroll_SynthesisPanel != null)
            {
                Scroll_SynthesisPanel.ResetPosition();
            }

        }
        else
        {
            //点击下一级需要关闭目标整体拖拽敬
            if (Last_ClickItem != null)
            {
                ResetItem(Last_ClickItem);
                Last_ClickItem = null;
            }
            item_Count = 0;
        }

        if (itemTweem != null)
        {
            // Waits for the tween object to hide and then re-lays out the table.
            StopCoroutine(Wait(itemTweem.gameObject));
            StartCoroutine(Wait(itemTweem.gameObject));
        }
    }

    /// <summary>
    /// Returns the id of the type's first recipe in InfoDic enumeration order, or 0 when the type
    /// has no recipe.
    /// </summary>
    public int GetTypeFirstId(int type)
    {
        Dictionary<int, ItemCompoundInfo> compoundInfo = InfoMgr<ItemCompoundInfo>.Instance.InfoDic;

        foreach (KeyValuePair<int, ItemCompoundInfo> itemInfo in compoundInfo)
        {
            if (itemInfo.Value.type == type)
            {
                return itemInfo.Value.id;
            }
        }
        return 0;
    }
    /// <summary>
    /// 点击目标物品Item
    /// </summary>
    /// <param name="go"></param>
    public void OnClickItem(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (go != null)
        {
            MiracleUISynthesis component = go.GetComponentInParent<MiracleUISynthesis>();

            // A row from outside this panel is replaced by the row with the same name under a
            // header's Tween here, so the selection refers to this panel's rows.
            if (component == null && go.transform.parent.parent.parent.parent != Table_Table.transform)
            {
                foreach (Transform child in Table_Table.transform)
                {
                    Transform targetTaransform = child.transform.FindChild("Tween/" + go.transform.name);
                    if (targetTaransform != null)
                    {
                        GameObject tempGO = targetTaransform.gameObject;
                        if (tempGO != null)
                        {
                            go = tempGO;
                            break;
                        }
                    }
                }
            }

            // Choosing a different recipe restarts its settings: count 1, quantity buttons
            // reinitialised, records cleared, button text 928 and the all-materials toggle
            // checked. Re-selecting the same row, as Refersh does, keeps the count and filter and
            // only reloads the data.
            if (Last_ClickItem != go)
            {
                ResetData();
                getBtnValue.Init(item_MinCount, item_MaxCount, GetBtnPressValue);
                ResetRecord();
                Button_BtnSynthesis_Label.text = MiracleLanguageManager.Instance.GetText(928);
                type = ComposeType.ComposeType_All;
                materialTypesToggle[0].Set(true, true);
            }

            // The old highlight is cleared before the new one is shown, so only one row has its
            // GameObject child active.
            ResetItem(Last_ClickItem);
            Last_ClickItem = go;
            SetUITarget(go.GetComponent<MiracleUISynthesisItemData>().Item);
            go.transform.FindChild("GameObject").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Polls every 0.03 seconds while go is active, then repositions the table once.
    /// </summary>
    public IEnumerator Wait(GameObject go)
    {
        while (go.activeSelf)
        {
            yield return new WaitForSeconds(0.03f);
        }
        Table_Table.Reposition();
    }

    public void OnClick_Button_BtnSynthesis(GameObject go)
    {
        // 防止重复请求
        MiracleUIManager.Instance.CloseItemBox();
        // 是否使绑定材料
        bool isUseBind = false;

        // Runs only with a selected row and a non-zero count. The linkId here is a local copy of
        // the row's recipe id, not the field.
        if (Last_ClickItem != null && item_Count != 0)
        {
            int linkId = Last_ClickItem.GetComponent<MiracleUISynthesisItemData>().Item;
            if (InfoMgr<ItemCompoundInfo>.Instance.InfoDic.ContainsKey(linkId))
            {
                ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.InfoDic[linkId];

                //判断足否材料足够
                Dictionary<int, int> needItemCosts = new Dictionary<int, int>();
                // Collects up to three materials, skipping slots with id 0; the same id in two
                // slots would make Add throw.
                if (info.item1Id != 0)
                {
                    needItemCosts.Add(info.item1Id, info.item1Num);
                }
                if (info.item2Id != 0)
                {
                    needItemCosts.Add(info.item2Id, info.item2Num);
                }
                if (info.item3Id != 0)
                {
                    needItemCosts.Add(info.item3Id, info.item3Num);
                }
                int index = 0;
                int notEnough = 0; 
                // anyTimes becomes 2 when a material has both bound and unbound copies. minTimes
                // becomes the smallest number of crafts that the bound copies of any material
                // cover, rounded up.
                int anyTimes = 1;
                int minTimes = 0;
                foreach (KeyValuePair<int, int> item in needItemCosts)
                {
                    if (index < MaterialList.Count && InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(item.Key))
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[item.Key];
                        long thisBindCount = 0;
                        long thisCount = 0;
                        int showCount = 0;

                        // Available count per filter: all copies for ComposeType_All, bound copies
                        // only for ComposeType_OnlyBind, and total minus bound for
                        // ComposeType_OnlyUnBind.
                        switch (type)
                        {
                            case ComposeType.ComposeType_All:
                                thisCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId);
                                thisBindCount = GetBindItemId(item.Key);

                                if (thisBindCount > 0)// 存在绑定的情况
                                {
                                    // 用过绑定
                                    isUseBind = true;
                                    if (thisCount != thisBindCount)
                                    {
                                        anyTimes = 2;
                                    }
                                    
                                    if (item.Value != 0)
                                    {
                                        if (minTimes == 0) {
                                            // Rounded-up division: 7 bound copies at 3 per craft
                                            // give (7 + 3 - 1) / 3 = 3 crafts.
                                            minTimes = ((int)thisBindCount + item.Value - 1) / item.Value;
                                        } else if (((int)thisBindCount + item.Value - 1) / item.Value < minTimes) {
                                            minTimes = ((int)thisBindCount + item.Value - 1) / item.Value;
                                        }
                                    }
                                }
                                showCount = (int)thisCount;
                                break;
                            case ComposeType.ComposeType_OnlyBind:
                                thisBindCount = GetBindItemId(item.Key);
                                if (thisBindCount > 0)
                                {
                                    isUseBind = true;
                                }
                                showCount = (int)thisBindCount;
                                break;
                            case ComposeType.ComposeType_OnlyUnBind:
                                thisCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId);
                                thisBindCount = GetBindItemId(item.Key);
                                showCount = (int)(thisCount - thisBindCount);
                                break;
                            default:
                                break;
                        }
                       
                        // Stops at the first material that cannot cover item_Count crafts; 2 per
                        // craft and 5 crafts need 10. notEnough keeps that material's item id.
                        if (showCount < item.Value * item_Count)
                        {
                            notEnough = itemInfo.itemId;
                            break;
                        }
                        else
                        {
                            index++;
                        }
                    }
                }

                // 判断是否材料不足
                if (notEnough > 0)
                {
                    // Item id 230 gets the fixed error text 1214. Any other short material opens
                    // the purchase box, whose callback re-selects the current row to refresh the
                    // counts.
                    if (notEnough == 230)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(1214), true, false);
                        return;
                    }
                    else
                    {
                        if (InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(notEnough))
                        {
                            ItemInfo info2 = InfoMgr<ItemInfo>.Instance.GetInfo(notEnough);
                            MiracleAllShopData.Instance.OpenItemNeedBox(info2, MiracleEnumType.UIType.UISynthesis, () =>
                            {
                                OnClickItem(Last_ClickItem);
                            }, true);
                            return;
                        }
                    }
                    return;
                }

                // Estimates the free bag slots the output needs, starting from item_Count.
                int isAnyNeed = item_Count;
                
                string[] voteStrAry = info.succItem.Split(new char[] { '#' });
                // For a single product, slots are the crafts divided by its stack size, rounded
                // up; 10 crafts with maxCount 5 need 2. For ComposeType_All the bound and unbound
                // output are counted apart: minTimes 3 gives (3 + 4) / 5 = 1 and the other 7 give
                // (7 + 4) / 5 = 2, so 3 slots.
                if (voteStrAry.Length == 1)
                {
                    int itemId = int.Parse(voteStrAry[0]);
                    ItemInfo information = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);

                    if (information != null)
                    {
                        isAnyNeed = (int)Mathf.Ceil((float)isAnyNeed / (float)information.maxCount);
                        if (type == ComposeType.ComposeType_All)
                        {
                            int minTimesThis = (minTimes + (information.maxCount -1)) / information.maxCount;
                            int lefToMakeThis = ((item_Count - minTimes) + information.maxCount - 1) / information.maxCount;
                            isAnyNeed = minTimesThis + lefToMakeThis;
                        }
                    }                    
                }
                else
                {
                    // For several products separated by '#', the need is the smaller of item_Count
                    // and the product count times anyTimes. For example, 3 products with anyTimes
                    // 2 and 10 crafts give 6.
                    isAnyNeed = isAnyNeed < voteStrAry.Length * anyTimes ? isAnyNeed : voteStrAry.Length * anyTimes;
                }

                //判断是否背包已经满了
                if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < isAnyNeed)
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5101, isAnyNeed - MiracleHero.Instance.OnLineHeroRole.BackPack.GetFreeBagCount), true, false);
                    return;
                }

                // With enough coin, a confirmation appears only when bound materials are used and
                // UIConfirmCompound is not in twiceTipsHashSet; the same key is passed to ShowBox.
                // Otherwise the effect starts at once.
                if ((long)MiracleHero.Instance.OnLineHeroRole.coin >= GetNeedCoin())
                {
                    if (false == MiracleData.Instance.twiceTipsHashSet.Contains("UIConfirmCompound"))
                    {
                        if (isUseBind)
                        {
                            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirm, Vector3.zero, delegate (MiracleConfirmBox confirm)
                            {
                                // Text 6116 replaces 6214 for recipes of type 6.
                                int confirmId = 6214;
                                if (info.type == 6)
                                {
                                    confirmId = 6116;
                                }
                                string confirmText = MiracleLanguageManager.Instance.GetText(confirmId);

                                confirm.ShowBox(confirmText, delegate ()
                                {
                                    AngleCompoundInfo(info);
                                }, null, true, "UIConfirmCompound");
                            });
                        }
                        else
                        {
                            AngleCompoundInfo(info);
                        }
                    }
                    else
                    {
                        AngleCompoundInfo(info);
                    }
                }
                else
                {
                    // When coin is short, the exchange box receives the missing amount. After it
                    // completes, type 6 recipes ask for confirmation and other recipes start the
                    // effect using the isUseBind field.
                    MiracleShopData.Instance.OpenExChangeBox(GetNeedCoin() - (int)MiracleHero.Instance.OnLineHeroRole.coin, 1, delegate ()
                    {
                        if (info.type == 6)
                        {
                            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirm, Vector3.zero, delegate (MiracleConfirmBox confirm)
                            {
                                string confirmText = MiracleLanguageManager.Instance.GetText(6116);

                                confirm.ShowBox(confirmText, delegate ()
                                {
                                    AngleCompoundInfo(info);
                                });
                            });
                        }
                        else
                        {
                            resultEffectRoutine = PlayResultEffect(info.id, this.isUseBind);
                            StartCoroutine(resultEffectRoutine);
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// Starts the effect-then-request sequence and keeps the routine so ResetData can cancel it.
    /// </summary>
    public void AngleCompoundInfo(ItemCompoundInfo info)
    {
        resultEffectRoutine = PlayResultEffect(info.id, isUseBind);
        StartCoroutine(resultEffectRoutine);
    }
    /// <summary>
    /// Sends the recipe id, item_Count as times and the filter as composeType; the reply comes back
    /// as CmdCompose_ComposeRes.
    /// </summary>
    public void SendComposeReq(int id, bool isisUseBind)
    {
        CmdComposeComposeReq request = new CmdComposeComposeReq();
        request.infoId = (uint)id;
        request.times = item_Count;
        request.composeType = (int)type;
        byte[] bytes = ItemCompound.Instance.GetData<CmdComposeComposeReq>(request);
        NetClient.Instance.SendData(bytes);
    }

    /// <summary>
    /// 播放合成特效 缓冲
    /// </summary>
    /// <returns></returns>
    public IEnumerator PlayResultEffect(int id, bool isBind)
    {
        // Grays the button and sets text 929, then replays the effect by deactivating and
        // reactivating it. The request is sent only after resultEffectShowTime, so stopping the
        // routine before then sends nothing.
        Button_BtnSynthesis_Label.text = MiracleLanguageManager.Instance.GetText(929);
        SetButton_BtnSynthesisState(true);
        resultEffect.gameObject.SetActive(false);
        resultEffect.gameObject.SetActive(true);
        yield return new WaitForSeconds(resultEffectShowTime);
        SendComposeReq(id, isBind);
        resultEffect.gameObject.SetActive(false);

        // Re-enables the button 5 seconds after sending unless the effect is showing again by
        // then. The reply handler also re-enables it.
        yield return new WaitForSeconds(5);
        if (!resultEffect.gameObject.activeSelf)
        {
            SetButton_BtnSynthesisState(false);
        }
    }

    public void SetButton_BtnSynthesisState(bool isGray)
    {
        // Turning off the BoxCollider blocks clicks; swapping the atlas and label colour only
        // changes how the button looks.
        Button_BtnSynthesis.GetComponent<BoxCollider>().enabled = !isGray;
        if (isGray)
        {
            UISprite tempUISprite = Button_BtnSynthesis.GetComponent<UISprite>();
            tempUISprite.atlas = ToolHelper.Instance.ReplaceAtlasGray(tempUISprite.atlas);
            ToolHelper.Instance.SetButtonLabelColor_Gray(Button_BtnSynthesis_Label);
        }
        else
        {
            UISprite tempUISprite = Button_BtnSynthesis.GetComponent<UISprite>();
            tempUISprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal(tempUISprite.atlas);
            ToolHelper.Instance.SetButtonLabelColor_Normal(Button_BtnSynthesis_Label);
        }
    }

    //关闭合成界面
    public void OnClick_Button_BtnClose(GameObject go)
    {
        // Closes any item box and the shop menus before hiding this panel, which leads to
        // OnDisable.
        MiracleUIManager.Instance.CloseItemBox();
        MiracleAllShopData.Instance.HidenAllShopMenu();//商店界面关闭
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
    }

    //合成材料
    public void OnClick_Material(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUISynthesisItemData item = go.GetComponent<MiracleUISynthesisItemData>();
        // Empty slots have Item 0 and ignore clicks. A short slot, judged by the curTotal and
        // needTotal set by SetUINeedData, opens the purchase box; a covered slot shows the item's
        // info.
        if (item.Item != 0)
        {
            if (item.curTotal < item.needTotal)
            {
                if(InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(item.Item))
                {
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.InfoDic[item.Item];
                    MiracleAllShopData.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UISynthesis, () => 
                    {
                        OnClickItem(Last_ClickItem);
                    }, false);
                }
                else
                {
                    DebugUtil.LogError("未找到道具 id：" + item.Item);
                }
                return;
            }

            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBox, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.Item);
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
            });
        }        
    }

    //点击目标物品ICON
    public void OnClick_Sprite_UI_Product_ICON(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        // Uses the linkId field. The product is shown only when succItem parses as a single item
        // id; a '#' list fails TryParse and nothing opens. Recipes of type 6 show the product as
        // equipment.
        if (InfoMgr<ItemCompoundInfo>.Instance.InfoDic.ContainsKey(linkId))
        {
            ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.InfoDic[linkId];
            int itemid = 0;
            if (int.TryParse(info.succItem, out itemid) && InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(itemid))
            {
                if (info.type == 6)
                {
                    ShowAngleEuipItem(itemid);
                    return;
                }
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[itemid];
                ShowSpecialItem(itemInfo);
            }
        }
    }


    /// <summary>
    /// 查看装备信息
    /// </summary>
    /// <param name="itemId"></param>
    static public void ShowAngleEuipItem(int itemId)
    {
        // Builds a display item from the equipment base data; ids without EquipBaseInfo show
        // nothing.
        EquipBaseInfo info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemId);
        if (info != null)
        {
            MiracleItemInfo item = new MiracleItemInfo();
            item.Data2ItemData(info);
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
            {
                m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(item, MiracleHero.Instance.OnLineHeroRole.occupation);
            });
        }
    }

    //关闭物品Item信息
    public void OnClick_CloseItemInfo(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    //点击数量，出现键盘加减按钮
    public void OnClick_countLab(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        // Needs a selected recipe.
        if (linkId == 0)
        {
            return;
        }
        // The keyboard prefab is loaded once through the asset bundle callback and cached in
        // getKeyValue. Later clicks only reinitialise it with the current count and item_MaxCount.
        if (null == getKeyValue)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.UI_MAIN, typeof(GameObject), 
                delegate(UnityEngine.Object asset)
            {
                GameObject tempGo = asset as GameObject;

                GameObject NumKeyBoard = Instantiate(tempGo) as GameObject;
                NumKeyBoard.name = "KeyBoard";
                // Placed as a sibling of this panel at local (300, 60, 0) with panel depth 15.
                NumKeyBoard.transform.parent = transform.parent;
                NumKeyBoard.transform.localScale = Vector3.one;
                NumKeyBoard.transform.localPosition = new Vector3(300, 60, 0);
                getKeyValue = NumKeyBoard.AddComponent<MiraclePressKeyGetValue>();
                //加在300 界面的显示层深度
                NumKeyBoard.GetComponent<UIPanel>().depth = 15;
                getKeyValue.Init(item_Count, item_MaxCount, GetKeyPressValue);
            });
        }
        else
        {
            getKeyValue.Init(item_Count, item_MaxCount, GetKeyPressValue);
        }
    }
    //特殊帮助处理
    public void ShowSpecialItem(ItemInfo info)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            // Items that have both special and base equipment data are shown as equipment with
            // their extra attributes. Everything else shows the consumable box.
            if (InfoMgr<EquipSpecialInfo>.Instance.InfoDic.ContainsKey(info.itemId))
            {
                if (InfoMgr<EquipBaseInfo>.Instance.InfoDic.ContainsKey(info.itemId))
                {
                    MiracleItemInfo item = new MiracleItemInfo();
                    item.infoId = info.itemId;
                    EquipSpecialInfo tempInfo = InfoMgr<EquipSpecialInfo>.Instance.GetInfo(item.infoId);
                    EquipBaseInfo armInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.infoId);
                    int index = 1;
                    // Attribute values are doubled when position is 3, so a value of 40 shows as
                    // 80. attrValue is read at every index of attrid.
                    if (armInfo.position == 3)
                    {
                        index = 2;
                    }
                    for (int i = 0; i < tempInfo.attrid.Length; i++)
                    {
                        item.extAttrs.Add((uint)tempInfo.attrid[i], (uint)(tempInfo.attrValue[i] * index));
                    }
                    m_BoxInfo.equipItemBox.ShowStoreEquipInfo(MiracleHero.Instance.showOccupation, item, MiracleEnumType.WareHouseType.None);
                    return;
                }
            }
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }
    //显示道具信息
    public void ShowItemDetails(ItemInfo info)
    {
        // Shows any item in the consumable info box, with no equipment check.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }

    #endregion --事件处理--

    #region --数据刷新及修改--
    //重置大类选中状态
    public void ResetItemType(GameObject go)
    {
        if (go != null)
        {
            // Collapses the header's tween only when its target is visible, then hides the
            // highlight so that a later OnClickItemType toggles the header open.
            if (go.transform.parent.FindChild("Tween")!=null)
            {
                SetUILeftItemDrag(go.transform.parent.FindChild("Tween").childCount);
            }
            GameObject child = go.transform.GetComponent<UIPlayTween>().tweenTarget;
            if (child.activeSelf)
            {
                go.transform.GetComponent<UIPlayTween>().Play(false);
            }
            go.transform.FindChild("UI_Bright").gameObject.SetActive(false);
        }
    }
    //重置小类选中状态
    public void ResetItem(GameObject go)
    {
        if (go != null)
        {
            go.transform.FindChild("GameObject").gameObject.SetActive(false);
        }
    }

    public void ResetData()
    {
        // Stops a pending effect routine, which also cancels its unsent request, and restores the
        // button. It then clears the selection, price and records and leaves the count at 1.
        CancelInvoke("PlayResultEffect");
        if (resultEffectRoutine != null)
        {
            StopCoroutine(resultEffectRoutine);
            resultEffectRoutine = null;
            SetButton_BtnSynthesisState(false);
            resultEffect.gameObject.SetActive(false);
        }
        linkId = 0;
        item_Price = 0;
        item_Count = 1;
        ResetRecord();
    }
    /// <summary>
    /// 设置界面需要的初始数据
    /// </summary>
    /// <param name="id"></param>
    public void SetUITarget(int id)
    {
        // Clears every detail label, resets all material slots and sets the placeholder icon
        // BagIcon_GiftPackage_01 before filling in the recipe. Id 0 or an unknown id leaves the
        // area empty.
        linkId = id;
        Label_PropName.text = string.Empty;
        Label_Label_Num.text = string.Empty;
        Label_Label_Num.transform.parent.gameObject.SetActive(false);
        Label_Illustrate.text = string.Empty;
        Label_ConsumeNum.text = string.Empty;
        Label_SuccessRatioNum.text = string.Empty;
        Label_QuantityNum.text = string.Empty;
        //设置目标物品道具图标
        Sprite_UI_Product_ICON.spriteName = "BagIcon_GiftPackage_01";

        foreach (UILabel label in Label_MaterialNameList)
        {
            label.text = string.Empty;
        }
        foreach (MiracleUISynthesisItemData item in MaterialList)
        {
            item.ResetData();
        }
        if (id == 0)
        {
            // The tips label hides only for id 0 and is shown again when a known recipe is filled
            // in.
            materialTips.gameObject.SetActive(false);
        }

        //设置目标物品的道具名字
        if (InfoMgr<ItemCompoundInfo>.Instance.InfoDic.ContainsKey(id))
        {
            ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.InfoDic[id];

            item_Price = info.coinCost;
            Label_PropName.text = MiracleLanguageManager.Instance.GetText(info.nameId);
            Label_Illustrate.text = MiracleLanguageManager.Instance.GetText(info.dic);

            Label_ConsumeNum.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, item_Price);

            // succPoint is in hundredths of a percent, so 2500 shows as 25%.
            Label_SuccessRatioNum.text = (info.succPoint / 100f).ToString() + "%";
            materialTips.gameObject.SetActive(true);
            materialTips.text = MiracleLanguageManager.Instance.GetText(info.compunndTips);


            //物品品质
            UISprite UI_Quality = Sprite_UI_Product_ICON.transform.FindChild("UI_Quality").GetComponent<UISprite>();
            UI_Quality.gameObject.SetActive(false);

            // When the recipe has no icon of its own, its product is shown instead. Here succItem
            // must parse as one item id, or int.Parse throws. The product's quality frame, atlas
            // and icon are applied.
            if (string.IsNullOrEmpty(info.icon))
            {
                ItemInfo succInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(info.succItem));
                if (succInfo != null)
                {
                    UI_Quality.gameObject.SetActive(true);
                    ToolHelper.Instance.SetItemStaticQulity(succInfo.color, UI_Quality, null);

                    if (succInfo.useType == 14)// 萌宠框 特殊显示
                    {
                        // Items with useType 14 use PetsUIAtlas, which is assigned when the atlas
                        // callback runs; the sprite name is set right away.
                        MiracleAtlas.Instance.GetUIAtlas("PetsUIAtlas", (UIAtlas atlas) =>
                        {
                            Sprite_UI_Product_ICON.atlas = atlas;
                        });
                    }
                    else 
                    {
                        ToolHelper.Instance.SetAtlasAndIconByIconType(succInfo, Sprite_UI_Product_ICON);
                    }

                    Sprite_UI_Product_ICON.spriteName = succInfo.icon;
                    int ownerCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(succInfo.itemId);
                    int ownerBindCount = 0;
                    // The owned product count is the total, minus bound copies only when isUseBind
                    // is false. For example, 8 owned with 3 bound shows 5 in that case.
                    if (!isUseBind)
                    {
                        ownerBindCount = GetBindItemId(succInfo.itemId);
                    }
                    int trueCount = ownerCount - ownerBindCount;
                    Label_Label_Num.text = trueCount.ToString();

                    Label_Label_Num.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    Sprite_UI_Product_ICON.spriteName = info.icon;
                    DebugUtil.LogError(info.id + "未找到合成的目标道具ID:" + info.succItem);
                }
            }
            else
            {
                Sprite_UI_Product_ICON.spriteName = info.icon;
            }

        }
        //设置刷新数据，非初始化
        SetUINeedData();
    }

    /// <summary>
    /// 刷新数据，不再设置初始化
    /// </summary>
    public int SetUINeedData()
    {
        // Returns the item id of the first material shown, or 0 when linkId is unknown or no
        // material is shown.
        int itemIntoId = 0;

        if (InfoMgr<ItemCompoundInfo>.Instance.InfoDic.ContainsKey(linkId))
        {
            ItemCompoundInfo info = InfoMgr<ItemCompoundInfo>.Instance.InfoDic[linkId];
            Label_QuantityNum.text = item_Count.ToString();

            // The total cost is item_Count * item_Price, and the label turns unEnoughColor when it
            // exceeds the hero's coin.
            Label_ConsumeNum.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, item_Count * item_Price);

            if (item_Count * item_Price <= (long)MiracleHero.Instance.OnLineHeroRole.coin)
            {
                if (Label_ConsumeNum.color != Color.white)
                {
                    Label_ConsumeNum.color = Color.white;
                }
            }
            else
            {
                if (Label_ConsumeNum.color != ToolHelper.Instance.unEnoughColor)
                {
                    Label_ConsumeNum.color = ToolHelper.Instance.unEnoughColor;
                }
            }


            Dictionary<int, int> needItemCosts = new Dictionary<int, int>();
            if (info.item1Id != 0)
            {
                needItemCosts.Add(info.item1Id, info.item1Num);
            }
            if (info.item2Id != 0)
            {
                needItemCosts.Add(info.item2Id, info.item2Num);
            }
            if (info.item3Id != 0)
            {
                needItemCosts.Add(info.item3Id, info.item3Num);
            }

            // Materials fill slots in order. index advances only for materials found in ItemInfo,
            // so an unknown id leaves no gap.
            int index = 0;
            bool hadBind = false;
            foreach (KeyValuePair<int, int> item in needItemCosts)
            {
                if (index < MaterialList.Count && InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(item.Key))
                {
                    ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[item.Key];
                    MiracleUISynthesisItemData itemData = MaterialList[index];
                    itemData.Item = itemInfo.itemId;
                    ToolHelper.Instance.SetAtlasAndIconByIconType(itemInfo, itemData.sprite_icon);

                    itemData.sprite_icon.spriteName = itemInfo.icon;
                    itemData.gameObject.SetActive(true);

                    UILabel label = Label_MaterialNameList[index];
                    label.text = MiracleLanguageManager.Instance.GetText(itemInfo.nameID);
                    // Hides the slot's Lock. Lock2 marks bound material: on in ComposeType_All
                    // when bound copies exist, always on for ComposeType_OnlyBind, and off for
                    // ComposeType_OnlyUnBind.
                    itemData.transform.parent.FindChild("Lock").gameObject.SetActive(false);

                    //物品品质
                    UISprite UI_Quality = itemData.transform.FindChild("UI_Quality").GetComponent<UISprite>();
                    UI_Quality.gameObject.SetActive(true);
                    ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, UI_Quality, null);

                    long thisBindCount = 0;
                    long thisCount = 0;

                    long useItemCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId);
                    switch (type)
                    {
                        case ComposeType.ComposeType_All:
                            {
                                thisCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId);
                                thisBindCount = GetBindItemId(item.Key);

                                if (thisBindCount > 0)
                                {
                                    itemData.transform.parent.FindChild("Lock2").gameObject.SetActive(true);
                                    hadBind = true;
                                }
                                else
                                {
                                    itemData.transform.parent.FindChild("Lock2").gameObject.SetActive(false);
                                }
                                break;
                            }
                        case ComposeType.ComposeType_OnlyBind:
                            {
                                thisBindCount = GetBindItemId(item.Key);

                                thisCount = thisBindCount;
                                itemData.transform.parent.FindChild("Lock2").gameObject.SetActive(true);
                                hadBind = true;
                                break;
                            }
                        case ComposeType.ComposeType_OnlyUnBind:
                            {
                                thisCount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId);
                                thisBindCount = GetBindItemId(item.Key);

                                thisCount -= thisBindCount;

                                itemData.transform.parent.FindChild("Lock2").gameObject.SetActive(false);
                                break;
                            }
                        default:
                            break;
                    }

                    // hadBind only ever becomes true inside the loop, so the product's binding
                    // mark ends up shown when any material is bound.
                    if (hadBind)
                    {
                        centerBindingSprite.gameObject.SetActive(true);
                    }
                    else
                    {
                        centerBindingSprite.gameObject.SetActive(false);
                    }

                    // needTotal is the per-craft amount times item_Count, e.g. 2 * 5 = 10. The
                    // count label is white at 10 or more owned and is formatted through text 100.
                    // curTotal and needTotal stay on the slot for OnClick_Material.
                    int curNum = (int)thisCount;
                    int needTotal = item.Value * item_Count;
                    itemData.label_num.color = (curNum >= needTotal ? Color.white : ToolHelper.Instance.unEnoughColor);
                    itemData.curTotal = (int)thisCount;
                    itemData.needTotal = needTotal;
                    itemData.label_num.text = MiracleLanguageManager.Instance.GetText(100, curNum, needTotal);
                    index++;
                    if (itemIntoId == 0)
                    {
                        itemIntoId = itemInfo.itemId;
                    }
                }
            }
        }
        return itemIntoId;
    }
    public void SetUILeftItemDrag(int itemCount = 0)
    {
    }

    #endregion --数据刷新及修改--

    #region 背包相关
    public int GetBindItemId(int infoid)
    {
        // Returns a count: the sum, over backpack entries of this info id that are bound, of each
        // entry's count by its itemId. It is 0 when there are none.
        int bindCount = 0;
        foreach (MiracleItemInfo info in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
        {
            if (info.infoId == infoid && info.isBind)
            {
                bindCount += (int)MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByItemID(info.itemId);
            }
        }
        return bindCount;
    }
    /// 获取绑定使用数量unbingCount
    public int GetBindUseCount(int itemId)
    {
        // Returns the unbound count of an item: total minus bound once a bound entry is found,
        // otherwise the total. An empty backpack returns 0 because the loop never runs.
        int bindId = 0;
        int unbindCount = 0;
        foreach (MiracleItemInfo info in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
        {
            if (info.isBind == true && info.infoId == itemId)
            {
                bindId = GetBindItemId(itemId);
                unbindCount = (int)MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId) - bindId;
                break;
            }
            unbindCount = (int)MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
        }
        return unbindCount;
    }
    #endregion

    /// <summary>
    /// 获取需要金币
    /// </summary>
    public int GetNeedCoin()
    {
        // Returns 0 when either the count or the price is 0, otherwise their product, e.g. 3 * 150
        // = 450.
        if (item_Count != 0 && item_Price != 0)
        {
            return item_Count * item_Price;
        }
        return 0;
    }

    /// <summary>
    /// 增加或减少合成数量 点击
    /// </summary>
    /// <param name="number"></param>
    public void GetBtnPressValue(int number)
    {
        // Quantity buttons and keyboard mirror each other: a change from one updates item_Count,
        // refreshes the counts and pushes the value into the other. It is ignored when no recipe
        // is selected.
        if (linkId != 0)
        {
            item_Count = number;
            SetUINeedData();
            if (null != getKeyValue)
            {
                getKeyValue.Init(item_Count);
            }
        }
    }

    /// <summary>
    ///  输入数量
    /// </summary>
    /// <param name="number"></param>
    public void GetKeyPressValue(int number)
    {
        // Same mirroring as GetBtnPressValue, here from the keyboard into the quantity buttons.
        if (linkId == 0)
        {
            return;
        }
        item_Count = number;
        SetUINeedData();

        if (null != getBtnValue)
        {
            getBtnValue.Init(item_Count);
        }
    }
    #region --公开接口--

    /// <summary>
    /// 根据IteminfoID找到合成ID
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public ItemCompoundInfo GetItemCompoundInfo(int itemID)
    {
        // Returns the first recipe whose '#'-separated succItem list contains itemID, or null.
        // Every entry goes through int.Parse, so an entry that is not a number throws.
        foreach (KeyValuePair<int, ItemCompoundInfo> kv in InfoMgr<ItemCompoundInfo>.Instance.InfoDic)
        {
            string[] infoS = kv.Value.succItem.Split(new char[] { '#' });
            foreach (var i in infoS)
            {
                if (int.Parse(i) == itemID)
                {
                    return kv.Value;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 刷新合成数据
    /// </summary>
    public void Refersh()
    {
        // Re-selecting the same row reloads the counts without resetting the count or the filter.
        OnClickItem(Last_ClickItem);
    }

    /// <summary>
    /// 根据道具Id获取合成id
    /// </summary>
    /// <param name="itemInfoId"></param>
    /// <returns></returns>
    public int GetComIdByItemInfo(int itemInfoId)
    {
        ItemCompoundInfo info = GetItemCompoundInfo(itemInfoId);
        if (info != null)
        {
            return info.id;
        }
        return 0;
    }

    //根据InfoID打开合成界面  道具以外弹出使用
    public void LinkItemInfo(int id)
    {
        // Init runs first because these entry points can be called before Awake has run.
        Init();
        int comId = GetComIdByItemInfo(id);
        if (comId > 0)
        {
            Link(comId);
        }
        else
        {
            DebugUtil.LogError("没有找到对应的合成数据:道具ID:" + id);
        }
    }

    //根据合成Id打开合成界面
    public void Link(int id)
    {
        Init();
        // Clears the target and the old row and header states. ResetItemType hides the old
        // highlight, so OnClickItemType below opens the header instead of closing it.
        SetUITarget(0);
        ResetItem(Last_ClickItem);
        ResetItemType(Last_ClickItemType);
        ItemCompoundInfo temp = InfoMgr<ItemCompoundInfo>.Instance.GetInfo(id);
        if (temp != null)
        {
            if (itemTypeDict.ContainsKey(temp.type))
            {
                // Opening the header selects the type's first recipe, and OnClickItem then moves
                // the selection to the requested recipe. An id with no recipe or no header does
                // nothing.
                linkId = id;
                OnClickItemType(itemTypeDict[temp.type].transform.FindChild("Item").gameObject);
                if (itemDict.ContainsKey(temp.id))
                {
                    OnClickItem(itemDict[temp.id]);
                }
                return;
            }
        }
    }
    //根据左侧列表Id 定位选择
    public void OnLeftItemClick(int id)
    {
        Init();
        // Rebuilds the list, then opens the header whose type equals id; if none matches, all
        // headers stay closed.
        SetUILeftItem();
        SetUITarget(0);
        foreach (KeyValuePair<int, GameObject> itemKV in itemTypeDict)
        {
            if (itemKV.Key == id)
            {
                OnClickItemType(itemTypeDict[id].transform.FindChild("Item").gameObject);
            }
        }
    }
    #endregion --公开接口--
}
