using UnityEngine;

/// <summary>
/// Chat strip of the HUD: shows the newest chat message and opens the chat panel when clicked.
/// isfirstopen stays true until the chat panel has been opened once. pos is the chat channel of a
/// voice message sent from the HUD (32 world, 64 team, 128 guild, as in CmdChatReq.pos).
/// </summary>
public class MiracleChatButton : MonoBehaviour
{
    public static MiracleChatButton Instance;

    public bool isfirstopen = true;
    public int pos = 32;
    private UILabel m_msgLab;
    private bool init = false;

    public void InitComponent()
    {
        if (init)
            return;
        init = true;
        m_msgLab = transform.FindChild("Label").GetComponent<UILabel>();
    }

    public void Awake()
    {
        Instance = this;
        InitComponent();
        UIEventListener.Get(gameObject).onClick = OnClickChat;
    }

    public void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleMessageEvt>(OnMessageEvt);
        UpdateMsg();
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleMessageEvt>(OnMessageEvt);
    }

    void OnMessageEvt(object o, MiracleMessageEvt evt)
    {
        UpdateMsg();
    }

    /// <summary>
    /// Shows the newest message of all channels.
    /// </summary>
    public void UpdateMsg()
    {
        InitComponent();
        var msgs = Singleton<MiracleChatManager>.Instance.AllChatMsg;
        if (msgs.Count == 0)
        {
            m_msgLab.text = "";
            return;
        }
        MiracleMessage msg = msgs[msgs.Count - 1];
        // The details of the linked items follow the shown text after Split1.
        int details = msg.message == null ? -1 : msg.message.IndexOf(Singleton<ToolHelper>.Instance.Split1);
        string text = details >= 0 ? msg.message.Substring(0, details) : msg.message;
        m_msgLab.text = string.IsNullOrEmpty(msg.srcrolename) ? text : msg.srcrolename + ": " + text;
    }

    void OnClickChat(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleChatPanel>(MiracleEnumType.UIType.UI_Chat, Vector3.zero, (chat) =>
        {
            Singleton<MiracleChatManager>.Instance.IsChatOpen = true;
            // The panel's Start shows the channel on the first opening; later openings refresh it.
            if (!isfirstopen)
            {
                chat.ShowInfo();
                chat.RegisterClickEvent();
            }
            isfirstopen = false;
            gameObject.SetActive(false);
        });
    }

    public void Clear()
    {
        InitComponent();
        m_msgLab.text = "";
    }
}
