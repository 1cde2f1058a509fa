using UnityEngine;
using System.Collections.Generic;
using Net;
using Proto;

namespace ClientServer
{
    /// <summary>
    /// The hero of the offline guide story, kept beside MiracleClientMapServer. It answers the
    /// role creation (106), skill list (705) and body item (310) steps of StartGuideScene, and the
    /// map server uses it to put the hero on the map, give it buffs and skills and set its life and
    /// attack. Its skills are occupation 2's (the 2xx01 ids the story adds).
    /// </summary>
    public class MiracleClientGuideRole : MonoBehaviour
    {
        public ulong m_RoleId = 1;
        public uint m_Occupation = 2;
        public uint m_Level = 1;
        public int m_RoleAttack = 100;
        public MapRole m_MapRole = new MapRole();

        private List<DtoSkill> m_Skills = new List<DtoSkill>();

        void Awake()
        {
            m_MapRole.roleId = m_RoleId;
            m_MapRole.occupation = m_Occupation;
            m_MapRole.level = m_Level;
            m_MapRole.hp = 10000;
            m_MapRole.maxHp = 10000;
            // its base attack from the start (the skill server's 20101); the story adds the others
            m_Skills.Add(new DtoSkill { skillId = 20101, skillLevel = 1 });
        }

        public void RevClientMsg(ushort msgId)
        {
            switch (msgId)
            {
                case 106:
                    SendRoleCreate();
                    break;
                case 705:
                    SendSkillList();
                    break;
                case 310:
                    SendBodyList();
                    break;
            }
        }

        // 角色建立
        private void SendRoleCreate()
        {
            // the story hero, made before any role, is named by its class (the name above its head)
            m_MapRole.name = ToolHelper.Instance.ConvertStringToByte(ToolHelper.Instance.GetOccName((OccupationType)m_Occupation));
            CmdRoleCreateRes data = new CmdRoleCreateRes();
            data.role = new RoleBase();
            data.role.roleId = m_RoleId;
            data.role.name = m_MapRole.name;
            data.role.level = m_Level;
            data.role.occupation = m_Occupation;
            ProtoMsg msgdata = new ProtoMsg();
            NetClient.Instance.RevClientServer(msgdata.GetData<CmdRoleCreateRes>(data, 106));
        }

        // 技能列表
        private void SendSkillList()
        {
            CmdSkillListNtf data = new CmdSkillListNtf();
            data.skill.AddRange(m_Skills);
            // its skill bar: one layout of four slots, empty until the story adds the skills
            columnInfo bar = new columnInfo();
            bar.column.AddRange(new int[] { 0, 0, 0, 0 });
            data.info.Add(bar);
            data.index = 1;
            ProtoMsg msgdata = new ProtoMsg();
            NetClient.Instance.RevClientServer(msgdata.GetData<CmdSkillListNtf>(data, 705));
        }

        // 身上装备, the story hero wears nothing: its body positions are empty, its set is its occupation's (the client
        // takes the sets at each body position it is sent)
        private void SendBodyList()
        {
            CmdItemBodyList data = new CmdItemBodyList();
            for (uint pos = 0; pos <= (uint)BodyPosition.BodyPosition_Boot; pos++)
            {
                BodyPositionData empty = new BodyPositionData();
                empty.bodyPos = pos;
                data.bodyPosData.Add(empty);
            }
            data.occEquip1 = new BodyEquipData();
            data.occEquip1.occupation = m_Occupation;
            data.occEquip2 = new BodyEquipData();
            ProtoMsg msgdata = new ProtoMsg();
            NetClient.Instance.RevClientServer(msgdata.GetData<CmdItemBodyList>(data, 310));
        }

        /// <summary>
        /// Puts the hero on the map at the server position (x, y).
        /// </summary>
        public void SendMapRoleAdd(float x, float y)
        {
            m_MapRole.posX = x;
            m_MapRole.posY = y;
            CmdMapAddObjNtf data = new CmdMapAddObjNtf();
            data.role.Add(m_MapRole);
            ProtoMsg msgdata = new ProtoMsg();
            NetClient.Instance.RevClientServer(msgdata.GetData<CmdMapAddObjNtf>(data, 602));
        }

        /// <summary>
        /// Gives the hero a buff for time ms; the buff message carries no level, so level only
        /// names the buff's rank in the story's calls.
        /// </summary>
        public void AddRoleBuff(int buffId, int level, int time)
        {
            CmdBuffAddNtf data = new CmdBuffAddNtf();
            data.roleId = m_RoleId;
            data.buff = new DtoBuff();
            data.buff.buffId = buffId;
            data.buff.time = (uint)time;
            ProtoMsg msgdata = new ProtoMsg();
            NetClient.Instance.RevClientServer(msgdata.GetData<CmdBuffAddNtf>(data, 802));
        }

        public void AddRoleSkill(int skillId)
        {
            DtoSkill skill = new DtoSkill();
            skill.skillId = (uint)skillId;
            skill.skillLevel = 1;
            m_Skills.Add(skill);
            CmdSkillAddNtf data = new CmdSkillAddNtf();
            data.skill.Add(skill);
            ProtoMsg msgdata = new ProtoMsg();
            NetClient.Instance.RevClientServer(msgdata.GetData<CmdSkillAddNtf>(data, 707));
        }

        public void SetRoleHPAtk(int hp, int atk)
        {
            m_MapRole.hp = (uint)hp;
            m_MapRole.maxHp = (uint)hp;
            m_RoleAttack = atk;
        }

        // 清理武器: the body list goes out again, empty
        public void SendChangeWeapon()
        {
            SendBodyList();
        }
    }
}
