/*
 * Serves as one row of the mail list. BindMailData caches the child widgets on first use and then
 * fills in the title, read icon, attachment flag and remaining time from a MyMailData. ResetState
 * and SelectCell switch the selection highlight by alpha but do not cache the widgets, so they
 * need a prior bind.
 */
using UnityEngine;
/// <summary>
/// 邮件信息列表单件（节点）
/// </summary>
public class MiracleUISocialMailCell : MonoBehaviour
{
    bool init;
    /// <summary>
    /// Sprite shown once the mail is read; letter_new_spr is shown while it is unread.
    /// </summary>
    string letter_old_spr = "UI_Letter_Old01";
    string letter_new_spr = "UI_Letter_New01";
    float letter_free_a;
    float letter_select_a = 1.0f;
    public UISprite m_SprSelected;
    public UISprite m_SprOpenIcon;
    public UISprite m_Attachflag;
    public UILabel m_LabLeftTime;
    public UILabel m_LabMailTitle;
    /// <summary>
    /// Refers to the same Label_MailTitle object as m_LabMailTitle, so the tips argument shows or
    /// hides the title.
    /// </summary>
    public GameObject m_Tips;               
    GameObject m_WebFlag;                            //官方邮件图标
    [HideInInspector]
    public MyMailData m_Mail;                        //一个邮件的数据信息
    /// <summary>
    /// Runs only once per row; the later calls return at once.
    /// </summary>
    public void InitComponent()
    {
        if (init) return;
        init = true;
        m_SprSelected = transform.FindChild("UI_Mail_Select").GetComponent<UISprite>();
        m_SprOpenIcon = transform.FindChild("UI_Mail_Icon").GetComponent<UISprite>();
        m_Attachflag = transform.FindChild("UI_AttachFlag").GetComponent<UISprite>();
        m_LabLeftTime = transform.FindChild("Label_LeftTime").GetComponent<UILabel>();
        m_LabMailTitle = transform.FindChild("Label_MailTitle").GetComponent<UILabel>();
        m_Tips = transform.FindChild("Label_MailTitle").gameObject;
        m_WebFlag = transform.FindChild("UI_WebFlag").gameObject;
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public void ResetState()
    {
        m_SprSelected.alpha = letter_free_a;
    }

    /// <summary>
    /// 选中邮件
    /// </summary>
    public void SelectCell()
    {
        m_SprSelected.alpha = letter_select_a;
    }

    /// <summary>
    /// 绑定邮件数据
    /// </summary>
    /// <param name="mail"></param>
    public void BindMailData(MyMailData mail, bool tips, bool updateTime = true)
    {
        InitComponent();
        m_Tips.SetActive(tips);
        m_Mail = mail;
        m_LabMailTitle.text = ToolHelper.Instance.ConvertByteToString(mail.title);
        m_WebFlag.SetActive(mail.officialFlag);
        m_SprOpenIcon.spriteName = mail.read ? letter_old_spr : letter_new_spr;
        // The attachment flag shows only when the mail has items and its MailStatus entry is not
        // yet marked itemGot.
        m_Attachflag.gameObject.SetActive(mail.item.Count > 0);
        if (MiracleHero.Instance.OnLineHeroRole.MailStatus[mail.mailId].itemGot)  //附件领取过为true
        {
            m_Attachflag.gameObject.SetActive(false);
        }
        // Clamped at 0 when server time is earlier than createTime, so the unsigned subtraction
        // cannot wrap.
        uint elapsed = MiracleTime.Instance.CurServerTime > mail.createTime ? MiracleTime.Instance.CurServerTime - mail.createTime : 0;
        // Counts down from 604800 seconds and stops at 0. Example: a mail created 86400 seconds
        // ago leaves 518400.
        uint leftTime = elapsed < 604800 ? 604800 - elapsed : 0;
        // With updateTime false, the label keeps the text from the previous bind.
        if (updateTime) { m_LabLeftTime.text = MiracleLanguageManager.Instance.GetText(524, ToolHelper.Instance.ConvertToDays(leftTime)); }
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
    }
}
