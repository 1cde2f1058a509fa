// Stand-in of the game's world and game servers: what it keeps of a role's social side: its mail, friends, the friend
// requests it got and its blacklist, its team, its red packets and its enemies.
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The role's mail, oldest first; the welcome mail is put in at its first mail list.</summary>
		public readonly List<MailData> Mail = new List<MailData>();
		public bool WelcomeMailSent;

		/// <summary>The role's friends, the roles that asked to be its friends (not answered yet) and the roles it blocks.</summary>
		public readonly List<ulong> Friends = new List<ulong>();
		public readonly List<ulong> AskedBy = new List<ulong>();
		public readonly List<ulong> Blocked = new List<ulong>();
		/// <summary>The roles the role has private chats with (its recent chats).</summary>
		public readonly List<ulong> ChatRoles = new List<ulong>();

		/// <summary>The role's team (its members' role ids, the leader first: one list that each member's state holds; null
		/// when it is in none), the team's id, and the teams that invited the role (not answered yet), each with the role
		/// that sent the invitation.</summary>
		public List<ulong> Team;
		public uint TeamId;
		public readonly Dictionary<uint, ulong> TeamInvites = new Dictionary<uint, ulong>();
		/// <summary>Whether the role asked to leave its team for an instance of its own (its CmdTeamTmpLeaveReq, until its next
		/// map load), and whether it is on leave (from that instance's map load until it is back on a map out of any instance).</summary>
		public bool TeamTmpLeaveAsked, TeamTmpLeave;

		/// <summary>The event the role, leading its team, asked the members to agree to (null when none is asked) and the
		/// members who agreed (the leader first).</summary>
		public CmdTeamReqEventReq TeamEvent;
		public readonly List<ulong> TeamAgreed = new List<ulong>();

		/// <summary>The role's own red packets (null until its guild's packets are first asked for: then one of the first
		/// RedPacketInfo row, to give out) and the packets it opened.</summary>
		public List<SmpRedPacket> RedPackets;
		public int RedPacketOpens;

		/// <summary>The role's search for a team (its targets; null when it searches for none).</summary>
		public CmdTeamStartSearchReq TeamSearch;

		/// <summary>The roles that asked to join the team the role leads (not answered yet).</summary>
		public readonly List<ulong> TeamAsks = new List<ulong>();

		/// <summary>When the role's next recruiting notice may go out, to the world and to its guild (CmdTeamAnnounceInveite).</summary>
		public uint TeamAnnounceEnd, TeamGuildAnnounceEnd;

		/// <summary>The role's enemies, the roles that killed it in the world (each one's kills of it and the time of the last).</summary>
		public readonly List<EnemyData> Enemies = new List<EnemyData>();
	}
}
