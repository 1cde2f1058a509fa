// Stand-in of the game's world and game servers: the roles of other players that the stand-in holds, and what they do,
// typed into its standard input.
using System;
using System.Collections.Generic;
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

		public RoleBase RoleById(ulong roleId)
		{
			return this.AllRoles().Find((r) => r.roleId == roleId);
		}

		/// <summary>
		/// The link of the role when it is in the world (null otherwise).
		/// </summary>
		public Session SessionOf(ulong roleId)
		{
			return this.InWorld().Find((s) => s.Role.roleId == roleId);
		}

		/// <summary>
		/// The two roles become friends: each one's list holds the other, the request between them is answered, and each one
		/// in the world gets the other as a new friend.
		/// </summary>
		public void MakeFriends(RoleBase a, RoleBase b)
		{
			foreach (RoleBase[] pair in new RoleBase[][] { new RoleBase[] { a, b }, new RoleBase[] { b, a } })
			{
				RoleState state = this.StateOf(pair[0]);
				lock (state)
				{
					state.AskedBy.Remove(pair[1].roleId);
					if (!state.Friends.Contains(pair[1].roleId))
					{
						state.Friends.Add(pair[1].roleId);
					}
				}
				Session session = this.SessionOf(pair[0].roleId);
				if (session != null)
				{
					CmdFriendAddNtf ntf = new CmdFriendAddNtf();
					ntf.friend = this.FriendDataOf(pair[1]);
					session.Send((ushort)CmdFriend.CmdFriend_AddNtf, ntf);
				}
			}
		}

		public FriendData FriendDataOf(RoleBase role)
		{
			FriendData data = new FriendData();
			data.roleId = role.roleId;
			data.name = role.name;
			data.online = this.SessionOf(role.roleId) != null;
			data.level = role.level;
			data.occupation = role.occupation;
			data.headIcon = (int)role.headIcon;
			data.guildName = role.guildName;
			return data;
		}

		/// <summary>
		/// "whisper NAME TO TEXT": that role writes the text to the role TO (a private message, passed when TO is in the world).
		/// </summary>
		[Typed("whisper")]
		private void Whisper(string line)
		{
			string[] parts = line.Split(new char[] { ' ' }, 3);
			RoleBase from = this.RoleNamed(parts[0]);
			RoleBase to = parts.Length == 3 ? this.RoleNamed(parts[1]) : null;
			Session session = to != null ? this.SessionOf(to.roleId) : null;
			if (from == null || session == null)
			{
				Console.WriteLine("[console] whisper: no role " + parts[0] + " or no " + (parts.Length > 1 ? parts[1] : "") + " in the world");
				return;
			}
			CmdFriendChatNtf ntf = new CmdFriendChatNtf();
			ntf.chat = new FriendChat();
			ntf.chat.from = from.roleId;
			ntf.chat.to = to.roleId;
			ntf.chat.time = Now();
			ntf.chat.content = Encoding.UTF8.GetBytes(parts[2]);
			session.Send((ushort)CmdFriend.CmdFriend_ChatNtf, ntf);
		}

		/// <summary>
		/// "accept NAME": that role says yes to the friend requests it got.
		/// </summary>
		[Typed("accept")]
		private void Accept(string name)
		{
			RoleBase role = this.RoleNamed(name);
			if (role == null)
			{
				Console.WriteLine("[console] accept: no role " + name);
				return;
			}
			RoleState state = this.StateOf(role);
			List<ulong> asked;
			lock (state)
			{
				asked = new List<ulong>(state.AskedBy);
			}
			foreach (ulong id in asked)
			{
				RoleBase asker = this.RoleById(id);
				if (asker != null)
				{
					this.MakeFriends(role, asker);
					Console.WriteLine("[console] " + name + " and " + Encoding.UTF8.GetString(asker.name) + " are friends");
				}
			}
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
