/*
 * Wires the bag, pet and social buttons of the bottom bar and keeps the social button's two dots
 * matched to the online role's mail and messages. While enabled, it listens for
 * MiracleUpdateMailAndMsgState and recomputes both dots from the role on each event. Opening the
 * social panel clears both dots at once. The pet dot is set from outside through ShowTips.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bottom bar of the HUD (rbottom/UI_BottomWindow): the bag, pet and social buttons, with red dots
/// for unread mail, new messages and pets that want attention (TipsPetdatas holds their info ids).
/// </summary>
public class MiracleUIFunctionBottom : MonoBehaviour
{
    public GameObject m_bagBtn;
    public GameObject m_petBtn;
    public GameObject m_socialBtn;
    public GameObject m_petTips;
    public GameObject m_mailTips;
    public GameObject m_msgTips;

    public List<int> TipsPetdatas = new List<int>();

    private bool init = false;

    public void InitComponent()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_bagBtn = t.FindChild("Btn_Bag").gameObject;
        m_petBtn = t.FindChild("Btn_Pet").gameObject;
        m_socialBtn = t.FindChild("Btn_Social").gameObject;
        m_petTips = t.FindChild("Btn_Pet/Tips").gameObject;
        m_mailTips = t.FindChild("Btn_Social/MailTips").gameObject;
        m_msgTips = t.FindChild("Btn_Social/MsgTips").gameObject;
    }

    public void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        UIEventListener.Get(m_bagBtn).onClick = OnClickBag;
        UIEventListener.Get(m_petBtn).onClick = OnClickPet;
        UIEventListener.Get(m_socialBtn).onClick = OnClickSocial;
    }

    public void OnEnable()
    {
        InitComponent();
        MiracleEventCenter.Instance.Register<MiracleUpdateMailAndMsgState>(UpdateMailAndMsgState);
        // The dots are computed once on enable, so they are right without waiting for the next
        // event. This is skipped before any role is online, because the recompute reads the role.
        if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole)
        {
            UpdateMailAndMsgState(null, null);
        }
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleUpdateMailAndMsgState>(UpdateMailAndMsgState);
    }

    void OnClickBag(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, new Vector3(0f, 0f, 160f),
            (MiracleUIBackPack packBack) =>
            {
                packBack.EquipDisable(0);
            });
    }

    void OnClickPet(GameObject go)
    {
        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.OpenPet(go);
        }
    }

    void OnClickSocial(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUISocialManager>(MiracleEnumType.UIType.UISociality, Vector3.zero, (social) =>
        {
            social.OpenSocialData();
            // Clears both dots directly instead of recomputing them from the role, after the
            // social panel has opened its data.
            UpdateMsgAndMailState(false, false);
        });
    }

    /// <summary>
    /// Unread mail, and new sessions (from the chat level of const 375 on), friend requests or
    /// assistant chats, light the social button's dots.
    /// </summary>
    public void UpdateMailAndMsgState(object o, MiracleUpdateMailAndMsgState evt)
    {
        MiracleHeroRole role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
        if (null == role)
            return;
        bool mail = false;
        // One unread mail is enough, so the loop stops at the first one.
        foreach (MyMailData data in role.MailDatas.Values)
        {
            if (!data.read)
            {
                mail = true;
                break;
            }
        }
        // The const text is parsed as an int on every call. For example, with the const at 20, a
        // level 15 role that has new sessions but no friend requests or assistant chats gets no
        // message dot.
        bool msg = (role.NewSession.Count > 0 && role.level >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(375).constdata))
            || role.FriendRequests.Count > 0 || role.assistandChatsCount > 0;
        UpdateMsgAndMailState(msg, mail);
    }

    public void UpdateMsgAndMailState(bool msg, bool mail)
    {
        // Init here covers callers that set the dots before Awake has run.
        InitComponent();
        m_msgTips.SetActive(msg);
        m_mailTips.SetActive(mail);
    }

    public void ShowTips(bool show)
    {
        InitComponent();
        // Only the pet dot is changed; the mail and message dots keep their state.
        m_petTips.SetActive(show);
    }
}
