/*
 * Drives a recharge-ranking activity page. Show fills the description, dates and rank rows from
 * the activity config. On a page change it also clears the cached ranking and asks the server for
 * a fresh one. Show2 then renders whatever ranking response is cached in
 * MiracleWelfareNeuServerData: the player's total, the claim button, the top entry, each row's
 * player and a 3D model built from the response's equipment info. The claim button sends a
 * take-award request, the recharge button opens the shop, and reward icons open item detail boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Net;
using Proto;
using UnityEngine;

public class MiracleWelfareNeuServerRechargeRank : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    private UITexture texture;

    private UILabel desLabel;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;

    private UILabel firstPersonName;
    private UILabel firstRechargeNumber;
    private GameObject firstRechargeNumberPre;

    private GameObject myInfo;
    private GameObject getedReward;
    private UILabel myRechargeNumber;
    private UILabel myRechargeLv;



    private UILabel rechargeNeed;


    private UILabel getRewardLabel;

    private UILabel endLabel;

    private UIScrollView scrollView;
    private UIPanel scrollViewPanel;

    private UIGrid grid;
    private MiracleNeuServerRechargeRankItem itemPrefab;


    private List<MiracleNeuServerRechargeRankItem> itemList = new List<MiracleNeuServerRechargeRankItem>();
    /// <summary>
    /// Six fixed reward slots, matched to children Item01 to Item06 in Init; SetItemList shows only
    /// as many as the reward entry has items and hides the rest.
    /// </summary>
    private MiracleWelfareNSRechargerewardGoods[] rewardItems = new MiracleWelfareNSRechargerewardGoods[6];


    private UILabel gotoRechargeLabel;
    private GameObject gotoRechargeReward;

    private GameObject getRechargeReward;
    private GameObject redTips;
    private bool isInit = false;

    private bool isValidGetReward = true;


    /// <summary>
    /// Set by Show and sent by both the ranking request and the claim request, so Show must run
    /// before either is sent.
    /// </summary>
    private uint actId;

    /// <summary>
    /// Request throttle: a ranking request goes out only when timeCurrent has reached timeLimit,
    /// and AddTime raises timeCurrent once a second after each send. Both start at 1, so the first
    /// request always passes.
    /// </summary>
    private int timeLimit = 1;
    private int timeCurrent = 1;

    /// <summary>
    /// Saved by Show. Show2 reads its first item's award threshold, its end time and endShowTime
    /// from it, so Show must run before Show2.
    /// </summary>
    private ActivityComment tempActivityComment;

    /// <summary>
    /// Looks up every widget by child path and sets default texts. The isInit guard makes repeated
    /// calls return at once, which is why Show and SetSelfActive both call it first.
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        var tran = this.transform;

        desLabel = tran.FindChild("Label/Label_Info").GetComponent<UILabel>();
        startTimeLabel = tran.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = tran.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();

        firstPersonName = tran.FindChild("First/Label_Name").GetComponent<UILabel>();

        firstRechargeNumber = tran.FindChild("First/Label_Ach").GetComponent<UILabel>();
        firstRechargeNumberPre = tran.FindChild("First/Label").gameObject;
        myInfo = tran.FindChild("Award/Label_My").gameObject;
        endLabel = tran.FindChild("Award/Label_End").GetComponent<UILabel>();
        
        
        getedReward = tran.FindChild("Award/State_Sprite").gameObject;


        myRechargeNumber = tran.FindChild("Award/Label_My/Label_Num").GetComponent<UILabel>();
        myRechargeLv = tran.FindChild("Award/Label_My/Label_RankNum").GetComponent<UILabel>();

        rechargeNeed = tran.FindChild("Award/Label").GetComponent<UILabel>();
        getRewardLabel = tran.FindChild("Award/Btn_Recharge/Label").GetComponent<UILabel>();
        redTips = tran.FindChild("Award/Btn_Recharge/RedTips").gameObject;

        desLabel.text = "";
        startTimeLabel.text = "";
        endTimeLabel.text = "";

        firstPersonName.text = Singleton<MiracleLanguageManager>.Instance.GetText(6860);
        firstRechargeNumber.text = "";
        myRechargeNumber.text = "0";
        myRechargeLv.text = "";
        scrollView = tran.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();

        texture = tran.Find("First/Avatar/AvatarTexture").GetComponent<UITexture>();
        texture.gameObject.SetActive(false);


        grid = tran.FindChild("List/Grid").GetComponent<UIGrid>();

        gotoRechargeLabel = tran.FindChild("Btn_Recharge/Label").GetComponent<UILabel>();
        gotoRechargeReward = tran.FindChild("Btn_Recharge").gameObject;
        getRechargeReward = tran.FindChild("Award/Btn_Recharge").gameObject;
        getRechargeReward.SetActive(false);


        // The template row stays hidden inside the grid. Clones made from it by SetItemList start
        // hidden too and are switched on only when they get data.
        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNeuServerRechargeRankItem>(tran.FindChild("List/Grid/MiracleNeuServerRechargeRankItem").gameObject);
        if (itemPrefab.gameObject.activeSelf)
        {
            itemPrefab.gameObject.SetActive(false);
        }

        for (int index = 0; index < 6; index++)
        {
            // Children are named by one-based number, so index 0 finds "Award/RewardItem/Item01"
            // and index 5 finds "Item06".
            rewardItems[index] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(tran.FindChild("Award/RewardItem/Item0" + (index + 1)).gameObject);
            rewardItems[index].gameObject.SetActive(false);
        }

        gotoRechargeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(600);
        myRechargeLv.text = Singleton<MiracleLanguageManager>.Instance.GetText(700);
        endLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(90006305);
        UIEventListener.Get(gotoRechargeReward).onClick = ClickGotoRechage;
        isInit = true;

        // The avatar widget shows the texture Miracle3DUIModelManager returns. It stays hidden
        // until Show2 finds equipment info in a response.
        texture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
    }

    public void Show(ActivityComment comment, bool isChangePage)
    {
        Init();
        actId = comment.id;
        tempActivityComment = comment;
        if (isChangePage)
        {
            // Dropping the cached response before requesting a new one makes any Show2 call in
            // between skip the server-data part, rather than show the previous activity's ranking.
            Singleton<MiracleWelfareNeuServerData>.Instance.chargeRankRes = null;
            SendCmdActivityGetChargeRankReq();
        }
        // Any earlier 3D model is removed here; Show2 creates a new one only when the response
        // carries equipment info.
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        // The shown end time is endShowTime days before the real end. For example, with
        // endShowTime 2 the label shows end minus 172800 seconds.
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end - 24 * 60 * 60 * comment.endShowTime));
        // isShowDetail toggles the top entry's charge amount and its prefix label, and the same
        // flag is passed to every row.
        if (comment.isShowDetail)
        {
            firstRechargeNumber.gameObject.SetActive(true);
            firstRechargeNumberPre.SetActive(true);
        }
        else
        {
            firstRechargeNumber.gameObject.SetActive(false);
            firstRechargeNumberPre.SetActive(false);
        }
        SetItemList(comment.actItems, comment.id, isChangePage, comment.isShowDetail);
    }

    /// <summary>
    /// Renders the cached server response. Without one, only the end-of-activity check at the
    /// bottom runs.
    /// </summary>
    public void Show2()
    {
        if (Singleton<MiracleWelfareNeuServerData>.Instance.chargeRankRes != null)
        {
            CmdActivityGetChargeRankRes dataS2c =  Singleton<MiracleWelfareNeuServerData>.Instance.chargeRankRes;
            myRechargeNumber.text = dataS2c.rankData.totalCharge + "";

            // The handler is cleared before a state is chosen, so a handler from an earlier call
            // never stays on the button.
            UIEventListener.Get(getRechargeReward).onClick = null;
            getRechargeReward.SetActive(false);
            redTips.SetActive(false);
            if (dataS2c.rankData.takeTimes == 0)//如果还没领取
            {
                getedReward.SetActive(false);
                // Claiming is possible only when the total charge reaches the award charge of the
                // activity's first item. For example, a total of 500 against 300 enables the
                // button with its red dot, while 200 shows it disabled.
                if (dataS2c.rankData.totalCharge >= tempActivityComment.actItems[0].chargeRankEntry.awardCharge)
                {
                    UIEventListener.Get(getRechargeReward).onClick = SendCmdActivityGetChargeRankRewardReq;
                    Singleton<ToolHelper>.Instance.UpdateBtnState(true, getRechargeReward.GetComponent<UISprite>(), getRewardLabel, null, false);
                    redTips.SetActive(true);
                    getRechargeReward.SetActive(true);
                }
                else
                {
                    getRechargeReward.SetActive(true);
                    Singleton<ToolHelper>.Instance.UpdateBtnState(false, getRechargeReward.GetComponent<UISprite>(), getRewardLabel, null, true);
                }
            }
            else
            {
                // Already claimed: the claimed stamp is shown and the button hidden.
                Singleton<ToolHelper>.Instance.UpdateBtnState(false, getRechargeReward.GetComponent<UISprite>(), getRewardLabel, null, true);
                getedReward.SetActive(true);
                getRechargeReward.SetActive(false);
            }

            if (dataS2c.rankData.rankInfo != null)
            {
                // Each ranking entry goes into the row with the same index, so itemList must hold
                // at least as many rows as the server returns. SetItemList sizes it from
                // actItems.Count minus one.
                for (int index = 0; index < dataS2c.rankData.rankInfo.item.Count; index++)
                {

                    if (index == 0)
                    {
                        firstRechargeNumber.text = dataS2c.rankData.rankInfo.item[0].chargeValue + "";
                        // Player names arrive as UTF-8 bytes.
                        firstPersonName.text = Encoding.UTF8.GetString(dataS2c.rankData.rankInfo.item[0].name);
                    }
                  
                    MiracleNeuServerRechargeRankItem tempItem = itemList[index];
                    tempItem.ShowRoleInfo(dataS2c.rankData.rankInfo.item[index], index);
                    // When the entry is the logged-in hero, the rank label shows its one-based
                    // position, so index 2 shows "3".
                    if (dataS2c.rankData.rankInfo.item[index].roleID == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        myRechargeLv.text = (index + 1).ToString();
                    }
                }
            }

            if (dataS2c.rankData.equipInfo != null)
            {
                texture.gameObject.SetActive(true);
                // The texture is switched on both before and after the model load completes.
                Miracle3DUIModelManager.Instance.CreateRankRole3DModel(dataS2c.rankData.equipInfo, () =>
                {
                    texture.gameObject.SetActive(true);
                });

            }
            else
            {
                texture.gameObject.SetActive(false);
            }
        }

        // Activity times count seconds from 1970-01-01 08:00 UTC, and the end time is rebuilt from
        // that base to compare with server time.
        DateTime startTime = new DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        DateTime endTime = startTime.AddSeconds(tempActivityComment.end);
        uint deltaTime = (uint)(endTime - Singleton<MiracleTime>.Instance.GetServerDateTime()).TotalSeconds;

        // Within the last endShowTime days, the page switches to its ended state: personal info
        // hidden, end label shown, claim button disabled and unhooked. For example, with
        // endShowTime 1 and 3600 seconds left, 3600 is below 86400. This runs after the branch
        // above, so it overrides a claimable state.
        if (deltaTime < 24 * 60 * 60 * tempActivityComment.endShowTime)
        {
            myInfo.SetActive(false);
            endLabel.gameObject.SetActive(true);
            Singleton<ToolHelper>.Instance.UpdateBtnState(false, getRechargeReward.GetComponent<UISprite>(), getRewardLabel, null, true);
            redTips.SetActive(false);
            UIEventListener.Get(getRechargeReward).onClick = null;
        }
        else
        {
            myInfo.SetActive(true);
            endLabel.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Calls Init so the fields exist even if the page is activated before its first Show.
    /// SetActive is only called when the state actually changes.
    /// </summary>
    public void SetSelfActive(bool bState)
    {
        Init();
        if (this.gameObject.activeSelf != bState)
        {
            this.gameObject.SetActive(bState);
        }
    }

    /// <summary>
    /// Only a positive takeTimes changes the view; zero leaves the button as it is.
    /// </summary>
    public void GetReward(uint takeTimes)
    {
        if (takeTimes > 0)
        {
            getedReward.SetActive(true);
            getRechargeReward.SetActive(false);
        }
    }

    public void SetDesLabel(string des)
    {
        desLabel.text = des;
    }

    public void SetStartTimeLabel(string startTimeStr)
    {
        startTimeLabel.text = startTimeStr;
    }

    public void SetEndTimeLabel(string endTimeStr)
    {
        endTimeLabel.text = endTimeStr;
    }

    /// <summary>
    /// Entry 0 of itemsData is not a rank row. Row i shows itemsData[i + 1] labelled rank i + 1, so
    /// 5 entries give 4 visible rows. Rows are created only when too few exist and surplus rows are
    /// hidden, so the list grows but never shrinks.
    /// </summary>
    public void SetItemList(List<ActivityItems> itemsData, uint activityId, bool isChangePage = false, bool showDetail = false)
    {
        for (int i = itemList.Count, count = itemsData.Count; i < count - 1; i++)
        {
            MiracleNeuServerRechargeRankItem item = Instantiate(itemPrefab) as MiracleNeuServerRechargeRankItem;
            item.transform.parent = grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            itemList.Add(item);
        }
        for (int i = 0, max = itemList.Count; i < max; i++)
        {
            if (i < itemsData.Count - 1)
            {
                itemList[i].Init();
                itemList[i].SetShowTotalRecharge(showDetail);
                itemList[i].Show(itemsData[i + 1], activityId, i + 1);
                itemList[i].gameObject.SetActive(true);
                itemList[i].SetRechargeRankLabel("" + (i + 1));

                // The entry whose rank field is 0 supplies the reward slots and the
                // recharge-needed text. Slots beyond its item count are hidden, so 4 award items
                // show slots 0 to 3.
                if (itemsData[i].chargeRankEntry.rank == 0)
                {
                    for (int j = 0; j < rewardItems.Length; j++)
                    {
                        if (j < itemsData[i].chargeRankEntry.awardItems.Count)
                        {
                            rewardItems[j].gameObject.SetActive(true);

                            MiracleWelfareNSRechargerewardGoods rewardItem = rewardItems[j];
                            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)itemsData[i].chargeRankEntry.awardItems[j].itemId);

                            string countStr = Singleton<ToolHelper>.Instance.ComMaxCoinExp(3, itemsData[i].chargeRankEntry.awardItems[j].itemNum);
                            rewardItem.Init();
                            rewardItem.SetCountLabel(countStr);
                            rewardItem.SetIconSprite(itemInfo);
                            // Each slot keeps the entry index and item id, and these come back to
                            // ClickGoodsItem when the slot is tapped.
                            rewardItem.SetIndexAndId(i, (int)itemsData[i].chargeRankEntry.awardItems[j].itemId);
                            rewardItem.SetCall(ClickGoodsItem);
                            rewardItem.SetBgColor(itemInfo.color);
                            rewardItem.gameObject.SetActive(true);
                            rewardItem.SetItemInfo(itemInfo);

                        }
                        else
                        {
                            rewardItems[j].gameObject.SetActive(false);
                        }
                    }

                    rechargeNeed.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6924), itemsData[i].chargeRankEntry.awardCharge);
                }
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        if (isChangePage)
        {
            // On a page change, spring motion is stopped and the view position and clip offset are
            // set back to zero, so the new list starts at the top.
            scrollView.DisableSpring();

            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
        // The grid lays out the rows that were just shown or hidden on its next update.
        grid.repositionNow = true;
    }

    /// <summary>
    /// Closes any open item box, then looks the id up. Type 1 items open the equipment box, using
    /// equipment data and the hero's occupation; other items open the consumable box. Ids with no
    /// item info, and type 1 ids with no equipment info, open nothing.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        MiracleUIManager.Instance.CloseItemBox();
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (itemInfo != null)
        {
            if (itemInfo.type == 1)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                if (equip != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIComboBox, Vector3.zero, m_BoxInfo =>
                    {
                        MiracleItemInfo itemdata = new MiracleItemInfo();
                        itemdata.Data2ItemData(equip);
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(itemdata, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                }
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIComboBox, Vector3.zero, m_BoxInfo =>
                {
                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
                });
            }
        }
    }
    /// <summary>
    /// Sends the ranking request for actId, then resets timeCurrent and restarts the one-second
    /// AddTime timer. CancelInvoke first keeps a single timer running. Calls made before the
    /// counter reaches timeLimit are dropped.
    /// </summary>
    public void SendCmdActivityGetChargeRankReq()
    {
        if (timeCurrent >= timeLimit)
        {
            CmdActivityGetChargeRankReq req = new CmdActivityGetChargeRankReq();
            req.actId = actId;
            byte[] data = BaseMessage.Instance.GetData<CmdActivityGetChargeRankReq>(req, 6511);
            NetClient.Instance.SendData(data, true);
            timeCurrent = 0;
            CancelInvoke("AddTime");
            InvokeRepeating("AddTime", 0.0f, 1.0f);
        }
    }
    public void AddTime()
    {
        timeCurrent++;
    }
    /// <summary>
    /// Sends a take-award request for actId with index 0; the button and stamp are not changed
    /// here.
    /// </summary>
    public void SendCmdActivityGetChargeRankRewardReq(GameObject go)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = 0;

        byte[] data = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(req, 6505);
        NetClient.Instance.SendData(data, true);

    }
    /// <summary>
    /// Closes any open item box and opens the shop panel. The page and depth are set in the
    /// callback, once the panel is shown.
    /// </summary>
    public void ClickGotoRechage(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, shopmanger =>
        {
            shopmanger.ShowMainMail(3);
            shopmanger.m_recharge.ChangeDepth(4, 0);
        });
    }
}
