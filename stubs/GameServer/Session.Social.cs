// Stand-in of the game's world and game servers: chat between the roles in the world; the role's mail (a welcome mail with
// an attachment at its first mail list), read, its attachment taken into the bag, removed; friends (search, requests,
// private messages) and the blacklist; teams (made, near players invited, joined, left); red packets given out in the
// guild, opened by its members, and their records; the enemies (the roles that killed the role in the world), located,
// travelled to and removed; another player's details (its view).
using System;
using System.Collections.Generic;
using System.Text;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		// The chat channels (CmdChatReq.pos) passed on to every role in the world: world and cross realm; the team's and the
		// guild's go to the speaker's team (ChatTeam) or guild (ChatGuild), the others to the speaker alone.
		private const int ChatWorld = 32, ChatTeam = 64, ChatGuild = 128, ChatCrossRealm = 1024;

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
				if ((req.pos & (ChatWorld | ChatCrossRealm)) != 0 || session.Role.roleId == this.Role.roleId
					|| (req.pos & ChatTeam) != 0 && this.State.Team != null && this.State.Team.Contains(session.Role.roleId)
					|| (req.pos & ChatGuild) != 0 && this.State.GuildUid != 0 && session.State.GuildUid == this.State.GuildUid)
				{
					session.Send((ushort)Net.ProtoDef.ChatNtf, ntf);
				}
			}
		}

		// The welcome mail's attachment: item table id and count.
		private const uint WelcomeItem = 2001, WelcomeCount = 3;
		private static ulong lastMailId;

		/// <summary>
		/// The mail list the client asks for at login; a role's first list holds the welcome mail.
		/// </summary>
		[Answers((int)CmdMail.CmdMail_ListReq)]
		private void MailList(CmdMailListReq req)
		{
			CmdMailListRes res = new CmdMailListRes();
			lock (this.State)
			{
				if (!this.State.WelcomeMailSent)
				{
					this.State.WelcomeMailSent = true;
					MailData mail = new MailData();
					mail.mailId = System.Threading.Interlocked.Increment(ref lastMailId);
					mail.createTime = World.Now();
					mail.officialFlag = true;
					mail.title = Encoding.UTF8.GetBytes("Welcome");
					mail.content = Encoding.UTF8.GetBytes("Welcome to the world! Take these stones for your first steps.");
					MailItem item = new MailItem();
					item.infoId = WelcomeItem;
					item.num = WelcomeCount;
					mail.item.Add(item);
					this.State.Mail.Add(mail);
				}
				foreach (MailData mail in this.State.Mail)
				{
					res.mail.Add(mail);
					CmdMailStatus status = new CmdMailStatus();
					status.mailId = mail.mailId;
					status.readed = mail.read;
					status.itemGot = mail.itemGot;
					res.mailStatus.Add(status);
				}
			}
			this.Send((ushort)CmdMail.CmdMail_ListRes, res);
		}

		private MailData MailOf(ulong mailId)
		{
			return this.State.Mail.Find((m) => m.mailId == mailId);
		}

		[Answers((int)CmdMail.CmdMail_ReadReq)]
		private void MailRead(CmdMailReadReq req)
		{
			MailData mail;
			lock (this.State)
			{
				mail = this.MailOf(req.mailId);
				if (mail != null)
				{
					mail.read = true;
				}
			}
			if (mail != null)
			{
				CmdMailReadRes res = new CmdMailReadRes();
				res.mailId = req.mailId;
				this.Send((ushort)CmdMail.CmdMail_ReadRes, res);
			}
		}

		/// <summary>
		/// The mail's attachment into the bag; nothing is taken when the bag has no room for it.
		/// </summary>
		[Answers((int)CmdMail.CmdMail_GetItemReq)]
		private void MailGetItem(CmdMailGetItemReq req)
		{
			MailData mail;
			lock (this.State)
			{
				mail = this.MailOf(req.mailId);
				if (mail == null || mail.itemGot)
				{
					return;
				}
				foreach (MailItem item in mail.item)
				{
					if (!this.GiveItem((int)item.infoId, item.num))
					{
						return;
					}
				}
				mail.itemGot = true;
				mail.read = true;
			}
			CmdMailGetItemRes res = new CmdMailGetItemRes();
			res.mailId = req.mailId;
			this.Send((ushort)CmdMail.CmdMail_GetItemRes, res);
		}

		[Answers((int)CmdMail.CmdMail_RemoveReq)]
		private void MailRemove(CmdMailRemoveReq req)
		{
			lock (this.State)
			{
				if (this.State.Mail.RemoveAll((m) => m.mailId == req.mailId) == 0)
				{
					return;
				}
			}
			CmdMailRemoveNtf ntf = new CmdMailRemoveNtf();
			ntf.mailId.Add(req.mailId);
			this.Send((ushort)CmdMail.CmdMail_RemoveNtf, ntf);
		}

		/// <summary>
		/// The role's friends, the requests it got and its blacklist, at world entry.
		/// </summary>
		[AtWorldEntry]
		private void SendFriends()
		{
			CmdFriendDataNtf ntf = new CmdFriendDataNtf();
			lock (this.State)
			{
				ntf.friendlist.AddRange(this.State.Friends);
				foreach (ulong id in this.State.Friends)
				{
					RoleBase friend = this.world.RoleById(id);
					if (friend != null)
					{
						ntf.listData.Add(this.world.FriendDataOf(friend));
					}
				}
				foreach (ulong id in this.State.ChatRoles)
				{
					RoleBase other = this.world.RoleById(id);
					ntf.chatlist.Add(id);
					if (other != null && !this.State.Friends.Contains(id))
					{
						ntf.listData.Add(this.world.FriendDataOf(other));
					}
				}
				foreach (ulong id in this.State.AskedBy)
				{
					RoleBase asker = this.world.RoleById(id);
					if (asker != null)
					{
						ntf.request.Add(this.FriendRequestOf(asker));
					}
				}
				foreach (ulong id in this.State.Blocked)
				{
					RoleBase blocked = this.world.RoleById(id);
					if (blocked != null)
					{
						ntf.blacklist.Add(BlackListDataOf(blocked));
					}
				}
			}
			this.Send((ushort)CmdFriend.CmdFriend_DataNtf, ntf);
		}

		private FriendRequest FriendRequestOf(RoleBase role)
		{
			FriendRequest req = new FriendRequest();
			req.roleId = role.roleId;
			req.name = role.name;
			req.level = role.level;
			req.occupation = role.occupation;
			req.headIcon = (int)role.headIcon;
			req.guildName = this.world.GuildNameOf(role);
			return req;
		}

		private BlackListData BlackListDataOf(RoleBase role)
		{
			BlackListData data = new BlackListData();
			data.roleId = role.roleId;
			data.name = role.name;
			data.level = role.level;
			data.occupation = role.occupation;
			data.headIcon = (int)role.headIcon;
			data.guildName = this.world.GuildNameOf(role);
			return data;
		}

		private RecommendRole RecommendOf(RoleBase role)
		{
			RecommendRole r = new RecommendRole();
			r.roleId = role.roleId;
			r.name = role.name;
			r.level = role.level;
			r.occupation = role.occupation;
			r.headicon = (int)role.headIcon;
			r.guildName = this.world.GuildNameOf(role);
			RoleState other = this.world.StateOf(role);
			lock (other)
			{
				r.hasReq = other.AskedBy.Contains(this.Role.roleId);
			}
			return r;
		}

		/// <summary>
		/// Roles whose name holds the searched text (not the role itself).
		/// </summary>
		[Answers((int)CmdFriend.CmdFriend_QuerryRoleForAddReq)]
		private void FriendSearch(CmdFriendQuerryRoleForAddReq req)
		{
			string text = req.content != null ? Encoding.UTF8.GetString(req.content).Trim() : "";
			CmdFriendQuerryRoleForAddRes res = new CmdFriendQuerryRoleForAddRes();
			foreach (RoleBase role in this.world.AllRoles())
			{
				if (role.roleId != this.Role.roleId && text.Length > 0 && role.name != null
					&& Encoding.UTF8.GetString(role.name).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					res.result.Add(this.RecommendOf(role));
				}
			}
			this.Send((ushort)CmdFriend.CmdFriend_QuerryRoleForAddRes, res);
		}

		/// <summary>
		/// Up to eight roles that are not the role's friends yet.
		/// </summary>
		[Answers((int)CmdFriend.CmdFriend_RecommendRoleReq)]
		private void FriendRecommend(CmdFriendRecommendRoleReq req)
		{
			CmdFriendRecommendRoleRes res = new CmdFriendRecommendRoleRes();
			foreach (RoleBase role in this.world.AllRoles())
			{
				bool friend;
				lock (this.State)
				{
					friend = this.State.Friends.Contains(role.roleId);
				}
				if (role.roleId != this.Role.roleId && !friend && res.closRoles.Count < 8)
				{
					res.closRoles.Add(this.RecommendOf(role));
				}
			}
			this.Send((ushort)CmdFriend.CmdFriend_RecommendRoleRes, res);
		}

		/// <summary>
		/// A friend request: kept by the asked role (and pushed to it when it is in the world) until it answers.
		/// </summary>
		[Answers((int)CmdFriend.CmdFriend_AddReq)]
		private void FriendAdd(CmdFriendAddReq req)
		{
			RoleBase target = this.world.RoleById(req.roleId);
			if (target == null || target.roleId == this.Role.roleId)
			{
				return;
			}
			RoleState other = this.world.StateOf(target);
			lock (other)
			{
				if (!other.AskedBy.Contains(this.Role.roleId) && !other.Friends.Contains(this.Role.roleId))
				{
					other.AskedBy.Add(this.Role.roleId);
				}
			}
			CmdFriendAddRes res = new CmdFriendAddRes();
			res.roleId = req.roleId;
			this.Send((ushort)CmdFriend.CmdFriend_AddRes, res);
			Session session = this.world.SessionOf(target.roleId);
			if (session != null)
			{
				CmdFriendAddRequestNtf ntf = new CmdFriendAddRequestNtf();
				ntf.req = this.FriendRequestOf(this.Role);
				session.Send((ushort)CmdFriend.CmdFriend_AddRequestNtf, ntf);
			}
		}

		/// <summary>
		/// The role's answer to a friend request it got.
		/// </summary>
		[Answers((int)CmdFriend.CmdFriend_ActionAddReq)]
		private void FriendAnswer(CmdFriendActionAddReq req)
		{
			RoleBase asker = this.world.RoleById(req.roleId);
			lock (this.State)
			{
				if (!this.State.AskedBy.Remove(req.roleId))
				{
					return;
				}
			}
			CmdFriendActionAddRes res = new CmdFriendActionAddRes();
			res.roleId = req.roleId;
			this.Send((ushort)CmdFriend.CmdFriend_ActionAddRes, res);
			if (req.agree && asker != null)
			{
				this.world.MakeFriends(this.Role, asker);
			}
		}

		[Answers((int)CmdFriend.CmdFriend_RemoveReq)]
		private void FriendRemove(CmdFriendRemoveReq req)
		{
			lock (this.State)
			{
				if (!this.State.Friends.Remove(req.roleId))
				{
					return;
				}
			}
			RoleBase other = this.world.RoleById(req.roleId);
			if (other != null)
			{
				RoleState state = this.world.StateOf(other);
				lock (state)
				{
					state.Friends.Remove(this.Role.roleId);
				}
			}
			CmdFriendRemoveRes res = new CmdFriendRemoveRes();
			res.roleId = req.roleId;
			this.Send((ushort)CmdFriend.CmdFriend_RemoveRes, res);
		}

		/// <summary>
		/// A private message: to the role it is written to (unless that role blocks the writer) and back to the writer.
		/// </summary>
		[Answers((int)CmdFriend.CmdFriend_ChatReq)]
		private void FriendChat(CmdFriendChatReq req)
		{
			if (req.chat == null)
			{
				return;
			}
			req.chat.from = this.Role.roleId;
			req.chat.time = World.Now();
			CmdFriendChatNtf ntf = new CmdFriendChatNtf();
			ntf.chat = req.chat;
			this.Send((ushort)CmdFriend.CmdFriend_ChatNtf, ntf);
			RoleBase target = this.world.RoleById(req.chat.to);
			Session session = target != null ? this.world.SessionOf(target.roleId) : null;
			bool blocked;
			RoleState state = target != null ? this.world.StateOf(target) : null;
			if (session != null)
			{
				lock (state)
				{
					blocked = state.Blocked.Contains(this.Role.roleId);
				}
				if (!blocked)
				{
					session.AddChatRole(this.Role);
					session.Send((ushort)CmdFriend.CmdFriend_ChatNtf, ntf);
				}
			}
		}

		/// <summary>The role in the role's recent chats (kept), pushed when new there.</summary>
		public void AddChatRole(RoleBase role, bool again = false)
		{
			lock (this.State)
			{
				if (this.State.ChatRoles.Contains(role.roleId) && !again)
				{
					return;
				}
				this.State.ChatRoles.Remove(role.roleId);
				this.State.ChatRoles.Add(role.roleId);
			}
			CmdFriendAddChatRoleNtf ntf = new CmdFriendAddChatRoleNtf();
			ntf.role = this.world.FriendDataOf(role);
			this.Send((ushort)CmdFriend.CmdFriend_AddChatRoleNtf, ntf);
		}

		/// <summary>
		/// A chat with a role that is not a friend: the role joins the recent contacts, and the social panel opens on it.
		/// </summary>
		[Answers((int)CmdFriend.CmdFriend_DataReq)]
		private void ChatWith(CmdFriendDataReq req)
		{
			RoleBase role = this.world.RoleById(req.roleId);
			if (role == null)
			{
				return;
			}
			this.AddChatRole(role, true);
			CmdFriendDataRes res = new CmdFriendDataRes();
			res.roleId = req.roleId;
			this.Send((ushort)CmdFriend.CmdFriend_DataRes, res);
		}

		[Answers((int)CmdFriend.CmdBlackList_AddReq)]
		private void Block(CmdBlackListAddReq req)
		{
			RoleBase target = this.world.RoleById(req.roleId);
			if (target == null || target.roleId == this.Role.roleId)
			{
				return;
			}
			lock (this.State)
			{
				if (!this.State.Blocked.Contains(req.roleId))
				{
					this.State.Blocked.Add(req.roleId);
				}
			}
			CmdBlackListAddRes res = new CmdBlackListAddRes();
			res.blacklist = BlackListDataOf(target);
			this.Send((ushort)CmdFriend.CmdBlackList_AddRes, res);
		}

		[Answers((int)CmdFriend.CmdBlackList_RemoveReq)]
		private void Unblock(CmdBlackListRemoveReq req)
		{
			lock (this.State)
			{
				if (!this.State.Blocked.Remove(req.roleId))
				{
					return;
				}
			}
			CmdBlackListRemoveRes res = new CmdBlackListRemoveRes();
			res.roleId = req.roleId;
			this.Send((ushort)CmdFriend.CmdBlackList_RemoveRes, res);
		}

		// The ConstData row of a travel to an enemy: its second '#'-separated field is the price in diamonds (tickets).
		private const int EnemyTravelCost = 374;

		/// <summary>
		/// The role's enemies as its enemies tab shows them: each killer as it is now (level, guild, class, head, in the world
		/// or not) with its kills of the role and the time of the last.
		/// </summary>
		private List<EnemyData> Enemies()
		{
			List<EnemyData> kept;
			lock (this.State)
			{
				kept = new List<EnemyData>(this.State.Enemies);
			}
			List<EnemyData> enemies = new List<EnemyData>();
			foreach (EnemyData e in kept)
			{
				RoleBase role = this.world.RoleById(e.roleId);
				if (role == null)
				{
					continue;
				}
				RoleState state = this.world.StateOf(role);
				EnemyData enemy = new EnemyData();
				enemy.roleId = role.roleId;
				enemy.name = role.name;
				enemy.level = role.level;
				enemy.occ = role.occupation;
				enemy.headIcon = state.HeadIcon != 0 ? state.HeadIcon : (int)role.headIcon;
				enemy.guildName = this.world.GuildNameOf(role);
				enemy.online = this.world.SessionOf(role.roleId) != null ? 1u : 0u;
				enemy.EnemyValue = e.EnemyValue;
				enemy.time = e.time;
				enemies.Add(enemy);
			}
			return enemies;
		}

		/// <summary>The role's enemies (its enemies tab, asked for when the social panel opens).</summary>
		[Answers((int)CmdEnemy.CmdEnemy_DataReq)]
		private void EnemyList(CmdEnemyDataReq req)
		{
			CmdEnemyDataRes res = new CmdEnemyDataRes();
			res.Data.AddRange(this.Enemies());
			this.Send((ushort)CmdEnemy.CmdEnemy_DataRes, res);
		}

		/// <summary>The session of the role's enemy of that id in the world (null when it is no enemy or not there).</summary>
		private Session EnemyInWorld(ulong roleId)
		{
			lock (this.State)
			{
				if (!this.State.Enemies.Exists((e) => e.roleId == roleId))
				{
					return null;
				}
			}
			return this.world.SessionOf(roleId);
		}

		/// <summary>Where an enemy in the world stands: its map and line (the travel prompt).</summary>
		[Answers((int)CmdEnemy.CmdEnemy_DataInfoReq)]
		private void EnemyPlace(CmdEnemyDataInfoReq req)
		{
			Session enemy = this.EnemyInWorld(req.roleId);
			if (enemy == null)
			{
				return;
			}
			CmdMapRoleEnterNtf place = enemy.MapEnter();
			CmdEnemyDataInfoRes res = new CmdEnemyDataInfoRes();
			res.mapid = place.mapId;
			res.line = (uint)place.line;
			this.Send((ushort)CmdEnemy.CmdEnemy_DataInfoRes, res);
		}

		/// <summary>
		/// The travel to an enemy in the world, for the tickets ConstData 374 names: the role enters the enemy's map and line
		/// where it stands; nothing when the tickets are short.
		/// </summary>
		[Answers((int)CmdEnemy.CmdEnemy_TransferReq)]
		private void EnemyTravel(CmdEnemyTransferReq req)
		{
			Session enemy = this.EnemyInWorld(req.roleId);
			ConstData cost;
			this.world.Table<ConstData>().TryGetValue(EnemyTravelCost, out cost);
			if (enemy == null || cost == null || !this.ChangeMoney((int)CurrencyType.CurrencyType_Ticket, -long.Parse(cost.constdata.Split('#')[1])))
			{
				return;
			}
			this.Send((ushort)CmdEnemy.CmdEnemy_TransferRes, new CmdEnemyTransferRes());
			CmdMapRoleEnterNtf place = enemy.MapEnter();
			this.EnterMap(place.mapId, place.line, enemy.State.PosX, enemy.State.PosY);
		}

		/// <summary>The enemy leaves the role's list: the list as it is left.</summary>
		[Answers((int)CmdEnemy.CmdEnemy_RemoveReq)]
		private void EnemyRemove(CmdEnemyRemoveReq req)
		{
			lock (this.State)
			{
				this.State.Enemies.RemoveAll((e) => e.roleId == req.roleId);
			}
			CmdEnemyRemoveRes res = new CmdEnemyRemoveRes();
			res.Data.AddRange(this.Enemies());
			this.Send((ushort)CmdEnemy.CmdEnemy_RemoveRes, res);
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
	

		// Teams: their lists change under this lock; a team's id is its leader's number here.
		private static readonly object teams = new object();
		private static uint lastTeamId;

		/// <summary>
		/// A role as a team shows it (member, near player, the one who invites).
		/// </summary>
		private TeamMember MemberOf(RoleBase role)
		{
			TeamMember member = new TeamMember();
			member.roleid = role.roleId;
			member.name = role.name;
			member.level = role.level;
			member.occupation = role.occupation;
			member.isOnline = this.world.SessionOf(role.roleId) != null;
			RoleState state = this.world.StateOf(role);
			member.mapId = state.MapId != 0 ? state.MapId : this.world.MapId;
			member.headIcon = state.HeadIcon != 0 ? state.HeadIcon : (int)role.headIcon;
			member.guildName = this.world.GuildNameOf(role);
			if (state.TeamTmpLeave)
			{
				member.state = 1;
			}
			return member;
		}

		/// <summary>
		/// A new team with the role as its leader (a role in a team already makes none), with no target and the level range
		/// the client's target picker gives a team with none: the leader's level less and plus 20, within 1 and the highest
		/// level (ConstData 471).
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_CreateTeamReq)]
		private void CreateTeam(CmdTeamCreateTeamReq req)
		{
			CmdTeamCreateTeamSucRes res = new CmdTeamCreateTeamSucRes();
			CmdTeamChangeTeamInfoReq range = new CmdTeamChangeTeamInfoReq();
			uint top = uint.Parse(this.world.Table<ConstData>()[471].constdata);
			range.lowlvl = this.Role.level > 20 ? this.Role.level - 20 : 1;
			range.highlvl = this.Role.level + 20 < top ? this.Role.level + 20 : top;
			lock (teams)
			{
				if (this.State.Team != null)
				{
					return;
				}
				this.State.Team = new List<ulong> { this.Role.roleId };
				this.State.TeamId = res.teamId = ++lastTeamId;
				// A role in a team (made, joined by invitation, application or search) searches for one no more.
				this.State.TeamSearch = null;
				teamTargets[res.teamId] = range;
			}
			this.Send((ushort)CmdTeam.CmdTeam_CreateTeamSucRes, res);
		}

		/// <summary>
		/// The roles in the world on the role's map that are in no team.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_RefreshNearPlayersReq)]
		private void NearPlayers(CmdTeamRefreshNearPlayersReq req)
		{
			CmdTeamRefreshNearPlayersRes res = new CmdTeamRefreshNearPlayersRes();
			lock (teams)
			{
				foreach (Session other in this.world.InWorld())
				{
					if (other != this && other.MapEnter().mapId == this.MapEnter().mapId && other.State.Team == null)
					{
						res.players.Add(this.MemberOf(other.Role));
					}
				}
			}
			this.Send((ushort)CmdTeam.CmdTeam_RefreshNearPlayersRes, res);
		}

		/// <summary>
		/// The teams whose leaders are in the world on the role's map, but the role's own.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_RefreshNearTeamsReq)]
		private void NearTeams(CmdTeamRefreshNearTeamsReq req)
		{
			CmdTeamRefreshNearTeamRes res = new CmdTeamRefreshNearTeamRes();
			lock (teams)
			{
				foreach (Session leader in this.world.InWorld())
				{
					if (leader.State.Team != null && leader.State.Team[0] == leader.Role.roleId && leader.MapEnter().mapId == this.MapEnter().mapId && leader.State.Team != this.State.Team)
					{
						res.teams.Add(this.NearTeamOf(leader));
					}
				}
			}
			this.Send((ushort)CmdTeam.CmdTeam_RefreshNearTeamRes, res);
		}

		/// <summary>
		/// The leader invites roles: each one in the world and in no team gets the invitation.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_InviteToTeamReq)]
		private void InviteToTeam(CmdTeamInviteToTeamReq req)
		{
			CmdTeamInviteMeToTeamNtf ntf = new CmdTeamInviteMeToTeamNtf();
			ntf.srcRole = this.MemberOf(this.Role);
			foreach (ulong roleId in req.targetRoleId)
			{
				Session invited = this.world.SessionOf(roleId);
				lock (teams)
				{
					if (this.State.Team == null || invited == null || invited.State.Team != null)
					{
						continue;
					}
					ntf.teamId = this.State.TeamId;
					invited.State.TeamInvites[this.State.TeamId] = this.Role.roleId;
				}
				invited.Send((ushort)CmdTeam.CmdTeam_InviteToTeamNtf, ntf);
			}
		}

		/// <summary>
		/// The invited role's answer: on a yes it joins the team (it gets the team, the others the new member), on a no the
		/// role that invited it hears of it.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_ResponseInviteToTeam)]
		private void AnswerTeamInvite(CmdTeamResponseInviteToTeamReq req)
		{
			Session member;
			ulong inviter;
			List<ulong> team;
			lock (teams)
			{
				member = this.world.InWorld().Find((s) => s.State.Team != null && s.State.TeamId == req.teamId);
				if (!this.State.TeamInvites.Remove(req.teamId, out inviter) || member == null)
				{
					return;
				}
				team = member.State.Team;
				if (req.operation != 1 || this.State.Team != null || team.Count >= 4)
				{
					team = null;
				}
				else
				{
					team.Add(this.Role.roleId);
					this.State.Team = team;
					this.State.TeamId = req.teamId;
					this.State.TeamSearch = null;
				}
			}
			if (team == null)
			{
				CmdTeamResponseInviteToTeamNtf no = new CmdTeamResponseInviteToTeamNtf();
				no.name = this.Role.name;
				Session inviting = this.world.SessionOf(inviter);
				if (inviting != null)
				{
					inviting.Send((ushort)CmdTeam.CmdTeam_ResponseInviteToTeamNtf, no);
				}
				return;
			}
			this.TellJoined(team);
		}

		/// <summary>
		/// The role's team as it is now: its members (the ones whose links ended offline) and its leader.
		/// </summary>
		private OneTeam TeamStatus()
		{
			OneTeam status = new OneTeam();
			status.teamId = this.State.TeamId;
			List<ulong> team = this.State.Team;
			lock (teams)
			{
				status.leaderId = team[0];
				SetTarget(status);
				foreach (ulong roleId in team)
				{
					status.team_members.Add(this.MemberOf(this.world.RoleById(roleId)));
				}
			}
			return status;
		}

		/// <summary>
		/// The role's link ended (its program quit, the link dropped, the role was kicked) or the role is back: it stays in
		/// its team, and the other members in the world hear that it is offline or online again
		/// (CmdTeamUpdateTeamMemStatusNtf). A link that ended while another link holds the role tells nothing.
		/// </summary>
		public void TellTeam(bool online)
		{
			List<ulong> team = this.Role != null ? this.State.Team : null;
			if (team == null || (!online && this.world.SessionOf(this.Role.roleId) != null))
			{
				return;
			}
			TeamMember mem = new TeamMember();
			mem.roleid = this.Role.roleId;
			mem.isOnline = online;
			this.TellTeamMembers(team, mem, false);
		}

		/// <summary>
		/// The role's new level to every member of its team in the world, itself too (CmdTeamUpdateTeamMemStatusNtf: the team page
		/// and the leader's level check read the members' levels from it).
		/// </summary>
		private void TellTeamLevel()
		{
			List<ulong> team = this.State.Team;
			if (team == null)
			{
				return;
			}
			TeamMember mem = new TeamMember();
			mem.roleid = this.Role.roleId;
			mem.level = this.Role.level;
			this.TellTeamMembers(team, mem, true);
		}

		/// <summary>The role's changed values (CmdTeamUpdateTeamMemStatusNtf) to the members of its team in the world, itself too or not.</summary>
		private void TellTeamMembers(List<ulong> team, TeamMember mem, bool self)
		{
			CmdTeamUpdateTeamMemStatusNtf ntf = new CmdTeamUpdateTeamMemStatusNtf();
			ntf.mem = mem;
			foreach (ulong roleId in team.ToArray())
			{
				Session member = self || roleId != this.Role.roleId ? this.world.SessionOf(roleId) : null;
				if (member != null)
				{
					member.Send((ushort)CmdTeam.CmdTeam_UpdateTeamMemStatusNtf, ntf);
				}
			}
		}

		/// <summary>
		/// A role back in the world (its world entry, its reconnect, after which the client forgets its team) in the team it
		/// was kept in: its team as it is now, and the others hear it is online.
		/// </summary>
		[AtWorldEntry]
		public void TeamBack()
		{
			if (this.Role != null && this.State.Team != null)
			{
				this.Send((ushort)CmdTeam.CmdTeam_TeamStatusNtf, this.TeamStatus());
				this.TellTeam(true);
			}
		}

		/// <summary>
		/// The role leaves its team: the others hear of it, and of their new leader when the leader left.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_LeaveTeamReq)]
		private void LeaveTeam(CmdTeamLeaveTeamReq req)
		{
			List<ulong> team = this.State.Team;
			bool wasLeader;
			lock (teams)
			{
				if (team == null)
				{
					return;
				}
				wasLeader = team[0] == this.Role.roleId;
				team.Remove(this.Role.roleId);
				this.State.Team = null;
				this.State.TeamId = 0;
			}
			this.Send((ushort)CmdTeam.CmdTeam_LeaveTeamRes, new CmdTeamLeaveTeamRes());
			CmdTeamOneLeaveTeamNtf left = new CmdTeamOneLeaveTeamNtf();
			left.leaver = this.Role.roleId;
			CmdTeamLeaderChangeNtf newLeader = new CmdTeamLeaderChangeNtf();
			foreach (ulong roleId in team.ToArray())
			{
				Session member = this.world.SessionOf(roleId);
				if (member == null)
				{
					continue;
				}
				if (wasLeader)
				{
					newLeader.new_leader = team[0];
					member.Send((ushort)CmdTeam.CmdTeam_LeaderChangeNtf, newLeader);
				}
				member.Send((ushort)CmdTeam.CmdTeam_OneLeaveTeamNtf, left);
			}
		}

		/// <summary>
		/// The role in a team goes into an instance of its own (the Goblin Cave, the Devil Square...), its OK to leaving the
		/// team for a while: the leave is asked, and begins as the instance's map loads; an entry refused (by the stand-in, or by
		/// the client's own ticket check, which sends no entry) leaves the role in its team. The client waits for no answer.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_TmpLeaveReq)]
		private void TmpLeaveTeam()
		{
			this.State.TeamTmpLeaveAsked = this.State.Team != null;
		}

		/// <summary>
		/// A map of a role on leave from its team, or that asked to be, is loaded: on the map of an instance of its own the team
		/// hears it is on leave and where (TeamMember state 1: the mates' team rows tell it, the leader's team instance entry
		/// names it busy, its own program asks no more); a map out of any instance (the way back from it, by any exit), or its
		/// team's instance, ends the leave (state 0 again) or the ask (nothing told: no leave began).
		/// </summary>
		[AfterMapLoad]
		private void TeamLeaveMapLoaded()
		{
			if (!this.State.TeamTmpLeave && !this.State.TeamTmpLeaveAsked)
			{
				return;
			}
			bool wasOnLeave = this.State.TeamTmpLeave;
			this.State.TeamTmpLeaveAsked = false;
			this.State.TeamTmpLeave = this.State.Instance != InstanceType.InstanceType_None && this.State.Instance != InstanceType.InstanceType_Team;
			if (wasOnLeave || this.State.TeamTmpLeave)
			{
				this.TellTeamLeave();
			}
		}

		/// <summary>The role's leave and map to the members of its team in the world, itself too.</summary>
		private void TellTeamLeave()
		{
			List<ulong> team = this.State.Team;
			if (team == null)
			{
				return;
			}
			TeamMember mem = new TeamMember();
			mem.roleid = this.Role.roleId;
			mem.mapId = this.MapEnter().mapId;
			mem.state = this.State.TeamTmpLeave ? 1u : 0u;
			this.TellTeamMembers(team, mem, true);
		}

		/// <summary>
		/// The leader asks its team to agree to an event (ETeamEvent_JoinMatchInstacne from the high ladder: params a kind
		/// and the PVPInstanceInfo id): each member in the world is asked (CmdTeamReqEventAgreeNtf with the leader's id; the
		/// leader's client counts the leader as agreed and shows the members' answers). A team of the leader alone joins at once.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_ReqEventReq)]
		private void AskTeamEvent(CmdTeamReqEventReq req)
		{
			this.Send((ushort)CmdTeam.CmdTeam_ReqEventRes, new CmdTeamReqEventRes());
			List<ulong> team = this.State.Team;
			bool alone;
			lock (teams)
			{
				if (team == null || team[0] != this.Role.roleId)
				{
					return;
				}
				alone = team.Count == 1;
				this.State.TeamEvent = alone ? null : req;
				this.State.TeamAgreed.Clear();
				this.State.TeamAgreed.Add(this.Role.roleId);
			}
			CmdTeamReqEventAgreeNtf ntf = new CmdTeamReqEventAgreeNtf();
			ntf.eventID = req.eventID;
			ntf.leadID = this.Role.roleId;
			ntf.@params.AddRange(req.@params);
			this.TellMembers(team, (ushort)CmdTeam.CmdTeam_ReqEventAgreeNtf, ntf);
			if (alone)
			{
				this.JoinTeamMatch(team, req);
			}
		}

		/// <summary>
		/// A member's answer to its leader's event: the team hears it (CmdTeamMemberAgreeInfoNtf). A refusal ends the event;
		/// once every member agreed, the team joins the match queue.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_ReqEventAgreeRpt)]
		private void AnswerTeamEvent(CmdTeamReqEventAgreeRpt rpt)
		{
			List<ulong> team = this.State.Team;
			CmdTeamReqEventReq asked;
			bool all;
			lock (teams)
			{
				RoleState leader = team != null ? this.world.StateOf(this.world.RoleById(team[0])) : null;
				asked = leader != null ? leader.TeamEvent : null;
				if (asked == null || asked.eventID != rpt.eventID || leader.TeamAgreed.Contains(this.Role.roleId))
				{
					return;
				}
				if (rpt.bAgree)
				{
					leader.TeamAgreed.Add(this.Role.roleId);
				}
				all = team.TrueForAll(leader.TeamAgreed.Contains);
				if (!rpt.bAgree || all)
				{
					leader.TeamEvent = null;
				}
			}
			CmdTeamMemberAgreeInfoNtf ntf = new CmdTeamMemberAgreeInfoNtf();
			ntf.eventID = rpt.eventID;
			ntf.bAgree = rpt.bAgree;
			ntf.roleName = this.Role.name;
			ntf.roleID = this.Role.roleId;
			this.TellMembers(team, (ushort)CmdTeam.CmdTeam_MemberAgreeInfoNtf, ntf);
			if (all)
			{
				this.JoinTeamMatch(team, asked);
			}
		}

		/// <summary>The team, all agreed, joins the match queue of the event's PvP instance (each member as its own join).</summary>
		private void JoinTeamMatch(List<ulong> team, CmdTeamReqEventReq asked)
		{
			CmdMatchInstanceJoinMatchReq join = new CmdMatchInstanceJoinMatchReq();
			join.insType = (int)InstanceType.InstanceType_PVP;
			join.insInfoId = (int)asked.@params[1];
			foreach (ulong roleId in team.ToArray())
			{
				Session member = this.world.SessionOf(roleId);
				if (member != null)
				{
					member.JoinMatch(join);
				}
			}
		}

		/// <summary>Each member of the team in the world gets the message.</summary>
		private void TellMembers(List<ulong> team, ushort id, object message)
		{
			foreach (ulong roleId in team.ToArray())
			{
				Session member = this.world.SessionOf(roleId);
				if (member != null)
				{
					member.Send(id, message);
				}
			}
		}

		/// <summary>
		/// A red packet given out in a guild: its data as the program shows it, and what each role took of it.
		/// </summary>
		public sealed class GivenPacket
		{
			public ulong Guild;
			public RedPacketData Data;
			public readonly Dictionary<ulong, uint> Takers = new Dictionary<ulong, uint>();
		}

		// The packets given out and the guilds' records (guild, record), under the list's lock.
		public static readonly List<GivenPacket> GivenPackets = new List<GivenPacket>();
		private static readonly List<KeyValuePair<ulong, RedPacketRecord>> packetRecords = new List<KeyValuePair<ulong, RedPacketRecord>>();
		private static ulong lastPacketUid;

		/// <summary>
		/// The guild's packets and records; a role's first request gives it a packet of the first RedPacketInfo row.
		/// </summary>
		[Answers((int)CmdRedPacket.CmdRedPacket_DataReq)]
		private void RedPacketData(CmdRedPacketDataReq req)
		{
			CmdRedPacketDataRes res = new CmdRedPacketDataRes();
			lock (GivenPackets)
			{
				if (this.State.RedPackets == null)
				{
					this.State.RedPackets = new List<SmpRedPacket>();
					foreach (RedPacketInfo info in this.world.Table<RedPacketInfo>().Values)
					{
						SmpRedPacket own = new SmpRedPacket();
						own.uid = NewPacketUid();
						own.state = (int)RedPacketState.RPS_CREATING;
						own.createTime = World.Now();
						own.infoId = info.id;
						this.State.RedPackets.Add(own);
						break;
					}
				}
				res.redPackets.AddRange(this.State.RedPackets);
				foreach (KeyValuePair<ulong, RedPacketRecord> record in packetRecords)
				{
					if (record.Key == this.State.GuildUid)
					{
						res.records.Add(record.Value);
					}
				}
			}
			this.Send((ushort)CmdRedPacket.CmdRedPacket_DataRes, res);
		}

		/// <summary>
		/// The role gives out its packet in its guild: the members in the world get its record and hear of it.
		/// </summary>
		[Answers((int)CmdRedPacket.CmdRedPacket_GiveOutReq)]
		private void GiveOutRedPacket(CmdRedPacketGiveOutReq req)
		{
			SmpRedPacket own = this.State.RedPackets != null ? this.State.RedPackets.Find((p) => p.uid == req.uid) : null;
			RedPacketInfo info;
			if (own == null || own.state != (int)RedPacketState.RPS_CREATING || this.State.GuildUid == 0
				|| !this.world.Table<RedPacketInfo>().TryGetValue(own.infoId, out info))
			{
				return;
			}
			own.state = (int)RedPacketState.RPS_DOING;
			CmdRedPacketGiveOutRes res = new CmdRedPacketGiveOutRes();
			res.uid = own.uid;
			res.state = own.state;
			this.Send((ushort)CmdRedPacket.CmdRedPacket_GiveOutRes, res);
			this.world.GiveOutPacket(this.Role, this.State.GuildUid, own, info);
		}

		/// <summary>
		/// A given out packet as the role sees it: opened or not, what it took.
		/// </summary>
		[Answers((int)CmdRedPacket.CmdRedPacket_LookUpReq)]
		private void LookUpRedPacket(CmdRedPacketLookUpReq req)
		{
			lock (GivenPackets)
			{
				GivenPacket given = GivenPackets.Find((g) => g.Data.uid == req.uid);
				if (given == null)
				{
					return;
				}
				CmdRedPacketLookUpRes res = new CmdRedPacketLookUpRes();
				res.opened = given.Takers.ContainsKey(this.Role.roleId);
				res.packet = this.Seen(given);
				this.Send((ushort)CmdRedPacket.CmdRedPacket_LookUpRes, res);
			}
		}

		/// <summary>
		/// The role opens a packet: its share goes to the role's currency of the packet.
		/// </summary>
		[Answers((int)CmdRedPacket.CmdRedPacket_OpenReq)]
		private void OpenRedPacket(CmdRedPacketOpenReq req)
		{
			lock (GivenPackets)
			{
				GivenPacket given = GivenPackets.Find((g) => g.Data.uid == req.uid);
				RedPacketInfo info;
				uint share = given != null ? this.world.TakeShare(given, this.Role) : 0;
				if (share == 0 || !this.world.Table<RedPacketInfo>().TryGetValue(given.Data.infoId, out info))
				{
					return;
				}
				this.State.RedPacketOpens++;
				this.ChangeMoney(info.moneyType, share);
				CmdRedPacketOpenRes res = new CmdRedPacketOpenRes();
				res.packet = this.Seen(given);
				this.Send((ushort)CmdRedPacket.CmdRedPacket_OpenRes, res);
			}
		}

		/// <summary>The packets' page closed: the role stops watching them; the real server answers nothing.</summary>
		[Answers((int)CmdRedPacket.CmdRedPacket_DataUnWhatchReq)]
		private void UnwatchRedPackets(CmdRedPacketDataUnWhatchReq req)
		{
		}

		public static void AddRecord(ulong guild, RedPacketRecord record)
		{
			packetRecords.Add(new KeyValuePair<ulong, RedPacketRecord>(guild, record));
		}

		public static ulong NewPacketUid()
		{
			return ++lastPacketUid;
		}

		// The packet's data with what this role took and opened today.
		private RedPacketData Seen(GivenPacket given)
		{
			uint mine;
			given.Data.myGotValue = given.Takers.TryGetValue(this.Role.roleId, out mine) ? mine : 0;
			given.Data.myOpenCount = this.State.RedPacketOpens;
			return given.Data;
		}

		/// <summary>
		/// The role asks to join a team: its leader in the world hears of it (CmdTeamSomebodyAskJoinTeamNtf).
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_AskJoinTeamReq)]
		private void AskJoinTeam(CmdTeamAskJoinTeamReq req)
		{
			this.AskJoinTeams(new List<uint> { req.teamId });
		}

		/// <summary>
		/// The role asks to join each of the near teams (the team list's join all).
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_BatchAskJoinReq)]
		private void BatchAskJoinTeam(CmdTeamBatchAskJoinReq req)
		{
			this.AskJoinTeams(req.teamId);
		}

		// Each team's leader in the world, while the role is in no team and the team has room, gets the role's
		// application and keeps it until it answers.
		private void AskJoinTeams(List<uint> teamIds)
		{
			CmdTeamSomebodyAskJoinTeamNtf ntf = new CmdTeamSomebodyAskJoinTeamNtf();
			ntf.asker = this.MemberOf(this.Role);
			foreach (uint teamId in teamIds)
			{
				Session leader;
				lock (teams)
				{
					leader = this.world.InWorld().Find((s) => s.State.Team != null && s.State.TeamId == teamId && s.State.Team[0] == s.Role.roleId);
					if (leader == null || this.State.Team != null || leader.State.Team.Count >= 4)
					{
						continue;
					}
					if (!leader.State.TeamAsks.Contains(this.Role.roleId))
					{
						leader.State.TeamAsks.Add(this.Role.roleId);
					}
				}
				// The asker's runs left today of the team's target (the leader's application window shows them).
				CmdTeamChangeTeamInfoReq target;
				TeamInstanceInfo info;
				lock (teams)
				{
					teamTargets.TryGetValue(teamId, out target);
				}
				ntf.asker.times = target != null && this.world.Table<TeamInstanceInfo>().TryGetValue((int)target.target, out info)
					? (uint)Math.Max(0, info.times - this.TeamTimes(info).times) : 0;
				leader.Send((ushort)CmdTeam.CmdTeam_SomebodyAskJoinTeamNtf, ntf);
			}
		}

		// The seconds a leader waits after a recruiting notice before the next one on the same channel.
		private const uint TeamAnnounceWait = 30;

		/// <summary>
		/// The leader of a team with a target recruits (flag 0 in the world's chat, 1 in its guild's): the notice with the team's
		/// target and levels to every role in the world (or the guild), and to the leader when the next notice may go out
		/// (CmdTeamAnnounceInveiteCDEndNtf). A team without a target, or one still waiting, recruits nothing.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_AnnounceInveiteReq)]
		private void AnnounceTeam(CmdTeamAnnounceInveite req)
		{
			CmdTeamAnnounceInveiteNtf ntf = new CmdTeamAnnounceInveiteNtf();
			CmdTeamAnnounceInveiteCDEndNtf cd = new CmdTeamAnnounceInveiteCDEndNtf();
			uint now = World.Now();
			lock (teams)
			{
				CmdTeamChangeTeamInfoReq target;
				bool guild = req.flag == 1;
				if (this.State.Team == null || this.State.Team[0] != this.Role.roleId || !teamTargets.TryGetValue(this.State.TeamId, out target)
					|| target.target == 0 || (guild ? this.State.GuildUid == 0 || this.State.TeamGuildAnnounceEnd > now : this.State.TeamAnnounceEnd > now))
				{
					return;
				}
				if (guild)
				{
					this.State.TeamGuildAnnounceEnd = now + TeamAnnounceWait;
				}
				else
				{
					this.State.TeamAnnounceEnd = now + TeamAnnounceWait;
				}
				cd.endTime = this.State.TeamAnnounceEnd;
				cd.endGuildTime = this.State.TeamGuildAnnounceEnd;
				ntf.teamId = this.State.TeamId;
				ntf.targetId = target.target;
				ntf.lowlvl = target.lowlvl;
				ntf.highlvl = target.highlvl;
			}
			ntf.flag = req.flag;
			ntf.leaderId = this.Role.roleId;
			ntf.leaderName = this.Role.name;
			ntf.leaderOcc = this.Role.occupation;
			ntf.leaderLevel = this.Role.level;
			ntf.leaderHeadIcon = this.Role.headIcon;
			foreach (Session session in this.world.InWorld())
			{
				if (req.flag != 1 || session.State.GuildUid == this.State.GuildUid)
				{
					session.Send((ushort)CmdTeam.CmdTeam_AnnounceInveiteNtf, ntf);
				}
			}
			this.Send((ushort)CmdTeam.CmdTeam_AnnounceInveiteCDEndNtf, cd);
		}

		/// <summary>
		/// The leader's answer to an application: on a yes the asker joins the team (as an accepted invitation), on a
		/// no (or when it cannot join any more) the asker hears of it (CmdTeamResSomebodyAskJoinTeamNtf).
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_ResSomebodyAskJoinTeamReq)]
		private void AnswerTeamAsk(CmdTeamResSomebodyAskJoinTeamReq req)
		{
			Session asker = this.world.SessionOf(req.asker);
			List<ulong> team;
			lock (teams)
			{
				team = this.State.Team;
				if (!this.State.TeamAsks.Remove(req.asker) || asker == null || team == null)
				{
					return;
				}
				if (req.operate != 1 || team[0] != this.Role.roleId || asker.State.Team != null || team.Count >= 4)
				{
					team = null;
				}
				else
				{
					team.Add(req.asker);
					asker.State.Team = team;
					asker.State.TeamId = this.State.TeamId;
					asker.State.TeamSearch = null;
				}
			}
			if (team == null)
			{
				CmdTeamResSomebodyAskJoinTeamNtf no = new CmdTeamResSomebodyAskJoinTeamNtf();
				no.teamId = this.State.TeamId;
				asker.Send((ushort)CmdTeam.CmdTeam_ResSomebodyAskJoinTeamNtf, no);
				return;
			}
			asker.TellJoined(team);
		}

		// The teams' targets (their leaders' last CmdTeamChangeTeamInfoReq) and the teams whose leaders search for members,
		// by team id, under the teams' lock.
		private static readonly Dictionary<uint, CmdTeamChangeTeamInfoReq> teamTargets = new Dictionary<uint, CmdTeamChangeTeamInfoReq>();
		private static readonly List<uint> searchingTeams = new List<uint>();

		/// <summary>
		/// The role joined the team: the other members in the world get the new member, the role its team, all of them its
		/// target's runs left.
		/// </summary>
		private void TellJoined(List<ulong> team)
		{
			CmdTeamSomebodyJoinTeamNtf joined = new CmdTeamSomebodyJoinTeamNtf();
			joined.joiner.Add(this.MemberOf(this.Role));
			foreach (ulong roleId in team.ToArray())
			{
				Session member = roleId != this.Role.roleId ? this.world.SessionOf(roleId) : null;
				if (member != null)
				{
					member.Send((ushort)CmdTeam.CmdTeam_SomebodyJoinTeamNtf, joined);
				}
			}
			this.Send((ushort)CmdTeam.CmdTeam_TeamStatusNtf, this.TeamStatus());
			CmdTeamChangeTeamInfoReq target;
			if (teamTargets.TryGetValue(this.State.TeamId, out target) && target.target != 0)
			{
				this.TellTeamDayTimes(target.target);
			}
		}

		/// <summary>The team's target and level range in its status, when its leader set one.</summary>
		private static void SetTarget(OneTeam status)
		{
			CmdTeamChangeTeamInfoReq target;
			if (teamTargets.TryGetValue(status.teamId, out target))
			{
				status.target = target.target;
				status.lowlvl = target.lowlvl;
				status.highlvl = target.highlvl;
			}
		}

		/// <summary>
		/// The leader sets the team's target (a TeamInstanceInfo id, 0 none) and level range: each member in the world gets
		/// them.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_ChangeTeamInfoReq)]
		private void ChangeTeamTarget(CmdTeamChangeTeamInfoReq req)
		{
			List<ulong> team = this.State.Team;
			lock (teams)
			{
				if (team == null || team[0] != this.Role.roleId)
				{
					return;
				}
				teamTargets[this.State.TeamId] = req;
			}
			CmdTeamChangeTeamInfoNtf ntf = new CmdTeamChangeTeamInfoNtf();
			ntf.target = req.target;
			ntf.lowlvl = req.lowlvl;
			ntf.highlvl = req.highlvl;
			this.TellMembers(team, (ushort)CmdTeam.CmdTeam_ChangeTeamInfoNtf, ntf);
			this.TellTeamDayTimes(req.target);
		}

		/// <summary>
		/// The leader of a team with a target searches for members: the roles in the world that search for a team of that
		/// target join it, while it has room.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_LeaderStartSearchReq)]
		private void LeaderSearch(CmdTeamLeaderStartSearchReq req)
		{
			CmdTeamChangeTeamInfoReq target;
			lock (teams)
			{
				if (this.State.Team == null || this.State.Team[0] != this.Role.roleId
					|| !teamTargets.TryGetValue(this.State.TeamId, out target) || target.target == 0)
				{
					return;
				}
				if (!searchingTeams.Contains(this.State.TeamId))
				{
					searchingTeams.Add(this.State.TeamId);
				}
			}
			this.Send((ushort)CmdTeam.CmdTeam_LeaderStartSearchRes, new CmdTeamLeaderStartSearchRes());
			foreach (Session role in this.world.InWorld())
			{
				role.MatchTeam();
			}
		}

		/// <summary>
		/// A role in no team searches for a team of the targets it chose (op 1: of any target) and joins one that searches.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_StartSearchReq)]
		private void StartSearch(CmdTeamStartSearchReq req)
		{
			lock (teams)
			{
				if (this.State.Team != null)
				{
					return;
				}
				this.State.TeamSearch = req;
			}
			this.Send((ushort)CmdTeam.CmdTeam_StartSearchRes, new CmdTeamStartSearchRes());
			this.MatchTeam();
		}

		/// <summary>
		/// The role, searching for a team, joins the first team whose leader in the world searches with one of its targets
		/// and that has room; it searches no more.
		/// </summary>
		private void MatchTeam()
		{
			List<ulong> team = null;
			lock (teams)
			{
				CmdTeamStartSearchReq search = this.State.TeamSearch;
				if (search == null || this.State.Team != null)
				{
					return;
				}
				foreach (Session leader in this.world.InWorld())
				{
					RoleState state = leader.State;
					CmdTeamChangeTeamInfoReq target;
					if (state.Team != null && state.Team[0] == leader.Role.roleId && state.Team.Count < 4 && searchingTeams.Contains(state.TeamId)
						&& teamTargets.TryGetValue(state.TeamId, out target) && (search.op == 1 || search.target.Contains(target.target)))
					{
						team = state.Team;
						team.Add(this.Role.roleId);
						this.State.Team = team;
						this.State.TeamId = state.TeamId;
						this.State.TeamSearch = null;
						break;
					}
				}
			}
			if (team != null)
			{
				this.TellJoined(team);
			}
		}

		/// <summary>
		/// The role stops searching for a team, or, leading one, for members.
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_CancelSearchReq)]
		private void CancelSearch(CmdTeamCancelSearchReq req)
		{
			lock (teams)
			{
				this.State.TeamSearch = null;
				if (this.State.Team != null && this.State.Team[0] == this.Role.roleId)
				{
					searchingTeams.Remove(this.State.TeamId);
				}
			}
			this.Send((ushort)CmdTeam.CmdTeam_CancelSearchRes, new CmdTeamCancelSearchRes());
		}

		/// <summary>
		/// The leader hands the lead to a member: the member goes first in the team's list, and the team hears of its new
		/// leader (CmdTeamLeaderChangeNtf, the only answer the client reads).
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_TransLeaderReq)]
		private void HandTeamLead(CmdTeamTransLeaderReq req)
		{
			List<ulong> team = this.State.Team;
			lock (teams)
			{
				if (team == null || team[0] != this.Role.roleId || !team.Remove(req.toRoleId))
				{
					return;
				}
				team.Insert(0, req.toRoleId);
			}
			CmdTeamLeaderChangeNtf ntf = new CmdTeamLeaderChangeNtf();
			ntf.new_leader = req.toRoleId;
			this.TellMembers(team, (ushort)CmdTeam.CmdTeam_LeaderChangeNtf, ntf);
		}

		/// <summary>
		/// The leader kicks a member out of the team: the member hears it is out (CmdTeamKickedFromTeamNtf, whose body the
		/// client does not read), the others that it left (CmdTeamOneLeaveTeamNtf).
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_KickUserFromTeamReq)]
		private void KickFromTeam(CmdTeamKickUserFromTeamReq req)
		{
			List<ulong> team = this.State.Team;
			lock (teams)
			{
				if (team == null || team[0] != this.Role.roleId || req.role_id == this.Role.roleId || !team.Remove(req.role_id))
				{
					return;
				}
				RoleState kicked = this.world.StateOf(this.world.RoleById(req.role_id));
				kicked.Team = null;
				kicked.TeamId = 0;
			}
			Session session = this.world.SessionOf(req.role_id);
			if (session != null)
			{
				session.Send((ushort)CmdTeam.CmdTeam_KickedFromTeamNtf, new EmptyReply());
			}
			CmdTeamOneLeaveTeamNtf left = new CmdTeamOneLeaveTeamNtf();
			left.leaver = req.role_id;
			this.TellMembers(team, (ushort)CmdTeam.CmdTeam_OneLeaveTeamNtf, left);
		}

		/// <summary>
		/// The leader's team as a row of the team lists shows it: its leader, target and level range, and its other members.
		/// </summary>
		private NearTeam NearTeamOf(Session leader)
		{
			NearTeam near = new NearTeam();
			TeamMember head = this.MemberOf(leader.Role);
			near.teamId = leader.State.TeamId;
			near.leaderId = head.roleid;
			near.leaderName = head.name;
			near.leaderLevel = head.level;
			near.leaderOccupation = (int)head.occupation;
			near.leaderHeadIcon = head.headIcon;
			near.leaderPower = leader.Role.power;
			near.memberNum = (uint)leader.State.Team.Count;
			CmdTeamChangeTeamInfoReq target;
			if (teamTargets.TryGetValue(near.teamId, out target))
			{
				near.target = target.target;
				near.lowlvl = target.lowlvl;
				near.highlvl = target.highlvl;
			}
			for (int i = 1; i < leader.State.Team.Count; i++)
			{
				TeamMember member = this.MemberOf(this.world.RoleById(leader.State.Team[i]));
				NearTeamMem mem = new NearTeamMem();
				mem.roleId = member.roleid;
				mem.name = member.name;
				mem.level = member.level;
				mem.occ = (int)member.occupation;
				mem.headIcon = member.headIcon;
				near.mems.Add(mem);
			}
			return near;
		}

		/// <summary>
		/// The team platform's list: the teams whose leaders are in the world with the asked target (a TeamInstanceInfo id;
		/// with op, any instance of its activity; 0 all teams).
		/// </summary>
		[Answers((int)CmdTeam.CmdTeam_DetailTeamsReq)]
		private void TargetTeams(CmdTeamDetailTeamsReq req)
		{
			CmdTeamDetailTeamsRes res = new CmdTeamDetailTeamsRes();
			res.target = req.target;
			res.op = req.op;
			Dictionary<int, TeamInstanceInfo> instances = this.world.Table<TeamInstanceInfo>();
			TeamInstanceInfo asked, its;
			lock (teams)
			{
				foreach (Session leader in this.world.InWorld())
				{
					CmdTeamChangeTeamInfoReq target;
					if (leader.State.Team != null && leader.State.Team[0] == leader.Role.roleId
						&& (req.target == 0 || (teamTargets.TryGetValue(leader.State.TeamId, out target) && (target.target == req.target
						|| (req.op && instances.TryGetValue((int)req.target, out asked) && instances.TryGetValue((int)target.target, out its) && asked.activeId == its.activeId)))))
					{
						res.teams.Add(this.NearTeamOf(leader));
					}
				}
			}
			this.Send((ushort)CmdTeam.CmdTeam_DetailTeamsRes, res);
		}

		// The body positions of a role's view (MiracleUIPreview: UI_Icon_01 to UI_Icon_13).
		private const uint OtherBodyPositions = 13;

		/// <summary>
		/// The details of another player's role (its view, MiracleUIPreview, from a friend's row or the like): its name, guild,
		/// occupation, level and power, whether it is in the world, and what it wears (each body position's item, its wing).
		/// </summary>
		[Answers((int)CmdMap.CmdMap_OtherInfoReq)]
		private void OtherInfo(CmdMapOtherInfoReq req)
		{
			CmdMapOtherInfoRes res = new CmdMapOtherInfoRes();
			res.roleId = req.roleId;
			RoleBase role = this.world.RoleById(req.roleId);
			if (role != null)
			{
				res.roleName = role.name;
				res.guildName = this.world.GuildNameOf(role);
				res.online = this.world.SessionOf(role.roleId) != null;
				res.occ = role.occupation;
				res.attr = new OtherRoleAttr();
				res.attr.occupation = (int)role.occupation;
				res.attr.level = role.level;
				res.attr.power = role.power;
				// The wing it shows (id 0: none): the one it has (the first of its class, given at its first world entry).
				res.wing = new OtherRoleWingData();
				RoleState other = this.world.StateOf(role);
				lock (other)
				{
					foreach (KeyValuePair<int, uint> wing in other.Wings)
					{
						res.wing.id = wing.Key;
						res.wing.level = wing.Value;
					}
					// Every body position in order (the view reads the list by position), with the item worn there.
					for (uint pos = 0; pos < OtherBodyPositions; pos++)
					{
						OtherRoleBody body = new OtherRoleBody();
						body.bodyPos = pos;
						Item worn;
						if (other.Body.TryGetValue(pos, out worn))
						{
							body.equip = new OtherRoleItem();
							body.equip.infoId = worn.infoId;
						}
						res.body.Add(body);
					}
				}
			}
			this.Send((ushort)CmdMap.CmdMap_OtherInfoRes, res);
		}
	}
}
