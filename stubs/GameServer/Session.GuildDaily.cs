// Stand-in of the game's world and game servers: the guild's daily activities (J39) beside the caravan of Session.Guild.cs:
// another member's caravan helped with its goods.
using System;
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
				foreach (GuildCaravanTagInfo goods in this.world.Table<GuildCaravanTagInfo>().Values)
				{
					state.Caravan.Add(new GuildCaravanTarget { tagId = goods.tagId, totalProgress = goods.progress });
				}
			}
			foreach (GuildCaravanTarget target in state.Caravan.FindAll((t) => !t.isCommit && !t.seekHelpFlag))
			{
				target.seekHelpFlag = true;
				state.CaravanSeekHelps++;
			}
			this.CaravanHelpAsked(guild, role.roleId, true);
			return true;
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
			CmdGuildMemberUpdateNtf update = new CmdGuildMemberUpdateNtf();
			update.memId = roleId;
			update.attrId = 10;
			update.intVal = asked ? 1u : 0u;
			this.SendToGuild(guild, (ushort)CmdGuild.CmdGuild_MemberUpdateNtf, update);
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
		/// The role delivers another member's goods, from its own bag or for their diamonds (spendTicket), a few times a day
		/// (constant 194): the goods are delivered for their owner, the helper gets their contribution (expBase).
		/// </summary>
		[Answers((int)CmdGuildCaravan.CmdGuildCaravan_HelpReq)]
		private void CaravanHelp(CmdGuildCaravanHelpReq req)
		{
			RoleState state = this.CaravanOf(req.roleId);
			GuildCaravanTarget target = state == null ? null : state.Caravan.Find((t) => t.tagId == req.tagId && t.seekHelpFlag && !t.isCommit);
			GuildCaravanTagInfo goods;
			if (this.State.CaravanHelpTime / Day != World.Now() / Day)
			{
				this.State.CaravanHelps = 0;
			}
			if (target == null || req.roleId == this.Role.roleId || !this.world.Table<GuildCaravanTagInfo>().TryGetValue(req.tagId, out goods)
				|| this.State.CaravanHelps >= int.Parse(this.world.Table<ConstData>()[194].constdata)
				|| !(req.useTicket ? this.ChangeMoney(1, -goods.spendTicket) : this.TakeItem(goods.param1, (uint)goods.progress)))
			{
				return;
			}
			target.curProgress = target.totalProgress;
			target.isCommit = true;
			this.State.CaravanHelps++;
			this.State.CaravanHelpTime = World.Now();
			this.State.GuildContribution += (uint)goods.expBase;
			this.SendContribution(false);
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
	}
}
