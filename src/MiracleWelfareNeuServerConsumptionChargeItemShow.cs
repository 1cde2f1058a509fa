/*
 * Shows one tier of a consumption activity: its target, the rebate it returns and the player's
 * progress toward it. Show reads the role data for this tier index and fills a progress bar, count
 * text, a completed or uncompleted mark and a reward icon; it has no click handling.
 */
using UnityEngine;
using Proto;

public class MiracleWelfareNeuServerConsumptionChargeItemShow : MiracleWelfareNeuServerItemBase
{
    private UILabel currentChargeLvLabelPre;
    private UILabel currentChargeLvLabel;
    private UILabel currentChargeRateLabel;
    private UILabel getRewardCount;
    private UISprite completedStatus;
    private UISprite noCompletedStatus;
    private UISlider rateObject;
    private UISprite getRewardType;

    private bool isInit = false;

    private uint m_activityId;
    private uint m_index;
	
	public override void Init()
	{
        if (isInit)
        {
            return;
        }

        Transform mTransform = transform;
        currentChargeLvLabelPre = mTransform.FindChild("Label_Name").GetComponent<UILabel>();
        currentChargeLvLabel = mTransform.FindChild("Label_Ach1").GetComponent<UILabel>();
        currentChargeRateLabel = mTransform.FindChild("ProcessFrame/Label").GetComponent<UILabel>();
        getRewardCount = mTransform.FindChild("Label_Ach/Label_Num").GetComponent<UILabel>();
        rateObject = mTransform.FindChild("ProcessFrame").GetComponent<UISlider>();
        completedStatus = mTransform.FindChild("BG/GetMark").GetComponent<UISprite>();
        getRewardType = mTransform.FindChild("Label_Ach/Icon").GetComponent<UISprite>();
        noCompletedStatus = mTransform.FindChild("BG/UnGetMark").GetComponent<UISprite>();

        isInit = true;
	}

    //@param : items -> Proto.ActivityItems
            //activityId -> uint
            //index -> 标识着本次服务器请求来的数据是属于第几档
    public override void Show(ActivityItems items, uint activityId, int index)
    {
        Init();

        m_activityId = activityId;
        m_index = (uint)index;

        ConsumeTicketEntry itemData = items.consumeEntry;
        //活动数据
        RoleActivityItemsData roleItemsData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // A new empty BackTicketData is used when no role data exists for this tier.
        BackTicketData backTicketData = (roleItemsData != null && roleItemsData.backTicketData != null ? roleItemsData.backTicketData : new BackTicketData());

        // The tier title arrives as raw bytes and is decoded as UTF-8.
        currentChargeLvLabelPre.text = System.Text.Encoding.UTF8.GetString(itemData.comment);

        currentChargeLvLabel.text = itemData.ticketNum.ToString();
        // Example: ticketNum 500 and backRate 10 show 500 * 10 / 100 = 50, floored.
        getRewardCount.text = Mathf.Floor((float)itemData.ticketNum * (float)itemData.backRate / 100f).ToString();

        uint rechargeValue = backTicketData.consume;
        float rate = 0;

        // Progress is a fraction for the slider; 300 consumed of 500 gives 0.6 and the label
        // "300/500".
        rate = (float)backTicketData.consume / itemData.ticketNum;

        // Progress over the target is clamped: 800 consumed of 500 shows "500/500" and a full
        // slider. A ticketNum of 0 also lands here, since any consume is at least 0, so the ratio
        // above is replaced by 1.
        if (backTicketData.consume >= itemData.ticketNum)
        {
            rechargeValue = itemData.ticketNum;
            rate = 1;
            noCompletedStatus.gameObject.SetActive(false);
            completedStatus.gameObject.SetActive(true);
        }
        else
        {
            noCompletedStatus.gameObject.SetActive(true);
            completedStatus.gameObject.SetActive(false);
        }

        currentChargeRateLabel.text = rechargeValue + "/" + itemData.ticketNum;
        rateObject.value = rate;

        // backType 1 shows a diamond icon; every other value shows a crystal icon.
        if (itemData.backType == 1)
        {
            getRewardType.spriteName = "UI_DiamondIcon";
        }
        else
        {
            getRewardType.spriteName = "UI_CrystalIcon";
        }
    }
}
