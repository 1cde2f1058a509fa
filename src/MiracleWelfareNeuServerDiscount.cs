/*
 * Runs a discount-shop activity page. Init caches the child widgets once. Show then fills the
 * description and time labels and builds one row per activity item that the current hero's
 * occupation may buy. A row click arrives in ClickCall with that row's values; they are kept in
 * fields and an item info panel opens. The panel's buy callback, BuyCall, leads to BuyYAction,
 * which either sends the purchase through SendBuy or, when currency is short, opens an exchange
 * panel whose confirm (YExchange) sends the same purchase. ClickCall must therefore set the buy
 * fields before any later step runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MiracleWelfareNeuServerDiscount : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    protected UILabel desLabel;
    protected UILabel startTimeLabel;
    protected UILabel endTimeLabel;
    protected UIScrollView scrollView;
    protected UIPanel scrollViewPanel;
    protected UIGrid grid;
    protected MiracleWelfareNeuServerDiscountItem itemPrefab;
    protected bool isInit = false;
    /// <summary>
    /// Row pool that only grows: when a later list is shorter, rows are hidden and reused rather
    /// than destroyed.
    /// </summary>
    protected List<MiracleWelfareNeuServerItemBase> itemList = new List<MiracleWelfareNeuServerItemBase>();
    public void Init()
    {
        if (isInit) return;
        var T_Trans = transform;
        scrollView = T_Trans.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();
        desLabel = T_Trans.FindChild("Label/Label_Info").GetComponent<UILabel>();
        startTimeLabel = T_Trans.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = T_Trans.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        grid = T_Trans.FindChild("List/Grid").GetComponent<UIGrid>();
        // The row template sits inside the grid and every row is cloned from it; it is hidden so
        // it never shows as a row itself.
        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerDiscountItem>(T_Trans.FindChild("List/Grid/MiracleNeuServerDiscountItem").gameObject);
        if (itemPrefab.gameObject.activeSelf)
        {
            itemPrefab.gameObject.SetActive(false);
        }
        isInit = true;
    }

    public void Show(Proto.ActivityComment comment,bool isChangePage = false)
    {
        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));
        SetItemList(comment.actItems, comment.id, isChangePage);
    }
    public void SetSelfActive(bool bState)
    {
        if (this.gameObject.activeSelf != bState)
        {
            this.gameObject.SetActive(bState);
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
    public void SetItemList(List<Proto.ActivityItems> items, uint activityId,bool isChangePage = false)
    {
        // Only rows beyond the current pool are created: with 3 rows and 5 items, rows 3 and 4 are
        // added; with 5 rows and 2 items, none are.
        int loopRoot = itemList.Count; 
        for (int i = loopRoot; i < items.Count; i++)
        {
            MiracleWelfareNeuServerDiscountItem item = Instantiate(itemPrefab) as MiracleWelfareNeuServerDiscountItem;
            item.transform.parent = grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.Init();
            this.itemList.Add(item);
        }
        // Row i always shows items[i], so a row hidden by the occupation filter still keeps its
        // slot; the index passed to Show is the item's position in the list, not its visible
        // position.
        for (int i = 0,max = itemList.Count; i < max ; i++)
        {
            if (i < items.Count)
            {
                if (IsSelfOccupation(items[i]))
                {
                    itemList[i].Show(items[i], activityId, i);
                    itemList[i].SetCallBack(ClickCall);
                    itemList[i].gameObject.SetActive(true);
                }
                else
                {
                    itemList[i].gameObject.SetActive(false);
                }
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }

        // On a page change the list scrolls back to its start: the spring is stopped so it cannot
        // pull the view elsewhere, and position and clip offset are zeroed together.
        if (isChangePage)
        {
            scrollView.DisableSpring();
            
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
       
        // Asks the grid to lay the rows out again on its next update.
        grid.repositionNow = true;
    }
    /// <summary>
    /// True when any load entry has job 0 or the online hero's occupation; an empty entry list
    /// gives false. DiscountItem.Show picks its entry by the same test, so the two must stay in
    /// step or a shown row finds no entry.
    /// </summary>
    public bool IsSelfOccupation(Proto.ActivityItems items)
    {
        bool bRet = false;
        Proto.SaleStoreEntry saleStoreEntry = items.saleStoreEntry;

        for(int i = 0; i < saleStoreEntry.loadItems.Count; i++)
        {
            Proto.ActivityItem item = saleStoreEntry.loadItems[i];
            if (item.job == 0)
            {
                bRet = true;
                break;
            }
            else if (item.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                bRet = true;
                break;
            }
        }
        return bRet;
    }
    #region 点击购买
    /// <summary>
    /// The row's click handler builds paramArr as [0] activity id, [1] row index, [2] remaining
    /// count, [3] unit price, [4] price type, [5] item info id. With a remaining count above 0, the
    /// values are stored for the later buy steps and the info panel opens; otherwise a tip and the
    /// item's details are shown.
    /// </summary>
    public void ClickCall( uint[] paramArr)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)paramArr[5]);
        if (paramArr[2] > 0)
        {
            buyActivityId = paramArr[0];
            buyItemIndex = paramArr[1];
            currPrice = paramArr[3];
            currPrictype = paramArr[4];
            // The panel is handed over in a callback; it is stored in boxInfo so BuyCall can close
            // it later.
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo
            , Vector3.zero, (x) =>
            {
                if (x != null)
                {
                    boxInfo = x;
                    x.HideOthers();
                    x.shopItemBox.OpenItemData(ClickEvtType.EvtType_Buy, (int)paramArr[5], (int)paramArr[2], paramArr[3], paramArr[4], BuyCall);
                    x.SetCloseBGActive(true);
                    // Extra consumption info is placed beside the buy box only for items whose
                    // showDetail is 1.
                    if(itemInfo != null && itemInfo.showDetail == 1)
                    {
                        x.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(380, 0, 0));
                    }
                }
            });
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(574), true);
            ShowItemDetail((int)paramArr[5]);
        }
    }
    /// <summary>
    /// Purchase state shared by ClickCall, BuyCall, BuyYAction and SendBuy; a new click overwrites
    /// it.
    /// </summary>
    int buyCount = 0;
    uint buyActivityId;
    uint buyItemIndex;
    uint currPrice;
    uint currPrictype;
    MiracleUIItemBoxInfo boxInfo;
    public void GetKeyPressValue(int number)
    {
        buyCount = number;
    }
    /// <summary>
    /// The buy box calls this with the chosen count. The info panel is closed first, and a count of
    /// 0 or less ends there without buying.
    /// </summary>
    public void BuyCall(int count)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            if (boxInfo != null)
                boxInfo.Close(null);
            boxInfo = null;
        }
        if (count > 0)
        {
            buyCount = count;
            BuyYAction();
        } 
    }
    public void BuyYAction()
    {
        int priceCount = 0;
        int havNum = 0;


        // Price types 1, 2 and 3 read the ticket, cyanite and coin balances of the online hero.
        if (currPrictype == 1)
        {
            havNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
        }
        else if (currPrictype == 2)
        {
            havNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite;
        }
        else if (currPrictype == 3)
        {
            havNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
        }
        // Total cost is unit price times count, e.g. 30 × 4 = 120; with 100 held, the shortfall of
        // 20 is what the exchange panel is asked to cover.
        priceCount = (int)currPrice * buyCount;
        if (priceCount > havNum)
        {
            string str = string.Empty;
            if (currPrictype == 1)
            {
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(1,3, null, null);
                Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5009));
            }
            else if (currPrictype == 2)
            {
                str = Singleton<MiracleLanguageManager>.Instance.GetText(90000507);
                CurrencyExchange(priceCount - havNum, 2);
            }
            else if (currPrictype == 3)
            {
                str = Singleton<MiracleLanguageManager>.Instance.GetText(90000501);
                CurrencyExchange(priceCount - havNum, 1);
            }
            MiracleUIManager.Instance.OpenErrorTips(str, true);
            return;
        }
        SendBuy();
    }
    /// <summary>
    /// Does nothing while the exchange panel is already open, so repeated shortfalls do not stack
    /// panels; on confirm the panel calls YExchange.
    /// </summary>
    public void CurrencyExchange(int needCost, int priceType)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICurrencyFill))
        {
            return;
        }

        MiracleUIManager.Instance.ShowPanel<MiracleUICurrencyExChange>(MiracleEnumType.UIType.UICurrencyFill, Vector3.zero, (exchange) =>
        {
            exchange.OpenExChangeBox(needCost, priceType, YExchange, null);
        });
    }
    /// <summary>
    /// Closes the exchange panel and sends the purchase with the fields stored at click time,
    /// without checking the balance again.
    /// </summary>
    public void YExchange()
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UICurrencyFill);
        SendBuy();
    }
    /// <summary>
    /// Builds the take-award request from the stored activity id, row index and buyCount and sends
    /// it; the reply is not handled here.
    /// </summary>
    public void SendBuy()
    {
        Proto.CmdActivityTakeAwardReq req = new Proto.CmdActivityTakeAwardReq();
        req.actId = buyActivityId;
        req.index = buyItemIndex;
        req.num = (uint)buyCount;  
        byte[] data = BaseMessage.Instance.GetData(req, (int)Proto.MsgID.ECmdActivityTakeAwardReq);
        Net.NetClient.Instance.SendData(data, true);

    }
    /// <summary>
    /// Opens the info panel with consumption details; only an item whose showDetail is 0 returns
    /// early.
    /// </summary>
    public void ShowItemDetail(int infoId)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        if(itemInfo!=null&&itemInfo.showDetail==0)return;
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {

            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(0, 0, 0));

        });
    }
    #endregion
}
