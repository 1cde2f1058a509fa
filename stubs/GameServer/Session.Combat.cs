// Stand-in of the game's world and game servers: the role on the map, the monsters, NPCs and other players placed there.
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
		/// After each map load: the role itself on the map (the client builds its hero from it).
		/// </summary>
		[AfterMapLoad]
		private void PlaceOnMap()
		{
			CmdMapAddObjNtf add = new CmdMapAddObjNtf();
			add.role.Add(this.MapRoleOf(this.Role, this.State));
			this.Send((ushort)CmdMap.CmdMap_AddObjNtf, add);
		}

		/// <summary>
		/// A role as the map shows it: its name, class, level, HP and where it stands.
		/// </summary>
		public MapRole MapRoleOf(RoleBase role, RoleState state)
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
	}
}
