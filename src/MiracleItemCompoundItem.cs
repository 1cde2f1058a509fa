/*
 * When id is nonzero, a click opens the item box info panel and, once it is shown, fills its
 * consume info box with the item info looked up by id.
 */
using UnityEngine;

public class MiracleItemCompoundItem : MonoBehaviour
{
    /// <summary>
    /// 道具ID
    /// </summary>
    public int id;
    public void OnClick()
    {
        // id 为0相当于点击空的ITEM 无法添加Tip信息
        if (id != 0)
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero,
             (m_BoxInfo) =>
             {
                 ItemInfo boxInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
                 m_BoxInfo.consumInfoBox.ShowBagConsumInfo(boxInfo, Vector3.zero);
             });
    }
}
