// Stand-in of the game's world and game servers: what it keeps of a role's recharge offers.
namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The end of the time-limited gift offered (0: none offered yet), and whether it was bought.</summary>
		public uint TimeLimitGiftEnd;
		public bool TimeLimitGiftBought;
	}
}
