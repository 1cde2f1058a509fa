using UnityEngine;
/// <summary>
/// Miracle UI horse item.
/// </summary>
public class MiracleUIHorseItem : MonoBehaviour
{
    /// <summary>
    /// icon
    /// </summary>
    private UISprite m_icon;
    /// <summary>
    /// qulity
    /// </summary>
    private UISprite m_qulity;
    /// <summary>
    /// label
    /// </summary>
    private UILabel m_label;
    /// <summary>
    /// is init this instance
    /// </summary>
    private bool init = false;
    /// <summary>
    /// item id
    /// </summary>
    private int itemId;

    /// <summary>
    /// Repeat calls are ignored, so SetItemInfo can call this every time.
    /// </summary>
    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;
        Transform t = this.transform;
        m_icon = t.FindChild("icon").GetComponent<UISprite>();
        m_qulity = t.FindChild("qulity").GetComponent<UISprite>();
        m_label = t.FindChild("count").GetComponent<UILabel>();
    }
    /// <summary>
    /// Sets the item info.
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="count">Count.</param>
    /// <param name="color">Color.</param>
    public void SetItemInfo(ItemInfo info, int count, Color color, bool showNeedCount = true)
    {
        Init();
        this.itemId = info.itemId;
        m_label.color = color;
        ToolHelper.Instance.SetAtlasAndIconByIconType(info, m_icon);
        Transform petLock = m_icon.transform.FindChild("UI_PetLock");
        if (petLock != null)
        {
            // The lock overlay shows only for atlasType 1. If there is no such child, it is
            // skipped.
            petLock.gameObject.SetActive((info.atlasType == 1) ? true : false);
        }
        m_icon.spriteName = info.icon;
        if (showNeedCount)
        {
            // Owned count is read live from the backpack. For example, 3 owned with count 5 shows
            // "3/5".
            m_label.text = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.itemId) + "/" + count;
        }
        else
        {
            m_label.text = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.itemId) + "";
        }
        ToolHelper.Instance.SetItemStaticQulity(info.color, m_qulity);
    }
    /// <summary>
    /// 物品点击弹框
    /// </summary>
    public void OnClick()
    {
        // Uses the itemId stored by the last SetItemInfo call.
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        MiracleAllShopData.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIPet);
    }
}
