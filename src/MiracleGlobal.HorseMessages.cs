/*
 * Handles horse (mount) and Kundun boss network messages for the local hero and other roles. Each
 * handler wraps msg.data in a MemoryStream, deserializes one protobuf command and writes the
 * result into shared singleton state: the hero's horse list, horse skins, the KD boss controller.
 * It then publishes an event or refreshes the matching UI. Several handlers re-sort
 * HeroHorses.HorseList after changing it. HorseChange is separate: it mounts or dismounts a role's
 * scene model, storing the new horse ids first and then loading the animator bundle and horse
 * model asynchronously before attaching the rider.
 */
using Proto;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour
{
	/// <summary>
	/// A horseInfoId of 0 dismounts the role; any other value mounts that horse, or its skin when
	/// horseSkinId is above 0. The role's model comes from MiracleGameManager.m_player for the
	/// local hero and from rolesModel for others. If neither yields a model, horseController stays
	/// null and only the local hero's skin id is recorded, at the end.
	/// </summary>
	private void HorseChange(ulong roleId, int horseInfoId, int horseSkinId)
	{
		MiraclePlayerHorseController horseController = null;
		MiraclePlayerAnimatorController animatorcontroll = null;
		Transform player_model = null;
		if (roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
		{
			player_model = MiracleGameManager.Instance.m_player;
		}
		else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleId))
		{
			player_model = Singleton<MiracleData>.Instance.rolesModel[roleId];
		}
		if (null != player_model)
		{
			horseController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerHorseController>(player_model.gameObject);
			animatorcontroll = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(player_model.gameObject);
			animatorcontroll.Init();
		}
		if (null != horseController)
		{
			bool kickdown = false;
			// Dismount path. It calls DownHorse, clears the role's Mount flag, refreshes the HUD
			// mount and fly offsets and resets the weapon position from isHeroSafe. Both
			// remote-role branches return without touching any other state.
			if (horseInfoId == 0)
			{
				horseController.DownHorse();
				kickdown = true;
				if (roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount = false;
					MiracleHudInfo miraclehudinfo = MiracleGameManager.Instance.m_player.gameObject.GetComponent<MiracleHudInfo>();
					if (null != miraclehudinfo)
					{
						miraclehudinfo.SetHasMountOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
						miraclehudinfo.SetFlyOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
					}
					animatorcontroll.ResetWeaponPos(Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);
				}
				else
				{
					// Remote roles are updated only when present in roles; a role missing from
					// roles gets DownHorse but no flag or HUD change.
					if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleId))
					{
						MiracleNetRole miraclenetrole = Singleton<MiracleData>.Instance.roles[roleId];
						if (miraclenetrole != null)
						{
							miraclenetrole.Mount = false;
							MiracleHudInfo miraclehudinfo = Singleton<MiracleData>.Instance.rolesModel[roleId].gameObject.GetComponent<MiracleHudInfo>();
							if (null != miraclehudinfo)
							{
								miraclehudinfo.SetHasMountOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
								miraclehudinfo.SetFlyOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
							}
							animatorcontroll.ResetWeaponPos(miraclenetrole.isHeroSafe);
							return;
						}
					}
					return;
				}
			}
			else
			{
				// Mount path. The new info and skin ids are written into the role data before
				// anything loads, so a later call compares against them as the previous values,
				// even when a config lookup below fails and returns.
				bool wasMounted = false;
				uint prevInfoId = 0u;
				int prevSkinId = 0;
				if (roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
				{
					wasMounted = Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount;
					prevInfoId = Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrInfoId;
					prevSkinId = Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseSkinId;
					Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrInfoId = (uint)horseInfoId;
					Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseSkinId = horseSkinId;
				}
				else if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleId))
				{
					wasMounted = Singleton<MiracleData>.Instance.roles[roleId].Mount;
					prevInfoId = Singleton<MiracleData>.Instance.roles[roleId].CurrInfoId;
					prevSkinId = Singleton<MiracleData>.Instance.roles[roleId].CurrHorseSkinId;
					Singleton<MiracleData>.Instance.roles[roleId].CurrInfoId = (uint)horseInfoId;
					Singleton<MiracleData>.Instance.roles[roleId].CurrHorseSkinId = horseSkinId;
				}
				// HUD offsets are refreshed here, before the asynchronous load, and again in the
				// load callback once Mount is set.
				if (roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
				{
					if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleId))
					{
						MiracleHudInfo miraclehudinfo = Singleton<MiracleData>.Instance.rolesModel[roleId].gameObject.GetComponent<MiracleHudInfo>();
						if (null != miraclehudinfo)
						{
							miraclehudinfo.SetHasMountOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
							miraclehudinfo.SetFlyOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
						}
					}
				}
				else
				{
					MiracleHudInfo miraclehudinfo = MiracleGameManager.Instance.m_player.gameObject.GetComponent<MiracleHudInfo>();
					if (null != miraclehudinfo)
					{
						miraclehudinfo.SetHasMountOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
						miraclehudinfo.SetFlyOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
					}
				}
				// Nothing is reloaded when the role is already mounted on the same horse with no
				// skin before or after. Example: Mount true, prevInfoId 2001, horseInfoId 2001,
				// both skins 0 returns. A skin id of 5 on either side forces a reload. The long
				// casts allow the uint and int ids to be compared.
				if (wasMounted && horseSkinId == 0 && prevSkinId == 0 && (long)((ulong)prevInfoId) == (long)horseInfoId)
				{
					return;
				}
				// A skin, when horseSkinId > 0, supplies the model and seat node names instead of
				// the horse config. A missing config entry logs and returns before DownHorse is
				// called.
				string hModel = string.Empty;
				string hNode = string.Empty;
				if (horseSkinId > 0)
				{
					HorseSkinInfo info = InfoMgr<HorseSkinInfo>.Instance.GetInfo(horseSkinId);
					if (info == null)
					{
						DebugUtil.LogError("horseSkin is null :" + horseSkinId);
						return;
					}
					hModel = info.model;
					hNode = info.node;
				}
				else
				{
					HorseInfo horseInfo = InfoMgr<HorseInfo>.Instance.GetInfo(horseInfoId);
					if (horseInfo == null)
					{
						DebugUtil.LogError("horse is null :" + horseInfoId);
						return;
					}
					hModel = horseInfo.model;
					hNode = horseInfo.node;
				}
				// The current horse is dropped through DownHorse before the new load is queued.
				horseController.DownHorse();
				bool changeColor = false;
				// In the split-package edition, if the animator or the model asset is not
				// available, the model falls back to HorseInfo 1001 and changeColor is set. hNode
				// is not replaced, so the seat node is still looked up under the requested horse's
				// node name.
				if (MiracleGameManager.Instance.isSplitPackageEdition)
				{
					bool hasAnimator = MiracleResourceManager.Instance.IsResExists(hModel, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController));
					bool hasModel = MiracleResourceManager.Instance.IsResExists(hModel, MiracleEnumType.TargetType.Horse, typeof(GameObject));
					if (!hasAnimator || !hasModel)
					{
						hModel = InfoMgr<HorseInfo>.Instance.GetInfo(1001).model;
						changeColor = true;
					}
				}
				// The load runs in two stages: the RuntimeAnimatorController bundle named hModel
				// loads first, then the horse model is spawned. The closures capture player_model,
				// horseController, animatorcontroll, hModel, hNode and changeColor as they are at
				// this call. The loaded controller (obj) is used only at the end of the inner
				// callback.
				MiracleResourceManager.Instance.LoadAssetBundle(hModel, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object obj)
				{
					MiracleSpawnerHorse.Instance.SpawnerHorse(hModel, delegate (Transform m_h_model)
					{
						// The horse finished loading while a transformation is in progress, so it
						// is not attached but returned to the pool, and the rider is dismounted
						// through the horseInfoId 0 path instead.
						if (Singleton<MiracleTransformerMessage>.Instance.m_IsServerTransformerIng)
						{
							DebugUtil.Log("<color=yellow>已经处在变身中，坐骑刚加载好，强制执行下马操作<color>");
							MiracleSpawnerHorse.Instance.Despawner(m_h_model);
							this.HorseChange(roleId, 0, 0);
							return;
						}
						// The horse is attached only when the current map's canMount is non-zero
						// and, for a remote role, the role is still in roles. Every other case
						// returns the spawned model through Despawner.
						if (!kickdown)
						{
							if (MiracleGameManager.Instance.MapInfo.canMount != 0)
							{
								if (roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
								{
									if (!Singleton<MiracleData>.Instance.roles.ContainsKey(roleId))
									{
										MiracleSpawnerHorse.Instance.Despawner(m_h_model);
										return;
									}
								}
								// Every SkinnedMeshRenderer under the spawned model is enabled
								// before it is attached.
								SkinnedMeshRenderer[] componentsInChildren = m_h_model.GetComponentsInChildren<SkinnedMeshRenderer>();
								for (int i = 0; i < componentsInChildren.Length; i++)
								{
									componentsInChildren[i].enabled = true;
								}
								// The horse becomes a child of the role model with unit scale and
								// identity local position and rotation, so it sits at the role's
								// origin.
								horseController.HorseModel = m_h_model;
								m_h_model.parent = player_model;
								m_h_model.localScale = new Vector3(1f, 1f, 1f);
								m_h_model.localPosition = Vector3.zero;
								m_h_model.localRotation = Quaternion.identity;
								// For the fallback model, _Color and _ReflectColor are set to
								// transparent black through a MaterialPropertyBlock on the first
								// SkinnedMeshRenderer found. This changes that renderer only, not
								// the shared material.
								if (changeColor)
								{
									SkinnedMeshRenderer componentInChildren = m_h_model.GetComponentInChildren<SkinnedMeshRenderer>();
									if (componentInChildren != null)
									{
										MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
										materialPropertyBlock.AddColor("_Color", new Color(0f, 0f, 0f, 0f));
										materialPropertyBlock.AddColor("_ReflectColor", new Color(0f, 0f, 0f, 0f));
										componentInChildren.SetPropertyBlock(materialPropertyBlock);
									}
								}
								// If the seat node is missing, the method returns with the horse
								// already parented and stored as HorseModel, but with no rider
								// seated.
								Transform seatNode = m_h_model.FindChild(hNode);
								if (null == seatNode)
								{
									Debug.LogError("can not found node:" + hNode);
									return;
								}
								// Anything already under the seat node is destroyed before the
								// rider is placed there.
								if (seatNode.childCount > 0)
								{
									Singleton<ToolHelper>.Instance.DestroyTransChilds(seatNode);
								}
								// PlayerModel is cached on the controller. On first use it is
								// found as the parent of the first Animator, inactive ones
								// included, tagged "PlayerAima". If none is tagged, the method
								// warns and returns without seating the rider.
								if (null == horseController.PlayerModel)
								{
									Transform playerRoot = null;
									Animator[] animators = player_model.GetComponentsInChildren<Animator>(true);
									for (int i = 0; i < animators.Length; i++)
									{
										if (animators[i].transform.CompareTag("PlayerAima"))
										{
											playerRoot = animators[i].transform.parent;
											break;
										}
									}
									if (null == playerRoot)
									{
										Debug.LogWarning("player is null:" + playerRoot);
										return;
									}
									horseController.PlayerModel = playerRoot;
								}
								// The rider is reparented under the seat at zero local position;
								// its local rotation and scale are left unchanged.
								horseController.PlayerModel.parent = seatNode;
								horseController.PlayerModel.localPosition = Vector3.zero;
								// The horse's Animator is looked up on a child whose name equals
								// the model name hModel.
								Animator horseAnimator = m_h_model.FindChild(hModel).GetComponent<Animator>();
								horseController.animator = horseAnimator;
								animatorcontroll.ResetWeaponPos(true);
								animatorcontroll.Mount = true;
								// The Mount flag is set here only for remote roles; for the local
								// hero, HorseMountRes sets OnLineHeroRole.Mount from the server
								// reply.
								if (roleId != Singleton<MiracleHero>.Instance.onLineRoleID && Singleton<MiracleData>.Instance.roles.ContainsKey(roleId))
								{
									Singleton<MiracleData>.Instance.roles[roleId].Mount = true;
								}
								if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleId))
								{
									MiracleHudInfo miraclehudinfo = Singleton<MiracleData>.Instance.rolesModel[roleId].gameObject.GetComponent<MiracleHudInfo>();
									if (null != miraclehudinfo)
									{
										miraclehudinfo.SetHasMountOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
										miraclehudinfo.SetFlyOffsetY(roleId, MiracleEnumType.TargetType.ROLE);
									}
								}
								// The loaded controller is assigned only when the horse Animator
								// has none, so a controller already on the prefab is kept.
								if (null != horseAnimator && null == horseAnimator.runtimeAnimatorController)
								{
									horseAnimator.runtimeAnimatorController = (obj as RuntimeAnimatorController);
								}
								return;
							}
						}
						// Reached when mounting is not allowed on the map or the dismount flag was
						// set; the spawned model goes back through Despawner.
						MiracleSpawnerHorse.Instance.Despawner(m_h_model);
					});
				});
			}
			return;
		}
		// Reached only when no horse controller was found for roleId. Only the local hero's skin
		// id is kept then.
		if (roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
		{
			Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseSkinId = horseSkinId;
		}
	}

	/// <summary>
	/// Rebuilds the hero's horse list with one entry per rank-1 HorseInfo. A server horse matches
	/// an entry when infoId / 1000 equals the config's types. Example: infoId 3005 / 1000 = 3
	/// matches the rank-1 horse whose types is 3. The first match wins. A config with no matching
	/// server horse gets a default entry built from the config. Server horses whose type has no
	/// rank-1 config are not added.
	/// </summary>
	private void HorseListNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseListNtf cmdHorseListNtf = ProtoBuf.Serializer.Deserialize<CmdHorseListNtf>(memoryStream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Clear();
			Dictionary<int, HorseInfo> infoDic = InfoMgr<HorseInfo>.Instance.InfoDic;
			List<HorseInfo> tempList = new List<HorseInfo>();
			Singleton<ToolHelper>.Instance.ForEach<int, HorseInfo>(infoDic, delegate(int id, HorseInfo horseInfo)
			{
				if (horseInfo.rank == 1)
				{
					tempList.Add(horseInfo);
				}
			});
			for (int i = 0; i < tempList.Count; i++)
			{
				bool matched = false;
				for (int j = 0; j < cmdHorseListNtf.horses.Count; j++)
				{
					if (tempList[i].types == cmdHorseListNtf.horses[j].infoId / 1000)
					{
						MiracleHeroHorse.HeroHorse heroHorse = new MiracleHeroHorse.HeroHorse();
						heroHorse.Data2HeroHorse(cmdHorseListNtf.horses[j]);
						Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Add(heroHorse);
						matched = true;
						break;
					}
				}
				if (!matched)
				{
					MiracleHeroHorse.HeroHorse defaultHorse = new MiracleHeroHorse.HeroHorse();
					defaultHorse.Data2HeroHorse(tempList[i]);
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Add(defaultHorse);
				}
			}
			// Skins are cleared and reloaded from this message, passing false where
			// HorseSkinAddNtf passes true.
			Singleton<MiracleHorseSkinMessage>.Instance.ClearHorseSkins();
			for (int k = 0; k < cmdHorseListNtf.horseSkins.Count; k++)
			{
				HorseSkinData horseSkinData = cmdHorseListNtf.horseSkins[k];
				if (horseSkinData != null)
				{
					Singleton<MiracleHorseSkinMessage>.Instance.SetHorseSkinLocalInfo(horseSkinData.id, horseSkinData.deadLine, false);
				}
			}
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.CollectDayTimes = cmdHorseListNtf.collectDayTimes;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.LastCollectDayTime = cmdHorseListNtf.lastCollectDayTime;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId = cmdHorseListNtf.currHorseId;
			// The list is built in InfoDic enumeration order and sorted only once it is complete.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Sort();
		}
	}

	/// <summary>
	/// Stores the daily collect counters, then shows text 5847 formatted with the new count and
	/// MaxCollectTimes.
	/// </summary>
	private void CollectDayTimesNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseCollectDayTimesNtf cmdHorseCollectDayTimesNtf = ProtoBuf.Serializer.Deserialize<CmdHorseCollectDayTimesNtf>(memoryStream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.CollectDayTimes = cmdHorseCollectDayTimesNtf.collectDayTimes;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.LastCollectDayTime = cmdHorseCollectDayTimesNtf.lastCollectDayTime;
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5847, new object[]
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.CollectDayTimes,
				MiracleGameManager.Instance.MaxCollectTimes
			}), true, false);
		}
	}

	/// <summary>
	/// Publishes MiracleRefreshHorseEquip with code 2; EquipStepUpResNtf publishes the same event
	/// with code 1.
	/// </summary>
	private void EquipPosActiveResNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseEquipPosActiveRes cmdHorseEquipPosActiveRes = ProtoBuf.Serializer.Deserialize<CmdHorseEquipPosActiveRes>(memoryStream);
			MiracleEventCenter.Instance.Publish<MiracleRefreshHorseEquip>(null, new MiracleRefreshHorseEquip(cmdHorseEquipPosActiveRes.horseId, 2));
		}
	}

	/// <summary>
	/// Same event as EquipPosActiveResNtf but with code 1, so subscribers can tell a step-up from a
	/// slot activation.
	/// </summary>
	private void EquipStepUpResNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseEquipStepUpRes cmdHorseEquipStepUpRes = ProtoBuf.Serializer.Deserialize<CmdHorseEquipStepUpRes>(memoryStream);
			MiracleEventCenter.Instance.Publish<MiracleRefreshHorseEquip>(null, new MiracleRefreshHorseEquip(cmdHorseEquipStepUpRes.horseId, 1));
		}
	}

	/// <summary>
	/// Each non-null skin is stored with the true flag. AddHorseSkinOver runs once after the whole
	/// batch, even when the batch is empty.
	/// </summary>
	private void HorseSkinAddNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseSkinAddNtf cmdHorseSkinAddNtf = ProtoBuf.Serializer.Deserialize<CmdHorseSkinAddNtf>(memoryStream);
			for (int i = 0; i < cmdHorseSkinAddNtf.skins.Count; i++)
			{
				HorseSkinData horseSkinData = cmdHorseSkinAddNtf.skins[i];
				if (horseSkinData != null)
				{
					Singleton<MiracleHorseSkinMessage>.Instance.SetHorseSkinLocalInfo(horseSkinData.id, horseSkinData.deadLine, true);
				}
			}
			Singleton<MiracleHorseSkinMessage>.Instance.AddHorseSkinOver();
		}
	}

	/// <summary>
	/// Removes each listed skin id, then calls RemoveHorseSkinOver once after the batch.
	/// </summary>
	private void HorseSkinRemoveNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseSkinRemoveNtf cmdHorseSkinRemoveNtf = ProtoBuf.Serializer.Deserialize<CmdHorseSkinRemoveNtf>(memoryStream);
			for (int i = 0; i < cmdHorseSkinRemoveNtf.skinId.Count; i++)
			{
				Singleton<MiracleHorseSkinMessage>.Instance.RemoveHorseSkinLocalInfo(cmdHorseSkinRemoveNtf.skinId[i]);
			}
			Singleton<MiracleHorseSkinMessage>.Instance.RemoveHorseSkinOver();
		}
	}

	/// <summary>
	/// Forwards the activated skin id to MiracleHorseSkinMessage.ActiveHorseSkin.
	/// </summary>
	private void HorseSkinActivateRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseSkinActivateRes cmdHorseSkinActivateRes = ProtoBuf.Serializer.Deserialize<CmdHorseSkinActivateRes>(memoryStream);
			Singleton<MiracleHorseSkinMessage>.Instance.ActiveHorseSkin(cmdHorseSkinActivateRes.skinId);
		}
	}

	/// <summary>
	/// Forwards the equipped skin id to MiracleHorseSkinMessage.EquipHorseSkin.
	/// </summary>
	private void HorseSkinEquipRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseSkinEquipRes cmdHorseSkinEquipRes = ProtoBuf.Serializer.Deserialize<CmdHorseSkinEquipRes>(memoryStream);
			Singleton<MiracleHorseSkinMessage>.Instance.EquipHorseSkin(cmdHorseSkinEquipRes.skinId);
		}
	}

	/// <summary>
	/// Updates the entry whose id matches the message. The old level is read before Data2HeroHorse
	/// overwrites it, so MiracleCurrentHorseLevelUp is published only when the level changed. An
	/// unknown id updates nothing, but the list is still sorted.
	/// </summary>
	private void HorseUpdateNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseUpdateNtf cmdHorseUpdateNtf = ProtoBuf.Serializer.Deserialize<CmdHorseUpdateNtf>(memoryStream);
			List<MiracleHeroHorse.HeroHorse> horseList = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList;
			for (int i = 0; i < horseList.Count; i++)
			{
				if (cmdHorseUpdateNtf.horse.id == horseList[i].id)
				{
					uint level = horseList[i].level;
					horseList[i].Data2HeroHorse(cmdHorseUpdateNtf.horse);
					if (level != cmdHorseUpdateNtf.horse.level)
					{
						MiracleEventCenter.Instance.Publish<MiracleCurrentHorseLevelUp>(null, new MiracleCurrentHorseLevelUp());
					}
					break;
				}
			}
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Sort();
		}
	}

	/// <summary>
	/// Any entry of the same type (infoId / 1000) is removed first, including the default config
	/// entry HorseListNtf may have added. Example: a new horse 3002 replaces the 3001 entry. The
	/// new horse is then added and tip 1075 is shown with its hex colour and localized name.
	/// </summary>
	private void AddHorseNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseAddHorseNtf ntf = ProtoBuf.Serializer.Deserialize<CmdHorseAddHorseNtf>(memoryStream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.RemoveAll(delegate(MiracleHeroHorse.HeroHorse temp)
			{
				return temp.infoId / 1000 == ntf.horse.infoId / 1000;
			});
			MiracleHeroHorse.HeroHorse heroHorse = new MiracleHeroHorse.HeroHorse();
			heroHorse.Data2HeroHorse(ntf.horse);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Add(heroHorse);
			HorseInfo info = InfoMgr<HorseInfo>.Instance.GetInfo(heroHorse.infoId);
			string hexColor = Singleton<ToolHelper>.Instance.GetHexColor(heroHorse.color);
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1075, new object[]
			{
				hexColor,
				Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID, new object[0])
			}), true, false);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Sort();
		}
	}

	/// <summary>
	/// Stores the server-confirmed current horse id, publishes MiracleUpdateCurrentHorseAttr and
	/// re-sorts the list.
	/// </summary>
	private void SetCurrHorseRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseSetCurrHorseRes cmdHorseSetCurrHorseRes = ProtoBuf.Serializer.Deserialize<CmdHorseSetCurrHorseRes>(memoryStream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId = cmdHorseSetCurrHorseRes.id;
			MiracleEventCenter.Instance.Publish<MiracleUpdateCurrentHorseAttr>(null, new MiracleUpdateCurrentHorseAttr());
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Sort();
		}
	}

	/// <summary>
	/// Updates exp and level on the entry with the matching id and recalculates its score. Unlike
	/// HorseUpdateNtf, it neither sorts the list nor publishes an event.
	/// </summary>
	private void HorseLevelExpNtf(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseLevelExpNtf cmdHorseLevelExpNtf = ProtoBuf.Serializer.Deserialize<CmdHorseLevelExpNtf>(memoryStream);
			List<MiracleHeroHorse.HeroHorse> horseList = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList;
			for (int i = 0; i < horseList.Count; i++)
			{
				if (cmdHorseLevelExpNtf.id == horseList[i].id)
				{
					horseList[i].exp = cmdHorseLevelExpNtf.exp;
					horseList[i].level = cmdHorseLevelExpNtf.level;
					horseList[i].CalScore();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Applies the server's mount state to the local hero, then refreshes the map's mount button
	/// and the main player's HUD mount and fly offsets for onLineRoleID. Each step is skipped when
	/// its target is null.
	/// </summary>
	private void HorseMountRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseMountRes cmdHorseMountRes = ProtoBuf.Serializer.Deserialize<CmdHorseMountRes>(memoryStream);
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount = cmdHorseMountRes.mount;
			}
			if (null != MiracleGameManager.Instance.GameUI)
			{
				MiracleGameManager.Instance.GameUI.m_UIMap.UpdateMountBtnState();
			}
			MiracleHudInfo mainPlayerHudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;
			if (mainPlayerHudInfo != null)
			{
				mainPlayerHudInfo.SetHasMountOffsetY(Singleton<MiracleHero>.Instance.onLineRoleID, MiracleEnumType.TargetType.ROLE);
				mainPlayerHudInfo.SetFlyOffsetY(Singleton<MiracleHero>.Instance.onLineRoleID, MiracleEnumType.TargetType.ROLE);
			}
		}
	}

	/// <summary>
	/// Publishes MiracleUpdateCurrentHorseRefine for the refined horse id.
	/// </summary>
	private void HorseRefineRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseRefineRes cmdHorseRefineRes = ProtoBuf.Serializer.Deserialize<CmdHorseRefineRes>(memoryStream);
			MiracleEventCenter.Instance.Publish<MiracleUpdateCurrentHorseRefine>(null, new MiracleUpdateCurrentHorseRefine(cmdHorseRefineRes.id));
		}
	}

	/// <summary>
	/// Publishes MiracleUpdateCurrentHorseAdvance for the advanced horse id.
	/// </summary>
	private void HorseAdvanceRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseAdvanceRes cmdHorseAdvanceRes = ProtoBuf.Serializer.Deserialize<CmdHorseAdvanceRes>(memoryStream);
			MiracleEventCenter.Instance.Publish<MiracleUpdateCurrentHorseAdvance>(null, new MiracleUpdateCurrentHorseAdvance(cmdHorseAdvanceRes.id));
		}
	}

	/// <summary>
	/// Publishes the same refine event as HorseRefineRes, with the id from the stone level reply.
	/// </summary>
	private void StoneLvlRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseStoneLvlRes cmdHorseStoneLvlRes = ProtoBuf.Serializer.Deserialize<CmdHorseStoneLvlRes>(memoryStream);
			MiracleEventCenter.Instance.Publish<MiracleUpdateCurrentHorseRefine>(null, new MiracleUpdateCurrentHorseRefine(cmdHorseStoneLvlRes.id));
		}
	}

	/// <summary>
	/// Opens the item info panel and, in its ready callback, shows the looked-up horse's details
	/// using res captured from the message.
	/// </summary>
	private void HorseShowRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseLookupRes res = ProtoBuf.Serializer.Deserialize<CmdHorseLookupRes>(memoryStream);
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				m_BoxInfo.SetCloseBGActive(true);
				m_BoxInfo.m_mountBox.ShowChatHorseDetail(res.horse.infoId, res.horse, Vector3.zero);
			});
		}
	}

	/// <summary>
	/// Matches by infoId rather than by id and updates only the first matching entry. It re-sorts
	/// with ToolHelper.SortHeroHorseList rather than List.Sort, then publishes
	/// MiracleUpdateCurrentHorseAttr.
	/// </summary>
	private void ActivationRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdHorseActivationRes cmdHorseActivationRes = ProtoBuf.Serializer.Deserialize<CmdHorseActivationRes>(memoryStream);
			List<MiracleHeroHorse.HeroHorse> horseList = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList;
			for (int i = 0; i < horseList.Count; i++)
			{
				if (cmdHorseActivationRes.horse.infoId == horseList[i].infoId)
				{
					horseList[i].Data2HeroHorse(cmdHorseActivationRes.horse);
					break;
				}
			}
			Singleton<ToolHelper>.Instance.SortHeroHorseList(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList);
			MiracleEventCenter.Instance.Publish<MiracleUpdateCurrentHorseAttr>(null, new MiracleUpdateCurrentHorseAttr());
		}
	}

	/// <summary>
	/// Builds a fresh KDInfo from the reply and stores it with the rank and channel lists, then
	/// opens the KD panel and refreshes all its sections. SelfChannelLists keeps its existing list
	/// instance and is refilled; the rank and world lists are replaced by the message's own lists.
	/// </summary>
	private void KdBossInfoRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdKDBossInfoRes cmdKDBossInfoRes = ProtoBuf.Serializer.Deserialize<CmdKDBossInfoRes>(memoryStream);
			KDInfo kdinfo = new KDInfo();
			kdinfo.Data2MiracleMessage(cmdKDBossInfoRes.myRank, cmdKDBossInfoRes.myScore, cmdKDBossInfoRes.myGuildRank, cmdKDBossInfoRes.myGuildScore, cmdKDBossInfoRes.myGuildAttendNum, cmdKDBossInfoRes.bossCreateTime, cmdKDBossInfoRes.attackBossCdEnd, cmdKDBossInfoRes.attackRoleCdEnd);
			Singleton<MiracleKDContool>.Instance.CurKDInfo = kdinfo;
			Singleton<MiracleKDContool>.Instance.RankRoleLists = cmdKDBossInfoRes.rankRoles;
			Singleton<MiracleKDContool>.Instance.SelfChannelLists.Clear();
			Singleton<MiracleKDContool>.Instance.SelfChannelLists.AddRange(cmdKDBossInfoRes.selfChannel);
			Singleton<MiracleKDContool>.Instance.WorldChannelLists = cmdKDBossInfoRes.worldChannel;
			MiracleUIManager.Instance.ShowPanel<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum, Vector3.zero, delegate(MiracleKDPanel kdpanel)
			{
				kdpanel.Show(true);
				kdpanel.ShowTimeInfo();
				kdpanel.ShowPersonalRankInfo(null);
				kdpanel.ShowWorldChanel();
				kdpanel.ShowSelfChanel();
			});
		}
	}

	/// <summary>
	/// The world channel list is stored on every reply; the panel redraws it only when it exists
	/// and is active.
	/// </summary>
	private void KDBossWorldAttackInfoRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdKDBossWorldAttackInfoRes cmdKDBossWorldAttackInfoRes = ProtoBuf.Serializer.Deserialize<CmdKDBossWorldAttackInfoRes>(memoryStream);
			Singleton<MiracleKDContool>.Instance.WorldChannelLists = cmdKDBossWorldAttackInfoRes.infos;
			MiracleKDPanel uiroot = MiracleUIManager.Instance.GetUIRoot<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum);
			if (null != uiroot && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKunDum))
			{
				uiroot.ShowWorldChanel();
			}
		}
	}

	/// <summary>
	/// Writes myRank into CurKDInfo, which KdBossInfoRes creates, so this reply relies on that one
	/// having arrived first. Type 1 carries the personal ranking and any other value the guild
	/// ranking. Those lists and guild figures are stored only while the KD panel is open and
	/// active.
	/// </summary>
	private void KDBossRankInfoRes(Net.NetMsg msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg.data))
		{
			CmdKDBossRankInfoRes cmdKDBossRankInfoRes = ProtoBuf.Serializer.Deserialize<CmdKDBossRankInfoRes>(memoryStream);
			Singleton<MiracleKDContool>.Instance.CurKDInfo.myRank = cmdKDBossRankInfoRes.myrank;
			MiracleKDPanel kdpanel = MiracleUIManager.Instance.GetUIRoot<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum);
			if (null != kdpanel && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKunDum))
			{
				kdpanel.ShowTimeInfo();
				if (cmdKDBossRankInfoRes.type == 1u)
				{
					Singleton<MiracleKDContool>.Instance.RankRoleLists = cmdKDBossRankInfoRes.rankRoles;
					kdpanel.ShowPersonalRankInfo(delegate
					{
						kdpanel.CreateAction_per();
					});
				}
				else
				{
					Singleton<MiracleKDContool>.Instance.RankGuildLists = cmdKDBossRankInfoRes.rankGuilds;
					Singleton<MiracleKDContool>.Instance.CurKDInfo.myGuideAttendNum = cmdKDBossRankInfoRes.attendNum;
					Singleton<MiracleKDContool>.Instance.CurKDInfo.myGuideScore = cmdKDBossRankInfoRes.guildScore;
					Singleton<MiracleKDContool>.Instance.CurKDInfo.myGuideRank = cmdKDBossRankInfoRes.guildRank;
					kdpanel.ShowAllianceRankInfo(delegate
					{
						kdpanel.CreateAction_alliance();
					});
				}
			}
		}
	}
}
