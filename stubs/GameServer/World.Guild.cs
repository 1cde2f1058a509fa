// Stand-in of the game's world and game servers: the guilds that roles create and join, kept plainly while it runs.
using System;
using System.Collections.Generic;
using System.Text;
using Proto;

namespace GameServer
{
	/// <summary>One guild: its base info as the client reads it, its members, the roles asking to join, its events.</summary>
	public class Guild
	{
		public readonly GuildBaseInfo Info = new GuildBaseInfo();
		public readonly List<GuildMemberInfo> Members = new List<GuildMemberInfo>();
		public readonly List<GuildRequestJoinInfo> Requests = new List<GuildRequestJoinInfo>();
		public readonly List<GuildEventInfo> Events = new List<GuildEventInfo>();
		public readonly List<GuildContriRecInfo> Donations = new List<GuildContriRecInfo>();

		/// <summary>The guild's guard-home task: its target (GuildGuardHomeInfo), stars, progress, start and refreshes.</summary>
		public readonly GuildGuardHomeData GuardHome = new GuildGuardHomeData { targetId = 1, curStar = 1, totalStar = 3, totalProcess = 20 };

		/// <summary>
		/// The guard home's start time (s after midnight) that its leader set last, on day GuardHomeTimeDay, and the one before,
		/// which holds on that day; the day its refreshes (GuardHome.refreshTimes) count for.
		/// </summary>
		public uint GuardHomeTime = 73800, GuardHomeTimeBefore = 73800, GuardHomeTimeDay, GuardHomeDay;

		/// <summary>
		/// The guild's monster invasion (its instance, activity 1): the difficulty it may open, the one open (lastInsId) since
		/// createTime, the day it last ran (lastTime), its members in it; the waves held and each member's score.
		/// </summary>
		public readonly GuildInstanceInfo Invasion = new GuildInstanceInfo { activityId = 1, curOpenedMode = 1, definiteMode = 1, definiteTime = 73800, curDefiniteTime = 73800 };
		public int InvasionWaves;
		public readonly Dictionary<ulong, uint> InvasionScores = new Dictionary<ulong, uint>();

		/// <summary>The dragon crusade's boss the leader named the guild's target.</summary>
		public int BossTarget;

		/// <summary>The level of each building (GuildBuildingType; the main hall's is the guild's level).</summary>
		public readonly SortedDictionary<int, int> Buildings = new SortedDictionary<int, int>
		{
			{ 1, 1 }, { 2, 1 }, { 3, 1 }, { 4, 1 }, { 5, 1 }, { 7, 1 }, { 8, 1 },
		};

		public GuildSmpInfo Summary()
		{
			GuildSmpInfo smp = new GuildSmpInfo();
			smp.uid = this.Info.uid;
			smp.id = this.Info.id;
			smp.name = this.Info.name;
			smp.leaderName = this.Info.leaderName;
			smp.leaderId = this.Info.leaderId;
			smp.level = this.Info.level;
			smp.memCount = this.Members.Count;
			smp.limitType = this.Info.limitType;
			smp.limitLevel = this.Info.limitLevel;
			smp.declaration = this.Info.context;
			return smp;
		}

		public GuildMemberInfo Member(ulong roleId)
		{
			return this.Members.Find((m) => m.roleId == roleId);
		}

		/// <summary>Adds an event of the log (1 created, 2 left, 3 joined, 4 position changed).</summary>
		public GuildEventInfo AddEvent(uint eventId, byte[] operatorName, string param)
		{
			GuildEventInfo info = new GuildEventInfo();
			info.eventId = eventId;
			info.operatorName = operatorName;
			info.strParam = Encoding.UTF8.GetBytes(param ?? "");
			info.createTime = World.Now();
			this.Events.Add(info);
			return info;
		}
	}

	public partial class World
	{
		private readonly List<Guild> guilds = new List<Guild>();

		/// <summary>The dragon crusade (the guild boss) is open since that time, 0 while closed.</summary>
		public uint GuildBossOpenSince;
		private uint lastGuildId;

		/// <summary>The guilds, in the order they were created.</summary>
		public List<Guild> Guilds()
		{
			lock (this.guilds)
			{
				return new List<Guild>(this.guilds);
			}
		}

		public Guild GuildByUid(ulong uid)
		{
			return uid == 0 ? null : this.Guilds().Find((g) => g.Info.uid == uid);
		}

		/// <summary>The name of the guild the role is in (its rows in others' teams, friends and enemies, its details).</summary>
		public byte[] GuildNameOf(RoleBase role)
		{
			Guild guild = this.GuildByUid(this.StateOf(role).GuildUid);
			return guild != null ? guild.Info.name : role.guildName;
		}

		/// <summary>A new guild of that name led by the role.</summary>
		public Guild CreateGuild(RoleBase leader, byte[] name, byte[] declaration)
		{
			lock (this.guilds)
			{
				Guild guild = new Guild();
				guild.Info.id = ++this.lastGuildId;
				guild.Info.uid = guild.Info.id * 1000UL;
				guild.Info.name = name;
				guild.Info.context = declaration;
				guild.Info.leaderId = leader.roleId;
				guild.Info.leaderName = leader.name;
				guild.Info.level = 1;
				guild.Info.limitType = 2;
				this.guilds.Add(guild);
				return guild;
			}
		}

		/// <summary>"guildboss": opens the dragon crusade, as a real server does at its time; "guildboss end" closes it.</summary>
		[Typed("guildboss")]
		private void GuildBoss(string rest)
		{
			this.GuildBossOpenSince = rest == "end" ? 0 : Now();
			Console.WriteLine("[console] dragon crusade " + (this.GuildBossOpenSince == 0 ? "closed" : "open"));
		}

		/// <summary>
		/// "invasion wave": in each guild's open monster invasion a wave is held; "invasion end": the invasion ends, won when all
		/// its waves were held; its members in it get their result (the scores stay for its ranking until the next one opens).
		/// </summary>
		[Typed("invasion")]
		private void Invasion(string rest)
		{
			foreach (Guild guild in this.Guilds())
			{
				if (guild.Invasion.lastInsId == 0)
				{
					continue;
				}
				List<Session> inside = this.InWorld().FindAll((s) => s.State.GuildUid == guild.Info.uid && s.State.Instance == Session.GuildInvasion);
				if (rest == "end")
				{
					inside.ForEach((s) => s.EndInvasion(guild));
					guild.Invasion.lastInsId = 0;
					guild.Invasion.createTime = 0;
					guild.Invasion.joinNum = 0;
					guild.Invasion.lastTime = Now();
					CmdGuildInstanceDataUpdateNtf update = new CmdGuildInstanceDataUpdateNtf();
					update.instance = guild.Invasion;
					this.InWorld().FindAll((s) => s.State.GuildUid == guild.Info.uid).ForEach((s) => s.Send((ushort)CmdGuildInstance.CmdGuildInstance_DataUpdateNtf, update));
				}
				else
				{
					guild.InvasionWaves++;
					inside.ForEach((s) => s.InvasionWave(guild));
				}
				Console.WriteLine("[console] invasion " + (rest == "end" ? "ended" : "wave " + guild.InvasionWaves) + " in guild " + guild.Info.id);
			}
		}

		/// <summary>The dragon hegemony is open since that time (0 while closed); the damage each role in it dealt.</summary>
		public uint DragonFightSince;
		public readonly Dictionary<ulong, ulong> DragonDamage = new Dictionary<ulong, ulong>();

		/// <summary>
		/// "dragonfight": the dragon hegemony opens, as a real server does at its times; "dragonfight hit NAME DAMAGE": the role
		/// NAME deals that damage to the dragon; "dragonfight end": it ends, each role in it gets its ranks and rewards.
		/// </summary>
		[Typed("dragonfight")]
		private void DragonFight(string rest)
		{
			string[] words = rest.Split(' ');
			if (words[0] == "hit" && words.Length == 3)
			{
				RoleBase role = this.AllRoles().Find((r) => Encoding.UTF8.GetString(r.name) == words[1]);
				ulong damage;
				if (role != null && ulong.TryParse(words[2], out damage) && this.DragonDamage.ContainsKey(role.roleId))
				{
					this.DragonDamage[role.roleId] += damage;
				}
			}
			else if (words[0] == "end")
			{
				this.InWorld().FindAll((s) => s.State.Instance == Session.DragonHegemony).ForEach((s) => s.EndDragonFight());
				this.DragonFightSince = 0;
				this.DragonDamage.Clear();
			}
			else
			{
				this.DragonFightSince = Now();
			}
			Console.WriteLine("[console] dragon hegemony " + (this.DragonFightSince == 0 ? "closed" : "open"));
		}

		/// <summary>The roles in the dragon hegemony, the most damage first.</summary>
		public List<RoleBase> DragonRanks()
		{
			List<RoleBase> roles = this.AllRoles().FindAll((r) => this.DragonDamage.ContainsKey(r.roleId));
			roles.Sort((a, b) => this.DragonDamage[b.roleId].CompareTo(this.DragonDamage[a.roleId]));
			return roles;
		}

		/// <summary>The guilds of the roles in the dragon hegemony with their score (the damage of their members / 100), the highest first.</summary>
		public List<KeyValuePair<Guild, uint>> DragonGuildRanks()
		{
			Dictionary<Guild, uint> scores = new Dictionary<Guild, uint>();
			foreach (RoleBase role in this.DragonRanks())
			{
				Guild guild = this.GuildByUid(this.StateOf(role).GuildUid);
				if (guild != null)
				{
					uint score;
					scores.TryGetValue(guild, out score);
					scores[guild] = score + (uint)(this.DragonDamage[role.roleId] / 100);
				}
			}
			List<KeyValuePair<Guild, uint>> ranks = new List<KeyValuePair<Guild, uint>>(scores);
			ranks.Sort((a, b) => b.Value.CompareTo(a.Value));
			return ranks;
		}

		/// <summary>The city siege is open since that time (0 while closed); the score and kills of each role in it.</summary>
		public uint SiegeOpenTime;
		public readonly Dictionary<ulong, int[]> SiegeScores = new Dictionary<ulong, int[]>();
		/// <summary>The flag of the guild holding each of the siege's statues (1, 2; 3 the crown), 0 while unheld.</summary>
		public readonly long[] SiegeStatues = new long[3];

		/// <summary>
		/// "siege": the city siege opens today, every guild taking part, as a real server does at its time; "siege kill NAME":
		/// the role NAME in it kills an enemy (10 points); "siege statue NAME N": the role NAME in it takes statue N (3 the
		/// crown) for its guild; "siege end": it ends, won by the guild with the most points.
		/// </summary>
		[Typed("siege")]
		private void Siege(string rest)
		{
			string[] words = rest.Split(' ');
			if (words[0] == "kill" && words.Length == 2)
			{
				Session killer = this.InWorld().Find((s) => Encoding.UTF8.GetString(s.Role.name) == words[1] && s.State.Instance == Session.CitySiege);
				if (killer != null)
				{
					killer.SiegeKill();
				}
			}
			else if (words[0] == "statue" && words.Length == 3)
			{
				Session taker = this.InWorld().Find((s) => Encoding.UTF8.GetString(s.Role.name) == words[1] && s.State.Instance == Session.CitySiege);
				int statue;
				Guild guild = taker == null ? null : this.GuildByUid(taker.State.GuildUid);
				if (guild != null && int.TryParse(words[2], out statue) && statue >= 1 && statue <= 3)
				{
					this.SiegeStatues[statue - 1] = guild.Info.id;
					this.InWorld().FindAll((s) => s.State.Instance == Session.CitySiege).ForEach((s) => s.SiegeStatueTaken(statue));
				}
			}
			else if (words[0] == "end")
			{
				this.InWorld().FindAll((s) => s.State.Instance == Session.CitySiege).ForEach((s) => s.EndSiege());
				this.SiegeOpenTime = 0;
				this.SiegeScores.Clear();
				Array.Clear(this.SiegeStatues, 0, this.SiegeStatues.Length);
			}
			else
			{
				this.SiegeOpenTime = Now();
			}
			Console.WriteLine("[console] city siege " + (this.SiegeOpenTime == 0 ? "closed" : "open"));
		}

		/// <summary>The guilds in the city siege with their points (their members'), the highest first.</summary>
		public List<KeyValuePair<Guild, int>> SiegeGuildRanks()
		{
			List<KeyValuePair<Guild, int>> ranks = new List<KeyValuePair<Guild, int>>();
			foreach (Guild guild in this.Guilds())
			{
				int points = 0;
				foreach (GuildMemberInfo member in guild.Members)
				{
					int[] score;
					points += this.SiegeScores.TryGetValue(member.roleId, out score) ? score[0] : 0;
				}
				ranks.Add(new KeyValuePair<Guild, int>(guild, points));
			}
			ranks.Sort((a, b) => b.Value.CompareTo(a.Value));
			return ranks;
		}

		/// <summary>
		/// The territory war: its day is open (its declarations taken), the server's clock moved to its hours (s) while it is,
		/// its battle started at that time (0 before); the guilds' declarations, the territories' holders, each role's score
		/// and kills, the damage of each key monster and the guild that struck it last.
		/// </summary>
		public bool ManorOpen;
		public long ManorClock;
		public uint ManorBattleStart;
		public readonly Dictionary<Guild, int> ManorDeclared = new Dictionary<Guild, int>();
		public readonly Dictionary<int, Guild> ManorHolders = new Dictionary<int, Guild>();
		public readonly Dictionary<ulong, int[]> ManorScores = new Dictionary<ulong, int[]>();
		public readonly Dictionary<int, int> ManorMonsterHits = new Dictionary<int, int>();
		public readonly Dictionary<int, Guild> ManorMonsterStriker = new Dictionary<int, Guild>();

		public Guild ManorHolder(int infoId)
		{
			Guild guild;
			return this.ManorHolders.TryGetValue(infoId, out guild) ? guild : null;
		}

		/// <summary>
		/// "manor": the territory war's day opens, the server's clock at half an hour before its declarations close
		/// (GuildManorActivityInfo 1); "manor battle": the clock at its start, its preparation over, its battle runs;
		/// "manor kill NAME": the role NAME in it kills an enemy and strikes the territory's key monster; "manor end": the
		/// battle ends, the territory going to the guild that struck its key monster last; the clock is the real one again.
		/// </summary>
		[Typed("manor")]
		private void Manor(string rest)
		{
			string[] words = rest.Split(' ');
			GuildManorActivityInfo row = this.Table<GuildManorActivityInfo>()[1];
			if (words[0] == "kill" && words.Length == 2)
			{
				Session killer = this.InWorld().Find((s) => Encoding.UTF8.GetString(s.Role.name) == words[1] && s.State.Instance == Session.TerritoryWar);
				if (killer != null)
				{
					killer.ManorKill();
				}
				return;
			}
			if (words[0] == "end")
			{
				Guild winner = null;
				foreach (Guild striker in this.ManorMonsterStriker.Values)
				{
					winner = striker;
				}
				foreach (Session s in this.InWorld().FindAll((s) => s.State.Instance == Session.TerritoryWar))
				{
					if (winner != null)
					{
						this.ManorHolders[s.State.InstanceInfoId] = winner;
					}
					s.EndManor(winner);
				}
				this.ManorOpen = false;
				this.ManorClock = 0;
				this.ManorBattleStart = 0;
				this.ManorDeclared.Clear();
				this.ManorScores.Clear();
				this.ManorMonsterHits.Clear();
				this.ManorMonsterStriker.Clear();
			}
			else
			{
				bool battle = words[0] == "battle";
				string[] time = (battle ? row.newSrvOpenDay : row.declarWarTime).Split('#');
				long at = long.Parse(time[0]) * 3600 + long.Parse(time[1]) * 60 + (battle ? row.readyTime : -1800);
				this.ManorOpen = true;
				this.ManorClock = Now() / 86400 * 86400 + at - Now();
				this.ManorBattleStart = battle ? (uint)(Now() + this.ManorClock - row.readyTime) : 0;
			}
			this.InWorld().ForEach((s) =>
			{
				s.SendServerTime();
				s.ManorData();
			});
			Console.WriteLine("[console] territory war " + (!this.ManorOpen ? "closed" : this.ManorBattleStart == 0 ? "open" : "battle"));
		}

		public void RemoveGuild(Guild guild)
		{
			lock (this.guilds)
			{
				this.guilds.Remove(guild);
			}
		}
	}
}
