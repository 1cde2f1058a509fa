// Stand-in of the game's world and game servers: what it keeps of a role's place and fight.
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class RoleState
	{
		// Where the role stands on its map and its HP.
		public float PosX = 64f;
		public float PosY = 64f;
		public int Hp = 1000;
		public int MaxHp = 1000;

		// The monsters placed on the role's map, by id, with their HP now.
		public readonly Dictionary<uint, MapMonster> Monsters = new Dictionary<uint, MapMonster>();

		// The loot lying on the role's map, by id; the last loot and buff ids given.
		public readonly Dictionary<uint, MapItem> Loot = new Dictionary<uint, MapItem>();
		public uint LastLoot;
		public ulong LastBuff;

		// The attack mode (AttackType: 0 peace); the revivals so far, the free ones used today.
		public uint PkType;
		public uint Relives;
		public uint FreeRelivesUsed;
	}
}
