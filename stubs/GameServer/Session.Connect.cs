// Stand-in of the game's world and game servers: staying connected, the maps, the lines and the notices.
using System.Text;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		// The lines of every map.
		public const int Lines = 3;

		// The LanguageInfo row of a notice typed into the stand-in ("{0}": the ticker and a system tip).
		private const int NoticeText = 90017001;

		/// <summary>
		/// The role's map and line: where it is pushed at world entry.
		/// </summary>
		public CmdMapRoleEnterNtf MapEnter()
		{
			CmdMapRoleEnterNtf enter = new CmdMapRoleEnterNtf();
			enter.mapId = this.State.MapId != 0 ? this.State.MapId : this.world.MapId;
			enter.line = this.State.Line;
			enter.maxLine = Lines;
			return enter;
		}

		/// <summary>
		/// The role moves to the map and line (a map of the BigMapInfo table, a line up to Lines), at the place when one is
		/// named, pushed as it enters there, gone from the view of the roles where it was; false for a map or line that is not there.
		/// </summary>
		public bool EnterMap(uint mapId, int line, float posX = 0, float posY = 0)
		{
			if (!this.world.Table<BigMapInfo>().ContainsKey((int)mapId) || line < 1 || line > Lines)
			{
				System.Console.WriteLine("    (no map " + mapId + " line " + line + ")");
				return false;
			}
			this.LeaveView();
			this.State.MapId = mapId;
			this.State.Line = line;
			if (posX != 0 || posY != 0)
			{
				this.State.PosX = posX;
				this.State.PosY = posY;
			}
			CmdMapRoleEnterNtf enter = this.MapEnter();
			enter.posX = posX;
			enter.posY = posY;
			this.Send((ushort)CmdMap.CmdMap_RoleEnterNtf, enter);
			return true;
		}

		/// <summary>
		/// The settings' change of role: the role leaves the world (the roles on its map see it go), and its client the role list.
		/// </summary>
		[Answers((int)CmdRole.CmdRole_ReturnLobbyReq)]
		private void ReturnLobby()
		{
			this.LeaveView();
			this.Send((ushort)CmdRole.CmdRole_ReturnLobbyRes, new CmdRoleReturnLobbyRes());
		}

		/// <summary>
		/// The world map's change of map: the role enters that map on the first line, at its entry.
		/// </summary>
		[Answers((int)CmdMap.CmdMap_RoleChgMapReq)]
		private void ChangeMap(CmdMapRoleChgMapReq req)
		{
			float[] entry = this.world.EntryOf(req.mapId);
			this.EnterMap(req.mapId, 1, entry[0], entry[1]);
		}

		/// <summary>
		/// A teleport (to a point of a map, its own when none is named): the role enters that map there, on its line.
		/// </summary>
		[Answers((int)CmdMap.CmdMap_RoleTransportReq)]
		private void Transport(CmdMapRoleTransportReq req)
		{
			this.EnterMap(req.mapId != 0 ? req.mapId : this.MapEnter().mapId, this.State.Line, req.posx, req.posy);
		}

		/// <summary>
		/// A change of line: the role enters its map again on that line.
		/// </summary>
		[Answers((int)CmdMap.CmdMap_ChangeLineReq)]
		private void ChangeLine(CmdMapChangeLineReq req)
		{
			this.EnterMap(this.MapEnter().mapId, (int)req.line);
		}

		/// <summary>
		/// The role is kicked for the reason; its link is closed a second later, once the notice has been read.
		/// </summary>
		public void Kick(int reason)
		{
			CmdRoleKickedNtf kicked = new CmdRoleKickedNtf();
			kicked.reason = reason;
			this.Send((ushort)CmdRole.CmdRole_KickedNtf, kicked);
			System.Threading.Tasks.Task.Delay(1000).ContinueWith((t) => this.Close());
		}

		/// <summary>
		/// A system notice with the text as its one field.
		/// </summary>
		public void SendNotice(string text)
		{
			CmdChatSysTipNtf notice = new CmdChatSysTipNtf();
			notice.msgId = NoticeText;
			ChatField field = new ChatField();
			field.@string = new ChatFieldString();
			field.@string.str = Encoding.UTF8.GetBytes(text);
			notice.field.Add(field);
			notice.time = World.Now();
			notice.isNotice = true;
			this.Send((ushort)CmdChat.CmdChat_SysTipNtf, notice);
		}
	}
}
