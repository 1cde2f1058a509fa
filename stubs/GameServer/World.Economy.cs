// Stand-in of the game's world and game servers: the player market's listings; the match queues and the PvP instances,
// whose matches and ends a real server starts; here they are lines typed into its standard input.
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
		/// "match": every match queue of a PvP instance is matched; its roles enter the instance, taking the two camps in
		/// turn.
		/// </summary>
		[Typed("match")]
		private void Match(string rest)
		{
			List<Session> queued = this.InWorld().FindAll((s) => s.State.MatchType == (int)InstanceType.InstanceType_PVP && s.State.MatchInstance != 0);
			foreach (int instance in new HashSet<int>(queued.ConvertAll((s) => s.State.MatchInstance)))
			{
				List<Session> players = queued.FindAll((s) => s.State.MatchInstance == instance);
				for (int i = 0; i < players.Count; i++)
				{
					players[i].State.PvpCamp = i % 2 + 1;
				}
				List<PVPRoleInfo> roles = players.ConvertAll((s) => this.PvpRole(s.Role));
				foreach (Session player in players)
				{
					player.EnterPvp(instance, roles, player.State.PvpCamp);
				}
				Console.WriteLine("[console] match: " + players.Count + " in PvP instance " + instance);
			}
		}

		/// <summary>The links whose roles are in the PvP instance.</summary>
		private List<Session> InPvp(int instance)
		{
			return this.InWorld().FindAll((s) => s.State.PvpInstance == instance);
		}

		/// <summary>
		/// "pvpkill KILLER VICTIM": in its PvP instance the first role kills the second (a role of the stand-in's, or one
		/// there); both, with the killer's score and kills up, go to every role there (the instance's HUD).
		/// </summary>
		[Typed("pvpkill")]
		private void Kill(string names)
		{
			string[] parts = names.Split(' ');
			RoleBase killer = this.RoleNamed(parts[0]);
			RoleBase victim = parts.Length > 1 ? this.RoleNamed(parts[1]) : null;
			if (killer == null || victim == null || this.StateOf(killer).PvpInstance == 0)
			{
				Console.WriteLine("[console] pvpkill: a role in a PvP instance and another role are needed");
				return;
			}
			RoleState state = this.StateOf(killer);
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
		/// "pvpend CAMP": every PvP instance ends, won by that camp (1 or 2); each role there gets its result and, in the
		/// ELO-matched ones, its new high ladder score (20 up for a win, 10 down for a loss).
		/// </summary>
		[Typed("pvpend")]
		private void PvpEnd(string camp)
		{
			foreach (Session session in this.InWorld().FindAll((s) => s.State.PvpInstance != 0))
			{
				RoleState state = session.State;
				CmdPVPInstanceEndNtf ntf = new CmdPVPInstanceEndNtf();
				ntf.insInfoId = state.PvpInstance;
				ntf.result = camp == state.PvpCamp.ToString() ? 1 : 0;
				ntf.oldEloValue = (int)state.EloValue;
				ntf.changeElo = ntf.result == 1 ? 20 : -10;
				state.EloValue = (uint)Math.Max(0, ntf.oldEloValue + ntf.changeElo);
				state.EloJoinedToday++;
				state.PvpInstance = 0;
				state.PvpKills = 0;
				state.PvpStreak = 0;
				session.Send((ushort)CmdPVPInstance.CmdPVPInstance_EndNtf, ntf);
			}
		}
	}
}
