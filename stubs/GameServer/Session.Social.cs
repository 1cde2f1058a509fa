// Stand-in of the game's world and game servers: chat between the roles in the world.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		// The chat channels (CmdChatReq.pos) passed on to every role in the world: world and cross realm; the others go to
		// the speaker's team (ChatTeam) or to the speaker alone.
		private const int ChatWorld = 32, ChatTeam = 64, ChatCrossRealm = 1024;

		/// <summary>
		/// A chat message: the channel's push with the speaker, to every role on the channel.
		/// </summary>
		[Answers((int)CmdChat.CmdChat_ChatReq)]
		private void Chat(CmdChatReq req)
		{
			CmdChatNtf ntf = ChatPush(this.Role, req.pos, req.msg);
			ntf.field.AddRange(req.field);
			foreach (Session session in this.world.InWorld())
			{
				if ((req.pos & (ChatWorld | ChatCrossRealm)) != 0 || session.Role.roleId == this.Role.roleId)
				{
					session.Send((ushort)Net.ProtoDef.ChatNtf, ntf);
				}
			}
		}

		/// <summary>
		/// The channel's push of a message of the role.
		/// </summary>
		public static CmdChatNtf ChatPush(RoleBase role, int pos, byte[] msg)
		{
			CmdChatNtf ntf = new CmdChatNtf();
			ntf.roleId = role.roleId;
			ntf.roleName = role.name;
			ntf.occupation = role.occupation;
			ntf.headIcon = (int)role.headIcon;
			ntf.roleVip = 0;
			ntf.pos = pos;
			ntf.msg = msg;
			return ntf;
		}
	}
}
