// Stand-in of the game's world and game servers: one client link, read and answered with the Net layer's framing and the program's message classes.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using Net;
using Proto;
using WorldSvr;

namespace GameServer
{
	/// <summary>
	/// One link to the world port (the server-list request) or to the game port (login, roles,
	/// entering the world, heartbeat, reconnect, GM commands, bounty refreshes, recharges refused (no billing service), and the reply under the next id to any other
	/// request the client has a handler for). Game-server packets carry serial ids from 1; the
	/// world server's carry 0, so that they never break the numbering of the game link.
	/// </summary>
	public partial class Session
	{
		// The requests answered here, and their classes.
		private static readonly Dictionary<ushort, Type> WorldRequests = new Dictionary<ushort, Type>
		{
			{ (ushort)ProtoDef.ServerListReq, typeof(CmdClientWorldServerListReq) },
		};

		private static readonly Dictionary<ushort, Type> GameRequests = new Dictionary<ushort, Type>
		{
			{ (ushort)CmdRole.CmdRole_LoginReq, typeof(CmdRoleLoginReq) },
			{ (ushort)CmdRole.CmdRole_ListReq, typeof(CmdRoleListReq) },
			{ (ushort)CmdRole.CmdRole_CreateReq, typeof(CmdRoleCreateReq) },
			{ (ushort)CmdRole.CmdRole_RemoveReq, typeof(CmdRoleRemoveReq) },
			{ (ushort)CmdRole.CmdRole_EnterGameReq, typeof(CmdRoleEnterGameReq) },
			{ (ushort)CmdMap.CmdMap_LoadOkReq, typeof(CmdMapLoadOkReq) },
			{ (ushort)CmdRole.CmdRole_HeartBeatReq, typeof(CmdRoleHeartBeatReq) },
			{ (ushort)CmdRole.CmdRole_ReconnectReq, typeof(CmdRoleReconnectReq) },
		};

		private readonly World world;
		private readonly MessageCatalog catalog;
		private readonly Socket socket;
		private readonly bool isGame;
		private readonly string tag;
		private readonly object sendGate = new object();
		private uint lastSerId;
		private string account;

		/// <summary>The role in the world on this link (null before it enters).</summary>
		public RoleBase Role { get; private set; }

		/// <summary>What the stand-in keeps of the role on this link.</summary>
		public RoleState State
		{
			get { return this.world.StateOf(this.Role); }
		}

		public Session(World world, Socket socket, bool isGame)
		{
			this.world = world;
			this.catalog = world.Catalog;
			this.socket = socket;
			this.isGame = isGame;
			this.tag = (isGame ? "[game " : "[world ") + socket.RemoteEndPoint + "]";
		}

		public void Run()
		{
			Console.WriteLine(this.tag + " connected");
			if (this.isGame)
			{
				this.world.Add(this);
			}
			PacketReader reader = new PacketReader();
			try
			{
				while (reader.Receive(this.socket, this.Handle))
				{
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(this.tag + " " + e.GetType().Name + ": " + e.Message);
			}
			Console.WriteLine(this.tag + " closed");
			this.world.Remove(this);
			this.socket.Close();
			try
			{
				this.TellTeam(false);
				this.LeaveView();
			}
			catch (Exception e)
			{
				Console.WriteLine(this.tag + " " + e.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>
		/// Drops the link, as a server or a network does.
		/// </summary>
		public void Close()
		{
			Console.WriteLine(this.tag + " link dropped");
			try
			{
				this.socket.Shutdown(SocketShutdown.Both);
			}
			catch (SocketException)
			{
			}
			this.socket.Close();
		}

		private void Handle(NetMsg msg)
		{
			Type type;
			if (!(this.isGame ? GameRequests : WorldRequests).TryGetValue(msg.evtId, out type))
			{
				type = this.catalog.TypeOf(msg.evtId);
			}
			object request = type != null ? this.catalog.Read(type, msg.data) : null;
			Console.WriteLine(this.tag + " <- " + msg.evtId + " " + (type != null ? type.Name : this.catalog.NameOf(msg.evtId)) + " "
				+ (request != null ? this.catalog.Summary(request) : "(" + (msg.data == null ? 0 : msg.data.Length) + " bytes)"));

			if (!this.isGame)
			{
				if (msg.evtId == (ushort)ProtoDef.ServerListReq)
				{
					this.Send((ushort)ProtoDef.ServerListRes, this.ServerList((CmdClientWorldServerListReq)request));
				}
				else
				{
					Console.WriteLine(this.tag + "    (no answer)");
				}
				return;
			}

			switch (msg.evtId)
			{
				case (ushort)CmdRole.CmdRole_LoginReq:
					this.Login((CmdRoleLoginReq)request);
					break;
				case (ushort)CmdRole.CmdRole_ListReq:
					CmdRoleListRes list = new CmdRoleListRes();
					list.roles.AddRange(this.world.RolesOf(this.account));
					this.Send((ushort)CmdRole.CmdRole_ListRes, list);
					break;
				case (ushort)CmdRole.CmdRole_CreateReq:
					CmdRoleCreateReq create = (CmdRoleCreateReq)request;
					CmdRoleCreateRes created = new CmdRoleCreateRes();
					created.role = this.world.CreateRole(this.account, create.name, create.occupation);
					this.Send((ushort)CmdRole.CmdRole_CreateRes, created);
					break;
				case (ushort)CmdRole.CmdRole_RemoveReq:
					CmdRoleRemoveReq remove = (CmdRoleRemoveReq)request;
					this.world.RemoveRole(this.account, remove.roleId);
					CmdRoleRemoveRes removed = new CmdRoleRemoveRes();
					removed.roleId = remove.roleId;
					this.Send((ushort)CmdRole.CmdRole_RemoveRes, removed);
					break;
				case (ushort)CmdRole.CmdRole_EnterGameReq:
					this.EnterGame((CmdRoleEnterGameReq)request);
					break;
				case (ushort)CmdMap.CmdMap_LoadOkReq:
					this.Send((ushort)CmdMap.CmdMap_LoadOkRes, new CmdMapLoadOkRes());
					foreach (System.Reflection.MethodInfo after in Hooks.AfterMapLoad)
					{
						Hooks.Run(after, this);
					}
					break;
				case (ushort)CmdRole.CmdRole_HeartBeatReq:
					CmdRoleHeartBeatRes beat = new CmdRoleHeartBeatRes();
					beat.seq = ((CmdRoleHeartBeatReq)request).seq;
					this.Send((ushort)CmdRole.CmdRole_HeartBeatRes, beat);
					break;
				case (ushort)CmdRole.CmdRole_ReconnectReq:
					this.Reconnect((CmdRoleReconnectReq)request);
					break;
				case (ushort)CmdGm.CmdGm_GmReq:
					this.Gm((CmdGmReq)request);
					break;
				case (ushort)CmdTask.CmdTask_RefreshRewardTaskReq:
					this.RefreshRewardTasks((CmdTaskRefreshRewardTaskReq)request);
					break;
				case (ushort)CmdCharge.CmdCharge_ChargeReq:
				case (ushort)CmdCharge.CmdCharge_TRChargeReq:
					this.RefuseCharge();
					break;
				default:
					System.Reflection.MethodInfo answer;
					if (Hooks.Answers.TryGetValue(msg.evtId, out answer))
					{
						// A request no enum names is read as the class its answer takes.
						if (request == null && answer.GetParameters().Length == 1)
						{
							request = this.catalog.Read(answer.GetParameters()[0].ParameterType, msg.data);
						}
						Hooks.Run(answer, this, request);
					}
					else
					{
						this.ReplyNextId(msg.evtId, request);
					}
					break;
			}
		}

		/// <summary>
		/// The world server's list: the one game server, recommended (ids), and the last server of
		/// the account when it has roles there.
		/// </summary>
		private CmdClientWorldServerListRes ServerList(CmdClientWorldServerListReq req)
		{
			ServerData server = new ServerData();
			server.svrId = World.ServerId;
			server.svrName = Encoding.UTF8.GetBytes(World.ServerName);
			server.svrFlag = 3;
			server.svrAddr = Encoding.UTF8.GetBytes(this.world.GameHost);
			server.svrPort = (uint)this.world.GamePort;
			server.online = true;
			server.openTime = this.world.OpenTime;

			CmdClientWorldServerListRes res = new CmdClientWorldServerListRes();
			res.sd.Add(server);
			res.ids.Add(World.ServerId);
			res.zoneId = World.ServerId;
			res.now = World.Now();
			string user = req != null && req.userId != null ? Encoding.UTF8.GetString(req.userId) : null;
			res.lastSvrId = this.world.RolesOf(user).Count > 0 ? World.ServerId : 0;
			res.defaultSvrId = World.ServerId;
			res.option = 0;
			return res;
		}

		private void Login(CmdRoleLoginReq req)
		{
			this.account = req.account != null ? Encoding.UTF8.GetString(req.account) : "";
			CmdRoleLoginRes res = new CmdRoleLoginRes();
			res.serverTime = World.Now();
			this.Send((ushort)CmdRole.CmdRole_LoginRes, res);
		}

		/// <summary>
		/// The reply with a reconnect key, the role's time, attributes, skills and worn equipment
		/// (Session.Items.cs), its growth plans (none bought), then the role
		/// entering the first map of data/text/map.xml.
		/// </summary>
		private void EnterGame(CmdRoleEnterGameReq req)
		{
			RoleBase role = this.world.FindRole(this.account, req.roleId);
			if (role == null)
			{
				Console.WriteLine(this.tag + "    (no role " + req.roleId + " for account \"" + this.account + "\": no answer)");
				return;
			}
			this.Role = role;
			CmdRoleEnterGameRes res = new CmdRoleEnterGameRes();
			res.reconnKey = this.world.NewReconnectKey(role.roleId);
			this.Send((ushort)CmdRole.CmdRole_EnterGameRes, res);

			CmdRoleServerTimeNtf time = new CmdRoleServerTimeNtf();
			time.serverTime = World.Now();
			this.Send((ushort)CmdRole.CmdRole_ServerTimeNtf, time);

			CmdAttrBaseNtf attr = new CmdAttrBaseNtf();
			attr.attr = new DtoBaseAttr();
			attr.attr.level = role.level;
			attr.attr.createTime = role.roleCreateTime;
			this.Send((ushort)CmdAttr.CmdAttr_BaseAttrNtf, attr);

			this.Send((ushort)CmdSkill.CmdSkill_ListNtf, new CmdSkillListNtf());
			this.Send((ushort)CmdItem.CmdItem_BodyList, this.BodyList());

			// The role's growth plans as a new role has them: none bought, none taken (the client reads the
			// third plan's buy time and taken rewards from the lists' first entries).
			CmdChargeGrowDataNtf grow = new CmdChargeGrowDataNtf();
			grow.growBuyTime3n.Add(0);
			grow.takeInfo3n.Add(0);
			this.Send((ushort)Net.ProtoDef.ChargeGrowDataNtf, grow);

			foreach (System.Reflection.MethodInfo push in Hooks.AtWorldEntry)
			{
				Hooks.Run(push, this);
			}

			this.Send((ushort)CmdMap.CmdMap_RoleEnterNtf, this.MapEnter());
		}

		private void Reconnect(CmdRoleReconnectReq req)
		{
			string owner = this.world.Reconnect(req.key, req.roleId);
			CmdRoleReconnectRes res = new CmdRoleReconnectRes();
			if (owner != null)
			{
				this.account = owner;
				this.Role = this.world.FindRole(owner, req.roleId);
				res.ret = 0;
				res.alive = true;
				this.ShowToOthers();
			}
			else
			{
				res.ret = 1;
			}
			this.Send((ushort)CmdRole.CmdRole_ReconnectRes, res);
			this.TeamBack();
		}

		/// <summary>
		/// A refresh of the bounty tasks: the refresh (a forced one or a player's) is recorded now;
		/// the bounties offered come with it (Session.Task).
		/// </summary>
		private void RefreshRewardTasks(CmdTaskRefreshRewardTaskReq req)
		{
			CmdTaskRefreshRewardTasksNtf res = new CmdTaskRefreshRewardTasksNtf();
			this.OfferBounties(res);
			if (req.refreshRewardTaskType == (int)RefreshRewardTaskType.RefreshRewardTaskType_Force)
			{
				res.last_force_refresh_time = (int)World.Now();
			}
			else
			{
				res.last_refresh_time = (int)World.Now();
			}
			this.Send((ushort)CmdTask.CmdTask_RefreshRewardTasksNtf, res);
		}

		/// <summary>
		/// A recharge (or a platform receipt to confirm one): no billing service is here, so nothing
		/// is paid; the answer is the charge error of a billing request that failed, never the
		/// charge notice.
		/// </summary>
		private void RefuseCharge()
		{
			ErrorMsg error = new ErrorMsg();
			error.err = (int)ErrorCharge.ErrorCharge_HttpReqFail;
			this.Send((ushort)Net.ProtoDef.ErrorReq, error);
		}

		/// <summary>
		/// The chat's GM command (//gm name param): the stand-in's GM method of that name.
		/// </summary>
		private void Gm(CmdGmReq req)
		{
			string name = req.cmd != null ? Encoding.UTF8.GetString(req.cmd) : "";
			System.Reflection.MethodInfo method;
			if (this.Role == null || !Hooks.Gm.TryGetValue(name, out method))
			{
				Console.WriteLine(this.tag + "    (no gm command " + name + "; commands: " + string.Join(", ", Hooks.Gm.Keys) + ")");
				return;
			}
			Hooks.Run(method, this, req.param != null ? Encoding.UTF8.GetString(req.param).Trim() : "");
		}

		/// <summary>
		/// Any other request: the message under the next id, when the client has one, with the
		/// request's fields of the same name.
		/// </summary>
		private void ReplyNextId(ushort id, object request)
		{
			Type replyType = this.catalog.ReplyTypeOf(id);
			if (replyType == null)
			{
				Console.WriteLine(this.tag + "    (no answer)");
				return;
			}
			this.Send((ushort)(id + 1), this.catalog.MakeReply(replyType, request));
		}

		/// <summary>
		/// Sends the message under the id; other links' threads may send to this one too.
		/// </summary>
		public void Send(ushort id, object message)
		{
			lock (this.sendGate)
			{
				uint serId = 0;
				if (this.isGame)
				{
					this.lastSerId = this.lastSerId >= MessageHelper.MaxSerId ? MessageHelper.MinSerId : this.lastSerId + 1;
					serId = this.lastSerId;
				}
				byte[] packet = MessageHelper.Instance.MakePacket(id, serId, this.catalog.Write(message));
				Console.WriteLine(this.tag + " -> " + id + " " + message.GetType().Name + " " + this.catalog.Summary(message));
				this.socket.Send(packet);
			}
		}
	}
}
