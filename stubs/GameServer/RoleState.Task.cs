// Stand-in of the game's world and game servers: what it keeps of a role's bounty and branch tasks and its event reminders.
using System.Collections.Generic;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The event reminders the role keeps on (the settings' push page), by EventStartInfo id.</summary>
		public readonly List<int> MsgPush = new List<int>();
	}
}
