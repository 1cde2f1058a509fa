// Stand-in of the game's world and game servers: the bounty and branch tasks, and the settings the server keeps.
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The settings' push page saved: the event reminders kept on, sent back as they are.</summary>
		[Answers((int)Setting.ProtoDef.SettingMsgPushSaveRes - 1)]
		private void SaveMsgPush(CmdSettingMsgPushSaveReq req)
		{
			this.State.MsgPush.Clear();
			CmdSettingMsgPushSaveRes res = new CmdSettingMsgPushSaveRes();
			foreach (SettingMsgPush push in req.msgPush)
			{
				this.State.MsgPush.Add(push.id);
				res.msgPush.Add(push);
			}
			this.Send((ushort)Setting.ProtoDef.SettingMsgPushSaveRes, res);
		}

		/// <summary>At world entry: the settings the server keeps, the event reminders and the hang page's offline switches.</summary>
		[AtWorldEntry]
		private void SendSettings()
		{
			CmdSettingDataNtf ntf = new CmdSettingDataNtf();
			foreach (int id in this.State.MsgPush)
			{
				SettingMsgPush push = new SettingMsgPush();
				push.id = id;
				ntf.msgPush.Add(push);
			}
			ntf.offExp = new SettingOffExp();
			ntf.offExp.recvMsgFlag = this.State.RecvMsg;
			ntf.offExp.noDisturbFlag = this.State.NoDisturb;
			this.Send((ushort)Setting.ProtoDef.SettingDataNtf, ntf);
		}
	}
}
