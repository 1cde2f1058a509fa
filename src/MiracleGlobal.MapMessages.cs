/*
 * Handles map-related server messages for the scene. Each message handler builds a MemoryStream
 * over the message bytes and uses protobuf-net to read a typed notification or response. Add
 * handlers record roles, monsters, NPCs and loot in the shared lists mapRoles, mapMonsters,
 * mapNpcs and lootItems. Remove handlers delete the same entries and tear down HUDs, models and
 * MiracleData dictionary entries. The *BornInGame methods turn recorded data into scene objects
 * through MiracleGameManager. Move and position handlers convert server coordinates with
 * Server2ClientLocation before touching transforms, and LoadOkRes finishes a map load, deferring
 * further work by one second through Invoke.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using ProtoBuf;
using System.IO;

public partial class MiracleGlobal : MonoBehaviour
{
    #region Normal_packet
    /// <summary>
    /// 地图添加Npc对象
    /// </summary>
    /// <param name="msg"></param>
    void NPCAddGameMsg(Net.NetMsg msg)
	{
		using(MemoryStream ms = new MemoryStream(msg.data))
		{
			// The whole payload is read as one CmdMapAddObjNtf, which carries role, monster, npc
			// and item lists together.
			CmdMapAddObjNtf rev = Serializer.Deserialize<CmdMapAddObjNtf>(ms);
			// Roles are only appended to mapRoles here; no player object is created in this
			// method.
			mapRoles.AddRange(rev.role);
            for (int i = 0; i < rev.monster.Count; i++ )
            {
                MapMonster monster = rev.monster[i];
                // When MiracleData already caches a monster with this id, the cached
                // MiracleMonster is handed the new MapMonster data through Data2MiracleMonster.
                if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monster.monsterId))
                {
                    MiracleMonster oldMonster = Singleton<MiracleData>.Instance.monsters[monster.monsterId];
                    if (oldMonster != null)
                    {
                        oldMonster = oldMonster.Data2MiracleMonster(monster);
                    }
                }
                // Every entry in mapMonsters with the same monsterId is overwritten in place; the
                // loop does not break, so all matches are replaced.
                for (int j = 0; j < mapMonsters.Count;j++ )
                {
                    if (monster.monsterId == mapMonsters[j].monsterId)
                    {
                        mapMonsters[j] = monster;
                    }
                }
            }
            // All received monsters are appended after the loop, whether or not they matched an
            // existing entry above.
            mapMonsters.AddRange(rev.monster);
                
            mapNpcs.AddRange(rev.npc);

            // Items get the message's newCreate flag; each item becomes a LootItem queued in
            // lootItems rather than a scene object.
            ItemBornInGame(rev.item,rev.newCreate);
		}
	}
    /// <summary>
    /// The list overload only converts MapItem data into LootItem records; the LootItem overload
    /// below is the one that spawns an object.
    /// </summary>
    void ItemBornInGame(List<MapItem> items,bool newCreate)
    {
        for (int i = 0; i < items.Count;++i )
        {
            // A fresh LootItem per element, so each entry in lootItems is a separate record even
            // for equal item data.
            LootItem loot = new LootItem();
            loot.Data2LootItem(items[i], newCreate);
            lootItems.Add(loot);
        }
    }
    void ItemBornInGame(LootItem loot)
    {
        // Passes the item and its isNew flag so the game manager can create the item with or
        // without newly-dropped handling.
        MiracleGameManager.Instance.CreateItem(loot.item,loot.isNew);
    }
    void NPCBornInGame(MapNpc npc)
    {
        MiracleGameManager.Instance.CreateNpc(npc);
    }
    void MonsterBornInGame(MapMonster monster)
    {
        // The monster's config is looked up by confId, not by monsterId; the config's type field
        // decides which kind of object is spawned.
        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo((int)monster.confId);
        MonsterType type = (MonsterType)info.type;
        switch (type)
        {
            // Summons and flying (bullet) monsters get their own creators; any other MonsterType
            // value falls through to a normal monster.
            case MonsterType.MonsterType_Summon:
                MiracleGameManager.Instance.CreateSummon(monster);
                break;
            case MonsterType.MonsterType_Fly:
                MiracleGameManager.Instance.CreateBullet(monster);
                break;
            default:
                MiracleGameManager.Instance.CreateMonster(monster);
                break;
        }
    }
    /// <summary>
    /// 网络玩家进入玩家场景
    /// </summary>
    /// <param name="role"></param>
    void NetPlayerJoinGame(MapRole role)
    {
        // The local hero and other players take separate paths: the hero's existing role data is
        // repositioned and its object created, others get a net player object.
        if (role.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
        {
            // Server X/Y become client X/Z; for example server (posX, posY) maps to vect, and
            // vect.y is later used as the world Z.
            Vector2 vect = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(role.posX, role.posY));
            
            // The hero keeps its current height and the target is snapped to the nav mesh before
            // being stored as the hero position.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.postion = Singleton<ToolHelper>.Instance.NavMeshHitPosition( new Vector3(vect.x,Singleton<MiracleHero>.Instance.OnLineHeroRole.postion.y, vect.y));

            // The first callback runs after the player object exists, so buffs from the server are
            // attached to m_player only then.
            MiracleGameManager.Instance.CreatePlayer(false, delegate
            {
                if (MiracleGameManager.Instance.m_player != null)
                {
                    MiracleBuffController buffc = Singleton<ToolHelper>.Instance.GetComponent<MiracleBuffController>(MiracleGameManager.Instance.m_player.gameObject);
                    // Buffs are only applied when the player has a MiracleBuffController and the
                    // server sent at least one buff; an empty list leaves existing buffs
                    // untouched.
                    if (buffc != null && role.buff.Count > 0)
                    {
                        List<CBuffData> bufflist = new List<CBuffData>();
                        for(int i = 0; i < role.buff.Count; i++)
                        {
                            bufflist.Add(new CBuffData(role.buff[i]));
                        }
                        if (MiracleGameManager.Instance != null)
                        {
                            // The buff list is sent to three places in order: the game manager's
                            // record, the player's buff controller, then an event for other
                            // listeners.
                            MiracleGameManager.Instance.RefreshBuffList(MiracleEnumType.ActorEnum.MainRole, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, bufflist);
                        }
                        buffc.RefreshBuffList(bufflist);
                        MiracleEventCenter.Instance.Publish<MiracleCmdBuffListNtfEvt>(null, new MiracleCmdBuffListNtfEvt(bufflist, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, MiracleEnumType.ActorEnum.MainRole));
                        
                    }
                }
            },(ulong id, int level, int clothId) => { 
                // Horse changes reported during player creation are routed to HorseChange with the
                // horse id, level and cloth id.
                HorseChange(id, level, clothId);
            });


            // The server HP values are written after CreatePlayer is called. Queued HP entries are
            // cleared first so these values stand.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp = (int)role.maxHp;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.ClearHPQueue();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp = (int)role.hp;
        }
        else
        {
            // Other players use the same horse callback; their buffs are applied below only if
            // rolesModel already holds a transform for this role id at this point.
            MiracleGameManager.Instance.CreateNetPlayer(role, (ulong id, int level, int clothId) =>
            {
                HorseChange(id, level, clothId);
            });
            ulong roleid = role.roleId;
            if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleid))
            {
                Transform tModel = Singleton<MiracleData>.Instance.rolesModel[roleid];
                if (tModel != null)
                {
                    MiracleBuffController buffc = Singleton<ToolHelper>.Instance.GetComponent<MiracleBuffController>(tModel.gameObject);
                    if (buffc != null && role.buff.Count > 0)
                    {
                        List<CBuffData> bufflist = new List<CBuffData>();
                        for (int i = 0; i < role.buff.Count; i++)
                        {
                            bufflist.Add(new CBuffData(role.buff[i]));
                        }
                        if (MiracleGameManager.Instance != null)
                        {
                            // Other players are tagged as OtherRole and keyed by their own role
                            // id, unlike the hero path which uses MainRole and the hero's roleID.
                            MiracleGameManager.Instance.RefreshBuffList(MiracleEnumType.ActorEnum.OtherRole, roleid, bufflist);
                        }
                        buffc.RefreshBuffList(bufflist);
                        MiracleEventCenter.Instance.Publish<MiracleCmdBuffListNtfEvt>(null, new MiracleCmdBuffListNtfEvt(bufflist, roleid, MiracleEnumType.ActorEnum.OtherRole));
                    }
                }
            }
        }
    }
	#endregion

    #region Remove_packet

    void NPCRemoveGameMsg(Net.NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			// One removal notification may list roles, monster handles, NPCs and items; they are
			// removed in that order.
			CmdMapRemoveObjNtf rev = Serializer.Deserialize<CmdMapRemoveObjNtf>(ms);
			NetPlayerRemoveGame(rev.role);
            MonsterRemoveInGame(rev.monsterHandle);
            NpcRemoveInGame(rev.npc);
            ItemRemoveInGame(rev.item);
		}
	}
    /// <summary>
    /// A role id can have a HUD in any of three dictionaries; each is checked on its own so every
    /// matching HUD is despawned and its entry removed.
    /// </summary>
    void RoleHudHideInGameUI(ulong id)
    {
        if (Singleton<MiracleData>.Instance.playerHud.ContainsKey(id))
        {
            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.playerHud[id], MiracleEnumType.TargetType.ROLE);
            Singleton<MiracleData>.Instance.playerHud.Remove(id);
        }

        if (Singleton<MiracleData>.Instance.netRoleHud.ContainsKey(id))
        {
            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.netRoleHud[id], MiracleEnumType.TargetType.NetRole);
            Singleton<MiracleData>.Instance.netRoleHud.Remove(id);
        }

        if (Singleton<MiracleData>.Instance.petHud.ContainsKey(id))
        {
            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.petHud[id], MiracleEnumType.TargetType.Pet);
            Singleton<MiracleData>.Instance.petHud.Remove(id);
        }
    }
    /// <summary>
    /// Monster ids are checked against both the monster HUD and the occRes HUD dictionaries.
    /// </summary>
    void MonsterHudHideInGameUI(uint id)
    {
        if (Singleton<MiracleData>.Instance.monsterHud.ContainsKey(id))
        {
            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.monsterHud[id], MiracleEnumType.TargetType.MONSTER);
            Singleton<MiracleData>.Instance.monsterHud.Remove(id);
        }

        if (Singleton<MiracleData>.Instance.occResHud.ContainsKey(id))
        {
            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.occResHud[id], MiracleEnumType.TargetType.CutSence);
            Singleton<MiracleData>.Instance.occResHud.Remove(id);
        }
    }
    /// <summary>
    /// An NPC may have both a name HUD and a talk HUD; both are returned to HUDRoot if present.
    /// </summary>
    void NpcHudHideInGameUI(uint id)
    {
        if (Singleton<MiracleData>.Instance.npcHud.ContainsKey(id))
        {
            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.npcHud[id], MiracleEnumType.TargetType.NPC);
            Singleton<MiracleData>.Instance.npcHud.Remove(id);
        }

        if (Singleton<MiracleData>.Instance.talkHud.ContainsKey(id))
        {
            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.talkHud[id], MiracleEnumType.TargetType.Talk);
            Singleton<MiracleData>.Instance.talkHud.Remove(id);
        }
    }

    /// <summary>
    /// Despawns the item's HUD and drops its dictionary entry; an id without a HUD does nothing.
    /// </summary>
    void ItemHudHideInGameUI(uint id)
    {
        if (Singleton<MiracleData>.Instance.itemHud.ContainsKey(id))
        {
            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.itemHud[id], MiracleEnumType.TargetType.Item);
            Singleton<MiracleData>.Instance.itemHud.Remove(id);
        }
    }

    /// <summary>
    /// 网络玩家从玩家场景中移除
    /// </summary>
    /// <param name="roles"></param>
    void NetPlayerRemoveGame(List<ulong> roles)
    {
        for (int i = 0; i < roles.Count; i++)
        {
            if (mapRoles.Count > 0)
            {
                // Only the first mapRoles entry with this roleId is removed because of the break.
                for (int j = 0; j < mapRoles.Count; j++)
                {
                    if (mapRoles[j].roleId == roles[i])
                    {
                        mapRoles.RemoveAt(j);
                        break;
                    }
                }
            }

            // HUDs are cleared even when the role was not in mapRoles, so stale HUDs for any
            // listed id are removed.
            RoleHudHideInGameUI(roles[i]);

            if (Singleton<MiracleData>.Instance.roles.ContainsKey(roles[i]))
            {
                // The hide-head event is raised before the role's data is removed, while roles
                // still holds the entry.
                MiracleEventSystem.RaiseHidePlayerHeadShow(roles[i]);
                Singleton<MiracleData>.Instance.roles[roles[i]].progress = null;
                Singleton<MiracleData>.Instance.roles.Remove(roles[i]);
            }

            // Teardown order for the model: stop position sync, dismount, stop the horse
            // collection loading UI, return the transform to its pool, drop the dictionary
            // entries, then destroy the net role.
            if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roles[i]))
            {
                Transform tModel = Singleton<MiracleData>.Instance.rolesModel[roles[i]];
                MiracleNetPlayerSyncPosition syncPosition = Singleton<ToolHelper>.Instance.GetComponent<MiracleNetPlayerSyncPosition>(tModel.gameObject);
                syncPosition.OnReset();
                MiraclePlayerHorseController pHorseC = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerHorseController>(tModel.gameObject);
                pHorseC.DownHorse();
                MiracleUIManager.Instance.StopCollectionHorseLoading(roles[i], 0, true);
                MiracleSpawnerNetPlayerGameObj.Instance.Despawner(tModel);
                Singleton<MiracleData>.Instance.rolesModel.Remove(roles[i]);
                Singleton<MiracleData>.Instance.rolesRenderIsActive.Remove(roles[i]);
                MiracleGameManager.Instance.DestroyNetRole(roles[i]);
            }
        }
    }

    /// <summary>
    /// 地图怪物从场景中移除
    /// </summary>
    /// <param name="monsters"></param>
    void MonsterRemoveInGame(List<MapMonsterHandle> monsters)
    {
        for (int i = 0; i < monsters.Count; i++)
        {
            if (mapMonsters.Count > 0)
            {
                for (int j = 0; j < mapMonsters.Count; j++)
                {
                    // Monsters are matched on both monsterId and uid; an entry with the same id
                    // but a different uid stays in mapMonsters.
                    if (mapMonsters[j].monsterId == monsters[i].monsterId && mapMonsters[j].uid == monsters[i].uid)
                    {
                        mapMonsters.RemoveAt(j);
                        break;
                    }
                }
            }


            // The id is checked as a summon first, then as a bullet, and only otherwise treated as
            // a normal monster, so at most one of these branches runs per id.
            if (Singleton<MiracleData>.Instance.summons.ContainsKey(monsters[i].monsterId))
            {
                Singleton<MiracleData>.Instance.summons.Remove(monsters[i].monsterId);

                if (Singleton<MiracleData>.Instance.summonsModel.ContainsKey(monsters[i].monsterId))
                {
                    MiracleSpawnerSummonGameObj.Instance.Despawner(Singleton<MiracleData>.Instance.summonsModel[monsters[i].monsterId]);
                    Singleton<MiracleData>.Instance.summonsModel.Remove(monsters[i].monsterId);
                }
            }
            else if (Singleton<MiracleData>.Instance.bullets.ContainsKey(monsters[i].monsterId))
            {
                Singleton<MiracleData>.Instance.bullets.Remove(monsters[i].monsterId);

                if (Singleton<MiracleData>.Instance.bulletModel.ContainsKey(monsters[i].monsterId))
                {
                    MiracleSpawnerBulletGameObj.Instance.Despawner(Singleton<MiracleData>.Instance.bulletModel[monsters[i].monsterId]);
                    Singleton<MiracleData>.Instance.bulletModel.Remove(monsters[i].monsterId);
                }
            }
            else
            {
                // Only normal monsters have their HUDs hidden here; summons and bullets take no
                // HUD step.
                MonsterHudHideInGameUI(monsters[i].monsterId);

                if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monsters[i].monsterId))
                {
                    Singleton<MiracleData>.Instance.monsters.Remove(monsters[i].monsterId);
                }

                if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(monsters[i].monsterId))
                {
                    // Position sync is reset before the transform goes back to the pool; a missing
                    // sync component is skipped.
                    MiracleMonsterSyncPosition syncPosition = Singleton<ToolHelper>.Instance.GetComponent<MiracleMonsterSyncPosition>(Singleton<MiracleData>.Instance.monstersModel[monsters[i].monsterId].gameObject);
                    if (syncPosition != null)
                    {
                        syncPosition.OnReset();
                    }
                    Transform tModel = Singleton<MiracleData>.Instance.monstersModel[monsters[i].monsterId];
                    MiracleSpawnerMonsterGameObj.Instance.Despawner(tModel);
                    Singleton<MiracleData>.Instance.monstersModel.Remove(monsters[i].monsterId);
                }
            }
        }
    }

    /// <summary>
    /// npc从场景中移除
    /// </summary>
    /// <param name="npcs"></param>
    void NpcRemoveInGame(List<uint> npcs)
    {
        for (int i = 0; i < npcs.Count; i++)
        {
            if (mapNpcs.Count > 0)
            {
                for (int j = 0; j < mapNpcs.Count; j++)
                {
                    // NPCs are matched by npcId alone and only the first match is removed.
                    if (mapNpcs[j].npcId == npcs[i])
                    {
                        mapNpcs.RemoveAt(j);
                        break;
                    }
                }
            }

            NpcHudHideInGameUI(npcs[i]);

            if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(npcs[i]))
            {
                MiracleSpawnerNpcGameObj.Instance.Despawner(Singleton<MiracleData>.Instance.npcsModel[npcs[i]]);
                Singleton<MiracleData>.Instance.npcsModel.Remove(npcs[i]);
                // npcsConId is cleared only when a model entry existed for the NPC.
                Singleton<MiracleData>.Instance.npcsConId.Remove(npcs[i]);
            }
        }
    }
    /// <summary>
    /// 掉落道具从场景中移除
    /// </summary>
    void ItemRemoveInGame(List<uint> items)
    {
        for (int i = 0; i < items.Count; i++)
        {

            if (lootItems.Count > 0)
            {
                for (int j = 0; j < lootItems.Count; j++)
                {
                    // Loot is matched by its id and only the first matching entry leaves
                    // lootItems.
                    if (lootItems[j].id == items[i])
                    {
                        lootItems.RemoveAt(j);
                        break;
                    }
                }
            }

            ItemHudHideInGameUI(items[i]);
            if (Singleton<MiracleData>.Instance.itemsModel.ContainsKey(items[i]))
            {
                // The child named "effect" is destroyed separately before the item transform is
                // despawned.
                Transform ef = Singleton<MiracleData>.Instance.itemsModel[items[i]].FindChild("effect");
                if (ef != null)
                {
                    Singleton<ToolHelper>.Instance.DestroyGameObject(ef.gameObject, false);
                }
                MiracleSpawnerItemGameObj.Instance.Despawner(Singleton<MiracleData>.Instance.itemsModel[items[i]]);
                Singleton<MiracleData>.Instance.itemsModel.Remove(items[i]);
                // The item's config id and trigger entries are removed together with the model,
                // and only when a model was registered.
                Singleton<MiracleData>.Instance.itemsConId.Remove(items[i]);
                Singleton<MiracleData>.Instance.itemTriggers.Remove(items[i]);
            }
        }
    }
    #endregion

    #region MonsterState
    /// <summary>
    /// 怪物静态状态
    /// </summary>
    /// <param name="msg"></param>
    void MonsterStaticState(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMapMonsterStaticStateNtf rev = Serializer.Deserialize<CmdMapMonsterStaticStateNtf>(ms);
            // Notifications for monsters without a model are ignored.
            if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(rev.id))
            {
                Transform model = Singleton<MiracleData>.Instance.monstersModel[rev.id];
                // The raw state value is cast directly to StateTransType and passed to the
                // monster's animator controller.
                StateTransType type = (StateTransType)rev.state;
                MiracleMonsterAnimatorController animator = Singleton<ToolHelper>.Instance.GetComponent<MiracleMonsterAnimatorController>(model.gameObject);
                animator.StaticStateChange(type);
            }
        }
    }
    #endregion

    #region OtherPlayerInfo

    /// <summary>
    /// 拥有他人信息
    /// </summary>
    /// <param name="msg"></param>
    void MapOtherInfoRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The response is turned into a MiracleNetRoleInfo whose roleID keys the preview
            // cache.
            CmdMapOtherInfoRes rev = Serializer.Deserialize<CmdMapOtherInfoRes>(ms);
            MiracleNetRoleInfo role = new MiracleNetRoleInfo();
            role.Data2MiracleRole(rev);

            // Dictionary.Add throws on an existing key, so any earlier preview for this role is
            // removed first and the newest data replaces it.
            if (Singleton<MiracleData>.Instance.netRolesPreview.ContainsKey(role.roleID))
            {
                Singleton<MiracleData>.Instance.netRolesPreview.Remove(role.roleID);
            }
            Singleton<MiracleData>.Instance.netRolesPreview.Add(role.roleID, role);

            // The callback runs once the preview panel is shown: it hides the light animation,
            // moves the UI spawn pool to (0, 0, -160) and shows the role's equipment.
            MiracleUIManager.Instance.ShowPanel<MiracleUIPreview>(MiracleEnumType.UIType.UIPreview, Vector3.zero, (preview) => {
                GameObject go = MiracleUIManager.Instance.GetLightAnim();
                if (go != null)
                    go.SetActive(false);
                MiracleUISpawnPool.Instance.UpdateTransPos(new Vector3(0,0,-160));
                preview.ShowBodyItemInfo(role);
            });

        }
    }
    #endregion

    #region MovePacket
    /// <summary>
    /// 怪物移动
    /// </summary>
    /// <param name="msg"></param>
    void MonsterGotoNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMapMonsterGotoNtf rev = Serializer.Deserialize<CmdMapMonsterGotoNtf>(ms);

            // Moves are only handled for monsters that have a model in the scene.
            if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey(rev.monsterId))
            {
                // A monster flagged isMonsterDie is not moved; the message is logged and dropped.
                if (Singleton<MiracleData>.Instance.monsters.ContainsKey(rev.monsterId) && Singleton<MiracleData>.Instance.monsters[rev.monsterId].isMonsterDie)
                {
                    DebugUtil.LogError("Monster Died ,but also receive move msg from Server!!!!");
                    return;
                }
                Vector2 vect = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(rev.gotoPosX, rev.gotoPosY));
                // Target height is fixed at 0; server Y becomes world Z.
                Vector3 targetPos = new Vector3(vect.x, 0, vect.y);
                Transform tModel = Singleton<MiracleData>.Instance.monstersModel[rev.monsterId];
                if (null != tModel)
                {
                    MiracleMonsterSyncPosition syncPosition = Singleton<ToolHelper>.Instance.GetComponent<MiracleMonsterSyncPosition>(tModel.gameObject);
                    // The position reset only happens when the monster data is still cached, even
                    // though the model exists.
                    if (Singleton<MiracleData>.Instance.monsters.ContainsKey(rev.monsterId))
                    {
                        syncPosition.ResetPosition(targetPos);
                        syncPosition.OnReset();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 服务器自发校正角色位置
    /// </summary>
    /// <param name="msg"></param>
    void RolePosFixedNtf(Net.NetMsg msg)
    {
        using(MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMapRolePosFixedNtf rev = Serializer.Deserialize<CmdMapRolePosFixedNtf>(ms);
            Vector2 vect = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(rev.posX, rev.posY));

            Transform tModel = null;
            NavMeshAgent agent = null;
            // The local hero is moved through the game manager's player and agent; other roles are
            // looked up in rolesModel, and unknown ids leave tModel null so nothing moves.
            if (Singleton<MiracleHero>.Instance.onLineRoleID == rev.roleId)
            {
                tModel = MiracleGameManager.Instance.m_player;
                agent = MiracleGameManager.Instance.MianPlayerNavMeshAgent;
                if (null != MiracleGameManager.Instance.MainPlayerSyncPosition)
                {
                    // For the hero, the sync component's NextPos is set to the 2D client position
                    // so later syncing continues from the corrected point.
                    MiracleGameManager.Instance.MainPlayerSyncPosition.NextPos = vect;
                }
            }
            else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(rev.roleId))
            {
                tModel = Singleton<MiracleData>.Instance.rolesModel[rev.roleId];
                agent = tModel.GetComponent<NavMeshAgent>();
            }

            if (null != tModel)
            {
                if (null != agent)
                {
                    // The agent is disabled while the transform is written and then restored to
                    // its previous enabled state, so the direct transform write is not contested
                    // by the agent.
                    bool agentEnabled = agent.enabled;
                    agent.enabled = false;
                    tModel.position = new Vector3(vect.x, 0, vect.y);
                    agent.enabled = agentEnabled;
                }
                else
                {
                    tModel.position = new Vector3(vect.x, 0, vect.y);
                }
            }
        }

    }


    /// <summary>
    /// 玩家移动
    /// </summary>
    /// <param name="msg"></param>
    void RoleMoveMsg(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMapRoleMoveRes rev = Serializer.Deserialize<CmdMapRoleMoveRes>(ms);

            // The local hero's own move echoes are ignored; only other players with a model are
            // synced.
            if (Singleton<MiracleHero>.Instance.onLineRoleID != rev.roleId && Singleton<MiracleData>.Instance.rolesModel.ContainsKey(rev.roleId))
            {
                Vector2 vect = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(rev.posX, rev.posY));
                // GetComponentNeed is used on the model to obtain the sync component; a null
                // result skips the update.
                MiracleNetPlayerSyncPosition syncPosition = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(Singleton<MiracleData>.Instance.rolesModel[rev.roleId].gameObject);

                if (null != syncPosition)
                {
                    syncPosition.SynchroNetPlayerPosition(vect);
                }
            }
        }
    }

    /// <summary>
    /// 角色指定点移动回应
    /// </summary>
    /// <param name="msg"></param>
    void RoleGotoRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdMapRoleGotoRes rev = Serializer.Deserialize<CmdMapRoleGotoRes>(ms);

            // Only responses for the local hero are applied; other role ids are ignored.
            if (rev.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
			{
				Vector2 serverPos = new Vector2(rev.posX, rev.posY);
                Vector2 vect = Singleton<ToolHelper>.Instance.Server2ClientLocation(serverPos);
                if (MiracleGameManager.Instance.m_player != null)
                {
                    MiraclePlayerSkillController skillc = MiracleGameManager.Instance.m_player.GetComponent<MiraclePlayerSkillController>();
                    if (skillc != null)
                    {
                        // Clearing setPos on the skill controller accompanies the forced move.
                        skillc.setPos = false;
                    }
                    // Running iTween animations on the player are stopped before the teleport.
                    iTween.Stop(MiracleGameManager.Instance.m_player.gameObject);
                    // The target keeps the player's current height and is snapped to the nav mesh.
                    Vector3 tempTarget = Singleton<ToolHelper>.Instance.NavMeshHitPosition(new Vector3(vect.x, MiracleGameManager.Instance.m_player.transform.position.y, vect.y));

                    // Unlike RolePosFixedNtf, the agent here is re-enabled unconditionally after
                    // the move, even if it was disabled before.
                    NavMeshAgent tempAgent = MiracleGameManager.Instance.m_player.GetComponent<NavMeshAgent>();
                    if (null != tempAgent)
                    {
                        tempAgent.enabled = false;
                    }
                    //位置信息
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.postion = tempTarget;
                    MiracleGameManager.Instance.m_player.position = tempTarget;
                    if (null != tempAgent)
                    {
                        tempAgent.enabled = true;
                    }
                    // Safe-area detection is re-initialised for the new position.
                    Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerDectSecurityArea>(MiracleGameManager.Instance.m_player.gameObject).InitSecurityInfo();
                }

                Camera camera = Camera.main;
                if (camera != null)
                {
                    // Occluders tracked by the camera are cleared, since they belonged to the old
                    // viewpoint.
                    Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterShelterDetect>(camera.gameObject).ClearShelterObj();
                }
                MiracleUIManager.Instance.CloseFlower();
            }
        }
    }

    /// <summary>
    /// 角色传送回应
    /// </summary>
    /// <param name="msg"></param>
    void RoleTransportRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Runs the same post-move refresh as RoleGotoRes: safe-area detection, camera
            // occluders and the flower UI.
            Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerDectSecurityArea>(MiracleGameManager.Instance.m_player.gameObject).InitSecurityInfo();

            Camera camera = Camera.main;
            if (camera != null)
            {
                Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterShelterDetect>(camera.gameObject).ClearShelterObj();
            }
            MiracleUIManager.Instance.CloseFlower();
        }
    }

    /// <summary>
    /// 加载场景地图进度
    /// </summary>
    /// <param name="msg"></param>
    void LoadOkRes(Net.NetMsg msg)
    {
        // Marks scene loading as finished before any UI is refreshed.
        MiracleGameManager.Instance.IsLoadScens = false;
        if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.m_UIMap)
        {
            MiracleGameManager.Instance.GameUI.m_UIMap.UpdateMapName();

            // The line-change callback is only invoked when the map UI exists and a listener is
            // registered.
            if (MiracleUIGameUI.OnMapLineChaned != null)
            {
                MiracleUIGameUI.OnMapLineChaned();
            }
        }

        // Invoke looks the method up by name, so renaming CreatePlayerOkTimeToGo requires changing
        // this string; the call runs one second later.
        Invoke("CreatePlayerOkTimeToGo", 1.0f);

        MapInfo mapinfo = InfoMgr<MapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
        MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;

        // Static maps re-enable town UI such as the next-day reward, server and market entries and
        // clear instance targets; other maps only play the enter-level sound.
        if (mapinfo.isStatic)
        {
            if (gameUI != null)
            {
                gameUI.SetNextDayRewardActive(true);

                if (gameUI.m_UIFunction)
                {
                    gameUI.m_UIFunction.SetServerNeuServerObjcetActive(true);

                    gameUI.m_UIFunction.SetMarketObjcetActive(true);
                    gameUI.m_UIFunction.ShowInstanceItem();
                    if (gameUI.m_UIFunction.m_exitInstance != null)
                    {
                        gameUI.m_UIFunction.m_exitInstance.QuitHeroInfo();
                        gameUI.m_UIFunction.m_exitInstance.DisableQuitTips();
                    }
                }
                if (gameUI.m_CopyTarget != null)
                {
                    gameUI.m_CopyTarget.Clear();
                }
            }
       
        }
        else
        {
            MiracleAudioManager.Instance.PlayAudio(MiracleEnumType.AudioEvent.Audio_EnterLevel);
          
        }

        // The safe-area indicator is refreshed from the hero's isHeroSafe flag on every load.
        if (gameUI != null)
            gameUI.UpdateSafeState(Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);

        if (MiracleUIAmouncement.Instance != null)
        {
            MiracleUIAmouncement.Instance.OpenSysTips();
        }

        if (gameUI != null && gameUI.m_UISkill != null)
            gameUI.m_UISkill.UpdateTransformerBtn();

        // On the first load isEnterGame is false, so it is set to true; on later loads the map
        // panel is hidden instead.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame)
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIMap);
        }
        else
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame = true;
            }
        }
    }

    private void CreatePlayerOkTimeToGo()
    {
        // Scene-change-end events are published with null sender and payload; listeners only get
        // the notification.
        MiracleEventCenter.Instance.Publish<MiracleEventWorldBossMain.MiracleChangeSceneEndEvt>(null, null);
        MiracleEventCenter.Instance.Publish<MiracleWelfareNeuServerMonsterNian.MiracleMonsterNianChangeSceneEndEvt>(null, null);
        // Task movement, Pandora control and chat are each told the map change has settled.
        MiracleTaskMoveControl.Instance.ChangeMapOkTimeToGo();
        MiraclePandoraControlManager.Instance.ChangeMapOkTimeToGo();
        Singleton<MiracleChatManager>.Instance.ChangeMapOkTimeToGo();
        // Monster search resumes only when ExpFlowManager exists, has a non-empty targetPosition
        // and the hero's isStartFindMonster flag is set.
        if (ExpFlowManager.Instance && !string.IsNullOrEmpty(ExpFlowManager.Instance.targetPosition) && Singleton<MiracleHero>.Instance.OnLineHeroRole.isStartFindMonster)
        {
            ExpFlowManager.Instance.FindMonster();
        }
        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.TransOkTimeToHang();
        }
        // Auto task search resumes only if the flag is set, the tracked task id is still in
        // CurTaskDic and that task's autoSearch equals 1.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isAutoSearchTask && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(MiracleTaskMoveControl.Instance.taskID) && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[MiracleTaskMoveControl.Instance.taskID].autoSearch == 1)
        {
            MiracleTaskManager.Instance.ContinueNewTask(MiracleTaskMoveControl.Instance.taskID);
        }
        // The auto-search flag is always cleared, so a later map change does not resume the task
        // unless something sets the flag again.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.isAutoSearchTask = false;
    }
    #endregion
}
