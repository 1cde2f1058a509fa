/*
 * Wraps the YunVa voice SDK for recording, sending, playing back and transcribing voice messages.
 * YunVa_Init must succeed before YunVa_Login does anything. Clear resets both flags so the next
 * init runs again. A recording finishes through YunVa_RecordStop and the StopRecordResponse
 * callback. That callback either discards the file or reads it and sends it, as a friend chat or a
 * channel chat depending on which UI is open. Transcription results are filtered for shielded
 * words and published as MiracleUpdateChatLab events. Playback toggles between playing and
 * stopped, and mutes game music and sound while a clip plays.
 */
using Proto;
using System;
using System.IO;
using UnityEngine;
using YunvaIM;

public class MiracleUISocialVoiceUtil : Singleton<MiracleUISocialVoiceUtil>
{
    /// <summary>
    /// 云蛙sdk
    /// </summary>
    public bool initYunVaSdk = false;
    public bool loginYunVaSdk = false;
    uint appid = 0; // YunVa app id

    bool isCancel = false;

    /// <summary>
    /// Target id for friend voice chats. SendVoiceMsg puts this value in the chat's to field.
    /// </summary>
    public ulong choiceId = 0;

    public bool isPlayingVoice = false;

    public void YunVa_Init(bool login = false)
    {
        if (initYunVaSdk)
        {
            return;
        }
        // A return code of 0 is treated as success; anything else shows an error tip and leaves
        // initYunVaSdk false, so a later call retries.
        int ret = YunVaImSDK.instance.YunVa_Init(0, appid, Application.persistentDataPath, false, true);
        if (ret == 0)
        {
            initYunVaSdk = true;
            YunVaImSDK.instance.SpeechSetLanguage(YunvaIM.Yvimspeech_language.im_speech_zn, YunvaIM.yvimspeech_outlanguage.im_speechout_simplified);
            if (login)
            {
                YunVa_Login(Singleton<MiracleHero>.Instance.OnLineHeroRole.name, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString());
            }

        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips("YunVa_Init Failed", true, false);
        }
    }

    public void Clear()
    {
        choiceId = 0;
        initYunVaSdk = false;
        loginYunVaSdk = false;
    }


    public void YunVa_Login(string name, string uid)
    {
        if (!initYunVaSdk)
        {
            return;
        }
        if (loginYunVaSdk)
        {
            return;
        }

        // Only the last 2 characters of the name and the last 4 of the uid are used. For example,
        // name "abcde" and uid "123456" become "de" and "3456".
        if (name.Length >= 2)
        {
            name = name.Substring(name.Length - 2);
        }

        if (uid.Length >= 4)
        {
            uid = uid.Substring(uid.Length - 4);
        }

        // The doubled braces are escapes in string.Format, so the result is JSON such as
        // {"nickname":"de","uid":"3456"}.
        string str = "{{\"nickname\":\"{0}\",\"uid\":\"{1}\"}}";

        string openid = string.Format(str, name, uid);

        string[] channel = new string[] { "0x001", "0x002" };

        YunVaImSDK.instance.YunVaOnLogin(openid, "1", channel, 0,
            (ImThirdLoginResp data) =>
            {
                if (data.result == 0)
                {
                    // loginYunVaSdk is set only inside this asynchronous callback, so a second
                    // login call made before the response arrives is not blocked by it.
                    loginYunVaSdk = true;
                    DebugUtil.Log(string.Format("Success，昵称:{0},用户ID:{1}", data.nickName, data.userId));

                }
                else
                {
                    DebugUtil.Log(string.Format("Fail，错误消息：{0}", data.msg));
                }
            });
    }

    public void YunVa_RecordStart(string filePath)
    {
        YunVaImSDK.instance.RecordStartRequest(filePath, 0, "");
    }

    public void YunVa_RecordStop(bool cancel = false)
    {
        // The flag is stored for StopRecordResponse to read, since the stop result arrives through
        // that callback rather than as a return value.
        isCancel = cancel;
        YunVaImSDK.instance.RecordStopRequest(StopRecordResponse, null, null);
    }

    public void StopRecordResponse(YunvaIM.ImRecordStopResp data)
    {
        // A cancelled recording is deleted whatever the SDK's result was.
        if (isCancel)
        {
            if (File.Exists(data.strfilepath))
            {
                File.Delete(data.strfilepath);
            }
            return;
        }

        if (data.result == 0)
        {

            // Only clips longer than 2000 time units are sent. The length is scaled by 0.001 and
            // rounded up, so 2500 becomes 3. Shorter clips are deleted, and the world chat input
            // is cancelled if the chat UI is open.
            if (data.time > 2000)
            {
                int len = Mathf.CeilToInt(data.time * 0.001f);
                if (!string.IsNullOrEmpty(data.strfilepath))
                {
                    SendVoiceMsg(choiceId, data.strfilepath, (uint)len);
                }
            }
            else
            {
                if (File.Exists(data.strfilepath))
                {
                    File.Delete(data.strfilepath);
                }
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_Chat))
                {
                    MiracleChatPanel.Instance.CancelWorldChat();
                }
            }

        }
        else
        {
            if (File.Exists(data.strfilepath))
            {
                File.Delete(data.strfilepath);
            }
            DebugUtil.Log("Record fail:" + data.msg);
        }
    }
    /// <summary>
    /// 发送语音
    /// </summary>
    /// <param name="id"></param>
    /// <param name="path"></param>
    /// <param name="len"></param>
    public void SendVoiceMsg(ulong id, string path, uint len)
    {
        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            // The whole file is read into one buffer that becomes the message payload.
            byte[] data = new byte[fs.Length];
            int temp = fs.Read(data, 0, (int)fs.Length);
            if (temp != -1)
            {
                // The destination follows the open UI: the social panel sends a friend chat, an
                // active chat panel sends on its current channel, and otherwise the chat button's
                // position is used.
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISociality))
                {
                    FriendChat chat = new FriendChat();
                    chat.to = choiceId;
                    chat.charType = 1;
                    chat.content = data;
                    chat.voiceTime = len;
                    chat.voiceName = ToolHelper.Instance.ConvertStringToByte(Path.GetFileName(path));
                    SendFriendChat(chat);
                }
                else if (MiracleUIManager.Instance.GetUIRoot<MiracleChatPanel>(MiracleEnumType.UIType.UI_Chat) != null &&
                         MiracleUIManager.Instance.GetUIRoot<MiracleChatPanel>(MiracleEnumType.UIType.UI_Chat).gameObject.activeSelf)
                {

                    SendChatReq2(data, len, path);

                }

                else
                {
                    SendChatReq(data, len, path);
                }
            }
        }
    }

    public void SendFriendChat(FriendChat chat)
    {
        CmdFriendChatReq req = new CmdFriendChatReq();
        req.chat = chat;
        byte[] buff = Message<FriendChatReqMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(buff, true);
    }

    public void SendChatReq(byte[] buff, uint len, string path)
    {
        CmdChatReq req = new CmdChatReq();
        ChatFieldVoice voice = new ChatFieldVoice();
        voice.voice = buff;
        voice.voiceTime = len;
        voice.voiceName = ToolHelper.Instance.ConvertStringToByte(Path.GetFileName(path));
        ChatField field = new ChatField();
        field.voice = voice;
        req.pos = MiracleChatButton.Instance.pos;
        req.field.Add(field);

        byte[] data = Message<ChatMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void SendChatReq2(byte[] buff, uint len, string path)
    {
        CmdChatReq req = new CmdChatReq();
        ChatFieldVoice voice = new ChatFieldVoice();
        voice.voice = buff;
        voice.voiceTime = len;
        voice.voiceName = ToolHelper.Instance.ConvertStringToByte(Path.GetFileName(path));
        ChatField field = new ChatField();
        field.voice = voice;

        // The chat panel's current chat type selects the value of req.pos. A type not listed
        // leaves req.pos at its default.
        switch (Singleton<MiracleChatManager>.Instance.m_chatType)
        {
            case MiracleEnumType.ChatState.Chat_World:
                // World voice chat requires the hero's level to reach the integer in config entry
                // 112. Below it, an error tip names that level and nothing is sent.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(112).constdata))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(752, InfoMgr<ConstData>.Instance.GetInfo(112).constdata), true);
                    return;
                }

                req.pos = 32;
                break;
            case MiracleEnumType.ChatState.Chat_Guild:
                req.pos = 128;
                break;
            case MiracleEnumType.ChatState.Chat_Team:
                req.pos = 64;
                break;
            case MiracleEnumType.ChatState.Chat_Sys:
                req.pos = 16;
                break;
            case MiracleEnumType.ChatState.Chat_Notice:
                req.pos = 1;
                break;
            case MiracleEnumType.ChatState.Chat_CrossRelam:
                req.pos = 1024;
                break;
        }
        req.field.Add(field);
        byte[] data = Message<ChatMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void SpeechStartReququest(FriendChat chat)
    {
        string fileName = ToolHelper.Instance.ConvertByteToString(chat.voiceName);
        string phtPath = string.Format("{0}{1}", FileHelper.Instance.savepath, fileName);
        // Appending realtimeSinceStartup gives each transcription request its own id even when the
        // same file is transcribed again.
        string fileID = string.Format("{0}{1}", phtPath, Time.realtimeSinceStartup);
        YunVaImSDK.instance.SpeechStartRequest(phtPath, fileID, data =>
        {
            if (data.result == 0)
            {
                // On success this publishes a single space as the text. On failure it publishes
                // language text 680 if that text is non-empty; otherwise nothing is published.
                SpeechVoiceTransText(data.result, " ", chat);
            }
            else
            {
                string text = Singleton<MiracleLanguageManager>.Instance.GetText(680);
                if (!string.IsNullOrEmpty(text))
                {
                    SpeechVoiceTransText(data.result, text, chat);
                }
            }
        }, 0, "");
    }

    /// <summary>
    /// This overload takes a file path directly instead of building it from the save path and the
    /// chat's voice name. It also forwards the MiracleMessage with the result.
    /// </summary>
    public void SpeechStartReququest(string chat, MiracleMessage messgae)
    {
        string fileName = chat;
        string fileID = string.Format("{0}{1}", fileName, Time.realtimeSinceStartup);
        YunVaImSDK.instance.SpeechStartRequest(fileName, fileID, delegate (ImSpeechStopResp data)
        {
            if (data.result == 0)
            {
                SpeechVoiceTransText(data.result, " ", chat, messgae);
            }
            else
            {
                string text = Singleton<MiracleLanguageManager>.Instance.GetText(680);
                if (!string.IsNullOrEmpty(text))
                {
                    SpeechVoiceTransText(data.result, text, chat, messgae);
                }
            }
        }, 0, "");
    }

    public void SpeechVoiceTransText(int code, string msg, FriendChat chat)
    {
        MiracleEventCenter.Instance.Publish<MiracleUpdateChatLab>(null, new MiracleUpdateChatLab(chat, ToolHelper.Instance.ShieldWordText(msg, true)));
    }

    public void SpeechVoiceTransText(int code, string msg, string chat, MiracleMessage message)
    {
        MiracleEventCenter.Instance.Publish<MiracleUpdateChatLab>(null, new MiracleUpdateChatLab(chat, ToolHelper.Instance.ShieldWordText(msg, true), message));
    }

    public void RecordStartPlayRequest(string recordPath, Action action = null)
    {
        if (string.IsNullOrEmpty(recordPath))
        {
            return;
        }

        // A call while a clip is playing stops it instead of starting the new path. Audio is
        // unmuted unless the voice input tips UI is open, and the callback runs.
        if (isPlayingVoice)
        {
            YunVaImSDK.instance.RecordStopPlayRequest();
            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVoiceInputTips))
            {
                MiracleAudioManager.Instance.MuteMusic(false);
                MiracleAudioManager.Instance.MuteSound(false);

            }
            if (action != null)
            {
                action();
            }
            isPlayingVoice = false;
            return;
        }

        isPlayingVoice = true;
        MiracleAudioManager.Instance.MuteMusic(true);
        MiracleAudioManager.Instance.MuteSound(true);
        // Any current playback is stopped before the new clip starts. Music and sound stay muted
        // until the finish callback runs.
        YunVaImSDK.instance.RecordStopPlayRequest();
        YunVaImSDK.instance.RecordStartPlayRequest(recordPath, "", "", delegate (ImRecordFinishPlayResp data)
        {
            isPlayingVoice = false;
            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVoiceInputTips))
            {
                MiracleAudioManager.Instance.MuteMusic(false);
                MiracleAudioManager.Instance.MuteSound(false);

            }
            if (action != null)
            {
                action();
            }
        });
    }
}
