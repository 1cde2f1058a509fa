/*
 * Handles a click on a horse link in chat. It closes any item box and opens the item info panel;
 * the panel's callback then shows the horse detail in its mount box from the info id and
 * HorseData.
 */
using UnityEngine;

public class MiracleUIFriendChatBindHorse : MonoBehaviour
{
    private int m_infoId;
    public int InfoId
    {
        get { return m_infoId; }
        set { m_infoId = value; }
    }
    private MiracleHeroHorse.HeroHorse m_horseData;
    public MiracleHeroHorse.HeroHorse HorseData
    {
        get { return m_horseData; }
        set { m_horseData = value; }
    }
    public void OnClick()
    {
        OpenHorseDetail();
    }

    public void OpenHorseDetail()
    {
        MiracleUIManager.Instance.CloseItemBox();
        // The callback reads the fields when the panel is ready, so it uses their current values.
        // It places the detail at (20,10,0) while chat is active and at (-320,10,0) otherwise.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_Chat))
            {
               m_BoxInfo.m_mountBox.ShowChatHorseDetail(m_infoId, HorseData, new Vector3(20, 10, 0));
            }
            else
            {
               m_BoxInfo.m_mountBox.ShowChatHorseDetail(m_infoId, HorseData, new Vector3(-320, 10, 0));

            }
        });
    }
}
