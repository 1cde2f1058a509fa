// Stand-in of the game's world and game servers: the shops and the mall, the player market, the auction house, the PvP
// (arena, high ladder, matchmaking and the PvP instances) and the leaderboards.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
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

		/// <summary>
		/// A leaderboard page: the roles the stand-in holds, by level (on every page of roles; the pet, guild, wing and horse
		/// pages have none), each with how often it was worshipped.
		/// </summary>
		[Answers((int)CmdWorldRank.CmdWorldRank_RankListReq)]
		private void RankList(CmdWorldRankRankListReq req)
		{
			CmdWorldRankRankListRes res = new CmdWorldRankRankListRes();
			res.rankType = req.rankType;
			if (req.rankType < 100)
			{
				List<RoleBase> roles = this.world.AllRoles();
				roles.Sort((a, b) => b.level != a.level ? b.level.CompareTo(a.level) : a.roleId.CompareTo(b.roleId));
				foreach (RoleBase role in roles)
				{
					WorldRankData data = new WorldRankData();
					data.number = (uint)res.rankList.Count + 1;
					data.rankKey = role.roleId;
					data.rankValue = req.rankType == (uint)WorldRankType.WorldRankType_RolePower ? role.power : role.level;
					data.roleInfo = new RankRoleInfo();
					data.roleInfo.occupation = (int)role.occupation;
					data.roleInfo.name = role.name;
					data.roleInfo.worshipCount = this.world.StateOf(role).Worshipped;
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
