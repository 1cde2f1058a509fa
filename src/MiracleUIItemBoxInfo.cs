/*
 * Runs the item-detail popup and its sub-panels for shop items, equipment, consumables,
 * comparison, warehouse, bulk use, mounts, pet preview, source, gems, mount equipment and runes.
 * InitComponent attaches or fetches each panel component from a named child once. Close,
 * HideOthers and ShowTargetHideOthers call it first, so they work even before Awake. Close shuts
 * every sub-panel, clears the backpack's selection and asks the UI manager to close the popup, and
 * a sell reply does the same while the popup is enabled. The other show and hide methods close
 * different subsets so one panel can stay up.
 */
using UnityEngine;

/// <summary>
/// 物品信息管理
/// </summary>
public class MiracleUIItemBoxInfo : MonoBehaviour
{
    public MiracleUIShopItemInfo shopItemBox;
    public MiracleUIEquipInfo equipItemBox;
    public MiracleUIConsumInfo consumInfoBox;
    public MiracleUIEquipCompare equipCompareBox;
    public MiracleWareHouseItem wareHouseInfoBox;
    public MiracleUIUseMoreItem useMoreBox;
    public MiracleUIMountInfo m_mountBox;
    public MiracleUIPetPreview m_petPreview;
    public MiracleUISource m_source;
    public MiracleUIGemInfo m_gemBox;
    public GameObject m_Close;

    /// <summary>
    /// 缓存背包里物品描述显示的物件
    /// </summary>
    private GameObject catchGameObject;
    /// <summary>
    /// Falls back to this popup's own GameObject while nothing is assigned. Setting null brings the
    /// fallback back on the next read.
    /// </summary>
    public GameObject CatchGameObject
    {
        get
        {
            if (null == catchGameObject)
            {
                catchGameObject = this.gameObject;
            }
            return catchGameObject;
        }
        set
        {
            catchGameObject = value;
        }
    }

    //坐骑装备物品描述
    public MiralceUIMountsEquipInfo m_MountsEquipInfo;

    /// <summary>
    /// 符文详情提示
    /// </summary>
    public MiracleUIRuneItemInfo m_RuneItemInfo; 

    /// <summary>
    /// Set on the first InitComponent, so the panel components are attached only once.
    /// </summary>
    private bool Init;
    public void Awake()
    {
        InitComponent();
    }

    public void InitComponent()
    {
        if (Init)
        {
            return;
        }
        Init = true;
        Transform t = transform;
        m_Close = t.FindChild("Sprite").gameObject;
        m_Close.gameObject.SetActive(true);
        shopItemBox = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIShopItemInfo>(t.FindChild("ItemShop"));
        equipItemBox = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIEquipInfo>(t.FindChild("Equipment"));
        consumInfoBox = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIConsumInfo>(t.FindChild("ItemDetail"));
        equipCompareBox = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIEquipCompare>(t.FindChild("CompareData"));
        wareHouseInfoBox = Singleton<ToolHelper>.Instance.AddComponent<MiracleWareHouseItem>(t.FindChild("ItemWareHouse"));
        useMoreBox = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIUseMoreItem>(t.FindChild("UseItem"));
        m_mountBox = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIMountInfo>(t.FindChild("Mounts"));
        m_petPreview = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIPetPreview>(t.FindChild("PreviewPet"));
        m_source = Singleton<ToolHelper>.Instance.AddComponent<MiracleUISource>(t.FindChild("UISource"));
        m_gemBox = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIGemInfo>(t.FindChild("GemDetail"));
        m_MountsEquipInfo = Singleton<ToolHelper>.Instance.AddComponent<MiralceUIMountsEquipInfo>(t.FindChild("MountsEquipment"));
        m_RuneItemInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIRuneItemInfo>(t.FindChild("Rune").gameObject);
    }

    /// <summary>
    /// Wires the close sprite and makes the panel's render queue start at 4050, which places it
    /// after panels with lower queues. OnBack applies the same values again.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(m_Close).onClick = Close;
        transform.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        transform.GetComponent<UIPanel>().startingRenderQueue = 4050;
    }

    public void OnEnable()
    {
        // Added here and removed in OnDisable, so sell replies close the popup only while it is
        // enabled.
        Net.EventDispatcher.Instance.AddEventListener((int)Proto.CmdItem.CmdItem_SellRes, SellItemRes);
    }

    /// <summary>
    /// Unhighlights the backpack's last selected slot and sets selectposition to -1. It does
    /// nothing when no backpack instance exists. Both Close and OnDisable use it.
    /// </summary>
    public void ResetBackPackSelection()
    {
        if (null != MiracleUIBackPack.Instance)
        {
            if (null != MiracleUIBackPack.Instance.m_lastSelect)
            {
                MiracleUIBackPack.Instance.m_lastSelect.UpdateSelectFlag(false);
            }
            MiracleUIBackPack.Instance.selectposition = -1;
        }
    }

    public void OnDisable()
    {
        Net.EventDispatcher.Instance.RemoveEventListener((int)Proto.CmdItem.CmdItem_SellRes, SellItemRes);
        ResetBackPackSelection();
        // Shows the close sprite again if it was hidden, ready for the next opening.
        if (!m_Close.activeInHierarchy)
        {
            m_Close.SetActive(true);
        }
    }

    /// <summary>
    /// Every sell reply closes the popup, and msg is not read.
    /// </summary>
    public void SellItemRes(Net.NetMsg msg)
    {
        Close(null);
    }

    /// <summary>
    /// 关闭ItembaseInfo界面
    /// </summary>
    public void Close(GameObject go = null)
    {
        // Initialising first keeps the panel fields from being null when Close runs before Awake.
        // Close is the only method here that also closes the rune panel.
        InitComponent();
        consumInfoBox.Close();
        equipItemBox.Close();
        shopItemBox.Close();
        equipCompareBox.Close();
        wareHouseInfoBox.Close();
        useMoreBox.Close();
        m_mountBox.Close();
        ResetBackPackSelection();
        m_petPreview.Close(null);
        m_source.Close(null);
        m_gemBox.Close();
        m_MountsEquipInfo.Close();
        m_RuneItemInfo.Close();
        SetCloseBGActive(false);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIItemInfo);
    }
    /// <summary>
    /// Leaves the consumable and source panels open, and only deactivates the shop panel instead of
    /// closing it. Unlike the other two methods, it does not call InitComponent, so the panels must
    /// already exist.
    /// </summary>
    public void ShowItemCloseOthers()
    {
        if (equipItemBox.gameObject.activeSelf)
        {
            equipItemBox.Close();
        }

        if (shopItemBox.gameObject.activeSelf)
        {
            shopItemBox.gameObject.SetActive(false);
        }
        if (useMoreBox.gameObject.activeSelf)
        {
            useMoreBox.Close();
        }

        equipCompareBox.Close();
        wareHouseInfoBox.Close();
        m_mountBox.Close();
        m_gemBox.Close();
        if (m_petPreview.gameObject.activeSelf)
        {
            m_petPreview.Close(null);
        }

        m_MountsEquipInfo.Close();
    }

    /// <summary>
    /// Leaves the shop, bulk-use and source panels as they are and closes the rest except the rune
    /// panel, checking activeSelf before most Close calls.
    /// </summary>
    public void HideOthers()
    {
        InitComponent();
        if (equipItemBox.gameObject.activeSelf)
        {
            equipItemBox.Close();
        }
        if (m_petPreview.gameObject.activeSelf)
        {
            m_petPreview.Close(null);
        }
        if (consumInfoBox.gameObject.activeSelf)
        {
            consumInfoBox.Close();
        }
        if (equipCompareBox.gameObject.activeSelf)
        {
            equipCompareBox.Close();
        }
        if (wareHouseInfoBox.gameObject.activeSelf)
        {
            wareHouseInfoBox.Close();
        }
        if (m_mountBox.gameObject.activeSelf)
        {
            m_mountBox.Close();
        }
        if (m_petPreview.gameObject.activeSelf)
        {
            m_petPreview.Close(null);
        }
        m_gemBox.Close();
        m_MountsEquipInfo.Close();
    }

    /// <summary>
    /// 展示某个物体 并隐藏其它界面
    /// </summary>
    public void ShowTargetHideOthers(GameObject showTarget)
    {
        // Closes every sub-panel except the rune one, then activates showTarget last, so a target
        // that is one of those panels ends up shown.
        InitComponent();
        consumInfoBox.Close();
        equipItemBox.Close();
        if (shopItemBox.gameObject.activeSelf)
        {
            shopItemBox.gameObject.SetActive(false);
        }
        equipCompareBox.Close();
        wareHouseInfoBox.Close();
        useMoreBox.Close();
        m_mountBox.Close();
        m_petPreview.Close(null);
        m_source.Close(null);
        m_gemBox.Close();
        m_MountsEquipInfo.Close();
        showTarget.SetActive(true);
       
    }

    public void SetCloseBGActive(bool bState)
    {
        
    }

    /// <summary>
    /// Reapplies the render queue settings from Start and shows the close sprite again if it is
    /// hidden.
    /// </summary>
    public void OnBack()
    {
        transform.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        transform.GetComponent<UIPanel>().startingRenderQueue = 4050;
        if (!m_Close.activeInHierarchy)
        {
            m_Close.SetActive(true);
        }
    }
}
