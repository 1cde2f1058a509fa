/*
 * Shows one auction lot: InitInfo fills the icon, quality, name, bid and fixed prices and the
 * count from an AuctionEntry, derives the remaining seconds from the server clock and marks
 * whether the player holds the top bid. Update then counts down about once per second and asks the
 * shop data to check for a list refresh when time runs out. The buttons open the item info panel
 * or the bid price menu, or start a fixed-price purchase that checks the player's tickets, then
 * confirms before sending the request.
 */
using Proto;
using System;
using UnityEngine;

public class MiralceUIAuctionHouseItem : MonoBehaviour
{
    private UISprite iconSpr;
    private UISprite iconBgSpr;
    private UILabel nameLab;
    private UILabel curPriceLab;
    private UILabel endPriceLab;
    private UILabel lastTimeLab;
    private UILabel countLab;
    private UILabel m_StateLab;

    [HideInInspector]
    public AuctionEntry auEntry;
	
    private bool haveInit;
    /// <summary>
    /// Remaining seconds, set from the server clock in InitInfo and then decremented by Update.
    /// </summary>
    private uint lastTime;

    /// <summary>
    /// realtimeSinceStartup of the last countdown tick; limits Update to one step per second.
    /// </summary>
    public float dealTime;
    private static Action dcl;
    public void Init()
    {
        haveInit = true;
        Transform trans = transform;
        iconSpr = trans.Find("ItemFrame/ICON").GetComponent<UISprite>();
        iconBgSpr = trans.Find("ItemFrame/Quality").GetComponent<UISprite>();
        nameLab = trans.Find("Label_Name").GetComponent<UILabel>();
        curPriceLab = trans.Find("Bidding/Coin/Label").GetComponent<UILabel>();
        countLab = trans.Find("ItemFrame/Label").GetComponent<UILabel>();
        endPriceLab = trans.Find("FixdPrice/Coin/Label").GetComponent<UILabel>();
        lastTimeLab = trans.Find("Label_Time").GetComponent<UILabel>();
        m_StateLab = trans.Find("Bidding/Btn/Label").GetComponent<UILabel>();
        UIEventListener.Get(iconSpr.gameObject).onClick = OnClickShowItemInfo;
        UIEventListener.Get(trans.Find("Bidding/Btn").gameObject).onClick = OnClickAddPrice;
        UIEventListener.Get(trans.Find("FixdPrice/Btn").gameObject).onClick = OnClickEndPrice;
    }

    public void InitInfo(AuctionEntry entry)
    {
        // Widget references are null until Init has run.
        if (!haveInit)
        {
            Init();
        }
        auEntry = entry;
        if (auEntry.smpItem!=null)
        {
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(entry.smpItem.infoId);
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, iconSpr, 0);
            // 宠物锁设置
            if (iconSpr.transform.Find("UI_PetLock") != null)
            {
                iconSpr.transform.Find("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1 ? true : false);
            }
            iconSpr.spriteName = itemInfo.icon;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, iconBgSpr);
            nameLab.text =  Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
            nameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemInfo.color);
            curPriceLab.text = entry.competePrice.ToString();
            endPriceLab.text = entry.fixedPrice.ToString();
            countLab.text = auEntry.smpItem.count.ToString();
            // End is start plus duration: start 1000, duration 3600 and server time 2000 give
            // lastTime 2600.
            uint endTime = auEntry.auctionTime + auEntry.auctionDisTime;
            if (endTime > Singleton<MiracleTime>.Instance.CurServerTime)
            {
                lastTime = endTime - Singleton<MiracleTime>.Instance.CurServerTime;              
            }
            else
            {
                lastTime = 0;
                lastTimeLab.text = string.Empty;
                // An already expired lot clears its label and asks the shop data to check whether
                // the list needs refreshing.
                Singleton<MiracleShopData>.Instance.IsTimeOutNeedRefreshList();                
            }
            // The player leads when competeRoleId equals their role id; the button text and green
            // colour show this.
            bool imIn = (auEntry.competeRoleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
            m_StateLab.text = imIn ? Singleton<MiracleLanguageManager>.Instance.GetText(5896): Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5320);
            // Colour is assigned only when it differs from the current one.
            if (imIn && m_StateLab.color != Color.green)
            {
                m_StateLab.color = Color.green;
            }
            else if (!imIn && m_StateLab.color != Color.white)
            {
                m_StateLab.color = Color.white;
            }
        }
        else
        {
            DebugUtil.LogError(" item is null "+entry.id);
        }
    }
    public void Update()
    {
        // Checks every fifth frame, ticking only after more than one real second since the last
        // tick and only once InitInfo has set an entry.
        if (Time.frameCount % 5 == 0 && Time.realtimeSinceStartup - dealTime > 1 && auEntry != null && haveInit)
        {
            if (lastTime > 0)
            {
                dealTime = Time.realtimeSinceStartup;
                lastTimeLab.text = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(lastTime);
                // Display comes before the decrement: starting at 3 the label shows 3, 2, 1 and is
                // then cleared.
                lastTime--;
            }
            else
            {
                // At zero dealTime is no longer advanced, so this branch runs on every fifth-frame
                // check.
                lastTimeLab.text = string.Empty;
                Singleton<MiracleShopData>.Instance.IsTimeOutNeedRefreshList();                
            }
        }
    }

    public void OnClickShowItemInfo(GameObject go)
    {

        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(auEntry.smpItem.infoId);
        if (itemInfo == null)
        {
            return;
        }
        //点击显示具体信息
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
        });
    }

    public void OnClickAddPrice(GameObject go)
    {
        // The bid menu opens only when an auction house manager is registered.
        if (null != Singleton<MiracleShopData> .Instance .auctionHouseManager)
        {
            Singleton<MiracleShopData>.Instance.auctionHouseManager.OpenSetPriceMenu(auEntry);
        }
    }

    public void OnClickEndPrice(GameObject go)
    {
        DebugUtil.Log("一口价 infoId " + auEntry.smpItem.infoId + " id " + auEntry.id);
        // The id is recorded in shared shop data before the ticket check; the confirm callback
        // below sends the request with no arguments.
        Singleton<MiracleShopData>.Instance.wantAuctionID = auEntry.id;
        // Too few tickets for the fixed price opens the diamond-to-ticket exchange box instead of
        // the confirmation.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < auEntry.fixedPrice)
        {
            Singleton<MiracleShopData>.Instance.OpenExChangeBox(ConvertType.ConvertDiamond, ConvertType.ConvertTicket,null,null);
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
        {
            // Text 5622 is formatted with the item name, count and fixed price.
            string mess = Singleton<MiracleLanguageManager>.Instance.GetText(5622, nameLab.text, auEntry.smpItem.count.ToString(), auEntry.fixedPrice.ToString());
            box.ShowBox(mess, delegate() {
                Singleton<MiracleShopData>.Instance.SendAuctionFixedReq();
            });
        });       
    }
}
