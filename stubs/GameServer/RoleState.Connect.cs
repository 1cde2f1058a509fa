// Stand-in of the game's world and game servers: where the role is (its map and line).
namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The map the role is on (0: not moved yet, the first map of map.xml) and its line.</summary>
		public uint MapId;
		public int Line = 1;
	}
}
