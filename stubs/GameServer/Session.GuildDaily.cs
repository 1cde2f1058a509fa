// Stand-in of the game's world and game servers: the guild's daily activities beside the caravan of Session.Guild.cs:
// another member's caravan helped with its goods; the guild's scene, its party with the quiz and the toasts.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>
		/// The role (another player's, in this role's guild or joining it now) sets out with its caravan, as its accept does, and
		/// asks the guild for help with each of its goods: the members see its help button. False when its caravan is out today.
		/// </summary>
		public bool SeekCaravanHelpBy(RoleBase role)
		{
			Guild guild = this.MyGuild;
			RoleState state = this.world.StateOf(role);
			if (guild == null || state.GuildUid != 0 && state.GuildUid != guild.Info.uid || state.Caravan.Count == 0 && state.CaravanArrived / Day == World.Now() / Day)
			{
				return false;
			}
			if (state.GuildUid == 0)
			{
				this.JoinGuild(guild, role);
			}
			if (state.Caravan.Count == 0)
			{
				state.CaravanSeekHelps = 0;
				foreach (GuildCaravanTagInfo goods in this.world.Table<GuildCaravanTagInfo>().Values)
				{
					state.Caravan.Add(new GuildCaravanTarget { tagId = goods.tagId, totalProgress = goods.progress });
				}
			}
			foreach (GuildCaravanTarget target in state.Caravan.FindAll((t) => !t.isCommit && !t.seekHelpFlag))
			{
				target.seekHelpFlag = true;
				state.CaravanSeekHelps++;
				this.CaravanHelpNotice(guild, role, target.tagId);
			}
			this.CaravanHelpAsked(guild, role.roleId, true);
			return true;
		}

		// The LanguageInfo row of a caravan's call for help in the guild's chat (pos 128; "{0}": the member's name).
		private const int CaravanHelpText = 90017002;

		/// <summary>
		/// The member's call for help with one of its caravan's goods, a row in the guild's chat: its seekHelp field makes the
		/// row's link, whose click (5515) opens those goods to help with.
		/// </summary>
		private void CaravanHelpNotice(Guild guild, RoleBase role, int tagId)
		{
			CmdChatSysTipNtf notice = new CmdChatSysTipNtf();
			notice.msgId = CaravanHelpText;
			notice.field.Add(new ChatField { roleName = new ChatFieldRoleName { name = role.name, roleId = role.roleId } });
			notice.field.Add(new ChatField { seekHelp = new ChatFieldGuildSeekHelp { roleId = role.roleId, guildUid = guild.Info.uid, tagId = tagId } });
			notice.time = World.Now();
			this.SendToGuild(guild, (ushort)CmdChat.CmdChat_SysTipNtf, notice);
		}

		/// <summary>The member's help button (its seekHelpFlag, member attribute 10) shown or hidden to the guild.</summary>
		private void CaravanHelpAsked(Guild guild, ulong roleId, bool asked)
		{
			GuildMemberInfo member = guild.Member(roleId);
			if (member == null)
			{
				return;
			}
			member.seekHelpFlag = asked;
			this.TellMember(guild, roleId, 10, asked ? 1u : 0u);
		}

		/// <summary>A member's changed value (its member attribute) to the guild: the member list shows it.</summary>
		private void TellMember(Guild guild, ulong roleId, int attrId, ulong value)
		{
			CmdGuildMemberUpdateNtf update = new CmdGuildMemberUpdateNtf();
			update.memId = roleId;
			update.attrId = attrId;
			update.intVal = value;
			this.SendToGuild(guild, (ushort)CmdGuild.CmdGuild_MemberUpdateNtf, update);
		}

		/// <summary>
		/// The contribution a caravan's goods give the role delivering them, as the goods' page promises it (MiracleAllience.cs
		/// SubInit): expBase in ten-thousandths of the role's LevelInfo expStandard, rounded up.
		/// </summary>
		private int CaravanGoodsContribution(GuildCaravanTagInfo goods)
		{
			LevelInfo level;
			long standard = this.world.Table<LevelInfo>().TryGetValue((int)this.Role.level, out level) ? level.expStandard : 0;
			return (int)Math.Ceiling(goods.expBase / 10000.0f * standard);
		}

		/// <summary>
		/// The contribution a caravan of that many goods gives when it arrives, as its page shows it (MiracleHeroAllience.cs
		/// CaravanCanGetContribution): the GuildCaravanFinishInfo row of the role's level, its progress of the goods count, the
		/// part before a '|'.
		/// </summary>
		private int CaravanArrivalContribution(int goodsCount)
		{
			foreach (GuildCaravanFinishInfo band in this.world.Table<GuildCaravanFinishInfo>().Values)
			{
				if (this.Role.level >= band.minLevel && this.Role.level <= band.maxLevel)
				{
					int value;
					return int.TryParse(band.progress[Math.Min(goodsCount - 1, band.progress.Length - 1)].Split('|')[0], out value) ? value : 0;
				}
			}
			return 0;
		}

		/// <summary>
		/// Contribution a caravan gave the role: its own, and its member row's current and total contribution (member attributes
		/// 6 and 7), which the guild's member list shows.
		/// </summary>
		private void GainCaravanContribution(int amount)
		{
			this.State.GuildContribution += (uint)amount;
			this.SendContribution(false);
			Guild guild = this.MyGuild;
			GuildMemberInfo member = guild == null ? null : guild.Member(this.Role.roleId);
			if (member == null)
			{
				return;
			}
			member.curContribution += amount;
			member.totalContribution += amount;
			this.TellMember(guild, member.roleId, 6, (ulong)member.curContribution);
			this.TellMember(guild, member.roleId, 7, (ulong)member.totalContribution);
		}

		/// <summary>What the stand-in keeps of a member of the role's guild (its caravan), null for one not in it.</summary>
		private RoleState CaravanOf(ulong roleId)
		{
			RoleBase role = this.world.RoleById(roleId);
			Guild guild = this.MyGuild;
			return role == null || guild == null || guild.Member(roleId) == null ? null : this.world.StateOf(role);
		}

		/// <summary>The member's caravan goods that it asked the guild for help with and that are not delivered yet.</summary>
		[Answers((int)CmdGuildCaravan.CmdGuildCaravan_HelpLookReq)]
		private void CaravanHelpLook(CmdGuildCaravanHelpLookReq req)
		{
			RoleState state = this.CaravanOf(req.roleId);
			if (state == null)
			{
				return;
			}
			CmdGuildCaravanHelpLookRes res = new CmdGuildCaravanHelpLookRes();
			res.roleId = req.roleId;
			foreach (GuildCaravanTarget target in state.Caravan.FindAll((t) => t.seekHelpFlag && !t.isCommit))
			{
				res.seekHelps.Add(target.tagId);
			}
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_HelpLookRes, res);
		}

		/// <summary>
		/// A click on the link of a member's call for help (its goods' tagId): the member's goods still asking for help, as the
		/// member list's help button gets them; nothing once those goods are delivered.
		/// </summary>
		[Answers((int)CmdGuildCaravan.CmdGuildCaravan_TestHelpLookReq)]
		private void CaravanTestHelpLook(CmdGuildCaravanTestHelpLookReq req)
		{
			RoleState state = this.CaravanOf(req.roleId);
			if (state != null && state.Caravan.Exists((t) => t.tagId == req.tagId && t.seekHelpFlag && !t.isCommit))
			{
				this.CaravanHelpLook(new CmdGuildCaravanHelpLookReq { roleId = req.roleId });
			}
		}

		/// <summary>
		/// The role delivers another member's goods, from its own bag or for their diamonds (spendTicket), a few times a day
		/// (constant 194): the goods are delivered for their owner, the helper gets their contribution (CaravanGoodsContribution).
		/// </summary>
		[Answers((int)CmdGuildCaravan.CmdGuildCaravan_HelpReq)]
		private void CaravanHelp(CmdGuildCaravanHelpReq req)
		{
			RoleState state = this.CaravanOf(req.roleId);
			GuildCaravanTarget target = state == null ? null : state.Caravan.Find((t) => t.tagId == req.tagId && t.seekHelpFlag && !t.isCommit);
			GuildCaravanTagInfo goods;
			if (target == null || req.roleId == this.Role.roleId || !this.world.Table<GuildCaravanTagInfo>().TryGetValue(req.tagId, out goods)
				|| this.CaravanHelpsToday() >= int.Parse(this.world.Table<ConstData>()[194].constdata))
			{
				return;
			}
			if (req.useTicket && !this.ChangeMoney(1, -goods.spendTicket))
			{
				// Too few diamonds: the error, nothing delivered.
				this.Refuse((int)ErrorAttr.ErrorAttr_TicketNotEnough);
				return;
			}
			if (!req.useTicket && !this.TakeItem(goods.param1, (uint)goods.progress))
			{
				return;
			}
			target.curProgress = target.totalProgress;
			target.isCommit = true;
			this.State.CaravanHelps++;
			this.State.CaravanHelpTime = World.Now();
			this.GainCaravanContribution(this.CaravanGoodsContribution(goods));
			Session owner = this.GuildMemberSession(req.roleId);
			if (owner != null)
			{
				CmdGuildCaravanTargetNtf ntf = new CmdGuildCaravanTargetNtf();
				ntf.target = target;
				owner.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_TargetNtf, ntf);
			}
			if (!state.Caravan.Exists((t) => t.seekHelpFlag && !t.isCommit))
			{
				this.CaravanHelpAsked(this.MyGuild, req.roleId, false);
			}
			CmdGuildCaravanHelpRes res = new CmdGuildCaravanHelpRes();
			res.helpCount = this.State.CaravanHelps;
			res.lastHelpTime = World.Now();
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_HelpRes, res);
		}

		/// <summary>The helps the role gave other members' caravans today: none once its last help was on an earlier day.</summary>
		private int CaravanHelpsToday()
		{
			if (this.State.CaravanHelpTime / Day != World.Now() / Day)
			{
				this.State.CaravanHelps = 0;
			}
			return this.State.CaravanHelps;
		}

		/// <summary>
		/// The role's caravan at world entry (after its guild): its goods while it is out, its arrival today, its calls for help,
		/// and the helps it gave today with the time of the last, without which the caravan's page counts none.
		/// </summary>
		[AtWorldEntry]
		private void GuildCaravanAtWorldEntry()
		{
			if (this.MyGuild == null)
			{
				return;
			}
			CmdGuildCaravanDataNtf ntf = new CmdGuildCaravanDataNtf();
			ntf.acceptFlag = this.State.Caravan.Count > 0;
			ntf.finishFlag = this.State.CaravanArrived / Day == World.Now() / Day;
			ntf.lastFinishTime = this.State.CaravanArrived;
			ntf.seekHelpCount = this.State.CaravanSeekHelps;
			ntf.helpCount = this.CaravanHelpsToday();
			ntf.lastHelpTime = this.State.CaravanHelpTime;
			ntf.targets.AddRange(this.State.Caravan);
			this.Send((ushort)CmdGuildCaravan.CmdGuildCaravan_DataNtf, ntf);
		}

		// ---- The guild's scene and its party (the quiz, the toasts) ----

		/// <summary>The stand-in's kind of instance for the guild's scene (the client's InstanceType.GuildGatherInstance), and its map.</summary>
		public const InstanceType GuildHall = (InstanceType)16;
		private const uint GuildHallMap = 235;

		/// <summary>A member goes into its guild's scene: onto its map.</summary>
		[Answers((int)CmdGuildInstance.CmdGuildInstance_EnterSceneReq)]
		private void EnterGuildHall()
		{
			if (this.MyGuild == null || !this.EnterInstance(GuildHall, 0, GuildHallMap))
			{
				return;
			}
			this.Send((ushort)CmdGuildInstance.CmdGuildInstance_EnterSceneNtf, new CmdGuildInstanceEnterSceneNtf());
		}

		/// <summary>The guild's scene loaded: the server's clock (the party's hours while it runs) and the party as the role is in it.</summary>
		[AfterMapLoad]
		private void GuildHallLoaded()
		{
			if (this.State.Instance != GuildHall)
			{
				return;
			}
			this.SendPartyClock();
			this.PartyNewDay();
			CmdGuildPartyEnterNtf enter = new CmdGuildPartyEnterNtf();
			enter.data = this.world.Party;
			enter.quizCount = (uint)this.world.QuizCount;
			enter.quizeId = (uint)this.world.QuizId;
			enter.lastQuizeTime = this.world.QuizTime;
			enter.myQuizOkNum = this.State.QuizOk;
			enter.myQuizProgress = (uint)this.State.QuizProgress;
			enter.myQuizTotalExp = this.State.QuizExp;
			enter.myLastQuizAnswer = this.State.QuizAnswer;
			enter.myLastQuizOk = this.State.QuizAnswerOk;
			enter.myToastCount = this.State.Toasts;
			foreach (Session member in this.InGuildHall(this.MyGuild))
			{
				enter.members.Add(new GuildPartyMember { roleId = member.Role.roleId, roleName = member.Role.name, quizeOkNum = member.State.QuizOk });
			}
			this.Send((ushort)CmdGuildParty.CmdGuildParty_EnterNtf, enter);
		}

		/// <summary>The members of the guild in its scene.</summary>
		private List<Session> InGuildHall(Guild guild)
		{
			return this.world.InWorld().FindAll((s) => s.State.Instance == GuildHall && guild != null && s.State.GuildUid == guild.Info.uid);
		}

		public void SendPartyClock()
		{
			CmdRoleServerTimeNtf time = new CmdRoleServerTimeNtf();
			time.serverTime = (uint)(World.Now() + this.world.PartyClock);
			this.Send((ushort)CmdRole.CmdRole_ServerTimeNtf, time);
		}

		/// <summary>A new party (its start) starts the role's answers and toasts anew.</summary>
		private void PartyNewDay()
		{
			if (this.State.PartyStart != this.world.Party.startTime)
			{
				this.State.PartyStart = this.world.Party.startTime;
				this.State.QuizOk = 0;
				this.State.QuizProgress = 0;
				this.State.QuizExp = 0;
				this.State.QuizAnswer = 0;
				this.State.QuizAnswerOk = false;
				this.State.Toasts = 0;
			}
		}

		/// <summary>The party's state (World.GuildDaily.cs "party" line) to a member of a guild; in the guild's scene the quiz's.</summary>
		public void PartyChanged(bool quizEnded)
		{
			this.SendPartyClock();
			this.PartyNewDay();
			CmdGuildPartyDataNtf data = new CmdGuildPartyDataNtf();
			data.data = this.world.Party;
			if (this.State.Instance != GuildHall)
			{
				this.Send((ushort)CmdGuildParty.CmdGuildParty_DataNtf, data);
				return;
			}
			if (quizEnded)
			{
				// The quiz over: its prize is the exp of the right answers (counted as they came).
				this.Send((ushort)CmdGuildParty.CmdGuildParty_QuizEndNtf, new CmdGuildPartyQuizEndNtf());
			}
			this.Send((ushort)CmdGuildParty.CmdGuildParty_DataNtf, data);
			if (this.world.Party.state == 3)
			{
				CmdGuildPartyQuizeUpdateNtf update = new CmdGuildPartyQuizeUpdateNtf();
				update.quizeCount = this.world.QuizCount;
				update.lastQuizeTime = this.world.QuizTime;
				update.remainQuizeTime = QuizSeconds;
				this.Send((ushort)CmdGuildParty.CmdGuildParty_QuizeUpdateNtf, update);
				CmdGuildPartyQuizNtf quiz = new CmdGuildPartyQuizNtf();
				quiz.quizId = this.world.QuizId;
				this.Send((ushort)CmdGuildParty.CmdGuildParty_QuizNtf, quiz);
			}
		}

		private const int Crystal = 5;

		/// <summary>The time to answer a question, in s.</summary>
		private const uint QuizSeconds = 30;

		/// <summary>
		/// The role's answer to the party's question (its 1-based choice), once a question: right when it is the row's result;
		/// a right answer gives the exp standard of the role's level (LevelInfo).
		/// </summary>
		[Answers((int)CmdGuildParty.CmdGuildParty_QuizAnswerReq)]
		private void PartyQuizAnswer(CmdGuildPartyQuizAnswerReq req)
		{
			GuildPartyQuizInfo quiz;
			this.PartyNewDay();
			if (this.State.Instance != GuildHall || this.world.Party.state != 3 || this.State.QuizProgress >= this.world.QuizCount
				|| !this.world.Table<GuildPartyQuizInfo>().TryGetValue(this.world.QuizId, out quiz))
			{
				return;
			}
			this.State.QuizProgress = this.world.QuizCount;
			this.State.QuizAnswer = req.result;
			this.State.QuizAnswerOk = req.result == quiz.result;
			LevelInfo level;
			if (this.State.QuizAnswerOk)
			{
				this.State.QuizOk++;
				this.State.QuizExp += this.world.Table<LevelInfo>().TryGetValue((int)this.Role.level, out level) ? (uint)level.expStandard : 0;
			}
			CmdGuildPartyQuizAnswerRes res = new CmdGuildPartyQuizAnswerRes();
			res.isOk = this.State.QuizAnswerOk;
			res.myQuizOkNum = this.State.QuizOk;
			res.myQuizTotalExp = this.State.QuizExp;
			res.myQuizProgress = (uint)this.State.QuizProgress;
			res.myLastQuizAnswer = req.result;
			this.Send((ushort)CmdGuildParty.CmdGuildParty_QuizAnswerRes, res);
		}

		/// <summary>
		/// A toast at the party once its quiz ended (GuildPartyToastInfo of the kind: its price in moneyType, its drop given as
		/// one item, its crystal), a few times (constant 183).
		/// </summary>
		[Answers((int)CmdGuildParty.CmdGuildParty_ToastReq)]
		private void PartyToast(CmdGuildPartyToastReq req)
		{
			GuildPartyToastInfo toast;
			this.PartyNewDay();
			if (this.State.Instance != GuildHall || this.world.Party.state != 1 || this.State.Toasts >= int.Parse(this.world.Table<ConstData>()[183].constdata)
				|| !this.world.Table<GuildPartyToastInfo>().TryGetValue(req.toastType, out toast) || !this.ChangeMoney(toast.moneyType, -toast.moneyValue))
			{
				return;
			}
			this.State.Toasts++;
			CmdGuildPartyToastRes res = new CmdGuildPartyToastRes();
			res.toastType = req.toastType;
			res.myToastCount = this.State.Toasts;
			if (toast.dropId != 0 && this.GiveItem(toast.dropId, 1))
			{
				res.prizeItems.Add(new GuildPartyItem { infoId = (uint)toast.dropId, num = 1 });
			}
			if (toast.prizeMoneyValue > 0 && this.ChangeMoney(Crystal, toast.prizeMoneyValue))
			{
				res.addMoneyType = Crystal;
				res.addMoneyValue = (uint)toast.prizeMoneyValue;
			}
			this.Send((ushort)CmdGuildParty.CmdGuildParty_ToastRes, res);
		}

		// ---- The guild's tasks ----

		/// <summary>
		/// The role's guild task of the day (at world entry, and on a new day: World.GuildDaily.cs "guildtasks"): the first
		/// GuildTaskInfo row of class 1 that it has not handed in that day, none when it handed them all in.
		/// </summary>
		public void SendGuildTask(bool newDay)
		{
			if (this.MyGuild == null)
			{
				return;
			}
			if (newDay || this.State.GuildTaskDay != World.Now() / Day)
			{
				this.State.GuildTaskDay = World.Now() / Day;
				this.State.GuildTasksDone = 0;
			}
			CmdGuildTaskDataNtf ntf = new CmdGuildTaskDataNtf();
			ntf.buildTask = this.GuildTask();
			this.Send((ushort)CmdGuildTask.CmdGuildTask_DataNtf, ntf);
		}

		private GuildBuildTask GuildTask()
		{
			GuildBuildTask task = new GuildBuildTask { task = new GuildBuildTask.Task(), ring = this.State.GuildTasksDone + 1 };
			GuildTaskInfo info = this.GuildTaskRow();
			if (info != null)
			{
				task.task.taskId = info.id;
				task.task.totalProcess = info.totalProcess;
			}
			return task;
		}

		private GuildTaskInfo GuildTaskRow()
		{
			List<GuildTaskInfo> rows = new List<GuildTaskInfo>(this.world.Table<GuildTaskInfo>().Values).FindAll((t) => t.taskClass == 1);
			return this.State.GuildTasksDone < rows.Count ? rows[this.State.GuildTasksDone] : null;
		}

		[AtWorldEntry]
		private void GuildTaskAtWorldEntry()
		{
			this.SendGuildTask(false);
		}

		/// <summary>
		/// The guild task handed in at its NPC (a talk task is done once it is spoken to): its coin, contribution, the guild's
		/// funds and the role's bonus, and the next task of the day.
		/// </summary>
		[Answers((int)CmdGuildTask.CmdGuildTask_TalkReq)]
		private void GuildTaskTalk(CmdGuildTaskTalkReq req)
		{
			GuildTaskInfo info = this.MyGuild == null ? null : this.GuildTaskRow();
			if (info == null || info.id != req.taskId || info.target != 1)
			{
				return;
			}
			this.State.GuildTasksDone++;
			this.ChangeMoney(3, info.coin);
			this.State.GuildContribution += (uint)info.contribution;
			this.SendContribution(false);
			this.MyGuild.Info.money += info.money;
			this.State.GuildBonus += info.bonus;
			CmdGuildTaskTalkRes res = new CmdGuildTaskTalkRes();
			res.taskId = req.taskId;
			this.Send((ushort)CmdGuildTask.CmdGuildTask_TalkRes, res);
			CmdGuildTaskRewardNtf reward = new CmdGuildTaskRewardNtf();
			reward.bonus = info.bonus;
			reward.money = (uint)info.money;
			this.Send((ushort)CmdGuildTask.CmdGuildTask_RewardNtf, reward);
			CmdGuildTaskBuildTaskNtf next = new CmdGuildTaskBuildTaskNtf();
			next.buildTask = this.GuildTask();
			this.Send((ushort)CmdGuildTask.CmdGuildTask_BuildTaskNtf, next);
			this.GuildChanged(this.MyGuild, null);
		}
	}
}
