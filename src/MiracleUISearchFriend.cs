/*
 * Runs the add-friend search panel, which has eight fixed result slots. Awake caches the widgets
 * and one MiracleUISearchFriendData per slot. Each time the panel is shown, OnEnable registers the
 * network and event listeners and asks the server for recommended players. Searching by the typed
 * text sends a query, and both kinds of reply fill the first slots in order and hide the rest.
 * Add-friend replies and MiracleFreshAddFriendList events switch the matching slot to its
 * requested state. OnDisable removes the listeners and hides and clears every slot.
 */
using Net;
using Proto;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class MiracleUISearchFriend : MonoBehaviour
{
    public UIInput m_Input;
    public GameObject m_BtnSearch;
    public GameObject m_BtnOther;
    public GameObject m_Close;
    private UILabel noHaveChatTips;
    public List<MiracleUISearchFriendData> m_friends = new List<MiracleUISearchFriendData>();
    private bool init;
    public void InitComponent()
    {
        if (init)
        {
            return;
        }
        Transform Panel = this.transform;
        init = true;
        m_Input = Panel.FindChild("LabInput").GetComponent<UIInput>();
        m_BtnSearch = Panel.FindChild("UI_InputBG/SearchBtn").gameObject;
        m_BtnOther = Panel.FindChild("BtnOther").gameObject;
        m_Close = Panel.FindChild("BtnClose").gameObject;
        this.noHaveChatTips = Panel.FindChild("Label").GetComponent<UILabel>();
        m_friends.Clear();

        // Looks up Player01..Player08, so m_friends index i belongs to slot i+1. Both reply
        // handlers rely on this order.
        for (int i = 0; i < 8; ++i)
        {
            Transform Player = Panel.FindChild("Grid/Player0" + (i + 1));
            MiracleUISearchFriendData data = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISearchFriendData>(Player.gameObject);
            m_friends.Add(data);
        }
    }

    public void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        UIEventListener.Get(m_BtnSearch).onClick = Search;
        UIEventListener.Get(m_BtnOther).onClick = Other;
        UIEventListener.Get(m_Close).onClick = Close;
        m_Input.onChange.Add(new EventDelegate(ValueChanged));
    }

    public void OnEnable()
    {
        EventDispatcher.Instance.AddEventListener((ushort)SocialCmd.Add_Friend_Res, FriendAddRes);
        EventDispatcher.Instance.AddEventListener((ushort)SocialCmd.Recommend_Roler_Res, RecommendRoleRes);
        EventDispatcher.Instance.AddEventListener((ushort)SocialCmd.Querry_Roler_Res, QuerryRoleForAddRes);

        MiracleEventCenter.Instance.Register<MiracleFreshAddFriendList>(FreshFriendSearchList);
        // Requests a fresh recommendation list each time the panel becomes visible.
        Other(null);
    }

    public void HideFriend()
    {
        for (int i = 0; i < m_friends.Count; ++i)
        {
            if (null != m_friends[i])
            {
                m_friends[i].ClearRecommendData();
                // Resets the id first, so a hidden slot can no longer match a later add-friend
                // reply.
                if (m_friends[i].gameObject.activeSelf)
                {
                    m_friends[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void OnDisable()
    {
        EventDispatcher.Instance.RemoveEventListener((ushort)SocialCmd.Add_Friend_Res, FriendAddRes);
        EventDispatcher.Instance.RemoveEventListener((ushort)SocialCmd.Recommend_Roler_Res, RecommendRoleRes);
        EventDispatcher.Instance.RemoveEventListener((ushort)SocialCmd.Querry_Roler_Res, QuerryRoleForAddRes);
        MiracleEventCenter.Instance.Unregister<MiracleFreshAddFriendList>(FreshFriendSearchList);
        HideFriend();
    }

    public void ValueChanged()
    {
        // Caps input at 16 characters; a 20-character entry keeps only its first 16.
        if (m_Input.value.Length > 16)
        {
            m_Input.value = m_Input.value.Substring(0, 16);
        }
    }

    public void Close(GameObject go)
    {
        m_Input.value = "";
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAddNewFriend);
    }
    public void FriendAddRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdFriendAddRes info = Serializer.Deserialize<CmdFriendAddRes>(stream);
            for (int i = 0; i < m_friends.Count; ++i)
            {
                // Only visible slots are checked. The loop stops at the first slot whose id
                // matches the role the reply names.
                if (m_friends[i].gameObject.activeSelf && info.roleId == m_friends[i].m_id)
                {
                    m_friends[i].UpdateBtnState();
                    break;
                }
            }
        }
    }
    public void FreshFriendSearchList(object o, MiracleFreshAddFriendList evt)
    {
        for (int i = 0; i < m_friends.Count; ++i)
        {
            if (m_friends[i].gameObject.activeSelf && evt.id == m_friends[i].m_id)
            {
                m_friends[i].UpdateBtnState();
                break;
            }
        }
    }
    public void Search(GameObject go)
    {
        // An empty search box sends nothing.
        if (string.IsNullOrEmpty(m_Input.value))
        {
            return;
        }
        SendFriendQuerryRoleForAdd();
    }
    public void SendFriendQuerryRoleForAdd()
    {
        CmdFriendQuerryRoleForAddReq info = new CmdFriendQuerryRoleForAddReq();
        info.content = Singleton<ToolHelper>.Instance.ConvertStringToByte(m_Input.value);
        byte[] data = Message<FriendSearchMessage>.Instance.GetData<CmdFriendQuerryRoleForAddReq>(info);
        NetClient.Instance.SendData(data);
    }

    public void Other(GameObject go)
    {
        CmdFriendRecommendRoleReq info = new CmdFriendRecommendRoleReq();
        byte[] data = Message<FriendRecommendMessage>.Instance.GetData<CmdFriendRecommendRoleReq>(info);
        NetClient.Instance.SendData(data);
    }

    public void RecommendRoleRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdFriendRecommendRoleRes info = Serializer.Deserialize<CmdFriendRecommendRoleRes>(stream);
            // The empty-list tip shows exactly when the server returns no recommendations.
            int count = info.closRoles.Count;
            if (count > 0)
            {
                this.noHaveChatTips.gameObject.SetActive(false);
            }
            else
            {
                this.noHaveChatTips.gameObject.SetActive(true);
            }
            for (int i = 0; i < m_friends.Count; ++i)
            {
                // Slots at or beyond count are hidden and their ids cleared, and results past the
                // eighth are not shown. Example: count 3 fills slots 0–2 and hides slots 3–7.
                m_friends[i].gameObject.SetActive(i < count);
                if (i < count)
                {
                    m_friends[i].BindRecommendData(info.closRoles[i]);
                }
                else
                {
                    m_friends[i].ClearRecommendData();
                }
            }
        }
    }

    public void QuerryRoleForAddRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdFriendQuerryRoleForAddRes info = Serializer.Deserialize<CmdFriendQuerryRoleForAddRes>(stream);
            int count = info.result.Count;
            for (int i = 0; i < m_friends.Count; ++i)
            {
                m_friends[i].gameObject.SetActive(i < count);
                if (i < count)
                {
                    m_friends[i].BindRecommendData(info.result[i]);
                }
                else
                {
                    m_friends[i].ClearRecommendData();
                }
            }
            // A search with no match shows an error notice as well as the empty-list tip.
            if (count == 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003303));
                this.noHaveChatTips.gameObject.SetActive(true);
            }
            else
            {
                this.noHaveChatTips.gameObject.SetActive(false);
            }
        }
    }
}
