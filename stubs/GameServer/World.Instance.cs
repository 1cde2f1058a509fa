// Stand-in of the game's world and game servers: the fights of the instances, ended when typed into its standard input.
using System;
using System.Collections.Generic;
using System.Text;
using Proto;

namespace GameServer
{
	public partial class World
	{
		/// <summary>The world bosses killed (by boss: its killer), and the damage of their last fight.</summary>
		public readonly Dictionary<int, WorldBossData> KilledBosses = new Dictionary<int, WorldBossData>();
		public readonly Dictionary<int, List<WorldBossLastDmgRankEntry>> BossRanks = new Dictionary<int, List<WorldBossLastDmgRankEntry>>();

		/// <summary>The endless trial's best layer reached on the server, by any role.</summary>
		public uint TrainServerLayer;

		/// <summary>
		/// "clear NAME": the fight of the instance that role NAME is in is won (its waves, score and end pushes); on a map of
		/// the world, the world boss there is killed by that role.
		/// </summary>
		[Typed("clear")]
		private void ClearInstance(string name)
		{
			Session session = this.InWorld().Find((s) => Encoding.UTF8.GetString(s.Role.name ?? new byte[0]) == name);
			if (session == null)
			{
				Console.WriteLine("[console] clear: no role " + name + " in the world");
				return;
			}
			session.ClearInstance();
		}

		/// <summary>
		/// "kalima": the Kalima instances' hour comes (TeamInstanceInfo activeId 6, startTime H#M), as a real server's clock
		/// reaches it: the server's clock (pushed to the roles) a minute after its start; "kalima end": the real clock again.
		/// </summary>
		[Typed("kalima")]
		private void KalimaHour(string rest)
		{
			this.ManorClock = 0;
			foreach (TeamInstanceInfo info in this.Table<TeamInstanceInfo>().Values)
			{
				if (info.activeId == 6 && rest != "end")
				{
					string[] time = info.startTime.Split('#');
					this.ManorClock = Now() / 86400 * 86400 + long.Parse(time[0]) * 3600 + long.Parse(time[1]) * 60 + 60 - Now();
				}
			}
			this.InWorld().ForEach((s) => s.SendServerTime());
			Console.WriteLine("[console] kalima " + (this.ManorClock == 0 ? "closed" : "open"));
		}

		/// <summary>"kundun end": the Kundun boss' time is over: each role in the world that scored gets its result and award.</summary>
		[Typed("kundun")]
		private void KundunEnd(string rest)
		{
			this.InWorld().ForEach((s) => s.EndKundun());
		}

		/// <summary>"eventmatch": every role waiting in the match queue of an event instance enters it.</summary>
		[Typed("eventmatch")]
		private void MatchEvents(string rest)
		{
			foreach (Session session in this.InWorld().FindAll((s) => s.State.MatchType == (int)InstanceType.InstanceType_Activity && s.State.MatchInstance != 0))
			{
				int instance = session.State.MatchInstance;
				session.State.MatchType = 0;
				session.State.MatchInstance = 0;
				Console.WriteLine("[console] eventmatch: " + Encoding.UTF8.GetString(session.Role.name ?? new byte[0]) + " in event instance " + instance);
				session.EnterActivity(instance);
			}
		}
	}
}
