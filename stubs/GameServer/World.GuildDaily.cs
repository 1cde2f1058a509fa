// Stand-in of the game's world and game servers: the guild's daily activities (J39) that other players' roles and the
// server's clock start, typed into its standard input.
using System;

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
	}
}
