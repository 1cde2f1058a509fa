/*
 * Keeps the client-side state for the shops, the world boss, the auction house, the shop red-dot
 * tips, the month and lifetime cards and recharge growth, all in one singleton. Each Send method
 * fills a request object, serializes it with Message<T>.Instance.GetData and passes the bytes to
 * NetClient.Instance.SendData. Other code fills and reads the public lists, dictionaries and
 * fields. Several counters reset themselves when MiracleTime.IsSameDay reports that their stored
 * time is not today. Tips that should show only once are silenced through PlayerPrefs keys made
 * from the hero's roleID plus a suffix ("H", "HO", "B", "R").
 */
using Net;
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reached through Singleton&lt;MiracleShopData&gt;.Instance, which some methods below also use on
/// themselves instead of this.
/// </summary>
public class MiracleShopData : Singleton<MiracleShopData>
{
    /// <summary>
    /// Chooses which main page the OpenShopMenu callback shows; values other than Normal and Black
    /// leave the panel's page untouched.
    /// </summary>
    public ShopType ShopType = ShopType.ShopType_Normal;
    /// <summary>
    /// Id of the shop the UI currently shows. SendShopsInfoMsg sets it, YCharge sets it to 1, and
    /// GetNumLimItemCount and OpenShopMenu read it. It starts at 2.
    /// </summary>
    public int UIShopType = 2;
    /// <summary>
    /// Refreshes counted today. The normal and the rune count-and-cost methods share this counter
    /// and clear it once vipCountRefreshTime falls on another day.
    /// </summary>
    public uint vipRefreshCount;
    /// <summary>
    /// Server time of the last daily reset of vipRefreshCount, compared with IsSameDay.
    /// </summary>
    public uint vipCountRefreshTime;

    /// <summary>
    /// The count call is made only for its daily reset; its result is ignored. The cost row is
    /// looked up at vipRefreshCount + 1, the next refresh, so a count of 2 reads row 3. When no row
    /// exists the method returns 0.
    /// </summary>
    public uint GetVipRefreshCost()
    {
        GetVipRefreshCount();
        vipBuyTimesInfo info = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo((int)vipRefreshCount + 1);
        if (info != null)
        {
            return (uint)info.blackShopCostDimond;
        }
        return 0;
    }

    /// <summary>
    /// Returns the free refreshes left today, the VIP allowance minus vipRefreshCount. It returns
    /// 0, and skips the daily reset, when the hero has no VipInfo.
    /// </summary>
    public uint GetVipRefreshCount()
    {
        VipPrivilegeInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
        uint result = 0;
        if (info != null)
        {
            if(!Singleton<MiracleTime>.Instance.IsSameDay(vipCountRefreshTime))
            {
                vipRefreshCount = 0;
                vipCountRefreshTime = Singleton<MiracleTime>.Instance.CurServerTime;
            }

            // The comparison guards the unsigned subtraction. With freeRefersh 3, a count of 1
            // gives 2, while a count of 5 gives 0 instead of wrapping around.
            result = vipRefreshCount < (uint)info.freeRefersh ? (uint)info.freeRefersh - vipRefreshCount : 0;
        }
        return result;
    }

    /// <summary>
    /// Works like GetVipRefreshCost but reads RuneShopCostDimond. It is keyed by the same shared
    /// vipRefreshCount.
    /// </summary>
    public uint GetVipRuneRefreshCost()
    {
        GetVipRuneRefreshCount();
        vipBuyTimesInfo info = InfoMgr<vipBuyTimesInfo>.Instance.GetInfo((int)vipRefreshCount + 1);
        if (info != null)
        {
            return (uint)info.RuneShopCostDimond;
        }
        return 0;
    }

    /// <summary>
    /// Works like GetVipRefreshCount but measures against freeRuneRefersh, using the same counter
    /// and the same reset time.
    /// </summary>
    public uint GetVipRuneRefreshCount()
    {
        VipPrivilegeInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
        uint result = 0;
        if (info != null)
        {
            if (!Singleton<MiracleTime>.Instance.IsSameDay(vipCountRefreshTime))
            {
                vipRefreshCount = 0;
                vipCountRefreshTime = Singleton<MiracleTime>.Instance.CurServerTime;
            }

            result = vipRefreshCount < (uint)info.freeRuneRefersh ? (uint)info.freeRuneRefersh - vipRefreshCount : 0;
        }
        return result;
    }
    //商店普通商店物品列表 key值为商店ID value为对应的物品列表
    private Dictionary<int, List<NormalShopItem>> shopItemsDic;
    /// <summary>
    /// Created lazily, so the getter never returns null; only this class can replace the
    /// dictionary.
    /// </summary>
    public Dictionary<int, List<NormalShopItem>> ShopItemsDic
    {
        get
        {
            if (null == shopItemsDic)
            {
                shopItemsDic = new Dictionary<int, List<NormalShopItem>>();
            }
            return shopItemsDic;
        }
        private set
        {
            shopItemsDic = value;
        }
    }

    /// <summary>
    /// Black-market items per shop id; built lazily like ShopItemsDic.
    /// </summary>
    private Dictionary<int, List<BlackShopItem>> blackShopItemsDic;
    public Dictionary<int, List<BlackShopItem>> BlackShopItemsDic
    {
        get
        {
            if (null == blackShopItemsDic)
            {
                blackShopItemsDic = new Dictionary<int, List<BlackShopItem>>();
            }
            return blackShopItemsDic;
        }
        private set
        {
            blackShopItemsDic = value;
        }
    }
    //充值元宝商店物品列表 key值为商店ID value为对应的物品列表
    private Dictionary<UInt32, UInt32> reChargeItemsDic;
    /// <summary>
    /// Created empty on first access; its keys and values are unsigned ids and amounts.
    /// </summary>
    public Dictionary<UInt32, UInt32> ReChargeItemsDic
    {
        get
        {
            if (null == reChargeItemsDic)
            {
                reChargeItemsDic = new Dictionary<uint, uint>();
            }
            return reChargeItemsDic;
        }
        private set
        {
            reChargeItemsDic = value;
        }
    }

    //世界boss 数据列表
    private List<WorldBossData> worldBossList;
    /// <summary>
    /// The public setter may store null, and the getter then swaps in a new empty list.
    /// GetCurMapBossData and GetCurMapBossStateData scan this list.
    /// </summary>
    public List<WorldBossData> WorldBossList
    {
        get
        {
            if (null == worldBossList)
            {
                worldBossList = new List<WorldBossData>();
            }
            return worldBossList;
        }
        set
        {
            worldBossList = value;
        }
    }

    //组队参与boss的成员列表
    private List<TeamMemData> mapTeamList;
    /// <summary>
    /// Lazily created list; the setter may replace it or set it to null, which the getter turns
    /// back into an empty list.
    /// </summary>
    public List<TeamMemData> MapTeamList
    {
        get
        {
            if (null == mapTeamList)
            {
                mapTeamList = new List<TeamMemData>();
            }
            return mapTeamList;
        }
        set
        {
            mapTeamList = value;
        }
    }
    //打开世界boss时是否是使用小地图打开的。
    public bool m_isSmallMap;
    public UInt32 TotalRechargeCount = 0;
    /// <summary>
    /// Backing field for VipExp; the property adds no logic.
    /// </summary>
    private UInt32 vipExp;

    public UInt32 VipExp
    {
        get { return vipExp; }
        set { vipExp = value; }
    }

    /// <summary>
    /// While true, SendShopsInfoMsg does nothing. OpenShopMenu sets it back to false.
    /// </summary>
    public bool isLoading;
    /// <summary>
    /// Time.realtimeSinceStartup of the last recharge click that passed the two-second throttle.
    /// </summary>
    public float lastClickRechargeTime;

    #region 发送消息函数
    /// <summary>
    /// Sends nothing while isLoading is set, and in that case UIShopType is not updated either.
    /// Otherwise the id is stored first, so the menu and later lookups use it.
    /// </summary>
    public void SendShopsInfoMsg(int shopId)
    {
        if (isLoading)
            return;

        UIShopType = shopId;
        // Ids 0 and 1, and negative ids, open the shop menu at once without asking the server.
        if (shopId < 2)
        {
            OpenShopMenu();
            return;
        }
        // Ids 2, 3, 6, 7, 18 and 100 request the normal shop record. Every other id, such as 4 or
        // 5, falls through to the black-market list request.
        if (shopId < 4 || shopId == 6 || shopId == 7
            || shopId == 18 || shopId == 100)
        {
            CmdShopNormalRecordReq cmdReq = new CmdShopNormalRecordReq();
            cmdReq.shopId = UIShopType;
            byte[] data = Message<NormalRecordReq>.Instance.GetData<CmdShopNormalRecordReq>(cmdReq);
            NetClient.Instance.SendData(data);
        }
        else
        {
            DebugUtil.Log("CmdShopBlackListReq " + UIShopType);
            CmdShopBlackListReq cmdReq = new CmdShopBlackListReq();
            cmdReq.shopId = UIShopType;
            byte[] data = Message<BlackListReq>.Instance.GetData<CmdShopBlackListReq>(cmdReq);
            NetClient.Instance.SendData(data);
        }
    }

    /// <summary>
    /// Sends the shop item id and quantity as given; no price or stock check is made here.
    /// </summary>
    public void SendBuyNormalShopItem(int item_Id, int item_Count)
    {
        CmdShopBuyNormalItemReq nCmd = new CmdShopBuyNormalItemReq();
        nCmd.count = item_Count;
        nCmd.id = item_Id;

        byte[] data = Message<ShopMessage>.Instance.GetData<CmdShopBuyNormalItemReq>(nCmd);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// Black-market purchase; the item id goes into itemId, unlike the normal request's id field.
    /// </summary>
    public void SendBuyBlackShopItem(int item_Id, int item_Count)
    {
        CmdShopBlackBuyReq bCmd = new CmdShopBlackBuyReq();
        bCmd.count = item_Count;
        bCmd.itemId = item_Id;

        byte[] data = Message<BlackBuyReq>.Instance.GetData<CmdShopBlackBuyReq>(bCmd);
        NetClient.Instance.SendData(data);
    }
    //2s加间隔 
    public void SendBuyRechargeShopItem(int item_Id)
    {
        // Clicks less than two seconds after the last accepted one show a tip and stop. The time
        // is stored only on accepted clicks, so with the last at 10.0, a click at 11.5 is refused
        // and one at 12.1 goes through.
        if (Time.realtimeSinceStartup - lastClickRechargeTime < 2)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true, false);
            return;
        }
        lastClickRechargeTime = Time.realtimeSinceStartup;

        // Android and iOS pay through the SDK with the item id. Every other platform sends the
        // charge request straight to the server, with the id as saleId.
        if (RuntimePlatform.Android == Application.platform || RuntimePlatform.IPhonePlayer == Application.platform)
        {
            SDKController.Instance.Unity2SDK_PlatfromPay(item_Id);
        }
        else
        {
            CmdChargeChargeReq rCmd = new CmdChargeChargeReq();
            rCmd.saleId = (UInt32)item_Id;

            byte[] data = Message<BuyRechargeReq>.Instance.GetData<CmdChargeChargeReq>(rCmd);
            NetClient.Instance.SendData(data);
        }
    }
    /// <summary>
    /// 黑市刷新
    /// </summary>
    /// <param name="shopId"></param>
    public void SendBlackRefreshReq(int shopId)
    {
        // Sends only the shop id; cost and free-refresh counts are not checked here.
        CmdShopBlackRefreshReq cmdReq = new CmdShopBlackRefreshReq();
        cmdReq.shopId = shopId;
        byte[] data = Message<BlackRefreshReq>.Instance.GetData<CmdShopBlackRefreshReq>(cmdReq);
        NetClient.Instance.SendData(data);
    }
    #endregion
    /// <summary>
    /// 是否是同职业系
    /// </summary>
    /// <param name="target">1剑士 2魔法师 3弓箭手 4魔剑士 0通用</param>
    /// <returns></returns>
    public bool isSameOccupationGroup(int target)
    {
        bool res = false;
        // Target 0 matches every hero. Any other target must equal the group of the hero's
        // occupation row.
        OccupationInfo oInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        if (target == 0 || oInfo.group == target)
        {
            res = true;
        }
        return res;
    }

    /// <summary>
    /// Looks only in the list of the current UIShopType and returns the count of the first item
    /// whose id matches. It returns 0 when that shop has no list yet or the item is not in it.
    /// </summary>
    public int GetNumLimItemCount(int shopItemId)
    {
        int count = 0;
        if (ShopItemsDic.ContainsKey(UIShopType))
        {
            NormalShopItem item = ShopItemsDic[UIShopType].Find(p => p.id == shopItemId);
            if (item != null)
                count = item.count;
        }
        return count;
    }
    private MiracleShopManager shopManager;
    /// <summary>
    /// Fetched from the UI manager on first use and then cached. The OpenShopMenu callback also
    /// sets the cache.
    /// </summary>
    public MiracleShopManager ShopManager
    {
        get
        {
            if (null == shopManager)
            {
                shopManager = MiracleUIManager.Instance.GetUIRoot<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall);
            }
            return shopManager;
        }
    }
    #region 商店逻辑
    /// <summary>
    /// The show callback caches the manager and picks a page: 1 for the normal shop; for the black
    /// shop, 2 when UIShopType is 4 and 4 otherwise. Other panels are closed and isLoading is
    /// cleared right after ShowPanel is called.
    /// </summary>
    public void OpenShopMenu()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall,
            Vector3.zero, (manager) => 
            {
                shopManager = manager;
                if (ShopType == ShopType.ShopType_Normal)
                {
                    manager.ShowMainMail(1);
                }
                else if(ShopType == ShopType.ShopType_Black)
                {
                    if (UIShopType == 4)
                    {
                        manager.ShowMainMail(2);
                    }
                    else
                    {
                        manager.ShowMainMail(4);
                    }
                }
            });

        Singleton<MiracleAllShopData>.Instance.CloseOtherPanel();
        isLoading = false;
    }
    #endregion

    /// <summary>
    /// Shows the given text through the same error-tip call the recharge throttle uses.
    /// </summary>
    public void ShowMsg(string msg)
    {
        MiracleUIManager.Instance.OpenErrorTips(msg, true, false);
    }
    /// <summary>
    /// 获得所属商店的货币名称
    /// </summary>
    /// <param name="ShopId"></param>
    /// <returns></returns>
    public string GetItemCoinNameByShop(int ShopId)
    {
        // Covers the same shop ids that SendShopsInfoMsg sends down the normal-record path. Any
        // other id returns an empty string.
        switch (ShopId)
        {
            case 2://元宝商店
                return "Currency_Diamond";
            case 3://点券商店
                return "Currency_CrystalIcon";
            case 6://史藤商店
                return "Currency_Integration";
            case 7://记忆水晶商店
                return "Currency_Adamantite";
            case 18://坐骑商城天鹅绒
                return "Currency_HorseCoin";
            case 100://天使之泪
                return "Currency_Lotto";
        }
        return "";
    }
    /// <summary>
    /// 获得货币的图标名称
    /// </summary>
    /// <param name="CoinType"></param>
    /// <returns></returns>
    public string GetItemCoinNameByItem(int CoinType)
    {
        // Keyed by currency type, not shop id, so type 3 gives the coin icon while shop 3 gives
        // the crystal icon. Types that are not listed, such as 6 or 7, give an empty string.
        switch (CoinType)
        {
            case 1://元宝
                return "Currency_Diamond";
            case 2://点券
                return "Currency_CrystalIcon";
            case 3://金币
                return "Currency_CoinIcon";
            case 4://友情点
                return "Currency_Integration";
            case 5://记忆碎片
                return "Currency_MagicCrystal";
            case 8://点名货币
                return "Currency_TearsOfAngel";
        }
        return "";
    }

    #region 兑換
    public void OpenExChangeBox(int needCount, int type = 3, Action confirmAction = null, Action HidenAction = null)
    {
        // Type 3, the default, shows a confirm box whose confirm action is YCharge. Every other
        // type opens the currency exchange panel and passes it the needed amount, the type and
        // both callbacks.
        if (type == 3)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero,
                (confirm) =>
                {
                    string text = Singleton<MiracleLanguageManager>.Instance.GetText(626);
                    confirm.ShowBox(text, YCharge);
                });
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUICurrencyExChange>(MiracleEnumType.UIType.UICurrencyFill,
                Vector3.zero, (exch) =>
                {
                    // Only the first panel instance is cached. Later callbacks forward to that
                    // cached instance even if a different one is passed in.
                    if (null == exchange)
                    {
                        exchange = exch;
                    }

                    if(null!= exchange)
                    {
                        exchange.OpenExChangeBox(needCount, type, confirmAction, HidenAction);
                    }
                });
        }
    }

    /// <summary>
    /// Confirm handler of the type-3 box. It points the shop at id 1, closes the prompt, opens the
    /// treasure mall, clears the item-info box out of sight and hides the exchange panel if it is
    /// open.
    /// </summary>
    private void YCharge()
    {
        Singleton<MiracleShopData>.Instance.UIShopType = 1;
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);

        //强制替换自己的
        MiracleUIItemBoxInfo t_Box = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != t_Box && t_Box.shopItemBox.gameObject.activeInHierarchy)
        {
            // The shop item box is moved far off-screen rather than deactivated, so its
            // activeInHierarchy state stays true.
            t_Box.shopItemBox.transform.localPosition = new Vector3(-3000, 0, 0);
        }

        //关闭铜币交换界面
        if (null != exchange && exchange.gameObject.activeInHierarchy)
        {
            exchange.Hiden(null);
        }
    }

    /// <summary>
    /// Filled by the first OpenExChangeBox callback and hidden again by YCharge.
    /// </summary>
    public MiracleUICurrencyExChange exchange;

    /// <summary>
    /// Casts all three ints and the source type to unsigned before sending; the source defaults to
    /// Normal.
    /// </summary>
    public void SendQuickExchange(int needType, int exchangeType, int exchangeNum, ExchangeSrcType srcType = ExchangeSrcType.ExchangeSrcType_Normal)
    {
        DebugUtil.Log("524货币快速兑换 " + needType + "   " + exchangeType + "    " + exchangeNum + " srcType " + srcType);
        var info = new CmdAttrQuickExchangeReq();
        info.needType = (UInt32)needType;
        info.exchangeType = (UInt32)exchangeType;
        info.exchangeNum = (UInt32)exchangeNum;
        info.exchangeSrcType = (UInt32)srcType;

        byte[] data = Message<AttrQuickExchangeMessage>.Instance.GetData<CmdAttrQuickExchangeReq>(info);
        NetClient.Instance.SendData(data);
    }
    #endregion
    #region 世界BOSS
    public void SendWorldBossMsg(bool isSmallMapOpen)
    {
        // The flag is stored before branching. A small-map opening asks for lite map data; any
        // other opening asks for the world boss status.
        m_isSmallMap = isSmallMapOpen;
        if(m_isSmallMap)
        {
            SendLiteMapDatMsg();
            return;
        }
        CmdWorldBossStatusReq cmdReq = new CmdWorldBossStatusReq();
        byte[] data = Message<WorldBossMessage>.Instance.GetData<CmdWorldBossStatusReq>(cmdReq);
        NetClient.Instance.SendData(data);
    }
    //请求地图的轻度数据 包含boss的信息
    private void SendLiteMapDatMsg()
    {
        // Empty request; the server's reply carries the boss data.
        CmdMapLiteMapDataReq cmdReq = new CmdMapLiteMapDataReq();
        byte[] data = Message<MapLiteMapDataReq>.Instance.GetData<CmdMapLiteMapDataReq>(cmdReq);
        NetClient.Instance.SendData(data);
    }

    public void SendGetMapLiteMapDatMsg()
    {
        // Clears the small-map flag before sending the same lite map request.
        m_isSmallMap = false;
        SendLiteMapDatMsg();
    }

    //获取小地图上注视的boss的基本数据
    public WorldBossInfo GetCurMapBossData()
    {
        // Only bosses whose config mapId matches the hero's map count, and the first living one
        // wins at once. If none are alive, the method returns null when there is no candidate,
        // returns the single dead boss when there is one, and otherwise returns the dead boss with
        // the soonest next refresh.
        List<WorldBossInfo> tempList = new List<WorldBossInfo>();
        List<WorldBossData> tempDataList = new List<WorldBossData>();
        WorldBossInfo result = null;
        WorldBossData curBossData = null;
        bool isBossLive = false;
        for (int i = 0; i < WorldBossList.Count; i++)
        {
            WorldBossInfo info = InfoMgr<WorldBossInfo>.Instance.GetInfo(WorldBossList[i].infoId);
            if (info != null)
            {
                if (info.mapId == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
                {
                    if (WorldBossList[i].alive)
                    {
                        result = info;
                        curBossData = WorldBossList[i];
                        isBossLive = true;
                        break;
                    }
                    else
                    {
                        tempList.Add(info);
                        tempDataList.Add(WorldBossList[i]);
                    }
                }
            }
        }

        if (!isBossLive)
        {
            if (tempDataList.Count <= 0)
            {
                // Returning here leaves bossKillerName, bossKillerLv and bossDataID as they were.
                return null;
            }
            if (tempDataList.Count == 1)
            {
                result = tempList[0];
                curBossData = tempDataList[0];
            }
            else
            {
                DateTime tempDate = Singleton<MiracleTime>.Instance.GetServerDateTime();
                // Seconds since midnight in server time; for example, 13:20:05 gives 48005.
                int currentTimeSeconds = tempDate.Hour * 3600 + tempDate.Minute * 60 + tempDate.Second;
                var attackTime1 = new int[tempDataList.Count];
                for (int i = 0; i < tempList.Count; i++)
                {
                    // refreshTime holds "hour#minute" slots separated by '|'. With "12#0|20#30"
                    // and now at 48005, 12:00 (43200) is already past and 20:30 (73800) gives a
                    // wait of 25795 seconds.
                    var datestr = tempList[i].refreshTime.Split('|');
                    for (int j = 0; j < datestr.Length; j++)
                    {
                        var time = datestr[j].Split('#');
                        var bossTimeChange = int.Parse(time[0]) * 3600 + int.Parse(time[1]) * 60;
                        if (currentTimeSeconds < bossTimeChange)
                        {
                            attackTime1[i] = bossTimeChange - currentTimeSeconds;
                            break;
                        }
                    }
                    // 如果当天没找到时间，说明时间应该是第二天的时间
                    if (attackTime1[i] == 0)
                    {
                        var ts = datestr[0].Split('#');
                        attackTime1[i] = 86400 - currentTimeSeconds + int.Parse(ts[0]) * 3600 + int.Parse(ts[1]) * 60;
                    }
                }

                // Because the test is strictly less-than, a tie keeps the earlier boss in list
                // order.
                int min = attackTime1[0];
                int minIndex = 0;
                for (int i = 0; i < attackTime1.Length; i++)
                {
                    if (attackTime1[i] < min)
                    {
                        minIndex = i;
                        min = attackTime1[i];
                    }
                }
                result = tempList[minIndex];
                curBossData = tempDataList[minIndex];
            }
        }

        // The killer fields are filled only when the message carries a killer name; otherwise they
        // are cleared to empty strings.
        if (curBossData.killerNameSpecified)
        {
            bossKillerName = ToolHelper.Instance.ConvertByteToString(curBossData.killerName);
            bossKillerLv = "Lv" + curBossData.killerLevel.ToString();
        }
        else
        {
            bossKillerName = string.Empty;
            bossKillerLv = string.Empty;
        }

        // Saved so that GetCurMapBossStateData can find the same boss later.
        bossDataID = curBossData.infoId;
        return result;
    }

    /// <summary>
    /// Looks for the entry that is on the hero's map and has the boss id last chosen by
    /// GetCurMapBossData. It returns that entry's alive flag when the message carries one. Entries
    /// without the flag are skipped, and the result is false when nothing matches.
    /// </summary>
    public bool GetCurMapBossStateData()
    {
        for (int i = 0; i < WorldBossList.Count; i++)
        {
            WorldBossInfo info = InfoMgr<WorldBossInfo>.Instance.GetInfo(WorldBossList[i].infoId);
            if (info != null)
            {
                if (info.mapId == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId
                    && WorldBossList[i].infoId == bossDataID)
                {
                    if (WorldBossList[i].aliveSpecified)//非空,无字段
                    {
                        return WorldBossList[i].alive;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Killer name and "Lv"-prefixed level of the chosen boss, filled by GetCurMapBossData.
    /// </summary>
    public string bossKillerName;
    public string bossKillerLv;
    public int bossDataID;

    #endregion

    #region 拍卖行数据
    // 上次使用水晶时间
    public UInt32 exchangedCoin;
    public UInt32 ExchangedCoin
    {
        get
        {
            if (!Singleton<MiracleTime>.Instance.IsSameDay(lastCoinTime))
            {
                DebugUtil.Log("exchange coin not in the same day");
                exchangedCoin = 0;
            }
            return exchangedCoin;
        }
    }
    public UInt32 lastCoinTime;
    /// <summary>
    /// Works like exchangedCoin but is paired with lastCyaniteTime.
    /// </summary>
    public UInt32 exchangedCyanite;
    public UInt32 ExchangedCyanite
    {
        get
        {
            if (!Singleton<MiracleTime>.Instance.IsSameDay(lastCyaniteTime))
            {
                DebugUtil.Log("exchange Cyanite not in the same day");
                exchangedCyanite = 0;
            }
            return exchangedCyanite;
        }
    }
    public UInt32 lastCyaniteTime;
    /// <summary>
    /// Set in the OpenAuShopMenu callback. Every use in this class checks it for null first.
    /// </summary>
    public MiralceUIAuctionHouseManager auctionHouseManager;
    /// <summary>
    /// auctionClass and actId select what SendAuctionListReq, SendAuctionTradeLogReq and GetMyBouns
    /// work on.
    /// </summary>
    public AuctionClass auctionClass = AuctionClass.AuctionClass_Equip;
    public AuctionActiveType actId = AuctionActiveType.AuctionActiveType_GuildBoss;
    public List<AuctionEntry> AuctionsList = new List<AuctionEntry>();
    public List<AuctionTradeLog> AuctionsLogList = new List<AuctionTradeLog>();
    /// <summary>
    /// Makes IsTimeOutNeedRefreshList fire only once; no code in this class sets it back to false.
    /// </summary>
    public bool IsTimeOut = false;
    /// <summary>
    /// Page sent by SendAuctionTradeLogReq.
    /// </summary>
    public int recordPage = 0;
    public int recordMaxPage = 0;
    /// <summary>
    /// One-based page of the player's own auctions, shown CellCount entries at a time.
    /// </summary>
    public int myItemPage = 1;
    /// <summary>
    /// Ceiling of MyAuctions.Count divided by CellCount: 13 entries give 3 pages, 12 give 2, and an
    /// empty list gives 0.
    /// </summary>
    public int myItemMaxPage
    {
        get
        {
            if (MyAuctions.Count % CellCount != 0)
            {
                return MyAuctions.Count / CellCount + 1;
            }
            else
            {
                return MyAuctions.Count / CellCount;
            }
        }
    }
    public List<AuctionActive> Actives = new List<AuctionActive>();
    public List<AuctionEntry> MyAuctions = new List<AuctionEntry>();
    /// <summary>
    /// Page size of the player's own auctions, used by both myItemMaxPage and
    /// GetCurPageMyAuctionList.
    /// </summary>
    private int CellCount = 6;
    public bool isAuctionOpenFirst = true;
    public GameObject au_marketChild;

    /// <summary>
    /// Returns the first own auction with the given id, or null.
    /// </summary>
    public AuctionEntry GetMyAuctions(UInt64 itemID)
    {
        return MyAuctions.Find(a => a.id == itemID);
    }

    /// <summary>
    /// Replaces any entry with the same actId. The new one is appended, so that activity moves to
    /// the end of the list.
    /// </summary>
    public void UpdateActive(AuctionActive updateActive)
    {
        AuctionActive active = Actives.Find(a => a.actId == updateActive.actId);
        if (active != null)
        {
            Actives.Remove(active);
        }
        Actives.Add(updateActive);
    }

    /// <summary>
    /// Compares each stored activity with the current actId cast to int; it returns 0 when no
    /// activity matches.
    /// </summary>
    public UInt32 GetMyBouns()
    {
        AuctionActive active = Actives.Find(a => a.actId == (int)actId);
        if (active != null)
        {
            return active.myBonus;
        }
        return 0;
    }

    /// <summary>
    /// Page 2 covers indices 6 to 11. Indices past the end are skipped, so the last page can be
    /// short and a page beyond the end returns an empty list.
    /// </summary>
    public List<AuctionEntry> GetCurPageMyAuctionList()
    {
        List<AuctionEntry> lst = new List<AuctionEntry>();
        int startIndex = (myItemPage - 1) * CellCount;
        int endIndex = startIndex + CellCount;
        DebugUtil.Log("cur Page " + myItemPage + " count " + lst.Count + " startIndex " + startIndex + " endIndex " + endIndex);
        for (; startIndex < endIndex; startIndex++)
        {
            if (startIndex < MyAuctions.Count)
            {
                lst.Add(MyAuctions[startIndex]);
            }
        }
        return lst;
    }

    /// <summary>
    /// Updates the bid fields of an own auction in place; an unknown id is only logged and nothing
    /// is added.
    /// </summary>
    public void UpdateMyAuctions(UInt64 id, int competePrice, UInt64 competeRoleId, byte[] competeRoleName)
    {
        AuctionEntry entry = MyAuctions.Find(a => a.id == id);
        if (entry != null)
        {
            DebugUtil.Log("UpdateMyAuctions " + id + " competePrice " + competePrice + " competeRoleId " + competeRoleId + " competeRoleName " + ToolHelper.Instance.ConvertByteToString(competeRoleName));
            entry.competePrice = competePrice;
            entry.competeRoleId = competeRoleId;
            entry.competeRoleName = competeRoleName;
        }
        else
        {
            DebugUtil.Log("error cant find MyAuctions " + id);
        }
    }
    /// <summary>
    /// Same in-place update as UpdateMyAuctions, applied to the browsed AuctionsList.
    /// </summary>
    public void UpdateAuctions(UInt64 id, int competePrice, UInt64 competeRoleId, byte[] competeRoleName)
    {
        AuctionEntry entry = AuctionsList.Find(a => a.id == id);
        if (entry != null)
        {
            DebugUtil.Log("UpdateMyAuctions " + id + " competePrice " + competePrice + " competeRoleId " + competeRoleId + " competeRoleName " + ToolHelper.Instance.ConvertByteToString(competeRoleName));
            entry.competePrice = competePrice;
            entry.competeRoleId = competeRoleId;
            entry.competeRoleName = competeRoleName;
        }
        else
        {
            DebugUtil.Log("error cant find AuctionsList " + id);
        }
    }

    /// <summary>
    /// The first call sets IsTimeOut, asks for the list again and starts the manager's timeout.
    /// Later calls do nothing while the flag stays true.
    /// </summary>
    public void IsTimeOutNeedRefreshList()
    {
        if (!IsTimeOut)
        {
            DebugUtil.Log("IsTimeOutNeedRefreshList");
            IsTimeOut = true;
            SendAuctionListReq();
            if (null != auctionHouseManager)
            {
                auctionHouseManager.StartTimeOut();
            }
        }
    }

    public void SendAuctionListReq()
    {
        DebugUtil.Log("SendAuctionListReq auctionClass " + (int)auctionClass + "  actId " + (int)actId);
        var info = new CmdAuctionWatchAuctionListReq();
        info.auctionClass = (int)auctionClass;
        info.actId = (int)actId;

        byte[] data = Message<AuctionListReq>.Instance.GetData<CmdAuctionWatchAuctionListReq>(info);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// Asks for trade-log page recordPage of the current auction class.
    /// </summary>
    public void SendAuctionTradeLogReq()
    {
        DebugUtil.Log("SendAuctionTradeLogReq auctionClass " + (int)auctionClass + "  recordPage  " + recordPage);
        var info = new CmdAuctionTradeLogReq();
        info.auctionClass = (int)auctionClass;
        info.page = recordPage;

        byte[] data = Message<AuctionTradeLogReq>.Instance.GetData<CmdAuctionTradeLogReq>(info);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// wantAuctionID, wantComptetPrice and secretPrice must be set before SendAuctionCompeteReq or
    /// SendAuctionFixedReq, which read them rather than taking arguments.
    /// </summary>
    public UInt64 wantAuctionID;
    public UInt32 wantComptetPrice;
    public UInt32 secretPrice;
    /// <summary>
    /// After sending, closes the manager's price input when the manager exists.
    /// </summary>
    public void SendAuctionCompeteReq()
    {
        DebugUtil.Log("SendAuctionCompeteReq id " + wantAuctionID + " auctionClass " + (int)auctionClass + " wantComptetPrice " + wantComptetPrice + " secretPrice " + secretPrice);
        var info = new CmdAuctionCompeteReq();
        info.id = wantAuctionID;
        info.auctionClass = (int)auctionClass;
        info.competePrice = wantComptetPrice;
        info.secretPrice = secretPrice;
        byte[] data = Message<AuctionCompeteReq>.Instance.GetData<CmdAuctionCompeteReq>(info);
        NetClient.Instance.SendData(data);
        if (null != auctionHouseManager)
        {
            auctionHouseManager.OnClickCloseMyPrice(null);
        }
    }

    /// <summary>
    /// Sends only the auction id and class; no price field is set.
    /// </summary>
    public void SendAuctionFixedReq()
    {
        DebugUtil.Log("SendAuctionFixedReq id " + wantAuctionID + " auctionClass " + (int)auctionClass );
        var info = new CmdAuctionFixedReq();
        info.id = wantAuctionID;
        info.auctionClass = (int)auctionClass;

        byte[] data = Message<AuctionFixedReq>.Instance.GetData<CmdAuctionFixedReq>(info);
        NetClient.Instance.SendData(data);
    }

    public void SendEndAuctionListWatchReq()
    {
        DebugUtil.Log("SendEndAuctionListWatchReq 结束拍卖行查看请求 ");
        var info = new CmdAuctionEndAuctionListWatchReq();

        byte[] data = Message<EndAuctionListWatchReq>.Instance.GetData<CmdAuctionEndAuctionListWatchReq>(info);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// Keys are zero-based auction class indices, as the getters below compute them, and each list
    /// holds activity ids with new items.
    /// </summary>
    public bool HaveNewItem = false;
    public Dictionary<int, List<int>> HaveNewItemStr = new Dictionary<int, List<int>>();
    public void ResetHaveNewItemStr()
    {
        HaveNewItem = false;
        HaveNewItemStr.Clear();
    }

    public bool IsHaveNewItemInfo
    {
        get
        {
            return HaveNewItemStr.Count > 0;
        }
    }
    
    /// <summary>
    /// Converts a one-based class to its key, so class 1 checks key 0.
    /// </summary>
    public bool Get_HvaeNewAuctionClass(int autionClass)
    {
        int auctionIndex = autionClass - 1;
        return HaveNewItemStr.ContainsKey(auctionIndex);
    }
    public bool Get_HvaeNewActId(int autionClass, int actID)
    {
        int auctionIndex = autionClass - 1;
        return HaveNewItemStr.ContainsKey(auctionIndex) && HaveNewItemStr[auctionIndex].Contains(actID);
    }
    /// <summary>
    /// Unlike the two getters, this uses autionClass as the key directly, so callers pass the
    /// stored zero-based index. The key is dropped when its list empties, which IsHaveNewItemInfo
    /// relies on.
    /// </summary>
    public void Remove_GuildID(int autionClass, int actID)
    {
        if (HaveNewItemStr.ContainsKey(autionClass))
        {
            if (HaveNewItemStr[autionClass].Contains(actID))
            {
                HaveNewItemStr[autionClass].Remove(actID);
                if (HaveNewItemStr[autionClass].Count == 0)
                {
                    HaveNewItemStr.Remove(autionClass);
                }
            }
        }
    }
    /// <summary>
    /// Returns a fixed number for each listed activity type and 0 for any other.
    /// </summary>
    public int GetActiveNameID(int actID)
    {
        switch((AuctionActiveType)actID)
        {
            case AuctionActiveType.AuctionActiveType_GuildBoss:
                return 5007;
            case AuctionActiveType.AuctionActiveType_GuildInstance:
                return 5008;
            case AuctionActiveType.AuctionActiveType_Kundun:
                return 5043;
                //添加公会领地
            case AuctionActiveType.AuctionActiveType_GuildManor:
                return 5757;
                //勇者大会
            case AuctionActiveType.AuctionActiveType_LuoLanIns:
                return 6445;
            case AuctionActiveType.AuctionActiveType_DragonFightIns:
                return 6725;
        }
        return 0;
    }

    public void ClearData()
    {
        ResetHaveNewItemStr();
    }

    /// <summary>
    /// Marks the next opening as the first, caches the panel in the show callback and opens page 1.
    /// </summary>
    public void OpenAuShopMenu()
    {
        Singleton<MiracleShopData>.Instance.isAuctionOpenFirst = true;
        MiracleUIManager.Instance.ShowPanel<MiralceUIAuctionHouseManager>(
            MiracleEnumType.UIType.UIVendue, Vector3.zero, (auMnager) => 
            {
                auctionHouseManager = auMnager;
                auMnager.ShowPanle(1);
            });
    }
    #endregion

    #region 提示设置
    /// <summary>
    /// 是否亮红点
    /// </summary>
    /// <returns></returns>
    public bool Have_AllShopTips()
    {
        // The rune shop tip is not part of this check. The three checks run in order and stop at
        // the first true one.
        return Have_HonerShopTips() || Have_HorseShopTips() || Have_BlackShopTips();
    }
    /// <summary>
    /// 是否亮荣誉商店红点
    /// </summary>
    /// <returns></returns>
    public bool Have_HonerShopTips()
    {
        // The level list is parsed from config once and kept in m_HonorNeedLV. The tip shows when
        // the hero's level equals a listed level that is not yet stored under roleID+"H". With
        // levels "30#50", a level-30 hero and nothing stored, it returns true; once 30 is stored,
        // false.
        bool ble = false;
        if (MiracleFunctionPushManager.Instance.IsFuncPush(242))
        {
            if(m_HonorNeedLV.Count==0)
            {
                string[] LvStr = InfoMgr<ConstData>.Instance.GetInfo(368).constdata.Split('#');
                for (int i = 0; i < LvStr.Length; i++)
                {
                    m_HonorNeedLV.Add(int.Parse(LvStr[i]));
                }
            }
            string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "H";
            for (int i = 0; i < m_HonorNeedLV.Count; ++i)
            {
                //关键时间差只为真  显示一次
                if (m_HonorNeedLV[i] == Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    if (!Get_PlayerPrefsInfo(key, m_HonorNeedLV[i]))
                    {
                        DebugUtil.Log("Have_HonerShopTips " + m_HonorNeedLV[i]);
                        ble = true;
                        break;
                    }
                }
            }
        }
        return ble;
    }
    /// <summary>
    /// Cache of parsed levels; it is filled only while empty.
    /// </summary>
    private List<int> m_HonorNeedLV = new List<int>();
    /// <summary>
    /// 坐骑商城
    /// </summary>
    /// <returns></returns>
    public bool Have_HorseShopTips()
    {
        // Same rule as Have_HonerShopTips, with its own config row, cache and the "HO" key suffix.
        bool ble = false;
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseMarket))
        {
            if (m_HorseNeedLV.Count == 0)
            {
                string[] LvStr = InfoMgr<ConstData>.Instance.GetInfo(376).constdata.Split('#');
                for (int i = 0; i < LvStr.Length; i++)
                {
                    m_HorseNeedLV.Add(int.Parse(LvStr[i]));
                }
            }
            string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "HO";
            for (int i = 0; i < m_HorseNeedLV.Count; ++i)
            {
                //关键时间差只为真  显示一次
                if (m_HorseNeedLV[i] == Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    if (!Get_PlayerPrefsInfo(key, m_HorseNeedLV[i]))
                    {
                        DebugUtil.Log("Have_HonerShopTips " + m_HorseNeedLV[i]);
                        ble = true;
                        break;
                    }
                }
            }
        }
        return ble;
    }
    private List<int> m_HorseNeedLV = new List<int>();

    /// <summary>
    /// 读取缓存
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    private bool Get_PlayerPrefsInfo(string key, int lv)
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unset key reads as a stored 0.
        return PlayerPrefs.GetInt(key) == lv;
    }
    /// <summary>
    /// 设置缓存
    /// </summary>
    /// <param name="key"></param>
    /// <param name="num"></param>
    public void Set_PlayerPrefsInfo(string key, int num)
    {
        PlayerPrefs.SetInt(key, num);
    }

    /// <summary>
    /// 進入黑市
    /// </summary>
    private int LeftTime_Event(ref int index)
    {
        // Fills times with the slots of shop 4's dayRefresh, each turned into a DateTime by
        // AnalyzeDate with 300 as its second argument. It then returns the seconds to the next
        // slot and writes that slot's index into index, or -1 when the next slot falls tomorrow.
        // It returns 0 when there are no slots.
        times.Clear();

        string tableTime = InfoMgr<ShopInfo>.Instance.GetInfo(4).dayRefresh;
        int serverTime = 300;
        foreach (var item in tableTime.Split('|'))
        {
            var v = item.Split('#');
            DateTime res = ToolHelper.Instance.AnalyzeDate(v, serverTime);
            times.Add(res);
            
        }

        bool resetLater = false;
        string localtimeNow = ToolHelper.Instance.ConverToLocalSecondTime(Singleton<MiracleTime>.Instance.CurServerTime);
        // The current server time is turned into a local time string and parsed back into a
        // DateTime for the comparisons below.
        DateTime dt = Convert.ToDateTime(localtimeNow);

        //先检测今天
        for (int i = 0; i < times.Count; i++)
        {
            // Each slot is moved by the difference in day-of-month so it falls on dt's day. For a
            // 20:30 slot at 15:00 the result is 19800 seconds, with index set to that slot.
            times[i] = times[i].AddDays(dt.Day - times[i].Day);
            if (DateTime.Compare(times[i], dt) > 0)
            {
                TimeSpan day = times[i].Subtract(dt);
                resetLater = false;
                index = i;
                return (int)day.TotalSeconds;
            }
            else
            {
                resetLater = true;
            }
        }

        // By now every slot is at or before the current time. Moving each one day ahead makes the
        // first slot the next one: with slots at 12:00 and 20:30 and the time 22:00, the result is
        // 50400 seconds with index -1.
        if (resetLater)
        {
            for (int i = 0; i < times.Count; i++)
            {
                times[i] = times[i].AddDays(1);
                if (DateTime.Compare(times[i], dt) > 0)
                {
                    TimeSpan day = times[i].Subtract(dt);
                    index = -1;
                    return (int)day.TotalSeconds;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 黑市蔷薇音乐花按键
    /// </summary>
    public void OnClickBalckTag()
    {
        // Stores the refresh index last computed by Have_BlackShopTips or
        // IsNeedShowBalckShopRefreshLastTime, which silences the tip for that refresh.
        string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "B";
        Set_PlayerPrefsInfo(key, m_CurBlackFreshIndex);
    }
    /// <summary>
    /// Scratch list that LeftTime_Event clears and rebuilds on every call.
    /// </summary>
    private List<DateTime> times = new List<DateTime>();
    /// <summary>
    /// Refresh index shared between the tip checks and OnClickBalckTag.
    /// </summary>
    private int m_CurBlackFreshIndex = -1;
    /// <summary>
    /// 黑市是否需要提示
    /// </summary>
    public bool Have_BlackShopTips()
    {
        // Recomputes the seconds to the next slot, which also updates m_CurBlackFreshIndex. The
        // tip shows within 300 seconds of a refresh whose index is not yet stored. A wait of 240
        // gives ss = -60, so it shows; so does the 0 returned when there are no slots.
        bool have = false;
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket))
        {
            string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "B";
            float lefttime = this.LeftTime_Event(ref m_CurBlackFreshIndex);
            int ss = (int)lefttime - 300;
            //是否需要重置不需要重置
            bool value = Get_PlayerPrefsInfo(key, m_CurBlackFreshIndex);
            //关键时间差只为真  显示一次
            if (ss <= 0 && !value)
            {
                have = true;
            }
        }
        return have;
    }
    /// <summary>
    /// 打开黑市需要显示刷新时间
    /// </summary>
    /// <returns></returns>
    public bool IsNeedShowBalckShopRefreshLastTime()
    {
        // Runs only when the feature is open and no black-market tip is pending. When the latest
        // passed slot differs from the stored index, it returns true and keeps that index so
        // OnClickBalckTag can store it.
        bool bRefresh = false;
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket) && !Have_BlackShopTips())
        {
            int index = GetLastShopRefreshIndex();
            string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "B";
            //当前时间
            var time = Singleton<MiracleTime>.Instance.GetServerDateTime();
            int curH = time.Hour;
            int curMin = Singleton<MiracleTime>.Instance.GetServerDateTime().Minute;
            //关键时间差只为真  显示一次
            if (index != PlayerPrefs.GetInt(key))
            {
                bRefresh = true;
                m_CurBlackFreshIndex = index;
            }
        }
        return bRefresh;
    }

    /// <summary>
    /// Hours and minutes of shop 4's refresh slots, parsed once on first use and assumed to be in
    /// ascending order.
    /// </summary>
    private int[] BlackRefreshHoursStr;
    private int[] BlackRefreshMinStr;

    /// <summary>
    /// 获取当前时间属于打开几次黑市
    /// </summary>
    /// <returns></returns>
    private int GetLastShopRefreshIndex()
    {
        // Walks the slots from last to first and returns the latest one at or before the current
        // hour and minute. With slots at 12:00 and 20:30, 21:00 gives 1 and 13:00 gives 0. Before
        // the first slot, 11:00 for example, the fallback below returns 0.
        var time = Singleton<MiracleTime>.Instance.GetServerDateTime();
        int curH = time.Hour;
        int curMin = Singleton<MiracleTime>.Instance.GetServerDateTime().Minute;
        if (null == BlackRefreshHoursStr)
        {
            string[] sShopRefreshHours = InfoMgr<ShopInfo>.Instance.GetInfo(4).dayRefresh.Split('|');
            BlackRefreshHoursStr = new int[sShopRefreshHours.Length];
            BlackRefreshMinStr = new int[sShopRefreshHours.Length];
            for (int i = 0; i < sShopRefreshHours.Length; i++)
            {
                BlackRefreshHoursStr[i] = int.Parse(sShopRefreshHours[i].Split('#')[0]);
                BlackRefreshMinStr[i] = int.Parse(sShopRefreshHours[i].Split('#')[1]);
            }
        }

        for (int i = BlackRefreshHoursStr.Length - 1; i >= 0; i--)
        {
            if (curH > BlackRefreshHoursStr[i] || (curH == BlackRefreshHoursStr[i] && curMin >= BlackRefreshMinStr[i]))
            {
                return i;
            }
        }

        if (curH < BlackRefreshHoursStr[0] || (curH == BlackRefreshHoursStr[0] && curMin <= BlackRefreshMinStr[0]))
        {
            return 0;
        }
        return -1;
    }
    #endregion

    #region 符石商店

    /// <summary>
    /// Off means the rune shop tip never shows, whatever the feature state.
    /// </summary>
    public bool ShowRune = true;
    /// <summary>
    /// 盧恩符石商店按键
    /// </summary>
    public void OnClickRuneTag()
    {
        // Stores the current server time as a string, which keeps Have_RuneShopTips false for the
        // rest of that day.
        string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "R";
        PlayerPrefs.SetString(key, Singleton<MiracleTime>.Instance.CurServerTime.ToString());
    }
    /// <summary>
    /// 盧恩符石商店蔷薇音乐花提示
    /// </summary>
    /// <returns></returns>
    public bool Have_RuneShopTips()
    {
        // Shows once per day. A missing stored time is read as 0, and any stored time that is not
        // today makes the method return true.
        bool value = false;
        //符石商店没有开启的时候就不亮红点
        if (ShowRune && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.RuneMarket))
        {
            string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "R";
            string timeStr = PlayerPrefs.GetString(key);
            if (string.IsNullOrEmpty(timeStr))
            {
                timeStr = "0";
            }
            uint time = uint.Parse(timeStr);
            if (!Singleton<MiracleTime>.Instance.IsSameDay(time))
            {
                value = true;
            }
        }
        return value;
    }
    #endregion

    #region 月卡改版
    /// <summary>
    /// The enum values are sent as they are as cardType by SendCmdChargeTakeCardAwardReq.
    /// </summary>
    public enum ChargeCardType
    {
        MonthCard = 2,          //月卡类型
        LifetimeCard = 3,       //终身卡
    }
    /// <summary>
    /// Created lazily as a new message, so the card checks below can read it before any data has
    /// been stored.
    /// </summary>
    CmdChargeCardDataNtf _cmdChargeCardDataNtf;
    public CmdChargeCardDataNtf cmdChargeCardDataNtf
    {
        get
        {
            if (_cmdChargeCardDataNtf == null)
            {
                _cmdChargeCardDataNtf = new CmdChargeCardDataNtf();
            }
            return _cmdChargeCardDataNtf;
        }
        set
        {
            _cmdChargeCardDataNtf = value;
        }
    }

    /// <summary>
    /// 发送充值请求
    /// </summary>
    public void SendCmdChargeBuyCardReq(ChargeCardType type)
    {
        // The month card maps to recharge type 3 and the lifetime card to 5; any other value keeps
        // 0.
        int Cofigtype = 0;
        switch (type)
        {
            case ChargeCardType.MonthCard:          //月卡
                Cofigtype = 3;
                break;
            case ChargeCardType.LifetimeCard:       //究极终身卡
                Cofigtype = 5;
                break;
        }

        RechargeInfo rechargeInfo = new RechargeInfo();
        // On a dictionary, FirstOrDefault returns a default pair whose Value is null when nothing
        // matches, which leads to ItemID 0 and an early return.
        rechargeInfo = SDKController.Instance.ChargeDic.Where(x => x.Value.type == Cofigtype && (0 == x.Value.platform || 1 == x.Value.platform)).FirstOrDefault().Value;
        int ItemID = 0;
        ItemID = rechargeInfo != null ? rechargeInfo.id : 0;


        if (ItemID == 0)
        {
            return;
        }

        // Only iOS and Android start a payment; on other platforms the method ends without sending
        // anything.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:  //IOS充值请求  客户端请求
            case RuntimePlatform.Android:
                SDKController.Instance.Unity2SDK_PlatfromPay(ItemID);
                break;
        }
    }

    /// <summary>
    /// 领取奖励请求
    /// </summary>
    public void SendCmdChargeTakeCardAwardReq(ChargeCardType type)
    {
        CmdChargeTakeCardAwardReq req = new CmdChargeTakeCardAwardReq();
        req.cardType = (uint)type;
        byte[] data = Message<ChargeTakeCardAwardReq>.Instance.GetData<CmdChargeTakeCardAwardReq>(req);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// 获取充值月卡领取时间
    /// </summary>
    public uint BuyChargeCardTime(ChargeCardType type = ChargeCardType.MonthCard)
    {
        // Returns the month card's yuekaTime or the lifetime card's foreverCardBuyTime, and 0 for
        // any other value.
        uint ChargeCardTime = 0;
        switch (type)
        {
            case ChargeCardType.MonthCard:          //月卡
                ChargeCardTime = cmdChargeCardDataNtf.yuekaTime;
                break;
            case ChargeCardType.LifetimeCard:       //究极终身卡
                ChargeCardTime = cmdChargeCardDataNtf.foreverCardBuyTime;
                break;
        }


        return ChargeCardTime;
    }

    /// <summary>
    /// 是否已购买印有卡
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool IsBuyChargeCard(ChargeCardType type = ChargeCardType.MonthCard, bool IsBuylastDay = false)
    {
        // Days are counted as server seconds divided by 86400. The month card lasts for day
        // differences 0 to 29; a card bought on day 1000 still counts on day 1029 but not on day
        // 1030. A stored time of 0 means no card.
        bool IsBuyCard = false;
        uint IsStartTimeDay = Singleton<MiracleTime>.Instance.CurServerTime / 86400;                    //当前时间
        uint StartTimeDay = BuyChargeCardTime(type) / 86400;                                            //月卡领取时间

        switch (type)
        {
            case ChargeCardType.MonthCard:          //月卡
                // A start day later than today makes the unsigned difference wrap to a huge value,
                // which the greater-than-29 test rejects.
                if (StartTimeDay == 0 || IsStartTimeDay - StartTimeDay > 29 || IsStartTimeDay - StartTimeDay < 0) //判断是否在今天时间以内 或是没有购买月卡
                {
                    IsBuyCard = false;
                }
                else if (IsStartTimeDay - StartTimeDay == 29 && IsReceoveChargeCard(type) && !IsBuylastDay)
                {
                    IsBuyCard = false;
                }
                else
                {
                    IsBuyCard = true;
                }
                break;
            case ChargeCardType.LifetimeCard:       //究极终身卡
                // The lifetime card counts as owned whenever its purchase time is non-zero.
                if (StartTimeDay == 0 || IsStartTimeDay - StartTimeDay < 0 ) //判断是否在今天时间以内 或是没有购买月卡
                {
                    IsBuyCard = false;
                }
                else 
                {
                    IsBuyCard = true;
                }
                break;
        }

        return IsBuyCard;
    }

    /// <summary>
    /// 是否领取
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool IsReceoveChargeCard(ChargeCardType type = ChargeCardType.MonthCard)
    {
        switch (type)
        {
            case ChargeCardType.MonthCard:          //月卡
                // Checks bit N of mTakeInfo, where N is the day index since purchase; day 3 tests
                // mask 8.
                uint result = cmdChargeCardDataNtf.mTakeInfo;
                int awardCount = Singleton<MiracleShopData>.Instance.ExperienceDayByMonthCard();
                int mtakeIsGet = (int)result & (1 << awardCount);
                return Convert.ToBoolean(mtakeIsGet);
            case ChargeCardType.LifetimeCard:       //究极终身卡
                // The lifetime award counts as claimed today when lastTakeTime falls on the same
                // day number as the current time.
                uint StartTimeDay2 = Singleton<MiracleTime>.Instance.CurServerTime / 86400;                    //当前时间
                uint StartTimeDay1 = cmdChargeCardDataNtf.lastTakeTime / 86400;                                            //月卡领取时间
                return StartTimeDay2 == StartTimeDay1;
        }
        return false;
    }

    /// <summary>
    /// 获取月卡天数
    /// </summary>
    /// <returns></returns>
    public int ExperienceDayByMonthCard()
    {
        // Zero-based day index of the month card: 0 on the purchase day and 29 on its last valid
        // day.
        uint IsStartTimeDay = Singleton<MiracleTime>.Instance.CurServerTime / 86400;                    //当前时间
        uint StartTimeDay = BuyChargeCardTime() / 86400;                                            //奖励领取时间
        int beginDay = (int)(IsStartTimeDay - StartTimeDay);                                //当前购买月卡的天数
        return beginDay;
    }


    /// <summary>
    /// 获取月卡剩余天数
    /// </summary>
    /// <returns></returns>
    public int SurplusDayByMonthCard()
    {
        // Purchase day plus 30 minus today: a card bought on day 1000 has 18 days left on day
        // 1012.
        uint DayCard = 30;
        uint IsStartTimeDay = Singleton<MiracleTime>.Instance.CurServerTime / 86400;                                                    //当前时间
        uint StartTimeDay = BuyChargeCardTime() / 86400 + DayCard;                                                                      //购买奖励领取时间
        int lastDays = (int)(StartTimeDay - IsStartTimeDay);      //获取剩余月卡天数
        return lastDays;
    }
    #endregion

    #region 充值成长
    /// <summary>
    /// Created lazily like cmdChargeCardDataNtf, so IsReceiveGrowAward can read it before any data
    /// has been stored.
    /// </summary>
    CmdChargeGrowDataNtf _cmdChargeGrowDataNtf;
    public CmdChargeGrowDataNtf cmdChargeGrowDataNtf
    {
        get
        {
            if (_cmdChargeGrowDataNtf == null)
            {
                _cmdChargeGrowDataNtf = new CmdChargeGrowDataNtf();
            }
            return _cmdChargeGrowDataNtf;
        }
        set
        {
            _cmdChargeGrowDataNtf = value;
        }
    }

    /// <summary>
    /// 发送领取充值成长请求
    /// </summary>
    public void ReCharfeGrowAward(int type)
    {
        // On iOS and Android, the first ChargeDic key with a matching type is paid through the
        // SDK, and nothing happens if there is none. Other platforms send a "chongzhi" GM command
        // whose parameter depends on type; types other than 4, 8 and 9 send an empty parameter.
        if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            int Cofigtype = type;
            var re = SDKController.Instance.ChargeDic.Where(x => x.Value.type == Cofigtype);
            int ItemID = 0;
            // Takes whichever matching key comes first in the dictionary's enumeration order.
            foreach (var rc in re)
            {
                ItemID = rc.Key;
                break;
            }
            if (ItemID == 0)
            {
                return;
            }

            SDKController.Instance.Unity2SDK_PlatfromPay(ItemID);
        }
        else
        {

            string msg = "";
            switch (type)
            {
                case 4:
                    msg = "20";
                    break;
                case 8:
                    msg = "21";
                    break;
                case 9:
                    msg = "22";
                    break;
            }

            CmdGmReq t_CmdReq = new CmdGmReq();
            t_CmdReq.cmd = ToolHelper.Instance.ConvertStringToByte("chongzhi");
            t_CmdReq.param = ToolHelper.Instance.ConvertStringToByte(msg);
            byte[] t_Data = Message<GMMessage>.Instance.GetData<CmdGmReq>(t_CmdReq);
            NetClient.Instance.SendData(t_Data);
        }
    }

    /// <summary>
    /// 是否已领取
    /// </summary>
    /// <param name="awardindex"></param>
    /// <returns></returns>
    public bool IsReceiveGrowAward(int awardindex)
    {
        // The config type picks the bitfield: type 4 uses takeInfo at bit awardindex, type 8 uses
        // takeInfo2 at bit awardindex - 100, and any other type uses takeInfo3n[0] at bit
        // awardindex - 200.
        RechargeGrowAwardInfo info = InfoMgr<RechargeGrowAwardInfo>.Instance.GetInfo(awardindex);
        int result = 0;
        if (info.type == 4)
        {
            uint t_Result = cmdChargeGrowDataNtf.takeInfo;
            result = (int)t_Result & (1 << awardindex);
        }
        else if (info.type == 8)
        {
            uint t_Result = cmdChargeGrowDataNtf.takeInfo2;
            // Subtraction binds tighter than <<, so index 103 tests 1 << 3, which is 8. C# masks
            // an int shift count to five bits, so each group's offset must stay between 0 and 31.
            result = (int)t_Result & (1 << awardindex - 100);
        }
        else
        {
            uint t_Result = cmdChargeGrowDataNtf.takeInfo3n[0];
            result = (int)t_Result & (1 << awardindex - 200);
        }
        return Convert.ToBoolean(result);
    }



    #endregion
}
