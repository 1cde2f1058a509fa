// Stand-in of the game's world and game servers: what it keeps of a role's activities, welfare, draws, tasks and settings.
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The server activities' rows taken (exchanged, bought...) by activity id and row index: how many times.</summary>
		public readonly Dictionary<uint, Dictionary<uint, uint>> ActivityTaken = new Dictionary<uint, Dictionary<uint, uint>>();

		/// <summary>The lucky round's free spins used, its spins and the prizes won.</summary>
		public uint LuckyFreeUsed;
		public uint LuckySpins;
		public readonly List<ActivityTurntableItem> LuckyWon = new List<ActivityTurntableItem>();

		/// <summary>The month's sign-ins, the time of the last one of a day, and the make-ups left.</summary>
		public uint SignTimes;
		public uint SignTime;
		public uint SignExtraTimes;

		/// <summary>The 7-day gift's days taken and the time of the last.</summary>
		public uint SevenDayTimes;
		public uint SevenDayTime;

		/// <summary>The day's activeness points and its reward boxes taken (bit i: box i).</summary>
		public uint ActiveScore;
		public uint ActiveTaken;

		/// <summary>The main task the role follows (0: its first), its progress, and the tasks it finished.</summary>
		public int MainTask;
		public int MainTaskProcess;
		public readonly List<int> FinishedTasks = new List<int>();

		/// <summary>The lotto's free draw of the day used, its draws, and the prizes drawn.</summary>
		public bool LottoFreeUsed;
		public uint LottoDraws;
		public readonly List<TurntableDrawHistroyData> LottoWon = new List<TurntableDrawHistroyData>();

		/// <summary>The VIP gifts bought (bit n: VIP n's).</summary>
		public ulong VipGifts;

		/// <summary>The online gifts taken today and the time of the last, the seconds online before this login, and its time.</summary>
		public uint OnlineGifts;
		public uint OnlineGiftTime;
		public uint OnlineStored;
		public uint OnlineSince;

		/// <summary>The missed activities won back, by RetrieveInfo id: how many times.</summary>
		public readonly Dictionary<int, uint> Retrieved = new Dictionary<int, uint>();

		/// <summary>The 7-day goals taken: day (from 1) * 100 + goal type.</summary>
		public readonly HashSet<int> SevenGoalsTaken = new HashSet<int>();

		/// <summary>The next-day reward taken.</summary>
		public bool NextDayTaken;

		/// <summary>The level gifts taken, by level.</summary>
		public readonly List<int> LevelGifts = new List<int>();

		/// <summary>The guide's steps finished.</summary>
		public readonly HashSet<uint> GuideSteps = new HashSet<uint>();
	}
}
