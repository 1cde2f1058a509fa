// Stand-in of the game's world and game servers: the events of staying connected, of the maps and of the notices,
// typed into its standard input.
using System;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// notice &lt;text&gt;: a system notice to every role in the world (CmdChatSysTipNtf).
		/// </summary>
		[Typed("notice")]
		private void Notice(string text)
		{
			foreach (Session session in this.InWorld())
			{
				session.SendNotice(text);
			}
		}
	}
}
