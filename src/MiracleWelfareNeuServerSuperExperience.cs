/*
 * Shows the supreme experience page and sends its buy request. Init caches the widgets and binds
 * the buy button once. Show records the activity id and fills the page from the first actItems
 * entry and the role's stored record at index 0. ClickBuy sends the take-award request straight to
 * the network client, not through a page callback. If Show has not run before a click,
 * m_activityId keeps its default of 0.
 */
using UnityEngine;

/// <summary>
/// Supreme experience page of the activity panel (template 16, BuyBuffEntry): description, times,
/// the buff it buys and its price, the progress and the buy button (CmdActivityTakeAwardReq) until
/// the buff is taken (BuyBuffData.takeTimes 1), when the active mark shows instead.
/// </summary>
public class MiracleWelfareNeuServerSuperExperience : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    private UILabel desLabel;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;
    private UILabel costLabel;
    private UISprite costIcon;
    private UILabel buffTimeLabel;
    private UILabel progressLabel;
    private GameObject buyButton;
    private GameObject activeObj;
    /// <summary>
    /// Set by Show and read by ClickBuy.
    /// </summary>
    private uint m_activityId;
    private bool isInit;

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        Transform self = transform;
        desLabel = self.FindChild("Label/Label_Info").GetComponent<UILabel>();
        startTimeLabel = self.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = self.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        costLabel = self.FindChild("Cost/Label").GetComponent<UILabel>();
        costIcon = self.FindChild("Cost/Icon").GetComponent<UISprite>();
        buffTimeLabel = self.FindChild("Label_BuffTime").GetComponent<UILabel>();
        progressLabel = self.FindChild("Label_Progress").GetComponent<UILabel>();
        buyButton = self.FindChild("Btn_Buy").gameObject;
        activeObj = self.FindChild("ActiveMark").gameObject;
        UIEventListener.Get(buyButton).onClick = ClickBuy;
        isInit = true;
    }

    public void Show(Proto.ActivityComment comment, bool isChangePage)
    {
        Init();
        m_activityId = comment.id;
        desLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn);
        startTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin);
        endTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end);

        Proto.BuyBuffEntry entry = comment.actItems.Count > 0 ? comment.actItems[0].buyBuffEntry : null;
        // With no entry, the button and the mark are both hidden. The cost, buff time and progress
        // labels keep whatever they held before.
        if (null == entry)
        {
            buyButton.SetActive(false);
            activeObj.SetActive(false);
            return;
        }
        Proto.RoleActivityItemsData roleData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(comment.id, 0);
        // With no stored record, a new BuyBuffData is used, so the fields below never read a null.
        Proto.BuyBuffData data = (roleData != null && roleData.buyBuffData != null) ? roleData.buyBuffData : new Proto.BuyBuffData();

        ItemInfo costInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)entry.costId);
        // An unknown cost id leaves the icon sprite unchanged.
        if (null != costInfo)
        {
            costIcon.spriteName = costInfo.icon;
        }
        costLabel.text = entry.cost.ToString();
        // buffTime is in seconds.
        buffTimeLabel.text = Singleton<ToolHelper>.Instance.ConvertToTimeDay(entry.buffTime);
        // For example, progress 3 and maxProgress 10 show "3/10".
        progressLabel.text = data.progress + "/" + entry.maxProgress;
        // Only a takeTimes of exactly 1 counts as taken; any other value shows the buy button.
        bool taken = data.takeTimes == 1;
        buyButton.SetActive(!taken);
        activeObj.SetActive(taken);
    }

    public void SetSelfActive(bool bState)
    {
        Init();
        if (gameObject.activeSelf != bState)
        {
            gameObject.SetActive(bState);
        }
    }

    void ClickBuy(GameObject go)
    {
        // An open item box is closed before the request goes out.
        MiracleUIManager.Instance.CloseItemBox();
        Proto.CmdActivityTakeAwardReq req = new Proto.CmdActivityTakeAwardReq();
        req.actId = m_activityId;
        // Index 0 matches the index Show used to look up the role record.
        req.index = 0;
        byte[] data = BaseMessage.Instance.GetData<Proto.CmdActivityTakeAwardReq>(req, 6505);
        Net.NetClient.Instance.SendData(data, true);
    }
}
