// Stand-in of the game's world and game servers: what it keeps of a role's daily guild activities (J39) beside
// RoleState.Guild.cs: the helps it gave to other members' caravans.
namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The helps the role gave to other members' caravans on the day of its last help, and when that was.</summary>
		public int CaravanHelps = 0;
		public uint CaravanHelpTime = 0;
	}
}
