// Stand-in of the game's world and game servers: the guild: the list, search, creation, joining and its approval,
// members and positions, the guild's info and its events log, from the guilds the stand-in keeps (World.Guild.cs).
using System;
using System.Collections.Generic;
using System.Text;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		private const int GuildsPerPage = 10;
		// The positions (GuildPosition): a member, the leader.
		private const int GuildMember = 100;
		private const int GuildLeader = 400;
		// The operations the client sends as CmdGuildOperateReq.optType (GuildOperateType and the literal ones).
		private const int GuildRename = 1, GuildNotice = 2, GuildLimitFlag = 3, GuildApprove = 8, GuildOpenInstance = 12, GuildBuildingLevelUp = 13, GuildPublishNotice = 17;

		private Guild MyGuild
		{
			get { return this.world.GuildByUid(this.State.GuildUid); }
		}

		private static string Text(byte[] bytes)
		{
			return bytes == null ? "" : Encoding.UTF8.GetString(bytes);
		}

		private Session GuildMemberSession(ulong roleId)
		{
			return this.world.InWorld().Find((s) => s.Role.roleId == roleId);
		}

		/// <summary>Sends the message to every member of the guild in the world.</summary>
		private void SendToGuild(Guild guild, ushort id, object message)
		{
			foreach (GuildMemberInfo member in guild.Members.ToArray())
			{
				Session session = this.GuildMemberSession(member.roleId);
				if (session != null)
				{
					session.Send(id, message);
				}
			}
		}

		private GuildMemberInfo NewMember(RoleBase role, int position)
		{
			GuildMemberInfo member = new GuildMemberInfo();
			member.roleId = role.roleId;
			member.name = role.name;
			member.level = (int)role.level;
			member.occupation = (int)role.occupation;
			member.position = position;
			member.isOnline = true;
			member.lastLoginTime = World.Now();
			return member;
		}

		/// <summary>The guild as a member's client holds it: its info, members, events and (for its leader) the roles asking to join.</summary>
		private void SendGuild(Guild guild)
		{
			guild.Info.memCount = guild.Members.Count;
			CmdGuildBaseInfoNtf info = new CmdGuildBaseInfoNtf();
			info.baseInfo = guild.Info;
			this.Send((ushort)CmdGuild.CmdGuild_BaseInfoNtf, info);
			CmdGuildMemberListNtf members = new CmdGuildMemberListNtf();
			members.memList.AddRange(guild.Members);
			this.Send((ushort)CmdGuild.CmdGuild_MemberListNtf, members);
			CmdGuildEventListNtf events = new CmdGuildEventListNtf();
			events.eventList.AddRange(guild.Events);
			this.Send((ushort)CmdGuild.CmdGuild_EventListNtf, events);
			CmdGuildRequestJoinListNtf requests = new CmdGuildRequestJoinListNtf();
			if (guild.Info.leaderId == this.Role.roleId)
			{
				requests.reqList.AddRange(guild.Requests);
			}
			this.Send((ushort)CmdGuild.CmdGuild_RequestJoinListNtf, requests);
			CmdAttrRoleGuildJobNtf job = new CmdAttrRoleGuildJobNtf();
			job.roleId = this.Role.roleId;
			job.guildJob = (uint)guild.Member(this.Role.roleId).position;
			this.Send((ushort)CmdAttr.CmdAttr_RoleGuildJobNtf, job);
			CmdGuildBuildingDataNtf buildings = new CmdGuildBuildingDataNtf();
			foreach (int type in guild.Buildings.Keys)
			{
				buildings.buildings.Add(Building(guild, type));
			}
			this.Send((ushort)Net.ProtoDef.AllenceBuildingDataNtf, buildings);
			CmdGuildContriRecNtf records = new CmdGuildContriRecNtf();
			records.contriList.AddRange(guild.Donations);
			this.Send((ushort)CmdGuild.CmdGuild_ContriRecNtf, records);
			this.SendContribution(true);
			this.SendDonationPrizes();
			CmdGuildSkillDataNtf skills = new CmdGuildSkillDataNtf();
			foreach (KeyValuePair<uint, uint> skill in this.State.GuildSkills)
			{
				skills.skills.Add(new GuildSkillEntry { skillId = skill.Key, level = skill.Value });
			}
			this.Send((ushort)CmdGuildSkill.CmdGuildSkill_DataNtf, skills);
			CmdGuildInstanceDataNtf instances = new CmdGuildInstanceDataNtf();
			instances.instance.Add(guild.Invasion);
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_DataNtf, instances);
			CmdGuildInstanceRecordNtf records2 = new CmdGuildInstanceRecordNtf();
			records2.records.Add(this.State.InvasionRecord);
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_RecordNtf, records2);
			this.Send((ushort)CmdGuildGuardHome.CmdGuildGuardHome_DefiniteTimeNtf, GuardHomeTimes(guild));
		}

		private const uint Day = 24 * 3600;

		private void SendContribution(bool first)
		{
			CmdGuildContributeDataNtf data = new CmdGuildContributeDataNtf();
			data.curContribution = this.State.GuildContribution;
			data.contrInfo.AddRange(this.State.GuildDonations.Values);
			data.first = first;
			this.Send((ushort)CmdGuild.CmdGuild_ContributeDataNtf, data);
		}

		/// <summary>The funds the role's donations added today and the day's prizes it took.</summary>
		private void SendDonationPrizes()
		{
			this.GuildNewDay();
			CmdGuildContriPrizeDataNtf prizes = new CmdGuildContriPrizeDataNtf();
			prizes.curAddMoney = this.State.GuildDonatedToday;
			prizes.lastPrizeRefreshTime = World.Now();
			prizes.lastPrizeGainTime = World.Now();
			prizes.prizeGainFlag = this.State.GuildPrizeFlags;
			this.Send((ushort)CmdGuild.CmdGuild_ContriPrizeDataNtf, prizes);
		}

		/// <summary>A new day (UTC, as the client counts) starts the day's donation score and prizes anew.</summary>
		private void GuildNewDay()
		{
			if (this.State.GuildDonatedDay != World.Now() / Day)
			{
				this.State.GuildDonatedDay = World.Now() / Day;
				this.State.GuildDonatedToday = 0;
				this.State.GuildPrizeFlags = 0;
			}
		}

		/// <summary>
		/// A donation (GuildContribution id 2 cyanite, 3 diamonds): the day's n-th one costs what GuildContriCountInfo n says;
		/// it adds to the guild's funds, prestige and bonus and to the donor's contribution, and goes into the guild's record.
		/// </summary>
		[Answers((int)CmdGuild.CmdGuild_ContributeReq)]
		private void GuildContribute(CmdGuildContributeReq req)
		{
			Guild guild = this.MyGuild;
			GuildContribution kind;
			if (guild == null || !this.world.Table<GuildContribution>().TryGetValue((int)req.conID, out kind))
			{
				return;
			}
			GuildContributionInfo done;
			if (!this.State.GuildDonations.TryGetValue(req.conID, out done) || done.lastRefreshTime / Day != World.Now() / Day)
			{
				done = new GuildContributionInfo();
				done.contrId = req.conID;
				this.State.GuildDonations[req.conID] = done;
			}
			GuildContriCountInfo price;
			if (done.curCount >= kind.dailyCount || !this.world.Table<GuildContriCountInfo>().TryGetValue((int)done.curCount + 1, out price)
				|| !this.ChangeMoney(req.conID == 3 ? 1 : 2, -(req.conID == 3 ? price.conDimond : price.conCyanite)))
			{
				return;
			}
			done.curCount++;
			done.lastRefreshTime = World.Now();
			this.State.GuildContribution += (uint)kind.gainContribution;
			GuildMemberInfo member = guild.Member(this.Role.roleId);
			member.curContribution += kind.gainContribution;
			member.totalContribution += kind.gainContribution;
			guild.Info.money += kind.addMoney;
			guild.Info.prestige += kind.addPrestige;
			guild.Info.bonus += kind.addBonus;
			this.State.GuildBonus += kind.addBonus;
			GuildContriRecInfo record = new GuildContriRecInfo();
			record.contriTime = World.Now();
			record.roleName = this.Role.name;
			record.contrId = req.conID;
			record.addMoney = (uint)kind.addMoney;
			record.contrNum = 1;
			guild.Donations.Insert(0, record);
			this.GuildNewDay();
			this.State.GuildDonatedToday += (uint)kind.addMoney;
			this.SendContribution(false);
			this.SendDonationPrizes();
			CmdGuildContriRecAddNtf add = new CmdGuildContriRecAddNtf();
			add.contri = record;
			this.SendToGuild(guild, (ushort)CmdGuild.CmdGuild_ContriRecAddNtf, add);
			this.GuildChanged(guild, null);
			this.GuildWelfare();
			CmdGuildContributeSucRes res = new CmdGuildContributeSucRes();
			res.conID = req.conID;
			res.count = 1;
			this.Send((ushort)CmdGuild.CmdGuild_ContributeSucRes, res);
		}

		/// <summary>
		/// A guild skill's next level (GuildSkillLevelInfo of the skill and level), learned for its contribution and coin.
		/// </summary>
		[Answers((int)CmdGuildSkill.CmdGuildSkill_LevelUpReq)]
		private void GuildSkillLevelUp(CmdGuildSkillLevelUpReq req)
		{
			uint level;
			this.State.GuildSkills.TryGetValue(req.skillId, out level);
			GuildSkillLevelInfo next = null;
			foreach (GuildSkillLevelInfo row in this.world.Table<GuildSkillLevelInfo>().Values)
			{
				if (row.subSkillID == req.skillId && row.lv == level + 1)
				{
					next = row;
				}
			}
			if (this.MyGuild == null || next == null || this.State.GuildContribution < next.contri || !this.ChangeMoney(3, -next.coinNum))
			{
				return;
			}
			this.State.GuildContribution -= (uint)next.contri;
			this.State.GuildSkills[req.skillId] = level + 1;
			this.SendContribution(false);
			CmdGuildSkillUpdateNtf update = new CmdGuildSkillUpdateNtf();
			update.skill = new GuildSkillEntry { skillId = req.skillId, level = level + 1 };
			this.Send((ushort)CmdGuildSkill.CmdGuildSkill_UpdateNtf, update);
			CmdGuildSkillLevelUpRes res = new CmdGuildSkillLevelUpRes();
			res.skillId = req.skillId;
			res.spendContri = (uint)next.contri;
			this.Send((ushort)CmdGuildSkill.CmdGuildSkill_LevelUpRes, res);
		}

		/// <summary>What the role bought of the guild mall's goods (ShopItenInfo id and count), asked at each guild info opening.</summary>
		[Answers(1510)]
		private void GuildMallRecord(CmdShopGuildRecordReq req)
		{
			CmdShopGuildRecordRes res = new CmdShopGuildRecordRes();
			foreach (KeyValuePair<int, int> bought in this.State.GuildMallBought)
			{
				res.item.Add(new GuildShopItem { id = bought.Key, count = bought.Value });
			}
			this.Send(1511, res);
		}

		/// <summary>Goods of the guild mall (ShopItenInfo id) bought for guild contribution (priceMin each), up to its numlim.</summary>
		[Answers(1512)]
		private void GuildMallBuy(CmdShopGuildBuyReq req)
		{
			ShopItenInfo goods;
			int bought;
			this.State.GuildMallBought.TryGetValue(req.itemId, out bought);
			if (this.MyGuild == null || req.count <= 0 || !this.world.Table<ShopItenInfo>().TryGetValue(req.itemId, out goods) || bought + req.count > goods.numlim
				|| this.State.GuildContribution < goods.priceMin * req.count || !this.GiveItem(goods.itemID, (uint)req.count, false))
			{
				return;
			}
			this.State.GuildMallBought[req.itemId] = bought + req.count;
			this.State.GuildContribution -= (uint)(goods.priceMin * req.count);
			this.SendContribution(false);
			CmdShopGuildBuyRes res = new CmdShopGuildBuyRes();
			res.itemId = req.itemId;
			res.count = req.count;
			this.Send(1513, res);
		}

		/// <summary>
		/// A make of a guild workshop (GuildEquipMakingInfo id) once its workshop's level opens it, for its coin and guild
		/// contribution: each make adds one to the make's blessing and gives its first item; a full blessing gives its last one
		/// and starts anew.
		/// </summary>
		[Answers((int)CmdGuildBuilding.CmdGuildBuilding_EquipMakeReq)]
		private void GuildEquipMake(CmdGuildBuildingEquipMakeReq req)
		{
			GuildEquipMakingInfo make;
			if (this.MyGuild == null || !this.world.Table<GuildEquipMakingInfo>().TryGetValue(req.id, out make) || this.GuildBuildingLevel(this.MyGuild, make.buildingId) < make.openBuildingLevel
				|| this.Role.level < make.canbuildLv || this.State.GuildContribution < make.consumContri || this.Money(3) < (ulong)make.consumMoney)
			{
				return;
			}
			int bless;
			this.State.GuildMakeBless.TryGetValue(req.id, out bless);
			int slot = bless + 1 >= make.maxbless ? 3 : 0;
			if (!this.GiveItem(make.itemid[slot], 1, make.cansell[slot] == 1))
			{
				return;
			}
			this.State.GuildMakeBless[req.id] = slot == 3 ? 0 : bless + 1;
			this.ChangeMoney(3, -make.consumMoney);
			this.State.GuildContribution -= (uint)make.consumContri;
			this.SendContribution(false);
			CmdGuildBuildingEquipMakeRes res = new CmdGuildBuildingEquipMakeRes();
			res.infoId = req.id;
			res.blessValue = this.State.GuildMakeBless[req.id];
			this.Send((ushort)CmdGuildBuilding.CmdGuildBuilding_EquipMakeRes, res);
		}

		/// <summary>The blessing of each make of the workshops.</summary>
		[Answers((int)CmdGuildBuilding.CmdGuildBuilding_EquipMakeDataReq)]
		private void GuildEquipMakeData()
		{
			CmdGuildBuildingEquipMakeDataNtf data = new CmdGuildBuildingEquipMakeDataNtf();
			foreach (KeyValuePair<int, int> bless in this.State.GuildMakeBless)
			{
				data.blessList.Add(new GuildEquipMakeBless { infoId = bless.Key, blessValue = bless.Value });
			}
			this.Send((ushort)Net.ProtoDef.AllenceBuildingEquipMakeDataNtf, data);
		}

		/// <summary>The guild caravan accepted, once a day: every goods row of GuildCaravanTagInfo to deliver.</summary>
		[Answers((int)CmdGuildCaravan.CmdGuildCaravan_AcceptReq)]
		private void GuildCaravanAccept(CmdGuildCaravanAcceptReq req)
		{
			if (this.MyGuild == null || this.State.Caravan.Count > 0 || this.State.CaravanArrived / Day == World.Now() / Day)
			{
				return;
			}
			this.State.CaravanSeekHelps = 0;
			foreach (GuildCaravanTagInfo goods in this.world.Table<GuildCaravanTagInfo>().Values)
			{
				this.State.Caravan.Add(new GuildCaravanTarget { tagId = goods.tagId, totalProgress = goods.progress });
			}
			CmdGuildCaravanAcceptRes res = new CmdGuildCaravanAcceptRes();
			res.acceptFlag = true;
			res.lastAcceptTime = World.Now();
			res.helpCount = (uint)this.CaravanHelpsToday();
			res.targets.AddRange(this.State.Caravan);
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_AcceptRes, res);
		}

		/// <summary>A caravan's goods delivered from the bag: their contribution (CaravanGoodsContribution).</summary>
		[Answers((int)CmdGuildCaravan.CmdGuildCaravan_CommitReq)]
		private void GuildCaravanCommit(CmdGuildCaravanCommitReq req)
		{
			GuildCaravanTarget target = this.State.Caravan.Find((t) => t.tagId == req.tagId && !t.isCommit);
			GuildCaravanTagInfo goods;
			if (target == null || !this.world.Table<GuildCaravanTagInfo>().TryGetValue(req.tagId, out goods) || !this.TakeItem(goods.param1, (uint)goods.progress))
			{
				return;
			}
			target.curProgress = target.totalProgress;
			target.isCommit = true;
			int given = this.CaravanGoodsContribution(goods);
			this.GainCaravanContribution(given);
			CmdGuildCaravanTargetNtf ntf = new CmdGuildCaravanTargetNtf();
			ntf.target = target;
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_TargetNtf, ntf);
			CmdGuildCaravanCommitRes res = new CmdGuildCaravanCommitRes();
			res.bonus = given;
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_CommitRes, res);
		}

		/// <summary>The guild asked to help with a caravan's goods, three times at most: the goods marked as asked for.</summary>
		[Answers((int)CmdGuildCaravan.CmdGuildCaravan_SeekHelpReq)]
		private void GuildCaravanSeekHelp(CmdGuildCaravanSeekHelpReq req)
		{
			GuildCaravanTarget target = this.State.Caravan.Find((t) => t.tagId == req.tagId && !t.isCommit && !t.seekHelpFlag);
			if (target == null || this.State.CaravanSeekHelps >= 3)
			{
				return;
			}
			target.seekHelpFlag = true;
			this.State.CaravanSeekHelps++;
			this.CaravanHelpAsked(this.MyGuild, this.Role.roleId, true);
			this.CaravanHelpNotice(this.MyGuild, this.Role, req.tagId);
			CmdGuildCaravanTargetNtf ntf = new CmdGuildCaravanTargetNtf();
			ntf.target = target;
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_TargetNtf, ntf);
			CmdGuildCaravanSeekHelpRes res = new CmdGuildCaravanSeekHelpRes();
			res.seekHelpCount = this.State.CaravanSeekHelps;
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_SeekHelpRes, res);
		}

		/// <summary>The caravan sent off: it arrives with the contribution its page promised (CaravanArrivalContribution).</summary>
		[Answers((int)CmdGuildCaravan.CmdGuildCaravan_FinishReq)]
		private void GuildCaravanFinish(CmdGuildCaravanFinishReq req)
		{
			if (this.State.Caravan.Count == 0)
			{
				return;
			}
			int bonus = this.CaravanArrivalContribution(this.State.Caravan.Count);
			this.State.Caravan.Clear();
			this.State.CaravanArrived = World.Now();
			this.GainCaravanContribution(bonus);
			CmdGuildCaravanFinishRes res = new CmdGuildCaravanFinishRes();
			res.finishFlag = true;
			res.lastFinishTime = World.Now();
			res.bonus = bonus;
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_FinishRes, res);
		}

		/// <summary>A prize of the day's donations (GuildMoneyStoreInfo.dailyDonate "score$item#count$...|..."), once its score is reached.</summary>
		[Answers((int)CmdGuild.CmdGuild_ContriPrizeGainReq)]
		private void GuildContriPrizeGain(CmdGuildContriPrizeGainReq req)
		{
			GuildMoneyStoreInfo store;
			if (this.MyGuild == null || !this.world.Table<GuildMoneyStoreInfo>().TryGetValue(this.GuildBuildingLevel(this.MyGuild, 2), out store))
			{
				return;
			}
			string[] prizes = store.dailyDonate.Split('|');
			if (req.index >= prizes.Length || (this.State.GuildPrizeFlags & (1u << (int)req.index)) != 0)
			{
				return;
			}
			string[] parts = prizes[req.index].Split('$');
			if (this.State.GuildDonatedToday < uint.Parse(parts[0]))
			{
				return;
			}
			for (int i = 1; i < parts.Length; i++)
			{
				string[] item = parts[i].Split('#');
				this.GiveItem(int.Parse(item[0]), uint.Parse(item[1]));
			}
			this.State.GuildPrizeFlags |= 1u << (int)req.index;
			this.SendDonationPrizes();
			CmdGuildContriPrizeGainRes res = new CmdGuildContriPrizeGainRes();
			res.index = req.index;
			this.Send((ushort)CmdGuild.CmdGuild_ContriPrizeGainRes, res);
		}

		/// <summary>The guild's welfare for the role: the bonus its donations earned, the offline-exp times it took today.</summary>
		[Answers((int)CmdGuildWelfare.CmdGuildWelfare_DataReq)]
		private void GuildWelfare()
		{
			CmdGuildWelfareDataRes res = new CmdGuildWelfareDataRes();
			res.myBonus = this.State.GuildBonus;
			res.remainBonus = this.MyGuild == null ? 0 : this.MyGuild.Info.bonus;
			res.nextGiftRefreshTime = (World.Now() / Day + 1) * Day;
			res.offExpGainCount = this.GuildOffExpToday();
			res.lastOffExpTimeGainTime = this.State.GuildOffExpTime;
			this.Send((ushort)CmdGuildWelfare.CmdGuildWelfare_DataRes, res);
		}

		/// <summary>The offline-exp times the role took today (UTC, as the client counts).</summary>
		private uint GuildOffExpToday()
		{
			return this.State.GuildOffExpTime / Day == World.Now() / Day ? this.State.GuildOffExpTaken : 0;
		}

		/// <summary>The role's bonus, paid in coin.</summary>
		[Answers((int)CmdGuildWelfare.CmdGuildWelfare_GetBonusReq)]
		private void GuildWelfareBonus()
		{
			if (this.MyGuild == null || this.State.GuildBonus <= 0)
			{
				return;
			}
			this.ChangeMoney(3, this.State.GuildBonus);
			this.MyGuild.Info.bonus = Math.Max(0, this.MyGuild.Info.bonus - this.State.GuildBonus);
			this.State.GuildBonus = 0;
			CmdGuildWelfareGetBonusRes res = new CmdGuildWelfareGetBonusRes();
			res.bonus = 0;
			this.Send((ushort)CmdGuildWelfare.CmdGuildWelfare_GetBonusRes, res);
			this.GuildChanged(this.MyGuild, null);
		}

		/// <summary>A time of the guild's offline exp, counted, up to the day's times (constant 334).</summary>
		[Answers((int)CmdGuildWelfare.CmdGuildWelfare_GetOffExpTimReq)]
		private void GuildWelfareOffExp()
		{
			ConstData times;
			if (this.MyGuild == null || !this.world.Table<ConstData>().TryGetValue(334, out times) || this.GuildOffExpToday() >= uint.Parse(times.constdata))
			{
				return;
			}
			this.State.GuildOffExpTaken = this.GuildOffExpToday() + 1;
			this.State.GuildOffExpTime = World.Now();
			CmdGuildWelfareGetOffExpTimRes res = new CmdGuildWelfareGetOffExpTimRes();
			res.offExpGainCount = this.State.GuildOffExpTaken;
			res.lastOffExpTimeGainTime = this.State.GuildOffExpTime;
			this.Send((ushort)CmdGuildWelfare.CmdGuildWelfare_GetOffExpTimRes, res);
		}

		/// <summary>The guild's guard-home task, with the role's own kills in its run.</summary>
		[Answers((int)CmdGuildGuardHome.CmdGuildGuardHome_DataReq)]
		private void GuildGuardHome()
		{
			Guild guild = this.MyGuild;
			CmdGuildGuardHomeDataRes res = new CmdGuildGuardHomeDataRes();
			res.data = guild == null ? new GuildGuardHomeData() : ProtoBuf.Serializer.DeepClone(this.GuardHomeNewDay(guild));
			res.data.joinTimes = guild != null && this.State.GuardHomeRun == guild.GuardHome.lastStartTime ? this.State.GuardHomeJoins : 0;
			this.Send((ushort)CmdGuildGuardHome.CmdGuildGuardHome_DataRes, res);
		}

		/// <summary>The guard home opened by its leader or a deputy: the task starts now, from its first star.</summary>
		[Answers((int)CmdGuildGuardHome.CmdGuildGuardHome_StartReq)]
		private void GuildGuardHomeStart()
		{
			Guild guild = this.MyGuild;
			if (guild == null)
			{
				return;
			}
			guild.GuardHome.lastStartTime = World.Now();
			guild.GuardHome.curStar = 1;
			guild.GuardHome.curProcess = 0;
			CmdGuildGuardHomeStartRes res = new CmdGuildGuardHomeStartRes();
			res.data = guild.GuardHome;
			this.SendToGuild(guild, (ushort)CmdGuildGuardHome.CmdGuildGuardHome_StartRes, res);
		}

		/// <summary>
		/// A new target for the guard home, one more star, paid from the guild's funds (constant 156), at most constant 155 times
		/// a day.
		/// </summary>
		[Answers((int)CmdGuildGuardHome.CmdGuildGuardHome_RefreshReq)]
		private void GuildGuardHomeRefresh()
		{
			Guild guild = this.MyGuild;
			if (guild == null)
			{
				return;
			}
			int cost = int.Parse(this.world.Table<ConstData>()[156].constdata);
			if (this.GuardHomeNewDay(guild).refreshTimes >= int.Parse(this.world.Table<ConstData>()[155].constdata) || guild.Info.money < cost)
			{
				return;
			}
			guild.Info.money -= cost;
			this.GuildChanged(guild, null);
			guild.GuardHome.refreshTimes++;
			guild.GuardHome.totalStar = Math.Min(5, guild.GuardHome.totalStar + 1);
			CmdGuildGuardHomeRefreshRes res = new CmdGuildGuardHomeRefreshRes();
			res.data = guild.GuardHome;
			this.SendToGuild(guild, (ushort)CmdGuildGuardHome.CmdGuildGuardHome_RefreshRes, res);
		}

		/// <summary>The guild's guard home, its refreshes counted from 0 again on a new day.</summary>
		private GuildGuardHomeData GuardHomeNewDay(Guild guild)
		{
			if (guild.GuardHomeDay != World.Now() / Day)
			{
				guild.GuardHomeDay = World.Now() / Day;
				guild.GuardHome.refreshTimes = 0;
			}
			return guild.GuardHome;
		}

		/// <summary>The guard home's start time today and the next day's.</summary>
		private static CmdGuildGuardHomeDefiniteTimeNtf GuardHomeTimes(Guild guild)
		{
			CmdGuildGuardHomeDefiniteTimeNtf times = new CmdGuildGuardHomeDefiniteTimeNtf();
			times.definiteTime = guild.GuardHomeTime;
			times.curDefiniteTime = World.Now() / Day > guild.GuardHomeTimeDay ? guild.GuardHomeTime : guild.GuardHomeTimeBefore;
			return times;
		}

		/// <summary>The time the guard home starts from the next day on, set by its leader or a deputy: to every member.</summary>
		[Answers((int)CmdGuildGuardHome.CmdGuildGuardHome_SetDefiniteTimeReq)]
		private void GuildGuardHomeSetTime(CmdGuildGuardHomeSetDefiniteTimeReq req)
		{
			Guild guild = this.MyGuild;
			if (guild == null)
			{
				return;
			}
			guild.GuardHomeTimeBefore = GuardHomeTimes(guild).curDefiniteTime;
			guild.GuardHomeTime = req.definiteTime;
			guild.GuardHomeTimeDay = World.Now() / Day;
			this.SendToGuild(guild, (ushort)CmdGuildGuardHome.CmdGuildGuardHome_DefiniteTimeNtf, GuardHomeTimes(guild));
		}

		/// <summary>
		/// A monster the role killed: while its guild's guard home runs, a kill of its target (GuildGuardHomeInfo type 1: the
		/// monster, on its map) is one of the star's kills (totalProcess a star, then the next star) and one of the role's.
		/// </summary>
		public void GuardHomeKill(MapMonster monster)
		{
			Guild guild = this.MyGuild;
			GuildGuardHomeInfo info;
			if (guild == null || !this.world.Table<GuildGuardHomeInfo>().TryGetValue(guild.GuardHome.targetId, out info) || info.targetType != 1
				|| monster.confId != info.targetParam[0] || this.State.MapId != info.targetParam[1] || World.Now() >= guild.GuardHome.lastStartTime + info.time
				|| guild.GuardHome.curProcess >= guild.GuardHome.totalProcess)
			{
				return;
			}
			if (++guild.GuardHome.curProcess == guild.GuardHome.totalProcess && guild.GuardHome.curStar < guild.GuardHome.totalStar)
			{
				guild.GuardHome.curStar++;
				guild.GuardHome.curProcess = 0;
			}
			this.State.GuardHomeJoins = this.State.GuardHomeRun == guild.GuardHome.lastStartTime ? this.State.GuardHomeJoins + 1 : 1;
			this.State.GuardHomeRun = guild.GuardHome.lastStartTime;
		}

		/// <summary>
		/// The dragon crusade: its bosses (GuildBossInfo rows of the activity), at full health, open while the stand-in's
		/// line "guildboss" has opened it, and the boss the leader named the guild's target.
		/// </summary>
		[Answers((int)CmdGuildBoss.CmdGuildBoss_DataReq)]
		private void GuildBossData(CmdGuildBossDataReq req)
		{
			CmdGuildBossDataRes res = new CmdGuildBossDataRes();
			res.actId = req.actId;
			res.opened = this.world.GuildBossOpenSince != 0;
			res.lastOpenTime = this.world.GuildBossOpenSince;
			res.targetInfoId = this.MyGuild == null ? 0 : this.MyGuild.BossTarget;
			foreach (GuildBossInfo info in this.world.Table<GuildBossInfo>().Values)
			{
				if (info.actId == req.actId)
				{
					GuildBossData boss = new GuildBossData();
					boss.infoId = info.monId;
					boss.monsterId = info.bossId;
					boss.maxHp = 100000;
					boss.curHp = boss.maxHp;
					res.bossList.Add(boss);
				}
			}
			this.Send((ushort)CmdGuildBoss.CmdGuildBoss_DataRes, res);
		}

		[Answers((int)CmdGuildBoss.CmdGuildBoss_SetTargetBossReq)]
		private void GuildBossTarget(CmdGuildBossSetTargetBossReq req)
		{
			if (this.MyGuild == null || this.MyGuild.Info.leaderId != this.Role.roleId)
			{
				return;
			}
			this.MyGuild.BossTarget = req.targetInfoId;
			CmdGuildBossSetTargetBossRes res = new CmdGuildBossSetTargetBossRes();
			res.actId = req.actId;
			res.targetInfoId = req.targetInfoId;
			this.SendToGuild(this.MyGuild, (ushort)CmdGuildBoss.CmdGuildBoss_SetTargetBossRes, res);
		}

		/// <summary>The level of the guild's building (GuildBuildingType).</summary>
		private int GuildBuildingLevel(Guild guild, int building)
		{
			int level;
			return guild.Buildings.TryGetValue(building, out level) ? level : 1;
		}

		private static GuildBuilding Building(Guild guild, int type)
		{
			GuildBuilding building = new GuildBuilding();
			building.type = type;
			building.level = guild.Buildings[type];
			return building;
		}

		/// <summary>
		/// A building's next level (operation 13), paid from the guild's funds as GuildBuildingInfo says, when the guild's
		/// level allows it; the main hall's level is the guild's.
		/// </summary>
		private void GuildBuildingUp(Guild guild, int type)
		{
			GuildBuildingInfo info;
			if (!guild.Buildings.ContainsKey(type) || !this.world.Table<GuildBuildingInfo>().TryGetValue(type, out info) || guild.Buildings[type] >= info.maxLevel)
			{
				return;
			}
			int level = guild.Buildings[type];
			int cost = int.Parse(info.growUpNeedMoney.Split('#')[level - 1]);
			if (guild.Info.money < cost || guild.Info.level < int.Parse(info.growUpNeedLevel.Split('#')[level - 1]))
			{
				return;
			}
			guild.Info.money -= cost;
			guild.Buildings[type] = level + 1;
			if (type == 1)
			{
				guild.Info.level = level + 1;
			}
			this.GuildChanged(guild, null);
			CmdGuildBuildingDataUpdateNtf update = new CmdGuildBuildingDataUpdateNtf();
			update.build = Building(guild, type);
			this.SendToGuild(guild, (ushort)Net.ProtoDef.AllenceBuildingDataUpdateNtf, update);
		}

		/// <summary>The guild's info again to each member in the world, and the new event of its log.</summary>
		private void GuildChanged(Guild guild, GuildEventInfo added)
		{
			guild.Info.memCount = guild.Members.Count;
			CmdGuildBaseInfoNtf info = new CmdGuildBaseInfoNtf();
			info.baseInfo = guild.Info;
			this.SendToGuild(guild, (ushort)CmdGuild.CmdGuild_BaseInfoNtf, info);
			if (added != null)
			{
				CmdGuildEventAddNtf add = new CmdGuildEventAddNtf();
				add.eventInfo = added;
				this.SendToGuild(guild, (ushort)CmdGuild.CmdGuild_EventAddNtf, add);
			}
		}

		[AtWorldEntry]
		private void GuildAtWorldEntry()
		{
			Guild guild = this.MyGuild;
			if (guild != null)
			{
				this.SendGuild(guild);
			}
		}

		[Answers((int)CmdGuild.CmdGuild_ListReq)]
		private void GuildList(CmdGuildListReq req)
		{
			List<Guild> all = this.world.Guilds();
			CmdGuildListRes res = new CmdGuildListRes();
			res.maxPage = Math.Max(1, (all.Count + GuildsPerPage - 1) / GuildsPerPage);
			res.page = Math.Min(Math.Max(1, req.page), res.maxPage);
			foreach (Guild guild in all.GetRange((res.page - 1) * GuildsPerPage, Math.Min(GuildsPerPage, all.Count - (res.page - 1) * GuildsPerPage)))
			{
				res.guildList.Add(guild.Summary());
			}
			this.Send((ushort)CmdGuild.CmdGuild_ListRes, res);
		}

		/// <summary>The guilds whose name holds the text, or whose id it is.</summary>
		[Answers((int)CmdGuild.CmdGuild_FindReq)]
		private void GuildFind(CmdGuildFindReq req)
		{
			string text = Text(req.name);
			CmdGuildFindRes res = new CmdGuildFindRes();
			foreach (Guild guild in this.world.Guilds())
			{
				if (Text(guild.Info.name).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 || guild.Info.id.ToString() == text)
				{
					res.foundList.Add(guild.Summary());
				}
			}
			this.Send((ushort)CmdGuild.CmdGuild_FindRes, res);
		}

		/// <summary>A new guild led by the role, with the name and declaration the client checked.</summary>
		[Answers((int)CmdGuild.CmdGuild_CreateReq)]
		private void GuildCreate(CmdGuildCreateReq req)
		{
			if (this.MyGuild != null)
			{
				return;
			}
			Guild guild = this.world.CreateGuild(this.Role, req.name, req.declaration);
			guild.Members.Add(this.NewMember(this.Role, GuildLeader));
			guild.AddEvent(1, this.Role.name, Text(req.name));
			this.State.GuildUid = guild.Info.uid;
			this.SendGuild(guild);
			this.Send((ushort)CmdGuild.CmdGuild_CreateSucRes, new CmdGuildCreateSucRes());
			this.ShowGuildToOthers();
		}

		/// <summary>
		/// A request to join: a guild open to all (limit type 0) takes the role at once; else the request waits for the leader's
		/// answer, and the leader, when in the world, sees it.
		/// </summary>
		[Answers((int)CmdGuild.CmdGuild_RequestJoinReq)]
		private void GuildRequestJoin(CmdGuildRequestJoinReq req)
		{
			Guild guild = this.world.GuildByUid(req.guildUid);
			if (guild == null || this.MyGuild != null)
			{
				return;
			}
			if (guild.Info.limitType == 0)
			{
				this.JoinGuild(guild, this.Role);
				return;
			}
			if (!guild.Requests.Exists((r) => r.id == this.Role.roleId))
			{
				GuildRequestJoinInfo request = new GuildRequestJoinInfo();
				request.id = this.Role.roleId;
				request.name = this.Role.name;
				request.level = (int)this.Role.level;
				request.occupation = (int)this.Role.occupation;
				guild.Requests.Add(request);
				Session leader = this.GuildMemberSession(guild.Info.leaderId);
				if (leader != null)
				{
					CmdGuildRequestJoinAddNtf add = new CmdGuildRequestJoinAddNtf();
					add.reqInfo = request;
					leader.Send((ushort)CmdGuild.CmdGuild_RequestJoinListAddNtf, add);
				}
			}
			CmdGuildMyRequestjoinGuildAddNtf mine = new CmdGuildMyRequestjoinGuildAddNtf();
			mine.guildInfo = guild.Summary();
			this.Send((ushort)CmdGuild.CmdGuild_MyRequestjoinGuildAddNtf, mine);
			CmdGuildRequestJoinRes res = new CmdGuildRequestJoinRes();
			res.guildUid = guild.Info.uid;
			res.res = 0;
			res.limitType = guild.Info.limitType;
			res.limitLevel = guild.Info.limitLevel;
			this.Send((ushort)CmdGuild.CmdGuild_RequestJoinRes, res);
		}

		[Answers((int)CmdGuild.CmdGuild_CancelRequestJoinReq)]
		private void GuildCancelRequestJoin(CmdGuildCancelRequestJoinReq req)
		{
			Guild guild = this.world.GuildByUid(req.guildUid);
			if (guild == null)
			{
				return;
			}
			guild.Requests.RemoveAll((r) => r.id == this.Role.roleId);
			this.GuildRequestGone(guild, this.Role.roleId);
			CmdGuildMyRequestjoinGuildDelNtf del = new CmdGuildMyRequestjoinGuildDelNtf();
			del.guildUid = guild.Info.uid;
			this.Send((ushort)CmdGuild.CmdGuild_MyRequestjoinGuildDelNtf, del);
		}

		private void GuildRequestGone(Guild guild, ulong roleId)
		{
			Session leader = this.GuildMemberSession(guild.Info.leaderId);
			if (leader != null)
			{
				CmdGuildRequestJoinDelNtf del = new CmdGuildRequestJoinDelNtf();
				del.reqRoleId = roleId;
				leader.Send((ushort)CmdGuild.CmdGuild_RequestJoinListDelNtf, del);
			}
		}

		/// <summary>The role joins the guild: its client gets the guild, the members in the world the new member.</summary>
		private void JoinGuild(Guild guild, RoleBase role)
		{
			GuildMemberInfo member = this.NewMember(role, GuildMember);
			Session joined = this.GuildMemberSession(role.roleId);
			member.isOnline = joined != null;
			CmdGuildMemberAddNtf add = new CmdGuildMemberAddNtf();
			add.memInfo = member;
			this.SendToGuild(guild, (ushort)CmdGuild.CmdGuild_MemberAddNtf, add);
			guild.Members.Add(member);
			this.world.StateOf(role).GuildUid = guild.Info.uid;
			foreach (Guild other in this.world.Guilds())
			{
				other.Requests.RemoveAll((r) => r.id == role.roleId);
			}
			this.GuildChanged(guild, guild.AddEvent(3, role.name, ""));
			if (joined != null)
			{
				joined.SendGuild(guild);
				CmdGuildJoinGuildNtf ntf = new CmdGuildJoinGuildNtf();
				ntf.guildUid = guild.Info.uid;
				joined.Send((ushort)CmdGuild.CmdGuild_JoinGuildNtf, ntf);
				joined.ShowGuildToOthers();
			}
		}

		/// <summary>The leader's answer to a request to join (the request's ack, or the apply list's operation 8).</summary>
		[Answers((int)CmdGuild.CmdGuild_RequestJoinAckReq)]
		private void GuildRequestJoinAck(CmdGuildRequestJoinAckReq req)
		{
			this.AnswerRequest(req.tagRoleId, req.isAccept);
		}

		private void AnswerRequest(ulong roleId, bool accept)
		{
			Guild guild = this.MyGuild;
			GuildRequestJoinInfo request = guild == null ? null : guild.Requests.Find((r) => r.id == roleId);
			if (request == null || guild.Info.leaderId != this.Role.roleId)
			{
				return;
			}
			guild.Requests.Remove(request);
			this.GuildRequestGone(guild, roleId);
			RoleBase role = this.world.AllRoles().Find((r) => r.roleId == roleId);
			Session asking = this.GuildMemberSession(roleId);
			if (accept && role != null && this.world.StateOf(role).GuildUid == 0)
			{
				this.JoinGuild(guild, role);
			}
			else if (asking != null)
			{
				CmdGuildRequestJoinRefuseNtf refuse = new CmdGuildRequestJoinRefuseNtf();
				refuse.guildname = guild.Info.name;
				asking.Send((ushort)CmdGuild.CmdGuild_RequestJoinRefuseNtf, refuse);
				CmdGuildMyRequestjoinGuildDelNtf del = new CmdGuildMyRequestjoinGuildDelNtf();
				del.guildUid = guild.Info.uid;
				asking.Send((ushort)CmdGuild.CmdGuild_MyRequestjoinGuildDelNtf, del);
			}
		}

		/// <summary>
		/// The guild's operations: a new name or notice, the join condition, an answer to a request, a member's new position or
		/// removal, leaving (the leader's leaving ends the guild), handing over the lead.
		/// </summary>
		[Answers((int)CmdGuild.CmdGuild_OperateReq)]
		private void GuildOperate(CmdGuildOperateReq req)
		{
			Guild guild = this.MyGuild;
			if (guild == null)
			{
				return;
			}
			bool leader = guild.Info.leaderId == this.Role.roleId;
			switch (req.optType)
			{
				case GuildRename:
					guild.Info.name = req.strVal;
					this.GuildChanged(guild, null);
					break;
				case GuildNotice:
				case GuildPublishNotice:
					guild.Info.context = req.strVal;
					this.GuildChanged(guild, null);
					break;
				case GuildLimitFlag:
					guild.Info.limitType = req.intVal == 0 ? 0 : 2;
					this.GuildChanged(guild, null);
					break;
				case (int)GuildOperateType.GuildOperateType_doConditionLimit:
					guild.Info.limitLevel = (int)req.intVal;
					this.GuildChanged(guild, null);
					break;
				case GuildApprove:
					this.AnswerRequest(req.targetId, req.intVal == 1);
					break;
				case GuildOpenInstance:
					this.OpenInvasion(guild, (int)req.intVal);
					break;
				case GuildBuildingLevelUp:
					this.GuildBuildingUp(guild, (int)req.intVal);
					break;
				case (int)GuildOperateType.GuildOperateType_adjust:
					GuildMemberInfo target = guild.Member(req.targetId);
					if (leader && target != null)
					{
						this.SetPosition(guild, target, (int)req.intVal);
						this.GuildChanged(guild, guild.AddEvent(4, target.name, this.PositionName((int)req.intVal)));
					}
					break;
				case (int)GuildOperateType.GuildOperateType_giveUpMaster:
					GuildMemberInfo next = guild.Members.Find((m) => m.roleId != this.Role.roleId);
					if (leader && next != null)
					{
						this.SetPosition(guild, guild.Member(this.Role.roleId), GuildMember);
						this.SetPosition(guild, next, GuildLeader);
						guild.Info.leaderId = next.roleId;
						guild.Info.leaderName = next.name;
						this.GuildChanged(guild, null);
					}
					break;
				case (int)GuildOperateType.GuildOperateType_kickOut:
					if (leader && req.targetId != this.Role.roleId && guild.Member(req.targetId) != null)
					{
						this.LeaveGuild(guild, req.targetId);
					}
					break;
				case (int)GuildOperateType.GuildOperateType_leaveOrDismiss:
					if (leader)
					{
						foreach (GuildMemberInfo member in guild.Members.ToArray())
						{
							this.LeaveGuild(guild, member.roleId);
						}
						this.world.RemoveGuild(guild);
					}
					else
					{
						this.LeaveGuild(guild, this.Role.roleId);
					}
					break;
			}
		}

		/// <summary>The position's name, as the client's tables give it.</summary>
		private string PositionName(int position)
		{
			GuildPowerInfo power;
			LanguageInfo text;
			return this.world.Table<GuildPowerInfo>().TryGetValue(position, out power) && this.world.Table<LanguageInfo>().TryGetValue(power.positionID, out text) ? text.cn : position.ToString();
		}

		private void SetPosition(Guild guild, GuildMemberInfo member, int position)
		{
			member.position = position;
			CmdGuildMemberUpdateNtf update = new CmdGuildMemberUpdateNtf();
			update.memId = member.roleId;
			update.attrId = 3;
			update.intVal = (ulong)position;
			this.SendToGuild(guild, (ushort)CmdGuild.CmdGuild_MemberUpdateNtf, update);
			Session session = this.GuildMemberSession(member.roleId);
			if (session != null)
			{
				CmdAttrRoleGuildJobNtf job = new CmdAttrRoleGuildJobNtf();
				job.roleId = member.roleId;
				job.guildJob = (uint)position;
				session.Send((ushort)CmdAttr.CmdAttr_RoleGuildJobNtf, job);
				session.ShowGuildToOthers();
			}
		}

		/// <summary>The member leaves: its client is told, the others lose it from their list.</summary>
		private void LeaveGuild(Guild guild, ulong roleId)
		{
			GuildMemberInfo member = guild.Member(roleId);
			guild.Members.Remove(member);
			RoleBase role = this.world.AllRoles().Find((r) => r.roleId == roleId);
			if (role != null)
			{
				this.world.StateOf(role).GuildUid = 0;
			}
			Session session = this.GuildMemberSession(roleId);
			if (session != null)
			{
				CmdGuildLeaveGuildNtf left = new CmdGuildLeaveGuildNtf();
				left.guildUid = guild.Info.uid;
				session.Send((ushort)CmdGuild.CmdGuild_LeaveGuildNtf, left);
				session.ShowGuildToOthers();
			}
			CmdGuildMemberDelNtf del = new CmdGuildMemberDelNtf();
			del.delId = roleId;
			this.SendToGuild(guild, (ushort)CmdGuild.CmdGuild_MemberDelNtf, del);
			this.GuildChanged(guild, guild.AddEvent(2, member.name, ""));
		}
	
		// ---- The guild's monster invasion (its instance) ----

		/// <summary>The stand-in's kind of instance for the guild's monster invasion (the client's InstanceType.MonsterInvasion).</summary>
		public const InstanceType GuildInvasion = (InstanceType)13;

		/// <summary>
		/// The leader (or a deputy) opens the invasion at that difficulty (GuildInstInfo), once a day, when the guild's level
		/// allows it: its monsters come now, the members see it open.
		/// </summary>
		private void OpenInvasion(Guild guild, int insId)
		{
			GuildInstInfo info;
			GuildPowerInfo power;
			if (guild.Invasion.lastInsId != 0 || guild.Invasion.lastTime / Day == World.Now() / Day || !this.world.Table<GuildInstInfo>().TryGetValue(insId, out info)
				|| info.activityId != 1 || guild.Info.level < info.openLevel || !this.world.Table<GuildPowerInfo>().TryGetValue(guild.Member(this.Role.roleId).position, out power) || power.openInstance != 1)
			{
				return;
			}
			guild.Invasion.lastInsId = insId;
			guild.Invasion.createTime = World.Now();
			guild.InvasionWaves = 0;
			guild.InvasionScores.Clear();
			guild.Invasion.joinNum = 0;
			this.InvasionChanged(guild);
		}

		/// <summary>The time (s after midnight) and difficulty of the invasion from the next day on, set by its leader or a deputy.</summary>
		[Answers((int)CmdGuildInstance.CmdGuildInstance_SetDefiniteTimeReq)]
		private void SetInvasionTime(CmdGuildInstanceSetDefiniteTimeReq req)
		{
			Guild guild = this.MyGuild;
			if (guild == null)
			{
				return;
			}
			guild.Invasion.definiteTime = req.definiteTime;
			guild.Invasion.definiteMode = req.definiteMode;
			this.InvasionChanged(guild);
		}

		private void InvasionChanged(Guild guild)
		{
			CmdGuildInstanceDataUpdateNtf update = new CmdGuildInstanceDataUpdateNtf();
			update.instance = guild.Invasion;
			this.SendToGuild(guild, (ushort)CmdGuildInstance.CmdGuildInstance_DataUpdateNtf, update);
		}

		/// <summary>A member goes into the guild's open invasion: onto its map, counted among those in it.</summary>
		[Answers((int)CmdGuildInstance.CmdGuildInstance_EnterReq)]
		private void EnterInvasion(CmdGuildInstanceEnterReq req)
		{
			Guild guild = this.MyGuild;
			GuildInstInfo info;
			if (guild == null || guild.Invasion.lastInsId == 0 || !this.world.Table<GuildInstInfo>().TryGetValue(guild.Invasion.lastInsId, out info)
				|| !this.EnterInstance(GuildInvasion, info.insId, (uint)info.mapId))
			{
				return;
			}
			guild.Invasion.joinNum++;
			this.InvasionChanged(guild);
			CmdGuildInstanceEnterNtf enter = new CmdGuildInstanceEnterNtf();
			enter.insInfoId = info.insId;
			enter.createTime = guild.Invasion.createTime;
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_EnterNtf, enter);
		}

		/// <summary>The step's prize of each wave held so far ("a#b#c" of the row), summed.</summary>
		private static uint InvasionSteps(string steps, int waves)
		{
			uint sum = 0;
			string[] each = steps.Split('#');
			for (int i = 0; i < waves && i < each.Length; i++)
			{
				sum += uint.Parse(each[i]);
			}
			return sum;
		}

		/// <summary>A wave of the invasion held: the waves, the monsters beaten, the role's score and prizes so far on its HUD.</summary>
		public void InvasionWave(Guild guild)
		{
			GuildInstInfo info = this.world.Table<GuildInstInfo>()[guild.Invasion.lastInsId];
			int waves = Math.Min(guild.InvasionWaves, info.maxWave);
			uint score;
			guild.InvasionScores.TryGetValue(this.Role.roleId, out score);
			guild.InvasionScores[this.Role.roleId] = score + 100;
			CmdGuildInstanceUpdateTargetInfoNtf target = new CmdGuildInstanceUpdateTargetInfoNtf();
			target.actId = 1;
			target.infos.Add((uint)waves);
			target.infos.Add((uint)(info.maxCount * waves / info.maxWave));
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_UpdateTargetInfoNtf, target);
			CmdGuildInstanceScoreNtf points = new CmdGuildInstanceScoreNtf();
			points.score = score + 100;
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_ScoreNtf, points);
			CmdGuildInstanceStatInfoNtf stat = new CmdGuildInstanceStatInfoNtf();
			stat.prizeExp = InvasionSteps(info.stepExp, waves);
			stat.prizeContri = InvasionSteps(info.stepContri, waves);
			this.Send((ushort)Inst.ProtoDef.GuildInstanceStatInfoNtf, stat);
		}

		/// <summary>
		/// The invasion ends: won when all its waves were held. The role gets what a win (or a loss) gives and what its waves
		/// added (exp, coin, contribution), and the result.
		/// </summary>
		public void EndInvasion(Guild guild)
		{
			GuildInstInfo info = this.world.Table<GuildInstInfo>()[guild.Invasion.lastInsId];
			int waves = Math.Min(guild.InvasionWaves, info.maxWave);
			bool won = waves >= info.maxWave;
			CmdGuildInstanceEndNtf end = new CmdGuildInstanceEndNtf();
			end.actId = 1;
			end.insInfoId = info.insId;
			end.result = won ? 1 : 0;
			end.param = (uint)waves;
			end.gainExp = (uint)(won ? info.succExp : info.failExp) + InvasionSteps(info.stepExp, waves);
			end.gainMoney = (uint)(won ? info.succMoney : info.failMoney) + InvasionSteps(info.stepMoney, waves);
			end.gainContri = (uint)(won ? info.succContri : info.failContri) + InvasionSteps(info.stepContri, waves);
			this.GiveExp(end.gainExp);
			this.ChangeMoney(3, end.gainMoney);
			this.State.GuildContribution += end.gainContri;
			guild.Member(this.Role.roleId).curContribution += (int)end.gainContri;
			guild.Member(this.Role.roleId).totalContribution += (int)end.gainContri;
			this.SendContribution(false);
			this.State.InvasionRecord.lastLeaveTime = World.Now();
			CmdGuildInstanceRecordUpdateNtf record = new CmdGuildInstanceRecordUpdateNtf();
			record.record = this.State.InvasionRecord;
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_RecordUpdateNtf, record);
			this.State.InstanceEnded = true;
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_EndNtf, end);
		}

		/// <summary>The members' scores in the invasion, the highest first.</summary>
		[Answers((int)CmdGuildInstance.CmdGuildInstance_RankReq)]
		private void InvasionRank(CmdGuildInstanceRankReq req)
		{
			Guild guild = this.MyGuild;
			CmdGuildInstanceRankRes res = new CmdGuildInstanceRankRes();
			res.actId = req.actId;
			if (guild != null)
			{
				foreach (GuildMemberInfo member in guild.Members)
				{
					uint score;
					if (guild.InvasionScores.TryGetValue(member.roleId, out score) || member.roleId == this.Role.roleId)
					{
						GuildInsRankEntry entry = new GuildInsRankEntry();
						entry.name = member.name;
						entry.value = score;
						res.entrys.Add(entry);
					}
				}
				res.entrys.Sort((a, b) => b.value.CompareTo(a.value));
			}
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_RankRes, res);
		}
	
		// ---- The dragon hegemony ----

		/// <summary>The stand-in's kind of instance for the dragon hegemony (the client's InstanceType.DragonHegemonyInstance).</summary>
		public const InstanceType DragonHegemony = (InstanceType)14;
		private const int DragonFightGetRankReq = 9000, DragonFightEnterReq = 9002, DragonFightGetMyRankReq = 9005;

		/// <summary>A member of a guild goes into the open dragon hegemony: onto its map (DragonFightInsInfo).</summary>
		[Answers(DragonFightEnterReq)]
		private void EnterDragonFight(CmdDragonFightInsEnterInsReq req)
		{
			DragonFightInsInfo info;
			if (this.MyGuild == null || this.world.DragonFightSince == 0 || !this.world.Table<DragonFightInsInfo>().TryGetValue((int)req.infoId, out info)
				|| !this.EnterInstance(DragonHegemony, info.id, (uint)info.mapId))
			{
				return;
			}
			if (!this.world.DragonDamage.ContainsKey(this.Role.roleId))
			{
				this.world.DragonDamage[this.Role.roleId] = 0;
			}
			CmdDragonFightInsEnterInsRes res = new CmdDragonFightInsEnterInsRes();
			res.infoId = req.infoId;
			res.createTime = this.world.DragonFightSince;
			this.Send((ushort)DragonFight.ProtoDef.FightIns_EnterIns_Res, res);
		}

		private ulong DragonTotalDamage()
		{
			ulong total = 0;
			foreach (ulong damage in this.world.DragonDamage.Values)
			{
				total += damage;
			}
			return total;
		}

		/// <summary>The role's rank of damage and its guild's rank and score (1-based, 0 when not ranked).</summary>
		private void DragonMyRanks(out uint rank, out uint guildRank, out uint guildScore)
		{
			rank = (uint)(this.world.DragonRanks().FindIndex((r) => r.roleId == this.Role.roleId) + 1);
			List<KeyValuePair<Guild, uint>> guilds = this.world.DragonGuildRanks();
			int index = guilds.FindIndex((g) => g.Key == this.MyGuild);
			guildRank = (uint)(index + 1);
			guildScore = index < 0 ? 0 : guilds[index].Value;
		}

		[Answers(DragonFightGetMyRankReq)]
		private void DragonFightMyRank()
		{
			CmdDragonFightInsGetMyRankRes res = new CmdDragonFightInsGetMyRankRes();
			uint rank, guildRank, guildScore;
			this.DragonMyRanks(out rank, out guildRank, out guildScore);
			res.myRank = rank;
			res.myGuildRank = guildRank;
			res.myGuildScore = guildScore;
			ulong damage;
			this.world.DragonDamage.TryGetValue(this.Role.roleId, out damage);
			res.myDmg = damage;
			res.totalDmg = this.DragonTotalDamage();
			this.Send((ushort)DragonFight.ProtoDef.FightInsGetMyRank_Res, res);
		}

		/// <summary>The ranking of the roles and guilds in the dragon hegemony.</summary>
		[Answers(DragonFightGetRankReq)]
		private void DragonFightRank()
		{
			CmdDragonFightInsGetRankRes res = new CmdDragonFightInsGetRankRes();
			uint rank, guildRank, guildScore;
			this.DragonMyRanks(out rank, out guildRank, out guildScore);
			res.myRank = rank;
			res.myGuildRank = guildRank;
			res.myGuildScore = guildScore;
			ulong damage;
			this.world.DragonDamage.TryGetValue(this.Role.roleId, out damage);
			res.myDmg = damage;
			res.totalDmg = this.DragonTotalDamage();
			foreach (RoleBase role in this.world.DragonRanks())
			{
				CmdDragonFightInsGetRankRes.RoleRankItem item = new CmdDragonFightInsGetRankRes.RoleRankItem();
				item.rank = (uint)res.roleRank.Count + 1;
				item.name = role.name;
				item.guildName = this.world.GuildNameOf(role);
				item.dmg = this.world.DragonDamage[role.roleId];
				res.roleRank.Add(item);
			}
			foreach (KeyValuePair<Guild, uint> guild in this.world.DragonGuildRanks())
			{
				CmdDragonFightInsGetRankRes.GuildRankItem item = new CmdDragonFightInsGetRankRes.GuildRankItem();
				item.rank = (uint)res.guildRank.Count + 1;
				item.name = guild.Key.Info.name;
				item.score = guild.Value;
				res.guildRank.Add(item);
			}
			this.Send((ushort)DragonFight.ProtoDef.FightInsGetRank_Res, res);
		}

		/// <summary>The dragon hegemony ends: the role's ranks, the first guild, and the rewards of its rank (DragonFightPersonalRewardInfo) into its bag.</summary>
		public void EndDragonFight()
		{
			CmdDragonFightInsInsResultNtf ntf = new CmdDragonFightInsInsResultNtf();
			uint rank, guildRank, guildScore;
			this.DragonMyRanks(out rank, out guildRank, out guildScore);
			ntf.infoId = (uint)this.State.InstanceInfoId;
			ntf.myRank = rank;
			ntf.myGuildRank = guildRank;
			List<KeyValuePair<Guild, uint>> guilds = this.world.DragonGuildRanks();
			ntf.firstGuild = guilds.Count == 0 ? new byte[0] : guilds[0].Key.Info.name;
			foreach (DragonFightPersonalRewardInfo reward in this.world.Table<DragonFightPersonalRewardInfo>().Values)
			{
				if (rank >= reward.rankLeft && rank <= reward.rankRight)
				{
					foreach (string part in reward.reward.Split('|'))
					{
						string[] item = part.Split('#');
						CmdDragonFightInsInsResultNtf.ItemInfo info = new CmdDragonFightInsInsResultNtf.ItemInfo();
						info.id = uint.Parse(item[0]);
						info.count = uint.Parse(item[1]);
						ntf.items.Add(info);
						if (info.id == 3)
						{
							this.ChangeMoney(3, info.count);
						}
						else
						{
							this.GiveItem((int)info.id, info.count);
						}
					}
				}
			}
			this.State.InstanceEnded = true;
			this.Send((ushort)DragonFight.ProtoDef.FightIns_Result_Ntf, ntf);
		}
	
		// ---- The city siege ----

		/// <summary>The stand-in's kind of instance for the city siege (the client's InstanceType.LuoLanInstance).</summary>
		public const InstanceType CitySiege = (InstanceType)15;
		private const int SiegeInfoId = 1, SiegeMapId = 344, SiegeKillPoints = 10, SiegeWinCoin = 1000, SiegeCoin = 500;

		/// <summary>The city siege's day (today once the stand-in opened it, else the next day) and the guilds in it, each on the first battle.</summary>
		[Answers((int)CmdLuoLanCityWar.CmdLuoLan_CityWarInfoReq)]
		private void SiegeInfo()
		{
			CmdLuoLanCityWarInfoRes res = new CmdLuoLanCityWarInfoRes();
			res.opentime = this.world.SiegeOpenTime != 0 ? this.world.SiegeOpenTime : (World.Now() / Day + 1) * Day;
			if (this.world.SiegeOpenTime != 0)
			{
				foreach (Guild guild in this.world.Guilds())
				{
					LuoLanGuildRank rank = new LuoLanGuildRank();
					rank.index = 1;
					rank.svrid = 1;
					rank.guilid = guild.Info.uid;
					rank.guildname = guild.Info.name;
					rank.battle = 1;
					res.data.Add(rank);
				}
			}
			this.Send((ushort)CmdLuoLanCityWar.CmdLuoLan_CityWarInfoRes, res);
		}

		/// <summary>A member of a guild goes into the open city siege: onto the city's map, with the guilds in it and its points so far.</summary>
		[Answers((int)CmdLuoLanInstance.CmdLuoLanInstance_EnterReq)]
		private void EnterSiege()
		{
			if (this.MyGuild == null || this.world.SiegeOpenTime == 0 || !this.EnterInstance(CitySiege, SiegeInfoId, SiegeMapId))
			{
				return;
			}
			int[] score;
			if (!this.world.SiegeScores.TryGetValue(this.Role.roleId, out score))
			{
				this.world.SiegeScores[this.Role.roleId] = score = new int[2];
			}
			CmdLuoLanInstanceEnterNtf enter = new CmdLuoLanInstanceEnterNtf();
			enter.infoId = SiegeInfoId;
			enter.createTime = this.world.SiegeOpenTime;
			enter.score = score[0];
			enter.killCount = score[1];
			foreach (Guild guild in this.world.Guilds())
			{
				LuoLanGuildInfo info = new LuoLanGuildInfo();
				info.guildFlag = (uint)guild.Info.id;
				info.guildName = guild.Info.name;
				enter.guildInfos.Add(info);
			}
			for (int i = 0; i < this.world.SiegeStatues.Length; i++)
			{
				enter.statueInfos.Add(this.SiegeStatue(i + 1));
			}
			this.Send((ushort)CmdLuoLanInstance.CmdLuoLanInstance_EnterNtf, enter);
		}

		/// <summary>Statue n (1, 2; 3 the crown) of the siege and the flag of the guild holding it (0: unheld).</summary>
		private LuoLanStatueBelongInfo SiegeStatue(int n)
		{
			LuoLanStatueBelongInfo statue = new LuoLanStatueBelongInfo();
			statue.type = (uint)n;
			statue.guildFlag = this.world.SiegeStatues[n - 1];
			return statue;
		}

		/// <summary>Statue n of the siege has a new holder: told to the role in the siege.</summary>
		public void SiegeStatueTaken(int n)
		{
			CmdLuoLanInstanceStatueBelongNtf ntf = new CmdLuoLanInstanceStatueBelongNtf();
			ntf.infos.Add(this.SiegeStatue(n));
			this.Send((ushort)CmdLuoLanInstance.CmdLuoLanInstance_StatueBelongNtf, ntf);
		}

		/// <summary>The role kills an enemy in the siege: its points and kills.</summary>
		public void SiegeKill()
		{
			int[] score = this.world.SiegeScores[this.Role.roleId];
			score[0] += SiegeKillPoints;
			score[1]++;
			CmdLuoLanInstanceScoreNtf points = new CmdLuoLanInstanceScoreNtf();
			points.score = score[0];
			this.Send((ushort)CmdLuoLanInstance.CmdLuoLanInstance_ScoreNtf, points);
			CmdLuoLanInstanceKillNtf kills = new CmdLuoLanInstanceKillNtf();
			kills.killCount = score[1];
			kills.comboKill = score[1];
			kills.maxComboKill = score[1];
			this.Send((ushort)CmdLuoLanInstance.CmdLuoLanInstance_KillCountNtf, kills);
		}

		/// <summary>The roles in the siege by their points, the highest first.</summary>
		[Answers((int)CmdLuoLanInstance.CmdLuoLanInstance_RankReq)]
		private void SiegeRank()
		{
			CmdLuoLanInstanceRankRes res = new CmdLuoLanInstanceRankRes();
			foreach (RoleBase role in this.SiegeRoles())
			{
				Guild guild = this.world.GuildByUid(this.world.StateOf(role).GuildUid);
				int[] score = this.world.SiegeScores[role.roleId];
				LuoLanRankInfo info = new LuoLanRankInfo();
				info.roleName = role.name;
				info.guildName = guild == null ? null : guild.Info.name;
				info.guildFlag = guild == null ? 0 : (uint)guild.Info.id;
				info.score = (uint)score[0];
				info.killCount = (uint)score[1];
				info.maxComboKill = (uint)score[1];
				res.rankInfos.Add(info);
			}
			this.Send((ushort)CmdLuoLanInstance.CmdLuoLanInstance_RankRes, res);
		}

		private List<RoleBase> SiegeRoles()
		{
			List<RoleBase> roles = this.world.AllRoles().FindAll((r) => this.world.SiegeScores.ContainsKey(r.roleId));
			roles.Sort((a, b) => this.world.SiegeScores[b.roleId][0].CompareTo(this.world.SiegeScores[a.roleId][0]));
			return roles;
		}

		/// <summary>The siege ends: won by the guild with the most points; the role's points, rank and its coin (more for the winners).</summary>
		public void EndSiege()
		{
			List<KeyValuePair<Guild, int>> guilds = this.world.SiegeGuildRanks();
			bool won = guilds.Count > 0 && guilds[0].Key == this.MyGuild;
			CmdLuoLanInstanceEndNtf end = new CmdLuoLanInstanceEndNtf();
			end.infoId = SiegeInfoId;
			end.result = won;
			end.winGuildName = guilds.Count == 0 ? new byte[0] : guilds[0].Key.Info.name;
			end.score = this.world.SiegeScores[this.Role.roleId][0];
			end.rank = (uint)(this.SiegeRoles().FindIndex((r) => r.roleId == this.Role.roleId) + 1);
			ItemBase coin = new ItemBase();
			coin.infoId = 3;
			coin.count = (uint)(won ? SiegeWinCoin : SiegeCoin);
			end.items.Add(coin);
			this.ChangeMoney(3, coin.count);
			this.State.InstanceEnded = true;
			this.Send((ushort)CmdLuoLanInstance.CmdLuoLanInstance_EndNtf, end);
		}

		// ---- The territory war ----

		/// <summary>The stand-in's kind of instance for the territory war (the client's InstanceType.AllienceManroInstacne).</summary>
		public const InstanceType TerritoryWar = (InstanceType)4;
		private const int ManorKillPoints = 2, ManorMonsterHit = 500, ManorWinCoin = 1000, ManorCoin = 500;

		/// <summary>The territories (GuildManorInstanceInfo) with their holders, the role's guild's held and declared one, and the war's day.</summary>
		[Answers((int)CmdGuildManor.CmdGuildManor_DataReq)]
		public void ManorData()
		{
			CmdGuildManorDataNtf ntf = new CmdGuildManorDataNtf();
			foreach (GuildManorInstanceInfo info in this.world.Table<GuildManorInstanceInfo>().Values)
			{
				GuildManor manor = new GuildManor();
				manor.infoId = info.id;
				Guild holder = this.world.ManorHolder(info.id);
				manor.guildUid = holder == null ? 0 : holder.Info.uid;
				manor.guildName = holder == null ? null : holder.Info.name;
				ntf.manors.Add(manor);
				if (holder != null && holder == this.MyGuild)
				{
					ntf.holdManorId = info.id;
				}
			}
			int declared;
			ntf.declareManorId = this.MyGuild != null && this.world.ManorDeclared.TryGetValue(this.MyGuild, out declared) ? declared : 0;
			int openDay, serverOpenDay;
			this.ManorDays(out openDay, out serverOpenDay);
			ntf.openDay = openDay;
			ntf.serverOpenDay = serverOpenDay;
			ntf.openUnlock = true;
			this.Send((ushort)CmdGuildManor.CmdGuildManor_DataNtf, ntf);
		}

		/// <summary>The war's day: today (the server's open day is the war's) once the stand-in opened it, else the day after it.</summary>
		private void ManorDays(out int openDay, out int serverOpenDay)
		{
			openDay = 1;
			serverOpenDay = this.world.ManorOpen ? 1 : 2;
		}

		[Answers((int)CmdGuildManor.CmdGuildManor_OpenTimeInfoReq)]
		private void ManorOpenTime()
		{
			CmdGuildManorOpenTimeInfoRes res = new CmdGuildManorOpenTimeInfoRes();
			int openDay, serverOpenDay;
			this.ManorDays(out openDay, out serverOpenDay);
			res.openDay = openDay;
			res.serverOpenDay = serverOpenDay;
			this.Send((ushort)CmdGuildManor.CmdGuildManor_OpenTimeInfoRes, res);
		}

		/// <summary>A territory's holder, the guilds that declared war on it (with their power: their members' count) and the role's guild's rank among them.</summary>
		[Answers((int)CmdGuildManor.CmdGuildManor_DetailInfoReq)]
		private void ManorDetail(CmdGuildManorDetailInfoReq req)
		{
			CmdGuildManorDetailInfoRes res = new CmdGuildManorDetailInfoRes();
			res.infoId = req.infoId;
			Guild holder = this.world.ManorHolder(req.infoId);
			res.guildUid = holder == null ? 0 : holder.Info.uid;
			res.guildName = holder == null ? new byte[0] : holder.Info.name;
			foreach (KeyValuePair<Guild, int> declared in this.world.ManorDeclared)
			{
				if (declared.Value == req.infoId)
				{
					DeclareGuildInfo info = new DeclareGuildInfo();
					info.guildUid = declared.Key.Info.uid;
					info.guildName = declared.Key.Info.name;
					info.power = declared.Key.Members.Count;
					res.declareList.Add(info);
				}
			}
			res.declareGuildCount = res.declareList.Count;
			res.myGuildRankNum = res.declareList.FindIndex((d) => this.MyGuild != null && d.guildUid == this.MyGuild.Info.uid) + 1;
			res.myGuildWorldRankNum = this.world.Guilds().IndexOf(this.MyGuild) + 1;
			this.Send((ushort)CmdGuildManor.CmdGuildManor_DetailInfoRes, res);
		}

		/// <summary>The role's guild declares war on the territory (its one declaration of the day); its members get the territories again.</summary>
		[Answers((int)CmdGuildManor.CmdGuildManor_DeclareWarReq)]
		private void ManorDeclareWar(CmdGuildManorDeclareWarReq req)
		{
			Guild guild = this.MyGuild;
			if (guild == null || !this.world.ManorOpen || !this.world.Table<GuildManorInstanceInfo>().ContainsKey(req.infoId))
			{
				return;
			}
			this.world.ManorDeclared[guild] = req.infoId;
			this.world.InWorld().FindAll((s) => s.State.GuildUid == guild.Info.uid).ForEach((s) => s.ManorData());
			CmdGuildManorDeclareWarRes res = new CmdGuildManorDeclareWarRes();
			res.infoId = req.infoId;
			this.Send((ushort)CmdGuildManor.CmdGuildManor_DeclareWarRes, res);
		}

		/// <summary>A member of a guild that declared war (or holds a territory) goes into the battle for it: onto its map.</summary>
		[Answers((int)CmdGuildManor.CmdGuildManor_JoinWarReq)]
		private void ManorJoinWar()
		{
			Guild guild = this.MyGuild;
			int infoId;
			if (guild == null || this.world.ManorBattleStart == 0 || !this.world.ManorDeclared.TryGetValue(guild, out infoId))
			{
				return;
			}
			GuildManorInstanceInfo info = this.world.Table<GuildManorInstanceInfo>()[infoId];
			if (!this.EnterInstance(TerritoryWar, infoId, uint.Parse(info.mapId)))
			{
				return;
			}
			if (!this.world.ManorScores.ContainsKey(this.Role.roleId))
			{
				this.world.ManorScores[this.Role.roleId] = new int[2];
			}
			CmdGuildManorInstanceEnterNtf enter = new CmdGuildManorInstanceEnterNtf();
			enter.infoId = infoId;
			enter.createTime = this.world.ManorBattleStart;
			this.Send((ushort)CmdGuildManor.CmdGuildManor_InstanceEnterNtf, enter);
		}

		/// <summary>
		/// The territory's key monsters (its keyMon column, monster#hp) with their HP left and the guild that last struck them;
		/// the role's score. Once the role's battle has ended there is nothing to tell: no answer (the end cleared the hits, so an
		/// answer showed the key monsters unhit again, and it opened the map again over the result).
		/// </summary>
		[Answers((int)CmdGuildManor.CmdGuildManor_BattleRealTimeReq)]
		private void ManorRealTime()
		{
			if (this.State.Instance != TerritoryWar || this.State.InstanceEnded)
			{
				return;
			}
			CmdGuildManorBattleRealTimeRes res = new CmdGuildManorBattleRealTimeRes();
			foreach (string key in this.world.Table<GuildManorInstanceInfo>()[this.State.InstanceInfoId].keyMon)
			{
				if (key.Length > 0)
				{
					string[] parts = key.Split('#');
					KeyMonRealTimeData mon = new KeyMonRealTimeData();
					mon.infoId = int.Parse(parts[0]);
					mon.maxHp = int.Parse(parts[1]);
					int hit;
					this.world.ManorMonsterHits.TryGetValue(mon.infoId, out hit);
					mon.curHp = Math.Max(0, mon.maxHp - hit);
					Guild striker;
					if (this.world.ManorMonsterStriker.TryGetValue(mon.infoId, out striker))
					{
						mon.guildUid = striker.Info.uid;
						mon.guildName = striker.Info.name;
					}
					res.keyMons.Add(mon);
				}
			}
			int[] score;
			res.myScore = this.world.ManorScores.TryGetValue(this.Role.roleId, out score) ? score[0] : 0;
			this.Send((ushort)CmdGuildManor.CmdGuildManor_BattleRealTimeRes, res);
		}

		/// <summary>The role in the battle kills an enemy (its score and kills) and strikes the first key monster for its guild.</summary>
		public void ManorKill()
		{
			int[] score = this.world.ManorScores[this.Role.roleId];
			score[0] += ManorKillPoints;
			score[1]++;
			GuildManorInstanceInfo info = this.world.Table<GuildManorInstanceInfo>()[this.State.InstanceInfoId];
			int monster = int.Parse(info.keyMon[0].Split('#')[0]);
			int hit;
			this.world.ManorMonsterHits.TryGetValue(monster, out hit);
			this.world.ManorMonsterHits[monster] = hit + ManorMonsterHit;
			this.world.ManorMonsterStriker[monster] = this.MyGuild;
			CmdGuildManorComKillCountNtf kills = new CmdGuildManorComKillCountNtf();
			kills.comKillCount = score[1];
			this.Send((ushort)CmdGuildManor.CmdGuildManor_ComKillCountNtf, kills);
		}

		/// <summary>The battle ends: the territory goes to the guild that struck its key monster last (else stays); the role's score, kills and coin.</summary>
		public void EndManor(Guild winner)
		{
			GuildManorInstanceInfo info = this.world.Table<GuildManorInstanceInfo>()[this.State.InstanceInfoId];
			CmdGuildManorInstanceEndNtf end = new CmdGuildManorInstanceEndNtf();
			end.infoId = info.id;
			end.result = winner != null && winner == this.MyGuild ? 1 : 0;
			end.winnerGuildName = winner == null ? new byte[0] : winner.Info.name;
			foreach (KeyValuePair<int, Guild> striker in this.world.ManorMonsterStriker)
			{
				GuildManorKeyMon mon = new GuildManorKeyMon();
				mon.infoId = striker.Key;
				mon.guildUid = striker.Value.Info.uid;
				mon.guildName = striker.Value.Info.name;
				end.keyMons.Add(mon);
			}
			int[] score = this.world.ManorScores[this.Role.roleId];
			end.myScore = score[0];
			end.myKillCount = score[1];
			ManorPrizeItem coin = new ManorPrizeItem();
			coin.itemId = 3;
			coin.num = end.result == 1 ? ManorWinCoin : ManorCoin;
			end.prizeItems.Add(coin);
			this.ChangeMoney(3, (uint)coin.num);
			this.State.InstanceEnded = true;
			this.Send((ushort)CmdGuildManor.CmdGuildManor_InstanceEndNtf, end);
		}

		/// <summary>Sets the role's clock to the server's (the territory war's hours while it runs).</summary>
		public void SendServerTime()
		{
			CmdRoleServerTimeNtf time = new CmdRoleServerTimeNtf();
			time.serverTime = (uint)(World.Now() + this.world.ManorClock);
			this.Send((ushort)CmdRole.CmdRole_ServerTimeNtf, time);
		}	}
}
