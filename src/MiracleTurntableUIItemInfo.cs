/*
 * Backs one cell of the turntable backpack grid; it finds its child widgets once in InitComponent
 * and takes the backpack singleton in Start. On a Back grid, holding the cell for half a second
 * shows the detail panel for the bag item keyed by pos and marks this cell selected, and releasing
 * closes it. Double-clicking in store mode moves the item between bag and warehouse through the
 * open detail panel. YAction requests a bag size increase and opens an exchange box when cyanite
 * is short.
 */
using UnityEngine;

public class MiracleTurntableUIItemInfo : MonoBehaviour
{


    public UISprite m_sprIcon;
    public UISprite m_quality;
    public GameObject m_selectGo;
    public UILabel m_labCount;
    public ulong itemId;
    MiracleUITurntableBackPack m_BackPack;
    public MiracleEnumType.ItemGridType m_gridType = MiracleEnumType.ItemGridType.Gem;

    //缓存不是道具type
    ItemType currentItemType = ItemType.ItemType_None;
    /// <summary>
    /// Bag slot key used by ShowRecoverDetail; -1 means no slot and blocks OnDoubleClick.
    /// </summary>
    public int pos = -1;
    /// <summary>
    /// True while initialization is still pending; InitComponent sets it to false after the
    /// lookups.
    /// </summary>
    bool init = true;
    public void InitComponent()
    {
        if (init)
        {
            init = false;
            Transform Trans = gameObject.transform;
            m_labCount = Trans.FindChild("Num_Quantity").GetComponent<UILabel>();
            m_sprIcon = Trans.FindChild("UI_ItemIcon").GetComponent<UISprite>();
            m_quality = Trans.FindChild("UI_ItemQuality").GetComponent<UISprite>();
            m_selectGo = Trans.FindChild("UI_ItemSelect").gameObject;
            m_labCount = Trans.FindChild("lab_Num").GetComponent<UILabel>();
        }
    }
  

    public void Start()
    {
        if (null == m_BackPack)
        {
            // Filled only when not already assigned.
            m_BackPack = MiracleUITurntableBackPack.Instance;
        }
    }
    //设置抽奖背包数据

    public void SetTurntableTempBagData()
    {
        Debug.Log("init data");
        InitComponent();
    }
    public void YAction()
    {
            // The next unlock tier is the current unlock count plus one; GetInfo must return a row
            // for it.
            ItemBagUnlockInfo itemUnlockInfo = InfoMgr<ItemBagUnlockInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unlocktimes + 1);
            // If cyanite covers the price, the request is sent at once; otherwise the exchange box
            // opens for the shortfall, e.g. a price of 100 with 60 cyanite asks for 40, and its
            // callback sends the request.
            if (itemUnlockInfo.price <= Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {                 
                OnCmdItemAddItemBagSizeReq();
            }
            else
            {
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(itemUnlockInfo.price - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite, 2, delegate() { OnCmdItemAddItemBagSizeReq(); }, null);
            }   
    }
    public void OnCmdItemAddItemBagSizeReq()
    {
        // The request carries no fields; it is serialized through BagUnlockMessage and sent.
        Proto.CmdItemAddItemBagSizeReq cmd = new Proto.CmdItemAddItemBagSizeReq();
        byte[] data = Message<BagUnlockMessage>.Instance.GetData(cmd);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>双击仓库装备或者材料，如果有空包裹格子则放入空格子，否则退出操作</summary>	
    public void OnDoubleClick()
    {
        // Gem cells ignore double clicks.
        if (m_gridType == MiracleEnumType.ItemGridType.Gem)
            return;
        if (null != m_BackPack)
        {
            // Acts only in store mode, only on a cell with an assigned slot, and only while the
            // detail panel exists, since the moves go through its boxes.
            if (m_BackPack.m_packBack == MiracleEnumType.PackBackType.Store && pos != -1)
            {
                MiracleUIItemBoxInfo UIRoot_ItemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                if (UIRoot_ItemInfo != null)
                {
                    // Pack cells move into the warehouse and Store cells move out; equipment uses
                    // the equip box, anything else the warehouse box.
                    switch (m_gridType)
                    {
                        //用户包裹格子移动到用户仓库处理
                        case MiracleEnumType.ItemGridType.Pack:
                            if (currentItemType == ItemType.ItemType_Equip)
                            {
                                UIRoot_ItemInfo.equipItemBox.WareHouseIn();
                            }
                            else
                            {
                                UIRoot_ItemInfo.wareHouseInfoBox.WareHouseIn();
                            }
                            break;
                        //用户仓库格子移动到用户包裹处理
                        case MiracleEnumType.ItemGridType.Store:
                            if (currentItemType == ItemType.ItemType_Equip)
                            {
                                UIRoot_ItemInfo.equipItemBox.OutItem();
                            }
                            else
                            {
                                UIRoot_ItemInfo.wareHouseInfoBox.OutItem();
                            }
                            break;
                    }
                    // The selection is cleared and the panel closed after the move.
                    m_BackPack.selectposition = -1;
                    UIRoot_ItemInfo.Close(null);
                }
            }
        }
    }

    /// <summary>	
    /// 回收物品详情	
    /// </summary>	
    public void ShowRecoverDetail()
    {
        // pos is cast to uint for the lookup; a slot not in the dictionary does nothing.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];

            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            if (info != null)
            {
                // Unmarks the previously selected cell before the new panel marks this one.
                if (null != m_BackPack.m_lastSelect)
                {
                    m_BackPack.m_lastSelect.UpdateSelectFlag(false);
                }

                switch ((ItemType)info.type)
                {
                    //显示装备详情
                    case ItemType.ItemType_Equip:
                        ShowRecoverEquipDetails(itemInfo);
                        break;
                    //显示材料详情
                    case ItemType.ItemType_Material:
                    case ItemType.ItemType_Consume:
                    case ItemType.ItemType_Currency:
                    case ItemType.ItemType_PetSkillBook:
                    case ItemType.ItemType_Pandora:
                        OpenRecoverConsumeBox(itemInfo);
                        break;
                    //显示未知物品详情(比如头衔)
                    default:
                        // Unknown types share the consumable box with the listed types.
                        OpenRecoverConsumeBox(itemInfo);
                        break;
                }
            }
        }
    }

    /// <summary>显示回收装备信息</summary>	
    public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            // Selection is set inside the panel callback, so only a shown panel marks this cell;
            // it is recorded as m_lastSelect for the next ShowRecoverDetail to clear.
            UpdateSelectFlag(true);
            m_BackPack.m_lastSelect = this;
            m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, true, false, true, null);
        });
    }
    ///<summary>显示回收道具信息</summary>
    public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, true);
            UpdateSelectFlag(true);
            m_BackPack.m_lastSelect = this;
        });
    }

    /// <summary>其实响应处理函数	
    /// <para>清理+整理用户背包的按下处理事件</para>	
    /// </summary>	
    public void OnPress(bool isPress)
    {
        if (m_gridType == MiracleEnumType.ItemGridType.Back)
        {
            if (isPress)
            {
                // Long press: the detail appears only if the press lasts 0.5 s, and releasing
                // earlier cancels it.
                Invoke("ShowRecoverDetail", 0.5f);
            }
            else
            {
                CancelInvoke("ShowRecoverDetail");
                // Release closes the panel if it exists, so the detail stays visible only while
                // the cell is held.
                MiracleUIItemBoxInfo UIRoot_ItemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                if (null != UIRoot_ItemInfo)
                {
                    UIRoot_ItemInfo.Close(null);
                }
            }
        }
    }

    public void OnClick()
    {
        DebugUtil.Log("选中仓库物品id：" + itemId);
    }

    /// <summary>更新选中框</summary>	
    public void UpdateSelectFlag(bool state)
    {
        // Calls SetActive only when the state actually changes.
        if (null != m_selectGo && m_selectGo.activeSelf != state)
        {
            m_selectGo.SetActive(state);
        }
    }

    public enum IconAtlasType
    {
        ICON = 0,
        PetAtlas = 1,
        EquipAtlas = 2,
        MagicAtlas = 3,
        Other = 4,
    }
}
