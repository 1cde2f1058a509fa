/*
 * Runs the private chat panel with one friend: it lays out message bubbles and time labels in a
 * grid, and it packs outgoing text together with item, pet, mount and achievement data before
 * sending it to the server. Chat events sent by or to the hero arrive through the
 * MiracleUpdateChat handler, which OnEnable registers, and are passed to the friend manager for
 * display. AddHeroSpeechInfos adds one bubble: it loads prefabs lazily, then takes the text or the
 * voice path. Both paths call CalChatTime first, whose CalculateDate shares lastShowTime across
 * messages to decide when a time label is due. They then pool a bubble, append or prepend it to
 * mlist, and reposition the grid. Voice bubbles that have no transcript wait in dic, keyed by
 * voice name, until a MiracleUpdateChatLab event supplies the text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;

/// <summary>
/// 道友界面
/// </summary>
public class MiracleUIFriendChat : MonoBehaviour
{
    /// <summary>
    /// 聊天好友界面管理器
    /// </summary>
    public MiracleUIFriendManager m_FriendChatManager;
    /// <summary>
    ///  滚动视图
    /// </summary>
    public UIScrollView m_ScrollView;
    /// <summary>
    /// 发送信息按钮
    /// </summary>
    public GameObject m_SendMsg;
    /// <summary>
    /// 语音预设
    /// </summary>
    GameObject ChatFriendCell;
    /// <summary>
    /// Together with ChatFriendCell, these are prefab templates that stay null until their asset
    /// bundle loads on first use; they are then reused for every later bubble of that kind.
    /// </summary>
    GameObject ChatFriendVoice;
    GameObject ChatSelfCell;
    GameObject ChatSelfVoice;
    /// <summary>
    /// Template for the centred time label; AddHeroSpeechInfos loads it once and CalChatTime
    /// instantiates it from the pool.
    /// </summary>
    public GameObject labtemp;
    /// <summary>
    /// 聊天输入
    /// </summary>
    [HideInInspector]
    public string chatText = "";
    /// <summary>
    /// Maps a voice file name to the bubble that is waiting for its speech-to-text result; OnEnable
    /// empties it and UpdateaVoiceLab removes an entry once its text arrives.
    /// </summary>
    Dictionary<string, MiracleUIFriendChatItem> dic = new Dictionary<string, MiracleUIFriendChatItem>();
    /// <summary>
    ///聊天子界面list
    /// </summary>
    public List<MiracleUIFriendChatItem> mlist = new List<MiracleUIFriendChatItem>();
    /// <summary>
    /// 输入框
    /// </summary>
    public UIInput input;
    /// <summary>
    /// 刷新chat//排序
    /// </summary>
    public MiracleUIFriendChatGrid grid;
    /// <summary>
    /// 发送信息间隔
    /// </summary>
    private bool cansent = true;
    /// <summary>
    /// 上一次显示时间
    /// </summary>
    public uint lastShowTime;

    /// <summary>
    /// Ids collected for the message being typed; ReplaceName uses them when sending, and
    /// OnSendBtnClick clears this list and petid after each send.
    /// </summary>
    public List<ulong> equipid = new List<ulong>();

    public List<uint> petid = new List<uint>();

    /// <summary>
    /// Emotion ids whose display text ReplaceEmotionValue swaps for their regular form; that method
    /// empties the list after each use.
    /// </summary>
    public List<int> emid = new List<int>();

    MiracleUIMsgBoard m_MsgBoard;

    /// <summary>
    /// Makes Init idempotent, so CalChatTime can call it safely before or after Start.
    /// </summary>
    bool init = false;

    /// <summary>
    /// RealTime of the last over-length warning; used to show that warning at most once every 3
    /// seconds.
    /// </summary>
    float lastTime;

    /// <summary>
    /// Maximum input length, parsed from constant data entry 151 in Init; a non-numeric entry makes
    /// int.Parse throw.
    /// </summary>
    int limit;

    /// <summary>
    /// Resolves child widgets by fixed hierarchy paths and the manager on the parent object; a
    /// renamed child makes FindChild return null, and the following member access then throws.
    /// </summary>
    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;
        limit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(151).constdata);
        m_FriendChatManager = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIFriendManager>(transform.parent.gameObject);
        m_ScrollView = transform.FindChild("UI_MessageList").GetComponent<UIScrollView>();
        m_SendMsg = transform.FindChild("BottomText/UI_SendBtn").gameObject;
        input = transform.FindChild("BottomText/Input").GetComponent<UIInput>();
        Transform Grid = transform.FindChild("UI_MessageList/Grid");
        grid = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIFriendChatGrid>(Grid.gameObject);
        m_dragBox = transform.FindChild("DragBoxCollider").gameObject;

        if (m_FriendChatManager != null)
        {
            m_FriendChatManager.InitComponent();
        }
    }

    public void Start()
    {
        Init();
        // Handlers are wired once in Start, not in OnEnable, so re-enabling the panel does not
        // stack duplicate click delegates.
        UIEventListener.Get(m_SendMsg).onClick = OnSendBtnClick;
        UIEventListener.Get(m_dragBox).onClick = OnClickDragBox;

        input.onChange.Add(new EventDelegate(OnValueChange));
    }

    /// <summary>
    /// Each time the panel is shown, the send throttle is reset and pending voice lookups are
    /// dropped before the chat events are subscribed again.
    /// </summary>
    public void OnEnable()
    {
        cansent = true;
        dic.Clear();
        MiracleEventCenter.Instance.Register<MiracleUpdateChat>(UpdateChatMsg);
        MiracleEventCenter.Instance.Register<MiracleUpdateChatLab>(UpdateaVoiceLab);
    }

    public void OnDisable()
    {
        // Unregistering must mirror the registration in OnEnable; without it, the event centre
        // would call into a hidden panel.
        MiracleEventCenter.Instance.Unregister<MiracleUpdateChat>(UpdateChatMsg);
        MiracleEventCenter.Instance.Unregister<MiracleUpdateChatLab>(UpdateaVoiceLab);
        if (grid != null)
        {
            // Destroys every bubble and label under the grid, so the next opening rebuilds the
            // history from scratch.
            Singleton<ToolHelper>.Instance.DestroyTransChilds(grid.transform);
        }
    }

    private GameObject m_dragBox;

    public void OnClickDragBox(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        m_FriendChatManager.CloseAchieveTips(null);
    }

    /// <summary>
    /// Runs on every edit. For example, with limit 50, a 53-character paste is cut to its first 50
    /// characters, and the error tip shows only if more than 3 seconds have passed since the last
    /// one.
    /// </summary>
    public void OnValueChange()
    {
        if (input.value.Length > limit) {
            if (RealTime.time - lastTime > 3) {
                MiracleUIManager.Instance.OpenErrorTips(
                    Singleton<MiracleLanguageManager>.Instance.GetText(5218), true, false);
                lastTime = RealTime.time;
            }
            
            input.value = input.value.Substring (0, limit);
        }

        // Symbol removal and shielded-word masking run on every change, including right after a
        // truncation.
        Singleton<ToolHelper>.Instance.DeleteSymbol(input);
        input.value = Singleton<ToolHelper>.Instance.ShieldWordText(input.value,true);
    }


    /// <summary>
    /// 私聊消息回调
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    public void UpdateChatMsg(object o, MiracleUpdateChat evt)
    {
        // A message the hero sent to the friend now on screen counts as delivered: the emotion
        // board is hidden and the input is cleared and unfocused.
        if (evt.m_Chat.from == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {

            if (evt.m_Chat.to == m_FriendChatManager.m_id)
            {
                if (m_MsgBoard == null)
                {
                    m_MsgBoard = m_FriendChatManager.m_EmotionPanel.GetComponent<MiracleUIMsgBoard>();
                }
                m_MsgBoard.HideBoard(null);

                input.value = "";
                input.isSelected = false;
            }
        }
        else if(evt.m_Chat.to == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID && evt.m_Chat.from != m_FriendChatManager.m_id)
        {
            //判断和谁聊天
            m_FriendChatManager.UpdateFriendCellFlag(evt.m_Chat.from);
        }

        // Only chats that involve the hero are shown, and a sender on the blacklist stops the
        // method before the manager is asked to show the chat under the currently open friend id.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == evt.m_Chat.to ||
            Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == evt.m_Chat.from)
        {
            var bls = Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList;
            if (bls.Exists(s => s.roleId == evt.m_Chat.from))
            {
                DebugUtil.Log("msg in blackList");
                return;
            }
            m_FriendChatManager.ShowFriendRecentChatDetail(m_FriendChatManager.m_id, evt.m_Chat);
            
        }

    }

    /// <summary>
    /// 计算时间显示
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public ChatDate CalculateDate(uint time)
    {
        ChatDate state = ChatDate.ChatDate_None;
        if (Singleton<MiracleTime>.Instance.IsSameDay(time))
        {
            if (time - lastShowTime > 900 || lastShowTime == 0)
            {
                state = ChatDate.ChatDate_CurrentDay;
                lastShowTime = time;
            }
        }
        else
        {
            // For messages from other days, a label appears only when the day changes from the
            // last labelled message, and the full date is shown.
            if (!Singleton<ToolHelper>.Instance.isSameDay(time, lastShowTime))
            {
                state = ChatDate.ChatDate_SameDay;
                lastShowTime = time;
            }
        }
        return state;
    }

    /// <summary>
    /// Loads the time-label template before the first message; index and type are captured by the
    /// callback, so the bubble is built only after the load finishes.
    /// </summary>
    public void AddHeroSpeechInfos(Proto.FriendChat chat, ChatFromType type, int index)
    {
        if (null == labtemp)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UILabMsg",
                    MiracleEnumType.TargetType.UIAutoGenerate, typeof(GameObject),
                    (UnityEngine.Object asset) =>
                    {
                        labtemp = asset as GameObject;
                        SubAddHeroSpeechInfos(chat, type, index);
                    });
        }
        else
        {
            SubAddHeroSpeechInfos(chat,type,index);
        }
    }

    /// <summary>
    /// A None state adds nothing; SameDay uses the local date-time text and CurrentDay the hour
    /// text. The label goes into the grid before the bubble built by the caller.
    /// </summary>
    public void CalChatTime(Proto.FriendChat chat,ChatFromType type)
    {
        Init();
        GameObject go = null;
        var state = CalculateDate(chat.time);
        if (state != ChatDate.ChatDate_None)
        {
            string savetime = "";
            if (state == ChatDate.ChatDate_SameDay)
            {
                savetime = Singleton<ToolHelper>.Instance.ConverToLocalDateTime(chat.time);
            }
            else if (state == ChatDate.ChatDate_CurrentDay)
            {
                savetime = Singleton<ToolHelper>.Instance.ConverToLocalHourTime(chat.time);
            }

            if (!string.IsNullOrEmpty(savetime))
            {
                go = MiracleUISpawnPool.Instance.AddPrefeb(labtemp);
                go.transform.parent = grid.transform;
                go.transform.localScale = Vector3.one;

                UILabel label = go.GetComponent<UILabel>();
                label.pivot = UIWidget.Pivot.Center;
                label.text = savetime;
                label.width = 300;
            }
        }
    }

    public void SubAddHeroSpeechInfos(Proto.FriendChat chat, ChatFromType type, int index)
    {
        // charType 0 is text and 1 is voice; any other value adds nothing.
        if (chat.charType == 0)
        {
            TextMessage(chat, type, index);
        }
        else if (chat.charType == 1)
        {
            VoiceMessage(chat, type, index);
        }
    }

    /// <summary>
    /// Repositions the grid after each new child and then moves the vertical scroll bar to value 1,
    /// which keeps the view at that end of the list.
    /// </summary>
    public void HeroSpeeachCallBack(Proto.FriendChat chat)
    {
        grid.Reposition();
        if (null != m_ScrollView)
        {
            m_ScrollView.verticalScrollBar.value = 1;
        }
    }

    /// <summary>
    /// Writes the voice bytes to savepath plus the name, with no separator added, so the path's
    /// form depends on savepath. An empty name, or one that resolves outside the folder, returns
    /// null and writes nothing; FileMode.Create overwrites a file of the same name.
    /// </summary>
    public string SaveVoiceMsg(byte[] bytes, string voiceName)
    {
        string savePath = string.Format("{0}{1}", FileHelper.Instance.savepath, voiceName);
        if (string.IsNullOrEmpty(voiceName) || !IsInsideSaveFolder(FileHelper.Instance.savepath, savePath))
        {
            return null;
        }
        using (BinaryWriter writer = new BinaryWriter(new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite)))
        {
            writer.Write(bytes);
            writer.Flush();
            writer.Close();
        }
        return savePath;
    }

    /// <summary>
    /// Works out the folder by appending "_" before GetDirectoryName. "/data/voice/" gives
    /// "/data/voice", but "/data/voice" gives "/data". A path such as "/data/voice/../x" normalises
    /// to "/data/x", which lacks the "/data/voice/" prefix and is rejected, and the folder path
    /// itself fails the length test.
    /// </summary>
    private static bool IsInsideSaveFolder(string basePath, string path)
    {
        string baseDir = Path.GetDirectoryName(Path.GetFullPath((basePath ?? "") + "_"));
        string fullPath = Path.GetFullPath(path);
        // GetDirectoryName returns null for a root path, so a root base folder always yields
        // false.
        if (string.IsNullOrEmpty(baseDir))
        {
            return false;
        }
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
            !baseDir.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        return fullPath.StartsWith(baseDir, StringComparison.Ordinal) && fullPath.Length > baseDir.Length;
    }

    /// <summary>
    /// If either prefab is missing, the self prefab loads first and the friend prefab loads in its
    /// callback only if it is still null, so SubTextMessage runs once, after both are set.
    /// </summary>
    public void TextMessage(Proto.FriendChat chat, ChatFromType type, int index, bool isinsert = false)
    {
        if (null == ChatSelfCell || null == ChatFriendCell)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIFriendChatSelf",
                    MiracleEnumType.TargetType.UIAutoGenerate, typeof(GameObject),
                    (UnityEngine.Object asset) =>
                    {
                        ChatSelfCell = asset as GameObject;
                        if(null == ChatFriendCell)
                        {
                            MiracleResourceManager.Instance.LoadUIAssetBundle("UIFriendChatFriend",
                            MiracleEnumType.TargetType.UIAutoGenerate, typeof(GameObject),
                            (UnityEngine.Object asset1) =>
                            {
                                ChatFriendCell = asset1 as GameObject;
                                SubTextMessage(type,chat,ref index,isinsert);
                            });
                        }
                        else
                        {
                            SubTextMessage(type, chat, ref index,isinsert);
                        }
                    });
        }
        else
        {
            SubTextMessage(type, chat, ref index, isinsert);
        }
    }

    /// <summary>
    /// Builds one text bubble. The time label is added first so it sits before this message, then
    /// the sender decides the prefab and the head icon.
    /// </summary>
    public void SubTextMessage(ChatFromType type, Proto.FriendChat chat,ref int index,bool isinsert)
    {
        CalChatTime(chat,type);

        GameObject go = null;

        OccupationInfo occ = null;

        int headicon = 0;

        if (type == ChatFromType.ChatFromType_Self)
        {
            go = MiracleUISpawnPool.Instance.AddPrefeb(ChatSelfCell);
            occ = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            headicon = Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId;
        }
        else if (type == ChatFromType.ChatFromType_Friend)
        {
            Proto.FriendData friend = null;
            // In a friend bubble, the other party is chat.from unless the hero sent it, in which
            // case it is chat.to; a party missing from ListData leaves friend null and the icon at
            // 0.
            if (chat.from != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(chat.from))
                {
                    friend =
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[chat.from];

                    headicon = friend.headIcon;
                }
            }
            else
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(chat.to))
                {
                    friend =
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[chat.to];

                    headicon = friend.headIcon;
                }
            }

            if (friend != null)
            {
                occ = InfoMgr<OccupationInfo>.Instance.GetInfo((int) friend.occupation);
            }

            go = MiracleUISpawnPool.Instance.AddPrefeb(ChatFriendCell);
        }

        // Kept in the public cell field, which always holds the most recently built bubble.
        cell = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIFriendChatItem>(go);

        cell.SetChatFromType(type, (Proto.FriendChatType)chat.charType);
        go.transform.parent = grid.transform;
        go.transform.localScale = Vector3.one;
        go.name = index.ToString();
        
        cell.text = Singleton<ToolHelper>.Instance.ConvertByteToString(chat.content);

        cell.index = index;

        // Inserted bubbles go to the front of mlist, for history loaded above the existing
        // messages; live messages are appended.
        if (isinsert)
        {
            mlist.Insert(0, cell);
        }
        else
        {
            mlist.Add(cell);
        }

        if (occ != null)
        {
            cell.m_Icon.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(headicon);
        }
        else
        {
            // With no occupation found, a sender id of 1000 gets a fixed sprite. Any other sender
            // returns here, which skips the offset shift and the grid reposition for this bubble.
            if (chat.from == 1000)
            {
                cell.m_Icon.spriteName = "AssistantHeadShow";
            }
            else
            {
                return;
            }
        }

        // Nudges every child by 12 units, left for the hero's bubbles and right for the friend's,
        // away from the edge.
        if (type == ChatFromType.ChatFromType_Self)
        {
            for (int j = 0; j < go.transform.childCount; j++)
            {
                go.transform.GetChild(j).localPosition += new Vector3(-12, 0, 0);
            }
        }
        else if (type == ChatFromType.ChatFromType_Friend)
        {
            for (int j = 0; j < go.transform.childCount; j++)
            {
                go.transform.GetChild(j).localPosition += new Vector3(12, 0, 0);
            }
        }
        HeroSpeeachCallBack(chat);
    }

    /// <summary>
    /// Same two-stage lazy prefab load as TextMessage, using the voice prefabs.
    /// </summary>
    public void VoiceMessage(Proto.FriendChat chat, ChatFromType type, int index, bool isinsert = false)
    {
        if (null == ChatSelfVoice || null == ChatFriendVoice)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIFriendChatVoiceSelf",
                    MiracleEnumType.TargetType.UIAutoGenerate, typeof(GameObject),
                    (UnityEngine.Object asset) =>
                    {
                        ChatSelfVoice = asset as GameObject;
                        if(null == ChatFriendVoice)
                        {
                            MiracleResourceManager.Instance.LoadUIAssetBundle("UIFriendChatVoiceFriend",
                            MiracleEnumType.TargetType.UIAutoGenerate, typeof(GameObject),
                               (UnityEngine.Object asset1) =>
                               {
                                   ChatFriendVoice = asset1 as GameObject;
                                   SubVoiceMessage(type, chat, ref index, isinsert);
                               });
                        }
                        else
                        {
                            SubVoiceMessage(type, chat, ref index, isinsert);
                        }
                    });
        }
        else
        {
            SubVoiceMessage(type, chat, ref index, isinsert);
        }
    }

    /// <summary>
    /// Builds a voice bubble. The time label goes first, and for a friend's message the audio is
    /// saved to disk and chat saving is marked dirty before the bubble is filled.
    /// </summary>
    public void SubVoiceMessage(ChatFromType type, Proto.FriendChat chat, ref int index, bool isinsert)
    {
        CalChatTime(chat,type);
        GameObject go = null;
        int headicon = 0;
        if (type == ChatFromType.ChatFromType_Self)
        {
            go = MiracleUISpawnPool.Instance.AddPrefeb(ChatSelfVoice);
            headicon = Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId;
        }
        else if (type == ChatFromType.ChatFromType_Friend)
        {
            Proto.FriendData friend = null;
            if (chat.from != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(chat.from))
                {
                    friend =
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[chat.from];
                }
            }
            else
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(chat.to))
                {
                    friend =
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[chat.to];
                }
            }
            // A friend voice message from someone missing from ListData adds no bubble at all,
            // after any time label has already been placed.
            if (friend == null)
            {
                return;
            }
            headicon = friend.headIcon;
            go = MiracleUISpawnPool.Instance.AddPrefeb(ChatFriendVoice);
            SaveVoiceMsg(chat.content, Singleton<ToolHelper>.Instance.ConvertByteToString(chat.voiceName));

            Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Chat, true);
        }

        cell = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFriendChatItem>(go);
        cell.SetChatFromType(type, (Proto.FriendChatType) chat.charType);
        go.transform.parent = grid.transform;
        go.transform.localScale = Vector3.one;
        go.name = index.ToString();
        string voiceName = Singleton<ToolHelper>.Instance.ConvertByteToString(chat.voiceName);
        string voicetext = Singleton<ToolHelper>.Instance.ConvertByteToString(chat.text);
        // With no transcript yet, speech-to-text is requested and the bubble is stored under its
        // voice name, so a repeated name points to the newest bubble; UpdateaVoiceLab fills in the
        // text later.
        if (string.IsNullOrEmpty(voicetext))
        {
            chat.text = Singleton<ToolHelper>.Instance.ConvertStringToByte(Singleton<ToolHelper>.Instance.ShieldWordText(voicetext,true));
            Singleton<MiracleUISocialVoiceUtil>.Instance.SpeechStartReququest(chat);
            if (dic.ContainsKey(voiceName))
            {
                dic[voiceName] = cell;
            }
            else
            {
                dic.Add(voiceName, cell);
            }
        }
        if (null != cell.m_timeLab)
        {
            // Shows the duration followed by a single quote mark, for example "5'" when voiceTime
            // is 5.
            cell.m_timeLab.text = chat.voiceTime + "'";
        }
        // Uses the same savepath-plus-name composition as SaveVoiceMsg, so playback finds the file
        // written there.
        cell.Voice = string.Format("{0}{1}", FileHelper.Instance.savepath, voiceName);
        cell.text = voicetext;
        cell.index = index;
        if (isinsert)
        {
            mlist.Insert(0, cell);
        }
        else
        {
            mlist.Add(cell);
        }
        cell.m_Icon.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(headicon);
        HeroSpeeachCallBack(chat);
        // Playback starts from clicks on the bubble's back widget; PlayRecord reads the bubble as
        // that widget's parent.
        UIEventListener.Get(cell.back.gameObject).onClick = PlayRecord;
    }


    public void UpdateaVoiceLab(object o, MiracleUpdateChatLab chatLab)
    {
        // Results are ignored while the social UI is closed, and the pending entry in dic stays.
        if (!MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UISociality))
        {
            return;
        }
        if (chatLab.friend == true)
        {
            string str = Singleton<ToolHelper>.Instance.ConvertByteToString(chatLab.chat.voiceName);
            // The transcript updates the bubble and the chat record, marks chat saving dirty, and
            // removes the entry, so each pending bubble is filled once.
            if (dic.ContainsKey(str))
            {
                MiracleUIFriendChatItem m_Item = dic[str];
                m_Item.text = chatLab.msg;
                chatLab.chat.text = Singleton<ToolHelper>.Instance.ConvertStringToByte(chatLab.msg);
                Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Chat, true);
                dic.Remove(str);
            }
        }
    }

    /// <summary>
    /// The back widget clicked last; StopAnim uses it to find the bubble whose playback finished.
    /// </summary>
    GameObject curgo;
    /// <summary>
    /// Stops every bubble's animation first, so only one shows as playing. It then plays this one
    /// and asks the voice utility to play its file, with StopAnim as the completion callback.
    /// </summary>
    public void PlayRecord(GameObject go)
    {
        ResetVoiceAnim();
        MiracleUIFriendChatItem item = go.transform.parent.GetComponent<MiracleUIFriendChatItem>();
        item.PlayAnim();
        curgo = go;
        Singleton<MiracleUISocialVoiceUtil>.Instance.RecordStartPlayRequest(item.Voice, StopAnim);
    }

    public void StopAnim()
    {
        if (null != curgo)
        {
            
            MiracleUIFriendChatItem item = curgo.transform.parent.GetComponent<MiracleUIFriendChatItem>();
            item.StopAnim();
        }
    }

    /// <summary>
    /// Only bubbles that have a voice animation are stopped, so text bubbles in mlist are skipped.
    /// </summary>
    public void ResetVoiceAnim()
    {
        if(mlist.Count > 0)
        {
            for (int i = 0; i < mlist.Count; i++)
            {
                if (null != mlist[i].Voice_Anim)
                {
                    mlist[i].StopAnim();
                }
            }
        }
    }

    /// <summary>
    /// For each collected emotion id, replaces every occurrence of its display text with its
    /// regular form. An id missing from the emotion table makes the indexer throw
    /// KeyNotFoundException before emid is cleared.
    /// </summary>
    public string ReplaceEmotionValue(string text)
    {
        Dictionary<int, EmotionInfo> emeoDic = InfoMgr<EmotionInfo>.Instance.InfoDic;
        for (int i = 0; i < emid.Count; i++)
        {
            if (text.IndexOf(emeoDic[emid[i]].showtex) != -1)
	        {
                text = text.Replace(emeoDic[emid[i]].showtex, emeoDic[emid[i]].regular);
	        }
        }

        emid.Clear();
        return text;
    }
    
    public void ResetSendIterval()
    {
        cansent = true;
    }

    public void CloseItemBox()
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// 点击发送
    /// </summary>
    /// <param name="go"></param>
    public void OnSendBtnClick(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(375).constdata))
        {
            MiracleUIManager.Instance.OpenErrorTips(
            Singleton<MiracleLanguageManager>.Instance.GetText(5970, InfoMgr<ConstData>.Instance.GetInfo(375).constdata), true, false);
            return;
        }
        CloseItemBox();

        if (!cansent)
        {
            return;
        }
        cansent = false;
        Invoke("ResetSendIterval", 0.5f);
        string smsg = input.value;
        smsg = Singleton<ToolHelper>.Instance.ShieldWordText(smsg, true);
        smsg = ReplaceEmotionValue(smsg);
        bool result = Singleton<ToolHelper>.Instance.CalMatchEPCount(smsg, 1);
        if (result)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5073), true, false);
            return;
        }
        // The payload appended after the text has the shape Split1 + items joined by Split2 +
        // Split3 + pets joined by Split4 + Split3 + mounts joined by Split5 + Split3 +
        // achievements joined by Split6; empty sections leave only their separators.
        smsg = Singleton<ToolHelper>.Instance.ReplaceName(smsg, equipid, petid);
        StringBuilder sb = new StringBuilder();
        MatchCollection eqmat = Regex.Matches(smsg, Singleton<ToolHelper>.Instance.pattern_euqip);
        sb.Append(Singleton<ToolHelper>.Instance.Split1);
        if (eqmat.Count > 0)
        {
            List<MiracleItemInfo> equiplist = new List<MiracleItemInfo>();
            // Searches equipped items from every occupation slot dictionary plus the bag, so a
            // link can refer to an item that is worn or carried.
            var eqdic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic;

            var bagdic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic;
            List<Dictionary<uint, MiracleItemInfo>> templist = new List<Dictionary<uint, MiracleItemInfo>>(eqdic.Values);
            for (int i = 0; i < templist.Count; i++)
            {
                equiplist.AddRange(templist[i].Values);
            }
            equiplist.AddRange(bagdic.Values);
            foreach (var item in eqmat)
            {
                // The id is the match with its first and last characters dropped; for example, a
                // five-character match with 123 between the delimiters gives 123. A non-numeric
                // middle makes ulong.Parse throw.
                ulong id = ulong.Parse(((Match)item).Value.Substring(1, ((Match)item).Value.Length - 2));
                MiracleItemInfo t = equiplist.Find(info => info.itemId == id);
                if (t != null)
                {
                    // Swaps the item id for its infoId only inside the match.
                    smsg = smsg.Replace(((Match)item).Value, ((Match)item).Value.Replace(id.ToString(), t.infoId.ToString()));
                    sb.Append(t.ToString());
                    sb.Append(Singleton<ToolHelper>.Instance.Split2);
                }
            }
            // Removes the separator appended after the last item, so the list has separators only
            // between entries.
            if (sb.ToString().IndexOf(Singleton<ToolHelper>.Instance.Split2) != -1)
            {
                sb.Remove(sb.Length - Singleton<ToolHelper>.Instance.Split2.Length, Singleton<ToolHelper>.Instance.Split2.Length);
            }
        }
        sb.Append(Singleton<ToolHelper>.Instance.Split3);
        MatchCollection petmat = Regex.Matches(smsg, Singleton<ToolHelper>.Instance.pattern_pet);
        if (petmat.Count > 0)
        {
            foreach (var item in petmat)
            {
                // The id is read from the fifth character up to the last one, and index from the
                // second character up to the last one; the pet is looked up by infoId.
                uint id = uint.Parse(((Match)item).Value.Substring(4, ((Match)item).Value.Length - 5));
                uint index = uint.Parse(((Match)item).Value.Substring(1, ((Match)item).Value.Length - 2));
                Proto.PetData st = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Find(info =>
                {
                    return info.infoId == id;
                });
                if (st != null)
                {
                    smsg = smsg.Replace(index.ToString(), st.infoId.ToString());
                    sb.Append(Singleton<ToolHelper>.Instance.PetDataTostring(st));
                    sb.Append(Singleton<ToolHelper>.Instance.Split4);
                }
            }
            if (sb.ToString().IndexOf(Singleton<ToolHelper>.Instance.Split4) != -1)
            {
                sb.Remove(sb.Length - Singleton<ToolHelper>.Instance.Split4.Length, Singleton<ToolHelper>.Instance.Split4.Length);
            }
        }
        sb.Append(Singleton<ToolHelper>.Instance.Split3);
        MatchCollection mathorse = Regex.Matches(smsg, Singleton<ToolHelper>.Instance.pattern_horse);
        if (mathorse.Count > 0)
        {
            foreach (var item in mathorse)
            {
                uint id = uint.Parse(((Match)item).Value.Substring(1, ((Match)item).Value.Length - 2));
                var horse = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Find(info => info.id == id);
                if (horse != null)
                {
                    // A matched mount is rewritten in the text as its infoId between angle
                    // brackets, and its full string goes into the payload.
                    StringJoinner horseindex = new StringJoinner();
                    horseindex += "<";
                    horseindex += horse.infoId.ToString();
                    horseindex += ">";
                    smsg = smsg.Replace(((Match)item).Value, (string)horseindex);
                    sb.Append(horse.ToString());
                    sb.Append(Singleton<ToolHelper>.Instance.Split5);
                }
            }
            if (sb.ToString().IndexOf(Singleton<ToolHelper>.Instance.Split5) != -1)
            {
                sb.Remove(sb.Length - Singleton<ToolHelper>.Instance.Split5.Length, Singleton<ToolHelper>.Instance.Split5.Length);
            }
        }
        sb.Append(Singleton<ToolHelper>.Instance.Split3);
        MatchCollection matachieve = Regex.Matches(smsg, Singleton<ToolHelper>.Instance.pattern_achieve);
        if (matachieve.Count > 0)
        {
            foreach (var item in matachieve)
            {
                uint id = uint.Parse(((Match)item).Value.Substring(1, ((Match)item).Value.Length - 2));
                var achieve = Singleton<MiracleTradeData>.Instance.achieveList.Find(info => info.id == id);
                if (achieve != null)
                {
                    // A matched achievement is rewritten as its id between tildes, and that same
                    // tilde form is added to the payload.
                    StringJoinner achieveindex = new StringJoinner();
                    achieveindex += "~";
                    achieveindex += achieve.id.ToString();
                    achieveindex += "~";
                    smsg = smsg.Replace(((Match)item).Value, (string)achieveindex);
                    sb.Append(achieveindex.ToString());
                    sb.Append(Singleton<ToolHelper>.Instance.Split6);
                }
            }
            if (sb.ToString().IndexOf(Singleton<ToolHelper>.Instance.Split6) != -1)
            {
                sb.Remove(sb.Length - Singleton<ToolHelper>.Instance.Split6.Length, Singleton<ToolHelper>.Instance.Split6.Length);
            }
        }
        // Sends only non-empty text, and only to a chosen target other than the hero, where id 0
        // means none. The message is the UTF-8 bytes of the text followed by the payload, marked
        // as charType 0, text.
        if (!string.IsNullOrEmpty(smsg) &&
            m_FriendChatManager.m_id != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID &&
            m_FriendChatManager.m_id != 0)
        {
            Proto.FriendChat chat = new Proto.FriendChat();
            chat.to = m_FriendChatManager.m_id;
            chat.charType = 0;
            chat.content = Encoding.UTF8.GetBytes(smsg + sb);
            SendChatMsg(chat);
        }

        // The collected link ids and the trade-data horse and achievement lists are cleared after
        // each attempt that reaches this point, whether or not it sent.
        equipid.Clear();
        petid.Clear();
        Singleton<MiracleTradeData>.Instance.horseList.Clear();
        Singleton<MiracleTradeData>.Instance.achieveList.Clear();
    }

    /// <summary>
    /// 发送聊天数据
    /// </summary>
    /// <param name="chat">发送数据</param>
    public void SendChatMsg(Proto.FriendChat chat)
    {
        Proto.CmdFriendChatReq req = new Proto.CmdFriendChatReq();
        req.chat = chat;
        byte[] data = Message<FriendChatReqMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public MiracleUIFriendChatItem cell;

    /// <summary>
    /// Hides the panel by moving it off screen instead of disabling it, so OnDisable does not run:
    /// event subscriptions and grid contents stay in place.
    /// </summary>
    public void MoveOut()
    {
        transform.localPosition = new Vector3(0, -1500, 0);
    }

    public void MoveIn()
    {
        transform.localPosition = Vector3.zero;
    }
}
