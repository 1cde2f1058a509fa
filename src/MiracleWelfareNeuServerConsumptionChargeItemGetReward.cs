/*
 * Shows one row of a consumption activity whose reward grows with how far the player has climbed
 * the activity's consumption tiers. Show reads this row's role data and every tier's role data
 * from MiracleWelfareNeuServerData. It finds the highest tier reached, counting in order from the
 * first, and shows a single reward whose amount is that tier's ticketNum scaled by this row's rate
 * percentage. The claim button is active only while the row is untaken, enough days have passed
 * since backBegin and the first tier is met. Clicking it sends a take-award request with the
 * activityId and index that Show saved.
 */
using UnityEngine;
using Proto;
using Net;
using System;
public class MiracleWelfareNeuServerConsumptionChargeItemGetReward : MiracleWelfareNeuServerItemBase
{
    private UILabel dayLabel;
    private GameObject GetMark;
    private GameObject gotoGetReward;
    private UILabel getRewardLabel;
    private MiracleWelfareNSRechargerewardGoods goosScript;
    private GameObject redPoint;
    private GameObject rewardItem;
    private UILabel noRewardLabel;

    /// <summary>
    /// Init does its lookups once, and Show calls Init every time, so repeated Show calls reuse the
    /// cached widgets.
    /// </summary>
    private bool isInit = false;

    private uint m_activityId;
    /// <summary>
    /// Taken from the role data's own index rather than the row position, and sent by the
    /// take-award request.
    /// </summary>
    private uint m_index;
	
	public override void Init()
	{
        if (isInit)
        {
            return;
        }

        Transform mTransform = transform;
        dayLabel = mTransform.FindChild("Label_Name").GetComponent<UILabel>();
        gotoGetReward = mTransform.FindChild("BG/Btn_Recharge").gameObject;
        redPoint = mTransform.FindChild("BG/Btn_Recharge/Tips").gameObject;
        GetMark = mTransform.FindChild("BG/GetMark").gameObject;
        rewardItem = mTransform.FindChild("RewardItem").gameObject;
        noRewardLabel = mTransform.FindChild("Label").GetComponent<UILabel>();
        getRewardLabel = mTransform.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();

        goosScript = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(mTransform.FindChild("RewardItem/Item01").gameObject);

        getRewardLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(5570);

        isInit = true;
	}

    public override void Show(ActivityItems items, uint activityId, int index)
    {
        Init();

        // Cleared first because a row is shown again with new data, and only the claimable branch
        // turns it back on.
        redPoint.SetActive(false);

        m_activityId = activityId;

        ConsumeTicketEntry itemData = items.consumeEntry;

        ActivityComment commentData = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityComment(activityId);

        RoleActivityItemsData roleItemsData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);

        // A new empty BackTicketData is used when the server has sent nothing for this row, so the
        // reads below need no null checks.
        BackTicketData backTicketData = (roleItemsData != null && roleItemsData.backTicketData != null ? roleItemsData.backTicketData : new BackTicketData());

        m_index = backTicketData.index;

        uint totalCharge = 0;
        // Stays -1 when no tier is reached, which selects the no-reward text below.
        int highestIndex = -1;

        // Walks tiers from the first. Tiers without role data, without a consumeEntry or with a
        // nonzero flag are skipped, and the first tier whose consume falls short ends the walk.
        // Example: ticketNums 100, 300, 600 with consumes 150, 350, 400 give highestIndex 1.
        for (int i = 0; i < commentData.actItems.Count; i++)
        {
            RoleActivityItemsData temp = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, i);
            if (temp != null)
            {
                if (temp.backTicketData != null)
                {
                    if (commentData.actItems[i].consumeEntry != null && commentData.actItems[i].consumeEntry.flag == 0)
                    {
                        if (temp.backTicketData.consume >= commentData.actItems[i].consumeEntry.ticketNum)
                        {
                            // totalCharge is taken from this row's own consume, and only once some
                            // tier qualifies; otherwise it stays 0.
                            totalCharge = backTicketData.consume;
                            highestIndex = i;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }

        // takeTimes 0 means this row has not been claimed yet; otherwise the taken mark replaces
        // the button.
        if (backTicketData.takeTimes == 0)
        {
            GetMark.SetActive(false);
            gotoGetReward.SetActive(true);

            bool isTimeIn = false;
            //是否在领取时间之内
            bool isChargeNumEnough = false;
            //是否累计充值达到某个额度             

            DateTime starTime = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
            //时间起始点 
            int begin = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - starTime.AddSeconds(commentData.backBegin)).TotalSeconds;
            // begin counts seconds since backBegin, measured from a 1970-01-01 08:00 UTC epoch.
            // Adding one day before the integer division makes the first day count as day 1.
            // Example: begin 90000 gives (90000 + 86400) / 86400 = 2, so rows with day up to 2 are
            // open.
            if ((begin + 24 * 60 * 60) / (24 * 60 * 60) >= itemData.day)
            {
                //开服到至少开启这个资源找回的时间开启
                isTimeIn = true;
            }

            // Requires the first tier to have a consumeEntry. With no tier reached, totalCharge is
            // 0, so this passes only if that ticketNum is 0.
            if (totalCharge >= commentData.actItems[0].consumeEntry.ticketNum)
            {
                //消费达到第一档的额度
                isChargeNumEnough = true;
            }

            // Only this branch binds the click handler and lights the red dot.
            if (isTimeIn && isChargeNumEnough)
            {
                UIEventListener.Get(gotoGetReward).onClick = SendCmdActivityGetRewardReq;
                Singleton<ToolHelper>.Instance.UpdateBtnState(true, gotoGetReward.GetComponent<UISprite>(), getRewardLabel);
                redPoint.SetActive(true);
            }
            else
            {
                Singleton<ToolHelper>.Instance.UpdateBtnState(false, gotoGetReward.GetComponent<UISprite>(), getRewardLabel);

            }
        }
        else
        {
            GetMark.SetActive(true);
            gotoGetReward.SetActive(false);
        }

        string dayIndex = Singleton<ToolHelper>.Instance.GetNumString2(itemData.day);
        dayLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(601, dayIndex);

        // backType is used directly as the ItemInfo id of the reward, with 0 read as id 2.
        int type = (int)itemData.backType;

        if (type == 0)
        {
            type = 2;
        }

        if (highestIndex > -1)
        {
            rewardItem.SetActive(true);
            noRewardLabel.gameObject.SetActive(false);

            // Example: a reached tier with ticketNum 1000 and rate 15 gives 1000 * 15 / 100 = 150;
            // fractions are floored before formatting.
            float totalNum = (float)commentData.actItems[highestIndex].consumeEntry.ticketNum * itemData.rate / 100f;

            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(type);

            goosScript.Init();
            string count = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, (uint)Mathf.Floor(totalNum));
            goosScript.SetCountLabel(count);
            goosScript.SetIconSprite(info);

            // Slot index is 0 because this row has a single reward; the id is handed back to
            // ClickGoodsItem.
            goosScript.SetIndexAndId(0, type);
            goosScript.SetCall(ClickGoodsItem);
            goosScript.SetBgColor(info.color);
            goosScript.gameObject.SetActive(true);
            goosScript.SetItemInfo(info);
        }
        else
        {
            rewardItem.SetActive(false);

            noRewardLabel.gameObject.SetActive(true);
            if (type == 1)
            {
                noRewardLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6076);
            }
            else
            {
                noRewardLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6077);
            }

        }

    }


    //发送请求领取礼包的请求
    public void SendCmdActivityGetRewardReq(GameObject go)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = m_activityId;
        req.index = m_index;

        // Same message id as the panel-level take-award request.
        byte[] stream = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(req, 6505);
        NetClient.Instance.SendData(stream, true);
    }


    /// <summary>
    /// Closes any open item box first so that only one detail panel is shown. Item type 1 is looked
    /// up as equipment and shown against the online hero's occupation, any other type is shown as a
    /// consumable, and unknown ids do nothing.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {

        MiracleUIManager.Instance.CloseItemBox();
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(id);

        if (info != null)
        {
            if (info.type == 1)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                if (equip != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, (m_BoxInfo) =>
                    {
                        MiracleItemInfo equipInfo = new MiracleItemInfo();
                        equipInfo.Data2ItemData(equip);
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(equipInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                }
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemBoxInfo, Vector3.zero, (m_BoxInfo) =>
                {

                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
                });

            }




        }

    }

}
