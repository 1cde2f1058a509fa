/*
 * Shows one item's icon and quality frame and, when clicked, passes the item id and activity id to
 * the click callback.
 */
using UnityEngine;

public class MiracleWelfareNeuServerDoubleLootItem : MiracleWelfareNeuServerItemBase
{
    protected uint m_itemId;
    protected uint m_activityId;//活动ID
    protected UISprite iconSprite;
    protected UISprite qualitySpirte;
    public override void Init()
    {
        var T_Trans = transform;
        iconSprite = T_Trans.FindChild("Icon").GetComponent<UISprite>();
        qualitySpirte = T_Trans.FindChild("Quality").GetComponent<UISprite>();
        UIEventListener.Get(gameObject).onClick = ClickItem;
    }

    public void Show(uint itemId,uint activityId ,int index)
    {
        m_itemId = itemId;
        m_activityId = activityId;
        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo((int)m_itemId);
        // An unknown item id leaves the previous icon and quality in place.
        if (item != null)
        {
            iconSprite.spriteName = item.icon;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, qualitySpirte);
        }
    }
    public void ClickItem(GameObject go)
    {
        // Clicks are ignored until Show has set both ids to non-zero values.
        if (m_itemId == 0 || m_activityId == 0)
        {
            return;
        }
        if (ClickCallback != null)
        {
            ClickCallback(new uint[] { m_itemId, m_activityId });
        }
    }
}
