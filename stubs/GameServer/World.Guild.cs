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

		public void RemoveGuild(Guild guild)
		{
			lock (this.guilds)
			{
				this.guilds.Remove(guild);
			}
		}
	}
}
