/*
 * Drives the mail screen: it lists the hero's mail, shows the selected mail's body and
 * attachments, and sends read, claim, delete and claim-all requests to the server. Mail data and
 * per-mail status come from the hero singleton's MailDatas and MailStatus. The server's responses
 * update those entries, and the screen is then redrawn. InitComponent must run before anything
 * touches the cached widgets, so both Start and SubFreshMainList call it. FreshMailList loads the
 * cell prefab once, and SetMailList then reuses pooled cells by index. Showing a cell through
 * SelectMail sets m_lastSelectMaillCell, which the button and response handlers later read.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using Proto;
using Net;
public class MiracleUIMailManager : MonoBehaviour
{
    public GameObject m_attach;
    public GameObject m_BtnGet;
    UIGrid m_mailgrid;
    public UILabel m_LabAttFromTime;
    public UILabel m_LabAttContent;
    public MiracleUIAttachItem[] m_AttachItems;
    UILabel m_btntext;

    public GameObject m_noAttach;
    public GameObject m_BtnRemove;
    public UILabel m_LabNoAttFromTime;
    public UILabel m_LabNoAttContent;
    public UILabel m_LabLink;
    public UILabel m_LabMailTitle;

    public UIGrid m_grid;
    List<MiracleUISocialMailCell> m_mailList = new List<MiracleUISocialMailCell>();
    UIScrollView m_scrollview;
    GameObject m_lastSelectMaillCell;
    public ulong mailId;
    MiracleUISocialManager m_SocialManager;
    bool init = false;
    GameObject m_HotKeyGetItems;
    UIScrollView m_noAttackScroll;
    UIScrollView m_AttackScroll;
    GameObject notHaveMailTip;

    /// <summary>
    /// Looks up every widget by its child path under this object, and the init flag makes any
    /// repeat call return at once. That lets a list refresh arriving before Start still find its
    /// widgets. Both detail panels start hidden, and the empty-mail tip is hidden too.
    /// </summary>
    public void InitComponent()
    {
        if (init)
        {
            return;
        }

        init = true;

        Transform tr = transform;

        m_attach = tr.FindChild("Attach").gameObject;
        m_BtnGet = tr.FindChild("Attach/UI_GetBtn").gameObject;

        m_btntext = tr.FindChild("Attach/UI_GetBtn/Label").GetComponent<UILabel>();

        m_noAttach = tr.FindChild("NoAttach").gameObject;
        m_BtnRemove = tr.FindChild("NoAttach/UI_DelBtn").gameObject;

        m_attach.SetActive(false);
        m_noAttach.SetActive(false);

        m_LabAttFromTime = tr.FindChild("Attach/Properties/LabFromTime").GetComponent<UILabel>();
        m_LabAttContent = tr.FindChild("Attach/Properties/LabContent").GetComponent<UILabel>();
        m_LabNoAttFromTime = tr.FindChild("NoAttach/Properties/LabFromTime").GetComponent<UILabel>();
        m_LabNoAttContent = tr.FindChild("NoAttach/Properties/LabContent").GetComponent<UILabel>();
        m_LabMailTitle = tr.FindChild("MailTitle").GetComponent<UILabel>();

        // Exactly five attachment slots are looked up, named UI_Item01 through UI_Item05, and
        // SetAttachMailContent indexes into this array by attachment position.
        m_AttachItems = new MiracleUIAttachItem[5];
        for (int i = 0; i < 5; i++)
        {
            Transform Att_Tr = tr.FindChild("Attach/Item/UI_Item0" + (i + 1).ToString());
            m_AttachItems[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAttachItem>(Att_Tr.gameObject);
        }

        m_mailgrid = m_attach.transform.FindChild("Item").GetComponent<UIGrid>();

        m_grid = tr.FindChild("MailList/Grid").GetComponent<UIGrid>();
        m_scrollview = tr.FindChild("MailList").GetComponent<UIScrollView>();
        m_noAttackScroll = tr.FindChild("NoAttach/Properties").GetComponent<UIScrollView>();
        m_AttackScroll = tr.FindChild("Attach/Properties").GetComponent<UIScrollView>();

        // The social manager sits on the parent object and is told to recompute its unread-mail
        // indicator after reads, claims and refreshes.
        m_SocialManager = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISocialManager>(tr.parent.gameObject);

        m_LabLink = tr.FindChild("NoAttach/Properties/LabLink").GetComponent<UILabel>();

        m_HotKeyGetItems = tr.FindChild("Attach/UI_FastGetBtn").gameObject;
        UIEventListener.Get(m_HotKeyGetItems).onClick = OnHotKeyGetItems;
        UILabel label = tr.FindChild("Attach/UI_FastGetBtn/Label").GetComponent<UILabel>();
        label.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LanguageEnum.OneKey);
        notHaveMailTip = tr.FindChild("Label").gameObject;
        notHaveMailTip.SetActive(false);
    }

    /// <summary>
    /// Asks for confirmation in a prompt box first, and the claim-all request is sent only from the
    /// confirm callback.
    /// </summary>
    public void OnHotKeyGetItems(GameObject go)
    {
        // 验证
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
        {
            string description = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LanguageEnum.MailIsSureToGetAllItem);
            box.ShowBox(description, delegate()
            {
                SendMailOneButtonGetItem();
            }, null, false);
        });
    }

    /// <summary>
    /// The request carries no fields, since it asks the server to claim attachments from all mail
    /// rather than one mail id.
    /// </summary>
    public void SendMailOneButtonGetItem()
    {
        CmdMailOneButtonGetItemReq c = new CmdMailOneButtonGetItemReq();
        byte[] data = Message<MailHotKeyGetItemMessage>.Instance.GetData<CmdMailOneButtonGetItemReq>(c);
        NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// The response handlers are registered only while this object is enabled, and OnDisable
    /// removes the same pair, so no response is handled twice or while the screen is hidden.
    /// </summary>
    public void OnEnable()
    {
        EventDispatcher.Instance.AddEventListener((ushort)CmdId.MailGetItemRes, Mail_GetItemRes);
        EventDispatcher.Instance.AddEventListener((ushort)CmdId.MailReadRes, Mail_ReadRes);
    }

    public void OnDisable()
    {
        EventDispatcher.Instance.RemoveEventListener((ushort)CmdId.MailGetItemRes, Mail_GetItemRes);
        EventDispatcher.Instance.RemoveEventListener((ushort)CmdId.MailReadRes, Mail_ReadRes);
    }

    public void Start()
    {
        InitComponent();
        UIEventListener.Get(m_BtnGet).onClick = GetMailItem;
        UIEventListener.Get(m_BtnRemove).onClick = RemoveMailItem;

    }
    /// <summary>
    /// 提取邮件
    /// </summary>
    /// <param name="go"></param>
    public void GetMailItem(GameObject go)
    {
        MiracleUISocialMailCell lastSelect = m_lastSelectMaillCell.GetComponent<MiracleUISocialMailCell>();
        if (null != lastSelect)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(lastSelect.m_Mail.mailId))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus[lastSelect.m_Mail.mailId].itemGot)
                {
                    //删除邮件
                    RemoveMail(lastSelect);
                }
                else
                {
                    GotMailItem(lastSelect);
                }
            }
            else
            {
                RemoveMail(lastSelect);
            }
        }
    }
    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="go"></param>
    public void RemoveMailItem(GameObject go)
    {
        MiracleUISocialMailCell lastSelect = m_lastSelectMaillCell.GetComponent<MiracleUISocialMailCell>();
        if (null != lastSelect)
        {
            //删除邮件
            RemoveMail(lastSelect);
        }
    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="lastSelect"></param>
    public void RemoveMail(MiracleUISocialMailCell lastSelect)
    {
        CmdMailRemoveReq c = new CmdMailRemoveReq();
        c.mailId = lastSelect.m_Mail.mailId;
        byte[] data = Message<MailRemoveMessage>.Instance.GetData<CmdMailRemoveReq>(c);
        NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Sends a request to claim the attachments of one mail, and the result arrives in
    /// Mail_GetItemRes.
    /// </summary>
    public void GotMailItem(MiracleUISocialMailCell lastSelect)
    {
        CmdMailGetItemReq c = new CmdMailGetItemReq();
        c.mailId = lastSelect.m_Mail.mailId;
        byte[] data = Message<MailMessage>.Instance.GetData<CmdMailGetItemReq>(c);
        NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Sent by SelectMail only for mail still marked unread, and the result arrives in
    /// Mail_ReadRes.
    /// </summary>
    public void Mail_ReadReq(MyMailData mailData)
    {
        CmdMailReadReq c = new CmdMailReadReq();
        c.mailId = mailData.mailId;
        byte[] data = Message<MailReadMessage>.Instance.GetData<CmdMailReadReq>(c);
        NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Claiming also counts as reading, so both status flags are set. The button label switches to
    /// Delete, because the next click on it should remove the mail.
    /// </summary>
    public void Mail_GetItemRes(NetMsg msg)
    {
        using (MemoryStream rec = new MemoryStream(msg.data))
        {
            CmdMailGetItemRes res = Serializer.Deserialize<CmdMailGetItemRes>(rec);

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(res.mailId))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus[res.mailId].readed = true;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus[res.mailId].itemGot = true;
            }
            if (null != m_btntext)
            {
                m_btntext.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LanguageEnum.Delete);
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.ContainsKey(res.mailId))
            {
                MyMailData m_mail = Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas[res.mailId];
                m_mail.read = true;
                // Rebinds the currently selected cell with this mail, which treats the claimed
                // mail as the one on screen. The attachment panel is then redrawn so its items
                // show gray.
                MiracleUISocialMailCell lastSelect = m_lastSelectMaillCell.GetComponent<MiracleUISocialMailCell>();
                lastSelect.BindMailData(m_mail, true, false);
                m_SocialManager.HasUnReadMailState();
                Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Mail, true);

                SetAttachMailContent(m_mail);

            }

            // The list is rebuilt afterwards, which re-sorts it and selects the first mail again.
            FreshMailList();
        }
    }

    /// <summary>
    /// Unlike the claim response, this rebinds the selected cell only when its id matches the
    /// response. A read result that arrives after the player has moved to another mail then leaves
    /// that mail's cell alone.
    /// </summary>
    public void Mail_ReadRes(NetMsg msg)
    {

        using (MemoryStream rec = new MemoryStream(msg.data))
        {
            CmdMailReadRes res = Serializer.Deserialize<CmdMailReadRes>(rec);

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(res.mailId))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus[res.mailId].readed = true;
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.ContainsKey(res.mailId))
            {
                MyMailData m_mail = Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas[res.mailId];

                m_mail.read = true;
                MiracleUISocialMailCell lastSelect = m_lastSelectMaillCell.GetComponent<MiracleUISocialMailCell>();
                if (lastSelect.m_Mail.mailId == res.mailId)
                {
                    lastSelect.BindMailData(m_mail, true, false);
                }
                m_SocialManager.HasUnReadMailState();
                // Marks the mail data as changed for the save manager, just as the claim response
                // does.
                Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Mail, true);
            }
        }
    }

    /// <summary>
    /// Deactivates the pooled cells without destroying them, so SetMailList can reuse them later.
    /// </summary>
    public void HideMailCell()
    {
        for (int i = 0; i < m_mailList.Count; i++)
        {
            if (null != m_mailList[i])
            {
                if (m_mailList[i].gameObject.activeSelf)
                {
                    m_mailList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The mail cell prefab is loaded on first need and kept for later refreshes.
    /// </summary>
    [HideInInspector]
    UnityEngine.GameObject m_prefab = null;
    /// <summary>
    /// On the first call the list is built inside the asset-load callback. On later calls it is
    /// built straight away. Either way SubFreshMainList runs once the prefab is set.
    /// </summary>
    public void FreshMailList()
    {
        if (null == m_prefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIMail", MiracleEnumType.TargetType.UIPrefab, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                m_prefab = (UnityEngine.GameObject)asset;
                SubFreshMainList();
            });
        }
        else
        {
            SubFreshMainList();
        }
    }
    //获取有效邮件，去除已删除的邮件
    public List<MyMailData> GetValidMail()
    {
        List<MyMailData> mailList = new List<MyMailData>(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Values);
        List<MyMailData> removeList = new List<MyMailData>();
        for (int i = 0; i < mailList.Count; i++)
        {
            //已删除的邮件,空的邮件数据
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(mailList[i].mailId))
            {
                removeList.Add(mailList[i]);
            }
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            mailList.Remove(removeList[i]);
        }

        return mailList;
    }


    /// <summary>
    /// Pinned mail (topFlag) is sorted separately and always placed above the rest, whatever the
    /// other sort keys say. For example, an old read pinned mail still comes before a new unread
    /// normal one.
    /// </summary>
    public void SubFreshMainList()
    {
        InitComponent();
        // This checks the count of valid mail, not the raw MailDatas count.
        List<MyMailData> systemList = GetValidMail();
        if (systemList.Count > 0)
        {
            notHaveMailTip.SetActive(false);
            List<MyMailData> topList = new List<MyMailData>();
            List<MyMailData> restList = new List<MyMailData>();
            for (int i = 0; i < systemList.Count; i++)
            {
                if (systemList[i].topFlag)
                {
                    topList.Add(systemList[i]);

                }
                else
                {
                    restList.Add(systemList[i]);
                }
            }
            MailListSort(topList);
            MailListSort(restList);

            systemList.Clear();

            for (int i = 0; i < topList.Count; i++)
            {
                systemList.Add(topList[i]);
            }
            for (int i = 0; i < restList.Count; i++)
            {
                systemList.Add(restList[i]);
            }
            SetMailList(systemList);
        }
        else
        {

            // With no mail left, whichever detail panel is open is closed, the stale selected cell
            // is hidden, and the title is cleared before the empty tip is shown.
            if (m_attach.activeSelf)
            {
                m_attach.SetActive(false);
            }
            else if (m_noAttach.activeSelf)
            {
                m_noAttach.SetActive(false);
            }

            if (null != m_lastSelectMaillCell)
            {
                m_lastSelectMaillCell.gameObject.SetActive(false);
            }

            m_LabMailTitle.text = "";
            notHaveMailTip.SetActive(true);
        }

        // Runs on both branches, so the unread indicator stays current even when the list is
        // empty.
        m_SocialManager.HasUnReadMailState();
    }

    /// <summary>
    /// Does nothing until the prefab has loaded. Cells are reused by index and bound to the new
    /// data. A slot holding null gets a fresh cell, and extra entries are appended.
    /// </summary>
    public void SetMailList(List<MyMailData> list)
    {
        if (null != m_prefab)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (i < m_mailList.Count)
                {
                    if (null != m_mailList[i])
                    {
                        m_mailList[i].BindMailData(list[i], true, true);
                    }
                    else
                    {
                        m_mailList[i] = CreateNewMail(list[i]);
                    }
                }
                else
                {
                    MiracleUISocialMailCell m_Mail = CreateNewMail(list[i]);
                    m_mailList.Add(m_Mail);
                }

                if (m_mailList[i] != null)
                {
                    // Rows are spaced 108 units apart going down, so index 0 sits at y 0 and index
                    // 3 at y -324.
                    m_mailList[i].transform.localPosition = new Vector3(0, -108 * i, 0);
                }

            }
            // Cells beyond the new list length are only hidden, so a later, longer list can reuse
            // them.
            if (m_mailList.Count > list.Count)
            {
                for (int i = list.Count; i < m_mailList.Count; i++)
                {
                    if (null != m_mailList[i])
                    {
                        if (m_mailList[i].gameObject.activeSelf)
                        {
                            m_mailList[i].gameObject.SetActive(false);
                        }
                    }
                }
            }

            // A non-empty list activates this object, repositions the grid and selects the first
            // cell, which also opens its detail panel. An empty list deactivates the whole screen
            // object.
            if (list.Count > 0)
            {
                if (!gameObject.activeSelf)
                {
                    gameObject.SetActive(true);
                }
                m_grid.Reposition();

                if (null != m_mailList[0])
                {
                    SelectMail(m_mailList[0].gameObject);
                }
                m_scrollview.ResetPosition();
            }
            else
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The comparator works key by key, and the first key that differs decides the order. Unread
    /// comes first, because false compares below true. Then official mail comes first, since its
    /// arguments are swapped. Then mail with attachments comes first, then unclaimed before
    /// claimed. Last, newer createTime comes first. Mail equal on all five keys compares as 0.
    /// </summary>
    public void MailListSort(List<MyMailData> list)
    {
        //优先级：1、未读   2、官方消息 3、是否有附件 4、是否领取附件 5、最近消息
        list.Sort(delegate(MyMailData data1, MyMailData data2)
        {
            int cp_result = 1;
            //1、是否已读
            cp_result = data1.read.CompareTo(data2.read);
            if (cp_result != 0)
            {
                return cp_result;
            }
            //2。是否官方消息
            cp_result = data2.officialFlag.CompareTo(data1.officialFlag);
            if (cp_result != 0)
            {
                return cp_result;
            }
            //3、是否有附件
            bool dataInt3 = (data1.item.Count > 0);
            cp_result = (data2.item.Count > 0).CompareTo(dataInt3);
            if (cp_result != 0)
            {
                return cp_result;
            }
            //4、是否有领取
            cp_result = data1.itemGot.CompareTo(data2.itemGot);
            if (cp_result != 0)
            {
                return cp_result;
            }
            cp_result = data2.createTime.CompareTo(data1.createTime);
            if (cp_result != 0)
            {
                return cp_result;
            }
            return cp_result;
        });

    }

    /// <summary>
    /// Returns null and destroys the new instance if the grid is missing. SetMailList stores that
    /// null slot and tries again to fill it on the next refresh.
    /// </summary>
    public MiracleUISocialMailCell CreateNewMail(MyMailData mailData)
    {

        GameObject cell = MiracleResourceManager.Instance.Instantiate(m_prefab, "UIMail");
        if (null == m_grid)
        {
            Destroy(cell);
            return null;
        }
        cell.transform.parent = m_grid.transform;
        // The scale is reset after reparenting, so the cell is not scaled by the grid's transform.
        cell.transform.localScale = Vector3.one;

        UIEventListener.Get(cell).onClick = SelectMail;

        MiracleUISocialMailCell mailCell = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISocialMailCell>(cell);
        mailCell.BindMailData(mailData, true, true);
        return mailCell;
    }

    /// <summary>
    /// Clears the highlight on the previous cell before the new one is marked. The item count
    /// chooses the detail panel: mail with no attachments uses the panel with the delete button and
    /// link, and any other mail uses the attachment panel. The chosen panel's scroll is reset to
    /// the top.
    /// </summary>
    public void SelectMail(GameObject go)
    {
        if (null != m_lastSelectMaillCell)
        {
            MiracleUISocialMailCell lastCell = m_lastSelectMaillCell.GetComponent<MiracleUISocialMailCell>();
            lastCell.ResetState();
        }

        MiracleUISocialMailCell mailCell = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISocialMailCell>(go.gameObject);
        m_lastSelectMaillCell = go;

        mailCell.SelectCell();

        if (mailCell.m_Mail.item.Count == 0)
        {
            SetNoAttachMailContent(mailCell.m_Mail);
            m_noAttackScroll.ResetPosition();
        }
        else
        {
            SetAttachMailContent(mailCell.m_Mail);
            m_AttackScroll.ResetPosition();
        }

        // A read request goes out only for unread mail, so selecting the same mail again does not
        // send it twice.
        if (!mailCell.m_Mail.read)
        {
            Mail_ReadReq(mailCell.m_Mail);
        }

        mailId = mailCell.m_Mail.mailId;
    }

    /// <summary>
    /// Shows the attachment panel and hides the other one. The button reads Delete when the items
    /// are claimed or the mail has no status entry, and it reads Get Attachment otherwise. This
    /// matches the branch GetMailItem takes when the button is clicked.
    /// </summary>
    public void SetAttachMailContent(MyMailData mail)
    {

        if (!m_attach.activeSelf)
        {
            m_attach.SetActive(true);
        }

        if (m_noAttach.activeSelf)
        {
            m_noAttach.SetActive(false);
        }

        bool gotItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(mail.mailId) && Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus[mail.mailId].itemGot;

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(mail.mailId))
        {
            if (gotItem)
            {
                m_btntext.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LanguageEnum.Delete);
            }
            else
            {
                m_btntext.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LanguageEnum.GetAttchment);
            }
        }
        else
        {
            m_btntext.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)LanguageEnum.Delete);
        }

        //附件位置起始点
        float Startx = 0;
        //间距
        float IntervalX = 120;
        // The first slot's x depends on the attachment count, and each later slot sits 120 units
        // to the right. For example, three items land at -95, 25 and 145. A count outside one to
        // five keeps a starting x of 0.
        switch (mail.item.Count)
        {
            case (1):
                Startx = 0f;
                break;
            case (2):
                Startx = -47.5f;
                break;
            case (3):
                Startx = -95;
                break;
            case (4):
                Startx = -47.5f - 95;
                break;
            case (5):
                Startx = -190;
                break;
            default:
                break;
        }

        //设置附件的位置
        for (int i = 0; i < mail.item.Count; i++)
        {
            m_AttachItems[i].transform.localPosition = new Vector3(Startx + IntervalX * i, 0, 0f);
        }

        //再附件数量内的显示点击已领取或无领取
        for (int i = 0; i < m_AttachItems.Length; i++)
        {
            if (i < mail.item.Count)
            {
                m_AttachItems[i].gameObject.SetActive(true);
                m_AttachItems[i].ShowDetail(mail.item[i]);
                if (gotItem)
                {
                    m_AttachItems[i].SetGray();
                }
                else
                {
                    m_AttachItems[i].SetNormal();
                }
            }
            else
            {
                m_AttachItems[i].gameObject.SetActive(false);
            }
        }

        m_LabMailTitle.text = Singleton<ToolHelper>.Instance.ConvertByteToString(mail.title);
        m_LabAttContent.text = Singleton<ToolHelper>.Instance.PareseMailContent(Singleton<ToolHelper>.Instance.ConvertByteToString(mail.content));
        m_LabAttFromTime.text = Singleton<ToolHelper>.Instance.ConverToLocaltime(mail.createTime);


        // The time label is placed right below the content label, using the content's current
        // height. A long body therefore pushes the time further down.
        m_LabAttFromTime.transform.localPosition = new Vector3(m_LabAttFromTime.transform.localPosition.x
           , m_LabAttContent.transform.localPosition.y - m_LabAttContent.height - m_LabAttFromTime.height, 0);

        m_mailgrid.Reposition();
    }

    /// <summary>
    /// Holds the link kind parsed from the last no-attachment mail shown, and OnClickLink reads it.
    /// </summary>
    int type = 0;
    /// <summary>
    /// Shows the no-attachment panel and hides the link label by default. The link appears only if
    /// the extracted link string contains "=".
    /// </summary>
    public void SetNoAttachMailContent(MyMailData mail)
    {
        if (!m_noAttach.activeSelf)
        {
            m_noAttach.SetActive(true);
        }

        if (m_attach.activeSelf)
        {
            m_attach.SetActive(false);
        }

        m_LabLink.gameObject.SetActive(false);
        m_LabMailTitle.text = Singleton<ToolHelper>.Instance.ConvertByteToString(mail.title);
        m_LabNoAttContent.text = Singleton<ToolHelper>.Instance.PareseMailContent(Singleton<ToolHelper>.Instance.ConvertByteToString(mail.content));
        m_LabNoAttFromTime.text = Singleton<ToolHelper>.Instance.ConverToLocaltime(mail.createTime);

        StringBuilder Link = new StringBuilder();
        Link.Append(Singleton<ToolHelper>.Instance.MailLink(Singleton<ToolHelper>.Instance.ConvertByteToString(mail.content)));
        if (Link.ToString().IndexOf("=") != -1)
        {
            m_LabLink.gameObject.SetActive(true);
            // Takes the single character after the first "=" as the link kind, so that character
            // must be a digit for Parse to succeed. Everything up to the first ">" is then cut and
            // the closing tag removed, leaving only the link text. For example,
            // "<link=1>Sell</link>" gives kind 1 and the text "Sell".
            type = System.Int32.Parse(Link.ToString(Link.ToString().IndexOf("=") + 1, 1));
            Link.Remove(0, Link.ToString().IndexOf(">") + 1);
            Link.Replace("</link>", "");

            m_LabLink.text = "[u]" + Link.ToString() + "[/u]";
            // The width is estimated as character count times font size, and that count includes
            // the four characters of the underline markup.
            m_LabLink.width = m_LabLink.text.Length * m_LabLink.fontSize;
            UIEventListener.Get(m_LabLink.gameObject).onClick = OnClickLink;

            // The link goes below the content, and when the link text is non-empty the time label
            // goes below the link. Otherwise the time label sits below the content, as it does in
            // the attachment panel.
            m_LabLink.transform.localPosition = new Vector3(m_LabNoAttContent.transform.localPosition.x
            , m_LabNoAttContent.transform.localPosition.y - m_LabNoAttContent.height - m_LabLink.height, 0);


            if (Link.ToString() != "")
            {
                m_LabNoAttFromTime.transform.localPosition = new Vector3(m_LabNoAttFromTime.transform.localPosition.x
                    ,  m_LabLink.transform.localPosition.y - m_LabNoAttFromTime.height, 0);

            }
        }
        else
        {
            m_LabNoAttFromTime.transform.localPosition = new Vector3(m_LabNoAttFromTime.transform.localPosition.x
            , m_LabNoAttContent.transform.localPosition.y - m_LabNoAttContent.height - m_LabNoAttFromTime.height, 0);
        }
    }
    /// <summary>
    /// Only kind 1 does anything: it flags the shop to open for selling and opens the auction
    /// house. Any other kind is ignored.
    /// </summary>
    public void OnClickLink(GameObject go)
    {
        switch (type)
        {
            case 1:
                Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell = true;
                Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIAuctionHouse);
                break;
            default:
                break;
        }
    }
}
