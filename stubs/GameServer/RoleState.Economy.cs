// Stand-in of the game's world and game servers: what it keeps of a role for the shops, the market, the auction house, the PvP and the leaderboards.
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>What the role bought in each normal shop (shop id -> goods id and count), for the goods with a limit.</summary>
		public readonly Dictionary<int, List<NormalShopItem>> ShopBought = new Dictionary<int, List<NormalShopItem>>();

		/// <summary>The goods on the shelves of the black market (4) and the rune shop (19) for the role: goods id, count left, price.</summary>
		public readonly Dictionary<int, List<BlackShopItem>> BlackGoods = new Dictionary<int, List<BlackShopItem>>();

		/// <summary>The black market or rune shop the role looked at last (a purchase there names no shop).</summary>
		public int BlackShop;

		/// <summary>The role's sales on the player market.</summary>
		public readonly List<MarketTradeRecord> MarketRecords = new List<MarketTradeRecord>();

		/// <summary>The auction house's page the role watches (null when it is not in it).</summary>
		public CmdAuctionWatchAuctionListReq AuctionWatch;

		/// <summary>The roles this role worshipped on the leaderboards today, and the day (server time) they count for.</summary>
		public readonly List<ulong> WorshipTargets = new List<ulong>();
		public uint WorshipDay;

		/// <summary>How often other roles worshipped this one.</summary>
		public int Worshipped;

		/// <summary>The role's place in the arena (0 until it first looks at it), its challenges today, their day and the last defeat.</summary>
		public uint ArenaRank;
		public int ArenaTimes;
		public uint ArenaLastTime;
		public uint ArenaLastDefeat;

		/// <summary>The arena challenge the role entered (ArenaInfo id and the opponent), fought when its map is loaded.</summary>
		public int ArenaFight;
		public ulong ArenaOpponent;

		/// <summary>The arena challenges the role made or was challenged in (its challenge record).</summary>
		public readonly List<DB.ArenaRecord> ArenaRecords = new List<DB.ArenaRecord>();

		/// <summary>The role's high ladder (ELO) score, and its matches today.</summary>
		public uint EloValue = 1000;
		public uint EloJoinedToday;

		/// <summary>The high ladder score at the end of the last season, and whether its season reward waits to be taken.</summary>
		public uint EloLastSeason;
		public bool EloSeasonRewardDue;

		/// <summary>The match queue the role waits in (instance type and id; 0 for none) and the PvP instance it is in.</summary>
		public int MatchType;
		public int MatchInstance;
		public int PvpInstance;
		public int PvpCamp;
		public int PvpKills;
		public int PvpStreak;

		/// <summary>The role's entries in each PvP instance (PVPInstanceInfo id): how often and when last, counted for the day.</summary>
		public readonly Dictionary<int, PVPInstance> PvpJoined = new Dictionary<int, PVPInstance>();

		/// <summary>The reward of the role's last PvP instance's end, not yet taken.</summary>
		public List<PVPItemInfo> PvpPrize = new List<PVPItemInfo>();

		/// <summary>The melee the role is in (MeleeInstanceInfo id; 0 for none).</summary>
		public int MeleeInstance;
	}
}
