/*
 * Serves as one row of the social list and shows a friend, a friend request or a blacklisted
 * player depending on which binder was last called. Init finds and caches the child widgets once,
 * guarded by the init flag, and every binder calls it first so binding also works before Awake.
 * Friend binders and the update event grey out the icon atlas and text for offline players and
 * restore them for online ones. ResetState and SelectCell switch the selection highlight by
 * changing its alpha.
 */
using UnityEngine;
using FriendData = Proto.FriendData;
using FriendRequest = Proto.FriendRequest;
using BlackListData = Proto.BlackListData;
/// <summary>
/// 好友信息列表单件（节点）
/// </summary>
public class MiracleUISocialFriendCell : MonoBehaviour
{
    /// <summary>
    /// Holds the roleId of whichever data was last bound.
    /// </summary>
    public ulong m_id;
    /// <summary>
    /// Left at 0, so ResetState makes the selection sprite fully transparent while SelectCell sets
    /// it to 1.
    /// </summary>
    float letter_free_a;
    float letter_select_a = 1.0f;
    public UISprite m_SprSelected;

    public UISprite m_Msgflag;
    public UISprite m_SprIcon;
    public UISprite m_SprIconbg; //背景图
    public UILabel m_LabName;
    public UILabel m_LabLev;
    UILabel m_LabState;
    GameObject m_moreBtn;
    /// <summary>
    /// Readable from outside but set only through the cached field in Init.
    /// </summary>
    public GameObject MoreBtn
    {
        get { return m_moreBtn; }
        private set { m_moreBtn = value; }
    }
    // 1 好友, 2 申请列表, 3 黑名单
    public int type = -1;
    /// <summary>
    /// Set by the friend binders and the update event; the request and blacklist binders leave it
    /// unchanged.
    /// </summary>
    public bool online;
    bool init;

    public BlackListData blackListData;
    public void Init()
    {
        // Repeated calls return at once, so the FindChild lookups run only once per row.
        if (init) return;
        init = true;
        Transform trans = transform;
        m_SprSelected = trans.FindChild("Selected").GetComponent<UISprite>();
        m_Msgflag = trans.FindChild("Flag").GetComponent<UISprite>();
        m_SprIcon = trans.FindChild("UI_Headshow_Icon").GetComponent<UISprite>();
        m_SprIconbg = trans.FindChild("UI_Headshow_Icon/HeadShowBG").GetComponent<UISprite>();
        m_LabName = trans.FindChild("Label_Name").GetComponent<UILabel>();
        m_LabLev = trans.FindChild("Label_Lv").GetComponent<UILabel>();
        m_LabState = trans.FindChild("Label_Status").GetComponent<UILabel>();
        m_moreBtn = trans.FindChild("Btn_More").gameObject;
    }

    public void Awake()
    {
        Init();
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public void ResetState()
    {
        Init();
        m_SprSelected.alpha = letter_free_a;
    }

    /// <summary>
    /// 选中节点
    /// </summary>
    public void SelectCell()
    {
        Init();
        m_SprSelected.alpha = letter_select_a;
        // Selecting a row also hides its message flag.
        m_Msgflag.gameObject.SetActive(false);
    }

    /// <summary>
    /// 绑定好友数据
    /// </summary>
    public void BindFriendData(FriendData data, bool flag)
    {
        // Writes every field from the data, clears the selection, applies the offline grey (0.47)
        // or online colour (0.71, 0.51, 0.35) and makes sure the More button and the row itself
        // are active.
        Init();
        type = 1;
        online = data.online;
        m_Msgflag.gameObject.SetActive(flag);

        m_id = data.roleId;
        m_SprIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(data.headIcon);
        m_LabName.text = ToolHelper.Instance.ConvertByteToString(data.name);
        m_LabLev.text = ToolHelper.Instance.GetCurLvlShowName((int)data.level);
        NGUITools.SetActive(m_LabState.gameObject, false);
        ResetState();
        if (!data.online)
        {
            m_SprIcon.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_SprIcon.atlas); //当人物不在线的时候
            Color color = new Color(0.47F, 0.47F, 0.47F);
            m_LabName.color = color;
            m_LabLev.color = color;
        }
        else
        {
            m_SprIcon.atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_SprIcon.atlas);
            Color color101 = new Color(0.71F, 0.51F, 0.35F);
            m_LabName.color = color101;
            m_LabLev.color = color101;
        }
        if (!m_moreBtn.activeSelf)
            m_moreBtn.SetActive(true);
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
    }

    /// <summary>
    /// Same as BindFriendData except that it does not activate the row's GameObject.
    /// </summary>
    public void UpdateFriendData(FriendData data, bool flag)
    {
        Init();
        type = 1;
        online = data.online;
        m_Msgflag.gameObject.SetActive(flag);

        m_id = data.roleId;
        m_SprIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(data.headIcon);
        m_LabName.text = ToolHelper.Instance.ConvertByteToString(data.name);
        m_LabLev.text = ToolHelper.Instance.GetCurLvlShowName((int)data.level);
        NGUITools.SetActive(m_LabState.gameObject, false);
        ResetState();
        if (!data.online)
        {
            m_SprIcon.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_SprIcon.atlas); //当人物不在线的时候
            Color color = new Color(0.47F, 0.47F, 0.47F);
            m_LabName.color = color;
            m_LabLev.color = color;
        }
        else
        {
            m_SprIcon.atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_SprIcon.atlas);
            Color color101 = new Color(0.71F, 0.51F, 0.35F);
            m_LabName.color = color101;
            m_LabLev.color = color101;
        }
        if (!m_moreBtn.activeSelf)
            m_moreBtn.SetActive(true);
    }

    public void UpdateMsgFlag(bool flag)
    {
        m_Msgflag.gameObject.SetActive(flag);
    }

    /// <summary>
    /// 绑定好友申请数据
    /// </summary>
    public void BindFriendRequestData(FriendRequest data, bool flag)
    {
        // Shows the status label with text 511 and hides the More button; online state and colours
        // are left unchanged.
        Init();
        type = 2;
        m_id = data.roleId;
        m_Msgflag.gameObject.SetActive(flag);

        DebugUtil.Log(string.Format("<color=red>FriendRequest headIconId:{0}</color>",data.headIcon));
        m_SprIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(data.headIcon);
        m_LabName.text = ToolHelper.Instance.ConvertByteToString(data.name);
        m_LabLev.text = ToolHelper.Instance.GetCurLvlShowName((int)data.level);
        m_LabState.text = MiracleLanguageManager.Instance.GetText(511);
        NGUITools.SetActive(m_LabState.gameObject, true);
        ResetState();
        if (m_moreBtn.activeSelf)
            m_moreBtn.SetActive(false);
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
    }

    /// <summary>
    /// Updates only the level and the online look; it does not call Init, so the widgets must
    /// already be cached by Awake or an earlier binder.
    /// </summary>
    public void OnMiracleFriendUpdateNtfEvt(object sender, MiracleFriendUpdateNtfEvt evt)
    {
        m_LabLev.text = ToolHelper.Instance.GetCurLvlShowName((int)evt.data.level);
        online = evt.data.online;
        if (!evt.data.online)
        {
            m_SprIcon.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_SprIcon.atlas); //当人物不在线的时候
            Color color = new Color(0.47F, 0.47F, 0.47F);
            m_LabName.color = color;
            m_LabLev.color = color;
        }
        else
        {
            m_SprIcon.atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_SprIcon.atlas);
            Color color101 = new Color(0.71F, 0.51F, 0.35F);
            m_LabName.color = color101;
            m_LabLev.color = color101;
        }
    }

    /// <summary>
    /// Keeps the data in blackListData and turns off the flag sprite's component rather than its
    /// GameObject; UpdateMsgFlag toggles only the GameObject.
    /// </summary>
    public void SetBlackListData(BlackListData data)
    {
        Init();
        blackListData = data;
        type = 3;
        m_id = data.roleId;
        m_SprIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(data.headIcon);
        m_LabName.text = ToolHelper.Instance.ConvertByteToString(data.name);
        m_LabLev.text = ToolHelper.Instance.GetCurLvlShowName((int)data.level);
        m_Msgflag.enabled = false;
        NGUITools.SetActive(m_LabState.gameObject, false);
        ResetState();
        if (!m_moreBtn.activeSelf)
            m_moreBtn.SetActive(true);
    }
}
