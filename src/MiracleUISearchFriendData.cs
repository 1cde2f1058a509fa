/*
 * Controls one row in the friend search results. BindRecommendData fills the row from a
 * RecommendRole and decides whether it shows the add button or the already-requested mark.
 * Pressing add sends a friend request for the bound role unless that role is the player's own.
 * UpdateBtnState switches the row to the requested state after a reply, and ClearRecommendData
 * resets only the stored id.
 */
using Net;
using UnityEngine;
using Proto;

public class MiracleUISearchFriendData : MonoBehaviour
{
    public ulong m_id;
    private UISprite m_icon;
    private UILabel m_name;
    private UILabel m_level;
    private UILabel m_union;
    private GameObject state;
    private GameObject m_BtnSend;
    private bool init;
    public void InitComponent()
    {
        if (init)
        {
            return;
        }
        init = true;
        Transform data = this.transform;
        m_name = data.FindChild("Label_Name").GetComponent<UILabel>();
        m_level = data.FindChild("Label_Level").GetComponent<UILabel>();
        m_union = data.FindChild("Label_Alliance").GetComponent<UILabel>();
        state = data.FindChild("UI_CheckLogo").gameObject;
        m_BtnSend = data.FindChild("UI_AddBtn").gameObject;
        m_icon = data.FindChild("PlayerBG/UI_Icon_Headshow").GetComponent<UISprite>();
    }

    public void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        UIEventListener.Get(m_BtnSend).onClick = SendReqAddFriend;
    }

    public void SendReqAddFriend(GameObject go)
    {
        // Stops the player from adding their own role and shows a notice instead.
        if (this.m_id == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6374));
            return;
        }

        SendReqAddFriend2();
    }

    public void SendReqAddFriend2()
    {

        CmdFriendAddReq info = new CmdFriendAddReq();
        info.roleId = this.m_id;
        // The name sent is read back from the label, so the row must have been bound first.
        info.name = Singleton<ToolHelper>.Instance.ConvertStringToByte(this.m_name.text);
        byte[] data = Message<FriendAddMessage>.Instance.GetData<CmdFriendAddReq>(info);
        NetClient.Instance.SendData(data);
        // The notice appears as soon as the request is sent, without waiting for the server.
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5047));
    }

    public void BindRecommendData(RecommendRole role)
    {
        // The parent can bind data before this row's Awake has run, so the widgets are looked up
        // here if needed.
        this.InitComponent();
        OccupationInfo data = InfoMgr<OccupationInfo>.Instance.GetInfo((int)role.occupation);
        this.m_id = role.roleId;
        this.m_icon.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(role.headicon);
        this.m_name.text = Singleton<ToolHelper>.Instance.ConvertByteToString(role.name);
        this.m_level.text = role.level.ToString();
        this.m_union.text = Singleton<ToolHelper>.Instance.ConvertByteToString(role.guildName);
        // The check mark and the add button are never shown together; hasReq picks which one is
        // visible.
        this.state.SetActive(role.hasReq);
        this.m_BtnSend.SetActive(!role.hasReq);
    }

    public void UpdateBtnState()
    {
        this.state.SetActive(true);
        this.m_BtnSend.SetActive(false);
    }

    public void ClearRecommendData()
    {
        // Only the id is reset and the labels keep their old text. The parent hides the object
        // alongside this call.
        this.m_id = 0;
    }
}
