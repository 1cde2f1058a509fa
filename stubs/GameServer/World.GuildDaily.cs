// Stand-in of the game's world and game servers: the guild's daily activities that other players' roles and the
// server's clock start, typed into its standard input.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// "seekhelp NAME": that role (one the stand-in holds, e.g. from `role NAME`) joins the guild of the first role in the
		/// world that is in one, sets out with its caravan and asks the guild for help with its goods.
		/// </summary>
		[Typed("seekhelp")]
		private void SeekHelp(string name)
		{
			Proto.RoleBase role = this.RoleNamed(name);
			Session inGuild = this.InWorld().Find((s) => s.State.GuildUid != 0);
			if (role == null || inGuild == null || !inGuild.SeekCaravanHelpBy(role))
			{
				Console.WriteLine("[console] seekhelp: no role " + name + ", no guild in the world, or its caravan is out today");
				return;
			}
			Console.WriteLine("[console] " + name + " asks the guild for help with its caravan");
		}

		/// <summary>The guilds' party (GuildPartyState: 0 closed, 2 open, 3 its quiz, 1 the quiz over, the toasts) and since when.</summary>
		public readonly Proto.GuildPartyData Party = new Proto.GuildPartyData { state = 0 };

		/// <summary>The party's questions asked so far, the last one (GuildPartyQuizInfo) and when.</summary>
		public int QuizCount;
		public int QuizId;
		public uint QuizTime;

		/// <summary>What the server's clock is ahead of the real one while the party runs (it starts at constant 188's hour).</summary>
		public long PartyClock;

		/// <summary>
		/// "party": the guilds' party opens, as a real server does at its time: the server's clock at its start (constant 188,
		/// hour#minute); "party quiz": the next question (GuildPartyQuizInfo, in turn) to the members in their guild's scene;
		/// "party end": the quiz is over, the toasts begin; "party close": the party ends and the clock is the real one again.
		/// </summary>
		[Typed("party")]
		private void GuildParty(string rest)
		{
			bool ended = false;
			if (rest == "quiz" && this.Party.state >= 2)
			{
				List<int> quizzes = new List<int>(this.Table<GuildPartyQuizInfo>().Keys);
				this.Party.state = 3;
				this.QuizId = quizzes[this.QuizCount % quizzes.Count];
				this.QuizCount++;
				this.QuizTime = (uint)(Now() + this.PartyClock);
			}
			else if (rest == "end" && this.Party.state == 3)
			{
				this.Party.state = 1;
				ended = true;
			}
			else if (rest == "close")
			{
				this.Party.state = 0;
				this.PartyClock = 0;
			}
			else if (rest == "")
			{
				string[] start = this.Table<ConstData>()[188].constdata.Split('#');
				this.PartyClock = Now() / 86400 * 86400 + long.Parse(start[0]) * 3600 + long.Parse(start[1]) * 60 - Now();
				this.Party.state = 2;
				this.Party.startTime = (uint)(Now() + this.PartyClock);
				this.QuizCount = 0;
				this.QuizId = 0;
			}
			else
			{
				Console.WriteLine("[console] party: not now");
				return;
			}
			this.InWorld().FindAll((s) => s.State.GuildUid != 0).ForEach((s) => s.PartyChanged(ended));
			Console.WriteLine("[console] guild party " + this.Party.state + (this.QuizCount > 0 ? " question " + this.QuizCount : ""));
		}

		/// <summary>"guildtasks": a new day's guild tasks, as a real server gives them at the day's start, to the roles in a guild.</summary>
		[Typed("guildtasks")]
		private void GuildTasks(string rest)
		{
			this.InWorld().ForEach((s) => s.SendGuildTask(true));
			Console.WriteLine("[console] guild tasks given");
		}
	}
}
