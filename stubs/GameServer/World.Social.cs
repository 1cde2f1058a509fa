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
			data.guildName = this.GuildNameOf(role);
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
			session.AddChatRole(from);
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
		/// "role NAME [POWER]": another player's role of that name, held by the stand-in (its account is the name), of that
		/// power (none when not given).
		/// </summary>
		[Typed("role")]
		private void NewRole(string line)
		{
			string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string name = parts.Length > 0 ? parts[0] : "";
			uint power = 0;
			if (name.Length == 0 || this.RoleNamed(name) != null || (parts.Length > 1 && !uint.TryParse(parts[1], out power)))
			{
				Console.WriteLine("[console] role: a new name is needed");
				return;
			}
			RoleBase role = this.CreateRole(name, Encoding.UTF8.GetBytes(name), 1);
			role.power = power;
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

		/// <summary>
		/// The role gives out its packet in the guild: its record, and its news to the guild's members in the world.
		/// </summary>
		public void GiveOutPacket(RoleBase owner, ulong guild, SmpRedPacket packet, RedPacketInfo info)
		{
			Session.GivenPacket given = new Session.GivenPacket();
			given.Guild = guild;
			given.Data = new RedPacketData();
			given.Data.uid = packet.uid;
			given.Data.ownerName = owner.name;
			given.Data.ownerHeadIcon = this.StateOf(owner).HeadIcon;
			given.Data.state = (uint)RedPacketState.RPS_DOING;
			given.Data.totalCount = info.totalCount;
			given.Data.totalValue = info.valueParam;
			given.Data.createTime = packet.createTime;
			given.Data.giveOutTime = Now();
			given.Data.infoId = packet.infoId;
			RedPacketRecord record = new RedPacketRecord();
			record.time = Now();
			record.uid = packet.uid;
			record.type = (uint)RedPacketRecordType.RPRT_SEND_RECORD;
			record.giveOutRec = new RedPacketRecord.GiveOutRec();
			record.giveOutRec.ownerName = owner.name;
			lock (Session.GivenPackets)
			{
				Session.GivenPackets.Add(given);
				this.AddPacketRecord(guild, record);
			}
		}

		// A record of the guild, pushed to its members in the world with the news of the packet.
		private void AddPacketRecord(ulong guild, RedPacketRecord record)
		{
			Session.AddRecord(guild, record);
			foreach (Session member in this.InWorld())
			{
				if (member.State.GuildUid == guild)
				{
					CmdRedPacketRecordAddNtf added = new CmdRedPacketRecordAddNtf();
					added.record = record;
					member.Send((ushort)CmdRedPacket.CmdRedPacket_RecordAddNtf, added);
					if (record.type == (uint)RedPacketRecordType.RPRT_SEND_RECORD)
					{
						CmdRedPacketGiveOutNtf news = new CmdRedPacketGiveOutNtf();
						news.uid = record.uid;
						news.myOpenCount = member.State.RedPacketOpens;
						member.Send((ushort)CmdRedPacket.CmdRedPacket_GiveOutNtf, news);
					}
				}
			}
		}

		/// <summary>
		/// The role takes its share of the packet (the last share the rest); 0 when it took one already or none is left.
		/// The last share ends the packet with its record.
		/// </summary>
		public uint TakeShare(Session.GivenPacket given, RoleBase role)
		{
			RedPacketData data = given.Data;
			int left = data.totalCount - data.openInfos.Count;
			if (left <= 0 || given.Takers.ContainsKey(role.roleId))
			{
				return 0;
			}
			uint taken = 0;
			foreach (uint value in given.Takers.Values)
			{
				taken += value;
			}
			uint share = (uint)(left == 1 ? data.totalValue - taken : data.totalValue / data.totalCount);
			given.Takers[role.roleId] = share;
			RedPacketData.OpenInfo open = new RedPacketData.OpenInfo();
			open.gotValue = (int)share;
			open.headIcon = this.StateOf(role).HeadIcon;
			open.name = role.name;
			data.openInfos.Add(open);
			if (left == 1)
			{
				data.state = (uint)RedPacketState.RPS_FINISH;
				data.endTime = Now();
				RedPacketRecord record = new RedPacketRecord();
				record.time = Now();
				record.uid = data.uid;
				record.type = (uint)RedPacketRecordType.RPRT_GET_RECORD;
				record.endRec = new RedPacketRecord.EndRec();
				record.endRec.ownerName = data.ownerName;
				record.endRec.totalValue = (uint)data.totalValue;
				record.endRec.spendTime = (uint)(data.endTime - data.giveOutTime);
				RedPacketData.OpenInfo best = data.openInfos[0];
				foreach (RedPacketData.OpenInfo other in data.openInfos)
				{
					best = other.gotValue > best.gotValue ? other : best;
				}
				record.endRec.bestName = best.name;
				this.AddPacketRecord(given.Guild, record);
			}
			return share;
		}

		/// <summary>
		/// "grab NAME": that role opens the newest packet given out that is not finished.
		/// </summary>
		[Typed("grab")]
		private void Grab(string name)
		{
			RoleBase role = this.RoleNamed(name);
			lock (Session.GivenPackets)
			{
				Session.GivenPacket given = Session.GivenPackets.FindLast((g) => g.Data.state == (uint)RedPacketState.RPS_DOING);
				uint share = role != null && given != null ? this.TakeShare(given, role) : 0;
				Console.WriteLine("[console] grab: " + (share > 0 ? name + " took " + share : "no role " + name + " or no packet to open"));
			}
		}

		/// <summary>
		/// "redpacket NAME": that role gives out a packet of the first RedPacketInfo row in the guild of the first role in the
		/// world that is in one.
		/// </summary>
		[Typed("redpacket")]
		private void GiveOut(string name)
		{
			RoleBase role = this.RoleNamed(name);
			Session inGuild = this.InWorld().Find((s) => s.State.GuildUid != 0);
			if (role == null || inGuild == null)
			{
				Console.WriteLine("[console] redpacket: no role " + name + " or no guild in the world");
				return;
			}
			foreach (RedPacketInfo info in this.Table<RedPacketInfo>().Values)
			{
				SmpRedPacket packet = new SmpRedPacket();
				lock (Session.GivenPackets)
				{
					packet.uid = Session.NewPacketUid();
				}
				packet.createTime = Now();
				packet.infoId = info.id;
				this.GiveOutPacket(role, inGuild.State.GuildUid, packet, info);
				Console.WriteLine("[console] " + name + " gave out packet " + packet.uid);
				return;
			}
		}
	}
}
