/*
 * Builds and refreshes the scene objects for the local hero, other players, ground drops and NPCs
 * from server and table data, and records most of them in MiracleData dictionaries keyed by id.
 * The creators first reuse or spawn a root object and set up its components. They then load models
 * and animator controllers asynchronously through MiracleResourceManager and the spawner
 * callbacks, so the work finishes after the public method has returned. Most of those callbacks
 * check that the root is still active and still registered before they finish, and despawn the
 * fresh model otherwise. The MapRole overload of CreateNetPlayer fills a MiracleNetRole and stores
 * it in MiracleData.roles before the MiracleNetRole overload runs, because the load callback looks
 * the role up there.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public partial class MiracleGameManager : MonoBehaviour
{
    // The occupation model under m_player that CreatePlayer built.
    private GameObject playerModel;

    /// <summary>
    /// Puts the online hero in the world as m_player: the player object (tag and layer "Player")
    /// with the components the MainPlayer getters read, at the hero's position, and under it the
    /// occupation's model dressed in the hero's body items. Once the model stands, a mounted hero
    /// gets his horse back through horseChange (role id, horse model id, skin id) and callBack
    /// runs. An existing model is kept unless rebuild is set (a new occupation), which loads it again.
    /// </summary>
    public void CreatePlayer(bool rebuild, System.Action callBack, System.Action<ulong, int, int> horseChange)
    {
        // The hero is read once here, and the nested load callbacks below capture this same
        // object, so they use it rather than a later lookup.
        MiracleHeroRole hero = Singleton<MiracleHero>.Instance.OnLineHeroRole;
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(hero.occupation);
        // The player object is built only on the first call; later calls reuse m_player and only
        // go through the component setup again.
        if (m_player == null)
        {
            GameObject go = new GameObject("Player");
            go.tag = "Player";
            go.layer = LayerMask.NameToLayer("Player");
            go.transform.parent = parent;
            m_player = go.transform;
        }
        GameObject player = m_player.gameObject;
        // This component setup runs before the early return below, so a reused player object still
        // gets its sync and buff ids set to the current roleID.
        Singleton<ToolHelper>.Instance.GetComponentNeed<NavMeshAgent>(player);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(player).id = hero.roleID;
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerMoveController>(player);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerJoystickController>(player);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMainCharacterSkillController>(player);
        // The hang controller runs only while it hangs or walks to a target (StartHang and GoToTarget enable it).
        if (player.GetComponent<MiraclePlayerHangController>() == null)
        {
            // The hang controller is added disabled only when it is missing, so an existing
            // instance keeps whatever enabled state it already has.
            player.AddComponent<MiraclePlayerHangController>().enabled = false;
        }
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerDectSecurityArea>(player);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerParticleController>(player);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerPetController>(player);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerHorseController>(player);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBuffController>(player).ID = hero.roleID;
        AddPlayerHUD(hero, Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(player));
        MiracleCharacterCustomization customize = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(player);
        // The position is set before the object is activated, so the object becomes active already
        // at the hero's position.
        m_player.position = hero.postion;
        player.SetActive(true);

        // With a model present and no rebuild, callBack runs synchronously and horseChange is not
        // called on this path.
        if (!rebuild && playerModel != null)
        {
            if (callBack != null)
            {
                callBack();
            }
            return;
        }
        // Unity's Destroy takes effect at the end of the frame; the old model is dropped before
        // the new one is requested, so the two never both stay under m_player.
        if (playerModel != null)
        {
            UnityEngine.Object.Destroy(playerModel);
        }
        // Everything from here on runs in the load callback, so CreatePlayer returns before the
        // model exists, and callers must wait for callBack.
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            playerModel = UnityEngine.Object.Instantiate(asset) as GameObject;
            playerModel.transform.parent = m_player;
            playerModel.transform.localPosition = Vector3.zero;
            playerModel.transform.localRotation = Quaternion.identity;
            // The animator comes from the new model's children and is handed to the customization
            // component before CreateCharacter runs.
            Animator animator = playerModel.GetComponentInChildren<Animator>();
            customize.animator = animator;
            // The body items are taken from the dictionary entry for the current occupation; the
            // indexer throws KeyNotFoundException when that occupation has no entry.
            customize.CreateCharacter(hero.BackPack.OccBodyItemDic[hero.occupation], info, hero.isHeroSafe, delegate()
            {
                // The steps run in a fixed order: the model is instantiated, then dressed, then
                // the controller is loaded, the animation state is set up, the horse is restored,
                // and finally callBack runs.
                MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object controller)
                {
                    animator.runtimeAnimatorController = (RuntimeAnimatorController)controller;
                    MiraclePlayerAnimatorController animController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(player);
                    // These calls come after the controller is assigned, so they work on an
                    // animator that already holds the new controller.
                    animController.InitAnimId();
                    animController.ResetAnimState();
                    animController.Safe = hero.isHeroSafe;
                    // The horse is restored only when the hero is mounted and a horseChange
                    // handler is given; CurrInfoId is cast to int for the handler.
                    if (horseChange != null && hero.Mount)
                    {
                        horseChange(hero.roleID, (int)hero.CurrInfoId, hero.CurrHorseSkinId);
                    }
                    if (callBack != null)
                    {
                        callBack();
                    }
                });
            }, true);
        });
    }

    /// <summary>
    /// True when the equipment is one the hero's occupation starts with (OccupationInfo
    /// createEquipId), which the base model already shows.
    /// </summary>
    public bool GetDefaultType(EquipBaseInfo equip)
    {
        // IndexOf returns -1 when equip.id is absent from the equipment manager's manEquip array,
        // so any index of 0 or more means it was found; equip must not be null.
        return System.Array.IndexOf(Singleton<MiracleEquipmentManager>.Instance.manEquip, equip.id) >= 0;
    }

    /// <summary>
    /// Spawns another player from a MiracleNetRole. Any old root under the same id is despawned and
    /// unregistered first. A new root is then registered, its sync, buff and pet state is reset,
    /// and either the occupation model is loaded asynchronously or NetRoleToTransformer takes over
    /// when a transform skin is set. The load callback reads MiracleData.roles, so the role must be
    /// stored there before this call.
    /// </summary>
    public void CreateNetPlayer(MiracleNetRole role)
    {
        //不销毁原来的模型会导致性能问题
        if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(role.roleID))
        {
            // The old root is despawned, and its id is removed from both rolesModel and
            // rolesRenderIsActive before the Add calls below; a key left behind would make those
            // Add calls throw ArgumentException.
            Transform playerTemp = Singleton<MiracleData>.Instance.rolesModel[role.roleID];
            MiracleSpawnerNetPlayerGameObj.Instance.Despawner(playerTemp);
            Singleton<MiracleData>.Instance.rolesModel.Remove(role.roleID);
            Singleton<MiracleData>.Instance.rolesRenderIsActive.Remove(role.roleID);
            DestroyNetRole(role.roleID);
        }

        //预加载其他职业技能特效
        if (Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic.ContainsKey(role.occupation))
        {
            // The occupation may be mapped to a null dictionary, which this guard skips.
            if (Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic[role.occupation] != null)
            {
                // Every SkillInfo in every list for this occupation is preloaded one by one.
                foreach (List<SkillInfo> value in Singleton<MiracleSkillLogic>.Instance.PrefessionToSkillInfoDic[role.occupation].Values)
                {
                    for (int index = 0; index < value.Count; index++)
                    {
                        Singleton<ToolHelper>.Instance.PreloadSkillEffect(value[index]);
                    }
                }
            }
        }


        // When the spawner returns null, nothing is registered and the method ends without
        // creating the player.
        Transform netPlayerTrans = MiracleSpawnerNetPlayerGameObj.Instance.SpawNetPlayerGameObj(role);
        if (netPlayerTrans != null)
        {
            FS_ShadowSimple shadow = Singleton<ToolHelper>.Instance.AddComponent<FS_ShadowSimple>(netPlayerTrans.gameObject);
            if (shadow != null)
            {
                shadow.shadowHoverHeight = 0.01f;
                shadow.shadowMaterial = MiracleGameManager.Instance.shadowMat;
                shadow.girth = 0.1f;
            }
            // Add throws on a duplicate id; the removal above covers an earlier entry for this
            // role.
            Singleton<MiracleData>.Instance.rolesModel.Add(role.roleID, netPlayerTrans);
            Singleton<MiracleData>.Instance.rolesRenderIsActive.Add(role.roleID, true);
            MiracleNetPlayerSyncPosition netPlayerPos = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(netPlayerTrans.gameObject);
            netPlayerPos.id = role.roleID;
            netPlayerPos.enabled = true;

            // The root is renamed to the role id in decimal; for example, role 10023 gives
            // "10023".
            netPlayerTrans.name = role.roleID.ToString();

            MiracleBuffController buffController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBuffController>(netPlayerTrans.gameObject);
            // ClearAll empties whatever the buff component held before the new role id is
            // assigned.
            buffController.ClearAll();
            buffController.ID = role.roleID;

            MiraclePlayerPetController petController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerPetController>(netPlayerTrans.gameObject);
            if (petController != null)
            {
                // SetPetId is called even with 0, while the pet HUD is built only for a nonzero
                // pet id.
                petController.SetPetId(role.currPetInfoId);
                if (role.currPetInfoId != 0)
                {
                    // The HUD sits on petController.pet, which is read here right after SetPetId.
                    MiracleHudInfo hud = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(petController.pet.gameObject);

                    string petName = role.currPetName;
                    // When the server sends no pet name, the name is looked up from PetInfo
                    // through the language text; if that lookup fails, the name stays empty.
                    if (string.IsNullOrEmpty(petName))
                    {
                        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)role.currPetInfoId);
                        if (petInfo != null)
                        {
                            petName = Singleton<MiracleLanguageManager>.Instance.GetText(petInfo.nameId);
                        }
                    }

                    string color = MiracleUIManager.Instance.GetNetPetBg(role.currPetColor.ToString());
                    // The NGUI colour prefix chosen from the pet colour goes in front, and "[-]"
                    // ends the colour; for example, with a name of "Lucky", the result is the
                    // prefix followed by "Lucky[-]".
                    petName = color + petName + "[-]";
                    hud.SetHudText(role.roleID, new string[] { petName }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.Pet);
                    hud.SetBaseOffsetY(role.roleID, MiracleEnumType.TargetType.Pet);
                }
                else
                {
                    // With no pet, any pet HUD kept for this role is returned to HUDRoot and its
                    // petHud entry is removed.
                    if (Singleton<MiracleData>.Instance.petHud.ContainsKey(role.roleID))
                    {
                        HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.petHud[role.roleID], MiracleEnumType.TargetType.Pet);
                        Singleton<MiracleData>.Instance.petHud.Remove(role.roleID);
                    }
                }
            }

            // A transform skin id of 0 means the normal occupation model is loaded; any other
            // value goes to NetRoleToTransformer in the else branch.
            if (role.curTransformSkinId == 0)
            {
                //防止加载慢，删掉之前创建的 闪现
                DestroyNetRole(role.roleID);
                // The spawn is asynchronous, so the callback checks the root again before using
                // the model it receives; on each failed check it despawns the model.
                MiracleSpawnerNetPlayer.Instance.SpawNetPlayer(role.occupation, netPlayerTrans, delegate(Transform trans)
                {
                    if (netPlayerTrans != null)
                    {
                        // A root that was deactivated while the model was loading no longer wants
                        // the model, so the model is returned to the spawner.
                        if (!netPlayerTrans.gameObject.activeInHierarchy)
                        {
                            MiracleSpawnerNetPlayer.Instance.Despawner(trans);
                            return;
                        }
                        MiracleNetPlayerSyncPosition netPlayerSyncPosition = netPlayerTrans.GetComponent<MiracleNetPlayerSyncPosition>();
                        if (netPlayerSyncPosition == null)
                        {
                            MiracleSpawnerNetPlayer.Instance.Despawner(trans);
                            return;
                        }

                        // The role is found through the id currently on the root's sync component
                        // rather than the captured role, and a missing or null entry ends the
                        // load.
                        if (!Singleton<MiracleData>.Instance.roles.ContainsKey(netPlayerSyncPosition.id))
                        {
                            MiracleSpawnerNetPlayer.Instance.Despawner(trans);
                            return;
                        }
                        MiracleNetRole tempRole = Singleton<MiracleData>.Instance.roles[netPlayerSyncPosition.id];

                        if (tempRole == null)
                        {
                            MiracleSpawnerNetPlayer.Instance.Despawner(trans);
                            return;
                        }

                        // The HUD is added unless the map sets both showNameType and showBloodType
                        // to 1; for example, values of (1, 0) still add it, while (1, 1) add
                        // nothing.
                        if (mapInfo.showNameType != 1 || mapInfo.showBloodType != 1)
                        {
                            MiracleHudInfo hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(netPlayerTrans.gameObject);

                            AddPlayerHUD(role, hudInfo);
                        }

                        // The animator is read from the root's children inside the spawn callback,
                        // and the nested closures capture it.
                        Animator animator = netPlayerTrans.GetComponentInChildren<Animator>();

                        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);

                        MiracleCharacterCustomization customization = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(netPlayerTrans.gameObject);

                        // CreateNetCharacter gets the body equips, wing data, occupation info and
                        // fashion id, plus a flag that is true when the role is safe or mounted.
                        customization.CreateNetCharacter(role, delegate(){
                            Transform tempTrans = trans;
                            Animator tempAnimator = animator;
                            string path = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
                            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(path);
                            MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(Object asset)
                            {
                                // The controller load is a second asynchronous step, so activeness
                                // is checked again before anything is applied.
                                if (!netPlayerTrans.gameObject.activeInHierarchy)
                                {
                                    return;
                                }
                                tempAnimator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                                MiraclePlayerAnimatorController animController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(netPlayerTrans.gameObject);
                                if (animController != null)
                                {
                                    animController.InitAnimId();
                                    animController.ResetAnimState();

                                    MiraclePlayerDectSecurityArea area = netPlayerTrans.GetComponent<MiraclePlayerDectSecurityArea>();
                                    if(area != null)
                                    {
                                        // The safe state is measured again from the root's area
                                        // component and written back into the stored role before
                                        // it is used.
                                        tempRole.isHeroSafe = area.IsSafe();     
                                    }
                                    // Safe is flipped and then set, so the setter sees two changes
                                    // that end at tempRole.isHeroSafe; for example, true goes to
                                    // false and then back to true even when the value is
                                    // unchanged.
                                    animController.Safe = !animController.Safe;
                                    animController.Safe = tempRole.isHeroSafe;

                                    animController.SetHeadColorNew(GetHeroBloodColor(role));
                                }

                                // The swim flag comes from the local hero's current map: iscanswim
                                // equal to 1 enables it, and any other value disables it.
                                BigMapInfo mapBData = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                                Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(netPlayerTrans.gameObject).Swim = mapBData.iscanswim == 1;

                                if (tempTrans != null)
                                {
                                    // The model is reset to the root's origin with no rotation
                                    // once its controller is in place.
                                    tempTrans.localPosition = Vector3.zero;
                                    tempTrans.localRotation = Quaternion.identity;
                                }
                            });
                        }, 
                        role.mapRoleBodyEquips, role.mapWingData, info, role.equipedFashionId, role.isHeroSafe || role.Mount, true);
                    }
                    else
                    {
                        // When the root itself is gone, the model that was spawned for it is
                        // despawned.
                        MiracleSpawnerNetPlayer.Instance.Despawner(trans);
                    }
                });
            }
            else    //转身
            {
                this.NetRoleToTransformer(role.roleID, role.curTransformSkinId);
            }
        }
    }

    /// <summary>
    /// Another player entering the map: the map's role data is kept in MiracleData.roles under its
    /// id (a player entering again replaces the old entry), the player is spawned by the overload
    /// above, and a player who rides a horse gets it through horseChange (role id, horse info id,
    /// horse skin id).
    /// </summary>
    public void CreateNetPlayer(MapRole mapRole, System.Action<ulong, int, int> horseChange)
    {
        // A new MiracleNetRole is built for each call from the map data, and the byte fields are
        // converted to strings through ToolHelper.
        MiracleNetRole role = new MiracleNetRole();
        role.roleID = mapRole.roleId;
        role.name = Singleton<ToolHelper>.Instance.ConvertByteToString(mapRole.name);
        // The server x and y are mapped to the client ground plane with y set to 0, and then
        // snapped through NavMeshHitPosition.
        Vector2 vect = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(mapRole.posX, mapRole.posY));
        role.postion = Singleton<ToolHelper>.Instance.NavMeshHitPosition(new Vector3(vect.x, 0.0f, vect.y));
        role.level = mapRole.level;
        role.occupation = (int)mapRole.occupation;
        // The hp and shield values are cast to int.
        role.MaxHp = (int)mapRole.maxHp;
        role.CurHp = (int)mapRole.hp;
        role.MaxShield = (int)mapRole.maxShield;
        role.CurShield = (int)mapRole.curShield;
        role.camp = mapRole.camp;
        role.nameColor = mapRole.namecolor;
        role.pkType = mapRole.pktype;
        role.moveSpeedPer = mapRole.moveSpeedPer;
        role.moveSpeedAdd = mapRole.moveSpeedAdd;
        role.currPetInfoId = mapRole.currPetId;
        role.currPetColor = mapRole.currPetColor;
        role.currPetName = Singleton<ToolHelper>.Instance.ConvertByteToString(mapRole.currPetName);
        role.guildId = mapRole.guildUid;
        role.guildName = Singleton<ToolHelper>.Instance.ConvertByteToString(mapRole.guildName);
        role.guildJob = mapRole.guildJob;
        role.titleId = (int)mapRole.title;
        role.progress = mapRole.progress;
        role.honor = mapRole.honor;
        role.vip = mapRole.vip;
        role.teamId = mapRole.teamId;
        role.bossBelongFlag = mapRole.bossBelongFlag;
        role.currHeadIconId = mapRole.headIcon;
        role.curTransformSkinId = mapRole.currTransformSkinId;
        role.equipedFashionId = (int)mapRole.fashionid;
        role.mapRoleBodyEquips = mapRole.body;
        role.mapWingData = mapRole.wing;
        // The indexer replaces an existing entry for the same id, where Add would throw.
        Singleton<MiracleData>.Instance.roles[role.roleID] = role;

        // The role is stored before this call because the spawn callback in the overload looks it
        // up in MiracleData.roles.
        CreateNetPlayer(role);

        // A horse is applied only for a nonzero horse info id and a non-null handler.
        if (mapRole.currHorseInfoId != 0 && null != horseChange)
        {
            horseChange(role.roleID, mapRole.currHorseInfoId, mapRole.currHorseSkinId);
        }
    }

    #region 地图掉落物
    /// <summary>
    /// Places a ground drop from MapItem. The server position is converted, the root under item.id
    /// is reused or a new one is spawned, the model is chosen from a count range when
    /// itemIdToModels has an entry, and the model is loaded onto the root. The item's sound plays
    /// only when newCreate is set.
    /// </summary>
    public void CreateItem(MapItem item, bool newCreate)
    {
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.confId);
        if (info == null)
        {
            // An unknown confId is logged with the item id, confId and count, and the drop is
            // skipped.
            DebugUtil.LogError(item.id + "  " + item.confId + "  " + item.num);
            return;
        }
        Vector2 temp = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(item.posX, item.posY));
        Vector3 tempPos = new Vector3(temp.x, 0, temp.y);
        tempPos = Singleton<ToolHelper>.Instance.NavMeshHitPosition(tempPos);
        if (info.type == 1)//装备类
        {
            // posY is read once from constant 239, scaled by 0.0001, and kept in the field; for
            // example, "5000" gives 0.5. float.Parse throws on text it cannot read.
            if (posY == 0)
            {
                posY = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(239).constdata) * 0.0001f;
            }
            EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(info.itemId);
            // For equipment positions 11, 1, 2, 3 and 7, the height is replaced by posY instead of
            // the NavMesh height.
            if (equip.position == 11 || equip.position == 1 || equip.position == 2 || equip.position == 3 || equip.position == 7)
            {
                tempPos = new Vector3(tempPos.x, posY, tempPos.z);
            }
        }
        Transform itemTrans = null;
        string modelName = null;
        // The config id is recorded under item.id on both the reuse path and the new path.
        Singleton<MiracleData>.Instance.itemsConId[item.id] = (int)item.confId;
        // An existing root is only moved; modelName stays null, so no model is loaded again.
        if (Singleton<MiracleData>.Instance.itemsModel.ContainsKey(item.id))
        {
            itemTrans = Singleton<MiracleData>.Instance.itemsModel[item.id];
            itemTrans.position = tempPos;
        }
        else
        {
            if (!string.IsNullOrEmpty(info.model))
            {
                if (itemIdToModels.ContainsKey((int)item.confId))
                {
                    List<KeyValuePair<KeyValuePair<int, int>, string>> list = itemIdToModels[(int)item.confId];
                    for (int i = 0; i < list.Count; i++)
                    {
                        // The ranges exclude the lower bound and include the upper one; with
                        // entries (0, 10) and (10, 100), a count of 10 picks the first, 11 picks
                        // the second, and 0 picks none, which is then logged and returned.
                        if ((long)item.num > list[i].Key.Key && (long)item.num <= list[i].Key.Value)
                        {
                            itemTrans = MiracleSpawnerItemGameObj.Instance.SpawItemGameObj(tempPos);
                            modelName = list[i].Value;
                            break;
                        }
                    }
                }
                else
                {
                    // Without a range table, the item's own model column is used.
                    itemTrans = MiracleSpawnerItemGameObj.Instance.SpawItemGameObj(tempPos);
                    modelName = info.model;
                }
            }
            // This also catches an empty model column, since no root was spawned in that case.
            if (null == itemTrans)
            {
                DebugUtil.LogError("模型未找到:" + info.itemId + "  ---  " + info.model);
                return;
            }
            itemTrans.name = item.id.ToString();
            Singleton<MiracleData>.Instance.itemsModel.Add(item.id, itemTrans);
        }
        itemTrans.position = tempPos;
        // The drop is rotated about z by modelrotation degrees, and any earlier rotation is
        // replaced.
        itemTrans.rotation = Quaternion.Euler(new Vector3(0, 0, info.modelrotation));
        if (null != modelName)
        {
            // SpawnerItem loads the chosen model under the item root and passes it back through
            // the callback.
            MiracleSpawnerItem.Instance.SpawnerItem(modelName, itemTrans, delegate(Transform trans)
            {
                if (trans != null)
                {                
                    string nameColor = "";
                    switch (info.color)
                    {
                        case (int)MiracleEnumType.ItemColor.WHITE:
                        case (int)MiracleEnumType.ItemColor.GREEN:
                            nameColor = "";
                            break;
                        case (int)MiracleEnumType.ItemColor.GLOD:
                            nameColor = "[008000]";
                            break;
                        case (int)MiracleEnumType.ItemColor.BULE:
                            nameColor = "[0000ff]";
                            break;
                        case (int)MiracleEnumType.ItemColor.PURPLE:
                            nameColor = "[800080]";
                            break;
                    }
                }
            });
        }
        // The sound plays only for a drop that just appeared, not when an existing drop is placed
        // again.
        if (newCreate)
        {
            MiracleAudioManager.Instance.PlayAudio(info.audioId);
        }
    }
    /// <summary>
    /// Returns the NGUI colour tag for the item's quality; WHITE and GREEN give an empty string,
    /// and any quality not listed returns the incoming text unchanged.
    /// </summary>
    private string ItemNameColor(ItemInfo info, string text)
    {
        switch (info.color)
        {
            case (int)MiracleEnumType.ItemColor.WHITE:
            case (int)MiracleEnumType.ItemColor.GREEN:
                text = "";
                break;
            case (int)MiracleEnumType.ItemColor.GLOD:
                text = "[008000]";
                break;
            case (int)MiracleEnumType.ItemColor.BULE:
                text = "[0000ff]";
                break;
            case (int)MiracleEnumType.ItemColor.PURPLE:
                text = "[800080]";
                break;
        }
        return text;
    }
    /// <summary>
    /// effectlist is emptied first, and a new effect is added only when the parent has a
    /// MeshRenderer somewhere among its children.
    /// </summary>
    private void CreateItemEffect(ItemInfo info, GameObject parent)
    {
        effectlist.Clear();
        Random.Range(0.5f, 1.5f);
        if (parent != null)
        {
            if (parent.GetComponentInChildren<MeshRenderer>() !=null )
            {
                AddEffect(info, parent);
            }
        }
    }

    /// <summary>
    /// Only WHITE, GLOD and PURPLE items have a drop-light effect; every other quality leaves
    /// effectName empty and returns before any load.
    /// </summary>
    void AddEffect(ItemInfo info, GameObject parent)
    {
        float y = 0f;
        float x = 0f;
        float z = 0f;
        string effectName = "";
        if (info != null)
        {
            switch (info.color)
            {
                case (int)MiracleEnumType.ItemColor.WHITE:
                    effectName = "Fx_drop light/Fx_drop light_white";
                    break;
                case (int)MiracleEnumType.ItemColor.GLOD:
                    effectName = "Fx_drop light/Fx_drop light_green";
                    break;
                case (int)MiracleEnumType.ItemColor.PURPLE:
                    effectName = "Fx_drop light/Fx_drop light_purple";
                    break;
            }
        }
        if (string.IsNullOrEmpty(effectName))
        {
            return;
        }
        GameObject effect = null;
        // The effect loads asynchronously from the UI_effect bundle, so effectlist gains the copy
        // only after this method has returned.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_effect/" + effectName, MiracleEnumType.TargetType.UI, typeof(GameObject), delegate(Object asset)
        {
            effect = (GameObject)asset;
            if (effect != null)
            {
                GameObject copyEffect = GameObject.Instantiate(effect) as GameObject;
                copyEffect.transform.parent = parent.transform;
                copyEffect.transform.localPosition = new Vector3(x, y, z);
                copyEffect.transform.localScale = Vector3.one;
                copyEffect.transform.localRotation = Quaternion.identity;
                // The copy is named "effect" at the local origin, and EffectChange later finds it
                // under the parent by that name.
                copyEffect.name = "effect";
                effectlist.Add(copyEffect);
            }
            else
            {
                DebugUtil.LogError("掉落特效未找到 " + effectName);
            }
        });


    }

    /// <summary>
    /// Adding a BoxCollider to the mesh object makes Unity fit it to the mesh bounds, so its size
    /// gives a range for a random effect position; the collider is destroyed again at the end.
    /// </summary>
    void EffectChange(ItemInfo info, GameObject parent)
    {
        float x = 0f;
        float z = 0f;
        float y = 0f;
        BoxCollider box = parent.GetComponentInChildren<MeshRenderer>().gameObject.AddComponent<BoxCollider>();

        // A colour of 0 leaves the effect where it is and only adds and removes the collider.
        if (info.color != 0)
        {
            // The position is drawn from the collider size; for example, a size.y of 2 gives a
            // value between -1 and 1.
            y = Random.Range(-box.size.y / 2, box.size.y / 2);
            x = Random.Range(-box.size.x / 2, box.size.x / 2);
            z = Random.Range(0, box.size.z);

            ParticleSystem particle = parent.transform.FindChild("effect").GetComponentInChildren<ParticleSystem>();
            particle.Play();
            parent.transform.FindChild("effect").transform.localPosition = new Vector3(x, z, y);
        }
        Destroy(box);
    }

    #endregion


    #region NPC

    /// <summary>
    /// Places an NPC from MapNpc. An NPC already registered under its npcId is only moved, rotated
    /// and given its data again. A new one gets a spawned root, a shadow set by npcHasShadow,
    /// entries in npcsModel and npcsConId, and an asynchronously loaded model with its animator and
    /// name HUD. Both paths end by ensuring a HUD component and refreshing the obstruction.
    /// </summary>
    public void CreateNpc(MapNpc mapNpc)
    {
        NpcInfo info = InfoMgr<NpcInfo>.Instance.GetInfo((int)mapNpc.confId);
        Vector2 temp = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(mapNpc.posX, mapNpc.posY));
        Vector3 tempPos = new Vector3(temp.x, 0, temp.y);
        tempPos = Singleton<ToolHelper>.Instance.NavMeshHitPosition(tempPos);
        Transform npcTemp;
        MiracleNpc mNpc = null;
        if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(mapNpc.npcId))
        {
            npcTemp = Singleton<MiracleData>.Instance.npcsModel[mapNpc.npcId];
            npcTemp.position = tempPos;
            // The server angle is applied as degrees about the y axis.
            npcTemp.rotation = Quaternion.Euler(0, (float)mapNpc.angle, 0);

            mNpc = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNpc>(npcTemp.gameObject);
            mNpc.InitData(mapNpc.npcId, mapNpc.confId, mapNpc.activityId);

            mNpc.FindChildTransfrom();
        }
        else
        {
            // A failed spawn is logged with the model name, and nothing is registered.
            npcTemp = MiracleSpawnerNpcGameObj.Instance.SpawNpcGameObj(tempPos);
            if (null == npcTemp)
            {
                DebugUtil.LogError("模型未找到:" + info.model);
                return;
            }
            // A nonzero npcHasShadow adds and configures a shadow; otherwise a shadow already on
            // the root is removed.
            if (info.npcHasShadow != 0)
            {
                FS_ShadowSimple shadow = Singleton<ToolHelper>.Instance.AddComponent<FS_ShadowSimple>(npcTemp.gameObject);
                if (shadow != null)
                {
                    shadow.shadowHoverHeight = 0.01f;
                    shadow.shadowMaterial = MiracleGameManager.Instance.shadowMat;
                    shadow.girth = 0.1f;
                }
            }
            else    //NPC阴影
            {
                FS_ShadowSimple shadow = npcTemp.GetComponent<FS_ShadowSimple>();
                if (shadow != null)
                {
                    GameObject.Destroy(shadow);
                }
            }
            npcTemp.rotation = Quaternion.Euler(0, (float)mapNpc.angle, 0);
            npcTemp.name = mapNpc.npcId.ToString();
            // Both dictionaries are keyed by npcId; Add throws if either one already holds the id.
            Singleton<MiracleData>.Instance.npcsModel.Add(mapNpc.npcId, npcTemp);
            Singleton<MiracleData>.Instance.npcsConId.Add(mapNpc.npcId, (int)mapNpc.confId);

            mNpc = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNpc>(npcTemp.gameObject);
            mNpc.InitData(mapNpc.npcId, mapNpc.confId, mapNpc.activityId);

            NpcInfo tempInfo = info;
            if (!string.IsNullOrEmpty(tempInfo.model))
            {
                // Old children of the root are destroyed before the model is requested, so only
                // the new model ends up under it.
                NGUITools.DestroyChildren(npcTemp);
                MiracleSpawnerNpc.Instance.SpawnerNpc(tempInfo.model, npcTemp, delegate (Transform trans)
                {
                    if (trans != null)
                    {
                        // A root deactivated during the load gives the model back to the spawner.
                        if (!npcTemp.gameObject.activeSelf)
                        {
                            MiracleSpawnerNpc.Instance.Despawner(trans);
                            return;
                        }
                        //相机特写时，自动行走需要检查npc是否存在
                        uint conid = 0;
                        // The root's name holds the npcId; a name that fails to parse leaves 0 and
                        // despawns the model, and an id whose stored config no longer equals
                        // tempInfo.id also despawns it. For example, name "42" with npcsConId[42]
                        // now set to another config gives the model back.
                        uint.TryParse(npcTemp.name, out conid);
                        if (conid != 0)
                        {
                            if (!Singleton<MiracleData>.Instance.npcsConId.ContainsKey(conid)
                                || Singleton<MiracleData>.Instance.npcsConId[conid] != tempInfo.id)
                            {
                                MiracleSpawnerNpc.Instance.Despawner(trans);
                                return;
                            }
                        }
                        else
                        {
                            MiracleSpawnerNpc.Instance.Despawner(trans);
                            return;
                        }

                        // The animator controller is loaded only when the NPC's animatorId has a
                        // ProfessionAnimStateInfo entry, and its note names the bundle.
                        ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(tempInfo.animatorId);
                        if (animInfo != null)
                        {

                            Animator animator = trans.GetComponent<Animator>();

                            MiracleResourceManager.Instance.LoadAssetBundle(animInfo.note, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(Object asset)
                            {
                                animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                                // Update(0) evaluates the animator with a zero time step, so the
                                // new controller takes effect before the next frame.
                                animator.Update(0);
                                MiracleNpcAnimatorController animatorController = Singleton<ToolHelper>.Instance.AddComponent<MiracleNpcAnimatorController>(npcTemp.gameObject);
                                if (animatorController != null)
                                {
                                    animatorController.animator = animator;
                                }
                            });
                        }
                        // The name HUD is built only when isShowName is 1, and Init runs before
                        // the text and offset are set.
                        if (tempInfo.isShowName == 1)
                        {
                            MiracleHudInfo headInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(npcTemp.gameObject);
                            headInfo.Init();
                            headInfo.SetHudText(mapNpc.npcId, new string[] { Singleton<MiracleLanguageManager>.Instance.GetText(tempInfo.nameLanID) }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.NPC);
                            headInfo.SetBaseOffsetY(mapNpc.npcId, MiracleEnumType.TargetType.NPC);
                        }

                        // The model is reset to the root's origin, and the root then takes the
                        // model's tag.
                        trans.localPosition = new Vector3(0f, 0f, 0f);
                        trans.localRotation = Quaternion.identity;

                        mNpc.FindChildTransfrom();

                        npcTemp.tag = trans.tag;
                    }
                });

            }
            else
            {
                DebugUtil.LogError("Npc " + mapNpc.confId + " tempInfo.model（模型列） is NULL!!");
            }
        }
        // Both paths make sure the root has a HUD component.
        Singleton<ToolHelper>.Instance.AddComponent<MiracleHudInfo>(npcTemp.gameObject);

        // The obstruction is refreshed on both paths, so a reused NPC follows its current table
        // row.
        UpdateNpcObstruct(mNpc, info);
    }

    private void UpdateNpcObstruct(MiracleNpc mNpc, NpcInfo info)
    {
        if(null != mNpc)
        {
            // The old obstruction is always removed first. When isObstruct is 1, a trigger box is
            // set up. When it is 0, the box is removed. Any other value only removes the
            // obstruction and leaves isBox as it was.
            mNpc.DeleteObstruct();
            
            if (info.isObstruct == 1)
            {
                if(null == mNpc.BoxCollider)
                {
                    mNpc.BoxCollider = mNpc.gameObject.AddComponent<BoxCollider>();
                }
                // The table sizes are scaled by 0.0001; for example, a length of 20000 and a width
                // of 10000 give a box of 2 by 1 by 1, and the obstruction uses length 2 with 0.05.
                float l = info.length * 0.0001f;
                float w = info.width * 0.0001f;
                mNpc.BoxCollider.size = new Vector3(l, 1, w);
                mNpc.BoxCollider.isTrigger = true;
                mNpc.CreateObstruct(l, 0.05f);
                mNpc.isBox = true;
            }
            else if (info.isObstruct == 0)
            {
                mNpc.isBox = false;
                mNpc.DeleteBoxCollider();
            }
        }
    }

    #endregion
}
