/*
 * Handles a click on an achievement link in chat. It closes any open item box, then shows the
 * achievement tips at this object's world position, through the chat panel or the social friend
 * manager depending on chatType.
 */
using UnityEngine;
public class MiracleUIFriendChatBindAchieve : MonoBehaviour
{
    public ChatType chatType;
    public uint AchieveId { get; set; }

    public  enum ChatType
    {
        TypeNone,
        TypePublic,
        TypeFriend,
    }

    public  void OnClick()
    {
        OpenHorseDetail();
    }

    public void OpenHorseDetail()
    {
        MiracleUIManager.Instance.CloseItemBox();
        // With TypeNone no case matches, so the click only closes the item box.
        switch (chatType)
        {
            case ChatType.TypePublic:
                MiracleChatPanel.Instance.ShowAchieveTips(AchieveId, gameObject.transform.position);
                break;
            case ChatType.TypeFriend:
                MiracleUIManager.Instance.GetUIRoot<MiracleUISocialManager>(MiracleEnumType.UIType.UISociality).m_friendManager.ShowAchieveTips(AchieveId,gameObject.transform.position);
                break;

        }
    }
}
