// Stand-in of the game's world and game servers: the fights of the instances, ended when typed into its standard input.
using System;
using System.Text;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// "clear NAME": the fight of the instance that role NAME is in is won (its waves, score and end pushes).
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
	}
}
