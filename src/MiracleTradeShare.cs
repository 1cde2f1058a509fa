/*
 * Runs the share pop-up for one market entry, with three buttons named "1", "2" and "3" for guild,
 * world and team. OpenShare positions the pop-up and enables or grays each button from the hero's
 * alliance, level and ownership of the entry. A click lands in OnClickShare: guild and world open
 * the chat panel through OpenPlayerChat, whose callback calls ShareToChatPanle to stash the
 * entry's item, pet or horse in MiracleTradeData and append its bracketed name to the chat input;
 * team sends a friend-data request for the entry's owner. Each path that acts ends in ShareClose,
 * which closes the market's buy panels and hides the pop-up.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class MiracleTradeShare : MonoBehaviour
{
    private bool haveInit = false;
    private MarketEntry operateItem;
    /// <summary>
    /// Market UI root, fetched on first use by ShareClose.
    /// </summary>
    MiracleTradeManager trade;
    /// <summary>
    /// Labels for the three share buttons, at index 0 for button "1" (guild), 1 for "2" (world) and
    /// 2 for "3" (team).
    /// </summary>
    private List<UILabel> btnTransForm;
    public void OpenShare(MarketEntry item, Vector3 pos)
    {
        if (haveInit == false)
        {
            btnTransForm = new List<UILabel>();
            // The children are looked up by the names "1" to "3", the same names OnClickShare
            // parses back into button numbers.
            for (int i = 1; i < 4; i++)
            {
                btnTransForm.Add(transform.Find(i + "").GetComponent<UILabel>());
                UIEventListener.Get(transform.Find(i + "").gameObject).onClick = OnClickShare;
            }
            haveInit = true;
        }

        operateItem = item;
        transform.localPosition = pos;
        gameObject.SetActive(true);

        // A disabled collider stops the button from receiving clicks, and the gray color shows it
        // is unavailable.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            btnTransForm[0].GetComponent<Collider>().enabled = true;
            btnTransForm[0].color = Color.white;
        }
        else
        {
            btnTransForm[0].GetComponent<Collider>().enabled = false;
            btnTransForm[0].color = Color.gray;
        }
        // World sharing needs hero level 10 or more; this collider is its only gate, since
        // OnClickShare does not check level.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= 10)
        {
            btnTransForm[1].GetComponent<Collider>().enabled = true;
            btnTransForm[1].color = Color.white;
        }
        else
        {
            btnTransForm[1].GetComponent<Collider>().enabled = false;
            btnTransForm[1].color = Color.gray;
        }

        // Team sharing is disabled for the hero's own entries; OnClickShare repeats this check.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == (ulong)operateItem.ownerId)
        {
            btnTransForm[2].GetComponent<Collider>().enabled = false;
            btnTransForm[2].color = Color.gray;
        }
        else
        {
            btnTransForm[2].GetComponent<Collider>().enabled = true;
            btnTransForm[2].color = Color.white;
        }
    }

    /// <summary>
    /// 将分享物品分享到聊天栏
    /// </summary>
    public void ShareToChatPanle()
    {
        // An entry shares its item, pet or horse, taking the first that is non-null in that order.
        if (operateItem.item != null)
        {
            // OccBodyItemDic is cleared first, so it holds only this one shared item keyed by
            // occupation and then equipment position.
            Singleton<MiracleTradeData>.Instance.OccBodyItemDic.Clear();
            Dictionary<uint, MiracleItemInfo> tempPartDic = new Dictionary<uint, MiracleItemInfo>();

            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(operateItem.item.infoId);
            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(operateItem.item.infoId);

            MiracleItemInfo equipItemInfo = new MiracleItemInfo();
            equipItemInfo.Data2ItemData(operateItem.item);

            tempPartDic.Add((uint)equipInfo.position, equipItemInfo);

            // An empty occpu files the item under the hero's own occupation; otherwise it goes
            // under the first listed occupation id, e.g. "4#9" uses 4.
            if (string.IsNullOrEmpty(equipInfo.occpu) == true)
            {
                Singleton<MiracleTradeData>.Instance.OccBodyItemDic.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, tempPartDic);
            }
            else
            {
                string[] info = equipInfo.occpu.Split('#');
                Singleton<MiracleTradeData>.Instance.OccBodyItemDic.Add(int.Parse(info[0]), tempPartDic);
            }

            // The item id is queued on the chat panel and the name is appended to the input in
            // square brackets.
            MiracleChatPanel.Instance.equipid.Add(operateItem.item.itemId);
            MiracleChatPanel.Instance.input.value = MiracleChatPanel.Instance.input.value + "[" + Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID) + "]";
        }
        else if (operateItem.pet != null)
        {
            PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)operateItem.pet.infoId);
            // The pet list is replaced with this single pet before its name is appended.
            Singleton<MiracleTradeData>.Instance.petList.Clear();
            Singleton<MiracleTradeData>.Instance.petList.Add(operateItem.pet);
            MiracleChatPanel.Instance.petid.Add(operateItem.pet.id);
            MiracleChatPanel.Instance.input.value = MiracleChatPanel.Instance.input.value + "[" + Singleton<MiracleLanguageManager>.Instance.GetText(petInfo.nameId) + "]";
        }
        else if (operateItem.horse != null)
        {
            HorseInfo horseInfo = InfoMgr<HorseInfo>.Instance.GetInfo(operateItem.horse.infoId);
            MiracleHeroHorse.HeroHorse horse =new MiracleHeroHorse.HeroHorse();
            horse.Data2HeroHorse(operateItem.horse);
            horse.ShareId = operateItem.id;
            // Unlike the item and pet paths, the horse list is appended to rather than cleared,
            // and ShareId links the horse to this market entry.
            Singleton<MiracleTradeData>.Instance.horseList.Add(horse);
            StringJoinner builder = new StringJoinner();
            builder += "[";
            builder +=Singleton<MiracleLanguageManager>.Instance.GetText(horseInfo.nameID);
            builder +=  "]";
            MiracleChatPanel uIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleChatPanel>(MiracleEnumType.UIType.UI_Chat);
            // The horse name is appended only when the chat panel exists and is active.
            if (uIRoot != null && uIRoot.gameObject.activeSelf)
                uIRoot.input.value = uIRoot.input.value +builder.ToString();
        }
    }


    void DelayChatInit()
    {
        ShareToChatPanle();
    }

    void OpenPlayerChat(MiracleEnumType.ChatState type)
    {
        // ShowPanel's callback runs once the chat panel is available, so ShareToChatPanle, which
        // writes to MiracleChatPanel.Instance, is called inside it.
        MiracleUIManager.Instance.ShowPanel<MiracleChatPanel>(MiracleEnumType.UIType.UI_Chat,  Vector3.zero, delegate(MiracleChatPanel ct)
        {
            Singleton<MiracleChatManager>.Instance.IsChatOpen = true;
            Singleton<MiracleChatManager>.Instance.m_chatType = type;
            //第一次进聊天界面
            if ((type == MiracleEnumType.ChatState.Chat_Recent && !MiracleChatButton.Instance.isfirstopen) || type == MiracleEnumType.ChatState.Chat_Guild)
            {
                MiracleChatPanel.Instance.RegisterClickEvent();
            }
            if (MiracleChatButton.Instance.isfirstopen)
            {
                MiracleChatButton.Instance.isfirstopen = false;
            }
            //关闭聊天邀请控件
            MiracleChatButton.Instance.gameObject.SetActive(false);
            ShareToChatPanle();
            ShareClose();
        });
    }

    private void OnClickShare(GameObject eventParam)
    {
        // The clicked object's name is the button number set up in OpenShare; a non-numeric name
        // makes int.Parse throw.
        int btnNum = int.Parse(eventParam.name);
        switch (btnNum)
        {
            case 1://----分享到工会----
                // Repeats the alliance check in case the button was clicked anyway.
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    return;
                }
                OpenPlayerChat(MiracleEnumType.ChatState.Chat_Guild);
                break;
            case 2://----分享到世界-----
                OpenPlayerChat(MiracleEnumType.ChatState.Chat_World);
                break;
            case 3://----分享到队伍----
                // Sharing to a team is refused with text 5215 for the hero's own entry and text
                // 5324 for an entry whose owner id is 0.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == operateItem.ownerId)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5215), true);
                    return;
                }
                if (operateItem.ownerId == 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5324), true);
                    return;
                }
                // isOpenTeamBox is set before the request is sent, marking that the reply for the
                // owner's data should open the team box.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isOpenTeamBox = true;
                FriendDataReqMessage memFriendData = Message<FriendDataReqMessage>.Instance;
                CmdFriendDataReq friendDatamsg = new CmdFriendDataReq ();
                friendDatamsg.roleId = operateItem.ownerId;
                byte[] senddata = memFriendData.GetData<CmdFriendDataReq>(friendDatamsg);
                Net.NetClient.Instance.SendData(senddata);
                ShareClose();
                break;
            default:
                break;
        }
    }

    public void ShareClose()
    {
        // The market root is looked up on first use and then kept.
        if(null == trade)
        {
            trade = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
        }
        // Closes the market's buy panels and trade plane before hiding the pop-up itself.
        trade.m_Market.CloseBuyItemPetObj(null);
        trade.CloseTradePlane(null);
        OnClickClose(null);
    }

    public void OnClickClose(GameObject go)
    {
        gameObject.SetActive(false);
    }
  


}
