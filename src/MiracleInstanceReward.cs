/*
 * Shows one reward item as an icon with a quality frame and opens the item detail panel on click,
 * with both looked up by the item id held in id.
 */
using UnityEngine;
public class MiracleInstanceReward : MonoBehaviour
{
    public int id;
    public bool init = false;
    public UISprite sprite_Icon;
    public UISprite sprite_Qulity;

    public void Init()
    {
        // The child sprites are looked up only once; later calls return at once.
        if (init)
        {
            return;
        }
        init = true;
        Transform child = transform;
        sprite_Icon = child.FindChild("UI_ICON").GetComponent<UISprite>();
        sprite_Qulity = child.FindChild("UI_Quality").GetComponent<UISprite>();
    }

    public void ShowRewardIcon()
    {
        Init();
        // id must be set before this call; the item config supplies the icon name and the color
        // for the quality frame.
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        sprite_Icon.spriteName = itemInfo.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, sprite_Qulity);
    }
    //奖励点击
    public void OnClick()
    {
        // The callback fills the panel with the item's info once MiracleUIManager supplies it.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
        {
            ItemInfo m_IteminInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(m_IteminInfo,Vector3.zero);
        });
    }
}
