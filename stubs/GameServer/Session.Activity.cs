// Stand-in of the game's world and game servers: the activities, welfare, recharge and VIP states, draws, tasks, the guide and
// the settings. The server activities it announces are its own data (Activities below), made up for this project.
using System;
using System.Collections.Generic;
using System.Text;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The server activities (flag 0: the open-server page; 3: the lucky round), each from an hour ago for a week.</summary>
		private static List<ActivityComment> Activities()
		{
			uint now = World.Now();
			List<ActivityComment> acts = new List<ActivityComment>();
			Func<uint, uint, uint, string, string, ActivityComment> act = (id, template, flag, name, text) =>
			{
				ActivityComment a = new ActivityComment();
				a.id = id;
				a.actTemplate = template;
				a.flag = flag;
				a.name = Encoding.UTF8.GetBytes(name);
				a.commtn = Encoding.UTF8.GetBytes(text);
				a.begin = now - 3600;
				a.end = now + 7 * 86400;
				a.version = 1;
				a.isActive = true;
				acts.Add(a);
				return a;
			};

			ActivityComment exchange = act(1, (uint)ActivityType.ActivityType_Exchange, 0, "Herb Exchange", "Trade two herbs for a potion, five times.");
			ActivityItems row = new ActivityItems();
			row.type = (uint)ActivityType.ActivityType_Exchange;
			row.exchangeEntry = new ExChangeEntry();
			row.exchangeEntry.sourceItemId.Add(2001);
			row.exchangeEntry.sourceItemNum.Add(2);
			row.exchangeEntry.destItemId.Add(1001);
			row.exchangeEntry.destItemNum.Add(1);
			row.exchangeEntry.maxCount = 5;
			exchange.actItems.Add(row);

			Func<uint, uint, ActivityItem> item = (id, num) =>
			{
				ActivityItem i = new ActivityItem();
				i.itemId = id;
				i.itemNum = num;
				return i;
			};
			ActivityComment race = act(2, (uint)ActivityType.ActivityType_LevelRank, 0, "Level Race", "The highest levels of the server at the week's end win.");
			race.footUpTime = now + 6 * 86400;
			row = new ActivityItems();
			row.type = (uint)ActivityType.ActivityType_LevelRank;
			row.levelRankEntry = new LevelRankEntry();
			row.levelRankEntry.minRank = 1;
			row.levelRankEntry.maxRank = 3;
			row.levelRankEntry.roleLevel = 10;
			row.levelRankEntry.awardItems.Add(item(1001, 5));
			race.actItems.Add(row);

			ActivityComment charge = act(3, (uint)ActivityType.ActivityType_TotalCharge, 0, "Recharge Rewards", "Recharge 100 crystals in all for a reward.");
			row = new ActivityItems();
			row.type = (uint)ActivityType.ActivityType_TotalCharge;
			row.totalChargeEntry = new TotalChargeEntry();
			row.totalChargeEntry.maxProgress = 100;
			row.totalChargeEntry.takeTimes = 1;
			row.totalChargeEntry.awardItems.Add(item(1001, 3));
			charge.actItems.Add(row);

			ActivityComment consume = act(4, (uint)ActivityType.ActivityType_ConsumeRebates, 0, "Spending Rewards", "Spend 50 crystals in all for a reward.");
			row = new ActivityItems();
			row.type = (uint)ActivityType.ActivityType_ConsumeRebates;
			row.consumeRebatesEntry = new ConsumeRebatesEntry();
			row.consumeRebatesEntry.maxProgress = 50;
			row.consumeRebatesEntry.takeTimes = 1;
			row.consumeRebatesEntry.awardItems.Add(item(2001, 5));
			consume.actItems.Add(row);

			ActivityComment sale = act(5, (uint)ActivityType.ActivityType_SaleStore, 0, "Discount Shop", "Potions at half price, three a day.");
			row = new ActivityItems();
			row.type = (uint)ActivityType.ActivityType_SaleStore;
			row.saleStoreEntry = new SaleStoreEntry();
			row.saleStoreEntry.item = item(1001, 1);
			row.saleStoreEntry.loadItems.Add(item(1001, 1));
			row.saleStoreEntry.maxNum = 3;
			row.saleStoreEntry.costItemId = 2;
			row.saleStoreEntry.prePrice = 20;
			row.saleStoreEntry.currPrice = 10;
			sale.actItems.Add(row);

			ActivityComment lucky = act(6, (uint)ActivityType.ActivityType_Turntable, 3, "Lucky Round", "One free spin a day.");
			row = new ActivityItems();
			row.type = (uint)ActivityType.ActivityType_Turntable;
			row.turntableEntry = LuckyRound;
			lucky.actItems.Add(row);
			ServerActivities(acts, act);
			return acts;
		}

		/// <summary>The error reply to a request the stand-in refuses (its tip is the client's text for the code).</summary>
		private void Refuse(int err)
		{
			ErrorMsg error = new ErrorMsg();
			error.err = err;
			this.Send((ushort)Net.ProtoDef.ErrorReq, error);
		}

		/// <summary>Gives the items of a table's list: itemId#count, | between items (an empty list gives nothing).</summary>
		private void GiveItems(string list)
		{
			foreach (string item in (list ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] pair = item.Split('#');
				this.GiveItem(int.Parse(pair[0]), uint.Parse(pair[1]));
			}
		}

		/// <summary>The lucky round: one free spin a day, then 20 cyanite a spin (180 for ten), ten spins a day; eight prizes.</summary>
		private static readonly TurntableEntry LuckyRound = MakeLuckyRound();

		private static TurntableEntry MakeLuckyRound()
		{
			TurntableEntry entry = new TurntableEntry();
			entry.isfree = 1;
			entry.freetimes = 1;
			entry.maxtimes = 10;
			TurntableMustItem must = new TurntableMustItem();
			must.itemId = 1001;
			must.itemNum = 2;
			must.endlvl = 999;
			entry.item.Add(must);
			foreach (uint[] cost in new[] { new uint[] { 20, 0 }, new uint[] { 180, 1 } })
			{
				TurntableDrawCost c = new TurntableDrawCost();
				c.costid = (uint)CurrencyType.CurrencyType_Cyanite;
				c.costnum = cost[0];
				c.endlvl = 999;
				(cost[1] == 0 ? entry.one : entry.ten).Add(c);
			}
			TurntableItemInfo prizes = new TurntableItemInfo();
			prizes.job.AddRange(new uint[] { 1, 2, 3, 4 });
			for (uint pos = 1; pos <= 8; pos++)
			{
				TurntableItemList list = new TurntableItemList();
				list.pos = pos;
				TurntableItem prize = new TurntableItem();
				prize.itemId = pos % 2 == 1 ? 2001u : 1001u;
				prize.itemNum = pos;
				prize.endlvl = 999;
				prize.isshow = 1;
				list.item.Add(prize);
				prizes.list.Add(list);
			}
			entry.iteminfo.Add(prizes);
			return entry;
		}

		/// <summary>
		/// Lucky round spins: the day's free spin first, else the cost in cyanite; the prizes go round the wheel from the
		/// role's spins so far and into the bag. Once the day's spins are reached (the client's rule: a draw may start below
		/// them) or without the cyanite: nothing is spun.
		/// </summary>
		[Answers((int)CmdActivity.CmdActivity_TurntableDrawReq)]
		private void LuckyRoundDraw(CmdActivityTurntableDrawReq req)
		{
			uint times = req.times == 10 ? 10u : 1u;
			CmdActivityTurntableDrawRes res = new CmdActivityTurntableDrawRes();
			bool free = times == 1 && this.State.LuckyFreeUsed < LuckyRound.freetimes;
			uint cost = (times == 1 ? LuckyRound.one : LuckyRound.ten)[0].costnum;
			if (this.State.LuckySpins >= LuckyRound.maxtimes)
			{
				this.Refuse((int)ErrorActivity.ErrorActivity_TurntableMaxTimes);
				return;
			}
			if (!free && !this.ChangeMoney((int)CurrencyType.CurrencyType_Cyanite, -(long)cost))
			{
				this.Refuse((int)ErrorActivity.ErrorActivity_NotHasItem);
				return;
			}
			if (free)
			{
				this.State.LuckyFreeUsed++;
			}
			List<TurntableItemList> wheel = LuckyRound.iteminfo[0].list;
			for (uint i = 0; i < times; i++)
			{
				TurntableItemList place = wheel[(int)((this.State.LuckySpins + i) * 3 % wheel.Count)];
				ActivityTurntableItem won = new ActivityTurntableItem();
				won.pos = place.pos;
				won.itemId = place.item[0].itemId;
				won.itemNum = place.item[0].itemNum;
				res.item.Add(won);
				this.GiveItem((int)won.itemId, won.itemNum);
				this.State.LuckyWon.Add(won);
			}
			this.State.LuckySpins += times;
			res.freetimes = this.State.LuckyFreeUsed;
			res.times = this.State.LuckySpins;
			this.Send((ushort)CmdActivity.CmdActivity_TurntableDrawRes, res);
		}

		/// <summary>The lucky round's record: the role's prizes, its free spins used and its spins (the client's count for the day's cap).</summary>
		[Answers((int)CmdActivity.CmdActivity_TurntableRecordReq)]
		private void LuckyRoundRecord(CmdActivityTurntableRecordReq req)
		{
			CmdActivityTurntableRecordRes res = new CmdActivityTurntableRecordRes();
			foreach (ActivityTurntableItem won in this.State.LuckyWon)
			{
				ActivityDrawHistroyData data = new ActivityDrawHistroyData();
				data.RoleName = this.Role.name;
				data.ItemId = won.itemId;
				data.ItemNum = won.itemNum;
				res.data.Add(data);
			}
			res.freetimes = this.State.LuckyFreeUsed;
			res.times = this.State.LuckySpins;
			this.Send((ushort)CmdActivity.CmdActivity_TurntableRecordRes, res);
		}

		/// <summary>The ids and versions of the activities, at world entry; the client asks for the details it lacks (6501).</summary>
		[AtWorldEntry]
		private void SendActivityIds()
		{
			CmdActivityActivityIdsNtf ids = new CmdActivityActivityIdsNtf();
			foreach (ActivityComment a in Activities())
			{
				ids.id.Add(a.id);
				ids.version.Add(a.version);
			}
			this.Send((ushort)CmdActivity.CmdActivity_ActivityIdsNtf, ids);
			this.Send((ushort)CmdActivity.CmdActivity_RoleActivityDataNtf, this.RoleActivityData());
		}

		/// <summary>The details of the activities asked for.</summary>
		[Answers((int)CmdActivity.CmdActivity_ActivityCommentReq)]
		private void ActivityComments(CmdActivityActivityCommentReq req)
		{
			CmdActivityActivityCommentRes res = new CmdActivityActivityCommentRes();
			res.acts.AddRange(Activities().FindAll((a) => req.id.Contains(a.id)));
			this.Send((ushort)CmdActivity.CmdActivity_ActivityCommentRes, res);
		}

		/// <summary>The roles of the server by level, highest first (the level race).</summary>
		private List<RoleBase> ByLevel()
		{
			List<RoleBase> roles = this.world.AllRoles();
			roles.Sort((a, b) => b.level.CompareTo(a.level));
			return roles;
		}

		/// <summary>The role's place in the level race and its level (for the level race, then its level on the race's row: the client's
		/// row reads the place).</summary>
		[Answers(6529)]
		private void WorldRankNum(CmdActivityGetWorldRankNumReq req)
		{
			CmdActivityGetWorldRankNumRes res = new CmdActivityGetWorldRankNumRes();
			res.actId = req.actId;
			res.rankNum = (uint)this.ByLevel().FindIndex((r) => r.roleId == this.Role.roleId) + 1;
			res.myValue = RaceValue(req.actId, this.Role);
			this.Send(6530, res);
			if (res.myValue > 0)
			{
				CmdActivityRoleActivityItemDataNtf row = new CmdActivityRoleActivityItemDataNtf();
				row.actId = req.actId;
				row.itemData.Add(new RoleActivityItemsData { type = (uint)ActivityType.ActivityType_LevelRank, levelRankData = new LevelRankItemData { index = 0, roleLevel = res.myValue } });
				this.Send((ushort)CmdActivity.CmdActivity_RoleActivityItemDataNtf, row);
			}
		}

		/// <summary>The level race's list: the roles of the server by level.</summary>
		[Answers(6527)]
		private void WorldRankList(CmdActivityGetWorldRankListReq req)
		{
			CmdActivityGetWorldRankListRes res = new CmdActivityGetWorldRankListRes();
			res.actId = req.actId;
			res.myValue = RaceValue(req.actId, this.Role);
			foreach (RoleBase role in this.ByLevel())
			{
				ActWorldRankEntry entry = new ActWorldRankEntry();
				entry.roleId = role.roleId;
				entry.name = role.name;
				entry.rankValue = RaceValue(req.actId, role);
				res.entryList.Add(entry);
			}
			this.Send(6528, res);
		}

		/// <summary>What the role took of each activity's rows.</summary>
		private CmdActivityRoleActivityDataNtf RoleActivityData()
		{
			CmdActivityRoleActivityDataNtf ntf = new CmdActivityRoleActivityDataNtf();
			ntf.lastDay = World.Now() / 86400;
			lock (this.State)
			{
				foreach (KeyValuePair<uint, Dictionary<uint, uint>> taken in this.State.ActivityTaken)
				{
					RoleActivityCommentData data = new RoleActivityCommentData();
					data.activityId = taken.Key;
					foreach (KeyValuePair<uint, uint> row in taken.Value)
					{
						data.itemsData.Add(TakenRow(row.Key, row.Value));
					}
					ntf.data.Add(data);
				}
			}
			return ntf;
		}

		private static RoleActivityItemsData TakenRow(uint index, uint times)
		{
			RoleActivityItemsData row = new RoleActivityItemsData();
			row.type = (uint)ActivityType.ActivityType_Exchange;
			row.exchangeData = new ExchangeData();
			row.exchangeData.index = index;
			row.exchangeData.echangeTimes = times;
			return row;
		}

		/// <summary>
		/// A row of an activity taken: an exchange takes its cost items from the bag and gives its goods, up to its most
		/// times; the row's new count comes back (6504). Without the cost items, too many times or an unknown row: the
		/// activity error, nothing taken.
		/// </summary>
		[Answers((int)CmdActivity.CmdActivity_TakeAwardReq)]
		private void TakeActivityAward(CmdActivityTakeAwardReq req)
		{
			if (this.BuySaleRow(req))
			{
				return;
			}
			ActivityComment act = Activities().Find((a) => a.id == req.actId);
			ExChangeEntry entry = act != null && req.index < act.actItems.Count ? act.actItems[(int)req.index].exchangeEntry : null;
			uint times = 0;
			lock (this.State)
			{
				Dictionary<uint, uint> taken;
				if (this.State.ActivityTaken.TryGetValue(req.actId, out taken))
				{
					taken.TryGetValue(req.index, out times);
				}
			}
			bool enough = entry != null && times < entry.maxCount;
			for (int i = 0; enough && i < entry.sourceItemId.Count; i++)
			{
				enough = this.CountItem((int)entry.sourceItemId[i]) >= entry.sourceItemNum[i];
			}
			if (!enough)
			{
				this.Refuse((int)ErrorActivity.ErrorActivity_NotHasItem);
				return;
			}
			for (int i = 0; i < entry.sourceItemId.Count; i++)
			{
				this.TakeItem((int)entry.sourceItemId[i], entry.sourceItemNum[i]);
			}
			for (int i = 0; i < entry.destItemId.Count; i++)
			{
				this.GiveItem((int)entry.destItemId[i], entry.destItemNum[i]);
			}
			lock (this.State)
			{
				if (!this.State.ActivityTaken.ContainsKey(req.actId))
				{
					this.State.ActivityTaken[req.actId] = new Dictionary<uint, uint>();
				}
				this.State.ActivityTaken[req.actId][req.index] = times + 1;
			}
			CmdActivityRoleActivityItemDataNtf ntf = new CmdActivityRoleActivityItemDataNtf();
			ntf.actId = req.actId;
			ntf.itemData.Add(TakenRow(req.index, times + 1));
			this.Send((ushort)CmdActivity.CmdActivity_RoleActivityItemDataNtf, ntf);
		}
	
		/// <summary>The month's sign-in rewards, one a day: two enhance stones on odd days, a healing potion on even ones.</summary>
		private static List<SignItem> SignItems()
		{
			DateTime today = DateTime.Now;
			List<SignItem> items = new List<SignItem>();
			for (int day = 1; day <= DateTime.DaysInMonth(today.Year, today.Month); day++)
			{
				SignItem item = new SignItem();
				item.itemId = day % 2 == 1 ? 2001 : 1001;
				item.num = day % 2 == 1 ? 2u : 1u;
				items.Add(item);
			}
			return items;
		}

		/// <summary>The role's sign-in of the month, at world entry and when asked (2901).</summary>
		[AtWorldEntry]
		[Answers(2901)]
		private void SendSignData()
		{
			CmdSignDataNtf ntf = new CmdSignDataNtf();
			ntf.sign = new SignData();
			ntf.sign.signTimes = this.State.SignTimes;
			ntf.sign.signTime = this.State.SignTime;
			ntf.sign.extraTimes = this.State.SignExtraTimes;
			ntf.sign.item.AddRange(SignItems());
			this.Send((ushort)Net.ProtoDef.SignDataNtf, ntf);
		}

		/// <summary>
		/// A sign-in: today's when the role has not signed in today, else a make-up one while it has make-ups left; the
		/// next day's reward goes into the bag. Once signed in today without make-ups, or the month done: the counts as
		/// they are, nothing given.
		/// </summary>
		[Answers(2903)]
		private void SignIn()
		{
			List<SignItem> items = SignItems();
			RoleState state = this.State;
			bool today = state.SignTime / 86400 < World.Now() / 86400;
			if (state.SignTimes < items.Count && (today || state.SignExtraTimes > 0))
			{
				if (today)
				{
					state.SignTime = World.Now();
				}
				else
				{
					state.SignExtraTimes--;
				}
				SignItem reward = items[(int)state.SignTimes];
				state.SignTimes++;
				this.GiveItem(reward.itemId, reward.num);
			}
			CmdSignRewardRes res = new CmdSignRewardRes();
			res.signTimes = state.SignTimes;
			res.signTime = state.SignTime;
			res.extraTimes = state.SignExtraTimes;
			this.Send((ushort)Net.ProtoDef.SignRewardRes, res);
		}
	
		/// <summary>The 7-day gift: the days taken and the last day's time, counted from the role's creation (3001).</summary>
		[AtWorldEntry]
		private void SendSevenDayGift()
		{
			CmdSevenRewardDataNtf ntf = new CmdSevenRewardDataNtf();
			ntf.openTime = this.Role.roleCreateTime;
			ntf.receivedTime = this.State.SevenDayTime;
			ntf.receivedTimes = this.State.SevenDayTimes;
			this.Send((ushort)Net.ProtoDef.SevenRewardDataNtf, ntf);
		}

		/// <summary>
		/// A day's 7-day gift taken: the next day of the gift (Day7GiftInfo) when none was taken today, its rewards for the
		/// role's class into the bag. Another day, or a second one today: the counts as they are.
		/// </summary>
		[Answers(3002)]
		private void TakeSevenDayGift(CmdSevenRewardGetReq req)
		{
			RoleState state = this.State;
			Day7GiftInfo info;
			if (req.infoId == state.SevenDayTimes + 1 && state.SevenDayTime / 86400 < World.Now() / 86400
				&& this.world.Table<Day7GiftInfo>().TryGetValue((int)req.infoId, out info))
			{
				for (int i = 0; i < info.occupation.Length; i++)
				{
					if (Array.IndexOf(info.occupation[i].Split('#'), this.Role.occupation.ToString()) >= 0)
					{
						this.GiveItems(info.Reward[i]);
						break;
					}
				}
				state.SevenDayTimes++;
				state.SevenDayTime = World.Now();
			}
			CmdSevenRewardGetRes res = new CmdSevenRewardGetRes();
			res.receivedTime = state.SevenDayTime;
			res.receivedTimes = state.SevenDayTimes;
			this.Send((ushort)Net.ProtoDef.SevenRewardGetRes, res);
		}
	
		/// <summary>The day's activeness: its points and the reward boxes taken (a bit a box).</summary>
		[Answers(2801)]
		private void ActiveInfo()
		{
			CmdActiveInfoRes res = new CmdActiveInfoRes();
			res.totalScore = this.State.ActiveScore;
			res.takeData = this.State.ActiveTaken;
			this.ActiveTimes(res.id, res.activeData);
			this.Send((ushort)Net.ProtoDef.ActiveInfoRes, res);
		}

		/// <summary>
		/// The day's times of the daily hub's activities (DailyActiveRewardInfo rows, by their ID) that the role did and the
		/// stand-in keeps: an event instance's entries and the arena's challenges, up to the row's maxtimes.
		/// </summary>
		private void ActiveTimes(List<uint> ids, List<uint> times)
		{
			foreach (DailyActiveRewardInfo reward in this.world.Table<DailyActiveRewardInfo>().Values)
			{
				uint done = Math.Min(this.ActivityTimes(reward.activeID), (uint)reward.maxtimes);
				if (done > 0)
				{
					ids.Add((uint)reward.ID);
					times.Add(done);
				}
			}
		}

		/// <summary>
		/// The role's times today of the daily hub's activity (DailyActiveDataInfo ID): the arena's (type 4) challenges, an event
		/// instance's (type 2 or 10, typeID its MiracleEventInfo row) entries; 0 for the others.
		/// </summary>
		private uint ActivityTimes(int activityId)
		{
			DailyActiveDataInfo activity;
			if (!this.world.Table<DailyActiveDataInfo>().TryGetValue(activityId, out activity))
			{
				return 0;
			}
			uint today = World.Now() / 86400;
			if (activity.type == 4)
			{
				return this.State.ArenaLastTime / 86400 == today ? (uint)this.State.ArenaTimes : 0;
			}
			ActivityInstance record;
			if ((activity.type == 2 || activity.type == 10) && activity.typeID != 0 && this.State.Activities.TryGetValue(activity.typeID, out record)
				&& record.lastPassTime / 86400 == today)
			{
				return (uint)record.passTimes;
			}
			return 0;
		}

		/// <summary>
		/// The daily hub's activities (DailyActiveDataInfo rows) that the predicate picks done once more: each row within its
		/// maxtimes gives its points (singlescore) to the day's activeness, pushed with its times (2805).
		/// </summary>
		private void ActivityDone(Func<DailyActiveDataInfo, bool> done)
		{
			foreach (DailyActiveRewardInfo reward in this.world.Table<DailyActiveRewardInfo>().Values)
			{
				DailyActiveDataInfo activity;
				if (!this.world.Table<DailyActiveDataInfo>().TryGetValue(reward.activeID, out activity) || !done(activity))
				{
					continue;
				}
				uint times = this.ActivityTimes(activity.ID);
				if (times == 0 || times > reward.maxtimes)
				{
					continue;
				}
				this.State.ActiveScore += (uint)reward.singlescore;
				CmdActiveScoreUpdateNtf ntf = new CmdActiveScoreUpdateNtf();
				ntf.totalScore = this.State.ActiveScore;
				ntf.id = (uint)reward.ID;
				ntf.activeData = times;
				this.Send((ushort)Net.ProtoDef.ActiveScoreUpdateNtf, ntf);
			}
		}

		/// <summary>
		/// An activeness reward box taken: when the role has the points it needs (DailyRewardInfo, box index + 1) and has
		/// not taken it, its rewards go into the bag and its bit is set; the boxes taken come back either way.
		/// </summary>
		[Answers(2803)]
		private void TakeActiveAward(CmdActiveTakeAwardReq req)
		{
			DailyRewardInfo box;
			uint bit = req.index < 32 ? 1u << (int)req.index : 0;
			if (bit != 0 && (this.State.ActiveTaken & bit) == 0 && this.world.Table<DailyRewardInfo>().TryGetValue((int)req.index + 1, out box)
				&& box.needscore <= this.State.ActiveScore)
			{
				this.State.ActiveTaken |= bit;
				for (int i = 0; i < box.rewarditemstr.Length; i++)
				{
					if (box.rewarditemstr[i] != 0)
					{
						this.GiveItem(box.rewarditemstr[i], (uint)box.rewardcountstr[i]);
					}
				}
			}
			CmdActiveTakeAwardRes res = new CmdActiveTakeAwardRes();
			res.takeData = this.State.ActiveTaken;
			this.Send((ushort)Net.ProtoDef.ActiveTakeAwardRes, res);
		}

		/// <summary>//gm active &lt;n&gt;: the role gains n activeness points (what the day's activities give), pushed (2806).</summary>
		[Gm("active")]
		private void GmActive(string param)
		{
			uint points;
			if (!uint.TryParse(param, out points))
			{
				Console.WriteLine(this.tag + "    (gm active: a number of points, not \"" + param + "\")");
				return;
			}
			this.State.ActiveScore += points;
			CmdActiveScoreInfoNtf ntf = new CmdActiveScoreInfoNtf();
			ntf.totalScore = this.State.ActiveScore;
			ntf.takeData = this.State.ActiveTaken;
			ntf.lastTime = World.Now();
			this.ActiveTimes(ntf.id, ntf.activeData);
			this.Send((ushort)Net.ProtoDef.ActiveScoreInfoNtf, ntf);
		}
	
		/// <summary>The role's main task now (its first from TaskInfo when it has none yet) with its progress: a talk is done once taken.</summary>
		private OneTask MainTask()
		{
			Dictionary<int, TaskInfo> tasks = this.world.Table<TaskInfo>();
			if (this.State.MainTask == 0)
			{
				foreach (TaskInfo info in tasks.Values)
				{
					if (info.taskClass == (int)MiracleEnumType.TaskClassEnum.MainlineTask && info.preTask == 0)
					{
						this.State.MainTask = info.id;
						break;
					}
				}
			}
			TaskInfo task;
			if (!tasks.TryGetValue(this.State.MainTask, out task))
			{
				return null;
			}
			OneTask one = new OneTask();
			one.infoId = task.id;
			one.total_process = task.totalProcess;
			one.process = task.taskType == (int)MiracleEnumType.TaskType.Talking ? task.totalProcess : this.State.MainTaskProcess;
			return one;
		}

		/// <summary>The role's tasks: its main task and the tasks it finished, at world entry and when asked (1332).</summary>
		[AtWorldEntry]
		[Answers(1332)]
		private void SendRoleTasks()
		{
			RoleTasks tasks = new RoleTasks();
			OneTask main = this.MainTask();
			if (main != null)
			{
				tasks.normalTasks.Add(main);
			}
			tasks.finishTask.AddRange(this.State.FinishedTasks);
			this.AddSideTasks(tasks);
			this.Send((ushort)CmdTask.CmdTask_RoleTaskInfo, tasks);
		}

		/// <summary>
		/// A task handed in at its NPC: the main task, once its progress is full, gives its coin and the items of the role's
		/// class, is finished (1313), and the next one is taken (1322); a bounty or branch task: Session.Task. Any other: the
		/// task error (1303), nothing given.
		/// </summary>
		[Answers((int)CmdTask.CmdTask_CommitTaskReq)]
		private void CommitTask(CommitTaskReq req)
		{
			if (this.CommitSideTask(req))
			{
				return;
			}
			OneTask main = this.MainTask();
			TaskInfo task;
			if (main == null || main.infoId != req.infoId || main.process < main.total_process || !this.world.Table<TaskInfo>().TryGetValue(req.infoId, out task))
			{
				this.Refuse((int)CmdTask.CmdTask_CommitTaskReq);
				return;
			}
			this.GiveTaskAward(task);
			this.State.MainTask = task.nextTask;
			this.State.MainTaskProcess = 0;
			TaskRemovedNtf done = new TaskRemovedNtf();
			done.infoIds.Add(task.id);
			this.Send((ushort)CmdTask.CmdTask_CommitTaskSucRes, done);
			OneTask next = this.MainTask();
			if (next != null)
			{
				NewTaskAcceptNtf accept = new NewTaskAcceptNtf();
				accept.all_tasks.Add(next);
				this.Send((ushort)CmdTask.CmdTask_AcceptNewTasksNtf, accept);
			}
		}
	
		/// <summary>The lotto's pool: ten places, enhance stones and healing potions by turns.</summary>
		private static List<TurntableItems> LottoPool()
		{
			List<TurntableItems> pool = new List<TurntableItems>();
			for (uint index = 0; index < 10; index++)
			{
				TurntableItems item = new TurntableItems();
				item.index = index;
				item.itemId = index % 2 == 0 ? 2001u : 1001u;
				item.count = index + 1;
				item.IsShow = 1;
				pool.Add(item);
			}
			return pool;
		}

		/// <summary>The lotto: its pool, the role's free draw of the day left, and its draws so far.</summary>
		[Answers(8001)]
		private void LottoInfo()
		{
			CmdTurntableInfoRes res = new CmdTurntableInfoRes();
			res.FreeTimes = this.State.LottoFreeUsed ? 0u : 1u;
			res.items.AddRange(LottoPool());
			res.Data.AddRange(this.State.LottoWon);
			res.LastResetTime = World.Now();
			this.Send(8002, res);
		}

		/// <summary>The lotto's draws of the role.</summary>
		[Answers(8007)]
		private void LottoRecord()
		{
			CmdTurntableDrawRecordRes res = new CmdTurntableDrawRecordRes();
			res.Data.AddRange(this.State.LottoWon);
			this.Send(8008, res);
		}

		/// <summary>
		/// Lotto draws: one is the day's free draw while it is left, else one or ten cost their tickets (ConstData 301,
		/// 302: count#price); the prizes go round the pool from the role's draws so far and into the bag. Without the
		/// tickets: the activity error, nothing drawn.
		/// </summary>
		[Answers(8003)]
		private void LottoDraw(CmdTurntableDrawReq req)
		{
			uint times = req.times == 10 ? 10u : 1u;
			bool free = times == 1 && !this.State.LottoFreeUsed;
			ConstData price;
			if (!free && (!this.world.Table<ConstData>().TryGetValue(times == 1 ? 301 : 302, out price)
				|| !this.ChangeMoney((int)CurrencyType.CurrencyType_Ticket, -long.Parse(price.constdata.Split('#')[1]))))
			{
				this.Refuse((int)ErrorActivity.ErrorActivity_NotHasItem);
				return;
			}
			this.State.LottoFreeUsed |= free;
			List<TurntableItems> pool = LottoPool();
			CmdTurntableDrawRes res = new CmdTurntableDrawRes();
			for (uint i = 0; i < times; i++)
			{
				TurntableItems won = pool[(int)((this.State.LottoDraws + i) * 7 % pool.Count)];
				res.items.Add(won);
				this.GiveItem((int)won.itemId, won.count);
				TurntableDrawHistroyData data = new TurntableDrawHistroyData();
				data.RoleName = this.Role.name;
				data.ItemId = won.itemId;
				data.ItemNum = won.count;
				data.time = World.Now();
				this.State.LottoWon.Add(data);
			}
			this.State.LottoDraws += times;
			res.FreeTimes = this.State.LottoFreeUsed ? 0u : 1u;
			res.ExtraReward = this.State.LottoDraws;
			res.LastResetTime = World.Now();
			this.Send(8004, res);
		}
	
		/// <summary>Every role's VIP level: nothing is ever paid here.</summary>
		private const uint VipLevel = 0;

		/// <summary>The role's VIP: its level, its recharge (none) and the VIP gifts it bought (a bit a level).</summary>
		[AtWorldEntry]
		private void SendVipData()
		{
			CmdVipDataNtf ntf = new CmdVipDataNtf();
			ntf.vipLevel = VipLevel;
			ntf.vipExp = 0;
			ntf.vipGiftFlag = this.State.VipGifts;
			this.Send((ushort)Net.ProtoDef.VipDataNtf, ntf);
		}

		/// <summary>
		/// A VIP level's gift bought: the role must have that VIP level and not have bought it;
		/// its price (VipPrivilegeInfo) is taken and its items given. Else the VIP errors (6402 the level, 6403 bought).
		/// </summary>
		[Answers(6403)]
		private void BuyVipGift(CmdVipBuyGiftReq req)
		{
			VipPrivilegeInfo info;
			ulong bit = 1UL << (int)Math.Min(req.vipLevel, 63u);
			int refused = 0;
			if (!this.world.Table<VipPrivilegeInfo>().TryGetValue((int)req.vipLevel, out info) || req.vipLevel > VipLevel)
			{
				refused = 6402;
			}
			else if ((this.State.VipGifts & bit) != 0)
			{
				refused = 6403;
			}
			else if (!this.ChangeMoney(info.buyGiftMoneyType, -info.giftrealBuyPrice))
			{
				refused = (int)ErrorActivity.ErrorActivity_NotHasItem;
			}
			if (refused != 0)
			{
				this.Refuse(refused);
				return;
			}
			this.State.VipGifts |= bit;
			this.GiveItems(info.buyGift);
			CmdVipBuyGiftRes res = new CmdVipBuyGiftRes();
			res.vipGiftFlag = this.State.VipGifts;
			this.Send((ushort)Net.ProtoDef.Vip_BuyGiftRes, res);
		}
	
		/// <summary>
		/// The recharge that the program sends off a phone as the GM command chongzhi (the month and lifetime cards, the
		/// growth fund): refused like every recharge here, nothing is paid.
		/// </summary>
		[Gm("chongzhi")]
		private void GmRecharge(string param)
		{
			this.RefuseCharge();
		}

		/// <summary>The welfare's level gifts the role took (by level), at world entry.</summary>
		[AtWorldEntry]
		private void SendLevelGifts()
		{
			CmdLevelGiftDataNtf ntf = new CmdLevelGiftDataNtf();
			ntf.receivedGift.AddRange(this.State.LevelGifts);
			this.Send((ushort)CmdLevelGift.CmdLevelGift_DataNtf, ntf);
		}

		/// <summary>A level gift (LevelGiftInfo, by level) taken once the role has its level: its items into the bag. Else refused.</summary>
		[Answers((int)CmdLevelGift.CmdLevelGift_GetReq)]
		private void TakeLevelGift(CmdLevelGiftGetReq req)
		{
			LevelGiftInfo info;
			if (!this.world.Table<LevelGiftInfo>().TryGetValue(req.infoId, out info) || this.Role.level < info.level || this.State.LevelGifts.Contains(info.level))
			{
				this.Refuse((int)CmdLevelGift.CmdLevelGift_GetReq);
				return;
			}
			this.State.LevelGifts.Add(info.level);
			this.GiveItems(info.reward);
			CmdLevelGiftGetRes res = new CmdLevelGiftGetRes();
			res.receivedGift.AddRange(this.State.LevelGifts);
			this.Send((ushort)CmdLevelGift.CmdLevelGift_GetRes, res);
		}

		/// <summary>The welfare's online gifts: the gifts taken today and the seconds online before this login, at world entry.</summary>
		[AtWorldEntry]
		private void SendOnlineGifts()
		{
			this.State.OnlineSince = World.Now();
			CmdOnlineRewardDataNtf ntf = new CmdOnlineRewardDataNtf();
			ntf.openTime = this.Role.roleCreateTime;
			ntf.receivedTime = this.State.OnlineGiftTime;
			ntf.receivedTimes = this.State.OnlineGifts;
			ntf.storedOnlineTime = this.State.OnlineStored;
			ntf.lastEndStoreTime = World.Now();
			this.Send((ushort)Net.ProtoDef.ActiveDaily7_DataNtf, ntf);
		}

		/// <summary>
		/// An online gift taken: the next one (OnlineRewardInfo), once the role has been online its time, puts its items in
		/// the bag. Too early or another one: the counts as they are.
		/// </summary>
		[Answers(6202)]
		private void TakeOnlineGift(CmdOnlineRewardGetReq req)
		{
			RoleState state = this.State;
			OnlineRewardInfo info;
			uint online = state.OnlineStored + World.Now() - state.OnlineSince;
			if (req.infoId == state.OnlineGifts + 1 && this.world.Table<OnlineRewardInfo>().TryGetValue(req.infoId, out info) && online >= info.totalTime)
			{
				this.GiveItems(info.list);
				state.OnlineGifts++;
				state.OnlineGiftTime = World.Now();
			}
			CmdOnlineRewardGetRes res = new CmdOnlineRewardGetRes();
			res.infoId = (int)state.OnlineGifts;
			res.receivedTime = state.OnlineGiftTime;
			res.receivedTimes = state.OnlineGifts;
			res.storedOnlineTime = state.OnlineStored;
			res.lastEndStoreTime = state.OnlineSince;
			this.Send((ushort)Net.ProtoDef.ActiveDaily7_GetRes, res);
		}
	
		/// <summary>
		/// The welfare's 7-day goals (SevenAchieveInfo, a row a day from the role's creation), eleven a day by type; a goal is
		/// open where its row gives it a reward. The stand-in judges the trial tower's (type 10) by the role's best floor.
		/// </summary>
		private List<SevenDayAchieve> SevenDayGoals()
		{
			List<SevenDayAchieve> days = new List<SevenDayAchieve>();
			for (int day = 1; day <= 7; day++)
			{
				SevenAchieveInfo info;
				this.world.Table<SevenAchieveInfo>().TryGetValue(day, out info);
				SevenDayAchieve goals = new SevenDayAchieve();
				for (uint type = 1; type <= 11; type++)
				{
					SevenAchieve goal = new SevenAchieve();
					goal.type = type;
					if (type == 10 && info != null && !string.IsNullOrEmpty(info.ClimbTowerReward))
					{
						uint mode = (uint)info.ClimbTowerMode, gate = (uint)info.ClimbTowerTollGate;
						goal.open = true;
						goal.totalProcess = (int)gate;
						goal.hasAchieved = this.State.TowerBestMode > mode || (this.State.TowerBestMode == mode && this.State.TowerBestGate >= gate);
						goal.curProcess = (int)(goal.hasAchieved ? gate : (this.State.TowerBestMode == mode ? this.State.TowerBestGate : 0));
						goal.hasGot = this.State.SevenGoalsTaken.Contains(day * 100 + (int)type);
					}
					goals.dayAchieve.Add(goal);
				}
				days.Add(goals);
			}
			return days;
		}

		/// <summary>The 7-day goals and their first day (the role's creation), at world entry.</summary>
		[AtWorldEntry]
		private void SendSevenDayGoals()
		{
			CmdSevenAchieveDataNtf ntf = new CmdSevenAchieveDataNtf();
			ntf.openTime = this.Role.roleCreateTime;
			ntf.sevenAchieve.AddRange(this.SevenDayGoals());
			this.Send((ushort)Net.ProtoDef.Activity7Days_DataNtf, ntf);
			this.sevenGoalsFloor = this.State.TowerBestMode * 1000 + this.State.TowerBestGate;
		}

		/// <summary>The role's best tower floor when the 7-day goals were last sent.</summary>
		private uint sevenGoalsFloor;

		/// <summary>The 7-day goals' progress after a map load, when the role climbed a floor since they were last sent.</summary>
		[AfterMapLoad]
		private void UpdateSevenDayGoals()
		{
			uint floor = this.State.TowerBestMode * 1000 + this.State.TowerBestGate;
			if (floor == this.sevenGoalsFloor)
			{
				return;
			}
			this.sevenGoalsFloor = floor;
			CmdSevenAchieveUpdateNtf ntf = new CmdSevenAchieveUpdateNtf();
			List<SevenDayAchieve> days = this.SevenDayGoals();
			for (int day = 0; day < days.Count; day++)
			{
				ntf.day.Add((uint)day);
				ntf.dayAchieve.Add(days[day]);
			}
			this.Send((ushort)Net.ProtoDef.Activity7Days_UpdateNtf, ntf);
		}

		/// <summary>
		/// A 7-day goal's reward taken (day from 0): once, when the goal is reached and its day has come; its items into the
		/// bag. Else refused.
		/// </summary>
		[Answers(6302)]
		private void TakeSevenDayGoal(CmdSevenAchieveGetReq req)
		{
			SevenAchieveInfo info;
			int key = ((int)req.day + 1) * 100 + (int)req.type;
			List<SevenDayAchieve> days = this.SevenDayGoals();
			if (req.day >= days.Count || req.type < 1 || req.type > 11 || !days[(int)req.day].dayAchieve[(int)req.type - 1].hasAchieved
				|| this.State.SevenGoalsTaken.Contains(key) || req.day > (World.Now() / 86400 - this.Role.roleCreateTime / 86400)
				|| !this.world.Table<SevenAchieveInfo>().TryGetValue((int)req.day + 1, out info))
			{
				this.Refuse(6302);
				return;
			}
			this.State.SevenGoalsTaken.Add(key);
			this.GiveItems(info.ClimbTowerReward);
			CmdSevenAchieveGetRes res = new CmdSevenAchieveGetRes();
			res.day = req.day;
			res.type = req.type;
			this.Send((ushort)Net.ProtoDef.Activity7Days_GetRes, res);
		}

		/// <summary>The next-day reward: the role's first day (its creation) and whether it took the reward, at world entry (the HUD's
		/// button shows it once the role is back on a town's map).</summary>
		[AtWorldEntry]
		private void SendNextDayReward()
		{
			CmdNextDayRewardDataNtf ntf = new CmdNextDayRewardDataNtf();
			ntf.openTime = this.Role.roleCreateTime;
			ntf.hasGotReward = this.State.NextDayTaken;
			this.Send((ushort)Net.ProtoDef.NextDayReward_DataNtf, ntf);
		}

		/// <summary>
		/// The next-day reward taken: once, from the day after the role's creation on, the items of ConstData 224 (itemId#count
		/// first) into the bag, and the state again. Else refused.
		/// </summary>
		[Answers((int)CmdNextDayReward.CmdNextDayReward_GetReq)]
		private void TakeNextDayReward(CmdNextDayRewardGetReq req)
		{
			ConstData reward;
			if (this.State.NextDayTaken || World.Now() / 86400 <= this.Role.roleCreateTime / 86400 || !this.world.Table<ConstData>().TryGetValue(224, out reward))
			{
				this.Refuse((int)CmdNextDayReward.CmdNextDayReward_GetReq);
				return;
			}
			string[] parts = reward.constdata.Split('#');
			this.State.NextDayTaken = true;
			this.GiveItems(parts[0] + "#" + parts[1]);
			this.SendNextDayReward();
		}

		/// <summary>The welfare's reward retrieve: the activities the role can win back (RetrieveInfo) and the times left, at world entry.</summary>
		[AtWorldEntry]
		private void SendRetrieveData()
		{
			CmdRetrieveDataNtf ntf = new CmdRetrieveDataNtf();
			foreach (RetrieveInfo info in this.world.Table<RetrieveInfo>().Values)
			{
				uint taken;
				this.State.Retrieved.TryGetValue(info.id, out taken);
				if (taken < RetrieveTimes)
				{
					RetrieveData data = new RetrieveData();
					data.infoId = info.id;
					data.leftTimes = RetrieveTimes - taken;
					data.costType = 1;
					data.expbycoin = (uint)info.expByCoin;
					data.expbycyanite = (uint)info.expByCyanite;
					ntf.retrieveData.Add(data);
				}
			}
			this.Send((ushort)Net.ProtoDef.RetrieveDataNtf, ntf);
		}

		/// <summary>How many times a day's missed activity can be won back.</summary>
		private const uint RetrieveTimes = 2;

		/// <summary>
		/// A missed activity won back once: its coin (type 1) or cyanite (type 2) price is taken and its items given; the
		/// times left come back. Without the currency or none left: the activity error, nothing taken.
		/// </summary>
		[Answers(6102)]
		private void Retrieve(CmdRetrieveRetrieveReq req)
		{
			RetrieveInfo info;
			uint taken;
			this.State.Retrieved.TryGetValue(req.infoId, out taken);
			bool coin = req.retrieveType == 1;
			if (!this.world.Table<RetrieveInfo>().TryGetValue(req.infoId, out info) || taken >= RetrieveTimes
				|| !this.ChangeMoney((int)(coin ? CurrencyType.CurrencyType_Coin : CurrencyType.CurrencyType_Cyanite), -(coin ? info.costCoin : info.costCyanite)))
			{
				this.Refuse((int)ErrorActivity.ErrorActivity_NotHasItem);
				return;
			}
			this.GiveItems(coin ? info.itemByCoin : info.itemByCyanite);
			this.State.Retrieved[req.infoId] = taken + 1;
			CmdRetrieveRetrieveRes res = new CmdRetrieveRetrieveRes();
			res.infoId = req.infoId;
			res.leftTimes = RetrieveTimes - taken - 1;
			this.Send((ushort)Net.ProtoDef.RetrieveRes, res);
		}

		/// <summary>The guide's steps the role finished (3602), at world entry: the client's guide starts once it has them.</summary>
		[AtWorldEntry]
		private void SendGuideSteps()
		{
			CmdNewGuideFinishedGuideRes res = new CmdNewGuideFinishedGuideRes();
			lock (this.State)
			{
				res.guideList.AddRange(this.State.GuideSteps);
			}
			this.Send((ushort)Charge.ProtoDef.GetGuideSaveListRes, res);
		}

		/// <summary>A guide step finished: kept for the role's next entry, and confirmed (3604).</summary>
		[Answers((int)CmdNewGuide.CmdNewGuide_FinishGuideReq)]
		private void FinishGuideStep(CmdNewGuideFinishGuideReq req)
		{
			lock (this.State)
			{
				this.State.GuideSteps.Add(req.guideId);
			}
			CmdNewGuideFinishGuideSucRes res = new CmdNewGuideFinishGuideSucRes();
			res.guideId = req.guideId;
			this.Send((ushort)Charge.ProtoDef.FinishGuideRes, res);
		}
	}
}
