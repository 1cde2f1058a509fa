// Stand-in of the game's world and game servers: what it keeps of a role's guild (the guild itself is in World.Guild.cs).
namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The uid of the role's guild, 0 without one.</summary>
		public ulong GuildUid = 0;
	}
}
