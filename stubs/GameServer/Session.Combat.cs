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

		/// <summary>
		/// After each map load: the role itself (the client builds its hero from it), the other roles in the world, two
		/// monsters (of camp 1: foes of the role) of each normal MonsterInfo row and one NPC of each NpcInfo row, placed a few steps from the role; the
		/// role is shown to the others too.
		/// </summary>
		[AfterMapLoad]
		private void PlaceOnMap()
		{
			RoleState state = this.State;
			CmdMapAddObjNtf add = new CmdMapAddObjNtf();
			add.role.Add(MapRoleOf(this.Role, state));
			CmdMapAddObjNtf shown = new CmdMapAddObjNtf();
			shown.role.Add(MapRoleOf(this.Role, state));
			foreach (Session other in this.world.InWorld())
			{
				if (other != this)
				{
					add.role.Add(MapRoleOf(other.Role, other.State));
					other.Send((ushort)CmdMap.CmdMap_AddObjNtf, shown);
				}
			}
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
				foreach (NpcInfo info in this.world.Table<NpcInfo>().Values)
				{
					MapNpc npc = new MapNpc();
					npc.npcId = id++;
					npc.confId = (uint)info.id;
					npc.posX = state.PosX - 3f;
					npc.posY = state.PosY + 3f;
					add.npc.Add(npc);
				}
			}
			this.Send((ushort)CmdMap.CmdMap_AddObjNtf, add);
		}

		/// <summary>
		/// A role as the map shows it: its name, class, level, HP and where it stands.
		/// </summary>
		private static MapRole MapRoleOf(RoleBase role, RoleState state)
		{
			MapRole r = new MapRole();
			r.roleId = role.roleId;
			r.name = role.name;
			r.occupation = role.occupation;
			r.level = role.level;
			r.hp = (uint)state.Hp;
			r.maxHp = (uint)state.MaxHp;
			r.posX = state.PosX;
			r.posY = state.PosY;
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
		/// A monster left without HP dies: it leaves the map.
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
			lock (this.State)
			{
				foreach (DtoSkillTarget target in req.target)
				{
					MapMonster monster;
					if (target.targetType != 2 || !this.State.Monsters.TryGetValue((uint)target.targetId, out monster))
					{
						continue;
					}
					uint damage = Math.Min(monster.currhp, (uint)Math.Ceiling(monster.maxHp / (skill != null && skill.skillType == 1 ? 4.0 : 8.0)));
					monster.currhp -= damage;
					DtoSkillTargetEffect effect = new DtoSkillTargetEffect();
					effect.target = new DtoSkillTarget();
					effect.target.targetType = 2;
					effect.target.targetId = target.targetId;
					effect.target.curPosX = target.curPosX;
					effect.target.curPosY = target.curPosY;
					effect.target.curHp = monster.currhp;
					DtoSkillEffect hit = new DtoSkillEffect();
					hit.phyDmgEffect = new DtoSkillPhyDmgEffect();
					hit.phyDmgEffect.dmg = damage;
					effect.effect.Add(hit);
					ntf.targetEffect.Add(effect);
					if (monster.currhp == 0)
					{
						this.State.Monsters.Remove(monster.monsterId);
						MapMonsterHandle handle = new MapMonsterHandle();
						handle.monsterId = monster.monsterId;
						dead.monsterHandle.Add(handle);
					}
				}
			}
			this.Send((ushort)CmdSkill.CmdSkill_FightNtf, ntf);
			if (dead.monsterHandle.Count > 0)
			{
				this.Send((ushort)CmdMap.CmdMap_RemoveObjNtf, dead);
			}
		}
	}
}
