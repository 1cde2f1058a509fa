/*
 * Holds the client-side state of the trading market and builds and sends its network requests.
 * Values read from the constant table are parsed once, on first access, and then cached behind a
 * -1 sentinel. Each Send method fills one request object, serializes it through Message<T> and
 * hands the bytes to NetClient. No reply is handled here. Several requests read shared fields at
 * send time: isHighToLowSort sets the sort flag, opearteItemMainClass sets the listing class, and
 * SalingItems decides which stall slot a new listing takes.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;


public class MiracleTradeData : Singleton<MiracleTradeData>
{

    public uint Credit;

    //交易行显示数量
    public int tradeCount = 6;
    //个人出售列表
    public List<MarketEntry> SalingItems = new List<MarketEntry>();
    //寄售持续时间
    public int RefreshTime = 86400;
	//寄售费持续时间
	int frozeDay = -1;
	/// <summary>
	/// Parsed from constant entry 13 on the first get. Later gets return the cached value. A
	/// non-numeric entry makes int.Parse throw.
	/// </summary>
	public int FrozeDay
	{
		get
		{
			if(frozeDay == -1)
			{
				frozeDay = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(13).constdata);
			}
			return frozeDay;
		}
	}
	//排序
	public bool isHighToLowSort = true;
	//当前界面第一页
	public bool CanFlitPage = false;
	//当前是否在出售物品界面
	public bool isSelectToSale = true;
	//当前大类
	public int MainClassID = 0;
	//当前子类
	public int SunbClass = 0;
	//市场上别人发布的物品
	public List<MarketEntry> OtherPlayerSalingItemList = new List<MarketEntry>();
	//操作界面正在操作的物品
	public MiracleItemInfo opearteItem;
	//操作界面正在操作的物品 
	public MarketEntry opearteEntyItem;
	/// <summary>
	/// These operation fields describe the item that the operation panel is currently pricing or
	/// listing. OnSaleItem reads opearteItemMainClass, so it must be set before that call.
	/// </summary>
	public uint opearteItemPrice = 0;
	public uint opearteItemMinPrice = 0;
	public uint opearteItemMaxPrice = 0;
	public int opearteItemMainClass;
	//交易行交易记录
	public List<MarketTradeRecord> RecordList = new List<MarketTradeRecord>();
	//市场其他人的出售物品列表
	public Dictionary<int, Dictionary<int, List<MarketEntry>>> OthersSalingItem = new Dictionary<int, Dictionary<int, List<MarketEntry>>>();

	//是否需要保存出售物品
	public bool needSaveStore = false;
	/// <summary>
	/// Filled from saved data. IsMyStoreItem checks against this list rather than against
	/// SalingItems.
	/// </summary>
	public List<MarketEntry> StoreSalingItem = new List<MarketEntry>();   //从数据库存下来的个人出售物
	public int CurPage;
	public int TotalPage;
	/// <summary>
	/// Holds the total page count of other players' listings.
	/// </summary>
	public Dictionary<int, int> OthersSalingTotalPage = new Dictionary<int, int>();



	//市场物品限制个数
	public List<Proto.MarketItemInfo> MarketClassList = new List<Proto.MarketItemInfo>();

	//市场最后更新时间(秒)
	public uint MarketLastUpdateTime = 0;

    //跑商动画obj 
    public GameObject marketChild;

    //出售商品随机放入时间
    int publicCdTime = -1;
    /// <summary>
    /// Lazily parsed from constant entry 122. GetMarketItemLeftTime uses it as the length of the
    /// waiting period after an item is listed.
    /// </summary>
    public int PublicCdTime
    {
        get
        {
            if (publicCdTime == -1)
            {
                publicCdTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(122).constdata);
            }
            return publicCdTime;
        }
    }

    #region 客户端发送
    /// <summary>
    /// 上架物品
    /// </summary>
    /// <param name="count">上架数量</param>
    public void OnSaleItem(uint itemPos, ulong itemGridId, uint petGridId, uint horseGridId, int count, uint price)
    {
        CmdMarketOnSaleReq m_Req = new CmdMarketOnSaleReq();
        m_Req.itemPos = itemPos;
        m_Req.itemId = itemGridId;
        m_Req.petId = petGridId;
        m_Req.horseId = horseGridId;
        m_Req.count = (uint)count;
        // The stall slot is chosen from the current contents of SalingItems, so that list must be
        // up to date before listing an item.
        m_Req.pos = Singleton<MiracleTradeData>.Instance.GetEmptyIndexToSale();
        m_Req.price = price;
        m_Req.marketClass = opearteItemMainClass;

        byte[] protof = Message < MarketOnSaleReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);
        DebugUtil.Log("上架物品   " + itemPos.ToString() + " itemID " + itemGridId.ToString() + "   petGridId " + petGridId.ToString() + "   horseGridId " + horseGridId.ToString() + "  count " + count.ToString() + " pos " + m_Req.pos.ToString() + " marketClass " + opearteItemMainClass.ToString());

    }

    /// <summary>
    /// 刷新市场时间
    /// </summary>
    public void SendMarketUpateTimeMsg()
    {
        CmdMarketUpdateTimeReq m_Req = new CmdMarketUpdateTimeReq();
        byte[] protof = Message<MarketUpdateTimeReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);
    }

    /// <summary>
    /// 下架物品
    /// </summary>
    public void OnSaleItemOff(ulong itemGridId)
    {
        DebugUtil.Log("下架物品   " + itemGridId.ToString());
        CmdMarketOffSaleReq m_Req = new CmdMarketOffSaleReq();
        m_Req.id = itemGridId;

        byte[] protof = Message<MarketOffSaleReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);
    }

    /// <summary>
    /// 发送请求其中某一市场类型
    /// </summary>
    /// <param name="curClass">当前请求类别</param>
    /// <param name="page">请求页面</param>
    public void SendMarketItem(int curClass, int page)
    {
        DebugUtil.Log("SendMarketItem " + page.ToString() + "    curClass " + curClass.ToString() + " isHighToLowSort " + isHighToLowSort);
        CmdMarketListReq m_Req = new CmdMarketListReq();
        m_Req.marketClass = curClass;
        m_Req.page = page;
        // Asks for a fixed page size of 8 entries. The sort direction comes from isHighToLowSort
        // at the moment of sending.
        m_Req.pageNum = 8;
        m_Req.upRank = isHighToLowSort;

        byte[] protof = Message<MarketListReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    public void SendBuyMarketItem(ulong itemId,uint count)
    {
        DebugUtil.Log("SendBuyMarketItem " + itemId.ToString() +"    count " + count.ToString());
        CmdMarketBuyReq m_Req = new CmdMarketBuyReq();
        m_Req.id = itemId;
        m_Req.count = count;
        byte[] protof = Message<MarketBuyReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);    
    }

    /// <summary>
    /// 检测是否可购买物品
    /// </summary>
    public void SendCheckMarketValidItem(ulong itemID)
    {
        CmdMarketValidReq m_Req = new CmdMarketValidReq();

        // Sends a single id, although the request carries a list of ids.
        m_Req.checkId.Add(itemID);

        byte[] protof = Message<MarkeCheckMarketValidReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);
        DebugUtil.Log("2617  SendCheckMarketValidItem " + m_Req.checkId[0].ToString());
    }
    
    /// <summary>
    /// 是否可摆摊该物品
    /// </summary>
    public bool IsHaveMarketCdTime(int marketType,int marketInfoId)
    {
        // Returns the freePrice flag of the first table entry whose type and id both match.
        // Returns false when no entry matches.
        foreach( KeyValuePair<int,MarketInfo> kv in InfoMgr<MarketInfo>.Instance.InfoDic )
		{
            if (kv.Value.marketType == marketType && kv.Value.marketInfoId == marketInfoId)
            {
                return kv.Value.freePrice == 1;
            }
		}
        return false;
    }
    /// <summary>
    /// 定价是否免费
    /// </summary>
    public bool IsFreeSetPrice(int marketInfoId)
    {
        // Looks the row up by key. It does not scan on type as IsHaveMarketCdTime does.
        MarketInfo marketInfo = InfoMgr<MarketInfo>.Instance.GetInfo(marketInfoId);
        return marketInfo.freePrice == 1;
    }
    /// <summary>
    /// 是否有摊位费
    /// </summary>
    public bool IsHaveTimeOut(uint onSaleTime, int marketClass)
    {
        // GetToShowPublicTime returns 0, so this only tests whether elapsed time plus 10 seconds
        // exceeds RefreshTime. Example: listed at 1000, now 87400, RefreshTime 86400 gives 86410 >
        // 86400, which is true.
        return (Singleton<MiracleTime>.Instance.CurServerTime + 10 - onSaleTime) > GetToShowPublicTime(marketClass) + Singleton<MiracleTradeData>.Instance.RefreshTime;
    }

    /// <summary>
    /// 获得市场第一次打开数据
    /// </summary>
    public void SendMarketSalePrice(uint marketClassID)
    {
        DebugUtil.Log("CmdMarketSalePriceReq " + marketClassID.ToString());
        CmdMarketSalePriceReq m_Req = new CmdMarketSalePriceReq();
        m_Req.marketClass = marketClassID;


        byte[] protof = Message<MarketSalePriceReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);

    }

    /// <summary>
    /// 发送请求之前交易记录
    /// </summary>
    public void SendMarketBuyRecord()
    {
        DebugUtil.Log("SendMarketBuyRecord ");
        CmdMarketSaleRecordReq m_Req = new CmdMarketSaleRecordReq();

        byte[] protof = Message<MarketSaleRecordReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);
    }

    /// <summary>
    /// 直接购买物品列表
    /// </summary>
    public void SendMarkeDirectlyList(ulong marketID)
    {
        DebugUtil.Log("SendMarkeDirectlyList 2620 " + marketID.ToString());
        CmdMarketDirectlyListReq m_Req = new CmdMarketDirectlyListReq();
        m_Req.marketId = marketID;
        m_Req.pageNum = 8;//显示数量
        m_Req.upRank = isHighToLowSort;//排序

        byte[] protof = Message<MarkeDirectlyListReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);
        


    }

    /// <summary>
    ///查询市场上物品个数
    /// </summary>
    public void SendMarketSaleCount(List<int> marketID)
    {
        // An empty class list sends nothing.
        if (marketID.Count > 0)
        {
            CmdMarketSaleCountReq m_Req = new CmdMarketSaleCountReq();

            for (int i = 0; i < marketID.Count; i++)
            {
                m_Req.marketClass.Add(marketID[i]);
            }
            DebugUtil.Log("SendMarketSaleCount " + m_Req.showType.ToString());
            byte[] protof = Message<MarketSaleCountReq>.Instance.GetData(m_Req);
            NetClient.Instance.SendData(protof, true);
        }
    }
    /// <summary>
    /// 发送补货请求
    /// </summary>
    public void SendMarketReSale(ulong marketID, uint price)
    {
        DebugUtil.Log("SendMarketReSale "+marketID.ToString());
        CmdMarketReSaleReq m_Req = new CmdMarketReSaleReq();
        m_Req.marketId = marketID;
        m_Req.price = price;

        byte[] protof = Message<MarkeReSaleReq>.Instance.GetData(m_Req);
        NetClient.Instance.SendData(protof, true);
    }

    #endregion

    #region 服务器返回数据

    /// <summary>
    /// 当前小类在出售类物品列表的个数
    /// </summary>
    /// <param name="classID">大类小类id</param>
    public uint GetSaleCountParItem(int classID)
    {
        // A class with no entry in MarketClassList counts as 0.
        Proto.MarketItemInfo itemInfo = MarketClassList.Find(want => want.marketClass == classID);
        if (itemInfo != null)
        {
            return itemInfo.count;
        }
        return 0;
    }

    /// <summary>
    /// 上架空位置 告知服务器
    /// </summary>
    public uint GetEmptyIndexToSale()
    {
        // Builds the candidates 0..GetTradeCount()-1 and then removes each slot already held in
        // SalingItems. The lowest free slot is returned. Example: with 6 slots and items at 0 and
        // 2, the result is 1. If every slot is taken the list is empty, and allPos[0] throws.
        List<uint> allPos = new List<uint>();
        for (uint i = 0; i < GetTradeCount(); i++)
        {
            allPos.Add(i);
        }
        for (int i = 0; i < SalingItems.Count; i++)
        {
            if (allPos.Contains(SalingItems[i].pos))
            {
                allPos.Remove(SalingItems[i].pos);
            }
        }
        DebugUtil.Log("上架空位置    " + allPos[0].ToString());
        return allPos[0];
    }

	/// <summary>
	/// The slot count is the base tradeCount (6 by default) plus the VIP bonus. Example: a VIP
	/// bonus of 2 gives 8 slots, numbered 0 to 7.
	/// </summary>
	public int GetTradeCount()
	{
		return tradeCount + GetVipCount();
	}


    /// <summary>
    /// 是否是自己出售的物品
    /// </summary>
    public bool IsMyStoreItem(ulong itemID)
    {
        MarketEntry item = StoreSalingItem.Find(want => want.id == itemID);
        if (item == null)
        {
            return false;
        }
        return true;
    }
    #endregion

    #region 显示

    public void ShowMsg(string msg)
    {
        MiracleUIManager.Instance.OpenErrorTips(msg, true, false);
    }

    /// <summary>
    /// The detail box is filled in the panel's ready callback. That callback looks the item up and
    /// shows it at a fixed offset.
    /// </summary>
    public void ShowItemDetial(int itemID)
    {

        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            ItemInfo m_ItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(m_ItemInfo, new Vector3(120,50,0));
            
        });
    }

	//如果是vip返回vipcount
	int GetVipCount()
	{
		// A hero without VIP info gets no extra slots.
		VipPrivilegeInfo vipInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
		if(vipInfo != null)
		{
			return vipInfo.auctionHouseshelvesPropNum;
		}
		return 0;
	}

	//是否可寄售
	public bool CanMarketSell(int itemID)
	{
		// An item can be sold here only if some table entry has market type 1 and the same id.
		foreach(KeyValuePair<int,MarketInfo> kv in InfoMgr<MarketInfo>.Instance.InfoDic)
		{
			if(kv.Value.marketType == 1 && kv.Value.marketInfoId == itemID)
			{
				return true;
			}
		}
		return false;
	}
    #endregion

	//排序
	public void SotrItemList(ref List<MiracleItemInfo> itemList)
	{
		// Produces descending sortId order, with ties broken by descending score. Groups are
		// created while walking the list already sorted by sortId, so they are inserted into the
		// dictionary in descending order. The list is then rebuilt from the dictionary's
		// enumeration of those groups. An empty list is left unchanged.
		if(itemList.Count>0)
		{
			itemList.Sort((MiracleItemInfo a,MiracleItemInfo b)=>{
				return b.sortId.CompareTo(a.sortId);
			});
			Dictionary<int,List<MiracleItemInfo>> temp = new Dictionary<int, List<MiracleItemInfo>>();
			for(int i = 0;i<itemList.Count;i++)
			{
				if(temp.ContainsKey(itemList[i].sortId))
				{
					temp[itemList[i].sortId].Add(itemList[i]);
				}
				else
				{
					List<MiracleItemInfo> temoList = new List<MiracleItemInfo>();
					temoList.Add(itemList[i]);
					temp.Add(itemList[i].sortId,temoList);
				}
			}
			itemList.Clear();
			//每个内部排序之后在添加
			foreach(KeyValuePair<int,List<MiracleItemInfo>> kv in temp)
			{
				// Groups with a single item need no sort.
				if(kv.Value.Count>1)
				{
					kv.Value.Sort((MiracleItemInfo a,MiracleItemInfo b)=>{
						return b.score.CompareTo(a.score);
					});
				}

				for(int i = 0;i<kv.Value.Count;i++)
				{
					itemList.Add(kv.Value[i]);
				}
			}


		}


	}

    #region 灵兽阁需求
    /// <summary>
    /// 存储人物身上的灵兽信息
    /// </summary>
    public List<PetData> petList = new List<PetData>();
    public List<MiracleHeroHorse.HeroHorse> horseList = new List<MiracleHeroHorse.HeroHorse>();
    public List<AchievementInfo> achieveList = new List<AchievementInfo>();
    #endregion

    public bool NeedToShowPublicTime(int marketID)
    {
        // Always false.
        return false; 
    }
    /// <summary>
    /// Returns how many seconds of the PublicCdTime wait remain for an item. The wait is counted
    /// from the listing time pushed forward by offSet, which aligns it to the 60-second rhythm of
    /// MarketLastUpdateTime.
    /// </summary>
    public uint GetMarketItemLeftTime(uint onSaleTime)
    {
        uint offSet = 0;
        uint leftTime = 0;
        uint firstCd = 0;

        // Example with update time 1000: listed at 970 gives offSet 30 % 60 = 30, and listed at
        // 1010 gives 60 - 10 = 50. Equal times take the else branch and give 60.
        if (MarketLastUpdateTime > onSaleTime)
        {
            offSet = (MarketLastUpdateTime - onSaleTime) % 60;
        }
        else
        {
            offSet = 60 - (onSaleTime - MarketLastUpdateTime) % 60;
        }
        // Example: now 1100, listed 970, offSet 30 gives firstCd 100. With PublicCdTime 300 the
        // result is 200. Before the shifted start, firstCd stays 0 and the full wait remains.
        if (Singleton<MiracleTime>.Instance.CurServerTime > onSaleTime + offSet)
        {
            firstCd = Singleton<MiracleTime>.Instance.CurServerTime - onSaleTime - offSet;
        }
        else
        {
            firstCd = 0;
        }

        // Once the wait has fully elapsed, leftTime stays 0.
        if(firstCd < (uint)PublicCdTime)
        {
            leftTime = (uint)PublicCdTime - firstCd;
        }
        
        return leftTime;
    }
    /// <summary>
    /// Always 0, which adds nothing to the threshold in IsHaveTimeOut.
    /// </summary>
    public int GetToShowPublicTime(int marketID)
    {
        return 0;
    }

	//NPC id， 装备职业（-1表示不区分，0，1，2，3对应前端classId， 4为需要寻找特定NPC书籍）， 装备（已上架装备信息）
	Dictionary<int,Dictionary<uint,MiracleItemInfo>> occBodyItemDic;
	/// <summary>
	/// Created empty on the first get. Assigning null makes the next get create a fresh empty
	/// dictionary.
	/// </summary>
	public Dictionary<int,Dictionary<uint,MiracleItemInfo>> OccBodyItemDic 
	{ 
		get
		{
			if(occBodyItemDic == null)
			{
				occBodyItemDic = new Dictionary<int, Dictionary<uint, MiracleItemInfo>>();
			}
			return occBodyItemDic;
		}
		set
		{
			occBodyItemDic = value;
		}
	}
}
