// Stand-in of the game's world and game servers: what the servers keep while they run (the roles of each account, the reconnect keys).
using System;
using System.Collections.Generic;
using System.IO;
using Proto;

namespace GameServer
{
	/// <summary>
	/// The state shared by all links: the roles each account has created, in memory, and the
	/// reconnect key handed out for each role that entered the game.
	/// </summary>
	public partial class World
	{
		// The one game server the world server lists.
		public const uint ServerId = 1;
		public const string ServerName = "GameServer";

		public readonly MessageCatalog Catalog;
		public readonly uint MapId;
		public readonly string GameHost;
		public readonly int GamePort;
		public readonly uint OpenTime;
		public readonly string DataPath;

		private readonly object gate = new object();
		private readonly Dictionary<string, List<RoleBase>> roles = new Dictionary<string, List<RoleBase>>();
		private readonly Dictionary<uint, ulong> reconnectKeys = new Dictionary<uint, ulong>();
		private readonly Random random = new Random();
		private readonly Dictionary<ulong, RoleState> states = new Dictionary<ulong, RoleState>();
		private readonly List<Session> sessions = new List<Session>();
		private ulong lastRoleId;

		public World(MessageCatalog catalog, uint mapId, string gameHost, int gamePort, string dataPath)
		{
			this.Catalog = catalog;
			this.DataPath = dataPath;
			this.MapId = mapId;
			this.GameHost = gameHost;
			this.GamePort = gamePort;
			this.OpenTime = Now();
		}

		/// <summary>
		/// Seconds since 1970 (UTC), the server time of every message.
		/// </summary>
		public static uint Now()
		{
			return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		public List<RoleBase> RolesOf(string account)
		{
			lock (this.gate)
			{
				List<RoleBase> list;
				return this.roles.TryGetValue(account ?? "", out list) ? new List<RoleBase>(list) : new List<RoleBase>();
			}
		}

		public RoleBase CreateRole(string account, byte[] name, uint occupation)
		{
			RoleBase role = new RoleBase();
			role.name = name;
			role.occupation = occupation;
			role.level = 1;
			role.grade = 1;
			role.roleCreateTime = Now();
			role.lastOnline = role.roleCreateTime;
			lock (this.gate)
			{
				role.roleId = ++this.lastRoleId;
				List<RoleBase> list;
				if (!this.roles.TryGetValue(account ?? "", out list))
				{
					list = new List<RoleBase>();
					this.roles.Add(account ?? "", list);
				}
				list.Add(role);
			}
			return role;
		}

		public bool RemoveRole(string account, ulong roleId)
		{
			lock (this.gate)
			{
				List<RoleBase> list;
				return this.roles.TryGetValue(account ?? "", out list) && list.RemoveAll((r) => r.roleId == roleId) > 0;
			}
		}

		public RoleBase FindRole(string account, ulong roleId)
		{
			return this.RolesOf(account).Find((r) => r.roleId == roleId);
		}

		/// <summary>
		/// A new reconnect key for a role entering the game.
		/// </summary>
		public uint NewReconnectKey(ulong roleId)
		{
			lock (this.gate)
			{
				uint key;
				do
				{
					key = (uint)this.random.Next(1, int.MaxValue);
				}
				while (this.reconnectKeys.ContainsKey(key));
				this.reconnectKeys.Add(key, roleId);
				return key;
			}
		}

		/// <summary>
		/// The account owning roleId when key is the reconnect key handed out for that role; null
		/// otherwise.
		/// </summary>
		public string Reconnect(uint key, ulong roleId)
		{
			lock (this.gate)
			{
				ulong keyRole;
				if (!this.reconnectKeys.TryGetValue(key, out keyRole) || keyRole != roleId)
				{
					return null;
				}
				foreach (KeyValuePair<string, List<RoleBase>> pair in this.roles)
				{
					if (pair.Value.Exists((r) => r.roleId == roleId))
					{
						return pair.Key;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// What the stand-in keeps of the role while it runs.
		/// </summary>
		public RoleState StateOf(RoleBase role)
		{
			lock (this.gate)
			{
				RoleState state;
				if (!this.states.TryGetValue(role.roleId, out state))
				{
					state = new RoleState(role);
					this.states.Add(role.roleId, state);
				}
				return state;
			}
		}

		/// <summary>
		/// Every role the stand-in holds, of all accounts.
		/// </summary>
		public List<RoleBase> AllRoles()
		{
			lock (this.gate)
			{
				List<RoleBase> all = new List<RoleBase>();
				foreach (List<RoleBase> list in this.roles.Values)
				{
					all.AddRange(list);
				}
				return all;
			}
		}

		public void Add(Session session)
		{
			lock (this.gate)
			{
				this.sessions.Add(session);
			}
		}

		public void Remove(Session session)
		{
			lock (this.gate)
			{
				this.sessions.Remove(session);
			}
		}

		/// <summary>
		/// The game links open now whose role is in the world.
		/// </summary>
		public List<Session> InWorld()
		{
			lock (this.gate)
			{
				return this.sessions.FindAll((s) => s.Role != null);
			}
		}

		/// <summary>
		/// The rows of the table that data/text/&lt;row class in lower case&gt;.bin holds (none when it is missing), read once.
		/// </summary>
		public Dictionary<int, T> Table<T>() where T : IInfo, new()
		{
			lock (this.gate)
			{
				if (InfoMgr<T>.Instance.InfoDic.Count == 0)
				{
					string file = Path.Combine(this.DataPath, "text", typeof(T).Name.ToLowerInvariant() + ".bin");
					if (File.Exists(file))
					{
						InfoMgr<T>.Instance.Init(file);
					}
				}
				return InfoMgr<T>.Instance.InfoDic;
			}
		}

		/// <summary>
		/// A line typed into the stand-in's standard input: its first word names the command, the rest is its parameter.
		/// </summary>
		public void Typed(string line)
		{
			string[] parts = line.Trim().Split(new char[] { ' ' }, 2);
			System.Reflection.MethodInfo method;
			if (parts[0].Length == 0)
			{
				return;
			}
			if (!Hooks.Typed.TryGetValue(parts[0], out method))
			{
				Console.WriteLine("[console] no command " + parts[0] + " (commands: " + string.Join(", ", Hooks.Typed.Keys) + ")");
				return;
			}
			Console.WriteLine("[console] " + line.Trim());
			Hooks.Run(method, this, parts.Length > 1 ? parts[1].Trim() : "");
		}
	}
}
