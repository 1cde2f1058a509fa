// Stand-in of the game's world and game servers: what it keeps of a role's items: the bag, the worn equipment, the
// warehouse and the currencies.
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The bag's items by cell (0 is the first cell).</summary>
		public readonly SortedDictionary<uint, Item> Bag = new SortedDictionary<uint, Item>();

		/// <summary>The bag's open cells, the most it can have and how many times it was expanded.</summary>
		public uint BagSize = 25;
		public uint MaxBagSize = 200;
		public uint BagExpands;

		/// <summary>The worn equipment by body position (BodyPosition), of the role's occupation.</summary>
		public readonly SortedDictionary<uint, Item> Body = new SortedDictionary<uint, Item>();

		/// <summary>The strengthening of each body position (BodyPosition).</summary>
		public readonly SortedDictionary<uint, BodyPositionData> BodyData = new SortedDictionary<uint, BodyPositionData>();

		/// <summary>The warehouse's pages (from 0) of 25 cells, their items by cell, and how many pages are open.</summary>
		public readonly Dictionary<uint, SortedDictionary<uint, Item>> Depot = new Dictionary<uint, SortedDictionary<uint, Item>>();
		public uint DepotPages = 1;

		/// <summary>The currencies by CurrencyType (1 ticket, 2 cyanite, 3 coin, 4 star, 5 magic crystal, 12 element).</summary>
		public readonly Dictionary<int, ulong> Money = new Dictionary<int, ulong>();

		/// <summary>The last item id handed out to the role.</summary>
		public ulong LastItemId;

		/// <summary>The monster atlas's cards the role has (MonsterGuideInfo id): their level and kills.</summary>
		public readonly SortedDictionary<uint, MonsterDataInfo> AtlasCards = new SortedDictionary<uint, MonsterDataInfo>();

		/// <summary>The collection cards the role has: the step it holds (CollectionCardTable id) by card (id / 100).</summary>
		public readonly SortedDictionary<uint, uint> CollectionCards = new SortedDictionary<uint, uint>();

		/// <summary>The god equipment collections (GodEquipInfo id): the pieces put in and the attributes activated.</summary>
		public readonly Dictionary<int, DB.GodEquip> GodEquips = new Dictionary<int, DB.GodEquip>();

		/// <summary>The temporary bag (what did not go into the bag, by cell from 0), and whether a new role's was given.</summary>
		public readonly List<TempItemBag> TempBag = new List<TempItemBag>();
		public bool StartingTempBagGiven;

		/// <summary>How many re-attributes the role made (each gives the next ReAttrDesExInfo row).</summary>
		public uint ReAttrRolls;

		/// <summary>The excellent attributes' values that refines raised, by item id (type -> value).</summary>
		public readonly Dictionary<ulong, SortedDictionary<uint, uint>> ExtAttrs = new Dictionary<ulong, SortedDictionary<uint, uint>>();

		/// <summary>Whether the bag and the equipment a new role starts with were given.</summary>
		public bool StartingBagGiven;
		public bool StartingBodyGiven;
	}
}
