// Stand-in of the game's world and game servers: the events of staying connected, of the maps and of the notices,
// typed into its standard input.
using System;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// drop: the link of every role in the world drops, as a network does.
		/// </summary>
		[Typed("drop")]
		private void Drop(string rest)
		{
			foreach (Session session in this.InWorld())
			{
				session.Close();
			}
		}

		/// <summary>
		/// kick &lt;reason&gt;: every role in the world is kicked (CmdRoleKickedNtf; 1 to 4 name the reason), then its link
		/// is closed.
		/// </summary>
		[Typed("kick")]
		private void Kick(string reason)
		{
			int number;
			int.TryParse(reason, out number);
			foreach (Session session in this.InWorld())
			{
				session.Kick(number);
			}
		}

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
