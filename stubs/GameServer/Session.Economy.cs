// Stand-in of the game's world and game servers: the shops and the mall, the player market, the auction house, the PvP
// (arena, high ladder, matchmaking and the PvP instances) and the leaderboards.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		// The map of the arena's fights.
		private const uint ArenaMap = 307;

		// The arena's challenges, an instance kind the protocol does not name (the client's MiracleEnumType.InstanceType.ArenaInstance).
		private const InstanceType ArenaChallenge = (InstanceType)10;

		/// <summary>A normal shop's record: what the role bought there of the goods with a limit.</summary>
		[Answers(1501)]
		private void ShopNormalRecord(CmdShopNormalRecordReq req)
		{
			CmdShopNormalRecordRes res = new CmdShopNormalRecordRes();
			res.shopId = req.shopId;
			List<NormalShopItem> bought;
			if (this.State.ShopBought.TryGetValue(req.shopId, out bought))
			{
				res.item.AddRange(bought);
			}
			this.Send((ushort)Net.ProtoDef.NormalRecordRes, res);
		}

		/// <summary>
		/// A purchase in a normal shop: the goods' price (the higher one) in the coin its row names is paid, the item goes
		/// into the bag and, for goods with a limit, the purchase is recorded. Nothing is sold past the limit, for too little
		/// coin or into a full bag.
		/// </summary>
		[Answers(1503)]
		private void ShopBuyNormal(CmdShopBuyNormalItemReq req)
		{
			ShopItenInfo info;
			if (req.count <= 0 || !this.world.Table<ShopItenInfo>().TryGetValue(req.id, out info))
			{
				return;
			}
			List<NormalShopItem> bought;
			if (!this.State.ShopBought.TryGetValue(info.shopID, out bought))
			{
				bought = new List<NormalShopItem>();
				this.State.ShopBought[info.shopID] = bought;
			}
			NormalShopItem record = bought.Find((i) => i.id == req.id);
			if (info.numlim != 0 && (record != null ? record.count : 0) + req.count > info.numlim)
			{
				return;
			}
			if (!this.Pay(info.coinType, (long)Math.Max(info.priceMin, info.priceMax) * req.count, info.itemID, req.count))
			{
				return;
			}
			if (info.numlim != 0)
			{
				if (record == null)
				{
					record = new NormalShopItem();
					record.id = req.id;
					bought.Add(record);
				}
				record.count += req.count;
			}
			CmdShopBuyNormalItemSucRes res = new CmdShopBuyNormalItemSucRes();
			res.id = req.id;
			res.count = req.count;
			this.Send((ushort)Net.ProtoDef.BuyNormalItemSucRes, res);
		}

		/// <summary>
		/// A purchase on the shelves of the black market or the rune shop the role looked at last: the goods' shelf price
		/// is paid, the item goes into the bag and the shelf holds fewer.
		/// </summary>
		[Answers(1507)]
		private void ShopBlackBuy(CmdShopBlackBuyReq req)
		{
			List<BlackShopItem> goods;
			ShopItenInfo info;
			if (req.count <= 0 || !this.State.BlackGoods.TryGetValue(this.State.BlackShop, out goods)
				|| !this.world.Table<ShopItenInfo>().TryGetValue(req.itemId, out info))
			{
				return;
			}
			BlackShopItem item = goods.Find((i) => i.id == req.itemId);
			if (item == null || item.count < req.count || !this.Pay(info.coinType, (long)item.price * req.count, info.itemID, req.count))
			{
				return;
			}
			item.count -= req.count;
			CmdShopBlackBuyRes res = new CmdShopBlackBuyRes();
			res.shopId = this.State.BlackShop;
			res.itemId = req.itemId;
			res.count = req.count;
			this.Send((ushort)Net.ProtoDef.ShopBlackBuyRes, res);
		}

		/// <summary>Takes the price in the currency and gives the item; false, and nothing changed, when either fails.</summary>
		private bool Pay(int currency, long price, int itemId, int count)
		{
			if (!this.ChangeMoney(currency, -price))
			{
				return false;
			}
			if (!this.GiveItem(itemId, (uint)count))
			{
				this.ChangeMoney(currency, price);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The shelves of the black market or the rune shop: the shop's goods of data/tables/shopiteninfo*.txt, as many as
		/// their limit (1 when they have none), at their lowest price; the same until a refresh.
		/// </summary>
		[Answers(1505)]
		private void ShopBlackList(CmdShopBlackListReq req)
		{
			List<BlackShopItem> goods;
			if (!this.State.BlackGoods.TryGetValue(req.shopId, out goods))
			{
				goods = new List<BlackShopItem>();
				foreach (ShopItenInfo info in this.world.Table<ShopItenInfo>().Values)
				{
					if (info.shopID == req.shopId)
					{
						BlackShopItem item = new BlackShopItem();
						item.id = info.id;
						item.count = Math.Max(info.numlim, 1);
						item.price = info.priceMin;
						goods.Add(item);
					}
				}
				this.State.BlackGoods[req.shopId] = goods;
			}
			this.State.BlackShop = req.shopId;
			CmdShopBlackListRes res = new CmdShopBlackListRes();
			res.shopId = req.shopId;
			res.item.AddRange(goods);
			this.Send((ushort)Net.ProtoDef.ShopBlackListRes, res);
		}

		/// <summary>A refresh of the black market's or the rune shop's shelves: new shelves of the same goods.</summary>
		[Answers(1509)]
		private void ShopBlackRefresh(CmdShopBlackRefreshReq req)
		{
			this.State.BlackGoods.Remove(req.shopId);
			CmdShopBlackListReq list = new CmdShopBlackListReq();
			list.shopId = req.shopId;
			this.ShopBlackList(list);
		}

		/// <summary>The player market at world entry: the role's listings and the time the market's lists were refreshed.</summary>
		[AtWorldEntry]
		public void MarketRoleData()
		{
			CmdMarketRoleDataNtf ntf = new CmdMarketRoleDataNtf();
			lock (this.world)
			{
				ntf.entry.AddRange(this.world.Listings.FindAll((e) => e.ownerId == this.Role.roleId));
			}
			ntf.lastUpdateTime = World.Now();
			this.Send((ushort)CmdMarket.CmdMarket_RoleDataNtf, ntf);
		}

		/// <summary>When the market's lists were refreshed (the market opens with it): now, as they follow every listing.</summary>
		[Answers((int)CmdMarket.CmdMarket_UpdateTimeReq)]
		private void MarketUpdateTime(CmdMarketUpdateTimeReq req)
		{
			CmdMarketUpdateTimeRes res = new CmdMarketUpdateTimeRes();
			res.lastUpdateTime = World.Now();
			this.Send((ushort)CmdMarket.CmdMarket_UpdateTimeRes, res);
		}

		/// <summary>How many of each market goods (MarketInfo id) are listed.</summary>
		[Answers((int)CmdMarket.CmdMarket_MarketSaleCountReq)]
		private void MarketSaleCount(CmdMarketSaleCountReq req)
		{
			CmdMarketSaleCountRes res = new CmdMarketSaleCountRes();
			res.showType = req.showType;
			lock (this.world)
			{
				foreach (int goods in req.marketClass)
				{
					MarketItemInfo info = new MarketItemInfo();
					info.marketClass = goods;
					this.world.Listings.FindAll((e) => e.marketClass == goods).ForEach((e) => info.count += e.count);
					res.marketClassInfo.Add(info);
				}
			}
			this.Send((ushort)CmdMarket.CmdMarket_MarketSaleCountRes, res);
		}

		/// <summary>A page of the listings of the market goods (MarketInfo id), by price (the lowest first when upRank).</summary>
		[Answers((int)CmdMarket.CmdMarket_ListReq)]
		private void MarketList(CmdMarketListReq req)
		{
			CmdMarketListRes res = new CmdMarketListRes();
			res.marketClass = req.marketClass;
			res.page = req.page;
			int size = Math.Max(1, req.pageNum);
			lock (this.world)
			{
				List<MarketEntry> goods = this.world.Listings.FindAll((e) => e.marketClass == req.marketClass);
				goods.Sort((a, b) => req.upRank ? a.price.CompareTo(b.price) : b.price.CompareTo(a.price));
				res.maxPage = (goods.Count + size - 1) / size;
				res.entry.AddRange(goods.GetRange(Math.Min(goods.Count, req.page * size), Math.Max(0, Math.Min(size, goods.Count - req.page * size))));
			}
			this.Send((ushort)CmdMarket.CmdMarket_ListRes, res);
		}

		/// <summary>The price a new listing of the market goods (MarketInfo id) starts at (its row's priceInit), with the other roles' listings of them.</summary>
		[Answers((int)CmdMarket.CmdMarket_SalePriceReq)]
		private void MarketSalePrice(CmdMarketSalePriceReq req)
		{
			MarketInfo info;
			if (!this.world.Table<MarketInfo>().TryGetValue((int)req.marketClass, out info))
			{
				return;
			}
			CmdMarketSalePriceRes res = new CmdMarketSalePriceRes();
			res.marketClass = req.marketClass;
			res.price = (uint)info.priceInit;
			lock (this.world)
			{
				res.showEntry.AddRange(this.world.Listings.FindAll((e) => e.marketClass == info.id && e.ownerId != this.Role.roleId));
			}
			this.Send((ushort)CmdMarket.CmdMarket_SalePriceRes, res);
		}

		/// <summary>
		/// A bag item listed on the market: the fee (20 gold for each diamond of the asking price, 2000 to 100000) is paid
		/// in gold and the items leave the bag. Nothing is listed for goods the market does not trade, a price outside
		/// their range or too little gold.
		/// </summary>
		[Answers((int)CmdMarket.CmdMarket_OnSaleReq)]
		private void MarketOnSale(CmdMarketOnSaleReq req)
		{
			MarketInfo info;
			Item item = this.BagItem(req.itemPos, req.itemId);
			if (item == null || req.count == 0 || req.count > item.count || !this.world.Table<MarketInfo>().TryGetValue(req.marketClass, out info)
				|| info.marketInfoId != item.infoId || req.price < info.minPrice || req.price > info.maxPrice
				|| !this.ChangeMoney(3, -Math.Min(Math.Max((long)req.price * req.count * 20, 2000), 100000)))
			{
				return;
			}
			MarketEntry entry = new MarketEntry();
			lock (this.State)
			{
				entry.item = ProtoBuf.Serializer.DeepClone(item);
				entry.item.count = req.count;
				this.SendItems(new List<Item> { TakeFrom(this.State.Bag, item, req.count) }, false);
			}
			entry.onSaleTime = World.Now();
			entry.price = req.price;
			entry.count = req.count;
			entry.pos = req.pos;
			entry.ownerId = this.Role.roleId;
			entry.marketClass = req.marketClass;
			entry.type = (uint)MarketType.MARKET_ITEM;
			lock (this.world)
			{
				entry.id = ++this.world.LastListingId;
				this.world.Listings.Add(entry);
			}
			CmdMarketOnSaleRes res = new CmdMarketOnSaleRes();
			res.entry = entry;
			this.Send((ushort)CmdMarket.CmdMarket_OnSaleRes, res);
		}

		/// <summary>The role's listing taken off the market: its items go back into the bag (when there is room).</summary>
		[Answers((int)CmdMarket.CmdMarket_OffSaleReq)]
		private void MarketOffSale(CmdMarketOffSaleReq req)
		{
			MarketEntry entry;
			lock (this.world)
			{
				entry = this.world.Listings.Find((e) => e.id == req.id && e.ownerId == this.Role.roleId);
				if (entry == null || !this.GiveItem(entry.item.infoId, entry.count, entry.item.bound))
				{
					return;
				}
				this.world.Listings.Remove(entry);
			}
			CmdMarketOffSaleRes res = new CmdMarketOffSaleRes();
			res.id = req.id;
			this.Send((ushort)CmdMarket.CmdMarket_OffSaleRes, res);
		}

		/// <summary>
		/// A purchase of another role's listing: the price is paid in diamonds and the items go into the bag; the seller
		/// gets the diamonds, the sale in its records and its listings anew. The listing comes back with what is left of it.
		/// </summary>
		[Answers((int)CmdMarket.CmdMarket_BuyReq)]
		private void MarketBuy(CmdMarketBuyReq req)
		{
			MarketEntry entry;
			uint paid;
			lock (this.world)
			{
				entry = this.world.Listings.Find((e) => e.id == req.id);
				paid = entry != null ? entry.price * req.count : 0;
				if (entry == null || entry.ownerId == this.Role.roleId || req.count == 0 || req.count > entry.count || !this.ChangeMoney(1, -paid))
				{
					return;
				}
				if (!this.GiveItem(entry.item.infoId, req.count, entry.item.bound))
				{
					this.ChangeMoney(1, paid);
					return;
				}
				entry.count -= req.count;
				entry.item.count = entry.count;
				if (entry.count == 0)
				{
					this.world.Listings.Remove(entry);
				}
			}
			MarketTradeRecord record = new MarketTradeRecord();
			record.time = World.Now();
			record.type = entry.type;
			record.itemInfoId = (uint)entry.item.infoId;
			record.count = req.count;
			record.ticket = paid;
			RoleState seller = this.world.StateOf(this.world.RoleById(entry.ownerId));
			Session online = this.world.SessionOf(entry.ownerId);
			lock (seller)
			{
				seller.MarketRecords.Add(record);
			}
			this.world.Pay(entry.ownerId, 1, paid);
			if (online != null)
			{
				online.MarketRoleData();
			}
			CmdMarketBuyRes res = new CmdMarketBuyRes();
			res.entry = entry;
			this.Send((ushort)CmdMarket.CmdMarket_BuyRes, res);
		}

		/// <summary>The role's sales on the market.</summary>
		[Answers((int)CmdMarket.CmdMarket_SaleRecordReq)]
		private void MarketRecords(CmdMarketSaleRecordReq req)
		{
			CmdMarketSaleRecordRes res = new CmdMarketSaleRecordRes();
			lock (this.State)
			{
				res.saleRecord.AddRange(this.State.MarketRecords);
			}
			this.Send((ushort)CmdMarket.CmdMarket_SaleRecordRes, res);
		}

		/// <summary>
		/// The lots of the guild's auction from the activity (AuctionActiveType actId); the role watches the auction house
		/// (hears its changes) until it leaves it.
		/// </summary>
		[Answers((int)CmdAuction.CmdAuction_WatchAuctionListReq)]
		public void AuctionList(CmdAuctionWatchAuctionListReq req)
		{
			this.State.AuctionWatch = req;
			CmdAuctionWatchAuctionListRes res = new CmdAuctionWatchAuctionListRes();
			res.auctionClass = req.auctionClass;
			res.actId = req.actId;
			lock (this.world)
			{
				res.auctions.AddRange(this.world.Lots.FindAll((l) => l.guildUid == this.State.GuildUid && l.guildUid != 0 && l.actId == req.actId));
			}
			this.Send((ushort)CmdAuction.CmdAuction_WatchAuctionListRes, res);
		}

		/// <summary>The role leaves the auction house: nothing to answer.</summary>
		[Answers((int)CmdAuction.CmdAuction_EndAuctionListWatchReq)]
		private void AuctionWatchEnd(CmdAuctionEndAuctionListWatchReq req)
		{
			this.State.AuctionWatch = null;
		}

		/// <summary>
		/// A bid on a lot of the role's guild, at least one step (competeAddPrice ten-thousandths of the price) over the
		/// price: the bid is held in crystal and the last bidder gets back its own.
		/// </summary>
		[Answers((int)CmdAuction.CmdAuction_CompeteReq)]
		private void AuctionBid(CmdAuctionCompeteReq req)
		{
			lock (this.world)
			{
				AuctionEntry lot = this.world.Lots.Find((l) => l.id == req.id && l.guildUid == this.State.GuildUid);
				if (lot == null || req.secretPrice < lot.competePrice + World.BidStep(lot) || !this.ChangeMoney(2, -req.secretPrice))
				{
					return;
				}
				this.world.Bid(lot, this.Role, (int)req.secretPrice);
				CmdAuctionCompeteRes res = new CmdAuctionCompeteRes();
				res.id = lot.id;
				res.auctionClass = req.auctionClass;
				res.moneyType = (uint)lot.moneyType;
				res.competePrice = (uint)lot.competePrice;
				res.competeRoleId = lot.competeRoleId;
				res.competeRoleName = lot.competeRoleName;
				this.Send((ushort)CmdAuction.CmdAuction_CompeteRes, res);
			}
		}

		/// <summary>A lot of the role's guild bought at its fixed price in diamonds: it ends at once, won by the role.</summary>
		[Answers((int)CmdAuction.CmdAuction_FixedReq)]
		private void AuctionFixed(CmdAuctionFixedReq req)
		{
			lock (this.world)
			{
				AuctionEntry lot = this.world.Lots.Find((l) => l.id == req.id && l.guildUid == this.State.GuildUid);
				if (lot == null || !this.ChangeMoney(1, -lot.fixedPrice))
				{
					return;
				}
				this.world.Pay(lot.competeRoleId, 2, (ulong)lot.competePrice);
				lot.competeRoleId = this.Role.roleId;
				lot.competeRoleName = this.Role.name;
				CmdAuctionFixedRes res = new CmdAuctionFixedRes();
				res.id = (uint)lot.id;
				this.Send((ushort)CmdAuction.CmdAuction_FixedRes, res);
				this.world.EndLot(lot, 0, (uint)lot.fixedPrice);
			}
		}

		/// <summary>The guild's ended lots: what each went for and how it was paid.</summary>
		[Answers((int)CmdAuction.CmdAuction_TradeLogReq)]
		private void AuctionLog(CmdAuctionTradeLogReq req)
		{
			CmdAuctionTradeLogRes res = new CmdAuctionTradeLogRes();
			res.auctionClass = req.auctionClass;
			res.page = 1;
			res.maxPage = 1;
			lock (this.world)
			{
				List<AuctionTradeLog> logs;
				if (this.world.AuctionLogs.TryGetValue(this.State.GuildUid, out logs))
				{
					res.logs.AddRange(logs);
				}
			}
			this.Send((ushort)CmdAuction.CmdAuction_TradeLogRes, res);
		}

		/// <summary>
		/// The role's arena (ArenaInfo infoId): its place, the
		/// challenges it made today, and as its opponents the three roles placed nearest above it (below it when it leads).
		/// </summary>
		[Answers((int)CmdArenaInstance.CmdArenaInstance_ListReq)]
		private void ArenaList(CmdArenaInstanceListReq req)
		{
			CmdArenaInstanceListRes res = new CmdArenaInstanceListRes();
			res.rank = this.ArenaRank();
			res.instance = this.ArenaInstance(req.infoId);
			res.record.AddRange(this.State.ArenaRecords);
			List<RoleBase> placed = this.world.AllRoles().FindAll((r) => r.roleId != this.Role.roleId && this.world.StateOf(r).ArenaRank != 0);
			placed.Sort((a, b) => this.world.StateOf(a).ArenaRank.CompareTo(this.world.StateOf(b).ArenaRank));
			List<RoleBase> above = placed.FindAll((r) => this.world.StateOf(r).ArenaRank < res.rank);
			List<RoleBase> opponents = above.Count > 0 ? above.GetRange(Math.Max(0, above.Count - 3), Math.Min(3, above.Count)) : placed.GetRange(0, Math.Min(3, placed.Count));
			foreach (RoleBase role in opponents)
			{
				ArenaRole opponent = new ArenaRole();
				opponent.roleId = role.roleId;
				opponent.name = role.name;
				opponent.rank = this.world.StateOf(role).ArenaRank;
				opponent.power = role.power;
				opponent.level = role.level;
				opponent.occupation = role.occupation;
				res.roleList.Add(opponent);
			}
			this.Send((ushort)CmdArenaInstance.CmdArenaInstance_ListRes, res);
		}

		/// <summary>
		/// A challenge in the arena: it counts as one of today's, and the role enters the arena's map (ArenaMap), an instance
		/// left by its result's button, for the fight with the opponent, which ends when the map is loaded.
		/// </summary>
		[Answers((int)CmdArenaInstance.CmdArenaInsatnce_EnterReq)]
		private void ArenaEnter(CmdArenaInstanceEnterReq req)
		{
			ArenaInstance instance = this.ArenaInstance(req.infoId);
			this.State.ArenaTimes = instance.times + 1;
			this.State.ArenaLastTime = World.Now();
			this.State.ArenaFight = req.infoId;
			this.State.ArenaOpponent = req.opponentId;
			CmdArenaInstanceEnterRes res = new CmdArenaInstanceEnterRes();
			res.arena = this.ArenaInstance(req.infoId);
			res.createTime = World.Now();
			this.Send((ushort)CmdArenaInstance.CmdArenaInsatnce_EnterRes, res);
			this.ActivityDone(activity => activity.type == 4);
			if (this.EnterInstance(ArenaChallenge, req.infoId, ArenaMap))
			{
				// Its fight is the one below, with no instance start of its own.
				this.State.InstanceEnded = true;
			}
		}

		/// <summary>
		/// The arena fight, once its map is loaded: the role wins over an opponent of no more power than its own and then
		/// takes the opponent's place when that is the better one; a defeat holds back the next challenge.
		/// </summary>
		[AfterMapLoad]
		private void ArenaFightEnd()
		{
			RoleBase opponent = this.world.AllRoles().Find((r) => r.roleId == this.State.ArenaOpponent);
			if (this.State.ArenaFight == 0 || this.State.MapId != ArenaMap)
			{
				return;
			}
			CmdArenaInstanceEndNtf ntf = new CmdArenaInstanceEndNtf();
			ntf.infoId = this.State.ArenaFight;
			ntf.result = opponent == null || opponent.power <= this.Role.power;
			this.State.ArenaFight = 0;
			RoleState other = opponent != null ? this.world.StateOf(opponent) : null;
			bool swapped = ntf.result && other != null && other.ArenaRank < this.State.ArenaRank;
			if (swapped)
			{
				uint rank = other.ArenaRank;
				other.ArenaRank = this.State.ArenaRank;
				this.State.ArenaRank = rank;
			}
			if (!ntf.result)
			{
				this.State.ArenaLastDefeat = World.Now();
			}
			ntf.rank = this.State.ArenaRank;
			this.Send((ushort)CmdArenaInstance.CmdArenaInstance_EndNtf, ntf);
			this.ArenaRecord(this.Role, this.State, true, ntf.result, swapped, opponent);
			if (opponent != null)
			{
				this.ArenaRecord(opponent, other, false, ntf.result, swapped, this.Role);
			}
		}

		/// <summary>
		/// The challenge in the record of one of its roles (the challenger's or the challenged's): its result (the challenger's),
		/// the role's new place when it changed and the other role; sent to the role when it is in the world.
		/// </summary>
		private void ArenaRecord(RoleBase role, RoleState state, bool challenge, bool result, bool swapped, RoleBase other)
		{
			DB.ArenaRecord record = new DB.ArenaRecord();
			record.challenge = challenge;
			record.result = result;
			record.rankChanged = swapped;
			record.rankChange = state.ArenaRank;
			record.opponent = new DB.AreanUID();
			record.opponent.roleId = other != null ? other.roleId : 0;
			record.opponent.rank = other != null ? this.world.StateOf(other).ArenaRank : 0;
			record.opponentName = other != null ? other.name : new byte[0];
			record.time = World.Now();
			lock (state)
			{
				state.ArenaRecords.Add(record);
			}
			CmdArenaInstanceAddRecordNtf ntf = new CmdArenaInstanceAddRecordNtf();
			ntf.newRecord = record;
			Session online = this.world.SessionOf(role.roleId);
			if (online != null)
			{
				online.Send((ushort)CmdArenaInstance.CmdArenaInstance_AddRecordNtf, ntf);
			}
		}

		/// <summary>The role's arena at world entry (its place and today's challenges in the first arena), as a real server sends it.</summary>
		[AtWorldEntry]
		private void ArenaData()
		{
			foreach (ArenaInfo info in this.world.Table<ArenaInfo>().Values)
			{
				CmdArenaInstanceDataNtf ntf = new CmdArenaInstanceDataNtf();
				ntf.rank = this.State.ArenaRank;
				ntf.instance = this.ArenaInstance(info.id);
				ntf.record.AddRange(this.State.ArenaRecords);
				this.Send((ushort)CmdArenaInstance.CmdArenaInsatnce_DataNtf, ntf);
				break;
			}
		}

		/// <summary>
		/// The role's arena place. Places are given at the first look at the arena, to every role still without one, in the
		/// order the roles were made, after the last placed one.
		/// </summary>
		private uint ArenaRank()
		{
			lock (this.world)
			{
				if (this.State.ArenaRank == 0)
				{
					List<RoleBase> roles = this.world.AllRoles();
					roles.Sort((a, b) => a.roleId.CompareTo(b.roleId));
					uint last = 0;
					foreach (RoleBase role in roles)
					{
						last = Math.Max(last, this.world.StateOf(role).ArenaRank);
					}
					foreach (RoleBase role in roles)
					{
						if (this.world.StateOf(role).ArenaRank == 0)
						{
							this.world.StateOf(role).ArenaRank = ++last;
						}
					}
				}
				return this.State.ArenaRank;
			}
		}

		/// <summary>The role's challenges in the arena today (none on a new day).</summary>
		private ArenaInstance ArenaInstance(int infoId)
		{
			if (this.State.ArenaLastTime / 86400 != World.Now() / 86400)
			{
				this.State.ArenaTimes = 0;
			}
			ArenaInstance instance = new ArenaInstance();
			instance.insInfoId = infoId;
			instance.times = this.State.ArenaTimes;
			instance.lastTime = this.State.ArenaLastTime;
			instance.lastDefeatTime = this.State.ArenaLastDefeat;
			return instance;
		}

		/// <summary>The role's high ladder: its ELO score and today's matches.</summary>
		[Answers((int)CmdEloMatch.CmdEloMatch_InfoReq)]
		private void EloMatchInfo(CmdEloMatchInfoReq req)
		{
			CmdEloMatchInfoRes res = new CmdEloMatchInfoRes();
			res.elovalue = this.State.EloValue;
			res.todayJoinTime = this.State.EloJoinedToday;
			res.dataLastTime = World.Now();
			res.lastSeasonEloValue = this.State.EloLastSeason;
			res.bGetLastSeasonReward = !this.State.EloSeasonRewardDue;
			this.Send((ushort)CmdEloMatch.CmdEloMatch_InfoRes, res);
		}

		/// <summary>
		/// The last season's reward taken from the ladder's season box: the SeasonReward of the grade of the role's last season
		/// score (the highest whose ScoreLowerLimit it reaches), a currency's amount to it and the items into the bag; once a
		/// season (bOk false when none waits).
		/// </summary>
		[Answers((int)CmdEloMatch.CmdEloMatch_GetSeasonRewardReq)]
		private void EloMatchSeasonReward(CmdEloMatchGetSeasonRewardReq req)
		{
			CmdEloMatchGetSeasonRewardRes res = new CmdEloMatchGetSeasonRewardRes();
			HighLadderInfo grade = null;
			foreach (HighLadderInfo info in this.world.Table<HighLadderInfo>().Values)
			{
				if (info.ScoreLowerLimit <= this.State.EloLastSeason && (grade == null || info.ScoreLowerLimit > grade.ScoreLowerLimit))
				{
					grade = info;
				}
			}
			if (this.State.EloSeasonRewardDue && grade != null)
			{
				this.State.EloSeasonRewardDue = false;
				foreach (string item in (grade.SeasonReward ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] pair = item.Split('#');
					if (!this.ChangeMoney(int.Parse(pair[0]), long.Parse(pair[1])))
					{
						this.GiveItem(int.Parse(pair[0]), uint.Parse(pair[1]));
					}
				}
				res.bOk = true;
			}
			this.Send((ushort)CmdEloMatch.CmdEloMatch_GetSeasonRewardRes, res);
		}

		/// <summary>A match queue's state: how many roles wait in it.</summary>
		[Answers((int)CmdMatchInstance.CmdMatchInstance_MatchInfoReq)]
		private void MatchInfo(CmdMatchInstanceMatchInfoReq req)
		{
			CmdMatchInstanceMatchInfoRes res = new CmdMatchInstanceMatchInfoRes();
			res.insType = req.insType;
			res.insInfoId = req.insInfoId;
			res.curRoleNum = (uint)this.world.Queued(req.insType, req.insInfoId).Count;
			this.Send((ushort)CmdMatchInstance.CmdMatchInstance_MatchInfoRes, res);
		}

		/// <summary>
		/// The role joins the match queue; every role waiting there hears how many wait now. A PvP instance entered as often
		/// today as its row's times is refused (ErrorPVPInstance_CheckDayTimesFailed).
		/// </summary>
		[Answers((int)CmdMatchInstance.CmdMatchInstance_JoinMatchReq)]
		private void JoinMatch(CmdMatchInstanceJoinMatchReq req)
		{
			PVPInstanceInfo info;
			if (req.insType == (int)InstanceType.InstanceType_PVP && this.world.Table<PVPInstanceInfo>().TryGetValue(req.insInfoId, out info)
				&& this.PvpJoinedToday(req.insInfoId).joinTimes >= info.times)
			{
				this.Refuse((int)ErrorPVPInstance.ErrorPVPInstance_CheckDayTimesFailed);
				return;
			}
			this.State.MatchType = req.insType;
			this.State.MatchInstance = req.insInfoId;
			CmdMatchInstanceJoinMatchRes res = new CmdMatchInstanceJoinMatchRes();
			res.insType = req.insType;
			res.insInfoId = req.insInfoId;
			res.createTime = World.Now();
			this.Send((ushort)CmdMatchInstance.CmdMatchInstance_JoinMatchRes, res);
			this.world.SendAwaitInfo(req.insType, req.insInfoId);
		}

		/// <summary>The role leaves the match queue.</summary>
		[Answers((int)CmdMatchInstance.CmdMatchInstance_LeaveMatchReq)]
		private void LeaveMatch(CmdMatchInstanceLeaveMatchReq req)
		{
			int type = this.State.MatchType;
			int instance = this.State.MatchInstance;
			this.State.MatchType = 0;
			this.State.MatchInstance = 0;
			this.Send((ushort)CmdMatchInstance.CmdMatchInstance_LeaveMatchRes, new CmdMatchInstanceLeaveMatchRes());
			this.world.SendAwaitInfo(type, instance);
		}

		/// <summary>The role's entries today in the PvP instance (none on a new day).</summary>
		private PVPInstance PvpJoinedToday(int instance)
		{
			PVPInstance joined;
			if (!this.State.PvpJoined.TryGetValue(instance, out joined) || joined.lastJoinTime / 86400 != World.Now() / 86400)
			{
				joined = new PVPInstance();
				joined.insInfoId = instance;
				this.State.PvpJoined[instance] = joined;
			}
			return joined;
		}

		/// <summary>The role's entries today in each PvP instance, as the match panel and the hub count them (at world entry, after an entry).</summary>
		[AtWorldEntry]
		private void PvpData()
		{
			CmdPVPInstanceDataNtf ntf = new CmdPVPInstanceDataNtf();
			foreach (int instance in this.world.Table<PVPInstanceInfo>().Keys)
			{
				ntf.pvpInsList.Add(this.PvpJoinedToday(instance));
			}
			this.Send((ushort)CmdPVPInstance.CmdPVPInstance_DataNtf, ntf);
		}

		/// <summary>
		/// The role, matched, enters the PvP instance (PVPInstanceInfo id) in the camp, counted as one of today's entries: the
		/// instance and every role in it with its camp, then its map (an instance's, left by the quit), standing at its camp's
		/// start.
		/// </summary>
		public void EnterPvp(int instance, List<PVPRoleInfo> roles, int camp)
		{
			PVPInstanceInfo info;
			if (!this.world.Table<PVPInstanceInfo>().TryGetValue(instance, out info))
			{
				return;
			}
			this.State.MatchType = 0;
			this.State.MatchInstance = 0;
			this.State.PvpInstance = instance;
			this.State.PvpCamp = camp;
			CmdPVPInstanceEnterNtf ntf = new CmdPVPInstanceEnterNtf();
			ntf.pvpIns = this.PvpJoinedToday(instance);
			ntf.pvpIns.lastJoinTime = World.Now();
			ntf.pvpIns.joinTimes++;
			ntf.createTime = World.Now();
			ntf.roleInfos.AddRange(roles);
			this.Send((ushort)CmdPVPInstance.CmdPVPInstance_EnterNtf, ntf);
			this.PvpData();
			foreach (PVPRoleInfo role in roles)
			{
				CmdAttrRoleCampNtf side = new CmdAttrRoleCampNtf();
				side.roleId = role.roleId;
				side.camp = role.camp;
				this.Send((ushort)Net.ProtoDef.RoleCampNtf, side);
			}
			this.EnterMatched(InstanceType.InstanceType_PVP, instance, (uint)info.mapId);
			this.AtCampStart(info);
		}

		/// <summary>The role's place is its camp's start in the PvP instance (camp A's for an odd camp, B's for an even one).</summary>
		private void AtCampStart(PVPInstanceInfo info)
		{
			this.State.PosX = this.State.PvpCamp % 2 == 1 ? info.campAX : info.campBX;
			this.State.PosY = this.State.PvpCamp % 2 == 1 ? info.campARY : info.campBRY;
		}

		/// <summary>
		/// The role enters the matched instance's map; from a PvP instance or melee that ended and that it did not leave, it
		/// goes back later where it came from before that one.
		/// </summary>
		private void EnterMatched(InstanceType kind, int instance, uint mapId)
		{
			uint back = this.State.ReturnMapId;
			int line = this.State.ReturnLine;
			float x = this.State.ReturnPosX, y = this.State.ReturnPosY;
			bool stayed = this.State.Instance == InstanceType.InstanceType_PVP || this.State.Instance == InstanceType.InstanceType_Melee;
			if (stayed)
			{
				this.State.Instance = InstanceType.InstanceType_None;
			}
			if (this.EnterInstance(kind, instance, mapId) && stayed)
			{
				this.State.ReturnMapId = back;
				this.State.ReturnLine = line;
				this.State.ReturnPosX = x;
				this.State.ReturnPosY = y;
			}
		}

		/// <summary>
		/// The role's instance of the kind (a PvP, team, event or story instance, its row's id) has ended: its row's quitTime seconds
		/// later, when the client's result has counted down (it asks nothing then), a role still on its map, in that run, is
		/// taken back where it came from.
		/// </summary>
		public async void LeaveEnded(InstanceType kind, int instance, int quitTime)
		{
			uint entered = this.State.InstanceEnterTime;
			await System.Threading.Tasks.Task.Delay(quitTime * 1000);
			if (this.State.Instance == kind && this.State.InstanceInfoId == instance && this.State.InstanceEnterTime == entered && this.State.PvpInstance == 0
				&& this.world.InWorld().Contains(this))
			{
				this.State.Instance = InstanceType.InstanceType_None;
				this.EnterMap(this.State.ReturnMapId, this.State.ReturnLine, this.State.ReturnPosX, this.State.ReturnPosY);
				if (kind == InstanceType.InstanceType_Activity)
				{
					// As when it quits: the event instances' records (a reward it kept shows on the HUD).
					this.ActivityData();
				}
			}
		}

		/// <summary>After the map of the 2v2 arena is loaded: its camps' scores (those of an instance with resource areas come with its areas).</summary>
		[AfterMapLoad]
		private void ArenaScoresOnMap()
		{
			if (this.State.PvpInstance != 0 && !this.world.ResAreas.ContainsKey(this.State.PvpInstance))
			{
				this.world.SendCampScores(this.State.PvpInstance, new List<Session> { this });
			}
		}

		/// <summary>
		/// After the map of a PvP instance with resource areas is loaded: the areas, their sanctums (monsters of the areas'
		/// ids) and the camps' scores.
		/// </summary>
		[AfterMapLoad]
		private void ResAreasOnMap()
		{
			List<PVPInsResAreaInfo> areas;
			lock (this.world)
			{
				if (this.State.PvpInstance == 0 || !this.world.ResAreas.TryGetValue(this.State.PvpInstance, out areas))
				{
					return;
				}
				CmdMapAddObjNtf add = new CmdMapAddObjNtf();
				foreach (PVPInsResAreaInfo area in areas)
				{
					MapMonster sanctum = new MapMonster();
					sanctum.monsterId = area.areaMonsterId;
					sanctum.confId = (uint)(World.Sanctum + area.resAreaId - 1);
					sanctum.level = 1;
					sanctum.currhp = 1;
					sanctum.maxHp = 1;
					sanctum.posX = area.posX;
					sanctum.posY = area.posY;
					add.monster.Add(sanctum);
				}
				this.world.SendResAreas(this.State.PvpInstance, new List<Session> { this });
				this.Send((ushort)CmdMap.CmdMap_AddObjNtf, add);
			}
		}

		/// <summary>The island's prize (its end's reward items, kept at the end) is taken: the items go into the bag.</summary>
		[Answers((int)CmdPVPInstance.CmdPVPInstance_GainPrizeReq)]
		private void GainPvpPrize(CmdPVPInstanceGainPrizeReq req)
		{
			List<PVPItemInfo> prize = this.State.PvpPrize;
			this.State.PvpPrize = new List<PVPItemInfo>();
			prize.ForEach((i) => this.GiveItem((int)i.infoId, i.num));
			this.Send((ushort)CmdPVPInstance.CmdPVPInstance_GainPrizeRes, req);
		}

		/// <summary>
		/// The role, matched, enters the melee (MeleeInstanceInfo id): the match's result (matched: its queue is over, as the
		/// client reads it, whose melee entry leaves the queue's state standing), then its map (an instance's, left by the quit).
		/// </summary>
		public void EnterMelee(int instance)
		{
			MeleeInstanceInfo info;
			if (!this.world.Table<MeleeInstanceInfo>().TryGetValue(instance, out info))
			{
				return;
			}
			CmdMatchInstanceMatchResultNtf matched = new CmdMatchInstanceMatchResultNtf();
			matched.result = 1;
			matched.insType = this.State.MatchType;
			matched.insInfoId = instance;
			this.Send((ushort)CmdMatchInstance.CmdMatchInstance_MatchResultNtf, matched);
			this.State.MatchType = 0;
			this.State.MatchInstance = 0;
			this.State.MeleeInstance = instance;
			CmdMeleeInstanceEnterNtf ntf = new CmdMeleeInstanceEnterNtf();
			ntf.infoId = instance;
			this.Send((ushort)CmdMeleeInstance.CmdMeleeInstance_EnterNtf, ntf);
			this.EnterMatched(InstanceType.InstanceType_Melee, instance, (uint)info.mapId);
		}

		/// <summary>The melee's reward (its end's, kept then) is taken: the items go into the bag.</summary>
		[Answers((int)CmdMeleeInstance.CmdMeleeInstance_RewardGetReq)]
		private void TakeMeleeReward(CmdMeleeInstanceRewardGetReq req)
		{
			List<PVPItemInfo> prize = this.State.PvpPrize;
			this.State.PvpPrize = new List<PVPItemInfo>();
			prize.ForEach((i) => this.GiveItem((int)i.infoId, i.num));
			this.Send((ushort)CmdMeleeInstance.CmdMeleeInstance_RewardGetRes, new CmdMeleeInstanceRewardGetRes());
		}

		/// <summary>
		/// A leaderboard page: the roles the stand-in holds, by level (on every page of roles; the pet, guild, wing and horse
		/// pages have none), each with how often it was worshipped; on the arena's page the roles placed in the arena, by
		/// their places (ArenaRank), with their power.
		/// </summary>
		[Answers((int)CmdWorldRank.CmdWorldRank_RankListReq)]
		private void RankList(CmdWorldRankRankListReq req)
		{
			CmdWorldRankRankListRes res = new CmdWorldRankRankListRes();
			res.rankType = req.rankType;
			bool arena = req.rankType == (uint)WorldRankType.WorldRankType_ArenaRank;
			if (req.rankType < 100 || arena)
			{
				List<RoleBase> roles = this.world.AllRoles();
				roles.Sort((a, b) => b.level != a.level ? b.level.CompareTo(a.level) : a.roleId.CompareTo(b.roleId));
				if (arena)
				{
					roles = roles.FindAll((r) => this.world.StateOf(r).ArenaRank != 0);
					roles.Sort((a, b) => this.world.StateOf(a).ArenaRank.CompareTo(this.world.StateOf(b).ArenaRank));
				}
				foreach (RoleBase role in roles)
				{
					WorldRankData data = new WorldRankData();
					data.number = arena ? this.world.StateOf(role).ArenaRank : (uint)res.rankList.Count + 1;
					data.rankKey = role.roleId;
					data.rankValue = req.rankType == (uint)WorldRankType.WorldRankType_RolePower || arena ? role.power : role.level;
					data.roleInfo = new RankRoleInfo();
					data.roleInfo.occupation = (int)role.occupation;
					data.roleInfo.name = role.name;
					data.roleInfo.worshipCount = this.world.StateOf(role).Worshipped;
					// What the high ladder's, the trial tower's and the endless trial's pages show of it.
					RoleState state = this.world.StateOf(role);
					data.roleInfo.elovalue = state.EloValue;
					data.roleInfo.climbTowerMode = state.TowerBestMode;
					data.roleInfo.climbTowerTollGate = state.TowerBestGate;
					foreach (ActivityInstance record in state.Activities.Values)
					{
						data.roleInfo.layer = Math.Max(data.roleInfo.layer, record.maxlayer);
					}
					res.rankList.Add(data);
				}
			}
			res.myWorshipCount = (uint)this.State.Worshipped;
			this.Send((ushort)CmdWorldRank.CmdWorldRank_RankListRes, res);
		}

		/// <summary>
		/// A worship of a role on a leaderboard: counted for that role, once a day for each role worshipped; the role's worship
		/// state (today's worships, its targets) and the worshipped role's new count come back.
		/// </summary>
		[Answers((int)CmdWorldRank.CmdWorldRank_WorshipReq)]
		private void Worship(CmdWorldRankWorshipReq req)
		{
			RoleBase target = this.world.AllRoles().Find((r) => r.roleId == req.roleId);
			uint today = World.Now() / 86400;
			if (this.State.WorshipDay != today)
			{
				this.State.WorshipDay = today;
				this.State.WorshipTargets.Clear();
			}
			if (target == null || this.State.WorshipTargets.Contains(req.roleId))
			{
				return;
			}
			this.State.WorshipTargets.Add(req.roleId);
			RoleState worshipped = this.world.StateOf(target);
			worshipped.Worshipped++;
			this.SendWorship();
			CmdWorldRankWorshipSucRes res = new CmdWorldRankWorshipSucRes();
			res.roleId = req.roleId;
			res.newWorshipCount = (uint)worshipped.Worshipped;
			this.Send((ushort)CmdWorldRank.CmdWorldRank_WorshipSucRes, res);
		}

		/// <summary>The role's worship state: today's worships and their targets, and how often it was worshipped.</summary>
		[AtWorldEntry]
		private void SendWorship()
		{
			CmdWorldRankWorshipNtf ntf = new CmdWorldRankWorshipNtf();
			ntf.worshipCount = this.State.WorshipDay == World.Now() / 86400 ? (uint)this.State.WorshipTargets.Count : 0;
			ntf.myWorshipCount = (uint)this.State.Worshipped;
			ntf.lastRefreshTime = World.Now();
			if (ntf.worshipCount > 0)
			{
				ntf.worshipTargets.AddRange(this.State.WorshipTargets);
			}
			this.Send((ushort)CmdWorldRank.CmdWorldRank_WorshipNtf, ntf);
		}
	}
}
