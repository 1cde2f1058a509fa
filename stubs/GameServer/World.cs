// Stand-in of the game's world and game servers: what the servers keep while they run (the roles of each account, the reconnect keys).
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	/// <summary>
	/// The state shared by all links: the roles each account has created, in memory, and the
	/// reconnect key handed out for each role that entered the game.
	/// </summary>
	public class World
	{
		// The one game server the world server lists.
		public const uint ServerId = 1;
		public const string ServerName = "GameServer";

		public readonly MessageCatalog Catalog;
		public readonly uint MapId;
		public readonly string GameHost;
		public readonly int GamePort;
		public readonly uint OpenTime;

		private readonly object gate = new object();
		private readonly Dictionary<string, List<RoleBase>> roles = new Dictionary<string, List<RoleBase>>();
		private readonly Dictionary<uint, ulong> reconnectKeys = new Dictionary<uint, ulong>();
		private readonly Random random = new Random();
		private ulong lastRoleId;

		public World(MessageCatalog catalog, uint mapId, string gameHost, int gamePort)
		{
			this.Catalog = catalog;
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
	}
}
