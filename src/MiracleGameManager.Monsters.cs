/*
 * Turns server map entities (monsters, summons, bullets) into scene objects, builds the trigger,
 * audio and transport areas listed for the hero's destination map, and keeps per-actor buff
 * records. Each entity creator first stores the server record in MiracleData under its monsterId
 * and snaps its position onto the NavMesh. It then reuses or spawns a container transform and asks
 * a spawner to load the visual model into it, finishing setup in a callback. Entities with a
 * positive life start a coroutine that later drops their model entries. The area creators place
 * new children under persistent manager objects found by name, and DestroySecurity empties them.
 * Buff methods fill buffDic and cBuffDataStateGroupMapping, so UpdateBuff only affects buffs that
 * BuffAddMsg has already added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using System;

public partial class MiracleGameManager : MonoBehaviour {

	/// <summary>
	/// The record is stored before the hero check below, so a monster that arrives before the hero
	/// enters the game keeps its data but gets no model. During a cutscene nothing is stored at
	/// all.
	/// </summary>
	public void CreateMonster(MapMonster mapMonster)
	{
		//创建过场动画时 不进行 怪物的处理
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICutsence))
		{
			return;
		}
        MiracleMonster monster;
		// For a known id, `monster` stays the instance Data2MiracleMonster was called on, while
		// the dictionary holds whatever that call returns; the code below reads position, ids and
		// HP from `monster`.
		if (MiracleData.Instance.monsters.ContainsKey (mapMonster.monsterId)) {
			monster = MiracleData.Instance.monsters [mapMonster.monsterId];
			MiracleData.Instance.monsters [mapMonster.monsterId] = monster.Data2MiracleMonster (mapMonster);
		}
		else {
			monster = new MiracleMonster ();
			MiracleData.Instance.monsters.Add (mapMonster.monsterId, monster.Data2MiracleMonster (mapMonster));
		}
		monster.postion = ToolHelper.Instance.NavMeshHitPosition (monster.postion);

		Transform oldMonsterTrans;
		// Any model already registered for this id goes back to the spawner and is unregistered
		// first, so the monstersModel.Add further down does not hit a duplicate key.
		if (MiracleData.Instance.monstersModel.ContainsKey (monster.monsterId)) {
			oldMonsterTrans = MiracleData.Instance.monstersModel [monster.monsterId];
			MiracleSpawnerMonsterGameObj.Instance.Despawner (oldMonsterTrans);
			MiracleData.Instance.monstersModel.Remove (monster.monsterId);
		}

		var info = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);

		//检查技能动画
		bool isObstruct = false;
		// Trap and Boss types preload every skill effect listed under their animatorId, across all
		// state transitions. The obstruct flag is read for every monster that has a table entry
		// and later turns off its NavMeshAgent.
		if (null != info) {
			if (info.type == (int)MiracleEnumType.MonsterType.Trap
			   || info.type == (int)MiracleEnumType.MonsterType.Boss) {
				if (MiracleSkillLogic.Instance.PrefessionToSkillInfoDic.ContainsKey(info.animatorId)) 
				{
					Dictionary<StateTransType, List<SkillInfo>> skillInfoDic = MiracleSkillLogic.Instance.PrefessionToSkillInfoDic[info.animatorId];
		
					//预加载
					if (null != skillInfoDic)
					{
						foreach (var list in skillInfoDic.Values) 
						{
							for (int j = 0; j < list.Count; ++j) 
							{
								ToolHelper.Instance.PreloadSkillEffect(list[j]);
							}
						}
					} 
				}
			} 
			isObstruct = info.isObstuct > 0;
		}


		// Without an online hero role that has entered the game, the method stops here, before the
		// model is spawned and also before the life coroutine at the end is started.
		if (null == MiracleHero.Instance 
			|| null == MiracleHero.Instance.OnLineHeroRole
			|| !MiracleHero.Instance.OnLineHeroRole.isEnterGame)
		{
			return;
		}


		Transform monsterTrans = MiracleSpawnerMonsterGameObj.Instance.SpawMonsterGameObj (monster);
		if (null != monsterTrans) {
            FS_ShadowSimple shadow = ToolHelper.Instance.AddComponent<FS_ShadowSimple>(monsterTrans.gameObject);
			if (null != shadow) {
				shadow.shadowHoverHeight = 0.01f;
                shadow.shadowMaterial = Instance.shadowMat;
                if (null != info)
                {
                    // shadowScale is in thousandths and then scaled by 0.1; for example,
                    // shadowScale 5000 gives 5 × 0.1 = 0.5 girth.
                    shadow.girth = .1f * (info.shadowScale * 0.001f);
                }
			}

			NavMeshAgent nav = ToolHelper.Instance.GetComponent<NavMeshAgent> (monsterTrans.gameObject);
			if (null != nav)
			{
				// Obstructing monsters have their agent switched off; all others have it switched
				// on, whatever state the container had before.
				nav.enabled = !isObstruct;
			}
				
			monsterTrans.name = monster.monsterId.ToString();
			MiracleData.Instance.monstersModel.Add (monster.monsterId, monsterTrans);

			// The avatar and animator callbacks capture tempTrans and run later, after this method
			// has returned.
			Transform tempTrans = monsterTrans;

			// Without a monster table entry there is no avatar to load.
			if (null != info)
			MiracleSpawnerMonster.Instance.SpawnerMonster(info, monsterTrans ,(Transform trans) => 
			{
				// A null avatar from the spawner is logged with the monster id and avatar name and
				// leaves the container empty.
				if(null == trans)
				{
					DebugUtil.LogError("配置表错误:" + info.monsterId + "  " + info.avatar);
					return;
				}

                // The load is asynchronous, so the monster may already be gone from
                // MiracleData.monsters, or its container deactivated, by the time this runs; the
                // loaded avatar is then handed back to the spawner instead of being set up.
                if (!MiracleData.Instance.monsters.ContainsKey(monster.monsterId))
                {
                    MiracleSpawnerMonster.Instance.Despawner(trans);
                    return;
                }

				if (!tempTrans.gameObject.activeSelf)
				{
					MiracleSpawnerMonster.Instance.Despawner(trans);
					return;
				}


				// This counts the container's children whose names contain the avatar name. With
				// more than one such child, the newly loaded copy is despawned, so repeated loads
				// into one container leave a single avatar.
				if (tempTrans.childCount > 1)
				{
					int count = 0;
					for (int i = 0, len = tempTrans.childCount; i < len; ++i)
					{
						if (tempTrans.GetChild(i).name.Contains(info.avatar))
						{
							count ++;
						}
					}

					if (count > 1)
					{
						MiracleSpawnerMonster.Instance.Despawner(trans);
						return;
					}
				}
					


				trans.localPosition = Vector3.zero;
				trans.localScale = new Vector3(1, 1, 1);
				// The avatar is reset to unit scale so that only the container carries the table
				// scale, which is in ten-thousandths; for example, scale 15000 gives a container
				// scale of 1.5.
				tempTrans.localScale = Vector3.one * (info.scale * 0.0001f);

                //判断是圣殿还是爆炸桶
                if (monster.confId == 1500004 || monster.confId == 1500005 || monster.confId == 1500006)
                {
                    // For these config ids, the avatar gets a MiracleUIOccRes whose camp colour is
                    // chosen from the monster id.
                    MiracleUIOccRes occRes = ToolHelper.Instance.GetComponentNeed<MiracleUIOccRes>(trans.gameObject);
                    occRes.SetOccResCampColor((int)monster.monsterId);
                }

                // While the guide story is open, the listed config ids get a MiracleMonsterAI
                // added and initialised. Every other case destroys any MiracleMonsterAI already on
                // the container.
                if (SDKController.Instance.IsGuideStoryOpen
                    && (monster.confId == 99010 || monster.confId == 99011 || monster.confId == 99012 || monster.confId == 99013 || monster.confId == 99200))
                {
                    ToolHelper.Instance.GetComponentNeed<MiracleMonsterAI>(tempTrans.gameObject);
                    tempTrans.gameObject.GetComponent<MiracleMonsterAI>().InitData();
                }
                else{
                    GameObject.Destroy(tempTrans.gameObject.GetComponent<MiracleMonsterAI>());
                }


				// The Plane child, if any, gets the inverse of the container scale: at 1.5 it
				// becomes 1/1.5 ≈ 0.667, so its combined scale stays 1.
				Transform planeTrans = trans.FindChild("Plane");
				if(null != planeTrans)
				{
					//值用于还原 Plane 大小 （同上面 scale 修改 scale）
					planeTrans.localScale = Vector3.one / (info.scale * 0.0001f);
				}

				// For static traps, constant 99 is parsed as ten-thousandths per skill level. For
				// example, "500" at skillLevel 3 gives conf 0.05 and a factor of 1 + 3 × 0.05 =
				// 1.15. The container grows by that factor and the Plane shrinks by it. A missing
				// or unparsable constant leaves both unchanged.
				if (info.type == (int)MiracleEnumType.MonsterType.StaticTrap)
				{
					ConstData trapconst = InfoMgr<ConstData>.Instance.GetInfo(99);
					if(null != trapconst)
					{
						float conf = 0.0f;
						if(float.TryParse(trapconst.constdata, out conf))
						{
							conf *= 0.0001f;
							tempTrans.localScale *= (1 + mapMonster.skillLevel * conf);
							if (null != planeTrans)
							{
								planeTrans.localScale /= (1 + mapMonster.skillLevel * conf);
							}
						}
					}
				}



				// When arena data is present, the monster is dressed as a player character from
				// its body, wing and occupation. The mercenary flag is read from the stored
				// record, and the occupation's skill effects are preloaded the same way as for
				// traps and bosses.
				if (null != mapMonster.mapArenaData) {
					//检查是否是佣兵
					bool isGuderCenary = false;
					if (MiracleData.Instance.monsters.ContainsKey(mapMonster.monsterId))
					{
						isGuderCenary = MiracleData.Instance.monsters[mapMonster.monsterId].guildercenaryflag == 1;
					}


					OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(mapMonster.mapArenaData.occupation);
					MiracleCharacterCustomization customization = ToolHelper.Instance.GetComponentNeed<MiracleCharacterCustomization>(monsterTrans.gameObject);
					//新的装备捏脸系统显示问题
					customization.CreateMonster(mapMonster.mapArenaData.body, mapMonster.mapArenaData.wing, occInfo, true, isGuderCenary);

					//预加载角色技能动画
					if (MiracleSkillLogic.Instance.PrefessionToSkillInfoDic.ContainsKey(occInfo.occId)) {
						Dictionary<StateTransType, List<SkillInfo>> skillInfoDic = MiracleSkillLogic.Instance.PrefessionToSkillInfoDic[occInfo.occId];

						//预加载
						if (null != skillInfoDic)
						{
							foreach (var list in skillInfoDic.Values) 
							{
								for (int j = 0; j < list.Count; ++j) 
								{
									ToolHelper.Instance.PreloadSkillEffect(list[j]);
								}
							}
						} 
					}
				}

				// Existing buffs are cleared before the controller is bound to this id. The server
				// buff list is then converted to CBuffData and applied in one refresh; an empty
				// list leaves the controller cleared.
				MiracleBuffController buffController = ToolHelper.Instance.GetComponentNeed<MiracleBuffController>(monsterTrans.gameObject);
			    buffController.ClearAll();
			    buffController.ID = mapMonster.monsterId;
			    if (mapMonster.buff.Count > 0)
			    {
			        List<CBuffData> datalist = new List<CBuffData>();
			        mapMonster.buff.ForEach(x => datalist.Add(new CBuffData(x)));
			        buffController.RefreshBuffList(datalist);
			    }
                //朝向
                if (mapMonster.angle != 0)
                {
                    // An angle of 0 leaves the container's rotation as it is; any other value sets
                    // the yaw in degrees around Y with no pitch or roll.
                    tempTrans.eulerAngles = new Vector3(0, mapMonster.angle, 0);
                }
				MiracleHudInfo hudinfo = ToolHelper.Instance.GetComponentNeed<MiracleHudInfo>(monsterTrans.gameObject);
				hudinfo.m_IsUpdate = true;

				hudinfo.mIsVisible = true;

				// Arena monsters with a non-empty role name get a player HUD plus a title.
				// Mercenary flag 1 passes false as the second boolean and all others pass true.
				// Any other monster gets the normal monster HUD.
				if (null != mapMonster.mapArenaData &&
					!string.IsNullOrEmpty(ToolHelper.Instance.ConvertByteToString(mapMonster.mapArenaData.roleName))) {
					//佣兵走这里
						if(monster.guildercenaryflag == 1)
						{
							AddPlayerHUD((ulong)monster.monsterId, ToolHelper.Instance.ConvertByteToString(monster.mapArenaData.roleName), 1, (uint)mapMonster.mapArenaData.guildPosition, ToolHelper.Instance.ConvertByteToString(monster.mapArenaData.guildName),
						        monster.CurHp, monster.MaxHp, monster.mapArenaData.honor, (int)mapMonster.curShield, (int)mapMonster.maxShield, hudinfo,false,false,false);
						}
						else
						{
							AddPlayerHUD((ulong)monster.monsterId, ToolHelper.Instance.ConvertByteToString(monster.mapArenaData.roleName), 1, (uint)mapMonster.mapArenaData.guildPosition, ToolHelper.Instance.ConvertByteToString(monster.mapArenaData.guildName),
										monster.CurHp, monster.MaxHp, monster.mapArenaData.honor, (int)mapMonster.curShield, (int)mapMonster.maxShield, hudinfo, false,true,false);
						}

                        TitleInfo titleInfo = InfoMgr<TitleInfo>.Instance.GetInfo(monster.mapArenaData.titleId);
                        SetHeroTitle((ulong)monster.monsterId, titleInfo, hudinfo);
				} else {
                    AddMonsterHud(monster, hudinfo, info, null);
				}

                // The animator controller named by the anim-state entry loads asynchronously. If
                // the container has been destroyed by the time it arrives, the avatar is despawned
                // and nothing else runs.
                ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);
				if (null != animInfo) {
					MiracleResourceManager.Instance.LoadAssetBundle(animInfo.note, MiracleEnumType.TargetType.EFFECT, typeof(RuntimeAnimatorController),
						asset=> 
						{
                            if (tempTrans == null)
                            {
                                if (null != trans)
                                {
                                    MiracleSpawnerMonster.Instance.Despawner(trans);
                                }
                                return;
                            }
							RuntimeAnimatorController aniCtrl = (RuntimeAnimatorController)asset;
							if (null == aniCtrl) {
								DebugUtil.LogError("资源文件为空");
								return;
							}


							// The controller goes onto the first Animator found under each direct
							// child of the container, so the avatar and any other attached models
							// share it.
							if (null != monsterTrans) {
								foreach(Transform childTrans in monsterTrans.transform)
								{
									var anim = childTrans.GetComponentInChildren<Animator>();
									if (null != anim) {
										anim.runtimeAnimatorController = aniCtrl;
									}
								}
							}

                            // The order matters: pending actions are cleared and ids initialised
                            // before ResetAnimState uses newCreate. After that come the HP-bar
                            // colour, the static state (0 means none) and the wing flag.
                            var aniControl = ToolHelper.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(monsterTrans.gameObject);

							aniControl.ClearAction();
							aniControl.InitAniId();

							aniControl.ResetAnimState(mapMonster.newCreate);

                            //新血条
                            Color aColor = GetMonsterBloodColor(monster, info);
                            aniControl.SetHeadColorNew(aColor);

							if (mapMonster.staticState != 0) {
								aniControl.StaticStateChange ((StateTransType)mapMonster.staticState);
							}
							if (null != mapMonster.mapArenaData && null != aniControl) {
								aniControl.HasWing = (null != mapMonster.mapArenaData.wing && mapMonster.mapArenaData.wing.wingId != 0);
							}

							// When the container has a capsule, it takes the avatar capsule's
							// centre, radius and height. The avatar's own capsule and rigidbody
							// are then destroyed, so the container carries the only collider.
							if (null != trans) {
								CapsuleCollider tempCapsule = tempTrans.GetComponent<CapsuleCollider> ();
								if (null != tempCapsule) {
									CapsuleCollider capsule = trans.GetComponent<CapsuleCollider> ();
									if (null != capsule) {
										tempCapsule.center = capsule.center;
										tempCapsule.radius = capsule.radius;
										tempCapsule.height = capsule.height;
										GameObject.Destroy(capsule);
									}
									Rigidbody rigidbody = trans.GetComponent<Rigidbody> ();
									if (null != rigidbody) {
										GameObject.Destroy(rigidbody);
									}
								}

								trans.localPosition = Vector3.zero;
								trans.localRotation = Quaternion.identity;
							}
						}
					);
				}

				// This runs in the avatar callback right after the animator request, not after it
				// completes, so materials are reset while the controller may still be loading.
				if (null != monsterTrans) {
					var skillController = monsterTrans.GetComponent<MiracleMonsterSkillController> ();
					if (null != skillController) {
						skillController.ResetMaterial ();
					}
				}
            });
		}

		// life is in milliseconds; a positive value schedules removal of the model entries, and
		// zero or less keeps them until removed elsewhere.
		if (mapMonster.life > 0) {
			StartCoroutine (MonsterRemoveInGame (mapMonster));
		}
	}

	/// <summary>
	/// The summon scale comes from the table in ten-thousandths on X and Z, with Y fixed at 1; for
	/// example, scaleLength 20000 and scaleWidth 5000 give (2, 1, 0.5). A known container is only
	/// moved, rotated and rescaled, while a new one is spawned and may load a visual.
	/// </summary>
	public void CreateSummon(MapMonster mapSummon)
	{
        MiracleSummon summon;
		if (MiracleData.Instance.summons.ContainsKey (mapSummon.monsterId)) {
			summon = MiracleData.Instance.summons [mapSummon.monsterId];
			MiracleData.Instance.summons [mapSummon.monsterId] = summon.Data2MiracleSummon (mapSummon);
		} else {
			summon = new MiracleSummon ();
			MiracleData.Instance.summons.Add (mapSummon.monsterId, summon.Data2MiracleSummon (mapSummon));
		}

		var info = InfoMgr<SummonInfo>.Instance.GetInfo(summon.confId);
		Vector3 scale = new Vector3(info.scaleLength * 0.0001f, 1, info.scaleWidth * 0.0001f);
		summon.postion = ToolHelper.Instance.NavMeshHitPosition (summon.postion);
        Transform summonTrans;
		if (MiracleData.Instance.summonsModel.ContainsKey (summon.monsterId)) {
			summonTrans = MiracleData.Instance.summonsModel [summon.monsterId];
			summonTrans.position = summon.postion;
			summonTrans.rotation = Quaternion.Euler (new Vector3 (0, summon.rotationY, 0));
			summonTrans.localScale = scale;
		} else {
			var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (summon.confId);
			summonTrans = MiracleSpawnerSummonGameObj.Instance.SpawSummonGameObj (summon.postion);
			if (null == summonTrans) {
				DebugUtil.LogError("配置表错误:" + monsterInfo.avatar);
				return;
			}
			summonTrans.localScale = scale;
			summonTrans.rotation = Quaternion.Euler (new Vector3 (0, summon.rotationY, 0));
			summonTrans.name = summon.monsterId.ToString ();
			MiracleData.Instance.summonsModel.Add (summon.monsterId, summonTrans);

			bool showRenderer = true;
			// Summons with no owner (0) or owned by the local hero are shown. Other owners must be
			// listed in rolesRenderIsActive as true while net players are not shielded. An unknown
			// owner hides the visual, but the container and trigger are still made.
			if (summon.ownId != 0uL && summon.ownId != MiracleHero.Instance.onLineRoleID)
			{
				if (MiracleData.Instance.rolesRenderIsActive.ContainsKey(summon.ownId)) 
				{
					showRenderer = MiracleData.Instance.rolesRenderIsActive [summon.ownId] && !MiracleGameManager.Instance.isShieldNetPlayer;
				}
				else {
					showRenderer = false;
				}
			}
            // The visual also needs the total effect count under the map limit. Quality setting 0
            // picks the low-detail avatar.
            if (showRenderer && TotalEffectNum < mapLimitEffectNum)
			{
				string avatar = MiracleHero.Instance.OnLineHeroRole.Setting.Quality == 0 ? monsterInfo.avatarLow : monsterInfo.avatar;
				MiracleSpawnerSummon.Instance.SpawnerSummon(avatar, summonTrans, (Transform trans) => {
					if(null != trans)
					{
						trans.localPosition = new Vector3(0,0,0);
					}
				});
			}
		}

		// The sound and trigger update run on every call, whether the container is new or reused.
		// hasTouch with hasTrigger fires AtckEvent, hasTouch alone fires TriggerEvent, and no
		// touch fires neither.
		if (null != summonTrans) {
			MiracleAudioManager.Instance.PlaySkillAudio(info.audioId, (int)MiracleEnumType.AudioType.SOUND);

			MiracleSummonTrigger trigger = ToolHelper.Instance.GetComponentNeed<MiracleSummonTrigger> (summonTrans.gameObject);
			trigger.id = summon.monsterId;
			if (summon.hasTouch) {
				if (summon.hasTrigger) {
					trigger.AtckEvent ();
				} else {
					trigger.TriggerEvent ();
				}
			}
		}

		if (mapSummon.life > 0) {
			StartCoroutine (MonsterRemoveInGame (mapSummon));
		}
    }

	/// <summary>
	/// Bullets follow the same store-then-spawn path as summons. Their scale is effectScale in
	/// ten-thousandths on all axes, and their direction maps dirX and dirY onto world X and Z.
	/// </summary>
	public void CreateBullet(MapMonster mapBullet)
	{
        MiracleBullet bullet;
		if (MiracleData.Instance.bullets.ContainsKey (mapBullet.monsterId)) {
			bullet = MiracleData.Instance.bullets [mapBullet.monsterId];
			MiracleData.Instance.bullets [mapBullet.monsterId] = bullet.Data2MiracleBullet (mapBullet);
		} else {
			bullet = new MiracleBullet ();
			MiracleData.Instance.bullets.Add (mapBullet.monsterId, bullet.Data2MiracleBullet (mapBullet));
		}
			

		var info = InfoMgr<BulletInfo>.Instance.GetInfo (bullet.confId);
		Vector3 scale = new Vector3(info.effectScale * 0.0001f, info.effectScale * 0.0001f, info.effectScale * 0.0001f);
		bullet.postion = ToolHelper.Instance.NavMeshHitPosition (bullet.postion);
        Transform bulletTrans;
		Vector3 dir = new Vector3 (mapBullet.dirX, 0, mapBullet.dirY);
		if (MiracleData.Instance.bulletModel.ContainsKey (bullet.monsterId)) {
			bulletTrans = MiracleData.Instance.bulletModel[bullet.monsterId];
			bulletTrans.position = bullet.postion;
			bulletTrans.rotation = Quaternion.Euler (Vector3.zero);
			bulletTrans.localScale = scale;
		} else {
			var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(bullet.confId);
			bulletTrans = MiracleSpawnerBulletGameObj.Instance.SpawBulletGameObj (bullet);
			if (null == bulletTrans) {
				DebugUtil.LogError("配置表错误：" + monsterInfo.avatar);
				return;
			}
			bulletTrans.localScale = scale;
			bulletTrans.name = bullet.monsterId.ToString ();
			MiracleData.Instance.bulletModel.Add (bullet.monsterId, bulletTrans);

			bool showRenderer = true;
			// Unlike summons, an owner id of 0 gets no exemption here, and net-player shielding is
			// not checked; only the owner's render flag and the effect limit decide.
			if (bullet.ownId != MiracleHero.Instance.onLineRoleID) {
				if (MiracleData.Instance.rolesRenderIsActive.ContainsKey(bullet.ownId)) {
					showRenderer = MiracleData.Instance.rolesRenderIsActive [bullet.ownId];
				} else {
					showRenderer = false;
				}
			}
           if (showRenderer && TotalEffectNum < mapLimitEffectNum) {
				string avatar = MiracleHero.Instance.OnLineHeroRole.Setting.Quality == 0 ? monsterInfo.avatarLow : monsterInfo.avatar;
				MiracleSpawnerBullet.Instance.SpawnerBullet (avatar, bulletTrans,
					(temp) => {
						if (null != temp) {
							temp.localPosition = new Vector3 (0, 0, 0);
							temp.localEulerAngles = Vector3.zero;
							temp.localScale = new Vector3 (1, 1, 1);
						}
					}
				);
			}
		}

		if (null != bulletTrans) {
			// The trigger takes speeds in ten-thousandths and times in milliseconds; for example,
			// speed1 50000 gives 5, and timeSplite 1500 gives a split after 1.5 s.
			bulletTrans.forward = dir.normalized;
			MiracleBulletTrigger trigger = ToolHelper.Instance.GetComponentNeed<MiracleBulletTrigger> (bulletTrans.gameObject);
			if (null != trigger) {
				trigger.id = bullet.monsterId;
				trigger.skill = InfoMgr<SkillInfo>.Instance.GetInfo (mapBullet.skillId);
				trigger.speed1 = info.speed1 * 0.0001f;
				trigger.speed2 = info.speed2 * 0.0001f;
				trigger.splitTime = info.timeSplite * 0.001f;
				trigger.startColliderTime = info.startTime * 0.001f;
                trigger.skillId = info.triggerSkill;
                trigger.hitInternal = info.hitInternal * 0.001f;
			}
		}

		if (mapBullet.life > 0) {
			StartCoroutine (MonsterRemoveInGame (mapBullet));
		}
    }

	/// <summary>
	/// After life milliseconds (3000 gives 3 s), the id is removed from whichever of the three
	/// model dictionaries holds it. The data records in monsters, summons and bullets are left as
	/// they are.
	/// </summary>
	private IEnumerator MonsterRemoveInGame(MapMonster monsters)
	{
		yield return new WaitForSeconds (monsters.life * 0.001f);

		if (MiracleData.Instance.monstersModel.ContainsKey (monsters.monsterId)) {
			MiracleData.Instance.monstersModel.Remove (monsters.monsterId);
		}
		if (MiracleData.Instance.summonsModel.ContainsKey (monsters.monsterId)) {
			MiracleData.Instance.summonsModel.Remove (monsters.monsterId);
		}
		if (MiracleData.Instance.bulletModel.ContainsKey (monsters.monsterId)) {
			MiracleData.Instance.bulletModel.Remove (monsters.monsterId);
		}
	}

	/// <summary>
	/// For the hero's destination map, one persistent "SecurityManager" root is found or created.
	/// Then one child per entry is placed at (pox, 0, poy) in local space, and type 1 marks a box
	/// shape. Each child is also listed in MiracleData.securitys, which DestroySecurity clears.
	/// </summary>
	public void CreateSecurity()
	{
		if (null == MiracleHero.Instance.OnLineHeroRole) {
			return;
		}
		var info = InfoMgr<MapInfo>.Instance.GetInfo (MiracleHero.Instance.OnLineHeroRole.desMapId);
		if (null != info) {
			if (info.secDatas.Count > 0) {
				GameObject manager = GameObject.Find ("SecurityManager");
				if(null == manager)
				{
					manager = new GameObject("SecurityManager");
					DontDestroyOnLoad(manager);
				}
				for(int i = 0; i < info.secDatas.Count; ++i)
				{
					SecuData data = info.secDatas[i];
					GameObject sec = new GameObject();
					MiracleData.Instance.securitys.Add(sec);
					MiracleSecurity seurity = ToolHelper.Instance.GetComponentNeed<MiracleSecurity>(sec);
					sec.transform.parent = manager.transform;
					sec.transform.localScale = Vector3.one;
					sec.transform.localPosition = new Vector3(data.pox, 0, data.poy);
					seurity.width = data.width;
					seurity.height = data.height;
					seurity.isBox =(data.type == 1);
				}
			}
		}
	}

	/// <summary>
	/// Builds the same kind of area as the security entries, but under "AudioAreaManager", and each
	/// area also carries the play mode and audio id.
	/// </summary>
	public void CreateAudioArea()
	{
		if (null == MiracleHero.Instance.OnLineHeroRole) {
			return;
		}
		var info = InfoMgr<MapInfo>.Instance.GetInfo (MiracleHero.Instance.OnLineHeroRole.desMapId);
		if (null != info) {
			if (info.audioDatas.Count > 0) {
				GameObject manager = GameObject.Find ("AudioAreaManager");
				if(null == manager)
				{
					manager = new GameObject("AudioAreaManager");
					DontDestroyOnLoad(manager);
				}
				for(int i = 0; i < info.audioDatas.Count; ++i)
				{
					AudioArea data = info.audioDatas[i];
					GameObject sec = new GameObject();
					MiracleData.Instance.audios.Add(sec);
					MiracleAudioArea audioarea = ToolHelper.Instance.GetComponentNeed<MiracleAudioArea>(sec);
					sec.transform.parent = manager.transform;
					sec.transform.localScale = Vector3.one;
					sec.transform.localPosition = new Vector3(data.pox, 0, data.poy);
					audioarea.width = data.width;
					audioarea.height = data.height;
					audioarea.isBox =(data.type == 1);
					audioarea.playModel = data.model;
					audioarea.audioId = data.id;
				}
			}
		}
	}

	/// <summary>
	/// Builds the same kind of area under "TransportManager", and each area also carries the
	/// transport id from the map entry.
	/// </summary>
	public void CreateTransport()
	{
		if (null == MiracleHero.Instance.OnLineHeroRole) {
			return;
		}
		var info = InfoMgr<MapInfo>.Instance.GetInfo (MiracleHero.Instance.OnLineHeroRole.desMapId);
		if (null != info) {
			if (info.transposData.Count > 0) {
				GameObject manager = GameObject.Find ("TransportManager");
				if(null == manager)
				{
					manager = new GameObject("TransportManager");
					DontDestroyOnLoad(manager);
				}
				for(int i = 0; i < info.transposData.Count; ++i)
				{
					TransposData data = info.transposData[i];
					GameObject sec = new GameObject();
					MiracleData.Instance.transport.Add(sec);
					MiracleTransport transport = ToolHelper.Instance.GetComponentNeed<MiracleTransport>(sec);
					sec.transform.parent = manager.transform;
					sec.transform.localScale = Vector3.one;
					sec.transform.localPosition = new Vector3(data.pox, 0, data.poy);
					transport.width = data.width;
					transport.height = data.height;
					transport.isBox =(data.type == 1);
					transport.id = data.id;
				}
			}
		}
	}

	/// <summary>
	/// The three lists are cleared and the children of each manager are destroyed. The manager
	/// objects themselves stay alive across scene loads and are found again by name on the next
	/// create.
	/// </summary>
	public void DestroySecurity()
	{
		MiracleData.Instance.securitys.Clear ();
		MiracleData.Instance.transport.Clear ();
		MiracleData.Instance.audios.Clear ();
		GameObject manager = GameObject.Find ("AudioAreaManager");
		if (null != manager) {
			ToolHelper.Instance.DestroyTransChilds (manager.transform);
		}
		manager = GameObject.Find ("SecurityManager");
		if(null != manager)
		{
			ToolHelper.Instance.DestroyTransChilds (manager.transform);
		}
		manager = GameObject.Find ("TransportManager");
		if(null != manager)
		{
			ToolHelper.Instance.DestroyTransChilds (manager.transform);
		}

	}

	/// <summary>
	/// The colour reaches the Plane's MeshRenderer only through MiracleMaterialController.
	/// </summary>
	void SetActorPlaneColor(Transform planeTrans, Color color)
	{
		Hashtable param = new Hashtable ();
		param.Add ("_Color", color);

		MiracleMaterialController.SetMaterialColor(planeTrans.GetComponent<MeshRenderer>(), color);
	}

    /// <summary>
    /// The dictionary works as a set: the stored value is always true, only key presence counts,
    /// and repeated ids are ignored.
    /// </summary>
    public void SetRoleEnterGame(ulong roleId)
    {
        if (!roleEnterGameDict.ContainsKey(roleId))
        {
            roleEnterGameDict.Add(roleId, true);
        }
    }

    public bool GetRoleEnterGame(ulong roleId)
    {
        return roleEnterGameDict.ContainsKey(roleId);
    }


    void ClearRoleEnterGameDict()
    {
        roleEnterGameDict.Clear();
    }

    /// <summary>
    /// Buffs whose id is not in the BuffInfo table are dropped. Per-kind and per-actor containers
    /// are created first. The buff itself is added only if its state group exists in
    /// StateGroupInfo, and then the first state group recorded for an instance id is kept for
    /// UpdateBuff.
    /// </summary>
    public void BuffAddMsg(MiracleEnumType.ActorEnum actoryEnum, ulong actorId, CBuffData cBuff)
    {
        if (actoryEnum == MiracleEnumType.ActorEnum.None)
        {
            DebugUtil.LogError("Buff来源不明确");
            return;
        }
        //判定BuffInfo中是否含有Buff的数据 
        if (InfoMgr<BuffInfo>.Instance.InfoDic.ContainsKey(cBuff.buffId))
        {
            BuffInfo buffInfo = InfoMgr<BuffInfo>.Instance.InfoDic[cBuff.buffId];
            //BuffInfo中是否包含人物类型
            if (!buffDic.ContainsKey(actoryEnum))
            {
                buffDic.Add(actoryEnum, new Dictionary<ulong, ActorBuffData>());
            }
            //BuffInfo中是否包含actionId
            if (!buffDic[actoryEnum].ContainsKey(actorId))
            {
                buffDic[actoryEnum].Add(actorId, new ActorBuffData());
            }
            //先放一个人物的数据
            //检查是否存在状态组id
            if (InfoMgr<StateGroupInfo>.Instance.InfoDic.ContainsKey(buffInfo.stateGroup))
            {
                //如果数据总库不含有这个buff的状态组存放队列则创建
                if (!buffDic[actoryEnum][actorId].ContainsStateGroupBuffData(buffInfo.stateGroup))
                {
                    buffDic[actoryEnum][actorId].AddStateGroupBuffData(buffInfo.stateGroup);
                }

                ActorBuffData actorBuffData = buffDic[actoryEnum][actorId];
                StateGroupBuffData buffs = actorBuffData.AddBuff(cBuff);

                if (!cBuffDataStateGroupMapping.ContainsKey(actorId))
                {
                    cBuffDataStateGroupMapping.Add(actorId, new Dictionary<ulong, StateGroupBuffData>());
                }
                if (!cBuffDataStateGroupMapping[actorId].ContainsKey(cBuff.insId))
                {
                    cBuffDataStateGroupMapping[actorId].Add(cBuff.insId, buffs);
                }

            }
        }
    }

    /// <summary>
    /// The lookup uses only actorId and the buff instance id. A buff that was never added through
    /// BuffAddMsg, or whose state group was missing, is ignored.
    /// </summary>
    public void UpdateBuff(MiracleEnumType.ActorEnum actoryEnum, ulong actorId, CBuffData cBuff)
    {
        if (cBuffDataStateGroupMapping.ContainsKey(actorId) && cBuffDataStateGroupMapping[actorId].ContainsKey(cBuff.insId))
        {
           cBuffDataStateGroupMapping[actorId][cBuff.insId].BuffUpdate(cBuff);

        }
    }

    /// <summary>
    /// Each buff is passed to BuffAddMsg in list order; nothing already held for the role is
    /// cleared first.
    /// </summary>
    public void RefreshBuffList(MiracleEnumType.ActorEnum actoryEnum, ulong roleId, List<CBuffData> buffs)
    {
        for (int i = 0, count = buffs.Count; i < count; ++i)
        {
            BuffAddMsg(actoryEnum, roleId, buffs[i]);
        }
    }
}
