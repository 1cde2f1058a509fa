/*
 * Adds players to and removes them from the hero's blacklist through the server. Other code raises
 * the static add or remove event with a role id. A live instance subscribes in Start, unsubscribes
 * in OnDestroy, and answers by sending a protobuf request, asking for confirmation first on adds.
 * Server replies come back through EventDispatcher and are deserialized with protobuf-net. Each
 * reply updates OnLineHeroRole.BlackList, invokes the blacklist panel's refresh callback and
 * closes or hides the interaction panel.
 */
using System.IO;
using Net;
using Proto;
using ProtoBuf;
using UnityEngine;

public class MiracleUIBlackListManager : MonoBehaviour
{
    #region 添加黑名单
    public delegate void AddBlackListHandl(ulong roleId);

    public static event AddBlackListHandl AddBlackListHandler;

    /// <summary>
    /// Raises the event, then runs the callback at once, so the callback fires before any server
    /// reply and even when no instance is listening.
    /// </summary>
    public static void OnAddBlackListClick(ulong roleId, System.Action callback)
    {
        if (AddBlackListHandler != null)
        {
            AddBlackListHandler(roleId);
        }
        if (callback != null)
        {
            callback();
        }
    }
    #endregion

    #region 移除黑名单
    public delegate void RemoveBlackListHandl(ulong roleId);

    public static event RemoveBlackListHandl RemoveBlackListHandler;

    /// <summary>
    /// Same order as the add path: the event is raised first and the callback runs immediately
    /// after, not when the server replies.
    /// </summary>
    public static void OnRemoveBlackListClick(ulong roleId, System.Action callback)
    {
        if (RemoveBlackListHandler != null)
        {
            RemoveBlackListHandler(roleId);
        }
        if (callback != null)
        {
            callback();
        }
    }
    #endregion

    public void Start()
    {
        EventDispatcher.Instance.AddEventListener((int)CmdFriend.CmdBlackList_AddRes, OnCmdBlackListAddRes);
        EventDispatcher.Instance.AddEventListener((int)CmdFriend.CmdBlackList_RemoveRes, OnCmdBlackListRemoveRes);
        AddBlackListHandler += MiracleUIBlackListManager_AddBlackListHandler;
        RemoveBlackListHandler += MiracleUIBlackListManager_RemoveBlackListHandler;
    }
    public void MiracleUIBlackListManager_AddBlackListHandler(ulong roleId)
    {
        PropConfirmBox(roleId);
    }
    public void PropConfirmBox(ulong roleId)
    {
        // The class name is the key looked up in twiceTipsHashSet. While the key is absent, a
        // confirmation box is shown, the request is sent only on confirm, and the same key is
        // handed to the box. Once the key is present, the request goes out without asking.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIBlackListManager"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>((MiracleEnumType.UIType)10, Vector3.zero, (MiracleConfirmBox box) =>
            {
                string walletstr = Singleton<MiracleLanguageManager>.Instance.GetText(1224);
                box.ShowBox(string.Format(walletstr), () =>
                {
                    AddToBlackList(roleId);
                }, null, true, "MiracleUIBlackListManager");
            });
        }
        else
        {
            AddToBlackList(roleId);
        }
    }
    public void AddToBlackList(ulong roleId)
    {
        CmdBlackListAddReq req = new CmdBlackListAddReq();
        req.roleId = roleId;
        // The request carries only the role id; GetData frames it with the message id before
        // NetClient sends it.
        byte[] retdata = BaseMessage.Instance.GetData<CmdBlackListAddReq>(req, 2026);
        NetClient.Instance.SendData(retdata, true);
    }

    public void MiracleUIBlackListManager_RemoveBlackListHandler(ulong roleId)
    {
        CmdBlackListRemoveReq req = new CmdBlackListRemoveReq();
        req.roleId = roleId;
        byte[] retdata = BaseMessage.Instance.GetData<CmdBlackListRemoveReq>(req, 2028);
        NetClient.Instance.SendData(retdata, true);
    }

    public void OnCmdBlackListAddRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdBlackListAddRes res = Serializer.Deserialize<CmdBlackListAddRes>(stream);
            DebugUtil.Log(string.Format("<color=yellow>roleid:{0} name:{1} </color>", res.blacklist.roleId, Singleton<ToolHelper>.Instance.ConvertByteToString(res.blacklist.name)));
            // Adds the returned entry only when no entry with that role id exists, so a repeated
            // reply still leaves a single entry.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Exists(p => p.roleId == res.blacklist.roleId) == false)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Add(res.blacklist);
            }
            if (MiracleUIBlackListPanel.BlackListRefreshCallback != null)
            {
                MiracleUIBlackListPanel.BlackListRefreshCallback();
            }
            
            // Works on a copy of the session list; the contact-changed callback fires at most
            // once, and only when the blacklisted role is among the recent sessions.
            var sessionlist = new System.Collections.Generic.List<FriendData>(Singleton<MiracleHero>.Instance.OnLineHeroRole.SessionList);
            for(int i =0; i < sessionlist.Count; i ++)
            if (sessionlist.Exists(s => s.roleId == res.blacklist.roleId) == true)
                {
                    if (MiracleUIFriendManager.OnRecengContectChanged != null)
                    {
                        MiracleUIFriendManager.OnRecengContectChanged();
                    }
                    break;
                }
            // The add reply closes the interaction panel, while the remove reply below only hides
            // it.
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINeuInteraction);
        }
    }

    public void OnCmdBlackListRemoveRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdBlackListRemoveRes res = Serializer.Deserialize<CmdBlackListRemoveRes>(stream);
            DebugUtil.Log(string.Format("<color=red>remove blacklist roleid:{0}  </color>", res.roleId));
            // Removes the first entry whose role id matches; if nothing matches, the list is
            // unchanged but the refresh callback still runs.
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList[i].roleId == res.roleId)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Remove(Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList[i]);
                    break;
                }
            }
            if (MiracleUIBlackListPanel.BlackListRefreshCallback != null)
            {
                MiracleUIBlackListPanel.BlackListRefreshCallback();
            }
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINeuInteraction);
        }
    }

    /// <summary>
    /// Drops both network listeners and both event subscriptions, so a destroyed instance no longer
    /// sends requests or handles replies.
    /// </summary>
    public void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener((int)CmdFriend.CmdBlackList_AddRes, OnCmdBlackListAddRes);
        EventDispatcher.Instance.RemoveEventListener((int)CmdFriend.CmdBlackList_RemoveRes, OnCmdBlackListRemoveRes);
        AddBlackListHandler -= MiracleUIBlackListManager_AddBlackListHandler;
        RemoveBlackListHandler -= MiracleUIBlackListManager_RemoveBlackListHandler;
    }
}
