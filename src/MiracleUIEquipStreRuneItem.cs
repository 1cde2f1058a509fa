/*
 * Drives one cell in the rune-strengthening item list. It caches its child widgets once, fills
 * them from a MiracleItemInfo and the matching ItemInfo, and forwards clicks to a select callback.
 * The count it shows is the stored count less one for each strengthen slot of the shared
 * MiracleUIEquipItemStrengthManager that already holds the same itemId, so slot state must be set
 * before InitItem runs. Clicking opens the item info panel, whose confirm action may clear the
 * current selection, then calls the callback and closes the panel.
 */
using System.Collections.Generic;
using Logic;
using Proto;
using UnityEngine;

public class MiracleUIEquipStreRuneItem : MonoBehaviour
{
    private UISprite equipIconSpr;
    private UISprite equipColorSpr; 
    private GameObject selectBgObj;
    private UILabel equipCountLab;
    /// <summary>
    /// Number shown on the cell. After InitItem it is the stack count minus the units already
    /// placed in strengthen slots, and UpdateCount moves it by one.
    /// </summary>
    public uint itemCount = 0;
     
    System.Action<MiracleItemInfo> onSelect;

    [HideInInspector]
    public MiracleItemInfo itemInfo;
    [HideInInspector]
    public ItemInfo item;
    private bool haveInit = false;

  
    private GameObject occCantTips;
    private GameObject powerCantTips; 
    private GameObject timeLockTips;
    private GameObject bindLockTips;
    private int curType; //0背包物品   1神符 


    /// <summary>
    /// 能够进阶的label tips
    /// </summary>
    private UILabel canOperateLab;

    #region 是否有装备信息

    /// <summary>
    /// 是否有装备
    /// </summary>
    private GameObject hasEquipTipsObj;
    #endregion

    private MiracleUIEquipItemStrengthManager streManager;
    private bool haveSelect;

    /// <summary>
    /// Looks up child widgets by fixed names, so the prefab must contain each of them or the
    /// lookups throw. The root's own UISprite is both the icon and the click target.
    /// </summary>
    public void Init()
    {
        Transform curTran = this.transform;

        equipIconSpr = curTran.GetComponent<UISprite>();
        equipColorSpr = curTran.Find("EquipQuality").GetComponent<UISprite>();
        equipCountLab = curTran.Find("Count").GetComponent<UILabel>();

         
        occCantTips = curTran.FindChild("ErrorMark02").gameObject;
        powerCantTips = curTran.FindChild("ErrorMark01").gameObject;
        timeLockTips = curTran.FindChild("TimeLock").gameObject;
        bindLockTips = curTran.FindChild("UI_BindingMark").gameObject;
        hasEquipTipsObj = curTran.FindChild("EquipMark").gameObject;

        canOperateLab = curTran.Find("Label_Tips").GetComponent<UILabel>();

        selectBgObj = curTran.Find("UI_Mask").gameObject;


        UIEventListener.Get(equipIconSpr.gameObject).onClick = OnClickShowItemDetials;

        haveInit = true;

    }

    /// <summary>
    /// Called for each cell when the list is filled. isSelect shows the mask and also makes the
    /// click handler ignore this cell.
    /// </summary>
    public void InitItem(MiracleItemInfo info,System.Action<MiracleItemInfo> select,int operateType,bool isSelect)
    { 
        if (haveInit == false)
        {
            Init();
        }

        curType = operateType;

        itemInfo = info;

        onSelect = select;  

        item = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);

        //UI图标显示
        equipIconSpr.spriteName = item.icon;
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, equipIconSpr);

        //装备显示边框    
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, equipColorSpr); 

        //时间锁定 拍卖所  需要绑定的显示 

        NGUITools.SetActive(timeLockTips, itemInfo.marketCDEnd > Singleton<MiracleTime>.Instance.CurServerTime);
        NGUITools.SetActive(bindLockTips, info.isBind);

        //英雄可用
        {
            bool iskey = true;
            powerCantTips.SetActive(!iskey);

            occCantTips.SetActive(false);
        }

        {
            bool isHideEquipTips = false;
            hasEquipTipsObj.SetActive(isHideEquipTips);
        }

        UpateCanAdvance(item);

        haveSelect = isSelect;
        selectBgObj.SetActive(haveSelect);

        itemCount = info.count;

        // The manager is fetched once and cached; its three strengthen slots are read below.
        if (null == streManager)
        {
            streManager = MiracleUIManager.Instance.GetUIRoot<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis);
        }

        //当前物品少了UI 显示 
        if (streManager.advanceControl.runeStreControl.selectItem != null
          && streManager.advanceControl.runeStreControl.selectItem.itemId == info.itemId)
        {
            // Each matching slot removes one unit. For example, a stack of 3 that is both the main
            // pick and sacrifice 1 shows 1, which UpdateCountLab renders as blank.
            itemCount--;
        }

        if (streManager.advanceControl.runeStreControl.selectSacrificeItem1 != null
          && streManager.advanceControl.runeStreControl.selectSacrificeItem1.itemId == info.itemId)
        {
            itemCount--;
        }

        if (streManager.advanceControl.runeStreControl.selectSacrificeItem2 != null
            && streManager.advanceControl.runeStreControl.selectSacrificeItem2.itemId == info.itemId)
        {
            itemCount--;
        }

       

        UpdateCountLab();
    }


    public void UpdateCount(bool isAdd)
    {
        itemCount = isAdd ? ++itemCount : --itemCount;
        UpdateCountLab();
    }

    public void UpdateCountLab()
    {
        // A single item or none shows no number, so only stacks of two or more display a count.
        if (itemCount <= 1)
        {
            equipCountLab.text = string.Empty;
        }
        else
        {
            equipCountLab.text = itemCount.ToString();
        }
    }



    /// <summary>
    /// Shows the advance hint when the backpack holds more than two items in total across the ids
    /// listed in the rune's stepUpCostId.
    /// </summary>
    public void UpateCanAdvance(ItemInfo item)
    {
        bool show = false;
        var runeChild = InfoMgr<RuneInfo>.Instance.GetInfo(item.itemId);
        List<int> modelList = new List<int>();
        // Ids are '#'-separated. Empty pieces, such as the one after a trailing '#', are skipped,
        // but a non-numeric piece makes int.Parse throw.
        string[] infoModelIdList = runeChild.stepUpCostId.Split('#');
        for (int i = 0; i < infoModelIdList.Length; i++)
        {
            if (!string.IsNullOrEmpty(infoModelIdList[i]))
            {
                modelList.Add(int.Parse(infoModelIdList[i]));
            }
        }

        int totalCount = 0;
        for (int i = 0; i < modelList.Count; i++)
        {
            totalCount += Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(modelList[i]);

            // The loop stops as soon as the running total exceeds 2. For example, counts 1 then 2
            // give 3 and show the hint without reading later ids.
            if (totalCount > 2)
            {
                show = true;
                DebugUtil.Log(item.itemId + " canAwake " + show + "totalCount" + totalCount);
                break;
            }
        }

        canOperateLab.gameObject.SetActive(show);

        if (show)
        {
            canOperateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1042);
        }
    }

    /// <summary>
    /// Ignored when the cell has no data, is already selected, or the manager refuses operations.
    /// Otherwise it hides the strengthen tips and opens the item info panel.
    /// </summary>
    public void OnClickShowItemDetials(GameObject go)
    {
        if (itemInfo == null || haveSelect == true)
            return;


        if (null == streManager)
        {
            streManager = MiracleUIManager.Instance.GetUIRoot<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis);
        }

        if (!streManager.canOperate)
            return;


        streManager.advanceControl.runeStreControl.OnClickHidenTips(null);

        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {

            m_BoxInfo.consumInfoBox.ShowRuneConsumInfo(item, Vector3.zero, () =>
            {
                // Picking an item whose infoId is not in refineList drops every current selection
                // before the callback runs.
                if (!streManager.advanceControl.runeStreControl.refineList.Contains(itemInfo.infoId))
                {
                    streManager.advanceControl.runeStreControl.ClearAllSelect();
                    DebugUtil.Log("不是进阶材料  替换主键 " + itemInfo.infoId);
                    
                }

                if (onSelect != null)
                {
                    onSelect(itemInfo);
                }

                MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);

                if (null != boxInfo)
                {
                    boxInfo.Close(null);
                }
            });
        }); 
    }
}
