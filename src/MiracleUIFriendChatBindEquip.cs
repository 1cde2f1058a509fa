/*
 * Handles a click on an equipment link in chat. It closes an active preview and any item box, then
 * opens the item info panel. Once the panel is shown, the callback fills its equipment box from
 * m_infoId and datas.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIFriendChatBindEquip : MonoBehaviour {

    public int m_infoId;
    public Dictionary<int,List<int>> datas;
    

    public void OnClick()
    {
        if (MiracleUIPreview.Instance != null && MiracleUIPreview.Instance.gameObject.activeSelf)
        {
            MiracleUIPreview.Instance.CloseClick(null);
        }
        OpenEquipDetail();
    }


    public void OpenEquipDetail()
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (detail) =>
        {
            if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_Chat))
            {
               // The two placements differ only on x: (20,10) while the chat UI is active,
               // (-320,10) otherwise.
               detail.equipItemBox.ShowChatEuqipInfo(m_infoId, new Vector3(20, 10, 0), datas);
            }else
            {
               detail.equipItemBox.ShowChatEuqipInfo(m_infoId, new Vector3(-320, 10, 0), datas);
            }

        });
    }

    /// <summary>
    /// The lambda reads datas when it runs, so opening again without reassigning datas passes null.
    /// </summary>
    public void CloseEquipDetail()
    {
        datas = null;
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }
}
