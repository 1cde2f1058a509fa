// Stand-in of the game's world and game servers: what it keeps of a role's place and fight.
namespace GameServer
{
	public partial class RoleState
	{
		// Where the role stands on its map (server units) and its HP.
		public float PosX = 64f;
		public float PosY = 64f;
		public int Hp = 1000;
		public int MaxHp = 1000;
	}
}
