/*
 * Shows a popup for the rune grid currently selected in MiracleUIRuneControler: its one-based
 * name, colour type, level and attribute percentage. When the grid's config names an activation
 * material, it also shows that item with an owned/needed count. The open button either offers to
 * buy missing material or sends an activation request for the selected cell. The static
 * OnRuneGridActiveCallback points at this instance so that an activation reply refreshes the count
 * and hides the panel. Clicking the material opens a shared item-detail panel, and several paths
 * close that panel first so the two popups do not overlap.
 */
using UnityEngine;
using Proto;
using Newtonsoft.Json;
using Net;
using System;
using System.Linq;

public class MiracleUIRuneActive : MonoBehaviour
{
    //panel
    public UILabel m_runeName;
    public UILabel m_runeType;
    public UILabel m_runeLvl;
    public UILabel m_runeProperty;
    public GameObject m_BtnOpen;

    //激活需要材料
    public GameObject m_NeedItem;
    public GameObject m_RuneItem;
    public UISprite m_icon;
    public UISprite m_quality;
    public UILabel m_num;

    //当符文界面也开启详细信息界面时,以及该弹出界面,需要将符文界面时候一并关闭,否则会有界面层级问题
    public GameObject m_mask;
    //回调
    public static Action OnRuneGridActiveCallback;

    /// <summary>
    /// Guards Init so the child lookups and click bindings run once, even if Init is called again
    /// after Awake.
    /// </summary>
    private bool isInit = false;
    private Transform myTrans;

    //需要材料道具相关
    private int itemId;
    private ItemInfo iteminfo;
    private int needNum;
    /// <summary>
    /// Kind of the last item shown by OnItemClick, compared on the next click.
    /// </summary>
    private ItemType lastType;

    public void Init()
    {
        if (isInit) return;

        isInit = true;

        myTrans = transform;

        GetComponent<UIPanel>().depth = 6;

        // Each path must match the prefab hierarchy: FindChild returns null for a missing child,
        // and the chained call then throws a NullReferenceException.
        m_runeName = myTrans.FindChild("RuneGridName").GetComponent<UILabel>();
        m_runeType = myTrans.FindChild("Label_ItemType/Label").GetComponent<UILabel>();
        m_runeLvl = myTrans.FindChild("Label_ItemLevel/Label").GetComponent<UILabel>();
        m_runeProperty = myTrans.FindChild("Label_ItemProperty/Label").GetComponent<UILabel>();
        m_NeedItem = myTrans.FindChild("NeedItem").gameObject;
        m_RuneItem = myTrans.FindChild("NeedItem/UI_RuneItem").gameObject;
        m_icon = myTrans.FindChild("NeedItem/UI_RuneItem/UI_ICON").GetComponent<UISprite>();
        m_quality = myTrans.FindChild("NeedItem/UI_RuneItem/UI_QualityMark").GetComponent<UISprite>();
        m_num = myTrans.FindChild("NeedItem/UI_RuneItem/lab_Num").GetComponent<UILabel>();

        m_mask = myTrans.FindChild("BgMask").gameObject;
        m_BtnOpen = myTrans.FindChild("UI_BtnOpen").gameObject;

        // Assigning onClick replaces any earlier handler on the listener instead of adding another
        // one.
        UIEventListener.Get(m_BtnOpen).onClick = OnOpenClick;
        UIEventListener.Get(m_mask).onClick = OnMaskClick;
        UIEventListener.Get(m_RuneItem).onClick = OnMaterialClick;
    }

    public void Awake()
    {
        Init();
        // Only one instance can receive the callback; the most recently awakened one takes it, and
        // OnDestroy clears it.
        OnRuneGridActiveCallback = OnRuneGridActiveBack;
    }

    /// <summary>
    /// Precondition: curSelectGrid must be a valid index into runeCellInfo. Grid configs use
    /// one-based ids, so grid 0 reads config id 1 and is shown as number 1.
    /// </summary>
    public void SetData()
    {
        //当物品详情打开时，强制关闭，否则会有奇怪的问题
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            Close();
        }

        // A linear search over every level config for the grid's level; if none matches,
        // FirstOrDefault gives null and the property label keeps its old text.
        var ListDatas = InfoMgr<RuneLevelUpInfo>.Instance.InfoDic.Values.ToList();
        int curGridLvl = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[MiracleUIRuneControler.Instance.curSelectGrid].level;
        RuneLevelUpInfo  runeLvlInfo = ListDatas.Where(s => s.level == curGridLvl).FirstOrDefault();
        RuneGridInfo runeInfo = InfoMgr<RuneGridInfo>.Instance.GetInfo(MiracleUIRuneControler.Instance.curSelectGrid + 1);
        m_runeName.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6223),MiracleUIRuneControler.Instance.curSelectGrid+1);
        m_runeLvl.text = curGridLvl.ToString();
        m_runeType.text = RuneColor(runeInfo.runeGridType);

        // A stored value of 1500 is displayed as "15%".
        if (runeLvlInfo != null) m_runeProperty.text = (runeLvlInfo.attrAddPercent/100) + "%";
        //当前颜色格子
        if (string.IsNullOrEmpty(runeInfo.activeMaterial))
        {
            Debug.Log("等级激活");
            itemId = 0;
            needNum = 0;
            iteminfo = null;
        }
        else
        {
            Debug.Log(runeInfo.activeMaterial);
            // The material string has the form "id#count", so "2001#5" gives itemId 2001 and
            // needNum 5. Non-numeric parts make int.Parse throw, and a string without '#' leaves
            // no second element to read.
            string[] result = runeInfo.activeMaterial.Split('#');
           
            itemId = int.Parse(result[0]);
            needNum = int.Parse(result[1]);
            iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_icon.spriteName = iteminfo.icon;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(iteminfo.color, m_quality);
            //计算已经拥有的材料数量
            int own = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
            // Too few items show the count in the shortage colour; enough items show it in white.
            if (own < int.Parse(result[1]))
            {
                m_num.text = string.Format("{0}/{1}", own, needNum);
                m_num.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                m_num.text = string.Format("{0}/{1}", own, needNum);
                m_num.color=Color.white;
            }
        }
    }
   

    /// <summary>
    /// Colour ids 1 to 3 map to localised type names; any other id shows an empty label.
    /// </summary>
    public string RuneColor(int colorId)
    {
        switch (colorId)
        {
            case 1:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6280);
            case 2:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6281);
            case 3:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6282);
            default:
                return "";
        }
    }
    /// <summary>
    /// 当材料数量更改时界面数量刷新
    /// </summary>
    public void RefreshMaterialNum()
    {
        // Recounts the backpack using the itemId and needNum from the last SetData. It serves as
        // the purchase callback so the count updates after buying.
        int own = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
        if (own < needNum)
        {
            m_num.text = string.Format("{0}/{1}", own, needNum);
            m_num.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        }
        else
        {
            m_num.text = string.Format("{0}/{1}", own, needNum);
            m_num.color = Color.white;
        }
    }
    /// <summary>
    /// 激活格子按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnOpenClick(GameObject go)
    {
        // Material is checked before the selection. A shortage opens the buy prompt even when no
        // grid is selected.
        int own = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
        if (own < needNum)
        {
            //是否前往购买
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(iteminfo, MiracleEnumType.UIType.RuneActive, () =>RefreshMaterialNum(), true);
        }
        else
        {
            // -1 means no grid is selected, so no request is sent.
            if(-1 == MiracleUIRuneControler.Instance.curSelectGrid)
            {
                DebugUtil.Log("还未选中符文格子...");
                return;
            }
            DebugUtil.Log("<color=red>开启符文格子(激活)协议请求</color>");
            OnRuneGridActiveReq(MiracleUIRuneControler.Instance.curSelectGrid);
        }
    }
    /// <summary>
    /// 请求激活协议 ID = 8802
    /// </summary>
    public void OnRuneGridActiveReq(int cellPos)
    {
        // The request carries only the cell position. This panel stays open until
        // OnRuneGridActiveCallback is invoked.
        Proto.CmdRuneActivateReq runeActiveInfo = new Proto.CmdRuneActivateReq();
        runeActiveInfo.cellPos = (uint)cellPos;
        byte[] bytes = BaseMessage.Instance.GetData<Proto.CmdRuneActivateReq>(runeActiveInfo, (int)PacketId.PacketType.CMD_Rune_Activate_REQ);
        NetClient.instance.SendData(bytes, true);
    }
   
    /// <summary>
    /// With the item-detail panel open, the first mask click closes only that panel and keeps this
    /// one visible; a later click hides this panel.
    /// </summary>
    public void OnMaskClick(GameObject go)
    {
        //当前显示信息
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            Close();
           
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void OnMaterialClick(GameObject go)
    {
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        OnItemClick(info);
    }

    /// <summary>
    /// Runs after activation: the material count is recounted, then the panel is hidden.
    /// </summary>
    public void OnRuneGridActiveBack()
    {
        RefreshMaterialNum();
        gameObject.SetActive(false);
    }

    public void OnDestroy()
    {
        // Clearing the static reference stops a later invocation from reaching a destroyed
        // component.
        OnRuneGridActiveCallback = null;
    }

    //显示材料信息
    #region
    public void OnItemClick(ItemInfo info)
    {
        // A null info does nothing. For any other info the detail panel is closed first, and item
        // types not listed below then show nothing.
        if (info != null)
        {
            Close();
            switch ((ItemType)info.type)
            {
                case ItemType.ItemType_Equip:
                    if (lastType != ItemType.ItemType_Equip)
                    {
                        Close();
                    }
                    ShowSpecialItem(info);
                    break;
                case ItemType.ItemType_Material:
                case ItemType.ItemType_Consume:
                case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
                case ItemType.ItemType_Pandora:
                    if (lastType == ItemType.ItemType_Equip)
                    {
                        Close();
                    }
                    ShowItemDetails(info);
                    break;
               
            }
            // Recorded even for unlisted types, so the next click compares against this item.
            lastType = (ItemType)info.type;
        }
    }
    /// <summary>
    /// Builds display data from config, because the item is not in the backpack. Offset left by 400
    /// units.
    /// </summary>
    public void ShowSpecialItem(ItemInfo info)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-400f, 0f), (m_BoxInfo) =>
        {
            MiracleItemInfo itemInfo = new MiracleItemInfo();
            itemInfo.infoId = info.itemId;

            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
            if (equipInfo != null)
            {
                // The attribute config key is position*100+color; position 3 with colour 4 looks
                // up 304. Without that config, the extra and luck attributes stay unset.
                EquipAttrInfo m_canStrenInfo = InfoMgr<EquipAttrInfo>.Instance.GetInfo(equipInfo.position * 100 + info.color);
                itemInfo.baseAttrs = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(equipInfo);
                if (m_canStrenInfo != null)
                {
                    itemInfo.extAttrs = Singleton<ToolHelper>.Instance.GetEquipExtAttr(m_canStrenInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                    itemInfo.luckAttrs = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(m_canStrenInfo);   
                }
            }

            // Score falls back to 0 when the item has no equipment base config.
            itemInfo.score = equipInfo != null ? (uint)equipInfo.score : 0;
            m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, MiracleEnumType.WareHouseType.None);
        });
    }


    /// <summary>
    /// Non-equipment items open centred, using the consumable section of the shared detail panel.
    /// </summary>
    public void ShowItemDetails(ItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0f, 0f), (m_BoxInfo) =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(0f, 0f));
        });
    }


    /// <summary>
    /// 关闭当前显示的详细装备或者物品信息
    /// </summary>
    public void CloseItemDetial(GameObject go = null)
    {
        // Closes the detail panel only when it is both marked active and its root component can be
        // found.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo m_UIBOx = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != m_UIBOx)
            {
                m_UIBOx.Close();
            }
        }
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void Close()
    {
        CloseItemDetial();
    }


    /// <summary>
    /// 从仓库中显示装备或合成配方的详细信息
    /// </summary>
    /// <param name="itemInfo">Item info.</param>
    public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation,itemInfo,true);
        });
    }

    /// <summary>
    /// 从仓库中打开装备或合成配方的详细信息 （装备消耗需要ItemID ， 其他消耗需要需要ID）
    /// </summary>
    /// <param name="itemInfo">Item info.</param>
    public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            ItemInfo baseInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);


            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(baseInfo, Vector3.zero);
        });
    }

    #endregion
}
