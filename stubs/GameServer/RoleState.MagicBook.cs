// Stand-in of the game's world and game servers: what it keeps of a role's magic book chapters.
using System.Collections.Generic;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The chapter bag (position and chapter item id), filled at the first world entry.</summary>
		public readonly SortedDictionary<uint, int> ChapterBag = new SortedDictionary<uint, int>();
		public bool ChapterBagGiven;

		/// <summary>The chapters in the book's pages (page 1-5 and chapter item id).</summary>
		public readonly Dictionary<uint, uint> BookChapters = new Dictionary<uint, uint>();

		/// <summary>Each page's enchanted attribute values (kept) and an enchant not yet kept, by page.</summary>
		public readonly Dictionary<uint, List<uint>> PageEnchants = new Dictionary<uint, List<uint>>();
		public readonly Dictionary<uint, List<uint>> PageEnchantRolls = new Dictionary<uint, List<uint>>();
	}
}
