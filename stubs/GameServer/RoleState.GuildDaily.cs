// Stand-in of the game's world and game servers: what it keeps of a role's daily guild activities beside
// RoleState.Guild.cs: the helps it gave to other members' caravans, its answers and toasts at the
// guild's party, its guild tasks, its kills for the guard home.
namespace GameServer
{
	public partial class RoleState
	{
		/// <summary>The helps the role gave to other members' caravans on the day of its last help, and when that was.</summary>
		public int CaravanHelps = 0;
		public uint CaravanHelpTime = 0;

		/// <summary>The party (its start) these are of: the role's right answers, questions answered, the exp they gave, its last
		/// answer and whether it was right, and its toasts.</summary>
		public uint PartyStart = 0;
		public int QuizOk = 0;
		public int QuizProgress = 0;
		public uint QuizExp = 0;
		public int QuizAnswer = 0;
		public bool QuizAnswerOk = false;
		public int Toasts = 0;

		/// <summary>The guild tasks the role handed in on that day.</summary>
		public int GuildTasksDone = 0;
		public uint GuildTaskDay = 0;

		/// <summary>The role's kills of its guild's guard-home target in the run that started then.</summary>
		public uint GuardHomeJoins = 0;
		public uint GuardHomeRun = 0;
	}
}
