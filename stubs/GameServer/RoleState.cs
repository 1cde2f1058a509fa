// Stand-in of the game's world and game servers: what it keeps of one role while it runs, beside its RoleBase.
using Proto;

namespace GameServer
{
	/// <summary>
	/// The plain state of one role (level, bag, currency, guild, team, mail...) that the jobs' screens need to agree with each
	/// other; each job's part adds its own fields in its own RoleState.*.cs file.
	/// </summary>
	public partial class RoleState
	{
		public readonly RoleBase Role;

		public RoleState(RoleBase role)
		{
			this.Role = role;
		}
	}
}
