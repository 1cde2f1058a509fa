/*
 * Drives the chat window: it shows one of the world, guild, team, notice, system or cross-realm
 * lists held by MiracleChatManager in a pooled, recycled scroll list, and sends typed text,
 * position links, emoji and voice messages to the server. Incoming MiracleMessageEvt events either
 * light another tab's red dot or refresh the visible list. Row offsets are first measured into
 * HeightLists by laying each message into a hidden cell. SetItemPos, ResetPosition and the wrap
 * content all read those offsets, so itemdata and HeightLists must change together. World chat and
 * the position button each run a one-second countdown that blocks sending.
 */
using Proto;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Text;
using YunvaIM;
public class MiracleChatPanel : MonoBehaviour
{
    /// <summary>
    /// Static handle set by the first instance to wake; OnDestroy sets it back to null.
    /// </summary>
    static public MiracleChatPanel Instance;

    public GameObject ChatCell;
    //表情
    public GameObject m_EmotionPre;
    //表情界面根节点
    public GameObject m_Emotion;
    //滚动视图
    public UIScrollView m_ScrollView;
    /// <summary>
    /// The six channel tabs found in InitComponent; indexes 0 to 4 pass their own index as the
    /// channel number, while index 5 stands for channel 6, the cross-realm list.
    /// </summary>
    public List<GameObject> chatDisplay = new List<GameObject>();
    public UIPanel m_Panel;
    //发送信息按钮   发送信息
    public GameObject m_ButtonSend;
    //表情按钮
    public GameObject m_EmotionBtn;
    //发送位置按钮
    public GameObject m_PosBtn;
    public UISprite m_PosBtnSprite;
    public UILabel m_PosBtnColdDownLab;
    //发送语音按钮
    public GameObject m_VoiceBtn;
    public UIInput input;
    /// <summary>
    /// Item ids of equipment links placed in the input; passed with petid to ReplaceName when
    /// sending and emptied after a send.
    /// </summary>
    public List<ulong> equipid = new List<ulong>();
    public List<uint> petid = new List<uint>();
    /// <summary>
    /// Emoji ids whose display text ReplaceEmotionValue swaps for their stored form; that method
    /// empties the list each time it runs.
    /// </summary>
    public List<int> emid = new List<int>();
    public UILabel m_InputTips;
    //是否能发消息
    public GameObject m_CanSendMsg;
    //聊天关闭按钮
    public GameObject closeChat;
    public UILabel m_FloatTips;
    //新消息按钮
    public GameObject m_NewMsg;
    public UILabel m_NewMsgLabel;
    //剩余发言时间label
    public UILabel m_CountDown;
    //发送btn上的文字
    private GameObject m_SendLab;
    private GameObject m_AchieveTips;

    //不能发消息的界面
    private GameObject m_UIInputNot;
    private GameObject povit;
    private GameObject CrossRealmTips;
    private GameObject AllianceTips;
    private GameObject TeamTips;
    /// <summary>
    /// Chat item components of the shown pooled rows, indexed like the grid children;
    /// ResetVoiceAnim walks it to stop voice animations.
    /// </summary>
    public List<MiracleChatItem> mList = new List<MiracleChatItem>();//世界，联盟，组队消息列表
    private List<MiracleChatItem> msysList = new List<MiracleChatItem>();
    /// <summary>
    /// Keyed by voice file path; UpdateaVoiceLab looks up the row that should receive transcribed
    /// text and then removes the entry, and OnBack empties it.
    /// </summary>
    public Dictionary<string, MiracleChatItem> dic = new Dictionary<string, MiracleChatItem>(); //查听对应关系
    /// <summary>
    /// Set once a message arrived while the list was scrolled away; SetShowItem then resets the
    /// scroll before pinning the newest row.
    /// </summary>
    private bool inDragging = false;
    /// <summary>
    /// Count shown on the new-message badge; reset to 0 whenever the badge hides or is clicked.
    /// </summary>
    private int NewMsgCount = 0;
    [HideInInspector]
    public string chatText;
    // 表情界面是否打开
    [HideInInspector]
    public bool isBoardShow = false;

    bool IsFullOfView = false;
    string voiceName = "";
    bool init = false;
    //世界发言倒计时
    uint time = 0;
    /// <summary>
    /// The first ShowInfo call defers its refresh through a coroutine; later calls refresh at once.
    /// </summary>
    bool isfirstopen = true;
    /// <summary>
    /// False while the world-chat cooldown runs; OnSendBtnClick and Talk return early while it is
    /// false.
    /// </summary>
    bool cansend = true;

    /// <summary>
    /// Resting local position of m_FloatTips, saved in Start; AnimationPlay tweens away from it
    /// each time.
    /// </summary>
    Vector3 temppos;
    GameObject m_drag;
    /// <summary>
    /// Set when an upward drag abandons a recording; it keeps the release from starting the world
    /// cooldown and is passed to the SDK stop call. Only the timer panel callback sets it back to
    /// false.
    /// </summary>
    bool cancel;
    float interval;
    /// <summary>
    /// True between press and release of the mic button; the timer panel callback starts recording
    /// only if it is still true.
    /// </summary>
    bool isPress;
    /// <summary>
    /// Scroll view y right after ResetPosition, the top reference for ResetPosition's first jump to
    /// the bottom.
    /// </summary>
    float StartPosY;
    /// <summary>
    /// Scroll y of the bottom view, or 0 while unknown; ResetPosition computes it once and later
    /// returns to it, and IsDragingNowFuc measures distance from it.
    /// </summary>
    float EndPos;

    /// <summary>
    /// Top offset of each message in itemdata, in order; entry i is the sum of background height
    /// plus 55 for all earlier messages, so it matches itemdata only after HeightListsAction runs.
    /// </summary>
    public List<int> HeightLists = new List<int>();
    /// <summary>
    /// Only the first instance claims Instance, but every instance still resolves its child
    /// references.
    /// </summary>
    public void Awake()
    {
        if (null == Instance)
        {
            Instance = this;
        }
        InitComponent();
    }
    public void InitComponent()
    {
        // The guard turns repeat calls, such as the one at the top of RefreshMsg, into no-ops
        // after the first lookup.
        if (init)
            return;

        init = true;
        Transform root = this.transform.Find("povit");
        povit = root.gameObject;
        Transform BackGround = root.Find("BackGround");
        m_FloatTips = BackGround.Find("FloatTips").GetComponent<UILabel>();
        m_FloatTips.gameObject.SetActive(false);
        // The background frame's collider is disabled so it takes no touches.
        BoxCollider panelCollider = root.Find("BackGround/UI_BGFrame").GetComponent<BoxCollider>();
        panelCollider.enabled = false;
        chatDisplay.Clear();
        // Tabs are named BtnNum01_Dark to BtnNum06_Dark, so list index i holds tab i + 1.
        for (int i = 1; i <= 6; i++)
        {
            chatDisplay.Add(root.Find("MsgPanel/PagingBtn/BtnNum0" + i + "_Dark").gameObject);
        }

        CrossRealmTips = root.Find("MsgPanel/PagingBtn/BtnNum06_Dark/Sprite").gameObject;
        AllianceTips = root.Find("MsgPanel/PagingBtn/BtnNum02_Dark/Sprite").gameObject;
        TeamTips = root.Find("MsgPanel/PagingBtn/BtnNum03_Dark/Sprite").gameObject;
        CrossRealmTips.SetActive(false);
        AllianceTips.SetActive(false);
        TeamTips.SetActive(false);
        m_Emotion = root.Find("Emotion").gameObject;
        Transform MsgPanel = root.Find("MsgPanel");
        m_Panel = MsgPanel.GetComponent<UIPanel>();
        m_ScrollView = MsgPanel.Find("Scroll View").GetComponent<UIScrollView>();
        m_NewMsg = MsgPanel.Find("NewMsg/UI_NewMessageBG").gameObject;
        m_NewMsgLabel = m_NewMsg.transform.Find("Label").GetComponent<UILabel>();
        m_CanSendMsg = MsgPanel.Find("Input").gameObject;
        m_UIInputNot = MsgPanel.Find("InputNot").gameObject;
        m_InputTips = MsgPanel.Find("InputNot/Label_Tips").GetComponent<UILabel>();
        m_ButtonSend = MsgPanel.Find("Input/Option/Btn_Send").gameObject;
        m_EmotionBtn = MsgPanel.Find("Input/Option/EmojiBtn").gameObject;
        m_PosBtn = MsgPanel.Find("Input/Option/GPSBtn").gameObject;
        m_PosBtnSprite = m_PosBtn.GetComponent<UISprite>();
        m_PosBtnColdDownLab = m_PosBtn.transform.Find("Label_Cooldown").GetComponent<UILabel>();
        m_VoiceBtn = MsgPanel.Find("Input/Option/MicBtn").gameObject;
        m_CountDown = MsgPanel.Find("Input/Option/Btn_Send/Label_Cooldown").GetComponent<UILabel>();
        input = MsgPanel.Find("Input/UI_InputBG/Input").GetComponent<UIInput>();
        m_SendLab = MsgPanel.Find("Input/Option/Btn_Send/Label").gameObject;
        closeChat = root.Find("BackGround/UI_HideBtn").gameObject;
        closeChat.SetActive(true);
        // The wrap content on the grid recycles the pooled rows; SetShowItem hands it UpdateItem
        // to refill a moved row.
        grid = ToolHelper.Instance.GetComponentNeed<MiracleUIWrapContent>(m_ScrollView.transform.Find("Grid").gameObject);
        m_drag = root.Find("MsgPanel/DragBoxCollider").gameObject;
        m_drag.SetActive(true);
        // Any click on the drag area hides the achievement tip.
        UIEventListener.Get(m_drag).onClick += CloseAchieveTips;
        m_AchieveTips = root.FindChild("MsgPanel/AchieveTips").gameObject;
        m_AchieveTips.SetActive(false);
        // Config constant 151 is parsed as the input's character limit; a non-numeric value makes
        // int.Parse throw here.
        input.characterLimit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(151).constdata);
    }

    #region 历史记录成就查看

    /// <summary>
    /// 显示成就tips
    /// </summary>
    /// <param name="achieveId"></param>
    /// <param name="pos"></param>
    public void ShowAchieveTips(uint achieveId, Vector3 pos)
    {
        // Stopping a running tween first lets a second tap restart the pop-in from the small
        // scale.
        iTween.Stop(m_AchieveTips);
        m_AchieveTips.SetActive(true);
        m_AchieveTips.transform.position = pos;
        // The tip is placed at the given world position, then moved 340 units right in local
        // space.
        Vector3 stp = m_AchieveTips.transform.localPosition;
        stp += new Vector3(340, 0, 0);
        m_AchieveTips.transform.localPosition = stp;
        m_AchieveTips.transform.localScale = Vector3.one * 0.2f;
        // When no achievement matches the id, both labels keep the text they showed last.
        AchievementInfo archInfo = InfoMgr<AchievementInfo>.Instance.GetInfo((int)achieveId);
        if (archInfo != null)
        {
            m_AchieveTips.transform.FindChild("UI_BG/Label01").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(archInfo.achName);
            m_AchieveTips.transform.FindChild("UI_BG/Label02").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(archInfo.achInfo);
        }
        // Scales from 0.2 to full size over 0.2 seconds with linear easing.
        Hashtable ht = new Hashtable();
        ht.Add("easeType", iTween.EaseType.linear);
        ht.Add("scale", Vector3.one);
        ht.Add("time", 0.2f);
        iTween.ScaleTo(m_AchieveTips, ht);
    }
    /// <summary>
    /// 关闭tips
    /// </summary>
    /// <param name="go"></param>
    public void CloseAchieveTips(GameObject go)
    {
        // The object argument only fits the click-delegate signature; other callers pass null.
        m_AchieveTips.SetActive(false);
    }

    #endregion

    public void OnDestroy()
    {
        Instance = null;
    }

    //UIChat界面打开
    public void OnEnable()
    {
        // Voice SDK init, event registration and the OnBack refresh run on every enable; OnDisable
        // removes the same two handlers, so they are not added twice.
        Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_Init(true);
        MiracleEventCenter.Instance.Register<MiracleMessageEvt>(UpdateMsgList);
        MiracleEventCenter.Instance.Register<MiracleUpdateChatLab>(UpdateaVoiceLab);
        OnBack();
    }
    public void OnBack()
    {
        // Pending voice-to-text rows are dropped, so later transcriptions for them are ignored.
        dic.Clear();
        InputShowChage();
        // Each red dot shows only if its channel has unseen messages and is not the open one; the
        // open channel's flag is cleared because its messages are on screen.
        AllianceTips.SetActive(Singleton<MiracleChatManager>.Instance.allianceNew && Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_Guild);
        if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_Guild)
        {
            Singleton<MiracleChatManager>.Instance.allianceNew = false;
        }
        TeamTips.SetActive(Singleton<MiracleChatManager>.Instance.teamNew && Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_Team);
        if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_Team)
        {
            Singleton<MiracleChatManager>.Instance.teamNew = false;
        }
        CrossRealmTips.SetActive(Singleton<MiracleChatManager>.Instance.crossRealmNew && Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_CrossRelam);
        if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_CrossRelam)
        {
            Singleton<MiracleChatManager>.Instance.crossRealmNew = false;
        }
    }

    //UIChat界面关闭
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleMessageEvt>(UpdateMsgList);
        MiracleEventCenter.Instance.Unregister<MiracleUpdateChatLab>(UpdateaVoiceLab);
        // Leaving also brings back the floating chat button and closes the preview panel if it is
        // open.
        OnMoveOut();
    }

    //离开聊天界面
    public void OnMoveOut()
    {
        CloseAchieveTips(null);
        MiracleChatButton.Instance.gameObject.SetActive(true);
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreview))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPreview);
        }
    }

    public void Update()
    {
        // The badge hides once the view is not being dragged and is back within 100 units of
        // EndPos, so scrolling back by hand clears it.
        if (m_NewMsg.activeSelf)
        {
            if (!m_ScrollView.isDragging && !IsDragingNowFuc())
            {
                NewMsgCount = 0;
                m_NewMsg.SetActive(false);
            }
        }
    }

    //重置滚动条
    public void ResetScroll()
    {
        // After the reset StartPosY becomes the new top reference, and EndPos 0 makes the next
        // ResetPosition recompute the bottom.
        m_ScrollView.ResetPosition();
        StartPosY = m_ScrollView.transform.localPosition.y;
        EndPos = 0;
        SetShowItem(grid.transform);
    }

    //聊天频道列表更新推送
    public void UpdateMsgList(object o, MiracleMessageEvt evt)
    {
        //如果当前频道不是接收消息的频道则显示红点
        if (Singleton<MiracleChatManager>.Instance.m_changeType != Singleton<MiracleChatManager>.Instance.m_chatType)
        {
            // m_changeType is the channel of the incoming message; when it differs from the open
            // one, only that tab's red dot is lit and the list is left alone.
            if (Singleton<MiracleChatManager>.Instance.m_changeType == MiracleEnumType.ChatState.Chat_Guild)
            {
                AllianceTips.SetActive(true);
            }
            if (Singleton<MiracleChatManager>.Instance.m_changeType == MiracleEnumType.ChatState.Chat_Team)
            {
                TeamTips.SetActive(true);
            }

            if (Singleton<MiracleChatManager>.Instance.m_changeType == MiracleEnumType.ChatState.Chat_CrossRelam)
            {
                CrossRealmTips.SetActive(true);
            }
            return;
        }
        // While scrolled away, data and heights are refreshed without moving the view and the
        // badge counts up; with NewMsgCount at 4 the label shows 5, and at 99 it shows "99+" and
        // stops counting.
        if (m_ScrollView.isDragging || IsDragingNowFuc())
        {
            SetMsgData();

            inDragging = true;
            m_NewMsg.SetActive(true);
            if (NewMsgCount >= 99)
            {
                m_NewMsgLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(586, "99+");
            }
            else
            {
                m_NewMsgLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(586, ++NewMsgCount);
            }
        }
        else
        {
            // Passing this panel's own object makes RefreshNewMsg call SetShowItem with isAdd
            // true, which scrolls to the new bottom.
            RefreshNewMsg(base.gameObject);
        }
    }
    public void Start()
    {
        // On iPhone X the root widget's left and right anchors move in by iphonexOffset, and the
        // background frame's -80 and 640 anchor offsets shift by the same amount.
        if (MiracleGameManager.Instance.isIphoneX)
        {
            UIWidget povitWidget = this.transform.FindChild("povit").GetComponent<UIWidget>();
            if (povitWidget != null)
            {
                povitWidget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset;
                povitWidget.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset;
            }
            UIWidget bgFrameWidget = this.transform.FindChild("povit/BackGround/UI_BGFrame").GetComponent<UIWidget>();
            if (bgFrameWidget != null)
            {
                bgFrameWidget.leftAnchor.absolute = -80 + MiracleGameManager.Instance.iphonexOffset;
                bgFrameWidget.rightAnchor.absolute = 640 + MiracleGameManager.Instance.iphonexOffset;
            }
        }
        // Wiring the tabs turns on the current channel's toggle, which in turn runs
        // SelectChatDisplay and InputShow.
        RegisterClickEventStart();
        //启动时加载表情预设
        InitEmotionBroad();
        UIEventListener.Get(m_ButtonSend.gameObject).onClick = OnSendBtnClick;
        UIEventListener.Get(closeChat.gameObject).onClick = CloseChat;
        UIEventListener.Get(m_VoiceBtn.gameObject).onPress = Talk;
        UIEventListener.Get(m_VoiceBtn.gameObject).onDrag = CancelTalk;
        UIEventListener.Get(m_EmotionBtn).onClick = ShowEmotionBroad;
        UIEventListener.Get(m_PosBtn).onClick = OnPosBtnClick;
        UIEventListener.Get(m_NewMsg).onClick = RefreshNewMsg;
        temppos = m_FloatTips.transform.localPosition;

        input.activeTextColor = Color.white;
        // Every edit goes through DeleteSymbol and then the shield-word filter.
        input.onChange.Add(new EventDelegate(OnValueChange));
    }
    /// <summary>
    /// 点击发送位置
    /// </summary>
    /// <param name="go"></param>
    public void OnPosBtnClick(GameObject go)
    {
        CloseAchieveTips(null);
        // Position sharing works only in team and guild chat; in other channels the button does
        // nothing, and InputShowChage sets it to near-zero alpha there.
        if (Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_Team && Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_Guild)
        {
            return;
        }
        // The visible cooldown label is the cooldown flag, so clicks during the cooldown are
        // ignored.
        if (m_PosBtnColdDownLab.gameObject.activeSelf == false)
        {
            CancelInvoke("SetPosBtnColdDown");
            // The cooldown is constant 372 plus 2 because InvokeRepeating with zero delay ticks
            // once at once; with a constant of 10 the label shows 11 right away and reaches 0
            // eleven seconds later.
            posColdTime = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(372).constdata) + 2;
            m_PosBtnColdDownLab.text = posColdTime.ToString();
            m_PosBtnColdDownLab.gameObject.SetActive(true);
            InvokeRepeating("SetPosBtnColdDown", 0, 1);
            // Server coordinates are scaled by 10 and rounded up for the shown text, so (12.34,
            // 5.01) becomes "124:51", while the link tag carries the raw client x and z.
            Vector2 vec = ToolHelper.Instance.Client2ServerLocation(new Vector2(MiracleGameManager.Instance.m_player.position.x,
            MiracleGameManager.Instance.m_player.position.z));
            int x = Mathf.CeilToInt(vec.x * 10);
            int y = Mathf.CeilToInt(vec.y * 10);
            // The message is a [url=...] link whose tag holds the link prefix, map id, line and
            // client x and z, and whose shown text is the localized map name, line and
            // coordinates.
            string msg = "[url=" + ToolHelper.Instance.GetLinkMesTag() + ":mapid:" + MiracleGameManager.Instance.MapInfo.ID + ":" + Singleton<MiracleHero>.Instance.OnLineHeroRole.line.ToString() + ":" + MiracleGameManager.Instance.m_player.position.x.ToString()
                + ":" +
                MiracleGameManager.Instance.m_player.position.z.ToString() + "]" + Singleton<MiracleLanguageManager>.Instance.GetText(1205, Singleton<MiracleLanguageManager>.Instance.GetText(MiracleGameManager.Instance.MapInfo.nameLanID),
                Singleton<MiracleLanguageManager>.Instance.GetText(758, Singleton<MiracleHero>.Instance.OnLineHeroRole.line),
                x + ":" + y) + "[/url]";
            // Guild sends with position code 128 and team with 64, the same codes OnSendBtnClick
            // uses for those channels.
            switch(Singleton<MiracleChatManager>.Instance.m_chatType)
            {
                case MiracleEnumType.ChatState.Chat_Guild:
                    ChatSending(msg, 128);//联盟位置
                    break;
                case MiracleEnumType.ChatState.Chat_Team:
                    ChatSending(msg, 64);//组队位置
                    break;
            }
        }
    }

    uint posColdTime;
    public void SetPosBtnColdDown()
    {
        // The count drops before the label updates, so the label shows 0 on the tick that ends the
        // loop.
        posColdTime--;
        m_PosBtnColdDownLab.text = posColdTime.ToString();
        if (posColdTime == 0)
        {
            //冷却结束
            CancelInvoke("SetPosBtnColdDown");
            m_PosBtnColdDownLab.gameObject.SetActive(false);
        }
    }

    public void OnValueChange()
    {
        // DeleteSymbol works on the UIInput itself, so it runs before the shield-word pass reads
        // input.value.
        ToolHelper.Instance.DeleteSymbol(input);
        input.value = ToolHelper.Instance.ShieldWordText(input.value);
    }

    public void Close(GameObject go)
    {
        // Closes the preview through its own close handler, only when a preview instance exists.
        if (MiracleUIPreview.Instance != null)
        {
            MiracleUIPreview.Instance.CloseClick(null);
        }
    }

    //取消语音
    public void CancelTalk(GameObject go, Vector2 delta)
    {
        CloseAchieveTips(null);
        // Only an upward drag of more than 3 units while the mic is held cancels, and the
        // recording is stopped with cancel set to true.
        if (isPress)
        {
            if (delta.y > 3)
            {
                cancel = true;
                isPress = false;
                ForceRecordStop();
            }
        }
    }
    //语音
    public void Talk(GameObject go, bool press)
    {
        CloseAchieveTips(null);
        // During the world cooldown the mic is ignored, like the send button.
        if (!cansend)
            return;
        // Any voice playback is stopped and audio unmuted before handling a press or release.
        if (Singleton<MiracleUISocialVoiceUtil>.Instance.isPlayingVoice)
        {
            YunvaIM.MonoSingleton<YunvaIM.YunVaImSDK>.instance.RecordStopPlayRequest();
            MiracleAudioManager.Instance.MuteMusic(false);
            MiracleAudioManager.Instance.MuteSound(false);
            Singleton<MiracleUISocialVoiceUtil>.Instance.isPlayingVoice = false;
        }
        isPress = press;
        if (isPress)
        {
            if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_World)
            {
                // World voice uses the same level gate, constant 112, as world text.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(112).constdata))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(752, InfoMgr<ConstData>.Instance.GetInfo(112).constdata), true);
                    return;
                }
            }
            // Music and sound stay muted until HideCountTimer unmutes them.
            MiracleAudioManager.Instance.MuteMusic(true);
            MiracleAudioManager.Instance.MuteSound(true);
            ShowCountTimer();
        }
        else
        {
            // On release, a world recording that was not cancelled starts the world cooldown;
            // other channels have no cooldown.
            if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_World)
            {
                if (!cancel)
                {
                    WorldChat();
                }
            }
            // The stop call runs on every release, cancelled or not.
            ForceRecordStop();
        }
    }

    //弹出计时器
    public void ShowCountTimer()
    {
        // The timer panel appears through a callback, so isPress is checked again there; if the
        // button was already released, the panel is only hidden.
        MiracleUIManager.Instance.ShowPanel<MiracleUIVoiceTimer>(MiracleEnumType.UIType.UIVoiceInputTips, Vector3.zero, (MiracleUIVoiceTimer timer) =>
        {
            if (isPress)
            {
                cancel = false;
                // interval records when this recording started.
                interval = Time.realtimeSinceStartup;
                // The timer calls ForceRecordStop itself when its time runs out.
                timer.BeginTimer(ForceRecordStop);
                StartRecord();
            }
            else
            {
                HideCountTimer();
            }
        });
    }
    //关闭计时器
    public void HideCountTimer()
    {
        // Unmuting here covers every end of recording, since ForceRecordStop and CloseChat both
        // call this method.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIVoiceInputTips);
        MiracleAudioManager.Instance.MuteMusic(false);
        MiracleAudioManager.Instance.MuteSound(false);
    }

    //开始录音
    public void StartRecord()
    {
        // The voice folder is created on demand before the SDK writes into it.
        if (!Directory.Exists(FileHelper.Instance.savepath_voice))
        {
            Directory.CreateDirectory(FileHelper.Instance.savepath_voice);
        }
        // The path is the voice folder plus the current time as a Windows file time, giving a new
        // .amr name for each recording.
        voiceName = string.Format("{0}{1}.amr", FileHelper.Instance.savepath_voice, DateTime.Now.ToFileTime());
        Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_RecordStart(voiceName);
    }

    public void ForceRecordStop()
    {
        HideCountTimer();
        // Passes along the cancel flag set by CancelTalk or cleared when recording began.
        Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_RecordStop(cancel);
    }
    //关闭聊天按钮
    public void CloseChat(GameObject go = null)
    {
        // Hides the tips, timer and float text, resets the scroll so the next opening starts at
        // the top, then hides the window and shows the chat button, and the main game UI if it is
        // not up.
        CloseAchieveTips(null);
        HideCountTimer();
        StopAnimPlay();
        //关闭聊天时，重置滚动条
        m_ScrollView.ResetPosition();
        StartPosY = m_ScrollView.transform.localPosition.y;
        EndPos = 0;
        MiracleUIManager.Instance.HideGameObject(MiracleEnumType.UIType.UI_Chat, MiracleEnumType.HideType.Hide_Hidden);
        MiracleChatButton.Instance.gameObject.SetActive(true);
        MiracleChatButton.Instance.UpdateMsg();
        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.GameUI))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI, Vector3.zero);
        }
    }

    //开启时注册事件
    public void RegisterClickEventStart()
    {
        // Toggle callbacks are bound by method name through EventDelegate, so renaming
        // SelectChatDisplay or InputShow breaks the tabs.
        for (int i = 0; i < chatDisplay.Count; i++)
        {
            // Tabs 0 to 4 pass their own index as the channel; tab 5 passes 6.
            if (i != 5)
            {
                UIToggle toggle = chatDisplay[i].GetComponent<UIToggle>();
                EventDelegate eventall = new EventDelegate(this, "SelectChatDisplay");
                eventall.parameters[0] = new EventDelegate.Parameter(i);
                EventDelegate event1 = new EventDelegate(this, "InputShow");
                event1.parameters[0] = new EventDelegate.Parameter(i);
                toggle.onChange.Add(eventall);
                toggle.onChange.Add(event1);
                if (i == (int)Singleton<MiracleChatManager>.Instance.m_chatType)
                {
                    // Turning on the current channel's toggle fires the delegates just added, so
                    // the list and input state load here.
                    toggle.value = true;
                }
            }
            else
            {
                UIToggle toggle = chatDisplay[i].GetComponent<UIToggle>();
                EventDelegate eventall = new EventDelegate(this, "SelectChatDisplay");
                eventall.parameters[0] = new EventDelegate.Parameter(i + 1);
                EventDelegate e3 = new EventDelegate(this, "InputShow");
                e3.parameters[0] = new EventDelegate.Parameter(i + 1);
                toggle.onChange.Add(eventall);
                toggle.onChange.Add(e3);
                if (i + 1 == (int)Singleton<MiracleChatManager>.Instance.m_chatType)
                {
                    toggle.value = true;
                }
            }
        }
    }
    //打开时注册事件
    public void RegisterClickEvent()
    {
        // Selects the current channel's tab without adding delegates again, then refreshes the
        // input state and the list directly.
        m_ScrollView.ResetPosition();
        for (int i = 0; i < chatDisplay.Count; i++)
        {
            UIToggle toggle = chatDisplay[i].GetComponent<UIToggle>();
            if (i == (int)Singleton<MiracleChatManager>.Instance.m_chatType)
            {
                toggle.value = true;
                break;
            }
            else
            {
                // Tab 5 matches when the channel number is 6.
                if (i == 5 && i + 1 == (int)Singleton<MiracleChatManager>.Instance.m_chatType)
                {
                    toggle.value = true;
                    break;
                }
            }
        }
        InputShowChage();
        RefreshMsg((int)Singleton<MiracleChatManager>.Instance.m_chatType);
    }

    /// <summary>
    /// Team and guild need membership and world needs the level in constant 112, while cross-realm
    /// is always open; the position button is fully visible only in team and guild and set to alpha
    /// 0.004 elsewhere. Other channels leave the input areas unchanged.
    /// </summary>
    public void InputShowChage()
    {
        if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_Team)
        {
            m_PosBtnSprite.color = new Color(1, 1, 1, 1);
            if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
            {
                m_CanSendMsg.SetActive(false);
                m_UIInputNot.gameObject.SetActive(true);
                m_InputTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(5028);
            }
            else
            {
                m_CanSendMsg.SetActive(true);
                m_UIInputNot.gameObject.SetActive(false);
            }
        }
        else if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_Guild)
        {
            m_PosBtnSprite.color = new Color(1, 1, 1, 1);
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
            {
                m_CanSendMsg.SetActive(false);
                m_UIInputNot.gameObject.SetActive(true);
                m_InputTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(5027);
            }
            else
            {
                m_CanSendMsg.SetActive(true);
                m_UIInputNot.gameObject.SetActive(false);
            }
        }
        else if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_World)
        {
            m_PosBtnSprite.color = new Color(1, 1, 1, 0.004f);
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(112).constdata))
            {
                m_CanSendMsg.SetActive(false);
                m_UIInputNot.gameObject.SetActive(true);
                m_InputTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(5971, InfoMgr<ConstData>.Instance.GetInfo(112).constdata);
            }
            else
            {
                m_CanSendMsg.SetActive(true);
                m_UIInputNot.gameObject.SetActive(false);
            }
        }
        else if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_CrossRelam)
        {
            m_PosBtnSprite.color = new Color(1, 1, 1, 0.004f);
            m_CanSendMsg.SetActive(true);
            m_UIInputNot.gameObject.SetActive(false);
        }
        else
        {
            m_PosBtnSprite.color = new Color(1, 1, 1, 0.004f);
        }
    }

    //根据点击聊天切换列表
    public void SelectChatDisplay(int idx)
    {
        CloseAchieveTips(null);
        // Every tab change resets the scroll and zeroes EndPos, so the next ResetPosition
        // recomputes the bottom.
        m_ScrollView.ResetPosition();
        StartPosY = m_ScrollView.transform.localPosition.y;
        EndPos = 0;
        // Both the toggle turning off and the one turning on call this; checking
        // UIToggle.current.value keeps only the newly chosen tab.
        if (UIToggle.current.value)
        {
            m_NewMsg.SetActive(false);
            // The channel number comes straight from the tab index; index 0 is then set to
            // Chat_World by name.
            Singleton<MiracleChatManager>.Instance.m_chatType = (MiracleEnumType.ChatState)idx;
            if (idx == 0)
            {
                Singleton<MiracleChatManager>.Instance.m_chatType = MiracleEnumType.ChatState.Chat_World;
            }
            // Leaving world chat hides the cooldown display and allows sending, but time and the
            // UpdateTimer loop keep running.
            if (idx != 0)
            {
                m_CountDown.gameObject.SetActive(false);
                m_SendLab.SetActive(true);
                cansend = true;
                m_ButtonSend.GetComponent<UISprite>().color = Color.white;
                if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_Guild)
                {
                    if (AllianceTips.activeSelf)
                    {
                        AllianceTips.SetActive(false);
                        Singleton<MiracleChatManager>.Instance.allianceNew = false;
                    }
                }
                if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_Team)
                {
                    if (TeamTips.activeSelf)
                    {
                        TeamTips.SetActive(false);
                        Singleton<MiracleChatManager>.Instance.teamNew = false;
                    }
                }
                if (Singleton<MiracleChatManager>.Instance.m_chatType == MiracleEnumType.ChatState.Chat_CrossRelam)
                {
                    if (CrossRealmTips.activeSelf)
                    {
                        CrossRealmTips.SetActive(false);
                        Singleton<MiracleChatManager>.Instance.crossRealmNew = false;
                    }
                }
            }
            else
            {
                // Back on world chat, a running cooldown (time not 0) brings back the grey send
                // button and blocks sending.
                if (time != 0)
                {
                    m_CountDown.gameObject.SetActive(true);
                    m_SendLab.SetActive(false);
                    cansend = false;
                    m_ButtonSend.GetComponent<UISprite>().color = Color.gray;
                }
            }
            StopAnimPlay();
            // Index 5 reads the cross-realm list, which RefreshMsg knows as 6.
            if (idx == 5)
            {
                idx = 6;
            }
            RefreshMsg(idx);
        }
    }

    //第一次打开加载信息
    public void ShowInfo()
    {
        // The first opening defers its refresh by 0.01 seconds through ShowInfoWait; later
        // openings refresh at once.
        if (isfirstopen)
        {
            isfirstopen = false;
            StartCoroutine(ShowInfoWait(0));
        }
        else
        {
            RefreshNewMsg(null);
        }
    }

    public IEnumerator ShowInfoWait(int idx)
    {
        yield return new WaitForSeconds(0.01f);
        RefreshNewMsg(null);
    }
    public List<MiracleMessage> itemdata = new List<MiracleMessage>();

    //刷新信息列表
    public void RefreshMsg(int idx)
    {
        // Makes sure the child references exist before the grid is used.
        InitComponent();
        // Only 0 to 4 and 6 change itemdata; any other index keeps the previous list.
        switch (idx)
        {
            case 0:
                // itemdata refers to the manager's list itself, so messages the manager adds show
                // up in it directly.
                itemdata = Singleton<MiracleChatManager>.Instance.WorldChatmsg;
                break;
            case 1:
                itemdata = Singleton<MiracleChatManager>.Instance.GuildChatMsg;
                break;
            case 2:
                itemdata = Singleton<MiracleChatManager>.Instance.TeamChatMsg;
                break;
            case 3:
                itemdata = Singleton<MiracleChatManager>.Instance.NoticeChatMsg;
                break;
            case 4:
                itemdata = Singleton<MiracleChatManager>.Instance.GmChatMsg;
                break;
            case 6:
                itemdata = Singleton<MiracleChatManager>.Instance.CrossRealmMsg;
                break;
            default:
                break;

        }
        // An empty grid means the pool was never built or was cleared, so UpdateMsg loads the row
        // prefab and creates rows; otherwise the existing rows are refilled.
        if (grid.transform.childCount == 0)
        {
            UpdateMsg();
        }
        else
        {
            SetShowItem(grid.transform);
        }
    }
    //初始化表情
    public void InitEmotionBroad()
    {
        // The board prefab is loaded once and kept in m_EmotionPre; SubInitEmotionBroad then
        // instantiates it.
        if (m_EmotionPre == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("EmotionBoard", MiracleEnumType.TargetType.CHAT, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                m_EmotionPre = asset as GameObject;
                SubInitEmotionBroad();
            });
        }
        else
        {
            SubInitEmotionBroad();
        }
    }
    public void SubInitEmotionBroad()
    {
        // The board goes under m_Emotion, which later code reads as child 0, and starts hidden 500
        // units below.
        GameObject go = Instantiate(m_EmotionPre) as GameObject;
        // The board gets a back reference to this panel.
        ToolHelper.Instance.GetComponentNeed<MiracleUIMsgBoard>(go).m_NomalChat = this;
        go.transform.parent = m_Emotion.transform;
        go.transform.localScale = m_EmotionPre.transform.localScale;
        go.transform.localPosition = new Vector3(0, -500, 0);
        go.SetActive(false);
    }
    //打开表情界面
    public void ShowEmotionBroad(GameObject go)
    {
        CloseAchieveTips(null);
        // Ignored while the board is open; OnComplete clears isBoardShow after the board slides
        // away.
        if (isBoardShow == false)
        {
            isBoardShow = true;
            m_Emotion.transform.GetChild(0).gameObject.SetActive(true);
            ToolHelper.Instance.AddComponent<MiracleUIMsgBoard>(m_Emotion.transform.GetChild(0).gameObject);
            // Soft clipping with offset (60, -176) is turned on while the board moves to x 79 and
            // the message panel to y 320 over 0.3 seconds.
            m_Panel.clipping = UIDrawCall.Clipping.SoftClip;
            m_Panel.clipOffset = new Vector2(60, -176);
            m_Panel.Refresh();
            iTween.MoveTo(m_Emotion.transform.GetChild(0).gameObject, iTween.Hash("position", new Vector3(79, 0, 0), "islocal", true, "time", 0.3f));
            iTween.MoveTo(m_Panel.gameObject.gameObject, iTween.Hash("position", new Vector3(643, 320, 0), "islocal", true, "time", 0.3f));
            // Tabs are disabled so the channel cannot change while the board is open.
            for (int i = 0; i < chatDisplay.Count; i++)
            {
                UIToggle toggle = chatDisplay[i].GetComponent<UIToggle>();
                toggle.enabled = false;
            }
            if (m_Emotion.transform.childCount > 0)
            {
                //发送按钮位于表情界面下方
                m_ButtonSend.GetComponent<UISprite>().depth = 3;
                m_ButtonSend.transform.Find("Label").GetComponent<UILabel>().depth = 4;
            }
        }
    }

    //关闭表情界面
    public void HideEmotionPanel()
    {
        // When the move ends, iTween calls OnComplete on this object, which finishes the closing.
        iTween.MoveTo(m_Panel.gameObject.gameObject, iTween.Hash("position", new Vector3(643, 0, 0), "islocal", true, "time", 0.3f, "oncomplete", "OnComplete", "oncompletetarget", this.gameObject));
    }
    public void OnComplete()
    {
        // Clipping is turned off, and a 0.01 scroll nudge plus RefreshNewMsg lay the list out
        // again before the board is hidden and the tabs enabled.
        m_Panel.clipping = UIDrawCall.Clipping.None;
        m_Panel.Refresh();
        m_ScrollView.Scroll(0.01f);
        isBoardShow = false;
        RefreshNewMsg(null);
        m_Emotion.transform.GetChild(0).gameObject.SetActive(false);
        for (int i = 0; i < chatDisplay.Count; i++)
        {
            UIToggle toggle = chatDisplay[i].GetComponent<UIToggle>();
            toggle.enabled = true;
        }
        if (m_Emotion.transform.childCount > 0)
        {
            //发送按钮位于表情界面上方
            m_ButtonSend.GetComponent<UISprite>().depth = 2;
            m_ButtonSend.transform.Find("Label").GetComponent<UILabel>().depth = 3;
        }
    }

    /// <summary>
    /// Picks the same lists as RefreshMsg but by enum, with Chat_Sys reading the GM list and
    /// Chat_Notice the notice list, then rebuilds HeightLists.
    /// </summary>
    public void SetMsgData()
    {
        switch (Singleton<MiracleChatManager>.Instance.m_chatType)
        {
            case MiracleEnumType.ChatState.Chat_World:
                itemdata = Singleton<MiracleChatManager>.Instance.WorldChatmsg;
                break;
            case MiracleEnumType.ChatState.Chat_Guild:
                itemdata = Singleton<MiracleChatManager>.Instance.GuildChatMsg;
                break;
            case MiracleEnumType.ChatState.Chat_Team:
                itemdata = Singleton<MiracleChatManager>.Instance.TeamChatMsg;
                break;
            case MiracleEnumType.ChatState.Chat_Sys:
                itemdata = Singleton<MiracleChatManager>.Instance.GmChatMsg;
                break;
            case MiracleEnumType.ChatState.Chat_Notice:
                itemdata = Singleton<MiracleChatManager>.Instance.NoticeChatMsg;
                break;
            case MiracleEnumType.ChatState.Chat_CrossRelam:
                itemdata = Singleton<MiracleChatManager>.Instance.CrossRealmMsg;
                break;
            default:
                break;
        }
        // Row offsets must be rebuilt whenever itemdata changes, since SetItemPos and
        // ResetPosition index HeightLists by message.
        HeightListsFunc();
    }
    //点击消息提示
    public void RefreshNewMsg(GameObject go)
    {
        CloseAchieveTips(null);
        // Every refresh clears the counter and hides the badge.
        NewMsgCount = 0;
        m_NewMsg.SetActive(false);
        // Only a click on the badge itself scrolls back to the top reference and clears EndPos.
        if (go == m_NewMsg)
        {
            m_ScrollView.ResetPosition();
            StartPosY = m_ScrollView.transform.localPosition.y;
            EndPos = 0;
        }
        if (grid.transform.childCount == 0)
        {
            UpdateMsg();
        }
        else
        {
            // isAdd is true only when UpdateMsgList passes this panel's own object.
            SetShowItem(grid.transform, go == base.gameObject);
        }
    }
    //根据不同类型的聊天列表输入框可输入和不可输入状态
    public void InputShow(int idx)
    {
        // Applies the same channel rules as InputShowChage, keyed by tab index, and only for the
        // newly checked tab.
        if (UIToggle.current.value)
        {
            bool binput;
            switch (idx)
            {
                case 0:
                    m_PosBtnSprite.color = new Color(1, 1, 1, 0.004f);
                    // With constant 112 at 20 and a level-15 hero, the input is hidden and the tip
                    // shows text 5971 filled with "20".
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(112).constdata))
                    {
                        binput = false;
                        m_CanSendMsg.SetActive(false);
                        m_UIInputNot.gameObject.SetActive(true);
                        m_InputTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(5971, InfoMgr<ConstData>.Instance.GetInfo(112).constdata);
                    }
                    else
                    {
                        m_CanSendMsg.SetActive(true);
                        m_UIInputNot.gameObject.SetActive(false);
                        binput = true;
                    }
                    break;
                case 1:
                    m_PosBtnSprite.color = new Color(1, 1, 1, 1);
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                    {
                        binput = false;
                        m_InputTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(5027);
                    }
                    else
                    {
                        binput = true;
                    }
                    break;
                case 2:
                    m_PosBtnSprite.color = new Color(1, 1, 1, 1);
                    if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                    {
                        binput = false;
                        m_InputTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(5028);
                    }
                    else
                    {
                        binput = true;
                    }
                    break;
                // Notice and system tabs, 3 and 4, never accept input.
                case 3:
                case 4:
                    binput = false;
                    m_InputTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(587);
                    break;
                case 6:
                    {
                        m_PosBtnSprite.color = new Color(1, 1, 1, 0.004f);
                        m_CanSendMsg.SetActive(true);
                        m_UIInputNot.gameObject.SetActive(false);
                        binput = true;
                    }
                    break;
                // Any index not listed falls back to an open input.
                default:
                    binput = true;
                    break;
            }
            // binput sets both areas for every case, overriding any SetActive made earlier in the
            // branch.
            m_CanSendMsg.SetActive(binput);
            m_UIInputNot.gameObject.SetActive(!binput);
        }
    }

    //替换表情显示文本
    public string ReplaceEmotionValue(string text)
    {
        // Every id in emid must be a key of InfoDic or the lookup throws; each showtex found is
        // replaced in all its occurrences.
        Dictionary<int, EmotionInfo> dic = InfoMgr<EmotionInfo>.Instance.InfoDic;
        for (int i = 0; i < emid.Count; i++)
        {
            if (text.IndexOf(dic[emid[i]].showtex) != -1)
            {
                text = text.Replace(dic[emid[i]].showtex, dic[emid[i]].regular);
            }
        }
        // Emptied after each call, so emoji picked for this message do not carry over to the next.
        emid.Clear();
        return text;
    }

    public void OnSendBtnClick(GameObject go = null)
    {
        CloseAchieveTips(null);
        if (!cansend)
            return;
        StopAnimPlay();
        // Removes markup typed by the player: [-], colour tags such as [FFFFFF] (seven characters
        // from the bracket-or-hex set, then ]), [sub], [sup], and [b], [i], [u], [s] open tags and
        // their close tags with a slash or backslash.
        input.value = Regex.Replace(input.value, "([[-]{2}])", "");
        input.value = Regex.Replace(input.value, "([[0-9A-Fa-f]{7}])", "");
        input.value = Regex.Replace(input.value, "([[sub]{4}])", "");
        input.value = Regex.Replace(input.value, "([[sup]{4}])", "");
        input.value = Regex.Replace(input.value, "(\\[(b|i|u|s)\\])|(\\[/(b|i|u|s)\\])", "");
        input.value = Regex.Replace(input.value, "(\\[(b|i|u|s)\\])|(\\[\\\\(b|i|u|s)\\])", "");
        string text = input.value;
        text = ToolHelper.Instance.ShieldWordText(text);
        // If nothing is left after filtering, nothing is sent and the input is kept.
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        // Text starting with "//" goes out as a GM command, except text starting with "//Lo",
        // which is dropped.
        if (text.StartsWith("//"))
        {
            string beginText = "//Lo";
            if (text.StartsWith(beginText))
            {
                return;
            }
            AddGMSys(text);
        }
        else
        {
            // When CalMatchEPCount(text, 1) returns true, the message is refused with tip 5073.
            bool containEp = ToolHelper.Instance.CalMatchEPCount(text, 1);
            if (containEp)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5073), true);
                return;
            }

            // If the user has scrolled away, the list is pulled back to the bottom before sending.
            if (m_ScrollView.isDragging || IsDragingNowFuc())
            {
                ResetPosition();
            }
            // text is rebuilt from input.value, with equipment and pet names replaced through
            // equipid and petid.
            text = ToolHelper.Instance.ReplaceName(input.value, equipid, petid);
            // str gathers data appended after the text: Split1, equipment joined by Split2,
            // Split3, pets joined by Split4, Split3, horses joined by Split5, Split3, then
            // achievements joined by Split6; a section without matches is empty but keeps its
            // separators.
            StringBuilder str = new StringBuilder();
            MatchCollection match = Regex.Matches(text, ToolHelper.Instance.pattern_euqip);
            str.Append(ToolHelper.Instance.Split1);
            if (match.Count > 0)
            {
                // Candidate items come from the equipped items of every occupation, the bag and
                // MiracleTradeData's body items.
                List<MiracleItemInfo> EquipOnBodylist = new List<MiracleItemInfo>();
                Dictionary<int/*occType*/, Dictionary<uint, MiracleItemInfo>> itemOccBodyBag = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic;
                Dictionary<uint, MiracleItemInfo> itembag = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic;
                List<Dictionary<uint, MiracleItemInfo>> itemOccBodyBagData = new List<Dictionary<uint, MiracleItemInfo>>(itemOccBodyBag.Values);
                for (int i = 0; i < itemOccBodyBagData.Count; i++)
                {
                    EquipOnBodylist.AddRange(itemOccBodyBagData[i].Values);
                }
                EquipOnBodylist.AddRange(itembag.Values);
                foreach (Dictionary<uint, MiracleItemInfo> shared in Singleton<MiracleTradeData>.Instance.OccBodyItemDic.Values)
                {
                    EquipOnBodylist.AddRange(shared.Values);
                }
                foreach (Match m in match)
                {
                    // The first and last characters of the match are dropped to get the item id,
                    // so a match such as x123y gives 123.
                    ulong id = ulong.Parse(m.Value.Substring(1, m.Value.Length - 2));
                    MiracleItemInfo info = EquipOnBodylist.Find((MiracleItemInfo obj) =>
                    {
                        return obj.itemId == id;
                    });
                    if (info != null)
                    {
                        // Swaps the item id for its infoId only inside the match.
                        text = text.Replace(m.Value, m.Value.Replace(id.ToString(), info.infoId.ToString()));
                        // The item's full ToString form goes into the data block, followed by
                        // Split2.
                        str.Append(info.ToString());
                        str.Append(ToolHelper.Instance.Split2);
                    }
                }
                // Trims the trailing Split2 once at least one entry was added.
                if (str.ToString().IndexOf(ToolHelper.Instance.Split2) != -1)
                {
                    str.Remove(str.Length - ToolHelper.Instance.Split2.Length, ToolHelper.Instance.Split2.Length);
                }
            }
            str.Append(ToolHelper.Instance.Split3);
            MatchCollection match2 = Regex.Matches(text, ToolHelper.Instance.pattern_pet);
            if (match2.Count > 0)
            {
                foreach (Match m in match2)
                {
                    // The pet id skips four leading characters and one trailing one, while plhId
                    // skips only one at each end; plhId's digits in the text are then replaced by
                    // the pet's infoId.
                    uint id = uint.Parse(m.Value.Substring(4, m.Value.Length - 5));
                    uint plhId = uint.Parse(m.Value.Substring(1, m.Value.Length - 2));
                    // Pets are matched on infoId, not on a per-pet id.
                    PetData pdata = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Find((PetData info) =>
                    {
                        return info.infoId == id;
                    });
                    if (pdata != null)
                    {
                        text = text.Replace(plhId.ToString(), pdata.infoId.ToString());
                        str.Append(ToolHelper.Instance.PetDataTostring(pdata));
                        str.Append(ToolHelper.Instance.Split4);
                    }
                }
                if (str.ToString().IndexOf(ToolHelper.Instance.Split4) != -1)
                {
                    str.Remove(str.Length - ToolHelper.Instance.Split4.Length, ToolHelper.Instance.Split4.Length);
                }
            }

            str.Append(ToolHelper.Instance.Split3);
            MatchCollection matchHorse = Regex.Matches(text, ToolHelper.Instance.pattern_horse);
            if (matchHorse.Count > 0)
            {
                foreach (Match m in matchHorse)
                {
                    // Horses are found by id in MiracleTradeData.horseList and their match becomes
                    // "<infoId>", so a horse with infoId 7 turns into "<7>".
                    uint id = uint.Parse(m.Value.Substring(1, m.Value.Length - 2));
                    MiracleHeroHorse.HeroHorse horseBaseDataInfo = Singleton<MiracleTradeData>.Instance.horseList.Find((MiracleHeroHorse.HeroHorse info) =>
                    {
                        return info.id == id;
                    });
                    if (horseBaseDataInfo != null)
                    {
                        StringJoinner replace = new StringJoinner();
                        replace += "<";
                        replace += horseBaseDataInfo.infoId.ToString();
                        replace += ">";
                        text = text.Replace(m.Value, replace);
                        str.Append(horseBaseDataInfo.ToString());
                        str.Append(ToolHelper.Instance.Split5);
                    }
                }
                if (str.ToString().IndexOf(ToolHelper.Instance.Split5) != -1)
                {
                    str.Remove(str.Length - ToolHelper.Instance.Split5.Length, ToolHelper.Instance.Split5.Length);
                }
            }
            str.Append(ToolHelper.Instance.Split3);

            // Achievements become "~id~" both in the text and in the data block, so id 42 gives
            // "~42~".
            MatchCollection matchArcheive = Regex.Matches(text, ToolHelper.Instance.pattern_achieve);
            if (matchArcheive.Count > 0)
            {
                foreach (Match m in matchArcheive)
                {
                    uint id = uint.Parse(m.Value.Substring(1, m.Value.Length - 2));
                    AchievementInfo achieveInfo = Singleton<MiracleTradeData>.Instance.achieveList.Find((AchievementInfo info) =>
                    {
                        return info.id == id;
                    });
                    if (achieveInfo != null)
                    {
                        StringJoinner replace = new StringJoinner();
                        replace += "~";
                        replace += achieveInfo.id.ToString();
                        replace += "~";
                        text = text.Replace(m.Value, replace);
                        str.Append(replace.ToString());
                        str.Append(ToolHelper.Instance.Split6);
                    }
                }
                if (str.ToString().IndexOf(ToolHelper.Instance.Split6) != -1)
                {
                    str.Remove(str.Length - ToolHelper.Instance.Split6.Length, ToolHelper.Instance.Split6.Length);
                }
            }

            // Emoji replacement runs on the finished text after all link rewriting, and the data
            // block is appended last.
            text = ReplaceEmotionValue(text);
            text = text + str.ToString();
            // Position codes per channel: team 64, world 32, guild 128, cross-realm 1024; notice
            // and system channels send nothing.
            switch (Singleton<MiracleChatManager>.Instance.m_chatType)
            {
                case MiracleEnumType.ChatState.Chat_Team:
                    // Without a team the team message is not sent, but the clean-up below still
                    // runs.
                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                    {
                        ChatSending(text, 64);
                    }
                    break;
                case MiracleEnumType.ChatState.Chat_World:
                    // Below the level in constant 112 the world message is refused and the input
                    // is kept as typed.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(112).constdata))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(752, InfoMgr<ConstData>.Instance.GetInfo(112).constdata), true);
                        return;
                    }
                    ChatSending(text, 32);
                    // Sending in world chat starts its cooldown.
                    WorldChat();
                    break;
                case MiracleEnumType.ChatState.Chat_Guild:
                    ChatSending(text, 128);
                    break;
                case MiracleEnumType.ChatState.Chat_CrossRelam:
                    // Cross-realm chat needs item 1100 in the bag; without it tip 6765 appears,
                    // OpenItemNeedBox opens for that item, the item info panel is set to render
                    // queue 4050, and the input is kept.
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.HasItemByInfoId(1100))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6765), true);
                        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(1100);
                        if (info != null)
                        {
                            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UI_Chat, () =>
                            {
                                MiracleChatPanel chat = MiracleUIManager.Instance.GetUIRoot<MiracleChatPanel>(MiracleEnumType.UIType.UI_Chat);
                            }, true);
                            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
                            {
                                UIPanel panelObj = m_BoxInfo.gameObject.GetComponent<UIPanel>();
                                panelObj.renderQueue = UIPanel.RenderQueue.StartAt;
                                panelObj.startingRenderQueue = 4050;
                            });
                        }
                        return;
                    }
                    else
                    {
                        ChatSending(text, 1024);
                    }
                    break;
            }
            // After a send, the emoji board is hidden and every link list, including the shared
            // horse and achievement lists in MiracleTradeData, is emptied along with the input.
            m_Emotion.transform.GetChild(0).GetComponent<MiracleUIMsgBoard>().HideBoard(null);
            equipid.Clear();
            petid.Clear();
            Singleton<MiracleTradeData>.Instance.horseList.Clear();
            Singleton<MiracleTradeData>.Instance.achieveList.Clear();
            input.value = "";
            input.isSelected = false;
        }
    }

    private void LocalGMSys(string text, string beginText)
    {
        // Cuts the prefix off the front and matches the rest against local command names.
        string str = text.Remove(0, beginText.Length);
        switch (str)
        {
            case "HidePanle":
                break;
            default:// 增加 断言输出
                Debug.Assert(true, "GM command：" + str + "  failed！！！");
                break;
        }
    }

    public void HidePanel()
    {
        // Pushes the main UI parts 5000 units off screen instead of deactivating them, and turns
        // off the minimap camera.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.GameUI))
        {
            MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;
            gameUI.transform.localPosition += new Vector3(5000, 0, 0);//左侧UI移出屏幕
            gameUI.m_UIJoyArea.transform.localPosition -= new Vector3(5000, 0, 0);//左上UI移出屏幕
            gameUI.m_UISkill.transform.gameObject.SetActive(true);
            gameUI.m_UISkill.transform.localPosition -= new Vector3(5000, 0, 0);//锁定右侧UI的移出

            MiracleGameManager.Instance.transform.FindChild("Camera/TopCamera").gameObject.SetActive(false);//小地图
        }
    }
    public void AddGMSys(string text)
    {
        // For "//gm cmd a b", strs[1] "cmd" becomes cmd, and removing 4 + 3 + 2 characters leaves
        // "a b" as param, so parameters keep their inner spaces; a lone prefix leaves both unset.
        CmdGmReq req = new CmdGmReq();
        string[] strs = text.Split(' ');
        if (strs.Length > 1)
        {
            req.cmd = ToolHelper.Instance.ConvertStringToByte(strs[1]);
        }
        if (strs.Length > 2)
        {
            req.param = ToolHelper.Instance.ConvertStringToByte(text.Remove(0, strs[0].Length + strs[1].Length + 2));
        }
        byte[] sendBytes = GMMessage.Instance.GetData(req);
        Net.NetClient.Instance.SendData(sendBytes, true);
    }

    public void ChatSending(string text, int pos)
    {
        // The text is encoded with ConvertStringToByte and sent with pos as the channel code.
        CmdChatReq req = new CmdChatReq();
        req.msg = ToolHelper.Instance.ConvertStringToByte(text);
        req.pos = pos;
        byte[] sendBytes = ChatMessage.Instance.GetData(req);
        Net.NetClient.Instance.SendData(sendBytes, true);
    }

    //世界倒数
    public void CancelWorldChat()
    {
        // Ends the world cooldown at once: clears time, stops UpdateTimer and brings back the send
        // and mic buttons.
        time = 0;
        CancelInvoke("UpdateTimer");
        m_CountDown.gameObject.SetActive(false);
        m_SendLab.SetActive(true);
        cansend = true;
        m_ButtonSend.GetComponent<UISprite>().color = Color.white;
        m_VoiceBtn.GetComponent<UISprite>().color = Color.white;
    }

    public void WorldChat()
    {
        m_SendLab.SetActive(false);
        cansend = false;
        m_ButtonSend.GetComponent<UISprite>().color = Color.gray;
        m_VoiceBtn.GetComponent<UISprite>().color = Color.gray;
        // The cooldown is constant 113 plus 2 because the first UpdateTimer tick runs at once; a
        // constant of 30 shows 31 right away and allows sending again 31 seconds later.
        time = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(113).constdata) + 2;
        m_CountDown.text = time.ToString();
        if (m_CountDown.gameObject.activeSelf == false)
        {
            m_CountDown.gameObject.SetActive(true);
        }
        // Any running loop is cancelled first, so only one loop counts time down.
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 0, 1);
    }


    public void UpdateTimer()
    {
        // The loop always starts with time at 2 or more and stops at 0, so the count does not wrap
        // below zero.
        time--;
        m_CountDown.text = time.ToString();
        if (time == 0)
        {
            //世界聊天冷却结束
            CancelInvoke("UpdateTimer");
            m_CountDown.gameObject.SetActive(false);
            m_SendLab.SetActive(true);
            cansend = true;
            m_ButtonSend.GetComponent<UISprite>().color = Color.white;
            m_VoiceBtn.GetComponent<UISprite>().color = Color.white;
        }
    }

    //  系统弹出动画
    public void AnimationPlay()
    {
        m_FloatTips.gameObject.SetActive(true);
        // The tip fades from alpha 1 to 0 while moving from temppos to (100, 200) over 1.5
        // seconds, and StopAnimPlay then hides it.
        TweenAlpha tweenalpha = TweenAlpha.Begin(m_FloatTips.gameObject, 1.5f, 1);
        tweenalpha.from = 1;
        tweenalpha.to = 0;
        TweenPosition tweenpos = TweenPosition.Begin(m_FloatTips.gameObject, 1.5f, temppos);
        tweenpos.from = temppos;
        tweenpos.to = new Vector3(100, 200);
        Invoke("StopAnimPlay", 1.5f);
    }

    public void StopAnimPlay()
    {
        if (m_FloatTips.gameObject.activeSelf)
        {
            m_FloatTips.gameObject.SetActive(false);
        }
    }

    //   聊天UI内容排列计算
    GameObject go_temp = null;
    public void HeightListsFunc()
    {
        // The measuring cell go_temp is made once; if the row prefab is not loaded yet,
        // HeightLists is filled later in the load callback, so callers reading it right away still
        // see the old offsets.
        if (go_temp == null)
        {
            if (ChatCell == null)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle("ChatItem", MiracleEnumType.TargetType.CHAT, typeof(GameObject), (UnityEngine.Object asset) =>
                {
                    ChatCell = asset as GameObject;
                    go_temp = Instantiate(ChatCell) as GameObject;
                    HeightListsAction();
                });
            }
            else
            {
                go_temp = Instantiate(ChatCell) as GameObject;
                HeightListsAction();
            }
        }
        else
        {
            HeightListsAction();
        }
    }
    public void HeightListsAction()
    {
        HeightLists.Clear();
        go_temp.SetActive(true);
        go_temp.transform.localScale = ChatCell.transform.localScale;
        // Placed at x 100000 so it is laid out but not seen.
        go_temp.transform.localPosition = new Vector3(100000, 0);
        MiracleChatItem chatitem = ToolHelper.Instance.GetComponentNeed<MiracleChatItem>(go_temp);
        int height = 0;
        for (int i = 0; i < itemdata.Count; i++)
        {
            bool binfo;
            // The own-message layout (binfo) applies only outside the notice and system channels,
            // as in UpdateItem.
            if (Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_Notice && Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_Sys)
            {
                binfo = itemdata[i].srcroleid == Singleton<MiracleHero>.Instance.onLineRoleID;
            }
            else
            {
                binfo = false;
            }
            chatitem.SetInfo(itemdata[i], binfo);
            HeightLists.Add(height);
            // Three messages with backgrounds of 100, 80 and 60 give offsets 0, 155 and 290.
            height += chatitem.back.height + 55;
        }
        go_temp.SetActive(false);
    }

    public MiracleUIWrapContent grid;

    //  更新信息列表
    public void UpdateMsg()
    {
        // The pool holds 10 rows; the loop starts at the current child count, so a partly built
        // grid is only topped up, and each row is named by its index for UpdateItem to parse.
        int count = 10;
        m_ScrollView.restrictWithinPanel = true;
        MiracleResourceManager.Instance.LoadUIAssetBundle("ChatItem", MiracleEnumType.TargetType.CHAT, typeof(GameObject), (UnityEngine.Object asset) =>
        {
            ChatCell = asset as GameObject;
            // SetShowItem fills mList again from the rows.
            mList.Clear();
            for (int i = grid.transform.childCount; i < count; i++)
            {
                GameObject go = Instantiate(ChatCell) as GameObject;
                go.transform.parent = grid.transform;
                go.name = i.ToString();
                go.transform.localScale = ChatCell.transform.localScale;
                go.transform.localPosition = new Vector3(0, 0, 0);
            }
            SetShowItem(grid.transform);
        });
    }
    //列表index change回调
    public void UpdateItem(GameObject go)
    {
        // The row's name is its message index, as set by UpdateMsg and ResetPosition.
        int idx = int.Parse(go.name);
        MiracleChatItem item = ToolHelper.Instance.GetComponentNeed<MiracleChatItem>(go);
        MiracleMessage chatData = null;
        chatData = itemdata[idx];
        bool binfo = false;
        if (chatData != null)
        {
            if (Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_Notice && Singleton<MiracleChatManager>.Instance.m_chatType != MiracleEnumType.ChatState.Chat_Sys)
            {
                binfo = chatData.srcroleid == Singleton<MiracleHero>.Instance.onLineRoleID;
            }
            else
            {
                binfo = false;
            }
            item.SetInfo(chatData, binfo);
        }
    }
    //设置列表大小
    public void SetShowItem(Transform parent, bool isAdd = false)
    {
        MiracleChatItem lastitem = null;
        // Rows past itemdata.Count are hidden; each shown row is stored in mList at its index and
        // filled from itemdata.
        for (int i = 0; i < parent.childCount; i++)
        {
            MiracleChatItem item = ToolHelper.Instance.GetComponentNeed<MiracleChatItem>(parent.GetChild(i).gameObject);
            parent.GetChild(i).gameObject.SetActive((i < itemdata.Count));
            if (parent.GetChild(i).gameObject.activeSelf)
            {
                if (mList.Count > i)
                {
                    mList[i] = item;
                }
                else
                {
                    mList.Add(item);
                }
                item.SetInfo(itemdata[i], itemdata[i].srcroleid == Singleton<MiracleHero>.Instance.onLineRoleID);
                lastitem = item;
            }
        }
        // SetMsgData reads the list again and rebuilds HeightLists before SetItemPos uses them.
        SetMsgData();
        SetItemPos(grid.transform);
        grid.Init();
        grid.UpdataListItem(itemdata.Count);
        grid.SetDelegate(UpdateItem);
        // The last child counts as the bottom row when active; otherwise the last filled row found
        // above is kept.
        MiracleChatItem lastChatItem = ToolHelper.Instance.GetComponentNeed<MiracleChatItem>(parent.GetChild(parent.childCount - 1).gameObject);
        if (lastChatItem != null)
        {
            if (lastChatItem.gameObject.activeSelf)
            {
                lastitem = lastChatItem;
            }
        }
        // Content overflows when the bottom row's |y| plus its height reaches 580; a row at y -520
        // with height 70 gives 590, so the view moves to the bottom.
        if (lastitem != null && Mathf.Abs(lastitem.transform.localPosition.y) + lastitem.back.height >= 580)
        {
            if (isAdd)
            {
                // For a new message, unless the last row already shows index maxCount - 1, the
                // view is pinned to the bottom, and when not dragging it moves on by the row's
                // height plus 55.
                if (int.Parse(parent.GetChild(parent.childCount - 1).name) + 1 != Singleton<MiracleChatManager>.Instance.maxCount)
                {
                    if (inDragging)
                    {
                        m_ScrollView.ResetPosition();
                        StartPosY = m_ScrollView.transform.localPosition.y;
                        EndPos = 0;
                        ResetPosition(true);
                    }
                    else
                    {
                        ResetPosition(true);
                        m_ScrollView.MoveRelative(new Vector3(0, lastitem.back.height + 55, 0));
                    }
                }
                else
                {
                    ResetPosition(true);
                }
                // EndPos stores the new bottom for later returns and for IsDragingNowFuc.
                EndPos = m_ScrollView.transform.localPosition.y;
            }
            else
            {
                ResetPosition(true);
            }
        }
        else
        {
            // Content that fits is shown from the top, and that position becomes EndPos.
            m_ScrollView.ResetPosition();
            StartPosY = m_ScrollView.transform.localPosition.y;
            EndPos = m_ScrollView.transform.localPosition.y;
        }
    }
    //重置位置
    public void ResetPosition(bool isfull = false)
    {
        // Returns early when every message fits in the pool and the view can scroll, unless isfull
        // forces the reset.
        bool isStop = itemdata.Count <= grid.transform.childCount && m_ScrollView.shouldMoveVertically && !isfull;
        if (isStop)
        {
            return;
        }
        // With at least as many messages as rows, rows are refilled from the newest back; 10 rows
        // and 25 messages put message 24 in the last row and message 15 in the first, each at
        // minus its HeightLists offset.
        if (itemdata.Count >= grid.transform.childCount)
        {
            int idx = itemdata.Count - 1;
            for (int i = grid.transform.childCount - 1; i >= 0; i--)
            {
                MiracleChatItem item = ToolHelper.Instance.GetComponentNeed<MiracleChatItem>(grid.transform.GetChild(i).gameObject);
                item.SetInfo(itemdata[idx], itemdata[idx].srcroleid == Singleton<MiracleHero>.Instance.onLineRoleID);
                item.name = idx.ToString();
                item.transform.localPosition = new Vector3(0, -HeightLists[idx], 0);
                idx--;
            }
        }

        //真实的锚定对象
        GameObject lastParent = null;
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            GameObject go = grid.transform.GetChild(i).gameObject;
            if (go.activeSelf)
            {
                lastParent = go;
                break;
            }
        }

        // The first jump moves by the last offset minus StartPosY minus 280 plus the bottom row's
        // height; with offset 900, StartPosY 0 and height 80 that is 700. Later calls return to
        // the stored EndPos.
        if (EndPos == 0)
        {
            float height = 0.0f;
            if (lastParent != null)
            {
                MiracleChatItem lastChatItem = ToolHelper.Instance.GetComponentNeed<MiracleChatItem>(lastParent);
                if (lastChatItem != null)
                {
                    if (lastChatItem.gameObject.activeSelf)
                    {
                        height = lastChatItem.back.height;
                    }
                }
            }

            m_ScrollView.MoveRelative(new Vector3(0, HeightLists[HeightLists.Count - 1] - StartPosY - 280 + height, 0));
            EndPos = m_ScrollView.transform.localPosition.y;
        }
        else
        {
            m_ScrollView.MoveRelative(new Vector3(0, EndPos - m_ScrollView.transform.localPosition.y, 0));
        }
    }

        //聊天列表滑动状态判断
        public bool IsDragingNowFuc()
        {
            // Counts as scrolled away only at 100 units or more from EndPos with vertically
            // scrollable content; EndPos 500 and y 380 give 120, so it returns true.
            if (Mathf.Abs(EndPos - m_ScrollView.transform.localPosition.y) < 100)
            {
                return false;
            }
            else
            {
                if (!m_ScrollView.shouldMoveVertically)
                {
                    return false;
                }
            }
            return true;
        }
    //聊天滑动栏设置子物体位置
    public void SetItemPos(Transform parent)
    {
        // Rows below itemdata.Count are shown at minus their HeightLists offset; the rest are
        // hidden.
        for (int i = 0; i < parent.childCount; i++)
        {
            parent.GetChild(i).gameObject.SetActive((i < itemdata.Count));
            if (parent.GetChild(i).gameObject.activeSelf)
            {
                MiracleChatItem item = ToolHelper.Instance.GetComponentNeed<MiracleChatItem>(parent.GetChild(i).gameObject);
                item.transform.localPosition = new Vector3(0, -HeightLists[i], 0);
            }
        }
    }

    //清空聊天列表
    public void Clear()
    {
        // Destroying the rows empties the grid, so the next RefreshMsg or RefreshNewMsg builds the
        // pool again through UpdateMsg.
        mList.Clear();
        msysList.Clear();
        NGUITools.DestroyChildren(grid.transform);
    }

    private void UpdateaVoiceLab(object o, MiracleUpdateChatLab chatLab)
    {
        // Only non-friend updates apply; the row found by path gets the text, the stored message
        // is changed too so refilled rows keep it, and the entry is removed.
        if (!chatLab.friend)
        {
            if (dic.ContainsKey(chatLab.path))
            {
                MiracleChatItem item = dic[chatLab.path];
                item.Text = chatLab.msg;
                chatLab.message.message = chatLab.msg;
                dic.Remove(chatLab.path);
                //更复聊天栏位置
                RefreshNewMsg(null);
            }
        }
    }

    GameObject curgo;
    //播放语音

    public void PlayRecord(GameObject go)
    {
        // The clicked object is a child of the row; every row's animation is stopped first so only
        // this one plays, and curgo is kept for StopAnim.
        MiracleChatItem item = go.transform.parent.GetComponent<MiracleChatItem>();
        //增加优化处理把所有播放的语音聊天的动画都停了
        ResetVoiceAnim();
        item.Voice_Anim.enabled = true;
        if (item.voiceTip.activeSelf)
        {
            item.voiceTip.SetActive(false);
        }
        curgo = go;
        Singleton<MiracleUISocialVoiceUtil>.Instance.RecordStartPlayRequest(item.Voice, StopAnim);
    }
    //关闭语音动画
    public void StopAnim()
    {
        // Runs as the playback callback and acts on the row remembered in curgo.
        MiracleChatItem item = curgo.transform.parent.GetComponent<MiracleChatItem>();
        item.Voice_Anim.enabled = false;
        item.v1.SetActive(true);
        item.v2.SetActive(true);
    }
    //重置语音动画
    public void ResetVoiceAnim()
    {
        // Only rows with a visible voice object are touched.
        for (int i = 0; i < mList.Count; i++)
        {
            if (mList[i].m_voiceobj.activeSelf)
            {
                mList[i].Voice_Anim.enabled = false;
            }
        }
    }
    //保存语音
    public string SaveVoiceMsg(byte[] bytes, string name)
    {
        // Writes the bytes into the voice folder under the given name, replacing any file there,
        // and returns the full path; the finally block disposes the stream even when writing
        // throws.
        string str = string.Format("{0}{1}", FileHelper.Instance.savepath_voice, name);
        FileStream fileStream = null;
        try
        {
            fileStream = new FileStream(str, FileMode.Create, FileAccess.ReadWrite);
            using (BinaryWriter binWriter = new BinaryWriter(fileStream))
            {
                binWriter.Write(bytes);
                binWriter.Flush();
                binWriter.Close();
            }
        }
        finally
        {
            if (fileStream != null)
                fileStream.Dispose();
        }
        return str;
    }
}
