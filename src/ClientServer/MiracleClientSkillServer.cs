/*
 * Simulates the server's combat replies for the offline guide, serializing each notification with
 * ProtoMsg and pushing it into NetClient.RevClientServer as if it came from the network. A monster
 * attack sends a prepare notification at once, then after a per-skill delay a fight notification
 * dealing the monster's flat minimum attack to the player role. A role attack scales the guide
 * role's attack by a per-skill ratio, lowers matching monsters' HP and reports HP changes and the
 * fight. Sibling MiracleClientGuideRole and MiracleClientMapServer components are read with
 * GetComponent, so both must sit on this GameObject.
 */
using UnityEngine;
using System.Collections;
using ClientServer;
using Proto;
using Net;

namespace ClientServer
{
    /// <summary>
    /// 技能系统控制类 单机版测试阶段模拟下发技能攻击外加战斗相关逻辑
    /// </summary>
    public class MiracleClientSkillServer : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }




        /// <summary>
        /// The target position is the local player's transform converted to server coordinates, not
        /// a position stored on role; the hit follows in DealWithMonsterAttack.
        /// </summary>
        public void SkillMonsterPrepare(MapMonster monster, int skillId, MapRole role)
        {
            CmdSkillMonsterPrepareNtf ntfMsg = new CmdSkillMonsterPrepareNtf();
            SkillMonsterTarget monsterTarget = new SkillMonsterTarget();
            monsterTarget.roleId = role.roleId;
            Vector2 playerPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(MiracleGameManager.Instance.m_player.position.x, MiracleGameManager.Instance.m_player.position.z));
            monsterTarget.posX = playerPos.x;
            monsterTarget.posY = playerPos.y;
            ntfMsg.monsterId = monster.monsterId;
            ntfMsg.skillId = skillId;
            ntfMsg.target = monsterTarget;
            ProtoMsg Msg = new ProtoMsg();
            byte[] rspDatas = Msg.GetData<CmdSkillMonsterPrepareNtf>(ntfMsg, 708);
            NetClient.Instance.RevClientServer(rspDatas);

            StartCoroutine(DealWithMonsterAttack(monster, skillId, role));

        }

        IEnumerator DealWithMonsterAttack(MapMonster monster, int skillId, MapRole role)
        {
            float time = 0.1f;
            // Delay before the hit, chosen by skill id; any unlisted skill waits 0.1 s, while
            // 430041 waits 3.1 s.
            switch (skillId)
            {
                case 430011:
                    time = 1.3f;
                    break;
                case 430041:
                    time = 3.1f;

                    break;
                case 430051:
                    time = 1.0f;
                    break;
            }
            yield return new WaitForSeconds(time);
            CmdSkillFightNtf ntfMsg = new CmdSkillFightNtf();
            ntfMsg.monsterId = monster.monsterId;
            ntfMsg.skillId = (uint)skillId;
            // Read after the wait, so the attacker's HP reflects any damage it took during the
            // delay.
            ntfMsg.atkerCurHp = monster.currhp;

            MonsterInfo minfo = InfoMgr<MonsterInfo>.Instance.GetInfo((int)monster.confId);
            // With no MonsterInfo for the monster's confId nothing is sent and the role takes no
            // damage.
            if (minfo != null)
            {
                int atk = minfo.minAtk;
                int leftHp = (int)role.hp - atk;
                // Only a negative result is lifted, and to 10 rather than 0: hp 50 with minAtk 80
                // gives -30, stored as 10, while hp 80 with minAtk 80 stays 0.
                if (leftHp < 0)
                {
                    leftHp = 10;
                }
                DtoSkillTargetEffect targetEffect = new DtoSkillTargetEffect();
                DtoSkillEffect effect = new DtoSkillEffect();
                DtoSkillPhyDmgEffect phyDmg = new DtoSkillPhyDmgEffect();
                phyDmg.backAct = false;
                phyDmg.dmg = (uint)atk;
                phyDmg.dmgType = (uint)1;
                phyDmg.showTime = 400;
                effect.phyDmgEffect = phyDmg;
                targetEffect.effect.Add(effect);
                role.hp = (uint)leftHp;
                DtoSkillTarget target = new DtoSkillTarget();
                target.curHp = role.hp;
                target.targetId = GetComponent<MiracleClientGuideRole>().m_RoleId;
                Vector2 playerPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(MiracleGameManager.Instance.m_player.position.x, MiracleGameManager.Instance.m_player.position.z));
                target.curPosX = playerPos.x;
                target.curPosY = playerPos.y;
                target.targetType = (uint)TargetType.TargetTypeRole;
                targetEffect.target = target;

                ntfMsg.targetEffect.Add(targetEffect);

                ProtoMsg Msg = new ProtoMsg();
                byte[] rspDatas = Msg.GetData<CmdSkillFightNtf>(ntfMsg, 704);
                NetClient.Instance.RevClientServer(rspDatas);

                // Below half of max HP the role is refilled: with maxHp 1000, hp 450 triggers
                // OnAddHpBuff and hp returns to 1000.
                if (role.hp < role.maxHp * 0.5)
                {
                    OnAddHpBuff(role);
                }
            }
        }

        private void OnAddHpBuff(MapRole role)
        {
            // Passes the fixed buff arguments to the guide role, then restores HP to max and
            // reports it with message 529.
            GetComponent<MiracleClientGuideRole>().AddRoleBuff(10107, 1, 6000);

            CmdAttrRoleHpChangedNtf ntf = new CmdAttrRoleHpChangedNtf();
            ntf.roleId = role.roleId;
            ntf.curHp = role.maxHp;
            role.hp = role.maxHp;
            ProtoMsg Msg = new ProtoMsg();
            byte[] rspDatas = Msg.GetData<CmdAttrRoleHpChangedNtf>(ntf, 529);
            NetClient.Instance.RevClientServer(rspDatas);
        }

        /// <summary>
        /// 处理角色攻击 checkok
        /// </summary>
        public void DealWithRoleAttack(MapRole role, CmdSkillFightReq req)
        {
            // Damage multiplier per role skill; any skill id not listed keeps 0, which still sends
            // a fight notification but with 0 damage.
            float ratio = 0;
            switch (req.skillId)
            {
                case 20101:
                    ratio = 0.5f;
                    break;
                case 20102:
                    ratio = 0.5f;
                    break;
                case 20103:
                    ratio = 0.75f;
                    break;
                case 20202:
                    ratio = 1.4f;
                    break;
                case 20502:
                    ratio = 3.75f;
                    break;

                case 20301:
                    ratio = 0.6f;
                    break;

                case 20302:
                    ratio = 0.6f;
                    break;

                case 20303:
                    ratio = 0.6f;
                    break;

                case 20304:
                    ratio = 0.6f;
                    break;

                case 20305:
                    ratio = 0.6f;
                    break;

                case 20306:
                    ratio = 1.5f;
                    break;

                case 20401:
                    ratio = 0.825f;
                    break;

                case 20402:
                    ratio = 0.825f;
                    break;

                case 20403:
                    ratio = 1.1f;
                    break;

            }
            RoleSkillAttackDmg(ratio, role, req);
        }

        private void RoleSkillAttackDmg(float ratio, MapRole role, CmdSkillFightReq req)
        {

            CmdSkillFightNtf ntfMsg = new CmdSkillFightNtf();
            ntfMsg.roleId = role.roleId;
            ntfMsg.skillId = req.skillId;
            ntfMsg.atkerCurHp = role.hp;
            // Damage is the guide role's attack times the ratio, identical for every target:
            // attack 200 with skill 20202 (ratio 1.4) gives 280.
            float times = GetComponent<MiracleClientGuideRole>().m_RoleAttack * ratio;
            foreach (var item in req.target)
            {
                // Each requested target is matched against every map monster by id; ids with no
                // monster are skipped here but still appear in the notification below.
                foreach (var mon in GetComponent<MiracleClientMapServer>().m_MapMonsters)
                {
                    if (item.targetId == mon.monsterId)
                    {
                        // currhp is promoted to float, so damage above current HP yields a
                        // negative value instead of wrapping.
                        float left = mon.currhp - times;
                        // Monster confId 99200 ends the guide once a hit would leave it at 30% of
                        // max HP or less, returning at once: no HP change or notification is sent
                        // for it or later targets, while earlier targets keep their changes. With
                        // maxHp 10000, currhp 3200 and damage 300, left is 2900, which is at or
                        // below 3000.
                        if (mon.confId == 99200 && left <= (float)mon.maxHp * 0.3f)
                        {
                            OnBossGuideOver();
                            return;
                        }
                        if (left <= 0)
                        {
                            left = 0;
                        }
                        mon.currhp = (uint)left;
                        item.curHp = (uint)left;
                        // The reported change is the full damage even when HP was clamped to 0.
                        OnMonsterHit(mon, (int)times);
                    }
                }
            }

            // Builds one effect per requested target with the same damage; a target whose id
            // equals the attacker's gets the attacker's HP as its current HP.
            foreach (var item in req.target)
            {
                DtoSkillTargetEffect targetEffect = new DtoSkillTargetEffect();
                targetEffect.target = item;
                if (item.targetId == role.roleId)
                {
                    item.curHp = role.hp;
                }

                DtoSkillEffect effect = new DtoSkillEffect();
                DtoSkillPhyDmgEffect phyDmg = new DtoSkillPhyDmgEffect();
                phyDmg.backAct = false;
                phyDmg.dmg = (uint)times;
                phyDmg.dmgType = (uint)1;
                phyDmg.showTime = 100;
                effect.phyDmgEffect = phyDmg;
                targetEffect.effect.Add(effect);

                ntfMsg.targetEffect.Add(targetEffect);
            }


            ProtoMsg Msg = new ProtoMsg();
            byte[] rspDatas = Msg.GetData<CmdSkillFightNtf>(ntfMsg, 704);
            NetClient.Instance.RevClientServer(rspDatas);
        }

        private void OnMonsterHit(MapMonster monster, int changeHp)
        {
            CmdAttrMonsterHpChangedNtf ntf = new CmdAttrMonsterHpChangedNtf();
            ntf.monsterId = monster.monsterId;
            ntf.curHp = monster.currhp;
            ntf.changedHp = changeHp;
            ProtoMsg Msg = new ProtoMsg();
            byte[] rspDatas = Msg.GetData<CmdAttrMonsterHpChangedNtf>(ntf, 528);
            NetClient.Instance.RevClientServer(rspDatas);
            // Death is handed to the map server only after the HP notification has been pushed.
            if (monster.currhp == 0)
            {
                GetComponent<MiracleClientMapServer>().OnMonsterDie(monster);
            }
        }

        private void OnBossGuideOver()
        {
            GetComponent<MiracleClientMapServer>().OnBossGuideOver();
        }
    }
}
