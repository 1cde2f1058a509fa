/*
 * Handles server messages for map entities and for the local hero's attributes. Each handler wraps
 * msg.data in a MemoryStream, deserializes one Proto command with protobuf-net, and writes the
 * fields into shared singletons such as MiracleData, MiracleHero, MiracleTransformerMessage and
 * MiracleFightSettingData. It then updates scene objects or UI, or publishes a MiracleEventCenter
 * event so listeners can refresh. Currency and experience handlers compare each new total with the
 * stored one before overwriting it, and turn a positive difference into tips and chat notices. The
 * battle-configure handlers index ConfigList with the server's 1-based index, so they expect
 * BattleConfigureNtf to have filled that list first.
 */
using System.IO;
using ProtoBuf;
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour
{
	/// <summary>
	/// Moves a monster toward a server position. Monsters already marked dead are ignored with an
	/// error log. Type-8 monsters that are farther off than mercenaryGoToLen are snapped to the
	/// target at once instead of walking there.
	/// </summary>
	private void MonsterMoveMsg(Net.NetMsg msg)
	{
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdMapMonsterStatus cmd = Serializer.Deserialize<Proto.CmdMapMonsterStatus>(stream);
            // The key is checked in monstersModel, but the next line reads the same id from
            // monsters, so both dictionaries need to hold the id together.
            if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(cmd.monsterId))
            {
                if (Singleton<MiracleData>.Instance.monsters[cmd.monsterId].isMonsterDie)
                {
                    DebugUtil.LogError("Monster Died ,but also receive move msg from Server!!!!");
                    return;
                }

                // Server coordinates are mapped into the client's 2D space. Here x matches world x
                // and y matches world z, as the distance check and the reset position below show.
                Vector2 toPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2( cmd.toPosX,cmd.toPosY ));
                Transform target = Singleton<MiracleData>.Instance.monstersModel[cmd.monsterId];
                if (null != target)
                {
					MiracleMonsterSyncPosition syncPosition = Singleton<ToolHelper>.Instance.GetComponent<MiracleMonsterSyncPosition>(target.gameObject);

					if (Singleton<MiracleData>.Instance.monsters.ContainsKey(cmd.monsterId))
					{
						MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[cmd.monsterId];
						MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
						// Base speed from config is scaled by 0.0001, then multiplied by 1 plus
						// the per-monster speed percentage (also scaled by 0.0001) that
						// MonsterMoveSpeedNtf stores. For example, info.speed 50000 with
						// monster.speed 2000 gives 5 * 1.2 = 6.
						float speed = monsterInfo.speed * 0.0001f * (1 + monster.speed * 0.0001f);
						syncPosition.SynchroMonsterPosition(toPos,speed);
                        // The target's y is dropped from the comparison so only horizontal
                        // distance counts. Only type-8 monsters beyond mercenaryGoToLen take the
                        // snap path, and the normal sync call above has already run for them too.
                        if (monsterInfo.type == 8 && Vector2.Distance(toPos, new Vector2(target.position.x, target.position.z)) > mercenaryGoToLen)//佣兵
                        {
                            // NavMeshAgent drives its object's transform, so it is switched off
                            // while the position is reset and switched back on afterwards. When
                            // re-enabled it starts again from the new spot instead of dragging the
                            // monster back.
                            NavMeshAgent nav = Singleton<ToolHelper>.Instance.GetComponent<NavMeshAgent>(target.gameObject);
                            if(nav != null)
                            {
                                nav.enabled = false;
                            }
                            // The height is kept from the current transform, and only x/z are
                            // taken from the server point.
                            syncPosition.ResetPosition(new Vector3(toPos.x,target.position.y,toPos.y));
                            syncPosition.OnReset();
                            if (nav != null)
                            {
                                nav.enabled = true;
                            }
                        }
					}
                }
            }
        }
	}

    /// <summary>
    /// Stores the server's movement speed percentage on the monster data. MonsterMoveMsg reads it
    /// on the next move to scale the config speed. Unknown ids are ignored.
    /// </summary>
    private void MonsterMoveSpeedNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdMapMonsterMoveSpeedNtf cmd = Serializer.Deserialize<Proto.CmdMapMonsterMoveSpeedNtf>(stream);
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey(cmd.monsterId))
            {
                Singleton<MiracleData>.Instance.monsters[cmd.monsterId].speed = cmd.moveSpeedPer;
            }
        }
    }

    /// <summary>
    /// Applies a summon update, then fires one trigger action. The flags are read after
    /// UpdateMiracleSummon has run.
    /// </summary>
    private void SummonUpdateNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdMapSummonUpdateNtf cmd = Serializer.Deserialize<Proto.CmdMapSummonUpdateNtf>(stream);
            if (Singleton<MiracleData>.Instance.summons.ContainsKey(cmd.summon.monsterId))
            {
                // Presence is checked in summons only, so summonsModel must hold the same id.
                // GetComponentNeed is used to get the trigger component on the summon's object.
                Transform target = Singleton<MiracleData>.Instance.summonsModel[cmd.summon.monsterId];
                MiracleSummonTrigger trigger = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSummonTrigger>(target.gameObject);
                MiracleSummon summon = Singleton<MiracleData>.Instance.summons[cmd.summon.monsterId];
                summon.UpdateMiracleSummon(cmd.summon);

                // Nothing fires unless hasTouch is set. Then hasTrigger chooses between the attack
                // event and the plain trigger event.
                if (summon.hasTouch)
                {
                    if (summon.hasTrigger)
                    {
                        trigger.AtckEvent();
                    }
                    else
                    {
                        trigger.TriggerEvent();
                    }
                }
            }
        }
    }

	/// <summary>
	/// Records a role's current pet and updates the pet controller. It then either builds the pet's
	/// name label or removes an existing one when the pet id is 0.
	/// </summary>
	private void PetChangeNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdMapPetChangeNtf cmd = Serializer.Deserialize<Proto.CmdMapPetChangeNtf>(stream);
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(cmd.roleId))
            {
	            MiracleNetRole role = Singleton<MiracleData>.Instance.roles[cmd.roleId];
				if (null != role)
				{
					// The id is stored on the role before SetPetId and before the zero check
					// below, so both read the new value.
					role.currPetInfoId = cmd.petInfoId;

		            Transform target = Singleton<MiracleData>.Instance.rolesModel[cmd.roleId];
		            if (target != null)
		            {
			            MiraclePlayerPetController petController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerPetController>(target.gameObject);
			            if (null != petController)
			            {
				            petController.SetPetId(role.currPetInfoId);

	                        // A pet id of 0 is treated as no pet: any label kept in petHud for
	                        // this role is despawned and removed.
	                        if (role.currPetInfoId != 0)
	                        {
                                MiracleHudInfo petHud = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(petController.pet.gameObject);
                                // A name sent by the server wins. An empty or null result falls
                                // back to the localized name from the pet's config entry, and
                                // stays empty if that entry is missing.
                                string name = Singleton<ToolHelper>.Instance.ConvertByteToString(cmd.petName);
	                            if (string.IsNullOrEmpty(name))
	                            {
	                                PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)role.currPetInfoId);
	                                if (null != petInfo)
	                                    name = Singleton<MiracleLanguageManager>.Instance.GetText(petInfo.nameId);
	                            }
                                // The colour prefix comes from the pet colour value as a string.
                                // The label text is that prefix, the name, then a closing [-] tag.
                                string textColor = MiracleUIManager.Instance.GetNetPetBg(cmd.petColor.ToString());
                                petHud.SetHudText(role.roleID, new string[] { textColor + name + "[-]" }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.Pet);
                                // The vertical offset is applied after the text is set, for the
                                // same role id and target type.
                                petHud.SetBaseOffsetY(role.roleID, MiracleEnumType.TargetType.Pet);
	                        }
	                        else
	                        {
	                            if (Singleton<MiracleData>.Instance.petHud.ContainsKey(role.roleID))
	                            {
                                    // The label is returned through HUDRoot first, then its entry
                                    // is dropped from petHud, so a later pet change cannot despawn
                                    // it twice.
                                    HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.petHud[role.roleID], MiracleEnumType.TargetType.Pet);
	                                Singleton<MiracleData>.Instance.petHud.Remove(role.roleID);
	                            }
	                        }
			            }
		            }
				}
            }
        }
	}

	/// <summary>
	/// Monster action notice. Only state 1 is handled: it sets ShowIdel on the monster's animator
	/// controller, and every other state is ignored. Dead monsters are skipped the same way as in
	/// MonsterMoveMsg.
	/// </summary>
	private void MonsterActNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdMapMonsterActNtf cmd = Serializer.Deserialize<Proto.CmdMapMonsterActNtf>(stream);
            if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(cmd.id))
            {
                if (Singleton<MiracleData>.Instance.monsters[cmd.id].isMonsterDie)
                {
                    DebugUtil.LogError("Monster Died ,but also receive move msg from Server!!!!");
                    return;
                }

                Transform target = Singleton<MiracleData>.Instance.monstersModel[cmd.id];
                if (cmd.state == 1)
                {
                    MiracleMonsterAnimatorController syncAnimator = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(target.gameObject);
                    syncAnimator.ShowIdel = true;
                }
            }
        }
    }


    /// <summary>
    /// Updates coin, cyanite and ticket totals. Each is handled only when its Specified flag is
    /// set. In every case the gain is worked out from the old stored value before the new total is
    /// written. After all three, MiracleRoleTransInfoUpdata is published, even when no field was
    /// present.
    /// </summary>
    private void CoinNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrCoinNtf cmd = Serializer.Deserialize<Proto.CmdAttrCoinNtf>(stream);
            //金币
            if (cmd.coinSpecified)
            {
                // Only increases produce feedback, and decreases are stored silently. The
                // difference must be taken here because the stored coin is overwritten right after
                // this block.
                if (cmd.coin > Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
                {
                    MiracleMessage miracleMessage = new MiracleMessage();
                    // A coin source of 1, marked in its own comment, plays the floating gold
                    // number with the server's rate, whether or not ntf is set. For any other
                    // source a tip is shown only when ntf is set. For example, a stored 100 and a
                    // new 130 show a gain of 30.
                    if (1 == cmd.coinSource)//怪物掉落的消息
                    {
                        if (null != ExpFlowManager.Instance)
                        {
                            ExpFlowManager.Instance.FlowNumMsg(ExpFlowManager.MsgType.Gold, (uint)(cmd.coin - Singleton<MiracleHero>.Instance.OnLineHeroRole.coin), cmd.rate);
                        }
                    }
                    else if (cmd.ntf)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5050, cmd.coin - Singleton<MiracleHero>.Instance.OnLineHeroRole.coin), true, true);
                    }

                  }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.coin = cmd.coin;
            }

            //Cyanite
            if (cmd.cyaniteSpecified)
            {
                // For cyanite, only the tip depends on ntf. The chat notice below is posted on
                // every increase.
                if (cmd.cyanite > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
                {
                    if (cmd.ntf)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5051, cmd.cyanite - Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite), true, true);
                    }
                    // Standard chat notice sequence, repeated in later handlers: build a
                    // Chat_Notice message from the localized text. Add it to the notice list and
                    // to the all-chat list, switch m_changeType to notice, and publish
                    // MiracleMessageEvt so chat views refresh.
                    MiracleMessage miracleMessage = new MiracleMessage();
                    string tempStr_ = Singleton<MiracleLanguageManager>.Instance.GetText(20006, cmd.cyanite - Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite);
                    miracleMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, tempStr_, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite = cmd.cyanite;
            }

            //ticket
            if (cmd.ticketSpecified)
            {
                // Ticket increases show a tip only when ntf is set, and they post no chat notice.
                if (cmd.ticket > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
                {
                    if (cmd.ntf)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5071, cmd.ticket - Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket), true, true);
                    }
                }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket = cmd.ticket;
            }
            MiracleEventCenter.Instance.Publish<MiracleRoleTransInfoUpdata>(null, new MiracleRoleTransInfoUpdata());
        }
    }

    /// <summary>
    /// Star gains need both ntf and an increase before the tip and chat notice appear. The total is
    /// stored whenever the field is specified.
    /// </summary>
    private void StarNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrStarNtf cmd = Serializer.Deserialize<Proto.CmdAttrStarNtf>(stream);
            if (cmd.starSpecified)
            {
                if (cmd.ntf && cmd.star > Singleton<MiracleHero>.Instance.OnLineHeroRole.stars)
                {
                    MiracleMessage miracleMessage = new MiracleMessage();
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5074, cmd.star - Singleton<MiracleHero>.Instance.OnLineHeroRole.stars), true, true);
                    string tempStr_ = Singleton<MiracleLanguageManager>.Instance.GetText(20027, cmd.star - Singleton<MiracleHero>.Instance.OnLineHeroRole.stars);
                    miracleMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, tempStr_, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.stars = cmd.star;
            }
        }
    }

    /// <summary>
    /// Element gains follow the same pattern as stars, using their own text ids.
    /// </summary>
    private void ElementNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrElementNtf cmd = Serializer.Deserialize<Proto.CmdAttrElementNtf>(stream);
            if (cmd.elementSpecified)
            {
                if (cmd.ntf && cmd.element > Singleton<MiracleHero>.Instance.OnLineHeroRole.element)
                {
                    MiracleMessage miracleMessage = new MiracleMessage();
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(9053, cmd.element - Singleton<MiracleHero>.Instance.OnLineHeroRole.element), true, true);
                    string tempStr_ = Singleton<MiracleLanguageManager>.Instance.GetText(9052, cmd.element - Singleton<MiracleHero>.Instance.OnLineHeroRole.element);
                    miracleMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, tempStr_, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.element = cmd.element;
            }
            // The magic book money label is refreshed whenever that UI is active and its control
            // exists. This happens even if the message carried no element value.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook) && null != Singleton<MiracleMeiLanData>.Instance.meiLanControl)
            {
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.UpdateMoneyLab();
            }
        }
    }
	/// <summary>
	/// Replaces all experience pool fields from the message with no Specified checks, logs them
	/// next to the current server time, and refreshes the pool state and button when the game UI
	/// exists.
	/// </summary>
	private void ExpBallNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrExpBallNtf cmd = Serializer.Deserialize<Proto.CmdAttrExpBallNtf>(stream);
            //经验池		
                Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_leftExp = cmd.exp;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_totalExp = cmd.expTotal;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_begineTime = cmd.begin;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_endTime = cmd.end;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_rate = cmd.per;
                DebugUtil.Log(string.Format("<color=yellow>leftExp:{0} totalExp:{1} startTime:{2} endTime{3}  curServerTime:{4}</color>", cmd.exp, cmd.expTotal, cmd.begin, cmd.end, Singleton<MiracleTime>.Instance.CurServerTime));
            if (null != MiracleGameManager.Instance && null != MiracleGameManager.Instance.GameUI)
            {
                MiracleGameManager.Instance.GameUI.UpdataExpBallState();
				MiracleGameManager.Instance.GameUI.ResetExpBallBtn();
            }
        }
    }
    private void MagCrystalNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrMagCrystalNtf cmd = Serializer.Deserialize<Proto.CmdAttrMagCrystalNtf>(stream);
            if (cmd.magCrystalSpecified)
            {
                if (cmd.magCrystal > Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal)
                {
                    MiracleMessage miracleMessage = new MiracleMessage();
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5070, cmd.magCrystal - Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal), true, true);
                    string tempStr_ = Singleton<MiracleLanguageManager>.Instance.GetText(20010, cmd.magCrystal - Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal);
                    miracleMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, tempStr_, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                }
                Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal = cmd.magCrystal;
            }
        }
    }
    /// <summary>
    /// Handles level experience. It stores the new total, posts a chat notice that depends on the
    /// bonus and source, plays the floating exp number for pool and fight sources, updates the pool
    /// remainder, and then notifies buffs and listeners.
    /// </summary>
    private void LevelExpNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrLevelExpNtf cmd = Serializer.Deserialize<Proto.CmdAttrLevelExpNtf>(stream);
            if (cmd.expSpecified)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.exp = cmd.exp;
            }
            // Notices appear only for a specified, positive addExp. Having a stored total alone
            // shows nothing.
            if (cmd.addExpSpecified && cmd.addExp > 0)
            {
                // A positive addPer means a bonus percent in hundredths. For example, addPer 150
                // is shown as "1.5". Fight gains that also carry a positive prizeExp use text
                // 20015 with the prize amount. Every other bonus gain uses text 893, and that text
                // is also put in downStr.
                if (cmd.addPer > 0)
                {
                    if (cmd.source == (uint)MiracleCmd.CmdAttrLevelExpNtfSource.fight && cmd.prizeExp > 0)
                    {
                        MiracleMessage miracleMessage = new MiracleMessage();
                        string tempStr_ = Singleton<MiracleLanguageManager>.Instance.GetText(20015, cmd.addExp, ((float)cmd.addPer / 100.0f).ToString(), cmd.prizeExp);
                        miracleMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, tempStr_, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                        Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(miracleMessage);
                        Singleton<MiracleChatManager>.Instance.AddAllChatMessage(miracleMessage);
                        Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                        MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                    }
                    else
                    {
                        string eStr = Singleton<MiracleLanguageManager>.Instance.GetText(893, cmd.addExp, ((float)cmd.addPer / 100.0f).ToString());
                        MiracleMessage bonusMessage = new MiracleMessage();
                        bonusMessage.downStr = eStr;
                        bonusMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, eStr, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                        Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(bonusMessage);
                        Singleton<MiracleChatManager>.Instance.AddAllChatMessage(bonusMessage);
                        Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                        MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                    }
                }
                else
                {
                    // With no bonus percentage a plain gain notice is posted. For source 0 the
                    // gain also appears on the main player's HUD when the player and HUD exist.
                    MiracleMessage miracleMessage = new MiracleMessage();
                    string tempStr_ = Singleton<MiracleLanguageManager>.Instance.GetText(20001, cmd.addExp);
                    miracleMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, tempStr_, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(miracleMessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());

                    // The cast to UnityEngine.Object makes the null test use Unity's overloaded
                    // equality, which also treats destroyed objects as null.
                    if (cmd.source == 0 && null != (UnityEngine.Object)MiracleGameManager.Instance.m_player)
                    {
                        MiracleHudInfo hudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;
                        if (null != hudInfo)
                        {
                            hudInfo.ShowExpLabel(Singleton<MiracleLanguageManager>.Instance.GetText(6, cmd.addExp));
                        }
                    }
                }
                // Source 0 also shows a tip for every positive gain, whichever notice branch ran
                // above.
                if (cmd.source == 0 && cmd.addExp > 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5052, cmd.addExp), true, false);
                }
            }
            //经验流动效果播放 (经验泉和战斗这两个来源要播放) 当然不需要ntf
            if (cmd.source == (uint)MiracleCmd.CmdAttrLevelExpNtfSource.exppool ||
                cmd.source == (uint)MiracleCmd.CmdAttrLevelExpNtfSource.fight)
            {
                //经验数字流动特效效果
                if (null != ExpFlowManager.Instance)
                {
                    // The flow effect uses addExp with a rate of 1. It runs even when addExp was
                    // not specified or was zero, as long as the source is pool or fight.
                    ExpFlowManager.Instance.FlowNumMsg(ExpFlowManager.MsgType.Exp, (uint)cmd.addExp, 1);
                }
            }

            if (cmd.addExpSpecified)
            {
                // The remainder comes from expball, not from exp. The pool state is redrawn here
                // only while IsExpPoolOpen returns false.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_leftExp = cmd.expball;
                if (!Singleton<ToolHelper>.Instance.IsExpPoolOpen())
                {
                    if (null != MiracleGameManager.Instance && null != MiracleGameManager.Instance.GameUI)
                    {
                        MiracleGameManager.Instance.GameUI.UpdataExpBallState();
                    }
                }
            }

            // Buff handling gets the whole command after the hero fields are updated. The head
            // info and exp events then tell listeners to read the new values.
            Singleton<MiracleBuffMessage>.Instance.UpdateCmdAttrLevelExpNtf(cmd);

            MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo());
            MiracleEventCenter.Instance.Publish<MiracleUpdateExpEvt>(null, new MiracleUpdateExpEvt());
        }
    }
    /// <summary>
    /// Stores the level-seal level, saved exp and seal time, then publishes
    /// MiracleUpdateLimitExpEvt. It does nothing while no online hero exists.
    /// </summary>
    private void LevelSealDataNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrLevelSealDataNtf cmd = Serializer.Deserialize<Proto.CmdAttrLevelSealDataNtf>(stream);
            if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl = cmd.lvl;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp = cmd.exp;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime = cmd.sealtime;
                MiracleEventCenter.Instance.Publish<MiracleUpdateLimitExpEvt>(null, new MiracleUpdateLimitExpEvt());
            }
        }
    }
    /// <summary>
    /// Response form of the seal data. It writes the same three hero fields and publishes the same
    /// event as LevelSealDataNtf.
    /// </summary>
    private void AttrLevelSealExpInfoRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrLevelSealExpInfoRes cmd = Serializer.Deserialize<Proto.CmdAttrLevelSealExpInfoRes>(stream);
            if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl = cmd.lvl;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp = cmd.exp;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime = cmd.sealtime;
                MiracleEventCenter.Instance.Publish<MiracleUpdateLimitExpEvt>(null, new MiracleUpdateLimitExpEvt());
            }
        }
    }

    /// <summary>
    /// Marks the phone as bound and its reward as taken on SDKController, then calls
    /// Unity2Java_ReceiveReward. The welfare UI's mobile-bind section is refreshed only if that UI
    /// root exists, and a tip with text 6939 is always shown.
    /// </summary>
    private void AttrindPhoneAwardTakeRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrBindPhoneAwardTakeRes cmd = Serializer.Deserialize<Proto.CmdAttrBindPhoneAwardTakeRes>(stream);
            SDKController.Instance.IsPhoneBind = true;
            SDKController.Instance.IsGetPhoneBindReward = true;
            SDKController.Instance.Unity2Java_ReceiveReward();

            MiracleWelfareMain uiRoot = MiracleUIManager.Instance.GetUIRoot<MiracleWelfareMain>(MiracleEnumType.UIType.UIWelfare);
            if (null != uiRoot)
            {
                uiRoot.UpdateMobileBind();
            }
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6939), true, false);
        }
    }

    /// <summary>
    /// The end time is set before UpdateTransformer runs, so the update already sees it. The local
    /// hero is updated with skin id 0.
    /// </summary>
    private void AttrTransformStateNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrTransformStateNtf cmd = Serializer.Deserialize<Proto.CmdAttrTransformStateNtf>(stream);
            Singleton<MiracleTransformerMessage>.Instance.SetEndTransformerTime(cmd.transformEndTime);
            Singleton<MiracleTransformerMessage>.Instance.UpdateTransformer(cmd.isTransform,
                Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, 0);
        }
    }
    /// <summary>
    /// Another role's transform state comes from its skin id alone: 0 means not transformed, and
    /// any other id means transformed into that skin.
    /// </summary>
    private void MapOtherTransformNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdMapOtherTransformNtf cmd = Serializer.Deserialize<Proto.CmdMapOtherTransformNtf>(stream);
            Singleton<MiracleTransformerMessage>.Instance.UpdateTransformer(cmd.transformSkinId == 0 ? false : true,
                cmd.roleId, cmd.transformSkinId);
        }
    }
    /// <summary>
    /// Passes the current rage value straight to the transformer singleton.
    /// </summary>
    private void AttrRoleRageNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrRoleRageNtf cmd = Serializer.Deserialize<Proto.CmdAttrRoleRageNtf>(stream);
            Singleton<MiracleTransformerMessage>.Instance.SetTransformerAnger(cmd.curRage);
        }
    }
    /// <summary>
    /// Replaces the whole config list and open count from the server and resets the current mode to
    /// 1. The list is replaced by the message's own list, not copied entry by entry.
    /// </summary>
    private void BattleConfigureNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrBattleConfigureNtf cmd = Serializer.Deserialize<Proto.CmdAttrBattleConfigureNtf>(stream);

            MiracleFightSettingData.Instance.OpenIndex = cmd.open;
            MiracleFightSettingData.Instance.ConfigList = cmd.info;
            MiracleFightSettingData.Instance.CurMode = 1;
            
            DebugUtil.Log("BattleConfigureNtf " + cmd.open + " curMode " + MiracleFightSettingData.Instance.CurMode + " ConfigList " + MiracleFightSettingData.Instance.ConfigList.Count);
        }
    }
    private void BattleConfigureChangeNameRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrBattleConfigureChangeNameRes cmd = Serializer.Deserialize<Proto.CmdAttrBattleConfigureChangeNameRes>(stream);

            // The server index is 1-based. Index 1 renames ConfigList[0], so an index of 0 or one
            // past the list's end would fall outside the list.
            MiracleFightSettingData.Instance.ConfigList[(int)cmd.index - 1].name = cmd.name;

            // The name arrives as bytes, and they are converted only for this log line. ConfigList
            // keeps the raw value.
            DebugUtil.Log("BattleConfigureChangeNameRes " + cmd.index + " name " + Singleton<ToolHelper>.Instance.ConvertByteToString(cmd.name));

            // The settings panel may not be open, so the page refresh happens only when its
            // control exists.
            if (null != MiracleFightSettingData.Instance.fightSettingControl)
            {
                MiracleFightSettingData.Instance.fightSettingControl.UpdatePageInfo();
            }
        }
    }
    private void BattleConfigureReplaceRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrBattleConfigureReplaceRes cmd = Serializer.Deserialize<Proto.CmdAttrBattleConfigureReplaceRes>(stream);

            // CurMode keeps the 1-based index, and the list slot is index - 1. For example, index
            // 2 sets mode 2 and replaces ConfigList[1]. The menu then opens on that mode if the
            // panel exists.
            MiracleFightSettingData.Instance.CurMode = (int)cmd.index;
            MiracleFightSettingData.Instance.ConfigList[(int)cmd.index - 1] = cmd.info;

            DebugUtil.Log("BattleConfigureReplaceRes " + (int)MiracleFightSettingData.Instance.CurMode);

            if (null != MiracleFightSettingData.Instance.fightSettingControl)
            {
                MiracleFightSettingData.Instance.fightSettingControl.ShowMenu(MiracleFightSettingData.Instance.CurMode);
            }
        }
    }
    private void BattleConfigureBuyRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrBattleConfigureBuyRes cmd = Serializer.Deserialize<Proto.CmdAttrBattleConfigureBuyRes>(stream);
            // A purchase adds one to the open count and appends the new config, so the count and
            // the list grow together. The menu is then shown at the new OpenIndex, which is the
            // slot just bought when the two were in step.
            MiracleFightSettingData.Instance.OpenIndex += 1;
            MiracleFightSettingData.Instance.ConfigList.Add(cmd.info);
            DebugUtil.Log("BattleConfigureBuyRes " + MiracleFightSettingData.Instance.OpenIndex);
            if (null != MiracleFightSettingData.Instance.fightSettingControl)
            {
                MiracleFightSettingData.Instance.fightSettingControl.ShowMenu((int)MiracleFightSettingData.Instance.OpenIndex);
            }
        }
    }

    /// <summary>
    /// Reads two bits of the flag. clear is true when bit value 1 is set. bossFlag is inverted: it
    /// is true when bit value 32 is not set. A missing flag field leaves both unchanged.
    /// </summary>
    private void FlagNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream (msg.data))
        {
            Proto.CmdAttrFlagNtf cmd = Serializer.Deserialize<Proto.CmdAttrFlagNtf>(stream);
            if (cmd.flagSpecified)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.clear = (cmd.flag & 1) == 1;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.bossFlag = (cmd.flag & 32) != 32;
                DebugUtil.Log("<color=yellow>MiracleHero.Instance.OnLineHeroRole.bossFlag</color>:" + Singleton<MiracleHero>.Instance.OnLineHeroRole.bossFlag);
            }
        }
    }

    /// <summary>
    /// Stores the guild-leave time from the server on the alliance data singleton, without
    /// converting it.
    /// </summary>
    private void RoleLeaveAllienceTime(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            Proto.CmdAttrRoleGuildLeaveTimeNtf cmd = Serializer.Deserialize<Proto.CmdAttrRoleGuildLeaveTimeNtf>(stream);
            Singleton<MiracleAllienceData>.Instance.lastLeaveAllienceTime = cmd.guildLeaveTime;
        }
    }
}
