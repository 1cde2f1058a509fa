// Stand-in of the game's world and game servers: the roles of other players that the stand-in holds, and what they do,
// typed into its standard input.
using System;
using System.Text;
using Proto;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// The role of that name, of any account (null when there is none).
		/// </summary>
		public RoleBase RoleNamed(string name)
		{
			return this.AllRoles().Find((r) => r.name != null && Encoding.UTF8.GetString(r.name) == name);
		}

		/// <summary>
		/// "role NAME": another player's role of that name, held by the stand-in (its account is the name).
		/// </summary>
		[Typed("role")]
		private void NewRole(string name)
		{
			if (name.Length == 0 || this.RoleNamed(name) != null)
			{
				Console.WriteLine("[console] role: a new name is needed");
				return;
			}
			RoleBase role = this.CreateRole(name, Encoding.UTF8.GetBytes(name), 1);
			Console.WriteLine("[console] role " + name + " is " + role.roleId);
		}

		/// <summary>
		/// "say NAME TEXT": that role says the text on the world channel.
		/// </summary>
		[Typed("say")]
		private void Say(string line)
		{
			string[] parts = line.Split(new char[] { ' ' }, 2);
			RoleBase role = this.RoleNamed(parts[0]);
			if (role == null || parts.Length < 2)
			{
				Console.WriteLine("[console] say: no role " + parts[0]);
				return;
			}
			CmdChatNtf ntf = Session.ChatPush(role, 32, Encoding.UTF8.GetBytes(parts[1]));
			foreach (Session session in this.InWorld())
			{
				session.Send((ushort)Net.ProtoDef.ChatNtf, ntf);
			}
		}
	}
}
