// Stand-in of the game's world and game servers: what it keeps of a role's place and fight.
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class RoleState
	{
		// Where a new role starts (x and y, by the town's Old Ranger); where the role stands on its map and its HP.
		public const float Start = 64f;
		public float PosX = Start;
		public float PosY = Start;
		public int Hp = 1000;
		public int MaxHp = 1000;

		// The monsters placed on the role's map, by id, with their HP now.
		public readonly Dictionary<uint, MapMonster> Monsters = new Dictionary<uint, MapMonster>();

		// The loot lying on the role's map, by id; the last loot and buff ids given.
		public readonly Dictionary<uint, MapItem> Loot = new Dictionary<uint, MapItem>();
		public uint LastLoot;
		public ulong LastBuff;

		// The attack mode (AttackType: 0 peace); the revivals so far, the free ones used on the day of FreeReliveTime.
		public uint PkType;
		public uint Relives;
		public uint FreeRelivesUsed;
		public uint FreeReliveTime;

		// The HP and MP potion pools (ConstData 3 and 4 hold how much they take): what a new role starts with.
		public int HpPool = 1000;
		public int MpPool = 1000;

		// The hang settings' switches: offline messages received, no disturbing.
		public bool RecvMsg = true;
		public bool NoDisturb;

		// When the role last left the world (0: it did not), and the offline time and reward waiting to be taken.
		public long LeftAt;
		public uint OffSeconds;

		// The level seal: the level it holds at (0: the first seal row, set at world entry), the exp saved behind it, when it
		// opens. The exp ball: what it holds still and held at first.
		public uint SealLevel;
		public long SealExp = 1500;
		public uint SealTime;
		public ulong ExpBallLeft = 4000;
		public ulong ExpBallTotal = 5000;

		// The practice: the practice exp the role holds, when its practice time ends, the practice scrolls it used.
		public ulong PracticeExp;
		public uint PracticeEnd;
		public uint PracticeScrolls;
	}
}
