/*
 * Keeps the client's chat history in per-channel lists, each trimmed to maxCount by dropping its
 * oldest entries whenever it is read or assigned. The combined list also deletes the saved voice
 * file of each voice message it drops. ParseChatFiled turns protocol chat fields into display
 * strings through the info tables and the language manager. ClearMsg empties the histories and
 * resets the channel flags, the chat panel and the chat button. FindPos stores a target map, line
 * and point, then walks there or starts a scene switch or line change; the target stays stored so
 * ChangeMapOkTimeToGo can finish the trip on a later call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class MiracleChatManager : Singleton<MiracleChatManager>
{
    /// <summary>
    /// Channel selection flags; ClearMsg sets all four back to true.
    /// </summary>
    public bool wordselect = true;
    public bool teamselect = true;
    public bool allianceselect = true;
    public bool systemselect = true;
    /// <summary>
    /// Colour prefixes in NGUI's [RRGGBB] markup, closed with [-] in the same way as the item names
    /// built in ParseChatFiled.
    /// </summary>
    public string NameColor = "[DBCEB4]";
    public string SysColor = "[AF3339]";
    public string NoticeColor = "[AE37FA]";
    public string MsgColor = "[E5C997]";
    public string WorldColor = "[11BA74]";
    public string TeamColor = "[43B4F5]";
    public string GuildColor = "[F3C13C]";
    public string CrossColor = "[FFD700]";

    public ChatEditBar chatEditBar = null;
    public MiracleEnumType.ChatState m_chatType = MiracleEnumType.ChatState.Chat_World;
    public MiracleEnumType.ChatState m_changeType = MiracleEnumType.ChatState.Chat_Null;
    /// <summary>
    /// ClearMsg sets this flag and the three "New" flags below back to false.
    /// </summary>
    public bool messageselect = false;
    public bool allianceNew = false;
    public bool teamNew = false;
    public bool crossRealmNew = false;
    private bool isChatOpen = false;
    public bool IsChatOpen
    {
        get { return isChatOpen; }
        set { isChatOpen = value; }
    }
    /// <summary>
    /// Combined history. It is created on first use, and AddAllChatMessage also creates it, so it
    /// is never null once touched.
    /// </summary>
    private List<MiracleMessage> allChatMsg = null;
    public List<MiracleMessage> AllChatMsg
    {
        get
        {
            if (allChatMsg == null)
            {
                allChatMsg = new List<MiracleMessage>();
            }
            // The oldest Count - maxCount entries sit at the front. Each voice file among them is
            // deleted before RemoveRange drops them, e.g. 103 entries with maxCount 100 deletes
            // files for indices 0 to 2 and removes those three entries.
            if (allChatMsg.Count > maxCount)
            {
                for (int i = 0; i < allChatMsg.Count - maxCount; i++)
                {
                    if (allChatMsg[i].isvoice)
                    {
                        // Only the first field holds the voice name. GetVoiceFilePath returns null
                        // for a name it rejects, and that file is skipped.
                        string name = Singleton<ToolHelper>.Instance.ConvertByteToString(allChatMsg[i].fileds[0].voice.voiceName);
                        string path = GetVoiceFilePath(name);
                        if (path != null && File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                }
                allChatMsg.RemoveRange(0, allChatMsg.Count - maxCount);
            }
            return allChatMsg;
        }
        set
        {
            // The caller's list is trimmed in place and then kept by reference, so it and this
            // property share one list afterwards.
            if (value.Count > maxCount)
            {
                for (int i = 0; i < value.Count - maxCount; i++)
                {
                    if (value[i].isvoice)
                    {
                        string name = Singleton<ToolHelper>.Instance.ConvertByteToString(value[i].fileds[0].voice.voiceName);
                        string path = GetVoiceFilePath(name);
                        if (path != null && File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                }
                value.RemoveRange(0, value.Count - maxCount);
            }
            allChatMsg = value;
        }
    }



    /// <summary>
    /// Returns null for an empty name, "." or "..", or any name containing a slash, a backslash or
    /// an invalid file-name character, so only a plain file name is appended to savepath_voice. No
    /// separator is inserted between the two.
    /// </summary>
    private static string GetVoiceFilePath(string name)
    {
        if (string.IsNullOrEmpty(name) || name == "." || name == ".."
            || name.IndexOf('/') >= 0 || name.IndexOf('\\') >= 0
            || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            return null;
        }
        return string.Format("{0}{1}", FileHelper.Instance.savepath_voice, name);
    }

    /// <summary>
    /// Trims before adding, so right after an add the list can hold maxCount + 1 entries until the
    /// next trim through AllChatMsg.
    /// </summary>
    public void AddAllChatMessage(MiracleMessage msg)
    {
        if (allChatMsg == null)
        {
            allChatMsg = new List<MiracleMessage>();
        }
        if (allChatMsg.Count > maxCount)
        {
            for (int i = 0; i < allChatMsg.Count - maxCount; i++)
            {
                if (allChatMsg[i].isvoice)
                {
                    string name = Singleton<ToolHelper>.Instance.ConvertByteToString(allChatMsg[i].fileds[0].voice.voiceName);
                    string path = GetVoiceFilePath(name);
                    if (path != null && File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
            allChatMsg.RemoveRange(0, allChatMsg.Count - maxCount);
        }
        // While the UIKunDum panel exists and is active, only guild and system messages are kept.
        // Otherwise a message is kept only when isShowInarea is set, and any other message is
        // silently dropped.
        MiracleKDPanel ui_kd = MiracleUIManager.Instance.GetUIRoot<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum);
        if(ui_kd!=null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKunDum))
        {
            if(msg.chatType == MiracleEnumType.ChatState.Chat_Guild 
                || msg.chatType == MiracleEnumType.ChatState.Chat_Sys
                )
                allChatMsg.Add(msg);
        }
        else
        {
            if (msg.isShowInarea)
                allChatMsg.Add(msg);
        }
    }
    /// <summary>
    /// Cap shared by every trimmed list and read on each access, so a new value takes effect at the
    /// next read or assignment. PrivateChatMsg ignores it.
    /// </summary>
    public int maxCount = 100;
    private List<MiracleMessage> crossRealmMsg = null;
    public List<MiracleMessage> CrossRealmMsg
    {
        get
        {
            if (crossRealmMsg == null)
            {
                crossRealmMsg = new List<MiracleMessage>();
            }
            // Unlike the combined list, this trim deletes no voice files.
            if (crossRealmMsg.Count > maxCount)
            {
                crossRealmMsg.RemoveRange(0, crossRealmMsg.Count - maxCount);
            }
            return crossRealmMsg;
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            crossRealmMsg = value;
        }
    }


    private List<MiracleMessage> gmChatMsg = null;
    public List<MiracleMessage> GmChatMsg
    {
        get
        {
            if (gmChatMsg == null)
            {
                gmChatMsg = new List<MiracleMessage>();
            }
            if (gmChatMsg.Count > maxCount)
            {
                gmChatMsg.RemoveRange(0, gmChatMsg.Count - maxCount);
            }
            return gmChatMsg;
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            gmChatMsg = value;
        }
    }
    /// <summary>
    /// Lazily created and never capped. It is also not among the lists ClearMsg empties.
    /// </summary>
    private List<MiracleMessage> privateChatMsg = null;
    public List<MiracleMessage> PrivateChatMsg
    {
        get
        {
            if (privateChatMsg == null)
            {
                privateChatMsg = new List<MiracleMessage>();
            }
            return privateChatMsg;
        }
        private set
        {
            privateChatMsg = value;
        }
    }
    private List<MiracleMessage> teamChatMsg = null;
    public List<MiracleMessage> TeamChatMsg
    {
        get
        {
            if (teamChatMsg == null)
            {
                teamChatMsg = new List<MiracleMessage>();
            }
            if (teamChatMsg.Count > maxCount)
            {
                teamChatMsg.RemoveRange(0, teamChatMsg.Count - maxCount);
            }
            return teamChatMsg;
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            teamChatMsg = value;
        }
    }
    /// <summary>
    /// Reads through the property, so the list is created and trimmed first. Returns the newest
    /// entry, or null when the list is empty. The getters below follow the same pattern.
    /// </summary>
    public MiracleMessage GetGMLastChatMsg()
    {
        if (GmChatMsg.Count > 0)
        {
            return GmChatMsg[GmChatMsg.Count - 1];
        }
        else
        {
            return null;
        }
    }
    public MiracleMessage GetTeamLastChatMsg()
    {
        if (TeamChatMsg.Count > 0)
        {
            return TeamChatMsg[TeamChatMsg.Count - 1];
        }
        else
        {
            return null;
        }
    }
    public MiracleMessage GetPrivateLastChatMsg()
    {
        if (PrivateChatMsg.Count > 0)
        {
            return PrivateChatMsg[PrivateChatMsg.Count - 1];
        }
        else
        {
            return null;
        }
    }
    public MiracleMessage GetWorldLastChatMsg()
    {
        if (WorldChatmsg.Count > 0)
        {
            return WorldChatmsg[WorldChatmsg.Count - 1];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Also returns the newest entry despite the name, or null when the notice list is empty.
    /// </summary>
    public MiracleMessage GetNoticeChatMsg()
    {
        if (NoticeChatMsg.Count > 0)
        {
            return NoticeChatMsg[NoticeChatMsg.Count - 1];
        }
        else
        {
            return null;
        }
    }
    public MiracleMessage GetGuildChatMsg()
    {
        if (GuildChatMsg.Count > 0)
        {
            return GuildChatMsg[GuildChatMsg.Count - 1];
        }
        else
        {
            return null;
        }
    }
    private List<MiracleMessage> worldChatmsg = null;
    public List<MiracleMessage> WorldChatmsg
    {
        get
        {
            if (worldChatmsg == null)
            {
                worldChatmsg = new List<MiracleMessage>();
            }
            if (worldChatmsg.Count > maxCount)
            {
                worldChatmsg.RemoveRange(0, worldChatmsg.Count - maxCount);
            }
            return worldChatmsg;
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            worldChatmsg = value;
        }
    }
    private List<MiracleMessage> guildChatmsg = null;
    public List<MiracleMessage> GuildChatMsg
    {
        get
        {
            if (guildChatmsg == null)
            {
                guildChatmsg = new List<MiracleMessage>();
            }
            if (guildChatmsg.Count > maxCount)
            {
                guildChatmsg.RemoveRange(0, guildChatmsg.Count - maxCount);
            }
            return guildChatmsg;
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            guildChatmsg = value;
        }
    }
    private List<MiracleMessage> noticeChatmsg = null;
    public List<MiracleMessage> NoticeChatMsg
    {
        get
        {
            if (noticeChatmsg == null)
            {
                noticeChatmsg = new List<MiracleMessage>();
            }
            if (noticeChatmsg.Count > maxCount)
            {
                noticeChatmsg.RemoveRange(0, noticeChatmsg.Count - maxCount);
            }
            return noticeChatmsg;
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            noticeChatmsg = value;
        }
    }

    /// <summary>
    /// Fills one output slot per input field, in order. Each slot is decided by the first non-null
    /// member in this fixed check order. A field that matches no branch, or an item or instance map
    /// missing from its table, leaves null in that slot.
    /// </summary>
    public object[] ParseChatFiled(List<Proto.ChatField> list)
    {
        object[] result = new object[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].@string != null)
            {
                result[i] = Singleton<ToolHelper>.Instance.ConvertByteToString(list[i].@string.str);
            }
            else if (list[i].num != null)
            {
                // Numbers are passed on as their decimal text.
                result[i] = list[i].num.num.ToString();
            }
            else if (list[i].msg != null)
            {
                // The message id is resolved to localized text with no format arguments.
                string text = Singleton<MiracleLanguageManager>.Instance.GetText(list[i].msg.msgId,new object[]{});
                result[i] = text;
            }
            else if (list[i].pos != null)
            {
                // Only mapId is read from the position field, and the slot gets that map's
                // localized name.
                MapInfo info = InfoMgr<MapInfo>.Instance.GetInfo(list[i].pos.mapId);
                result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameKey);
            }
            else if (list[i].roleName != null)
            {
                result[i] = Singleton<ToolHelper>.Instance.ConvertByteToString(list[i].roleName.name);
            }
            else if (list[i].item != null)
            {
                var item = InfoMgr<ItemInfo>.Instance.GetInfo(list[i].item.infoId);
                if (item != null)
                {
                    // The item name is wrapped in the hex colour tag for the item's colour and
                    // closed with [-], so the colour does not spill into the following text.
                    result[i] = Singleton<ToolHelper>.Instance.GetHexColor(item.color) + Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID) + "[-]";
                }
            }
            else if(list[i].monsterName != null)
            {
                var monster = InfoMgr<MonsterInfo>.Instance.GetInfo((int)list[i].monsterName.mInfoId);
                result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(monster.nameLanID);
            }
            else if(list[i].npcName != null)
            {
                var npc = InfoMgr<NpcInfo>.Instance.GetInfo(list[i].npcName.npcInfoId);
                result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(npc.nameLanID);
            }
            else if(list[i].petcolorname != null)
            {
				// Pet colour names use consecutive language ids offset from 6037 by the colour
				// value, e.g. colour 2 reads text 6039.
				result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(6037 + (int)list[i].petcolorname.color);
			}            
			else if(list[i].petName != null)
            {
                var pet = InfoMgr<PetInfo>.Instance.GetInfo((int)list[i].petName.petInfoId);
                result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(pet.nameId);
            }
			else if(list[i].horseName != null)
            {
                var info = InfoMgr<HorseInfo>.Instance.GetInfo((int)list[i].horseName.horseInfoId);
                result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
            }
            else if (list[i].spiritName != null)
            {
                var info = InfoMgr<SpiritInfo>.Instance.GetInfo((int)list[i].spiritName.spiritInfoId);
                result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
            }
            else if(list[i].timeLength != null)
            {
                result[i] = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(list[i].timeLength.time);
            }
            else if(list[i].seekHelp != null)
            {
                // The raw seekHelp object is stored rather than a string, so consumers must handle
                // a non-string entry in the result.
                result[i] = list[i].seekHelp;
            }
            else if(list[i].wingname != null)
            {
                WingInfo info = InfoMgr<WingInfo>.Instance.GetInfo((int)list[i].wingname.wingid);
                result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(info.wingname);
            }
            else if(list[i].instancename != null)
            {
                // Instance names are looked up in the BigMapInfo table by the field's map id.
                var instancemapinfo = InfoMgr<BigMapInfo>.Instance.GetInfo((int)list[i].instancename.mapid);
                if (instancemapinfo != null)
                {
                    result[i] = Singleton<MiracleLanguageManager>.Instance.GetText(instancemapinfo.nameLanID);
                }
            }
        }
        return result;
    }

    //清理聊天信息
    public void ClearMsg()
    {
        // Must run before AllChatMsg is cleared, because the voice file names are read from the
        // messages still in the list.
        SaveVoiceMsg();
        // Each list is cleared through its property, which creates it first when it is null.
        AllChatMsg.Clear();
        WorldChatmsg.Clear();
        TeamChatMsg.Clear();
        GuildChatMsg.Clear();
        NoticeChatMsg.Clear();
        GmChatMsg.Clear();
        CrossRealmMsg.Clear();
        wordselect = true;
        teamselect = true;
        allianceselect = true;
        systemselect = true;
        messageselect = false;
        allianceNew = false;
        teamNew = false;
        crossRealmNew = false;
        // The panel and button singletons may not exist yet, so each is cleared only when present.
        if (null != MiracleChatPanel.Instance)
           MiracleChatPanel.Instance.Clear();
        if (null != MiracleChatButton.Instance)
            MiracleChatButton.Instance.Clear();
    }
    /// <summary>
    /// Despite the name, deletes the saved voice file of every voice message in the combined list
    /// and leaves the list itself untouched. Reading AllChatMsg first trims it, which also deletes
    /// the files of any overflow entries.
    /// </summary>
    public void SaveVoiceMsg()
    {
        for (int i = 0; i < AllChatMsg.Count; i++)
        {
            if (AllChatMsg[i].isvoice)
            {
                string path = GetVoiceFilePath(Singleton<ToolHelper>.Instance.ConvertByteToString(AllChatMsg[i].fileds[0].voice.voiceName));
                if (path != null && File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }
    }
    /// <summary>
    /// Deletes the whole voice directory recursively, including files no message refers to.
    /// </summary>
    public void ClearVoiceFile()
    {
        if (Directory.Exists(FileHelper.Instance.savepath_voice))
        {
            Directory.Delete(FileHelper.Instance.savepath_voice, true);
        }
    }
    /// <summary>
    /// Returns a scale whose Y is the 1280x720 reference aspect divided by the screen aspect, e.g.
    /// a 1920x1080 screen gives 1.0 and a 2400x1080 screen gives 1.778 / 2.222 = 0.8.
    /// </summary>
    public Vector3 GetVector()
    {
        int bgWidth = 1280;
        int bgHeight = 720;
        float standradRatio = (float)bgWidth / bgHeight;
        float targetRatio = (float)Screen.width / Screen.height;

        float newheight;
        newheight = standradRatio / targetRatio;
        Vector3 v = new Vector3(1, newheight, 1);
        return v;
    }
    // 跳转到目标地点
    public void ChangeMapOkTimeToGo()
    {
        // Does nothing unless FindPos has left a pending target.
        if (targetmapInfo == null)
            return;
        // The player is already on the target map and line, so they walk to the stored point. Its
        // x and y become world X and Z with height 0.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.line == targetline && targetmapInfo.ID == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
        {
            Vector3 pos = new Vector3(posx, 0, posy);
            MiraclePlayerMoveController controller = MiracleGameManager.Instance.MainPlayerMoveController;
            // The controller is enabled here only in joystick mode.
            if(MiracleGameManager.Instance.IsUseJoyStick)
                controller.enabled = true;
            controller.FindTargetPos(pos,false,false);
            // Clearing the target makes later calls return early until FindPos sets a new one.
            posx = 0;
            posy = 0;
            targetline = 0;
            targetmapInfo = null;
        }
        else
        {
            // A map switch takes priority over a line change. The target stays stored so a later
            // call can continue the trip.
            if (targetmapInfo.ID != Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
            {
                MiracleGameManager.Instance.SwitchScenes((UInt32)targetmapInfo.ID);
            }
            else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.line != targetline)
            {
                ChangeLine();
            }
        }
    }
    /// <summary>
    /// Pending travel target, written by FindPos and cleared once the player walks toward it.
    /// </summary>
    private float posx = 0.0f;
    private float posy = 0.0f;
    private int targetline = 0;
    private BigMapInfo targetmapInfo = null;
    /// <summary>
    /// Stores the target, then makes the same three-way choice as ChangeMapOkTimeToGo: walk now,
    /// switch scenes, or change line. mapInfo must not be null because its ID is read at once.
    /// </summary>
    public void FindPos(BigMapInfo mapInfo, int line, float x, float y)
    {
        posx = x;
        posy = y;
        targetline = line;
        targetmapInfo = mapInfo;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.line == targetline && targetmapInfo.ID == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
        {
            ChangeMapOkTimeToGo();
        }
        else
        {
            if (mapInfo.ID != Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
            {
                MiracleGameManager.Instance.SwitchScenes((UInt32)mapInfo.ID);
            }
            else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.line != targetline)
            {
                ChangeLine();
            }
        }
    }

    /// <summary>
    /// Sends a line-change request for the stored targetline, so FindPos must have set it first.
    /// </summary>
    public void ChangeLine()
    {
        Proto.CmdMapChangeLineReq req = new Proto.CmdMapChangeLineReq();
        req.line = targetline;
        byte[] bytes = Message<MapChangeLineMesssage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(bytes, true);
    }
}


/// <summary>
/// One chat entry, shared by the channel lists above.
/// </summary>
public class MiracleMessage
{
    public ulong srcroleid;
    public string srcrolename;
    public ulong dstroleid;
    public string desrolename;
    public string message;
    public int msgId;
    public string icon;
    public uint time;
    public string downStr;
    public string RoleInServerName = "";
    public bool isShowInarea = false;
    public bool isvoice = false;
    public MiracleEnumType.ChatState chatType;
    public List<Proto.ChatField> fileds = new List<Proto.ChatField>();
    public bool isnotice = false;
    public string guildName;
    public uint vipLevel;
    public uint srcRoleVip = 0;
    public uint dstRoleVip = 0;
    public bool ShowVip = false;
    public int headIconId;

    /// <summary>
    /// Fills this instance and returns it for chaining. The time is taken from the current server
    /// time. msgId, downStr, guildName and the VIP levels are left as they were.
    /// </summary>
    public MiracleMessage Data2MiracleMessage(MiracleEnumType.ChatState type, UInt64 srcid, string srcrolename, UInt64 dstroleid, string desrolename, string msg, List<Proto.ChatField> files, bool isshowinarea, uint occupation = 0, uint headIconId = 0, bool isnotice = false)
    {
        this.srcroleid = srcid;
        this.srcrolename = srcrolename;
        this.dstroleid = dstroleid;
        this.desrolename = desrolename;
        this.message = msg;
        // The list is stored by reference and may be null, replacing the default empty list.
        this.fileds = files;
        this.headIconId = (int)headIconId;
        // The occupation only decides whether a head icon is used. The icon itself comes from
        // headIconId, with "AssistantHeadShow" used when the occupation is unknown or headIconId
        // is 0.
        OccupationInfo oinfo = InfoMgr<OccupationInfo>.Instance.GetInfo((int)occupation);
        if (oinfo == null)
        {
            this.icon = "AssistantHeadShow";
        }
        else
        {
            if(headIconId!=0)
                this.icon = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID((int)headIconId);
            else
                this.icon = "AssistantHeadShow";
        }
        this.time = Singleton<MiracleTime>.Instance.CurServerTime;
        this.isShowInarea = isshowinarea;
        // A message counts as voice only when its first field carries voice data. A null or empty
        // field list gives false.
        this.isvoice = (this.fileds != null && this.fileds.Count > 0) ? this.fileds[0].voice != null : false;
        this.isnotice = isnotice;
        this.chatType = type;
        this.ShowVip = false;

        return this;
    }

    public void SetRoleGuildName(string guildName)
    {
        this.guildName = guildName;
    }

    public void SetRoleInServerName(string serverName)
    {
        this.RoleInServerName = serverName;
    }

    /// <summary>
    /// The notification overload and the plain value overload set vipLevel. The single-chat
    /// response overload sets the source and destination levels separately.
    /// </summary>
    public void SetVip(Proto.CmdChatNtf ntf)
    {
        this.vipLevel = ntf.roleVip;
    }
    public void SetVip(Proto.CmdChatSingleRes res)
    {
        this.srcRoleVip = res.srcRoleVip;
        this.dstRoleVip = res.dstRoleVip;
    }
    public void SetVip(uint vip)
    {
        this.vipLevel = vip;
    }
}
