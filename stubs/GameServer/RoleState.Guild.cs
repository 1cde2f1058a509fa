// Stand-in of the game's world and game servers: what it keeps of a role's guild (the guild itself is in World.Guild.cs).
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The uid of the role's guild, 0 without one.</summary>
		public ulong GuildUid = 0;

		/// <summary>The role's guild contribution, to spend.</summary>
		public uint GuildContribution = 0;

		/// <summary>The day's donations of each kind (GuildContribution id).</summary>
		public readonly Dictionary<uint, GuildContributionInfo> GuildDonations = new Dictionary<uint, GuildContributionInfo>();

		/// <summary>The funds the role's donations added today, the day it counts, and the prizes taken of it (a bit each).</summary>
		public uint GuildDonatedToday = 0;
		public uint GuildDonatedDay = 0;
		public uint GuildPrizeFlags = 0;

		/// <summary>The guild bonus the role's donations earned it, not yet taken; the offline-exp times it took on the day it last took one.</summary>
		public int GuildBonus = 0;
		public uint GuildOffExpTaken = 0;
		public uint GuildOffExpTime = 0;

		/// <summary>The blessing of each make of the guild's workshops (GuildEquipMakingInfo id).</summary>
		public readonly Dictionary<int, int> GuildMakeBless = new Dictionary<int, int>();

		/// <summary>The guild skills the role learned (GuildPassiveSkillInfo id) and their levels.</summary>
		public readonly Dictionary<uint, uint> GuildSkills = new Dictionary<uint, uint>();

		/// <summary>The guild caravan the role accepted (its goods, GuildCaravanTagInfo), and when it last arrived.</summary>
		public readonly List<GuildCaravanTarget> Caravan = new List<GuildCaravanTarget>();
		public uint CaravanArrived = 0;
		public int CaravanSeekHelps = 0;

		/// <summary>How many of each guild mall goods (ShopItenInfo id) the role bought.</summary>
		public readonly Dictionary<int, int> GuildMallBought = new Dictionary<int, int>();

		/// <summary>When the role last left its guild's monster invasion.</summary>
		public readonly GuildInstanceRecord InvasionRecord = new GuildInstanceRecord { activityId = 1 };
	}
}
