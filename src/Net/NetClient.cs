using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ClientServer;
using ProtoBuf;
using UnityEngine;
using WorldSvr;

namespace Net
{
	/// <summary>
	/// The client's TCP links: one to a world server, which answers the server list
	/// (ConnectAimServer), and one to the chosen game server (Connect). Each link has a receive
	/// thread that cuts the stream into packets and puts them on EventDispatcher's queue, which
	/// MiracleGlobal.Update drains on the main thread. While the offline guide story runs, requests
	/// go to MiracleClientServer instead of a socket.
	/// </summary>
	public class NetClient
	{
		private static NetClient _instance;
		public static NetClient Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new NetClient();
				}
				return _instance;
			}
		}

		public static NetClient instance
		{
			get { return Instance; }
		}

		/// <summary>
		/// World servers, filled from InfoMgr&lt;ClientServerInfo&gt; by the server chooser.
		/// </summary>
		public List<ClientServerInfo> info = new List<ClientServerInfo>();

		// The game server chosen on the server list.
		public string ip;
		public int port;
		public uint Opentime;
		public uint svrFlag;

		/// <summary>
		/// The window of the serial ids the game server numbers its packets with; MiracleGlobal.Update
		/// keeps LastSerId.
		/// </summary>
		public uint MinSerId
		{
			get { return MessageHelper.MinSerId; }
		}

		public uint MaxSerId
		{
			get { return MessageHelper.MaxSerId; }
		}

		public uint LastSerId { get; set; }

		/// <summary>
		/// True while the game session wants its link kept: set when the game server is reached,
		/// cleared by the callers and by Close(false).
		/// </summary>
		public bool NeedReconnect { get; set; }

		/// <summary>
		/// Set once the server-list request has gone out to a world server; the chooser's loading
		/// screen clears it.
		/// </summary>
		public bool isBeginSend { get; set; }

		// Times in Time.realtimeSinceStartup seconds.
		public float PingStartTime { get; private set; }
		public float PingEndTime { get; private set; }
		public float ReceiveTime { get; private set; }

		/// <summary>
		/// Called with the round trip of each heartbeat, in milliseconds.
		/// </summary>
		public event Action<int> showPingCallBack;

		private class Link
		{
			public Socket socket;
			public bool connected;
			public bool closed;
			public bool isGame;
		}

		private readonly object linkLock = new object();
		private Link game;
		private Link world;

		public bool IsConnected
		{
			get
			{
				Link link = this.game;
				return link != null && link.connected && !link.closed;
			}
		}

		/// <summary>
		/// Connects to the game server at ip:port, dropping the link held before. On success the
		/// callback runs and MiracleConnectServerEvent(true, Opentime) is published; on failure only
		/// the event, with false. Both come from the connecting thread.
		/// </summary>
		public void Connect(string ip, int port, Action callback)
		{
			Link link = new Link();
			link.isGame = true;
			lock (this.linkLock)
			{
				this.CloseLink(this.game);
				this.game = link;
			}
			// A new link starts a new numbering of the server's packets.
			this.LastSerId = 0;
			this.Open(link, ip, port, (success) =>
			{
				if (success)
				{
					this.NeedReconnect = true;
					if (callback != null)
					{
						callback();
					}
				}
				MiracleEventCenter.Instance.Publish(null, new MiracleConnectServerEvent(success, this.Opentime));
			});
		}

		/// <summary>
		/// Connects to the i-th world server of info and asks it for the server list (answered by
		/// ProtoDef.ServerListRes, which MiracleGlobal.GetServerList handles).
		/// </summary>
		public void ConnectAimServer(int i)
		{
			ClientServerInfo server = this.info[i];
			Link link = new Link();
			lock (this.linkLock)
			{
				this.CloseLink(this.world);
				this.world = link;
			}
			this.Open(link, server.host, server.port, (success) =>
			{
				if (!success)
				{
					return;
				}
				CmdClientWorldServerListReq req = new CmdClientWorldServerListReq();
				req.chanel = SDKController.Instance.ChannelID;
				req.userId = Singleton<ToolHelper>.Instance.ConvertStringToByte(Singleton<MiracleHero>.Instance.account);
				string[] version = SDKController.Instance.bundleVersion.Split('.');
				req.hversion = uint.Parse(version[0]);
				req.mversion = uint.Parse(version[1]);
				req.lversion = uint.Parse(version[2]);
				req.isIos = Application.platform == RuntimePlatform.IPhonePlayer;
				using (MemoryStream ms = new MemoryStream())
				{
					Serializer.Serialize(ms, req);
					this.Send(link, MessageHelper.Instance.MakePacket((ushort)ProtoDef.ServerListReq, ms.ToArray()));
				}
				this.isBeginSend = true;
			});
		}

		/// <summary>
		/// Closes the world-server link.
		/// </summary>
		public void CloseSocket()
		{
			lock (this.linkLock)
			{
				this.CloseLink(this.world);
				this.world = null;
			}
		}

		/// <summary>
		/// Closes the game link, publishing nothing. true: it is closed to be connected again at
		/// once, so NeedReconnect stays as it is; false: it is closed for good and NeedReconnect is
		/// cleared.
		/// </summary>
		public void Close(bool reconnect)
		{
			lock (this.linkLock)
			{
				this.CloseLink(this.game);
				this.game = null;
			}
			if (!reconnect)
			{
				this.NeedReconnect = false;
			}
		}

		/// <summary>
		/// Gives up the game link, or the attempt to make it: a connect still under way reports
		/// nothing.
		/// </summary>
		public void EndConnect()
		{
			this.Close(false);
		}

		/// <summary>
		/// Sends a packet made by MessageHelper on the game link. While the offline guide story runs
		/// it goes to MiracleClientServer instead. isNeedRetry marks the requests the callers would
		/// send again; the packet itself goes out once either way.
		/// </summary>
		public void SendData(byte[] data, bool isNeedRetry = false)
		{
			if (SDKController.Instance != null && SDKController.Instance.IsGuideStoryOpen && MiracleClientServer.Instance != null)
			{
				MiracleClientServer.Instance.RevClientMsg(MessageHelper.Instance.ReadPacket(data));
				return;
			}
			Link link = this.game;
			if (link == null || !link.connected || link.closed)
			{
				// Writing to a link that is down: the session learns it has lost the server.
				MiracleEventCenter.Instance.Publish(null, new MiracleSocketEvt());
				return;
			}
			this.Send(link, data);
		}

		/// <summary>
		/// Takes a packet made by the offline ClientServer with MakePacket and queues it as if the
		/// server had sent it.
		/// </summary>
		public void RevClientServer(byte[] packet)
		{
			EventDispatcher.Instance.Enqueue(MessageHelper.Instance.ReadPacket(packet));
		}

		public void RefreshTime()
		{
			float now = Time.realtimeSinceStartup;
			this.PingStartTime = now;
			this.PingEndTime = now;
			this.ReceiveTime = now;
		}

		public void StartPing()
		{
			this.PingStartTime = Time.realtimeSinceStartup;
		}

		public void EndPing()
		{
			this.PingEndTime = Time.realtimeSinceStartup;
			if (this.showPingCallBack != null)
			{
				this.showPingCallBack((int)((this.PingEndTime - this.PingStartTime) * 1000f));
			}
		}

		private void Open(Link link, string host, int port, Action<bool> done)
		{
			Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
			socket.NoDelay = true;
			link.socket = socket;
			try
			{
				socket.BeginConnect(host, port, (result) =>
				{
					bool success = false;
					try
					{
						socket.EndConnect(result);
						success = true;
					}
					catch (Exception e)
					{
						Debug.Log("NetClient: cannot connect to " + host + ":" + port + ": " + e.Message);
					}
					lock (this.linkLock)
					{
						if (link.closed)
						{
							// Closed or replaced while connecting: nobody waits for this one any more.
							socket.Close();
							return;
						}
						link.connected = success;
						if (!success)
						{
							link.closed = true;
							socket.Close();
						}
					}
					if (success)
					{
						Thread thread = new Thread(() => this.ReceiveLoop(link));
						thread.IsBackground = true;
						thread.Name = "NetClient receive " + host + ":" + port;
						thread.Start();
					}
					done(success);
				}, null);
			}
			catch (Exception e)
			{
				Debug.Log("NetClient: cannot connect to " + host + ":" + port + ": " + e.Message);
				lock (this.linkLock)
				{
					link.closed = true;
				}
				socket.Close();
				done(false);
			}
		}

		private void ReceiveLoop(Link link)
		{
			PacketReader reader = new PacketReader();
			try
			{
				while (reader.Receive(link.socket, (msg) =>
				{
					if (link.isGame)
					{
						this.ReceiveTime = Time.realtimeSinceStartup;
					}
					EventDispatcher.Instance.Enqueue(msg);
				}))
				{
				}
			}
			catch (Exception e)
			{
				if (!link.closed)
				{
					Debug.Log("NetClient: link lost: " + e.Message);
				}
			}
			this.Lost(link);
		}

		private void Send(Link link, byte[] data)
		{
			try
			{
				link.socket.Send(data);
			}
			catch (Exception e)
			{
				Debug.Log("NetClient: send failed: " + e.Message);
				this.Lost(link);
			}
		}

		/// <summary>
		/// The link went down without being closed here: a lost game link is published as
		/// MiracleSocketEvt (MiracleGlobal.UpdateSocketState).
		/// </summary>
		private void Lost(Link link)
		{
			lock (this.linkLock)
			{
				if (link.closed)
				{
					return;
				}
				this.CloseLink(link);
			}
			if (link.isGame)
			{
				MiracleEventCenter.Instance.Publish(null, new MiracleSocketEvt());
			}
		}

		private void CloseLink(Link link)
		{
			if (link == null || link.closed)
			{
				return;
			}
			link.closed = true;
			if (link.socket != null)
			{
				try
				{
					if (link.connected)
					{
						link.socket.Shutdown(SocketShutdown.Both);
					}
				}
				catch (SocketException)
				{
				}
				link.socket.Close();
			}
		}
	}
}
