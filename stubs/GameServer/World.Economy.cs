// Stand-in of the game's world and game servers: the player market's listings; the guild auction house's lots, the match
// queues and the PvP instances, whose lots, outbids, matches and ends a real server starts; here they are lines typed into
// its standard input.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class World
	{
		/// <summary>The player market's listings of every role (MarketEntry ownerId), and the last listing id given.</summary>
		public readonly List<MarketEntry> Listings = new List<MarketEntry>();
		public ulong LastListingId;

		/// <summary>
		/// The guild auction house's open lots (AuctionEntry guildUid: the guild whose auction holds it), the last lot id
		/// given, and each guild's ended lots.
		/// </summary>
		public readonly List<AuctionEntry> Lots = new List<AuctionEntry>();
		public ulong LastLotId;
		public readonly Dictionary<ulong, List<AuctionTradeLog>> AuctionLogs = new Dictionary<ulong, List<AuctionTradeLog>>();

		/// <summary>Adds the amount to the currency of the role, in the world or not (nothing for no role).</summary>
		public void Pay(ulong roleId, int currency, ulong amount)
		{
			Session online = this.SessionOf(roleId);
			RoleBase role = this.RoleById(roleId);
			if (online != null)
			{
				online.ChangeMoney(currency, (long)amount);
			}
			else if (role != null)
			{
				RoleState state = this.StateOf(role);
				lock (state)
				{
					ulong had;
					state.Money.TryGetValue(currency, out had);
					state.Money[currency] = had + amount;
				}
			}
		}

		/// <summary>The least a bid must add to the lot's price: competeAddPrice ten-thousandths of it, rounded up.</summary>
		public static int BidStep(AuctionEntry lot)
		{
			return (int)Math.Ceiling(lot.competeAddPrice / 10000.0 * lot.competePrice);
		}

		/// <summary>The links of the guild's members in the world.</summary>
		private List<Session> InGuild(ulong guildUid)
		{
			return this.InWorld().FindAll((s) => s.State.GuildUid == guildUid);
		}

		/// <summary>
		/// The role's bid (paid already) leads the lot: the last bidder gets its crystal back, the guild's members in the
		/// world hear the new price and the bidder has the lot among its own.
		/// </summary>
		public void Bid(AuctionEntry lot, RoleBase bidder, int price)
		{
			this.Pay(lot.competeRoleId, 2, (ulong)lot.competePrice);
			lot.competePrice = price;
			lot.competeRoleId = bidder.roleId;
			lot.competeRoleName = bidder.name;
			CmdAuctionUpdateCompeteNtf ntf = new CmdAuctionUpdateCompeteNtf();
			ntf.id = lot.id;
			ntf.competePrice = price;
			ntf.competeRoleId = bidder.roleId;
			ntf.competeRoleName = bidder.name;
			this.InGuild(lot.guildUid).ForEach((s) => s.Send((ushort)CmdAuction.CmdAuction_UpdateCompeteNtf, ntf));
			Session online = this.SessionOf(bidder.roleId);
			if (online != null)
			{
				CmdAuctionMyAuctionUpdateNtf mine = new CmdAuctionMyAuctionUpdateNtf();
				mine.auctions.Add(ProtoBuf.Serializer.DeepClone(lot));
				mine.auctions[0].secretPrice = (uint)price;
				online.Send((ushort)CmdAuction.CmdAuction_MyAuctionUpdateNtf, mine);
			}
		}

		/// <summary>
		/// The lot ends, paid in the way of tradeType (0 diamonds, 1 crystal): its winner gets its item, the guild's log the
		/// sale (2 when no one bid); the guild's members lose it from the auction and their own lots, and those watching
		/// the auction house get its page anew.
		/// </summary>
		public void EndLot(AuctionEntry lot, uint tradeType, uint price)
		{
			this.Lots.Remove(lot);
			AuctionTradeLog log = new AuctionTradeLog();
			log.actId = lot.actId;
			log.itemInfoId = (uint)lot.smpItem.infoId;
			log.count = lot.smpItem.count;
			log.tradeTime = Now();
			log.tradeType = lot.competeRoleId == 0 ? 2 : tradeType;
			log.tradePrice = price;
			if (!this.AuctionLogs.ContainsKey(lot.guildUid))
			{
				this.AuctionLogs[lot.guildUid] = new List<AuctionTradeLog>();
			}
			this.AuctionLogs[lot.guildUid].Add(log);
			Session winner = this.SessionOf(lot.competeRoleId);
			if (winner != null)
			{
				winner.GiveItem(lot.smpItem.infoId, lot.smpItem.count);
			}
			CmdAuctionAuctionDelNtf gone = new CmdAuctionAuctionDelNtf();
			gone.delIds.Add(lot.id);
			CmdAuctionMyAuctionDelNtf mine = new CmdAuctionMyAuctionDelNtf();
			mine.delIds.Add(lot.id);
			foreach (Session member in this.InGuild(lot.guildUid))
			{
				member.Send((ushort)CmdAuction.CmdAuction_AuctionDelNtf, gone);
				member.Send((ushort)CmdAuction.CmdAuction_MyAuctionDelNtf, mine);
				if (member.State.AuctionWatch != null)
				{
					member.AuctionList(member.State.AuctionWatch);
				}
			}
		}

		/// <summary>
		/// "auction ITEM PRICE": a lot of one of the item opens in the auction of every guild, from its guild boss, at the
		/// price in crystal (bids one tenth more each), or ten times that in diamonds at once, for an hour; the guilds'
		/// members in the world see that the auction house has new lots.
		/// </summary>
		[Typed("auction")]
		private void Auction(string rest)
		{
			string[] parts = rest.Split(' ');
			int item;
			int price;
			if (parts.Length != 2 || !int.TryParse(parts[0], out item) || !int.TryParse(parts[1], out price) || price <= 0)
			{
				Console.WriteLine("[console] auction: an item id and a price are needed");
				return;
			}
			lock (this)
			{
				foreach (Guild guild in this.Guilds())
				{
					AuctionEntry lot = new AuctionEntry();
					lot.id = ++this.LastLotId;
					lot.guildUid = guild.Info.uid;
					lot.actId = (int)AuctionActiveType.AuctionActiveType_GuildBoss;
					lot.smpItem = new ItemBase();
					lot.smpItem.infoId = item;
					lot.smpItem.count = 1;
					lot.competePrice = price;
					lot.competeAddPrice = 1000;
					lot.moneyType = 2;
					lot.fixedPrice = price * 10;
					lot.fixedMoneyType = 1;
					lot.auctionTime = Now();
					lot.auctionDisTime = 3600;
					this.Lots.Add(lot);
					CmdAuctionNewAuctionNtf ntf = new CmdAuctionNewAuctionNtf();
					ntf.auctionClass = (int)AuctionClass.SOUL;
					ntf.actId = lot.actId;
					this.InGuild(guild.Info.uid).ForEach((s) => s.Send((ushort)CmdAuction.CmdAuction_NewAuctionNtf, ntf));
				}
			}
			Console.WriteLine("[console] auction: " + this.Guilds().Count + " lots of " + item);
		}

		/// <summary>"outbid NAME": the role (one the stand-in holds) bids one step over the price of every open lot.</summary>
		[Typed("outbid")]
		private void Outbid(string name)
		{
			RoleBase role = this.RoleNamed(name);
			if (role == null)
			{
				Console.WriteLine("[console] outbid: no role " + name);
				return;
			}
			lock (this)
			{
				this.Lots.ForEach((l) => this.Bid(l, role, l.competePrice + BidStep(l)));
			}
		}

		/// <summary>"auctionend": every open lot ends, won by its last bidder for its price in crystal.</summary>
		[Typed("auctionend")]
		private void AuctionEnd(string rest)
		{
			lock (this)
			{
				new List<AuctionEntry>(this.Lots).ForEach((l) => this.EndLot(l, 1, (uint)l.competePrice));
			}
		}

		/// <summary>The first of the island's sanctums (MonsterInfo rows from it on: one a resource area), whose colours the client sets.</summary>
		public const int Sanctum = 1500004;

		/// <summary>
		/// The resource areas of each PvP instance on the island or in the temple (PVPInstanceInfo id: the temple's strongholds),
		/// and the points its camps (5 and 6) have from them.
		/// </summary>
		public readonly Dictionary<int, List<PVPInsResAreaInfo>> ResAreas = new Dictionary<int, List<PVPInsResAreaInfo>>();
		public readonly Dictionary<int, uint[]> CampScores = new Dictionary<int, uint[]>();

		/// <summary>
		/// The island's (or the temple's) resource areas for the instance, held by no camp: one for each sanctum row, from camp A's start to camp
		/// B's, each of five steps to take.
		/// </summary>
		private void OpenResAreas(PVPInstanceInfo info)
		{
			List<PVPInsResAreaInfo> areas = new List<PVPInsResAreaInfo>();
			for (int i = 0; this.Table<MonsterInfo>().ContainsKey(Sanctum + i); i++)
			{
				areas.Add(new PVPInsResAreaInfo());
			}
			for (int i = 0; i < areas.Count; i++)
			{
				float part = areas.Count > 1 ? (float)i / (areas.Count - 1) : 0f;
				areas[i].resAreaId = i + 1;
				areas[i].areaMonsterId = (uint)(9001 + i);
				areas[i].posX = info.campAX + (info.campBX - info.campAX) * part;
				areas[i].posY = info.campARY + (info.campBRY - info.campARY) * part;
				areas[i].radius = 6f;
				areas[i].totalProcess = 5;
			}
			this.ResAreas[info.id] = areas;
			this.CampScores[info.id] = new uint[2];
		}

		/// <summary>The instance's resource areas and its camps' scores, to the links.</summary>
		public void SendResAreas(int instance, List<Session> links)
		{
			CmdPVPInstanceResAreaInfoNtf ntf = new CmdPVPInstanceResAreaInfoNtf();
			ntf.infos.AddRange(this.ResAreas[instance]);
			links.ForEach((s) => s.Send((ushort)CmdPVPInstance.CmdPVPInstance_ResAreaInfoNtf, ntf));
			this.SendCampScores(instance, links);
		}

		/// <summary>
		/// "capture": a beat of the island's and the temple's resource areas. An area that roles of one camp only stand in (where
		/// their moves took them), and that camp does not hold, goes a step further to it (a step of another camp starts anew);
		/// at its last step the camp holds it. With both camps in it, a capture going on is broken off; with no one, it stops.
		/// Each area a camp holds gives it 10 points. The areas and the camps' scores go to every role there.
		/// </summary>
		[Typed("capture")]
		private void Capture(string rest)
		{
			lock (this)
			{
				foreach (KeyValuePair<int, List<PVPInsResAreaInfo>> pair in this.ResAreas)
				{
					List<Session> there = this.InPvp(pair.Key);
					uint[] scores = this.CampScores[pair.Key];
					foreach (PVPInsResAreaInfo area in pair.Value)
					{
						HashSet<int> camps = new HashSet<int>();
						foreach (Session s in there)
						{
							float dx = s.State.PosX - area.posX;
							float dy = s.State.PosY - area.posY;
							if (dx * dx + dy * dy <= area.radius * area.radius)
							{
								camps.Add(s.State.PvpCamp);
							}
						}
						int camp = camps.Count == 1 ? new List<int>(camps)[0] : 0;
						area.isBreak = camps.Count > 1 && area.processCamp != 0;
						if (camp != 0 && camp != area.belongCamp)
						{
							area.curProcess = area.processCamp == camp ? area.curProcess + 1 : 1;
							area.processCamp = camp;
							if (area.curProcess >= area.totalProcess)
							{
								area.belongCamp = camp;
								area.processCamp = 0;
								area.curProcess = 0;
							}
						}
						else if (!area.isBreak)
						{
							area.processCamp = 0;
							area.curProcess = 0;
						}
						if (area.belongCamp != 0)
						{
							scores[(area.belongCamp + 1) % 2] += 10;
						}
						Console.WriteLine("[console] capture: area " + area.resAreaId + " held by camp " + area.belongCamp + ", taken by camp "
							+ area.processCamp + " at step " + area.curProcess);
					}
					this.SendResAreas(pair.Key, there);
				}
			}
		}

		/// <summary>The links whose roles wait in the match queue of the instance.</summary>
		public List<Session> Queued(int type, int instance)
		{
			return this.InWorld().FindAll((s) => s.State.MatchType == type && s.State.MatchInstance == instance);
		}

		/// <summary>Every role waiting in the match queue hears how many wait in it.</summary>
		public void SendAwaitInfo(int type, int instance)
		{
			List<Session> queued = this.Queued(type, instance);
			foreach (Session session in queued)
			{
				CmdMatchInstanceAwaitInfoNtf ntf = new CmdMatchInstanceAwaitInfoNtf();
				ntf.curRoleNum = (uint)queued.Count;
				session.Send((ushort)CmdMatchInstance.CmdMatchInstance_AwaitInfoNtf, ntf);
			}
		}

		/// <summary>
		/// "match": every match queue of a PvP instance or a melee is matched; its roles enter the instance, taking the two camps in
		/// turn (5 and 6, as the client's HUDs, name colours and camera read them), a team's members (queued by its agreement) in
		/// one camp; the island and the temple open their resource areas.
		/// </summary>
		[Typed("match")]
		private void Match(string rest)
		{
			List<Session> queued = this.InWorld().FindAll((s) => s.State.MatchType == (int)InstanceType.InstanceType_PVP && s.State.MatchInstance != 0);
			foreach (int instance in new HashSet<int>(queued.ConvertAll((s) => s.State.MatchInstance)))
			{
				List<Session> players = queued.FindAll((s) => s.State.MatchInstance == instance);
				PVPInstanceInfo info;
				if (this.Table<PVPInstanceInfo>().TryGetValue(instance, out info) && info.mapId != 340)
				{
					this.OpenResAreas(info);
				}
				Dictionary<object, int> camps = new Dictionary<object, int>();
				foreach (Session player in players)
				{
					object side = (object)player.State.Team ?? player;
					if (!camps.ContainsKey(side))
					{
						camps[side] = camps.Count % 2 + 5;
					}
					player.State.PvpCamp = camps[side];
				}
				List<PVPRoleInfo> roles = players.ConvertAll((s) => this.PvpRole(s.Role));
				foreach (Session player in players)
				{
					player.EnterPvp(instance, roles, player.State.PvpCamp);
				}
				Console.WriteLine("[console] match: " + players.Count + " in PvP instance " + instance);
			}
			foreach (Session player in this.InWorld().FindAll((s) => s.State.MatchType == (int)InstanceType.InstanceType_Melee && s.State.MatchInstance != 0))
			{
				player.EnterMelee(player.State.MatchInstance);
				Console.WriteLine("[console] match: " + player.Role.roleId + " in melee " + player.State.MeleeInstance);
			}
		}

		/// <summary>The links whose roles are in the PvP instance.</summary>
		private List<Session> InPvp(int instance)
		{
			return this.InWorld().FindAll((s) => s.State.PvpInstance == instance);
		}

		/// <summary>
		/// "pvpkill KILLER VICTIM": in its PvP instance the first role kills the second (a role of the stand-in's, or one
		/// there); both, with the killer's score and kills up, go to every role there (the instance's HUD); in a melee, the
		/// killer's kills.
		/// </summary>
		[Typed("pvpkill")]
		private void Kill(string names)
		{
			string[] parts = names.Split(' ');
			RoleBase killer = this.RoleNamed(parts[0]);
			RoleBase victim = parts.Length > 1 ? this.RoleNamed(parts[1]) : null;
			if (killer == null || victim == null || this.StateOf(killer).PvpInstance == 0 && this.StateOf(killer).MeleeInstance == 0)
			{
				Console.WriteLine("[console] pvpkill: a role in a PvP instance or a melee and another role are needed");
				return;
			}
			RoleState state = this.StateOf(killer);
			if (state.MeleeInstance != 0)
			{
				state.PvpKills++;
				CmdMeleeInstanceKillNtf kill = new CmdMeleeInstanceKillNtf();
				kill.roleId = killer.roleId;
				kill.num = state.PvpKills;
				kill.occupation = (int)killer.occupation;
				kill.roleName = killer.name;
				this.InWorld().FindAll((s) => s.State.MeleeInstance == state.MeleeInstance).ForEach((s) => s.Send((ushort)CmdMeleeInstance.CmdMeleeInstance_KillNtf, kill));
				return;
			}
			state.PvpKills++;
			state.PvpStreak++;
			this.StateOf(victim).PvpStreak = 0;
			CmdPVPInstanceUpdateRoleInfoNtf ntf = new CmdPVPInstanceUpdateRoleInfoNtf();
			ntf.roles.Add(this.PvpRole(killer));
			ntf.roles.Add(this.PvpRole(victim));
			foreach (Session session in this.InPvp(state.PvpInstance))
			{
				session.Send((ushort)CmdPVPInstance.CmdPVPInstance_UpdateRoleInfoNtf, ntf);
			}
			this.SendCampScores(state.PvpInstance, this.InPvp(state.PvpInstance));
		}

		/// <summary>
		/// A PvP instance's camps' scores, as its HUD reads them (CmdPVPInstanceUpdateTargetNtf), to the links: on the island the
		/// points of the areas each camp (5, 6) holds, to which its HUD adds its roles' scores; in the 2v2 arena (map 340) and
		/// the temple (326) each camp's roles' scores summed, in the temple with its strongholds' points, and the score
		/// they play to (100, the stand-in's own: no table names one); in the temple then the strongholds each camp holds and
		/// their number.
		/// </summary>
		public void SendCampScores(int instance, List<Session> links)
		{
			PVPInstanceInfo info;
			if (!this.Table<PVPInstanceInfo>().TryGetValue(instance, out info) || info.mapId != 340 && !this.ResAreas.ContainsKey(instance))
			{
				return;
			}
			CmdPVPInstanceUpdateTargetNtf scores = new CmdPVPInstanceUpdateTargetNtf();
			uint[] camps = this.CampScores.ContainsKey(instance) ? (uint[])this.CampScores[instance].Clone() : new uint[2];
			bool island = info.mapId != 340 && info.mapId != 326;
			foreach (Session session in island ? new List<Session>() : this.InPvp(instance))
			{
				if (session.State.PvpCamp != 0)
				{
					camps[(session.State.PvpCamp + 1) % 2] += (uint)this.PvpRole(session.Role).score;
				}
			}
			scores.infos.AddRange(camps);
			if (!island)
			{
				scores.infos.Add(100);
			}
			if (info.mapId == 326)
			{
				List<PVPInsResAreaInfo> areas = this.ResAreas[instance];
				scores.infos.Add((uint)areas.FindAll((a) => a.belongCamp == 5).Count);
				scores.infos.Add((uint)areas.FindAll((a) => a.belongCamp == 6).Count);
				scores.infos.Add((uint)areas.Count);
			}
			links.ForEach((s) => s.Send((ushort)CmdPVPInstance.CmdPVPInstance_UpdateTargetNtf, scores));
		}

		/// <summary>A role as its PvP instance shows it: camp, score (10 a kill), kills and streak.</summary>
		public PVPRoleInfo PvpRole(RoleBase role)
		{
			RoleState state = this.StateOf(role);
			PVPRoleInfo info = new PVPRoleInfo();
			info.roleId = role.roleId;
			info.occupation = role.occupation;
			info.name = role.name;
			info.camp = state.PvpCamp;
			info.score = state.PvpKills * 10;
			info.killCount = state.PvpKills;
			info.comKillCount = state.PvpStreak;
			info.maxComKillCount = Math.Max(state.PvpStreak, info.comKillCount);
			return info;
		}

		/// <summary>
		/// "pvpend CAMP": every PvP instance ends, won by that camp (5 or 6); each role there gets the
		/// winning camp and, in the ELO-matched ones, its new high ladder score (20 up for a win, 10 down for a loss), the winners
		/// one of the row's win reward item (taken when the island's result is left), and goes back after the row's quit time
		/// unless it left; the resource areas close; every melee ends too, each role there with a reward (item 1001) a
		/// kill, taken as it leaves.
		/// </summary>
		[Typed("pvpend")]
		private void PvpEnd(string camp)
		{
			foreach (Session session in this.InWorld().FindAll((s) => s.State.PvpInstance != 0))
			{
				RoleState state = session.State;
				CmdPVPInstanceEndNtf ntf = new CmdPVPInstanceEndNtf();
				ntf.insInfoId = state.PvpInstance;
				int won;
				ntf.result = int.TryParse(camp, out won) ? won : 0;
				ntf.oldEloValue = (int)state.EloValue;
				ntf.changeElo = ntf.result == state.PvpCamp ? 20 : -10;
				state.EloValue = (uint)Math.Max(0, ntf.oldEloValue + ntf.changeElo);
				state.EloJoinedToday++;
				PVPInstanceInfo info;
				state.PvpPrize = new List<PVPItemInfo>();
				if (ntf.result == state.PvpCamp && this.Table<PVPInstanceInfo>().TryGetValue(state.PvpInstance, out info) && info.winReward != 0)
				{
					PVPItemInfo prize = new PVPItemInfo();
					prize.infoId = (uint)info.winReward;
					prize.num = 1;
					ntf.items.Add(prize);
					state.PvpPrize.Add(prize);
				}
				state.PvpInstance = 0;
				state.PvpKills = 0;
				state.PvpStreak = 0;
				session.Send((ushort)CmdPVPInstance.CmdPVPInstance_EndNtf, ntf);
				if (this.Table<PVPInstanceInfo>().TryGetValue(ntf.insInfoId, out info))
				{
					session.LeaveEnded(InstanceType.InstanceType_PVP, ntf.insInfoId, info.quitTime);
				}
			}
			this.ResAreas.Clear();
			this.CampScores.Clear();
			foreach (Session session in this.InWorld().FindAll((s) => s.State.MeleeInstance != 0))
			{
				CmdMeleeInstanceEndNtf ntf = new CmdMeleeInstanceEndNtf();
				ntf.killReward = new MeleeRewardItem();
				ntf.killReward.itemId = 1001;
				ntf.killReward.num = session.State.PvpKills;
				PVPItemInfo prize = new PVPItemInfo();
				prize.infoId = 1001;
				prize.num = (uint)session.State.PvpKills;
				session.State.PvpPrize = new List<PVPItemInfo>();
				if (prize.num > 0)
				{
					session.State.PvpPrize.Add(prize);
				}
				session.State.MeleeInstance = 0;
				session.State.PvpKills = 0;
				session.Send((ushort)CmdMeleeInstance.CmdMeleeInstance_EndNtf, ntf);
			}
		}

		/// <summary>
		/// "season": the high ladder's season ends, as a real server ends it at its time (Monday, 0:00): each role the stand-in
		/// holds keeps its score as the last season's, and the season reward of that score's grade (HighLadderInfo SeasonReward)
		/// waits for it in the ladder's season box.
		/// </summary>
		[Typed("season")]
		private void SeasonEnd(string arg)
		{
			lock (this.gate)
			{
				foreach (RoleState state in this.states.Values)
				{
					state.EloLastSeason = state.EloValue;
					state.EloSeasonRewardDue = true;
				}
				Console.WriteLine("[console] season: the season rewards of " + this.states.Count + " roles wait");
			}
		}
	}
}
