/*
 * Handles combat presentation and several server notifications for the local hero. Facing helpers
 * rotate a transform toward a target on the XZ plane. The damage handlers swap ids for reflect and
 * blood records, write shield and HP values into the MiracleData singleton, and show the numbers
 * through UIPhyDamageHP. They then run JugeDamageObjIsDie, which starts a dead monster's Die and
 * publishes a guide event. The NetMsg handlers deserialize msg.data with protobuf and write the
 * result into shared singletons such as MiracleHero.OnLineHeroRole, MiracleUIShieldData and
 * MiracleWareHouseMessage, then refresh an open panel or publish an event. The passive skill list
 * message rebuilds the skill dictionaries that the update, add and level-up messages then change
 * in place.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Net;
using Proto;
using ProtoBuf;
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour
{
    #region ModifyAttr
    /// <summary>
    /// Coroutine that hides a model for time seconds and then places it at clientPos on the ground
    /// plane. It switches off the SkinnedMeshRenderer on the animator's object and that object's
    /// first child, waits, switches both back on, and only then sets the position. clientPos.x maps
    /// to world x and clientPos.y to world z, while the current height is kept. For example,
    /// clientPos (10, 4) on a transform at (2, 1.5, 3) ends at (10, 1.5, 4).
    /// </summary>
    private IEnumerator TeleportEffect(Transform trans, Vector2 clientPos, float time)
	{
		// Requires a MiracleAnimatorController on trans, plus a SkinnedMeshRenderer and at least
		// one child on the animator's object; the lines below dereference all of them without
		// checks.
		Animator animator = trans.GetComponent<MiracleAnimatorController>().animator;
		SkinnedMeshRenderer meshrender = animator.transform.GetComponent<SkinnedMeshRenderer>();
		meshrender.enabled = false;
		animator.transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(time);
		meshrender.enabled = true;
		animator.transform.GetChild(0).gameObject.SetActive(true);
		trans.position = new Vector3(clientPos.x, trans.position.y, clientPos.y);
	}
    /// <summary>
    /// 目标寻找
    /// </summary>
    private void FightLookatTarget(Transform source, Transform target)
    {
        // Turns source toward target only for monsters or summons whose config allows it. The
        // runtime id is read from source.name, so a transform whose name does not parse as an
        // integer is left untouched.
        if (null != source && null != target)
        {
            var oriStr = source.name;
            int oriID = -1;
            if (int.TryParse(oriStr, out oriID))
            {
                // confId stays 0 when the id is in neither monsters nor summons, and the config
                // lookup below then runs with 0. Monsters are checked before summons, so an id
                // present in both uses the monster entry.
                var confId = 0;
                if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)oriID))
                {
                    var mon = Singleton<MiracleData>.Instance.monsters[(uint)oriID];
                    if (mon != null)
                        confId = mon.confId;
                }
                else
                if (Singleton<MiracleData>.Instance.summons.ContainsKey((uint)oriID))
                {
                    var mon = Singleton<MiracleData>.Instance.summons[(uint)oriID];
                    if (mon != null)
                        confId = mon.confId;
                }
                var mInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(confId);
                if (mInfo != null)
                {
                    // Turning needs both autoturn == 1 and disableAttacked == 0; any other
                    // combination keeps the current facing.
                    var isTurn = (mInfo.autoturn == 1 && mInfo.disableAttacked == 0);
                    if (isTurn)
                    {
                        // The direction is taken on the XZ plane, so height differences never tilt
                        // the model. For example, source at (1, 0, 2) and target at (4, 5, 6) give
                        // dir (3, 4) and forward (3, 0, 4), which Unity normalizes to (0.6, 0,
                        // 0.8).
                        var dir = new Vector2(target.position.x, target.position.z)
                            - new Vector2(source.position.x, source.position.z);
                        // A zero direction means source and target share x and z; skipping it
                        // leaves the facing as it was instead of assigning a zero forward vector.
                        if (dir != Vector2.zero)
                        {
                            source.forward = new Vector3(dir.x, 0, dir.y);
                        }
                    }
                }
                else
                {
                    DebugUtil.LogError("MonsterInfo is null, Monster id = " + confId);
                }
            }
        }
    }

    /// <summary>
    /// Same XZ-plane turn as the overload above but with no config lookup: the caller decides
    /// through turn, and false or a null transform does nothing.
    /// </summary>
    private void FightLookatTarget(Transform source, Transform target, bool turn)
    {
        if (turn && null != source && null != target)
        {
            {
                var dir = new Vector2(target.position.x, target.position.z)
                    - new Vector2(source.position.x, source.position.z);
                if (dir != Vector2.zero)
                {
                    source.forward = new Vector3(dir.x, 0, dir.y);
                }
            }
        }
    }

    /// <summary>
    /// Variant taking a target point instead of a transform. targetPos.x is world x and targetPos.y
    /// is world z, and the facing changes only when auto is true and the point differs from source
    /// on that plane.
    /// </summary>
    private void FightLookatTarget(Transform source, Vector2 targetPos, bool auto)
    {
        if (auto && source != null)
        {
            var dir = targetPos
                      - new Vector2(source.position.x, source.position.z);
            if (dir != Vector2.zero)
            {
                source.forward = new Vector3(dir.x, 0, dir.y);
            }
        }
    }
    #endregion
    #region ModifySkill
    /// <summary>
    /// Applies one damage record in three cases. Reflect and blood first swap fromID and targetID,
    /// so targetID names the side that receives the effect. The shield and, for reflect only, the
    /// HP are then written into MiracleData before UIPhyDamageHP shows them. Any other type writes
    /// only the shield, shows the number and runs the death check. For example, a reflect with
    /// fromID 7 and targetID 9 is processed with targetID 7, and 7 takes the HP loss.
    /// </summary>
    private void DmgPlayerEffect(Damage damage, uint shieldDmg = 0)
    {
        if (damage.dmgType == SkillDmgType.SkillDmgType_Reflect)
        {
            var myid = damage.fromID;
            damage.fromID = damage.targetID;
            damage.targetID = myid;
            Singleton<MiracleData>.Instance.SetCurShield(damage.targetID, shieldDmg);
            Singleton<MiracleData>.Instance.SetCurPlayerHPByDmg(damage.targetID, damage.dmg);
            // A nonzero masterID receives the same shield value and HP change as the target, so
            // both entities lose dmg.
            if(damage.masterID > 0)
            {
                Singleton<MiracleData>.Instance.SetCurShield(damage.masterID, shieldDmg);
                Singleton<MiracleData>.Instance.SetCurPlayerHPByDmg(damage.masterID, damage.dmg);
            }
            // The third argument is true only in this reflect branch; the other branches pass
            // false.
            Singleton<MiracleData>.Instance.UIPhyDamageHP(damage, shieldDmg, true);
            // The death check runs after the UI update, for the master before the target;
            // JugeDamageObjIsDie only acts on ids found in the monsters table.
            if(damage.masterID > 0)
            {
                JugeDamageObjIsDie(damage.masterID, damage.showTime);
            }
            JugeDamageObjIsDie(damage.targetID, damage.showTime);
        }
        else if (damage.dmgType == SkillDmgType.SkillDmgType_Blood)
        {
            // Blood records are handled only when the local online role is the source. After the
            // swap the role becomes targetID and gets the shield value; no HP is set and no death
            // check follows.
            if (damage.fromID == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                var myid = damage.fromID;
                damage.fromID = damage.targetID;
                damage.targetID = myid;
                Singleton<MiracleData>.Instance.SetCurShield(damage.targetID, shieldDmg); //实际掉护盾值
                Singleton<MiracleData>.Instance.UIPhyDamageHP(damage, shieldDmg, false);
            }
        }
        else
        {
            // The default path leaves the ids in place: shield first, then the UI number, then the
            // death check on the target.
            Singleton<MiracleData>.Instance.SetCurShield(damage.targetID, shieldDmg); 
            Singleton<MiracleData>.Instance.UIPhyDamageHP(damage, shieldDmg, false);
            JugeDamageObjIsDie(damage.targetID, damage.showTime);
        }
    }
    /// <summary>
    /// Monster counterpart of DmgPlayerEffect; it uses SetCurMonsterShield and sets no HP directly.
    /// A reflect is handled only when the local role hit a monster present in the monsters table.
    /// After the swap that monster is fromID, so the death check uses fromID. Blood needs the local
    /// role as source, as in the player version. Other types go through shield, UI and death check
    /// on the unswapped target.
    /// </summary>
    private void DmgMonsterEffect(Damage damage, uint shieldDmg = 0)
    {
        if (damage.dmgType == SkillDmgType.SkillDmgType_Reflect)
        {
            if (damage.fromID == Singleton<MiracleHero>.Instance.onLineRoleID && Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)damage.targetID))
            {
                var myid = damage.fromID;
                damage.fromID = damage.targetID;
                damage.targetID = myid;
                Singleton<MiracleData>.Instance.SetCurMonsterShield((uint)damage.targetID, shieldDmg); 
                Singleton<MiracleData>.Instance.UIPhyDamageHP(damage, shieldDmg, false);
                JugeDamageObjIsDie(damage.fromID, damage.showTime);
            }
        }
        else if (damage.dmgType == SkillDmgType.SkillDmgType_Blood)
        {
            if (damage.fromID == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                var myid = damage.fromID;
                damage.fromID = damage.targetID;
                damage.targetID = myid;
                Singleton<MiracleData>.Instance.SetCurMonsterShield((uint)damage.targetID, shieldDmg); 
                Singleton<MiracleData>.Instance.UIPhyDamageHP(damage, shieldDmg, false);
            }
        }
        else
        {
            Singleton<MiracleData>.Instance.SetCurMonsterShield((uint)damage.targetID, shieldDmg);
            Singleton<MiracleData>.Instance.UIPhyDamageHP(damage, shieldDmg, false);
            JugeDamageObjIsDie(damage.targetID, damage.showTime);
        }
    }
    private void AddBuffMonsterEffect(DtoSkillAddBuffEffect buffeffect)
    {

    }
    private void DelBuffMonsterEffect(DtoSkillDelBuffEffect buffeffect)
    {

    }
    /// <summary>
    /// Coroutine that waits delay seconds and refreshes the monster head panel for id when the game
    /// UI and its role-head part exist. It then runs the death check with the same delay, which
    /// JugeDamageObjIsDie forwards to Die.
    /// </summary>
    private IEnumerator DelayShowMonsterHp(uint id, int dmg, float delay)
    {
        yield return new WaitForSeconds(delay);
        if(MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UIRoleHead != null)
            MiracleGameManager.Instance.GameUI.m_UIRoleHead.UpdateMonsterHeadInfo(id, 0);
        JugeDamageObjIsDie(id, delay);
    }
    /// <summary>
    /// Starts death handling for a monster whose data marks it dead. Each step is a lookup that
    /// stops quietly on a miss: the id must be in monsters, the entry must be non-null with
    /// isMonsterDie set, and a non-null model must exist in monstersModel. Any id not present as a
    /// monster key falls through with no effect.
    /// </summary>
    private void JugeDamageObjIsDie(ulong id, float delay)
    {
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)id))
        {
            var mon = Singleton<MiracleData>.Instance.monsters[(uint)id];
            if (mon != null && mon.isMonsterDie)
            {
                if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)id))
                {
                    Transform m = Singleton<MiracleData>.Instance.monstersModel[(uint)id];
                    if (m != null)
                    {
                        // GetComponentNeed is given the model's GameObject; Die then receives the
                        // caller's delay and the monster's confId.
                        MiracleMonsterSkillController skillController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterSkillController>(m.gameObject);
                        if (skillController != null)
                        {
                            skillController.Die(delay, mon.confId);
                        }
                            
                        // The MonsterDie guide event is published whenever the model exists, even
                        // if no skill controller was found.
                        MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null, new MiracleNewGuideEvt(NewGuideConditionType.MonsterDie, mon.confId));
                    }
                }
            }
        }
    }
    #endregion
    #region Other
    /// <summary>
    /// Shows a death panel unless the map ID is 307. Map 313 uses the MiracleDeathTipsInCopy panel
    /// and every other map uses MiracleDeathTips; both are placed at (0, 0, -500) and filled with
    /// the killer name and map info through the ShowPanel callback. reConnectKillerName is stored
    /// only when a panel is shown, but the NPC dialogue is hidden on every call, including map 307.
    /// </summary>
    private void ShowDeathTips(BigMapInfo info, string name)
    {
        if (info.ID != 307)
        {
            reConnectKillerName = name;
            if (info.ID == 313)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleDeathTipsInCopy>(MiracleEnumType.UIType.UIDeathTipsInCopy, new Vector3(0, 0, -500),
                tips =>
                {
                    tips.ShowBox(name, info);
                }
                );
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleDeathTips>(MiracleEnumType.UIType.UIDeathTips, new Vector3(0, 0, -500),
                tips =>
                {
                    tips.ShowBox(name, info);
                }
                );
            }
        }

        //ui自动关闭
        if (null != MiracleTaskMoveControl.Instance.npcDialogueManager)
        {
            MiracleTaskMoveControl.Instance.npcDialogueManager.HidenNPCDialogueObj(true);
        }
    }
    /// <summary>
    /// Hides a dead monster's HUD bar by clearing mIsVisible on its MiracleHudInfo; a null hud is
    /// ignored, and a non-null hud must carry that component.
    /// </summary>
    private void HideDeadMonsterBlood(uint id, Transform hud)
    {
        if (null != hud)
        {
            MiracleHudInfo hudInfo = hud.GetComponent<MiracleHudInfo>();
            hudInfo.mIsVisible = false;
        }
    }
    #endregion
    #region NetUI
    /// <summary>
    /// Syncs local skill cooldowns with a server notification. Each skillCDs entry carries leftCD
    /// in milliseconds. Every button with the same skillID is pulled down to that remaining time if
    /// it shows more, and the main character's skillCastLastTime slot at the same index is moved
    /// back by the same amount. The normal skill bar is used when present, and the gesture bar only
    /// when it is absent.
    /// </summary>
    private void SkillCDNtfMsg(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			var cdInfo = Serializer.Deserialize<CmdSkillCDNtf>(memStream);
			MiracleMainCharacterSkillController skillController = null;
			if (MiracleGameManager.Instance.m_player != null)
			{
				// skillController stays null when there is no player object; in that case only the
				// buttons change.
				skillController = MiracleGameManager.Instance.MainCharacterSkillController;
			}
			for (int i = 0; i < cdInfo.skillCDs.Count; i++)
			{
				DtoSkillCD skillCD = cdInfo.skillCDs[i];
				// GameUI is read again for each entry, and a missing UI skips that entry with
				// continue rather than leaving the loop.
				var gameUI = MiracleGameManager.Instance.GameUI;
				if (gameUI == null)
				{
					continue;
				}
				if (gameUI.m_UISkill != null)
				{
					var skillBtns = gameUI.m_UISkill.skillBtns;
					for (int j = 0; j < skillBtns.Count; j++)
					{
						MiracleUISkillBtnInfo btnInfo = skillBtns[j].GetComponent<MiracleUISkillBtnInfo>();
						if (btnInfo.skillID == skillCD.skillId)
						{
							float reduce = 0f;
							// For example, leftCD 2500 becomes 2.5 seconds. A button showing 4.0
							// drops to 2.5 with reduce 1.5, while a button showing 1.0 keeps its
							// value and reduce stays 0, so the server value only ever shortens a
							// cooldown here.
							float leftCD = skillCD.leftCD * 0.001f;
							if (btnInfo.value > leftCD)
							{
								reduce = btnInfo.value - leftCD;
								btnInfo.value = leftCD;
							}
							// skillCastLastTime is indexed by the button position j, so this
							// relies on the button list and that array sharing the same order.
							if (skillController != null)
								skillController.skillCastLastTime[j] -= reduce;
						}
					}
				}
				else if (gameUI.m_UIGestureSkill != null)
				{
					var gestureBtns = gameUI.m_UIGestureSkill.skillBtns;
					for (int j = 0; j < gestureBtns.Count; j++)
					{
						MiracleUISkillBtnInfo btnInfo = gestureBtns[j].GetComponent<MiracleUISkillBtnInfo>();
						if (btnInfo.skillID == skillCD.skillId)
						{
							float reduce = 0f;
							// Same millisecond conversion and shortening rule as the normal skill
							// bar above, applied to the gesture buttons.
							float leftCD = skillCD.leftCD * 0.001f;
							if (btnInfo.value > leftCD)
							{
								reduce = btnInfo.value - leftCD;
								btnInfo.value = leftCD;
							}
							if (skillController != null)
								skillController.skillCastLastTime[j] -= reduce;
						}
					}
				}
			}
		}
	}
    /// <summary>
    /// Replaces the full passive skill set: the hero's passiveSkillDict and the shield dictionary
    /// are both cleared, then rebuilt from the message. Type 2 skills store the same SkillData
    /// instance in both dictionaries, so later edits through one are seen through the other.
    /// </summary>
    private void PassiveSkillListNtf(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			var passiveSkillListInfo = Serializer.Deserialize<CmdPassiveSkillListNtf>(memStream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.Clear();
			Singleton<MiracleUIShieldData>.Instance.ShieldSkillDataDict.Clear();
			for (int i = 0; i < passiveSkillListInfo.passiveSkill.Count; i++)
			{
				var passiveDate = passiveSkillListInfo.passiveSkill[i];

				SkillData skillData = null;
				// After the Clear above, this lookup finds an entry only when the same
				// passiveSkillId appeared earlier in this message; that object is then updated
				// again.
				if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.TryGetValue(passiveDate.passiveSkillId, out skillData))
				{
					skillData = new SkillData();
				}
				skillData.Data2SkillData(passiveDate);
				Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict[passiveDate.passiveSkillId] = skillData;
				if (passiveDate.type == 2)
				{
					Singleton<MiracleUIShieldData>.Instance.ShieldSkillDataDict[passiveDate.passiveSkillId] = skillData;
				}
			}
			// The energy shield view is refreshed only when the player info panel is enabled and
			// its m_EnergyShield object is active.
			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
			{
				MiracleUIPlayerInfo panel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
				if (panel != null && panel.m_EnergyShield != null && panel.m_EnergyShield.gameObject.activeSelf)
				{
					panel.m_EnergyShield.SetSkillItem();
				}
			}
		}
	}
    /// <summary>
    /// Upserts one passive skill: an existing SkillData is updated in place, otherwise a new one is
    /// created, and type 2 skills are also written to the shield dictionary. Nothing is cleared, so
    /// entries for other skills stay as they are, and the shield dictionary only gains or
    /// overwrites entries here.
    /// </summary>
    private void PassiveSkillUpdateNtf(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			var info = Serializer.Deserialize<CmdPassiveSkillUpdateNtf>(memStream);
			Proto.DtoPassiveSkill skillInfo = info.passiveSkill;

			SkillData skillData = null;
			if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.TryGetValue(skillInfo.passiveSkillId, out skillData))
			{
				skillData = new SkillData();
			}
			skillData.Data2SkillData(skillInfo);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict[skillInfo.passiveSkillId] = skillData;

			if (skillInfo.type == 2)
			{
				Singleton<MiracleUIShieldData>.Instance.ShieldSkillDataDict[skillInfo.passiveSkillId] = skillData;
			}

			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
			{
				MiracleUIPlayerInfo panel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
				if (panel != null && panel.m_EnergyShield != null && panel.m_EnergyShield.gameObject.activeSelf)
				{
					panel.m_EnergyShield.SetSkillItem();
				}
			}
		}
	}
    /// <summary>
    /// Same upsert as the single-skill update, applied to each list entry in order, with one panel
    /// refresh after the loop rather than one per skill.
    /// </summary>
    private void PassiveSkillAddNtf(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			var info = Serializer.Deserialize<CmdPassiveSkillAddNtf>(memStream);

			for (int i = 0; i < info.passiveSkill.Count; i++)
			{
				Proto.DtoPassiveSkill skillInfo = info.passiveSkill[i];

				SkillData skillData = null;
				if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.TryGetValue(skillInfo.passiveSkillId, out skillData))
				{
					skillData = new SkillData();
				}
				skillData.Data2SkillData(skillInfo);
				Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict[skillInfo.passiveSkillId] = skillData;

				if (skillInfo.type == 2)
				{
					Singleton<MiracleUIShieldData>.Instance.ShieldSkillDataDict[skillInfo.passiveSkillId] = skillData;
				}
			}

			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
			{
				MiracleUIPlayerInfo panel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
				if (panel != null && panel.m_EnergyShield != null && panel.m_EnergyShield.gameObject.activeSelf)
				{
					panel.m_EnergyShield.SetSkillItem();
				}
			}
		}
	}
    /// <summary>
    /// Applies a level-up result to a known passive skill. passiveLvResult records whether the
    /// level actually changed before lev is overwritten. Only a change shows tip 5099, updates the
    /// selected skill's level and plays the upgrade particle. For example, lev 3 with a reply level
    /// of 4 triggers all of these, while a reply of 3 only refreshes the list.
    /// </summary>
    private void PassiveSkillLevelUpResMsg(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			var info = Serializer.Deserialize<CmdPassiveSkillLevelUpRes>(memStream);

			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(info.passiveSkill.passiveSkillId))
			{
				var skillData = Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict[info.passiveSkill.passiveSkillId];
				bool passiveLvResult = skillData.lev != info.passiveSkill.level;
				skillData.lev = (int)info.passiveSkill.level;

				if (passiveLvResult)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5099), true, false);
				}

				//天赋页
				MiracleUIPlayerInfo talentPanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
				// The left list refresh runs whenever GetUIRoot returns a panel, whether or not
				// the level changed.
				if (talentPanel != null)
				{
					if (passiveLvResult)
					{
						if (talentPanel.m_SkillControl.curSkillID == info.passiveSkill.passiveSkillId)
						{
							talentPanel.m_SkillControl.curSkillLevel = (int)info.passiveSkill.level;
						}
						talentPanel.m_SkillControl.SkillUpgradeParticle(info.passiveSkill.passiveSkillId);
					}
					talentPanel.m_SkillControl.RefreshLeftSkillItemList(false);
				}
			}
			else
			{
				DebugUtil.LogError("Can't find skill ID = " + info.passiveSkill.passiveSkillId + " in Online HeroRole Skills");
			}
		}
	}
	/// <summary>
	/// Rebuilds the backpack from a full item list, returning before deserializing when there is no
	/// online role. Sizes and the unlock count are copied, then BagItemsDic and AllItemsList are
	/// cleared and refilled. When two items share a pos, the dictionary keeps the first, while
	/// AllItemsList gets the itemId of every item, so its count can exceed the dictionary's.
	/// </summary>
	private void ItemBagListMsg(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) { return; }
			var updateInfo = Serializer.Deserialize<CmdItemListRes>(memStream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size = updateInfo.bagSize;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize = updateInfo.maxBagSize;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unlocktimes = (uint)updateInfo.addBagSizeCount;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Clear();
			Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Clear();
			for (int i = 0; i < updateInfo.item.Count; i++)
			{
				MiracleItemInfo itemInfo = new MiracleItemInfo();
				itemInfo.Data2ItemData(updateInfo.item[i]);
				if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(updateInfo.item[i].pos))
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Add(updateInfo.item[i].pos, itemInfo);
				}
				Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Add(itemInfo.itemId);
			}
		}
	}
    /// <summary>
    /// Stores each body position record in bodyData keyed by bodyPos, replacing an existing record
    /// or adding a new one. occEquip1 and occEquip2 are passed to AddEquipToHero from within the
    /// loop, so an empty bodyPosData list means AddEquipToHero is not called.
    /// </summary>
    private void ItemBodyListMsg(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			var updateInfo = Serializer.Deserialize<CmdItemBodyList>(memStream);
			for (int i = 0; i < updateInfo.bodyPosData.Count; i++)
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey(updateInfo.bodyPosData[i].bodyPos))
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[updateInfo.bodyPosData[i].bodyPos] = updateInfo.bodyPosData[i];
				}
				else
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.Add(updateInfo.bodyPosData[i].bodyPos, updateInfo.bodyPosData[i]);
				}
				AddEquipToHero(updateInfo.occEquip1);
				AddEquipToHero(updateInfo.occEquip2);
			}
		}
	}
    /// <summary>
    /// Equips one item and reports suit bonus changes. The player model is updated only when the
    /// equip targets the hero's current occupation. Each suit level that changed to a nonzero value
    /// shows a header tip, then one tip per attribute with the difference between the new and old
    /// table rows. A MiracleItemBodyEquipEvt is published only when handlers are registered.
    /// </summary>
    private void ItemBodyEquipNtfMsg(NetMsg msg) 
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			var updateInfo = Serializer.Deserialize<CmdItemBodyEquipNtf>(memStream);

			// These reads must stay before EquipBodyItem; reading after it would make old and new
			// levels equal, and no tips would appear.
			var strengthlvl = Singleton<ToolHelper>.Instance.GetCurStrength();
			var enhanceLvl = Singleton<ToolHelper>.Instance.GetCurEnhance();
			var equipLvl = Singleton<ToolHelper>.Instance.GetCurEquip();

			MiracleItemInfo equipitem = new MiracleItemInfo();
			equipitem.Data2ItemData(updateInfo.items);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.EquipBodyItem((int)updateInfo.occupation, (BodyPosition)updateInfo.pos, equipitem);

			if (updateInfo.occupation == (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
			{
				var heroInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
				UpdatePlayerModel((BodyPosition)updateInfo.pos, equipitem, heroInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);
			}

			if (Singleton<ToolHelper>.Instance.GetCurStrength() != 0 && strengthlvl != Singleton<ToolHelper>.Instance.GetCurStrength())
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5255, Singleton<ToolHelper>.Instance.GetCurStrength()), true, false);
				var strengthInfo = InfoMgr<EnhanceSuitInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurStrength());
				var oldStrengthInfo = InfoMgr<EnhanceSuitInfo>.Instance.GetInfo(strengthlvl);
				// Each line is the surface text at attrType + 1000 plus the value difference. For
				// example, a new row value of 150 against an old value of 100 shows 50, and
				// attrShow == 2 sets GetShowAttr's second argument to true.
				for (int i = 0; i < strengthInfo.attrType.Length; i++)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(strengthInfo.attrType[i] + 1000) + Singleton<ToolHelper>.Instance.GetShowAttr(strengthInfo.attrValue[i] - oldStrengthInfo.attrValue[i], strengthInfo.attrShow[i] == 2), true, false);
				}
				// isFirstReach_enhancel is set when the new strength level is higher than the
				// stored enhanceLvl.
				if (Singleton<ToolHelper>.Instance.GetCurStrength() > Singleton<MiracleHero>.Instance.OnLineHeroRole.enhanceLvl)
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstReach_enhancel = true;
				}
			}
			if (Singleton<ToolHelper>.Instance.GetCurEnhance() != 0 && enhanceLvl != Singleton<ToolHelper>.Instance.GetCurEnhance())
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5256, Singleton<ToolHelper>.Instance.GetCurEnhance()), true, false);
				var enhanceInfo = InfoMgr<PowerOnSuitInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurEnhance());
				var oldEnhanceInfo = InfoMgr<PowerOnSuitInfo>.Instance.GetInfo(enhanceLvl);
				for (int i = 0; i < enhanceInfo.attrId.Length; i++)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(enhanceInfo.attrId[i] + 1000) + Singleton<ToolHelper>.Instance.GetShowAttr(enhanceInfo.attrValue[i] - oldEnhanceInfo.attrValue[i], enhanceInfo.attrShow[i] == 2), true, false);
				}
				// Same rule for the enhance level compared against poweronLvl, setting
				// isFirstReach_poweron.
				if (Singleton<ToolHelper>.Instance.GetCurEnhance() > Singleton<MiracleHero>.Instance.OnLineHeroRole.poweronLvl)
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstReach_poweron = true;
				}
			}
			if (Singleton<ToolHelper>.Instance.GetCurEquip() != 0 && equipLvl != Singleton<ToolHelper>.Instance.GetCurEquip())
			{
				var equip = InfoMgr<EquipSuitInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurEquip());
				var oldEquip = InfoMgr<EquipSuitInfo>.Instance.GetInfo(equipLvl);
				// The equip suit header passes equipLevel and equipStart of the new row as text
				// arguments; this level has no first-reach flag.
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5861, equip.equipLevel.ToString(), equip.equipStart.ToString()), true, false);
				for (int n = 0; n < equip.attrId.Length; n++)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(equip.attrId[n] + 1000) + Singleton<ToolHelper>.Instance.GetShowAttr(equip.attrValue[n] - oldEquip.attrValue[n], equip.attrShow[n] == 2), true, false);
				}
			}

			if (MiracleEventCenter.Instance.ContainsHandlers(typeof(MiracleItemBodyEquipEvt)))
			{
				MiracleEventCenter.Instance.Publish<MiracleItemBodyEquipEvt>(null, new MiracleItemBodyEquipEvt((int)updateInfo.pos));
			}
		}
	}
    /// <summary>
    /// Stores the warehouse page count from the server, then publishes MiracleWareHouseEvt with no
    /// payload, so any handler reading PageNum sees the new count.
    /// </summary>
    private void DepotNumNtf(NetMsg msg)
    {
        using (MemoryStream memStream = new MemoryStream(msg.data))
        {
            var warehouseInfo = Serializer.Deserialize<CmdDepotNumNtf>(memStream);
            Singleton<MiracleWareHouseMessage>.Instance.PageNum = warehouseInfo.pageNum;
            MiracleEventCenter.Instance.Publish<MiracleWareHouseEvt>(null, new MiracleWareHouseEvt());
        }
    }
    /// <summary>
    /// Builds the offline reward list. The list is cleared first. When totalGainMoney is nonzero,
    /// it is added as an item with infoId 3 ahead of the server's items, and server items with
    /// infoId 0 are dropped. The panel opens only on first login, and only if the list is non-empty
    /// and no new-player guide is running. isFirstLogin is cleared either way, so a later call
    /// while it stays false only refreshes the list. For example, money 500 and items with infoIds
    /// 0 and 12 give a list of two: the money item and item 12.
    /// </summary>
    private void GetOfflineItemNtf(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Clear();
			var offlineInfo = Serializer.Deserialize<CmdOffPrizeItemNtf>(memStream);
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainMoney != 0)
			{
                Item item = new Item();
                item.infoId = 3;                
                item.count = Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainMoney;
				Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Add(item);    //币放第一位
                DebugUtil.Log("add coin:" + item.count);
            }
			else
			{
                DebugUtil.Log("offline get coin: 0");
            }

			for (int i = 0; i < offlineInfo.items.Count; i++)
			{
				Proto.Item itemInfo = offlineInfo.items[i];
				if (itemInfo.infoId != 0)
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Add(itemInfo);
				}
			}

			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstLogin)
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Count > 0 && !MiracleNewGuidelManerger.Instance.isInNewGuide)
				{
					MiracleUIManager.Instance.ShowPanel<MiracleOfflineRewardPanel>(MiracleEnumType.UIType.UIOfflineReward, Vector3.zero, info =>
					{
						info.ShowPanel();
					});
				}

				Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstLogin = false;
			}
		}
	}
    #endregion
}
