// Stand-in of the game's world and game servers: what it keeps of a role's companions and looks (hallow, wings,
// pets, mounts, spirit, fashion, transformer, magic book).
namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The hallow's level and the experience gained in it (a new role's hallow is at level 1).</summary>
		public int HallowLevel = 1;
		public int HallowExp;

		/// <summary>The role's wings (WingInfo id) and their levels; none until the first world entry gives the
		/// first wing of the role's class.</summary>
		public readonly System.Collections.Generic.Dictionary<int, uint> Wings = new System.Collections.Generic.Dictionary<int, uint>();

		/// <summary>The god wing's level (0: not raised yet) and the value gained toward the next.</summary>
		public uint GodWingLevel;
		public uint GodWingValue;

		/// <summary>The role's mount (HorseInfo id, level, experience), the first of the table given at the first world
		/// entry; whether it is the one ridden.</summary>
		public int HorseInfoId;
		public uint HorseLevel = 1;
		public uint HorseExp;
		public bool HorseCurrent;

		/// <summary>The mount skins held (HorseSkinInfo id and the end of their time, 0: for ever), the first of the table
		/// given at the first world entry; the skin ridden with (0: none).</summary>
		public readonly System.Collections.Generic.Dictionary<int, uint> HorseSkins = new System.Collections.Generic.Dictionary<int, uint>();
		public int HorseSkinOn;

		/// <summary>The spirits activated (SpiritInfo id and the end of their time); the one sent out (0: none).</summary>
		public readonly System.Collections.Generic.Dictionary<uint, uint> Spirits = new System.Collections.Generic.Dictionary<uint, uint>();
		public uint SpiritOut;

		/// <summary>The transformation rings activated (TransformerInfo id) with their level and star.</summary>
		public readonly System.Collections.Generic.Dictionary<uint, uint[]> Rings = new System.Collections.Generic.Dictionary<uint, uint[]>();

		/// <summary>The pets held (the first of the table given at the first world entry), by PetInfo id; the one out
		/// fighting (0: none).</summary>
		public readonly System.Collections.Generic.Dictionary<uint, Proto.PetData> Pets = new System.Collections.Generic.Dictionary<uint, Proto.PetData>();
		public uint PetOut;

		/// <summary>The fashions held (FashionDress faionDressId and its row, the first of the table given at the first
		/// world entry), the one worn (0: none), the charm rank reached (FashionDressCharm id, 0: none).</summary>
		public readonly System.Collections.Generic.Dictionary<uint, uint> Fashions = new System.Collections.Generic.Dictionary<uint, uint>();
		public uint FashionOn;
		public uint CharmId;

		/// <summary>The magic book's level.</summary>
		public uint MagicBookLevel = 1;
	}
}
