/*
 * A reusable item slot: an icon, a quality frame, a count label and an optional background sprite
 * on the root. Init binds the parts only once, and every setter, Hide and AddDragScrollView call
 * it first, so callers do not need to. SetDataItem looks up the id in the item table and either
 * fills the slot and shows it, or hides it when the id is unknown. The coin and experience setters
 * pass the coin and experience item ids from ToolHelper. Clicking the icon opens the item detail
 * panel for the stored itemInfoId when isClick is true.
 */
using UnityEngine;

/// <summary>
/// 挑战-每日扫荡-兑换码获得的标准物品格,部件
/// </summary>
public class MiracleItemInfoComponent : MonoBehaviour
{
    public bool isInit = false;
    public bool isCloseMask = false;
    /// <summary>
    /// Id of the item shown now; SetDataItem sets it, Hide resets it to 0, and OnClick_Icon uses it
    /// for the detail panel.
    /// </summary>
    public int itemInfoId;
    public UISprite sprBG;
    public UISprite UI_ICON;
    public UISprite UI_Quality;
    public UILabel Label_value;
    public bool IsHideClose
    {
        get;
        set;
    }
    #region 初始化文件
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // The root may have no UISprite, in which case sprBG stays null; every use of it checks
        // for that.
        sprBG = GetComponent<UISprite>();
        UnityEngine.Transform transform = base.transform;
        UI_Quality = transform.FindChild("UI_Quality").GetComponent<UISprite>();
        UI_ICON = transform.FindChild("UI_ICON").GetComponent<UISprite>();
        // Looks for the count label under the name "Label_value" first, then "Label_Value".
        if (transform.FindChild("Label_value"))
        {
            Label_value = transform.FindChild("Label_value").GetComponent<UILabel>();
        }
        else if (transform.FindChild("Label_Value"))
        {
            Label_value = transform.FindChild("Label_Value").GetComponent<UILabel>();
        }
        // Gives the icon a collider so it can receive the click bound on the next line.
        NGUITools.AddWidgetCollider(UI_ICON.gameObject);
        UIEventListener.Get(UI_ICON.gameObject).onClick = OnClick_Icon;
    }
    #endregion
    #region 开启详情
    /// <summary>
    /// 显示详细信息
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_Icon(GameObject go)
    {
        // When isClick is false, clicks are ignored; it defaults to true.
        if (isClick)
        {
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfoId);
            if (itemInfo != null)
            {
                // The panel opens at z -600, and its render queue is then set to 4020. The detail
                // box inside it is placed at position_ItemDetail.
                Vector3 pos = new Vector3(0f, 0f, -600f);
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, pos, (m_BoxInfo) =>
                {
                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, position_ItemDetail);
                    m_BoxInfo.GetComponent<UIPanel>().startingRenderQueue = 4020;
                });
            }
        }
    }

    /// <summary>
    /// Where the detail box opens; it stays at the zero vector unless a caller sets it.
    /// </summary>
    public Vector3 position_ItemDetail;

    /// <summary>
    /// 设置为道具
    /// </summary>
    /// <param name="itemInfoId"></param>
    /// <param name="count"></param>
    /// <param name="isshowlab"></param>
    public void SetDataItem(int itemInfoId, int count, bool isshowlab = true)
    {
        // The int count is cast to uint and handled by the overload below.
        SetDataItem(itemInfoId, (uint)count, isshowlab);
    }
    /// <summary>
    /// 设置为道具
    /// </summary>
    /// <param name="itemInfoId"></param>
    /// <param name="count"></param>
    /// <param name="isshowlab"></param>
    public void SetDataItem(int itemInfoId, uint count, bool isshowlab = true)
    {
        Init();
        // The id is stored even when the lookup below fails.
        this.itemInfoId = itemInfoId;
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfoId);
        if (itemInfo != null)
        {
            UI_Quality.gameObject.SetActive(true);
            UI_ICON.gameObject.SetActive(true);
            Label_value.gameObject.SetActive(true);
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, UI_ICON);
            if (UI_ICON.transform.FindChild("UI_PetLock") != null)
            {
                UI_ICON.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == (int)ItemAtlasType.PET_ICON);
            }
            UI_ICON.spriteName = itemInfo.icon;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, UI_Quality);
            // The label was switched on above; here isshowlab decides whether it stays visible,
            // and its text is written either way.
            Label_value.gameObject.SetActive(isshowlab);
            Label_value.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(itemInfo.itemId, count);
            Singleton<ToolHelper>.Instance.RefershSprite(UI_ICON);
            if (sprBG != null)
            {
                sprBG.enabled = true;
            }
            gameObject.SetActive(true);
        }
        else
        {
            // An unknown id hides every part and the whole slot, and logs the id.
            UI_Quality.gameObject.SetActive(false);
            UI_ICON.gameObject.SetActive(false);
            Label_value.gameObject.SetActive(false);
            DebugUtil.LogError("没有找到道具,id：" + itemInfoId);
            if (sprBG != null)
            {
                sprBG.enabled = false;
            }
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置为金币
    /// </summary>
    /// <param name="count"></param>
    public void SetDataCoin(uint count)
    {
        SetDataItem(Singleton<ToolHelper>.Instance.coinItemId, count, true);
    }
    /// <summary>
    /// 设置为金币
    /// </summary>
    /// <param name="count"></param>
    public void SetDataCoin(int count)
    {
        SetDataCoin((uint)count);
    }

    /// <summary>
    /// 设置为经验
    /// </summary>
    /// <param name="count"></param>
    public void SetDataExp(uint count)
    {
        SetDataItem(Singleton<ToolHelper>.Instance.expItemId, count, true);
    }
    /// <summary>
    /// 设置为经验
    /// </summary>
    /// <param name="count"></param>
    public void SetDataExp(int count)
    {
        SetDataExp((uint)count);
    }

    public void Hide()
    {
        Init();
        // The icon and quality are reset only when an item was set; an itemInfoId of 0 means the
        // slot is already cleared.
        if (itemInfoId != 0)
        {
            itemInfoId = 0;
            UI_ICON.spriteName = string.Empty;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(0, UI_Quality);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 添加拖动滑动列表
    /// </summary>
    /// <param name="scroll"></param>
    public void AddDragScrollView(UIScrollView scroll)
    {
        Init();
        // Puts the drag component on the icon, so drags that start on the icon scroll the given
        // list.
        UIDragScrollView col = Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(UI_ICON.gameObject);
        col.scrollView = scroll;
    }

    #endregion
    public bool isClick = true;
}
