// Stand-in of the game's world and game servers: what it keeps of a role's bounty and branch tasks and its event reminders.
using System.Collections.Generic;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The event reminders the role keeps on (the settings' push page), by EventStartInfo id.</summary>
		public readonly List<int> MsgPush = new List<int>();

		/// <summary>The bounties offered (TaskInfo ids; empty: not dealt yet), the one accepted (0: none) and those handed in.</summary>
		public readonly List<int> Bounties = new List<int>();
		public int BountyAccepted;
		public readonly HashSet<int> BountiesDone = new HashSet<int>();

		/// <summary>The bounties of the day finished for diamonds (the task window's finish-all), counted beside those handed in.</summary>
		public int BountiesBought;

		/// <summary>The day's bounties finished: handed in and bought.</summary>
		public int BountiesOfDay { get { return this.BountiesDone.Count + this.BountiesBought; } }

		/// <summary>The branch task the role holds (0: its first, -1: none left).</summary>
		public int BranchTask;
	}
}
