using UnityEngine;
using Proto;
using Net;

/// <summary>
/// 卖出 使用 多个可叠加物体的时候 的组件
/// </summary>
public class MiracleUIUseMoreItem : MonoBehaviour
{
    private bool haveInit = false;
    private MiracleItemInfo itemInfo;
    private UISprite m_SprIcon;
    private UISprite m_SpriteColor;
    private UILabel m_LabName;
    private UILabel m_LabDescribe;
    private UILabel m_LabUseLv;
    private int useCount = 1;//想要使用的数量 上限是useMax
    private int useMax = 1;
    private UILabel countLab;
    private MiraclePressBtnGetValue getBtnValue;//飞行中的 当前使用数量的组件
    private MiraclePressKeyGetValue getKeyValue;//点击后弹出的数字界面
    private UIGrid m_gird;
    private GameObject m_btnUse;//BUTTON 使用
    private GameObject m_btnReback;//回收部分需要隐藏
    private GameObject m_maxBtn;//BUTTON 最大数量
    UITexture m_tex;//品质底图
    //--------------------------坐骑经验物品
    private uint selectHorseId = 0;
    //-----坐骑
    private int itemId;
    //-----精灵--------
    private uint selectPetId = 0;
    private ulong petitemId = 0;
    private uint pos = 0;//物品页签格子位置

    #region 计算组件上的数据，显示出来
    public void Init()
    {
        if (haveInit)
        {
            return;
        }
        haveInit = true;
        Transform myTrans = this.transform;
        m_gird = myTrans.FindChild("Grid").GetComponent<UIGrid>();
        m_btnUse = myTrans.Find("Grid/Btn_Use").gameObject;
        m_btnReback = myTrans.Find("Grid/Btn_Reback").gameObject;
        m_LabName = myTrans.Find("Label_ItemName").GetComponent<UILabel>();
        m_LabDescribe = myTrans.Find("scroll/Label_ItemInfo").GetComponent<UILabel>();
        m_SprIcon = myTrans.Find("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        m_SpriteColor = myTrans.Find("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        m_LabUseLv = myTrans.Find("Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
        getBtnValue = myTrans.Find("Quantity").GetComponent<MiraclePressBtnGetValue>();
        countLab = myTrans.Find("Quantity/Label_QuantityNum").GetComponent<UILabel>();
        m_tex = myTrans.FindChild("UI_ItemInfoFrame/TitleBG").GetComponent<UITexture>();//品质底图
        m_maxBtn = myTrans.Find("Quantity/UI_QuantityFrame/UI_Max").gameObject;
        UIEventListener.Get(countLab.gameObject).onClick = OpenNumberKeyBoard;
        UIEventListener.Get(m_btnReback).onClick = Reback;
    }

    /// <summary>
    /// 设置物品数据
    /// </summary>
    /// <param name="itemData"></param>
    public void SetItemDataInfo(ItemInfo itemData)
    {
     Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemData,m_SprIcon);

        // The pet lock marker is optional in the prefab. When it is present, it shows only for
        // atlasType 1.
        if (m_SprIcon.transform.FindChild("UI_PetLock") != null)
        {
       m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemData.atlasType==1);
        }
        
       // Assigned after the atlas helper so the name ends as itemData.icon whatever the helper
       // set.
       m_SprIcon.spriteName= itemData.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemData.color, m_SpriteColor);//颜色

        //载入纹理
        Singleton<ToolHelper>.Instance.LoadTexture(m_tex, itemData.color);
      
        m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemData.color);
        m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemData.nameID);
        Singleton<ToolHelper>.Instance.SetLevWarn(itemData.useLevel, m_LabUseLv);
        m_LabUseLv.text = itemData.useLevel.ToString();
        m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemData.des);
    }

    /// <summary>
    /// 显示多的物品时，不在背包中
    /// </summary>
    /// <param name="itemData"></param>
    /// <param name="max"></param>
    public void ShowUseMoreNotInBackPack(ItemInfo itemData, int max,uint horseId)
    {
        Init();
        selectHorseId = horseId;
        // Each opening starts from one item, with the upper limit set to max.
        useCount = 1;
        useMax = max;
        itemId = itemData.itemId;
        SetItemDataInfo(itemData);
        //隐藏回收按钮
        m_btnReback.SetActive(false);
        this.gameObject.SetActive(true);
        m_gird.Reposition();
        countLab.text = useCount.ToString();
        getBtnValue.Init(useCount, useMax, KeyPressValue);
        // The same panel serves horse, pet, holy-vessel and bag items. Each Show method reassigns
        // the Use and Max handlers, and the assignment replaces the handler left by the previous
        // mode.
        UIEventListener.Get(m_btnUse).onClick = UseSpecialItem;
        UIEventListener.Get(m_maxBtn).onClick = UseSpecialMax;
    }

    public void UseSpecialMax(GameObject go)
    {
        KeyPressValue(useMax);
    }

    public void KeyPressValue(int number)
    {
        // Resyncs the press-button widget so the label and the widget show the same amount.
        useCount = number;
        countLab.text = useCount.ToString();
        if (null != getBtnValue)
        {
            getBtnValue.Init(useCount);
        }
    }
    /// <summary>
    /// 使用 多个物品组件
    /// </summary>
    /// <param name="itemData">物品数据</param>
    public void ShowUseMoreBox(MiracleItemInfo info, ItemInfo itemData, uint offlineCardCanUseNum = 0)
    {
        // A nonzero offlineCardCanUseNum caps the amount in place of the stack count, and 0 falls
        // back to info.count. For example, a stack of 20 with a limit of 5 allows 5.
        if (offlineCardCanUseNum != 0)
        {
            this.ShowUseMoreBox(info, itemData, (int)offlineCardCanUseNum);
        }else
        {
            this.ShowUseMoreBox(info, itemData, (int)info.count);
        }
    }

    public void ShowUseMoreBox(MiracleItemInfo info, ItemInfo itemData, int max)
    {
        Init();
        itemInfo = info;
        useCount = 1;
        useMax = max;
        SetItemDataInfo(itemData);
        //itemid不可卖的情况下隐藏回收按钮
        m_btnReback.SetActive(itemData.canSell == 1 || itemData.canSell == 2);
        this.gameObject.SetActive(true);
        m_gird.Reposition();
        countLab.text = useCount.ToString();
        getBtnValue.Init(useCount,useMax, GetKeyPressValue);
        UIEventListener.Get(m_btnUse).onClick = UseItem;
        UIEventListener.Get(m_maxBtn).onClick = UseMax;
    }

    public void ShowUseHallowExpItem(ItemInfo itemData, int max)
    {
        Init();
        useCount = 1;
        useMax = max;
        itemId = itemData.itemId;
        SetItemDataInfo(itemData);
  
        //隐藏回收按钮
        m_btnReback.SetActive(false);
        this.gameObject.SetActive(true);
        m_gird.Reposition();
        countLab.text = useCount.ToString();
        getBtnValue.Init(useCount, useMax, KeyPressValue);
        UIEventListener.Get(m_btnUse).onClick = UseSingleHallowItem;
        UIEventListener.Get(m_maxBtn).onClick = UseMultyItem;
    }

    public void UseSingleHallowItem(GameObject go)
    {
        // The label only ever holds useCount, written by the key and button callbacks, so it
        // parses. An amount above useMax is dropped without sending.
        int num = int.Parse(countLab.text.ToString());
        if (num > useMax)
        {
            DebugUtil.Log("Item use number more than backpake's item number");
            return;
        }
        UseHallowSingleExpItem((ulong)itemId, int.Parse(countLab.text.ToString()));

        MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        boxInfo.Close(null);
    }

    public void UseHallowSingleExpItem(ulong itemId, int count)
    {
        CmdHolyVesselSwallowReq msg = new CmdHolyVesselSwallowReq();
        SwallowInfo swallow = new SwallowInfo();
        // itemId arrives as a ulong and is narrowed back to int for SwallowInfo.
        swallow.itemId = (int)itemId;
        swallow.count = count;

        // One swallow entry per request, carrying the whole count.
        msg.swallows.Add(swallow);
        byte[] bytes = Message<HolyVesselSwallowReqMessage>.Instance.GetData<CmdHolyVesselSwallowReq>(msg);
        NetClient.Instance.SendData(bytes, true);
    }

    public void ShowUsePetExpItem(PetData petdata,ItemInfo itemData,MiracleItemInfo bagItem, int max)
    {
        Init();
        selectPetId = petdata.infoId;
        useCount = 1;
        useMax = max;
        // petitemId holds the bag item's infoId, not a bag slot.
        petitemId = (ulong)bagItem.infoId;
        pos = (uint)bagItem.pos;
        SetItemDataInfo(itemData);
        //隐藏回收按钮
        m_btnReback.SetActive(false);
        this.gameObject.SetActive(true);
        m_gird.Reposition();
        countLab.text = useCount.ToString();
        getBtnValue.Init(useCount, useMax, KeyPressValue);
        UIEventListener.Get(m_btnUse).onClick = UseSingleItem;
        UIEventListener.Get(m_maxBtn).onClick = UseMultyItem;
    }
    public void UseSingleItem(GameObject go)
    {
        // Same guard as the holy-vessel path: the amount comes from the label and must not exceed
        // useMax.
        int num = int.Parse(countLab.text.ToString());
        if (num > useMax)
        {
            DebugUtil.Log("Item use number more than backpake's item number");
            return;
        }
        UseSingleExpItem(selectPetId, pos, petitemId, int.Parse(countLab.text.ToString()));

        MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        boxInfo.Close(null);
    }
    /// <summary>
    /// 使用最大组件
    /// </summary>
    /// <param name="go"></param>
    public void UseMultyItem(GameObject go)
    {
        KeyPressValue(useMax);
    }
    // 使用精灵经验卡
    public void UseSingleExpItem(uint selectPetId, uint pos, ulong itemId, int count = 1)
    {
        CmdPetUseExpItemReq msg = new CmdPetUseExpItemReq();
        msg.petId = selectPetId;
        msg.itemPos = pos;
        msg.itemId = itemId;
        msg.count = (uint)count;
        byte[] bytes = Message<PetUseExpItem>.Instance.GetData<CmdPetUseExpItemReq>(msg);
        NetClient.Instance.SendData(bytes, true);
    }

    public void GetKeyPressValue(int number)
    {
        useCount = number;
        countLab.text = useCount.ToString();
        if (null != getBtnValue)
        {
            getBtnValue.Init(useCount);
        }
    }
    /// <summary>
    /// 点击显示数字盘
    /// </summary>
    /// <param name="go"></param>
    public void OpenNumberKeyBoard(GameObject go)
    {
        // No keyboard is opened when nothing can be chosen.
        if (useCount == 0 || useMax == 0)
        {
            return;
        }
        // The keyboard is loaded asynchronously on first use and the cached component is reused
        // afterwards.
        if (null == getKeyValue)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) =>
            {
                GameObject obj = (GameObject)GameObject.Instantiate(asset);
                obj.name = "KeyBoard";
                obj.transform.parent = this.transform.parent.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(400, 60, 0);
                getKeyValue = obj.AddComponent<MiraclePressKeyGetValue>();
                //继承自己的depth 设定
                UIPanel panel = NGUITools.FindInParents<UIPanel>(base.gameObject);
                if (null != panel)
                {
                    obj.GetComponent<UIPanel>().depth = panel.depth + 1;
                }
                else
                {
                    obj.GetComponent<UIPanel>().depth = 16;
                }
                getKeyValue.Init(useCount, useMax, GetKeyPressValue);//同下
            });
        }
        else
        {
            getKeyValue.Init(useCount, useMax, GetKeyPressValue);
        }
    }

    /// <summary>
    /// 关闭组件
    /// </summary>
    public void Close()
    {
        // Clears itemInfo, so callers must read it before closing.
        itemInfo = null;
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
        if (null != getKeyValue)
        {
            getKeyValue.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 使用最大组件
    /// </summary>
    /// <param name="go"></param>
    public void UseMax(GameObject go)
    {
        GetKeyPressValue(useMax);
    }
    /// <summary>
    /// 回收组件
    /// </summary>
    /// <param name="go"></param>
    public void Reback(GameObject go)
    {
        MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != boxInfo)
        {
            // Must run before Close, which sets itemInfo to null.
            boxInfo.shopItemBox.OpenItemData(ClickEvtType.EvtType_Sell, itemInfo, false);
            boxInfo.shopItemBox.ISCOCItem = false;
        }
        Close();
    }
    #endregion
    #region 使用物体的组件

    public void SendUseHorseExpItemMessage()
    {
        CmdHorseUseExpItemReq msg = new CmdHorseUseExpItemReq();
        msg.id = selectHorseId;
        msg.itemInfoId = itemId;
        msg.count = (uint)useCount;

        byte[] bytes = Message<HorseMountAddExpMessage>.Instance.GetData<CmdHorseUseExpItemReq>(msg);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 发包
    /// </summary>
    public void UseSpecialItem(GameObject go)
    {
        // The request is sent before the item box closes, using the horse and item stored when the
        // panel was shown.
        SendUseHorseExpItemMessage();
        MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        boxInfo.Close(null);
    }
    //使用接口
    public void SendMessage()
    {
        CmdItemUseReq msg = new CmdItemUseReq();
        msg.pos = itemInfo.pos;
        msg.itemId = itemInfo.itemId;
        // Sends the chosen amount from the stack at itemInfo.pos.
        msg.count = (uint)useCount;

        byte[] bytes = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(msg);
        NetClient.Instance.SendData(bytes, true);
        //请求物品使用
    }

    /// <summary>
    /// 根据id判断
    /// </summary>
    /// <param name="go"></param>
    public void UseItem(GameObject go)
    {
        //增加限制
        if (itemInfo.infoId == 1001)
        {
            // For 1001 and 1002, the current HP or MP pool is checked against ConstData 3 or 4. A
            // full pool shows a tip and closes the panel without sending.
            int hp = Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool;
            int hpMax = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(3).constdata);
          int show=   90002405;
            if (hp >= hpMax)
            {
         MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(show), true);
                Close();
                return;
            }
        }
        else if (itemInfo.infoId == 1002)
        {
            int mp = Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool;
            int mpMax = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(4).constdata);
            int show = 90002406; 

            if (mp >= mpMax)
            {
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(show), true);
                Close();
                return;
            }
        }
        SendMessage();
        MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        boxInfo.Close(null);
    }
    #endregion
}
