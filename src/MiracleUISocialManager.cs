/*
 * Runs the four-tab social panel: tab 0 holds recent contacts and friends, tab 1 mail, tab 2
 * enemies and tab 3 the blacklist. InitComponent looks up the tab toggles, red-dot tips and
 * sub-panel managers, and Start wires their clicks. ChangeData is the single path for switching
 * tabs: it shows one sub-panel, hides the others and remembers the chosen index in lastIdx. Unread
 * mail, sessions, friend requests and assistant chats drive the red dots and the count label.
 * While the panel is enabled it listens for social-data and mail/message events, and each enable
 * or OnBack sends an enemy-list request to the server.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUISocialManager : MonoBehaviour
{
    [HideInInspector]
    public int lastIdx = -1;

    private GameObject[] m_msgTips;
    //聊天页签提示文本框
    private UILabel[] m_Labels;
    //页签红提示
    private GameObject[] m_Tips;

    private UIToggle[] m_toggles;

    private GameObject m_Close;
    private GameObject m_BtnAddFriend;
    private UIScrollView m_Scroll;

    public MiracleUIMailManager m_mailManager;
    public MiracleUIFriendManager m_friendManager;
    public MiracleUISocialEnemyManager m_enemyManager;
    public MiracleUIBlackListPanel m_blackListPanel;
    private GameObject m_shelter;
    public MiracleUIMsgBoard m_MsgBoard;
    public void InitComponent()
    {
        // The init flag makes this idempotent, so Awake and an external caller can both invoke it
        // safely.
        if (!init)
        {
            init = true;
            Transform trans = transform;
            m_Close = trans.FindChild("Sociality/BtnClose").gameObject;
            m_BtnAddFriend = trans.FindChild("MessageManager/BtnAddFriend").gameObject;
            m_Scroll = trans.FindChild("MessageManager/FriendList").GetComponent<UIScrollView>();
            // Toggles are found by child names "1" to "4" under PagingBtn, and their array order
            // defines the tab indices that ChangeData switches on.
            m_toggles = new UIToggle[4];
            for (int i = 0; i < 4; i++)
            {
                m_toggles[i] = trans.FindChild("PagingBtn/" + (i + 1).ToString()).GetComponent<UIToggle>();
            }

            // Only the first message button gets a tip object and a count label, so both arrays
            // have length 1 and later code reads only index 0.
            m_msgTips = new GameObject[1];
            for (int i = 0; i < m_msgTips.Length; i++)
            {
                m_msgTips[i] = trans.FindChild("MessageManager/ButtonGroup/Btn0" + (i + 1).ToString() + "/Tip").gameObject;
                m_msgTips[i].SetActive(false);
            }

            m_Labels = new UILabel[1];
            {
                for (int i = 0; i < m_Labels.Length; i++)
                {
                    m_Labels[i] = trans.FindChild("MessageManager/ButtonGroup/Btn0" + (i + 1).ToString() + "/Tip/Label").GetComponent<UILabel>();
                }
            }

            m_Tips = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                m_Tips[i] = trans.FindChild("PagingBtn/" + (i + 1).ToString() + "/RedTips").gameObject;
                m_Tips[i].SetActive(false);
            }

            m_friendManager = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFriendManager>(trans.FindChild("MessageManager").gameObject);
            m_mailManager = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIMailManager>(trans.FindChild("Mails").gameObject);
            m_enemyManager = Singleton<ToolHelper>.Instance.AddComponent<MiracleUISocialEnemyManager>(trans.FindChild("Enemy").gameObject);
            m_blackListPanel = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIBlackListPanel>(trans.FindChild("BlackList").gameObject);
            m_MsgBoard = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIMsgBoard>(trans.FindChild("MessageManager/EmotionBoard").gameObject);
            m_shelter = trans.FindChild("Sociality/UIShelter").gameObject;

            MiracleResourceManager.Instance.LoadUIAssetBundle("UIFace", MiracleEnumType.TargetType.CELL, typeof(GameObject), null);
        }
    }

    private bool init = false;
    public void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        for (int i = 0; i < m_toggles.Length; i++)
        {
            UIEventListener.Get(m_toggles[i].gameObject).onClick = ChangeData;
        }
        UIEventListener.Get(m_Close).onClick = Close;
        UIEventListener.Get(m_BtnAddFriend).onClick = AddFriend;
        UIEventListener.Get(m_shelter).onClick = CloseItemBox;
    }
    /// <summary>
    /// Registration here pairs with the Unregister calls in OnDisable, so handlers run only while
    /// the panel is enabled.
    /// </summary>
    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleFreshSocialData>(FreshFriendList);
        MiracleEventCenter.Instance.Register<MiracleUpdateMailAndMsgState>(UpdateMailAndMsgState);
        // Passing true asks the voice utility to log in as soon as its SDK initializes. A repeat
        // call returns early once the SDK is initialized.
        Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_Init(true);
        EnemyDataInfoReq();
    }

    public void OnBack()
    {
        EnemyDataInfoReq();
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleFreshSocialData>(FreshFriendList);
        MiracleEventCenter.Instance.Unregister<MiracleUpdateMailAndMsgState>(UpdateMailAndMsgState);
    }

    /// <summary>
    /// 添加好友
    /// </summary>
    /// <param name="go"></param>
    public void AddFriend(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUISearchFriend>(MiracleEnumType.UIType.UIAddNewFriend, Vector3.zero, null);
    }

    /// <summary>
    /// 刷新好友 新消息列表
    /// </summary>
    public void FreshFriendList(object o, MiracleFreshSocialData evt)
    {
        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISociality))
        {
            return;
        }
        if (m_friendManager)
        {
            // Only an event whose type matches the friend manager's selected sub-list causes a
            // refresh. For example, type 1 while SelectIdx is 0 does nothing.
            if (m_friendManager.SelectIdx == 0 && evt.type == 0)
            {
                FreshRecentContactor();
            }
            else if (m_friendManager.SelectIdx == 1 && evt.type == 1)
            {
                // Switching to tab 0 first makes the friend sub-panel visible. It does nothing if
                // tab 0 is already the last index. The friend list is then refreshed and its
                // toggle selected.
                this.ChangeData(m_toggles[0].gameObject);
                this.FreshFrendList();
                m_friendManager.SelectFriendListToggle();
            }
        }
    }

    public void UpdateMailAndMsgState(object o, MiracleUpdateMailAndMsgState evt)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISociality))
        {
            return;
        }
        HasUnReadMailState();
        HasUnReadSession();
    }


    public void Close(GameObject go)
    {
        // Resetting lastIdx to -1 makes the next OpenSocialData choose a tab again and stops
        // ChangeData from skipping the first tab after reopening.
        lastIdx = -1;
        m_friendManager.m_id = 0;
        if (null != m_MsgBoard)
        {
            m_MsgBoard.CloseUISociality();
        }
        // Mail, assistant chats, friend chats and the new-session ids are saved before the panel
        // is hidden.
        MiracleSaveManager.Instance.SaveMails();
        MiracleSaveManager.Instance.SaveAssistantChats();
        MiracleSaveManager.Instance.SaveFriendChats();
        MiracleSaveManager.Instance.SaveNewSeesionId();
        MiracleUIManager.Instance.CloseItemBox();
        for (int i = 0; i < m_toggles.Length; i++)
        {
            m_toggles[i].Set(false, true);
        }
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISociality);
    }

    public void OpenSocialData()
    {
        // This only acts when no tab has been chosen since the last Close. Unread sessions win
        // over unread mail, and tab 0 is the fallback.
        if (lastIdx == -1)
        {
            if (HasUnReadSession())
            {
                HasUnReadMailState();
                ChangeData(m_toggles[0].gameObject);
            }
            else if (HasUnReadMailState())
            {
                HasUnReadSession();
                ChangeData(m_toggles[1].gameObject);
            }
            else
            {
                ChangeData(m_toggles[0].gameObject);
            }
        }
    }

    public void ChatStranger(ulong roleId)
    {
        // The panel first switches to tab 0, then every list entry of type 1 whose m_id equals
        // roleId is passed to SelectMsg.
        ChangeData(m_toggles[0].gameObject);
        for (int i = 0; i < m_friendManager.FriendList.Count; i++)
        {
            if (m_friendManager.FriendList[i].type == 1 && roleId == m_friendManager.FriendList[i].m_id)
            {
                m_friendManager.SelectMsg(m_friendManager.FriendList[i].gameObject);
            }
        }
    }

    public void CloseItemBox(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        m_friendManager.CloseAchieveTips(null);
    }

    /// <summary>
    /// 切换数据显示界面
    /// </summary>
    /// <param name="go"></param>
    public void ChangeData(GameObject go)
    {
        CloseItemBox(null);
        UIToggle toogle = go.GetComponent<UIToggle>();
        // Array.IndexOf gives -1 for an object without one of the four toggles. In that case the
        // switch and toggle.value are skipped, but the scroll view is still reset.
        int idx = Array.IndexOf(m_toggles, toogle);
        // Re-clicking the tab that is already shown returns here, before the sub-panels are
        // refreshed.
        if (lastIdx == idx)
        {
            return;
        }
        lastIdx = idx;
        m_friendManager.m_id = 0;
        if (null != m_MsgBoard)
        {
            m_MsgBoard.CloseUIFace();
        }
        if (idx != -1)
        {
            // The index maps to a sub-panel: 0 shows recent contacts, 1 mail, 2 enemies and 3 the
            // blacklist.
            switch (idx)
            {
                case 0: FreshRecentContactor(); break;
                case 1: FreshMailList(); break;
                case 2: ShowEnemyUI(); break;
                case 3: ShowBlackListUI(); break;

            }
            toogle.value = true;
        }
        m_Scroll.ResetPosition();
    }

    /// <summary>
    /// 刷新最近联系人列表
    /// </summary>
    public void FreshRecentContactor()
    {
        if (m_BtnAddFriend.activeSelf)
        {
            m_BtnAddFriend.SetActive(false);
        }
        if (m_mailManager.gameObject.activeSelf)
        {
            m_mailManager.gameObject.SetActive(false);
        }
        if (!m_friendManager.gameObject.activeSelf)
        {
            m_friendManager.gameObject.SetActive(true);
        }
        m_enemyManager.gameObject.SetActive(false);
        m_blackListPanel.gameObject.SetActive(false);
        m_mailManager.HideMailCell();
        // Recent contacts hide the add-friend button and reset the friend manager's button toggle.
        // The friend-list view in FreshFrendList shows the button and hides the assistant cell
        // instead.
        m_friendManager.ResetBtnToggle();
        m_friendManager.FreshRecentContactorList();
    }

    public void FreshFrendList()
    {
        if (!m_BtnAddFriend.activeInHierarchy)
        {
            m_BtnAddFriend.SetActive(true);
        }
        if (m_mailManager.gameObject.activeInHierarchy)
        {
            m_mailManager.gameObject.SetActive(false);
        }
        if (!m_friendManager.gameObject.activeInHierarchy)
        {
            m_friendManager.gameObject.SetActive(true);
        }
        m_enemyManager.gameObject.SetActive(false);
        m_blackListPanel.gameObject.SetActive(false);
        m_mailManager.HideMailCell();
        m_friendManager.HideAssistCell();
        m_friendManager.FreshFriendList();
    }
    /// <summary>
    /// 刷新邮件列表
    /// </summary>
    public void FreshMailList()
    {
        if (m_BtnAddFriend.activeInHierarchy)
        {
            m_BtnAddFriend.SetActive(false);
        }
        if (m_friendManager.gameObject.activeInHierarchy)
        {
            m_friendManager.gameObject.SetActive(false);
        }
        if (!m_mailManager.gameObject.activeInHierarchy)
        {
            m_mailManager.gameObject.SetActive(true);
        }
        m_enemyManager.gameObject.SetActive(false);
        m_blackListPanel.gameObject.SetActive(false);
        m_friendManager.HideAssistCell();
        m_friendManager.HideFriendCell();
        m_mailManager.FreshMailList();
    }

    public void ShowEnemyUI()
    {
        m_friendManager.gameObject.SetActive(false);
        m_mailManager.gameObject.SetActive(false);
        m_blackListPanel.gameObject.SetActive(false);
        m_enemyManager.gameObject.SetActive(true);
    }

    public void ShowBlackListUI()
    {
        DebugUtil.Log("show blacklist panel ");
        m_friendManager.gameObject.SetActive(false);
        m_mailManager.gameObject.SetActive(false);
        m_enemyManager.gameObject.SetActive(false);
        m_blackListPanel.gameObject.SetActive(true);
    }

    public bool HasUnReadMailState()
    {
        // The mail dictionary values are copied into a list and filtered to unread entries. The
        // second red dot is lit when any remain.
        List<MyMailData> datas = new List<MyMailData>(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Values);
        List<MyMailData> mails = datas.FindAll((data) => { return data.read == false; });

        if (m_Tips.Length > 1)
        {
            m_Tips[1].SetActive(mails.Count > 0);
        }
        return mails.Count > 0;
    }

    public bool HasUnReadSession()
    {

        // New sessions only count toward the red dot when the hero's level reaches the integer in
        // config entry 375. Friend requests and assistant chats count regardless of level.
        bool oldFriend = Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Count > 0 &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(375).constdata);
        bool showMsgReq = oldFriend || Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Count > 0 || Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount > 0;
        if (m_Tips.Length > 0 && m_msgTips.Length > 0)
        {
            m_Tips[0].SetActive(showMsgReq);
            m_msgTips[0].SetActive(showMsgReq);
        }
        if (m_friendManager != null && m_friendManager.assistCell != null)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount > 0)
            {
                m_friendManager.assistCell.UpdateMsgFlag(true);
            }

        }
        if (m_Labels.Length > 0)
        {
            if (showMsgReq)
            {
                // The label shows the sum of all three counts. For example, 2 new sessions, 1
                // friend request and 0 assistant chats give "3". New sessions are summed here even
                // when the level check above excluded them from showMsgReq.
                m_Labels[0].text = (Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Count +
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Count +
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount).ToString();
            }
        }

        return showMsgReq;
    }
    /// <summary>
    /// 加载仇人列表
    /// </summary>
    private void EnemyDataInfoReq()
    {
        DebugUtil.Log("<color=yellow>请求仇人列表</color>");
        CmdEnemyDataReq cacthEnemyDataReq = new CmdEnemyDataReq();
        // The empty request is serialized with the enemy data command id and sent through the
        // shared network client.
        byte[] cacthEnemyDataReqByte = BaseMessage.Instance.GetData(cacthEnemyDataReq, (ushort)CmdEnemy.CmdEnemy_DataReq);
        Net.NetClient.Instance.SendData(cacthEnemyDataReqByte, true);
    }
}
