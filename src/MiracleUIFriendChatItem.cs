using UnityEngine;

/// <summary>
/// One bubble of the friend chat (prefabs UIFriendChatSelf/Friend for text, UIFriendChatVoiceSelf/
/// Friend for voice): head icon, background (the grid stacks by its height, and for voice it is the
/// play button), the text, and for voice the length label and wave animation.
/// </summary>
public class MiracleUIFriendChatItem : MonoBehaviour
{
    public UISprite m_Icon = null;
    public UISprite back = null;
    public UILabel m_textLab = null;
    public UILabel m_timeLab = null;
    public UISpriteAnimation Voice_Anim = null;

    public int index = 0;
    /// <summary>
    /// Path of the voice clip this bubble plays.
    /// </summary>
    public string Voice = "";
    public ChatFromType fromType = ChatFromType.ChatFromType_Self;
    public Proto.FriendChatType chatType;

    private bool init = false;

    public string text
    {
        get
        {
            InitComponent();
            return m_textLab.text;
        }
        set
        {
            InitComponent();
            // The details of the linked items follow the shown text after Split1.
            int details = value == null ? -1 : value.IndexOf(Singleton<ToolHelper>.Instance.Split1);
            m_textLab.text = details >= 0 ? value.Substring(0, details) : value;
        }
    }

    public void InitComponent()
    {
        if (init)
            return;
        init = true;

        Transform root = this.transform;
        m_Icon = root.FindChild("Icon").GetComponent<UISprite>();
        back = root.FindChild("Back").GetComponent<UISprite>();
        m_textLab = root.FindChild("Back/Label").GetComponent<UILabel>();
        Transform time = root.FindChild("Back/Time");
        if (null != time)
        {
            m_timeLab = time.GetComponent<UILabel>();
        }
        Transform anim = root.FindChild("Back/Anim");
        if (null != anim)
        {
            Voice_Anim = anim.GetComponent<UISpriteAnimation>();
            Voice_Anim.enabled = false;
        }
    }

    public void Awake()
    {
        InitComponent();
    }

    public void SetChatFromType(ChatFromType type, Proto.FriendChatType chatType)
    {
        InitComponent();
        this.fromType = type;
        this.chatType = chatType;
    }

    public void PlayAnim()
    {
        if (null != Voice_Anim)
        {
            Voice_Anim.enabled = true;
        }
    }

    public void StopAnim()
    {
        if (null != Voice_Anim)
        {
            Voice_Anim.enabled = false;
        }
    }
}
