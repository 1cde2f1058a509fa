// Stand-in of the game's world and game servers: the welfare's next day of a role, typed into its standard input.
using System;
using System.Text;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// nextday NAME: the role NAME in the world is a day older, as if it came back the next day (Session.NextDay).
		/// </summary>
		[Typed("nextday")]
		private void NextDay(string name)
		{
			Session session = this.InWorld().Find((s) => Encoding.UTF8.GetString(s.Role.name ?? new byte[0]) == name);
			if (session == null)
			{
				Console.WriteLine("[console] nextday: no role " + name + " in the world");
				return;
			}
			session.NextDay();
		}
	}
}
