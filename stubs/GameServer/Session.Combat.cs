// Stand-in of the game's world and game servers: the role on its map, the monsters, NPCs and other players placed there, moves.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>
		/// At world entry: the skills of the role's class that its level opens (SkillInfo rows).
		/// </summary>
		[AtWorldEntry]
		private void SkillList()
		{
			CmdSkillListNtf list = new CmdSkillListNtf();
			foreach (SkillInfo info in this.world.Table<SkillInfo>().Values)
			{
				if (info.profession == this.Role.occupation && info.openLev <= this.Role.level)
				{
					DtoSkill skill = new DtoSkill();
					skill.skillId = (uint)info.skillId;
					skill.skillLevel = 1;
					list.skill.Add(skill);
				}
			}
			this.Send((ushort)CmdSkill.CmdSkill_ListNtf, list);
		}

		// Whether the role's client has its map loaded (from its load, or its reconnect, until it leaves that map or the world):
		// only such a role is shown the others on its map and shown to them. Each session runs on its own thread, so the roles'
		// comings and goings are taken one at a time (ViewGate): two roles loading one map at once both see each other.
		private bool onMap;
		private static readonly object ViewGate = new object();

		/// <summary>
		/// After each map load: the role itself (the client builds its hero from it), the other roles on its map and line, two
		/// monsters (of camp 1: foes of the role) of each normal MonsterInfo row, placed a few steps from the role, and the NPCs
		/// that map.xml stands on its map, each at its place; the role is shown to those others too.
		/// </summary>
		[AfterMapLoad]
		private void PlaceOnMap()
		{
			lock (ViewGate)
			{
				RoleState state = this.State;
				CmdMapAddObjNtf add = new CmdMapAddObjNtf();
				add.role.Add(MapRoleOf(this.Role, state));
				foreach (Session other in this.world.InWorld())
				{
					if (other != this && other.onMap && this.SamePlace(other))
					{
						add.role.Add(MapRoleOf(other.Role, other.State));
					}
				}
				this.ShowToOthers();
				lock (state)
				{
					state.Monsters.Clear();
					uint id = 1;
					foreach (MonsterInfo info in this.world.Table<MonsterInfo>().Values)
					{
						for (int n = 0; n < 2 && info.type == (int)MonsterType.MonsterType_Monster; n++)
						{
							MapMonster monster = new MapMonster();
							monster.monsterId = id++;
							monster.confId = (uint)info.monsterId;
							monster.level = info.level;
							monster.camp = 1;
							monster.currhp = (uint)info.maxHp;
							monster.maxHp = (uint)info.maxHp;
							monster.posX = state.PosX + 4f + 8f * n;
							monster.posY = state.PosY + 3f;
							state.Monsters.Add(monster.monsterId, monster);
							add.monster.Add(monster);
						}
					}
					foreach (MapNpc npc in this.world.NpcsOn(this.MapEnter().mapId))
					{
						npc.npcId = id++;
						add.npc.Add(npc);
					}
				}
				this.Send((ushort)CmdMap.CmdMap_AddObjNtf, add);
			}
		}

		/// <summary>
		/// The role is on its map (loaded, or back on it by a reconnect): the other roles there see it.
		/// </summary>
		private void ShowToOthers()
		{
			lock (ViewGate)
			{
				this.onMap = true;
				CmdMapAddObjNtf shown = new CmdMapAddObjNtf();
				shown.role.Add(MapRoleOf(this.Role, this.State));
				foreach (Session other in this.world.InWorld())
				{
					if (other != this && other.onMap && this.SamePlace(other))
					{
						other.Send((ushort)CmdMap.CmdMap_AddObjNtf, shown);
					}
				}
			}
		}

		/// <summary>
		/// The role's guild changed (founded, joined, left): the other roles on its map see its guild and position over its head.
		/// </summary>
		private void ShowGuildToOthers()
		{
			Guild guild = this.world.GuildByUid(this.State.GuildUid);
			GuildMemberInfo member = guild == null ? null : guild.Member(this.Role.roleId);
			CmdAttrRoleGuildNtf changed = new CmdAttrRoleGuildNtf();
			changed.roleId = this.Role.roleId;
			changed.guildUid = this.State.GuildUid;
			changed.guildName = this.world.GuildNameOf(this.Role);
			CmdAttrRoleGuildJobNtf job = new CmdAttrRoleGuildJobNtf();
			job.roleId = this.Role.roleId;
			job.guildJob = member == null ? 0 : (uint)member.position;
			lock (ViewGate)
			{
				foreach (Session other in this.world.InWorld())
				{
					if (other != this && other.onMap && this.SamePlace(other))
					{
						other.Send((ushort)CmdAttr.CmdAttr_RoleGuildNtf, changed);
						other.Send((ushort)CmdAttr.CmdAttr_RoleGuildJobNtf, job);
					}
				}
			}
		}

		/// <summary>
		/// Whether the other role is on this role's map and line (the stand-in keeps no ids of an instance's runs: one map's
		/// instances are one place to it).
		/// </summary>
		private bool SamePlace(Session other)
		{
			return other.MapEnter().mapId == this.MapEnter().mapId && other.State.Line == this.State.Line;
		}

		/// <summary>
		/// The role leaves its map and line for another, or the world: the other roles there see it go.
		/// </summary>
		public void LeaveView()
		{
			lock (ViewGate)
			{
				if (!this.onMap)
				{
					return;
				}
				this.onMap = false;
				CmdMapRemoveObjNtf gone = new CmdMapRemoveObjNtf();
				gone.role.Add(this.Role.roleId);
				foreach (Session other in this.world.InWorld())
				{
					if (other != this && other.onMap && this.SamePlace(other))
					{
						other.Send((ushort)CmdMap.CmdMap_RemoveObjNtf, gone);
					}
				}
			}
		}

		/// <summary>
		/// A role as the map shows it: its name, class, level, HP, where it stands, the title it wears and its guild (the line
		/// over its head).
		/// </summary>
		private MapRole MapRoleOf(RoleBase role, RoleState state)
		{
			Guild guild = this.world.GuildByUid(state.GuildUid);
			GuildMemberInfo member = guild == null ? null : guild.Member(role.roleId);
			MapRole r = new MapRole();
			r.roleId = role.roleId;
			r.name = role.name;
			r.occupation = role.occupation;
			r.level = role.level;
			r.hp = (uint)state.Hp;
			r.maxHp = (uint)state.MaxHp;
			r.posX = state.PosX;
			r.posY = state.PosY;
			r.title = (uint)state.TitleId;
			r.guildUid = state.GuildUid;
			r.guildName = this.world.GuildNameOf(role);
			r.guildJob = member == null ? 0 : (uint)member.position;
			return r;
		}

		/// <summary>
		/// The role walks: it stands where it was going from now on, and every role in the world sees it move.
		/// </summary>
		[Answers((int)CmdMap.CmdMap_RoleMoveReq)]
		private void Move(CmdMapRoleMoveReq req)
		{
			this.State.PosX = req.clientdstPosX;
			this.State.PosY = req.clientdstPosY;
			CmdMapRoleMoveRes moved = new CmdMapRoleMoveRes();
			moved.roleId = this.Role.roleId;
			moved.posX = req.clientdstPosX;
			moved.posY = req.clientdstPosY;
			moved.curPosX = req.curPosX;
			moved.curPosY = req.curPosY;
			foreach (Session s in this.world.InWorld())
			{
				s.Send((ushort)CmdMap.CmdMap_RoleMoveRes, moved);
			}
		}

		/// <summary>
		/// A skill cast at targets: each monster of the role's map among them loses a quarter of its max HP to a skill
		/// (a SkillInfo row of skillType 1), an eighth to a base attack; the notice carries the damage and the HP left.
		/// The caster among the targets of a skill marked isPlus 1 gets the buff of the skill's id (BuffInfo) for
		/// BuffTime ms. A monster left without HP dies: it leaves the map and drops its loot (LootItemId) where it stood, the role
		/// gains its exp (KillExp a level of the monster); it comes back later (Respawn).
		/// </summary>
		[Answers((int)CmdSkill.CmdSkill_FightReq)]
		private void Fight(CmdSkillFightReq req)
		{
			SkillInfo skill;
			this.world.Table<SkillInfo>().TryGetValue((int)req.skillId, out skill);
			CmdSkillFightNtf ntf = new CmdSkillFightNtf();
			ntf.roleId = this.Role.roleId;
			ntf.skillId = req.skillId;
			ntf.dirX = req.dirX;
			ntf.dirY = req.dirY;
			ntf.atkerCurHp = (uint)this.State.Hp;
			CmdMapRemoveObjNtf dead = new CmdMapRemoveObjNtf();
			CmdMapAddObjNtf loot = new CmdMapAddObjNtf();
			loot.newCreate = true;
			DtoSkillTargetEffect buff = null;
			List<MapMonster> killed = new List<MapMonster>();
			lock (this.State)
			{
				foreach (DtoSkillTarget target in req.target)
				{
					MapMonster monster;
					DtoSkillEffect hit = new DtoSkillEffect();
					if (target.targetType == 1 && target.targetId == this.Role.roleId && skill != null && skill.isPlus == 1
						&& this.world.Table<BuffInfo>().ContainsKey(skill.skillId))
					{
						hit.addBuffEffect = new DtoSkillAddBuffEffect();
						hit.addBuffEffect.insId = ++this.State.LastBuff;
						hit.addBuffEffect.buffId = (uint)skill.skillId;
						hit.addBuffEffect.time = BuffTime;
						buff = EffectOn(target, (uint)this.State.Hp, hit);
						continue;
					}
					if (target.targetType != 2 || !this.State.Monsters.TryGetValue((uint)target.targetId, out monster))
					{
						continue;
					}
					hit.phyDmgEffect = new DtoSkillPhyDmgEffect();
					hit.phyDmgEffect.dmgType = (uint)SkillDmgType.SkillDmgType_Normal;
					hit.phyDmgEffect.dmg = this.Strike(monster, skill != null && skill.skillType == 1 ? 4.0 : BaseAttackShare, dead, loot, killed);
					ntf.targetEffect.Add(EffectOn(target, monster.currhp, hit));
				}
			}
			if (buff != null)
			{
				// After the struck monsters: the client shows the first target's damage on every struck monster.
				ntf.targetEffect.Add(buff);
			}
			this.Send((ushort)CmdSkill.CmdSkill_FightNtf, ntf);
			this.SendKills(dead, loot, killed);
		}

		// A base attack takes this part of a monster's max HP (one over it).
		private const double BaseAttackShare = 8.0;

		/// <summary>
		/// A monster of the role's map struck for its max HP over share (rounded up, no more than it has left): the damage.
		/// A monster left without HP dies: it leaves the map (its handle into dead, itself into killed) and drops its loot
		/// (LootItemId, into loot) where it stood, the role gains its exp (KillExp a level of the monster). Called under the
		/// State's lock; SendKills tells the kills.
		/// </summary>
		private uint Strike(MapMonster monster, double share, CmdMapRemoveObjNtf dead, CmdMapAddObjNtf loot, List<MapMonster> killed)
		{
			uint damage = Math.Min(monster.currhp, (uint)Math.Ceiling(monster.maxHp / share));
			monster.currhp -= damage;
			if (monster.currhp == 0)
			{
				this.State.Monsters.Remove(monster.monsterId);
				killed.Add(monster);
				this.State.Exp += KillExp * monster.level;
				MapMonsterHandle handle = new MapMonsterHandle();
				handle.monsterId = monster.monsterId;
				dead.monsterHandle.Add(handle);
				MapItem item = new MapItem();
				item.id = ++this.State.LastLoot;
				item.confId = LootItemId;
				item.num = 1;
				item.posX = monster.posX;
				item.posY = monster.posY;
				item.ownerId = this.Role.roleId;
				this.State.Loot.Add(item.id, item);
				loot.item.Add(item);
			}
			return damage;
		}

		/// <summary>
		/// The kills of a strike (Strike), after its notice: the dead leave the map, their loot lies there, the role's exp;
		/// each comes back later (Respawn).
		/// </summary>
		private void SendKills(CmdMapRemoveObjNtf dead, CmdMapAddObjNtf loot, List<MapMonster> killed)
		{
			if (dead.monsterHandle.Count > 0)
			{
				this.Send((ushort)CmdMap.CmdMap_RemoveObjNtf, dead);
				this.Send((ushort)CmdMap.CmdMap_AddObjNtf, loot);
				this.SendExp();
				foreach (MapMonster monster in killed)
				{
					this.GuardHomeKill(monster);
					this.Respawn(monster);
				}
			}
		}

		// The exp a killed monster gives, a level of it.
		private const long KillExp = 20;

		// How long a killed monster stays away (ms).
		private const int RespawnTime = 20000;

		/// <summary>
		/// A killed monster comes back where it stood, with full HP, RespawnTime later, unless its id stands on the role's
		/// map again by then (a new map load) or the role left the world.
		/// </summary>
		private async void Respawn(MapMonster monster)
		{
			await System.Threading.Tasks.Task.Delay(RespawnTime);
			CmdMapAddObjNtf add = new CmdMapAddObjNtf();
			lock (this.State)
			{
				if (this.State.Monsters.ContainsKey(monster.monsterId) || !this.world.InWorld().Contains(this))
				{
					return;
				}
				monster.currhp = monster.maxHp;
				this.State.Monsters.Add(monster.monsterId, monster);
				add.monster.Add(monster);
			}
			this.Send((ushort)CmdMap.CmdMap_AddObjNtf, add);
		}

		// How long a skill's buff lasts (ms); the item a dead monster leaves (ItemInfo row).
		private const uint BuffTime = 30000;
		private const uint LootItemId = 18001;

		private static DtoSkillTargetEffect EffectOn(DtoSkillTarget target, uint hpLeft, DtoSkillEffect effect)
		{
			DtoSkillTargetEffect on = new DtoSkillTargetEffect();
			on.target = new DtoSkillTarget();
			on.target.targetType = target.targetType;
			on.target.targetId = target.targetId;
			on.target.curPosX = target.curPosX;
			on.target.curPosY = target.curPosY;
			on.target.curHp = hpLeft;
			on.effect.Add(effect);
			return on;
		}

		/// <summary>
		/// The role picks up loot lying on its map: each piece goes into its bag (when the bag has room) and leaves the map;
		/// ids no longer on the map come back as gone.
		/// </summary>
		[Answers((int)CmdLoot.CmdLoot_PickItemReq)]
		private void PickLoot(CmdLootPickItemReq req)
		{
			CmdLootPickItemRes res = new CmdLootPickItemRes();
			CmdMapRemoveObjNtf taken = new CmdMapRemoveObjNtf();
			foreach (uint id in req.id)
			{
				MapItem item;
				lock (this.State)
				{
					if (!this.State.Loot.TryGetValue(id, out item))
					{
						res.nullIDs.Add(id);
						continue;
					}
				}
				if (this.GiveItem((int)item.confId, item.num))
				{
					lock (this.State)
					{
						this.State.Loot.Remove(id);
					}
					res.id.Add(id);
					taken.item.Add(id);
				}
			}
			this.Send((ushort)CmdLoot.CmdLoot_PickItemRes, res);
			if (taken.item.Count > 0)
			{
				this.Send((ushort)CmdMap.CmdMap_RemoveObjNtf, taken);
			}
		}

		// The herb a gather point gives (ItemInfo row).
		private const int GatheredItemId = 18002;

		/// <summary>A gather point is being gathered: it takes its ProgressInfo row's time (ms); unknown rows get no answer.</summary>
		[Answers((int)CmdProgress.CmdProgress_LoadReq)]
		private void StartGathering(CmdProgressLoadReq req)
		{
			ProgressInfo info;
			if (!this.world.Table<ProgressInfo>().TryGetValue(req.infoId, out info))
			{
				return;
			}
			CmdProgressLoadNtf ntf = new CmdProgressLoadNtf();
			ntf.roleId = this.Role.roleId;
			ntf.npcId = req.npcId;
			ntf.infoId = req.infoId;
			ntf.totalTime = info.time / 1000f;
			ntf.leftTime = ntf.totalTime;
			this.Send((ushort)CmdProgress.CmdProgress_LoadNtf, ntf);
		}

		/// <summary>The gathering ends: the herb goes into the bag (when it has room) and the gather point leaves the map.</summary>
		[Answers((int)CmdProgress.CmdProgress_CompleteReq)]
		private void FinishGathering(CmdProgressCompleteReq req)
		{
			if (this.CatchMount(req))
			{
				return;
			}
			CmdProgressCompleteNtf done = new CmdProgressCompleteNtf();
			done.roleId = this.Role.roleId;
			done.infoId = req.infoId;
			done.npcId = req.npcId;
			this.Send((ushort)CmdProgress.CmdProgress_CompleteNtf, done);
			if (this.GiveItem(GatheredItemId, 1))
			{
				CmdMapRemoveObjNtf gone = new CmdMapRemoveObjNtf();
				gone.npc.Add(req.npcId);
				this.Send((ushort)CmdMap.CmdMap_RemoveObjNtf, gone);
			}
		}

		/// <summary>At world entry: the role's attack mode and its free revivals.</summary>
		[AtWorldEntry]
		private void PkAndRelive()
		{
			CmdPKInfoNtf pk = new CmdPKInfoNtf();
			pk.pkType = this.State.PkType;
			this.Send((ushort)CmdPK.CmdPK_InfoNtf, pk);
			this.SendReliveData();
		}

		private void SendReliveData()
		{
			CmdReliveDataNtf data = new CmdReliveDataNtf();
			data.reliveTimes = this.State.Relives;
			data.freeReliveTimes = this.State.FreeRelivesUsed;
			data.freeReliveTime = this.State.FreeReliveTime;
			this.Send((ushort)CmdRelive.CmdRelive_DataNtf, data);
		}

		/// <summary>The role's attack mode (AttackType) changes; every role in the world sees it.</summary>
		[Answers((int)CmdPK.CmdPK_ChangePKTypeReq)]
		private void ChangePkType(CmdPKChangePKTypeReq req)
		{
			this.State.PkType = req.type;
			this.Send((ushort)CmdPK.CmdPK_ChangePKTypeRes, new CmdPKChangePKTypeRes());
			CmdPKPKTypeNtf ntf = new CmdPKPKTypeNtf();
			ntf.roleId = this.Role.roleId;
			ntf.type = req.type;
			foreach (Session s in this.world.InWorld())
			{
				s.Send((ushort)CmdPK.CmdPK_PKTypeNtf, ntf);
			}
		}

		/// <summary>
		/// A monster strikes the role with its first skill (MonsterInfo.commonSkill1) for the damage; a role left without HP
		/// dies (every role in the world is told).
		/// </summary>
		public void StruckBy(MapMonster monster, uint damage)
		{
			CmdSkillFightNtf ntf = new CmdSkillFightNtf();
			MonsterInfo info;
			this.world.Table<MonsterInfo>().TryGetValue((int)monster.confId, out info);
			ntf.monsterId = monster.monsterId;
			ntf.skillId = info != null ? (uint)info.commonSkill1 : 0;
			ntf.atkerCurHp = monster.currhp;
			DtoSkillTarget role = new DtoSkillTarget();
			role.targetType = 1;
			role.targetId = this.Role.roleId;
			role.curPosX = this.State.PosX;
			role.curPosY = this.State.PosY;
			DtoSkillEffect hit = new DtoSkillEffect();
			hit.phyDmgEffect = new DtoSkillPhyDmgEffect();
			hit.phyDmgEffect.dmgType = (uint)SkillDmgType.SkillDmgType_Normal;
			lock (this.State)
			{
				hit.phyDmgEffect.dmg = (uint)Math.Min(damage, (uint)this.State.Hp);
				this.State.Hp -= (int)hit.phyDmgEffect.dmg;
			}
			ntf.targetEffect.Add(EffectOn(role, (uint)this.State.Hp, hit));
			this.Send((ushort)CmdSkill.CmdSkill_FightNtf, ntf);
			if (this.State.Hp > 0)
			{
				this.HealFromPool();
			}
			else
			{
				this.Die();
			}
		}

		/// <summary>The role, left without HP, dies: every role in the world hears it (its own program opens the death panel).</summary>
		private void Die()
		{
			CmdReliveDeadNtf deadNtf = new CmdReliveDeadNtf();
			deadNtf.roleId = (uint)this.Role.roleId;
			foreach (Session s in this.world.InWorld())
			{
				s.Send((ushort)CmdRelive.CmdRelive_DeadNtf, deadNtf);
			}
		}

		/// <summary>
		/// The role is killed by another role: its HP gone, it dies, and the killer is its enemy (its kills of the role, the
		/// time of the last one).
		/// </summary>
		public void KilledBy(RoleBase killer)
		{
			CmdAttrRoleHpNtf hp = new CmdAttrRoleHpNtf();
			lock (this.State)
			{
				this.State.Hp = 0;
				hp.roleId = this.Role.roleId;
				hp.curHp = 0;
				hp.maxHp = (uint)this.State.MaxHp;
				EnemyData enemy = this.State.Enemies.Find((e) => e.roleId == killer.roleId);
				if (enemy == null)
				{
					enemy = new EnemyData();
					enemy.roleId = killer.roleId;
					this.State.Enemies.Add(enemy);
				}
				enemy.EnemyValue++;
				enemy.time = World.Now();
			}
			this.Send((ushort)Net.ProtoDef.RoleHpNtf, hp);
			this.Die();
		}

		/// <summary>
		/// A wounded role drinks from its HP potion pool: the pool gives what the role lacks, as far as it holds.
		/// </summary>
		private void HealFromPool()
		{
			CmdAttrRoleHpNtf hp = new CmdAttrRoleHpNtf();
			lock (this.State)
			{
				int heal = Math.Min(this.State.HpPool, this.State.MaxHp - this.State.Hp);
				this.State.HpPool -= heal;
				this.State.Hp += heal;
				hp.roleId = this.Role.roleId;
				hp.curHp = (uint)this.State.Hp;
				hp.maxHp = (uint)this.State.MaxHp;
			}
			this.Send((ushort)Net.ProtoDef.RoleHpNtf, hp);
			this.SendPools();
		}

		/// <summary>At world entry: the role's HP and MP potion pools.</summary>
		[AtWorldEntry]
		private void SendPools()
		{
			CmdMedicineDataNtf pools = new CmdMedicineDataNtf();
			pools.hpPool = this.State.HpPool;
			pools.mpPool = this.State.MpPool;
			this.Send((ushort)CmdMedicine.CmdMedicine_DataNtf, pools);
		}

		/// <summary>
		/// The role buys its HP pool (or its MP pool) full for the price ConstData 351 names (HP price # # MP price #, in
		/// coin); nothing when its coin is short.
		/// </summary>
		[Answers((int)CmdMedicine.CmdMedicine_PoolBuyReq)]
		private void BuyPool(CmdMedicinePoolBuyReq req)
		{
			ConstData price, size;
			this.world.Table<ConstData>().TryGetValue(351, out price);
			this.world.Table<ConstData>().TryGetValue(req.hpPoolBuy ? 3 : 4, out size);
			if (price == null || size == null || !this.ChangeMoney((int)CurrencyType.CurrencyType_Coin, -long.Parse(price.constdata.Split('#')[req.hpPoolBuy ? 0 : 2])))
			{
				return;
			}
			CmdMedicineFillNtf fill = new CmdMedicineFillNtf();
			lock (this.State)
			{
				int full = int.Parse(size.constdata);
				if (req.hpPoolBuy)
				{
					fill.hpPoolAdd = full - this.State.HpPool;
					this.State.HpPool = full;
				}
				else
				{
					fill.mpPoolAdd = full - this.State.MpPool;
					this.State.MpPool = full;
				}
			}
			this.Send((ushort)CmdMedicine.CmdMedicine_FillNtf, fill);
			this.SendPools();
		}

		/// <summary>The hang settings' offline-message switches are kept for the role; the reply carries them back.</summary>
		[Answers((int)Setting.ProtoDef.SettingOffExpSaveRes - 1)]
		private void SaveOffExpSetting(CmdSettingOffExpSaveReq req)
		{
			this.State.RecvMsg = req.offExp.recvMsgFlag;
			this.State.NoDisturb = req.offExp.noDisturbFlag;
			CmdSettingOffExpSaveRes res = new CmdSettingOffExpSaveRes();
			res.offExp = new SettingOffExp();
			res.offExp.recvMsgFlag = this.State.RecvMsg;
			res.offExp.noDisturbFlag = this.State.NoDisturb;
			this.Send((ushort)Setting.ProtoDef.SettingOffExpSaveRes, res);
		}

		/// <summary>The role leaves the world (back to the server list or to log out): the time is kept for its offline reward.</summary>
		[Answers((int)CmdRole.CmdRole_ExitGameReq)]
		private void ExitGame()
		{
			this.State.LeftAt = World.Now();
			this.Send((ushort)CmdRole.CmdRole_ExitGameRes, new CmdRoleExitGameRes());
		}

		// The longest offline time that counts (s), and what each second offline gives: exp and coin.
		private const uint MaxOffTime = 8 * 3600;
		private const uint OffExpPerSecond = 10;
		private const uint OffCoinPerSecond = 5;

		/// <summary>
		/// At world entry, when time passed since the role left the world: the offline summary (time, exp and coin it gave,
		/// up to MaxOffTime in all) and the reward list that opens the offline reward panel.
		/// </summary>
		[AtWorldEntry]
		private void OfflineReward()
		{
			lock (this.State)
			{
				if (this.State.LeftAt == 0)
				{
					return;
				}
				this.State.OffSeconds = Math.Min(MaxOffTime, this.State.OffSeconds + Math.Max(1, World.Now() - (uint)this.State.LeftAt));
				this.State.LeftAt = 0;
			}
			CmdExpPoolOffPrizeInfoNtf info = new CmdExpPoolOffPrizeInfoNtf();
			info.totalTime = this.State.OffSeconds;
			info.totalGainExp = this.State.OffSeconds * OffExpPerSecond;
			info.totalGainMoney = this.State.OffSeconds * OffCoinPerSecond;
			info.maxOffTime = MaxOffTime;
			this.Send((ushort)CmdExpPool.CmdExpPool_OffPrizeInfoNtf, info);
			this.Send((ushort)Net.ProtoDef.GetOfflineItemNtf, new CmdOffPrizeItemNtf());
		}

		/// <summary>
		/// The offline reward is taken: its exp and coin go to the role; nothing when none waits. The double take costs the
		/// cyanite ConstData 433 names ('#', field 1) for each started half hour offline and gives the exp times ConstData 442
		/// (ten-thousandths); when the cyanite is short nothing is taken and the reward waits.
		/// </summary>
		[Answers((int)CmdExpPool.CmdExpPool_GainOffPrizeReq)]
		private void TakeOfflineReward(CmdExpPoolGainOffPrizeReq req)
		{
			uint seconds;
			lock (this.State)
			{
				seconds = this.State.OffSeconds;
				this.State.OffSeconds = 0;
			}
			if (seconds == 0)
			{
				return;
			}
			CmdExpPoolGainOffPrizeRes res = new CmdExpPoolGainOffPrizeRes();
			res.gainExp = seconds * OffExpPerSecond;
			res.gainMoney = seconds * OffCoinPerSecond;
			if (req.isdouble)
			{
				ConstData price, factor;
				if (!this.world.Table<ConstData>().TryGetValue(433, out price) || !this.world.Table<ConstData>().TryGetValue(442, out factor)
					|| !this.ChangeMoney((int)CurrencyType.CurrencyType_Cyanite, -(long)Math.Ceiling(seconds / 1800.0) * long.Parse(price.constdata.Split('#')[1])))
				{
					lock (this.State)
					{
						this.State.OffSeconds += seconds;
					}
					return;
				}
				res.gainExp = res.gainExp * ulong.Parse(factor.constdata) / 10000;
			}
			this.GiveExp((long)res.gainExp);
			this.ChangeMoney((int)CurrencyType.CurrencyType_Coin, res.gainMoney);
			this.Send((ushort)CmdExpPool.CmdExpPool_GainOffPrizeRes, res);
		}

		/// <summary>
		/// A dead role comes back with full HP (the death panel's revive button asks for a free revival while the role's VIP
		/// row leaves it some: one more is used, the count starting again on a new day as the client's does; past them a paid
		/// revival costs the diamonds the panel shows, the revival's price by the revivals so far, and nothing comes back when
		/// they are short); every role in the world sees it. Back to town (the panel's exit, or its countdown, on a map whose
		/// reliveType lists it) takes a role in an instance out, to the map it came from, and one on another world map to town; a
		/// battle's revival (reliveType 7) in a PvP instance puts it at its camp's start; the others revive it where it fell.
		/// </summary>
		[Answers((int)CmdRelive.CmdRelive_ReliveReq)]
		private void Relive(CmdReliveReq req)
		{
			if (this.State.Hp > 0 || req.reliveType == (uint)ReliveType.NoneCondticionRelive && !this.ChangeMoney((int)CurrencyType.CurrencyType_Ticket, -this.RelivePrice()))
			{
				return;
			}
			if (World.Now() / 86400 != this.State.FreeReliveTime / 86400)
			{
				this.State.FreeRelivesUsed = 0;
				this.State.FreeReliveTime = World.Now();
			}
			if (req.reliveType == (uint)ReliveType.FreeRelive)
			{
				this.State.FreeRelivesUsed++;
			}
			this.State.Relives++;
			this.Revived();
			this.SendReliveData();
			if (req.reliveType == (uint)ReliveType.BattleRelive && this.State.PvpInstance != 0)
			{
				// A battle's revival (the PvP maps' reliveType 7) in a PvP instance: at the start of the role's camp.
				this.AtCampStart(this.world.Table<PVPInstanceInfo>()[this.State.PvpInstance]);
				CmdMapRolePosFixedNtf camp = new CmdMapRolePosFixedNtf();
				camp.roleId = this.Role.roleId;
				camp.posX = this.State.PosX;
				camp.posY = this.State.PosY;
				this.world.InWorld().ForEach((s) => s.Send((ushort)Net.ProtoDef.RolePosFixedNtf, camp));
			}
			if (req.reliveType == (uint)ReliveType.BackRelive && this.State.Instance != InstanceType.InstanceType_None)
			{
				this.State.Instance = InstanceType.InstanceType_None;
				this.EnterMap(this.State.ReturnMapId, this.State.ReturnLine, this.State.ReturnPosX, this.State.ReturnPosY);
			}
			else if (req.reliveType == (uint)ReliveType.BackRelive && this.MapEnter().mapId != this.world.MapId)
			{
				this.EnterMap(this.world.MapId, this.State.Line);
			}
		}

		/// <summary>The role comes back with full HP: every role in the world sees it (its own program stands it up).</summary>
		private void Revived()
		{
			this.State.Hp = this.State.MaxHp;
			CmdReliveRes res = new CmdReliveRes();
			res.roleId = this.Role.roleId;
			foreach (Session s in this.world.InWorld())
			{
				s.Send((ushort)CmdRelive.CmdRelive_ReliveRes, res);
			}
		}

		/// <summary>
		/// The paid revival's price in diamonds, as the death panel shows it: ConstData's prices ('#'-separated) by the revivals
		/// so far, the last for all after.
		/// </summary>
		private long RelivePrice()
		{
			string[] prices = this.world.Table<ConstData>()[(int)ConstDefineId.PayforReliveOutBattle].constdata.Split('#');
			return long.Parse(prices[Math.Min((int)this.State.Relives, prices.Length - 1)]);
		}

		// What the exp ball adds to the exp of kills (in hundredths), and how long a level seal holds before it opens (s).
		private const uint ExpBallRate = 200;
		private const uint SealHolds = 2 * 86400;

		/// <summary>
		/// At world entry: the exp ball's exp and its rate, and the level seal (the first LevelInfo row with a day, for a new
		/// role), the exp saved behind it and when it opens.
		/// </summary>
		[AtWorldEntry]
		private void ExpBallAndSeal()
		{
			CmdAttrExpBallNtf ball = new CmdAttrExpBallNtf();
			ball.exp = this.State.ExpBallLeft;
			ball.expTotal = this.State.ExpBallTotal;
			ball.per = ExpBallRate;
			this.Send((ushort)CmdAttr.CmdAttr_ExpBallNtf, ball);
			lock (this.State)
			{
				if (this.State.SealLevel == 0)
				{
					this.State.SealLevel = this.NextSeal(0);
					this.State.SealTime = World.Now() + SealHolds;
				}
			}
			this.SendSeal();
		}

		/// <summary>The lowest level above the given one whose LevelInfo row has a day (a level seal), 0 when none.</summary>
		private uint NextSeal(uint above)
		{
			uint next = 0;
			foreach (LevelInfo info in this.world.Table<LevelInfo>().Values)
			{
				if (info.day != 0 && info.id > above && (next == 0 || info.id < next))
				{
					next = (uint)info.id;
				}
			}
			return next;
		}

		/// <summary>The role's level seal: its level, the exp saved behind it, when it opens.</summary>
		public void SendSeal()
		{
			CmdAttrLevelSealDataNtf seal = new CmdAttrLevelSealDataNtf();
			seal.lvl = this.State.SealLevel;
			seal.exp = this.State.SealExp;
			seal.sealtime = this.State.SealTime;
			this.Send((ushort)CmdAttr.CmdAttr_LevelSealDataNtf, seal);
		}

		/// <summary>
		/// The client's countdown to the seal's opening has ended: once its time has come, the seal moves to the next seal
		/// level (open until that one's days pass); the seal as it stands. The client's clock counts whole seconds from its
		/// last sync, so it may run up to a second ahead.
		/// </summary>
		[Answers((int)CmdAttr.CmdAttr_LevelSealExpInfoReq)]
		private void SealInfo(CmdAttrLevelSealExpInfoReq req)
		{
			lock (this.State)
			{
				if (this.State.SealTime <= World.Now() + 1)
				{
					this.State.SealLevel = this.NextSeal(this.State.SealLevel);
					this.State.SealTime = World.Now() + SealHolds;
				}
			}
			CmdAttrLevelSealExpInfoRes res = new CmdAttrLevelSealExpInfoRes();
			res.lvl = this.State.SealLevel;
			res.exp = this.State.SealExp;
			res.sealtime = this.State.SealTime;
			this.Send((ushort)CmdAttr.CmdAttr_LevelSealExpInfoRes, res);
		}

		/// <summary>The exp saved behind the seal is taken out (the role is below the seal's level): it goes to the role.</summary>
		[Answers((int)CmdAttr.CmdAttr_LevelSealGetExpReq)]
		private void TakeSealExp(CmdAttrLevelSealGetExpReq req)
		{
			long exp;
			lock (this.State)
			{
				exp = this.Role.level < this.State.SealLevel ? this.State.SealExp : 0;
				this.State.SealExp -= exp;
			}
			if (exp == 0)
			{
				return;
			}
			this.State.Exp += exp;
			this.SendExp();
			this.SendSeal();
		}

		// What a practice scroll gives: its practice time (s) and practice exp.
		private const uint PracticeTime = 1800;
		private const ulong PracticeExp = 3000;

		/// <summary>The role's practice: the practice exp it holds, when its practice time ends, the scrolls it used.</summary>
		[Answers((int)CmdExpPool.CmdExpPool_PrizeExpReq)]
		private void SendPractice(CmdExpPoolPrizeExpReq req)
		{
			CmdExpPoolPrizeExpNtf ntf = new CmdExpPoolPrizeExpNtf();
			ntf.curPrizeExp = this.State.PracticeExp;
			ntf.curPrizeEndTime = this.State.PracticeEnd;
			ntf.curItemUseCount = this.State.PracticeScrolls;
			this.Send((ushort)CmdExpPool.CmdExpPool_PrizeExpNtf, ntf);
		}

		/// <summary>
		/// A practice scroll (ConstData 128) used: it leaves the bag and adds half an hour of practice time (from now when
		/// none is left) and its practice exp; the reply carries what was added. Nothing without a scroll.
		/// </summary>
		[Answers((int)CmdExpPool.CmdExpPool_GainPrizeTimeReq)]
		private void GainPractice(CmdExpPoolGainPrizeTimeReq req)
		{
			ConstData scroll;
			if (!req.useItem || !this.world.Table<ConstData>().TryGetValue(128, out scroll) || !this.TakeItem(int.Parse(scroll.constdata), 1))
			{
				return;
			}
			CmdExpPoolGainPrizeTimeRes res = new CmdExpPoolGainPrizeTimeRes();
			lock (this.State)
			{
				uint end = Math.Max(this.State.PracticeEnd, World.Now()) + PracticeTime;
				res.addTime = end - this.State.PracticeEnd;
				res.addExp = PracticeExp;
				this.State.PracticeEnd = end;
				this.State.PracticeExp += PracticeExp;
				this.State.PracticeScrolls++;
			}
			this.Send((ushort)CmdExpPool.CmdExpPool_GainPrizeTimeRes, res);
		}

		/// <summary>
		/// All the practice exp taken at once, for ConstData 311 diamonds (tickets) for each practiceExp of the role's level
		/// (LevelInfo), rounded up: it goes to the role and the practice ends. Nothing when the diamonds are short.
		/// </summary>
		[Answers((int)CmdExpPool.CmdExpPool_GetPrizeExpWholeReq)]
		private void TakeAllPractice(CmdExpPoolGetPrizeExpWholeReq req)
		{
			ConstData rate;
			LevelInfo level;
			if (this.State.PracticeExp == 0 || !this.world.Table<ConstData>().TryGetValue(311, out rate)
				|| !this.world.Table<LevelInfo>().TryGetValue((int)this.Role.level, out level) || level.practiceExp <= 0)
			{
				return;
			}
			CmdExpPoolGetPrizeExpWholeRes res = new CmdExpPoolGetPrizeExpWholeRes();
			res.addExp = this.State.PracticeExp;
			res.spendTicket = (uint)Math.Ceiling(this.State.PracticeExp * double.Parse(rate.constdata, System.Globalization.CultureInfo.InvariantCulture) / level.practiceExp);
			if (!this.ChangeMoney((int)CurrencyType.CurrencyType_Ticket, -res.spendTicket))
			{
				return;
			}
			lock (this.State)
			{
				this.State.Exp += (long)res.addExp;
				this.State.PracticeExp = 0;
				this.State.PracticeEnd = 0;
			}
			this.Send((ushort)CmdExpPool.CmdExpPool_GetPrizeExpWholeRes, res);
			this.SendExp();
		}
	}
}
