// Stand-in of the game's world and game servers: the instances of the role (the one it is in, where it came from, its story
// records and stars).
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The kind of instance the role is in (InstanceType_None when it is on a map of the world), its row and map.</summary>
		public InstanceType Instance = InstanceType.InstanceType_None;
		public int InstanceInfoId;
		public uint InstanceMapId;
		public uint InstanceEnterTime;

		/// <summary>Whether the instance's cutscene has played, and whether its fight has ended.</summary>
		public bool CutscenePlayed;
		public bool InstanceEnded;

		/// <summary>The endless trial's layer the role started at.</summary>
		public uint TrainLayer;

		/// <summary>The endless trial's coin spent in its store this run, and its goods bought (EndlessTrialShopInfo id: count).</summary>
		public uint TrainCoinSpent;
		public readonly Dictionary<int, uint> TrainBought = new Dictionary<int, uint>();

		/// <summary>Whether the story instance's quick end was pushed, and the client's answer is awaited.</summary>
		public bool QuickEndAsked;

		/// <summary>The map, line and place the role entered the instance from, where it goes back.</summary>
		public uint ReturnMapId;
		public int ReturnLine = 1;
		public float ReturnPosX, ReturnPosY;

		/// <summary>The story instances the role has played (by row), and the star reward tier it has reached.</summary>
		public readonly SortedDictionary<int, InstanceStory> Stories = new SortedDictionary<int, InstanceStory>();
		public uint StoryTargetStarId;

		/// <summary>
		/// The event instances the role has entered (by row): its count of the day, its last score, a reward not taken, the endless
		/// trial's best layer.
		/// </summary>
		public readonly SortedDictionary<int, ActivityInstance> Activities = new SortedDictionary<int, ActivityInstance>();

		/// <summary>The trial tower's floor the role climbs next (chapter, level) and the highest it cleared.</summary>
		public uint TowerMode = 1;
		public uint TowerGate = 1;
		public uint TowerBestMode;
		public uint TowerBestGate;

		/// <summary>When the trial tower's daily prize is due again (0: due now).</summary>
		public uint TowerPrizeTime;

		/// <summary>The chests of the world bosses the role fought (by boss): open to take until taken that day.</summary>
		public readonly SortedDictionary<int, WorldBossBottomPrize> BossPrizes = new SortedDictionary<int, WorldBossBottomPrize>();

		/// <summary>The seconds of the ancient battlefield left to the role on the day (days since 1970) it counts.</summary>
		public uint BattlefieldLeft;
		public uint BattlefieldDay;

		/// <summary>The treasure wands the role has used, and the prize its last one stopped on, until taken.</summary>
		public uint TreasureDigs;
		public PandoraSpecialItems TreasurePrize;

		/// <summary>Whether a Pandora wand has led the role to its spot, where it digs.</summary>
		public bool PandoraLed;

		/// <summary>The role's entries of the team instances today (by activity), and the cards its last one offers.</summary>
		public readonly SortedDictionary<int, TeamInstanceDayTime> TeamTimes = new SortedDictionary<int, TeamInstanceDayTime>();
		public readonly List<int> TeamCards = new List<int>();

		/// <summary>The guild mates the role hired for team instances on day HiresDay, and until when it rests once hired itself.</summary>
		public uint Hires, HiresDay, HiredUntil;

		/// <summary>
		/// The Kundun boss: since when it stands for the role, the role's score, when its next challenge may come, and whether
		/// the award of its time waits to be taken.
		/// </summary>
		public uint KundunSince;
		public uint KundunScore;
		public uint KundunCdEnd;
		public bool KundunAward;
	}
}
