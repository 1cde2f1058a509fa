using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// One row of the chat panel (ChatItem prefab): head icon, sender name in the channel colour, the
/// message on a background whose height the panel stacks by, and for a voice message the play
/// button with its wave animation, unread tip and length. A voice clip is saved under
/// savepath_voice; one without text is sent to speech recognition and waits in
/// MiracleChatPanel.dic for MiracleChatPanel.UpdateaVoiceLab to fill Text. An equipment link (#infoId#, its details after
/// Split1) shows the item's name, and Back/Link opens its tip (MiracleUIFriendChatBindEquip).
/// </summary>
public class MiracleChatItem : MonoBehaviour
{
    public UISprite back = null;
    public UISprite m_icon = null;
    public UILabel m_nameLab = null;
    public UILabel m_msgLab = null;
    public GameObject m_voiceobj = null;
    public UISpriteAnimation Voice_Anim = null;
    public GameObject voiceTip = null;
    public GameObject v1 = null;
    public GameObject v2 = null;
    public UILabel m_voiceTimeLab = null;
    public UILabel m_linkLab = null;

    /// <summary>
    /// Path of the voice clip this row plays.
    /// </summary>
    public string Voice = "";

    public MiracleMessage m_data = null;
    private bool init = false;

    public string Text
    {
        get
        {
            InitComponent();
            return m_msgLab.text;
        }
        set
        {
            InitComponent();
            m_msgLab.text = Singleton<MiracleChatManager>.Instance.MsgColor + value + "[-]";
        }
    }

    public void InitComponent()
    {
        if (init)
            return;
        init = true;

        Transform root = this.transform;
        back = root.FindChild("Back").GetComponent<UISprite>();
        m_icon = root.FindChild("Icon").GetComponent<UISprite>();
        m_nameLab = root.FindChild("Name").GetComponent<UILabel>();
        m_msgLab = root.FindChild("Back/Label").GetComponent<UILabel>();
        m_voiceobj = root.FindChild("Voice").gameObject;
        Voice_Anim = root.FindChild("Voice/Anim").GetComponent<UISpriteAnimation>();
        v1 = root.FindChild("Voice/V1").gameObject;
        v2 = root.FindChild("Voice/V2").gameObject;
        m_voiceTimeLab = root.FindChild("Voice/Time").GetComponent<UILabel>();
        voiceTip = root.FindChild("VoiceTip").gameObject;
        m_linkLab = root.FindChild("Back/Link").GetComponent<UILabel>();
        Voice_Anim.enabled = false;
    }

    public void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        if (null != MiracleChatPanel.Instance)
        {
            UIEventListener.Get(m_voiceobj).onClick = MiracleChatPanel.Instance.PlayRecord;
        }
    }

    /// <summary>
    /// isSelf marks the hero's own message: its name takes the name colour instead of the channel's
    /// and it carries no unread tip.
    /// </summary>
    public void SetInfo(MiracleMessage data, bool isSelf)
    {
        InitComponent();
        m_data = data;
        MiracleChatManager chat = Singleton<MiracleChatManager>.Instance;

        m_icon.spriteName = data.icon;
        string color = GetChannelColor(data.chatType);
        if (data.chatType == MiracleEnumType.ChatState.Chat_Sys || data.chatType == MiracleEnumType.ChatState.Chat_Notice || data.isnotice)
        {
            m_nameLab.text = "";
        }
        else
        {
            m_nameLab.text = (isSelf ? chat.NameColor : color) + data.srcrolename + "[-]";
        }
        // The details of the linked items follow the shown text after Split1.
        int details = data.message == null ? -1 : data.message.IndexOf(Singleton<ToolHelper>.Instance.Split1);
        string shown = details >= 0 ? data.message.Substring(0, details) : data.message;
        Match link = shown == null ? Match.Empty : Regex.Match(shown, Singleton<ToolHelper>.Instance.pattern_euqip);
        ItemInfo linked = link.Success ? InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(link.Value.Trim('#'))) : null;
        m_linkLab.gameObject.SetActive(linked != null);
        if (linked != null)
        {
            List<Dictionary<int, List<int>>> equips = new List<Dictionary<int, List<int>>>();
            Singleton<ToolHelper>.Instance.PareseDetailData(data.message.Substring(details + Singleton<ToolHelper>.Instance.Split1.Length), equips,
                new List<Dictionary<int, List<string>>>(), new List<MiracleHeroHorse.HeroHorse>(), new List<uint>());
            MiracleUIFriendChatBindEquip bind = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIFriendChatBindEquip>(m_linkLab.gameObject);
            bind.m_infoId = linked.itemId;
            bind.datas = equips.Count > 0 ? equips[0] : null;
            m_linkLab.text = "[" + Singleton<MiracleLanguageManager>.Instance.GetText(linked.nameID) + "]";
            shown = shown.Replace(link.Value, m_linkLab.text);
        }
        Text = shown;

        m_voiceobj.SetActive(data.isvoice);
        if (data.isvoice)
        {
            Proto.ChatFieldVoice voice = data.fileds[0].voice;
            string name = Singleton<ToolHelper>.Instance.ConvertByteToString(voice.voiceName);
            Voice = string.Format("{0}{1}", FileHelper.Instance.savepath_voice, name);
            if (!File.Exists(Voice) && null != voice.voice && null != MiracleChatPanel.Instance)
            {
                if (!Directory.Exists(FileHelper.Instance.savepath_voice))
                {
                    Directory.CreateDirectory(FileHelper.Instance.savepath_voice);
                }
                MiracleChatPanel.Instance.SaveVoiceMsg(voice.voice, name);
            }
            m_voiceTimeLab.text = voice.voiceTime + "'";
            voiceTip.SetActive(!isSelf);
            Voice_Anim.enabled = false;
            v1.SetActive(true);
            v2.SetActive(true);
            // A clip without text is transcribed once; the reply finds this row through dic.
            if (string.IsNullOrEmpty(data.message) && null != MiracleChatPanel.Instance && !MiracleChatPanel.Instance.dic.ContainsKey(Voice))
            {
                MiracleChatPanel.Instance.dic.Add(Voice, this);
                Singleton<MiracleUISocialVoiceUtil>.Instance.SpeechStartReququest(Voice, data);
            }
        }
        else
        {
            Voice = "";
            voiceTip.SetActive(false);
        }
    }

    private string GetChannelColor(MiracleEnumType.ChatState type)
    {
        MiracleChatManager chat = Singleton<MiracleChatManager>.Instance;
        switch (type)
        {
            case MiracleEnumType.ChatState.Chat_World: return chat.WorldColor;
            case MiracleEnumType.ChatState.Chat_Team: return chat.TeamColor;
            case MiracleEnumType.ChatState.Chat_Guild: return chat.GuildColor;
            case MiracleEnumType.ChatState.Chat_CrossRelam: return chat.CrossColor;
            case MiracleEnumType.ChatState.Chat_Sys: return chat.SysColor;
            case MiracleEnumType.ChatState.Chat_Notice: return chat.NoticeColor;
            default: return chat.NameColor;
        }
    }
}
