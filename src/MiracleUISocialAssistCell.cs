/*
 * Controls the assistant entry in the social list: a selection sprite, an unread flag and a
 * clickable head icon. Init starts the entry unselected, and it shows the flag when the hero has
 * unread assistant chats. Selecting the entry makes the highlight fully opaque and hides the flag.
 */
using UnityEngine;
public class MiracleUISocialAssistCell : MonoBehaviour
{
    float freeAlpha = 0.0f;
    float selectAlpha = 1.0f;

    public UISprite m_SprSelected = null;
    public UISprite m_MsgFlag = null;

    GameObject headobj = null;
    public void Awake()
    {
        this.Init();
    }

    bool init=false;
    public void Init()
    {
        if (init){
            return;
        }
        init = true;
        this.m_SprSelected = this.transform.FindChild("Selected").GetComponent<UISprite>();
        this.m_MsgFlag = this.transform.FindChild("Flag").GetComponent<UISprite>();
        this.m_SprSelected.alpha = freeAlpha;
        headobj = this.transform.FindChild("UI_Headshow_Icon").gameObject;
        // Any count above zero shows the unread flag.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount > 0)
        {
            UpdateMsgFlag(true);
        }
        else
        {
            this.m_MsgFlag.gameObject.SetActive(false);
        }
        // The click is wired only if the social UI exists when Init runs; otherwise the head icon
        // stays unwired, because Init never runs again.
        MiracleUISocialManager social = MiracleUIManager.Instance.GetUIRoot<MiracleUISocialManager>(MiracleEnumType.UIType.UISociality);
        if (social != null)
        {
            UIEventListener.Get(headobj).onClick = social.m_friendManager.SelectAssistantMsg;
        }
    }

    public void ResetState()
    {
        Init();
        m_SprSelected.alpha = freeAlpha;
    }

    public void SelectCell()
    {
        Init();
        m_SprSelected.alpha = selectAlpha;
        m_SprSelected.MarkAsChanged();
        // Selecting the entry counts as reading it, so the unread flag is hidden.
        m_MsgFlag.gameObject.SetActive(false);
    }

    public void UpdateMsgFlag(bool flag)
    {
        m_MsgFlag.gameObject.SetActive(flag);
    }
}
