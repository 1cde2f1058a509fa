/*
 * Builds the visual model of another player's character for arena and ranking displays from
 * equipment records. Before a build, entry points record body entries: each armor-slot piece gets
 * a SkinnedMeshRenderer stored in equipments, and weapons and wing are kept as raw records in
 * arenaWeapOrwingDic. A build loads the occupation's base model asynchronously and maps its
 * renderers by body slot into sourceMeshDic. It then clears and refreshes equipment, swaps
 * materials by enhancement level, and mounts weapons and wing under nodes of the animator's
 * hierarchy. For ranking records without a fashion id, the two-argument CreateNetCharacter first
 * loads every armor piece's hero model and only then records equipment and runs the three-argument
 * build, while records with a fashion id record only weapon and wing entries and hand off to
 * CreateNetCharactorCharmDress.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public partial class MiracleCharacterCustomization : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the whole character for an arena role once the occupation's base model has loaded.
    /// Every step runs inside the load callback, so nothing below has happened yet when the method
    /// returns. Weapon and wing records must already be in arenaWeapOrwingDic, which
    /// EquipArenaRoleWeaponOrWing reads; only the material swap walks role.body directly.
    /// </summary>
    private void SubCreateNetCharacter(ArenaRole role,OccupationInfo info, bool safe)
    {
        LoadBaseModel(info.baseModel, (GameObject temp) =>
            {
                // Unity's overloaded == reports a destroyed component as null, so a load that
                // finishes after this object is gone stops here instead of touching destroyed
                // state.
                if (this == null)
                {
                    return;
                }

                // Cleared before remapping because Dictionary.Add below rejects a key that is
                // already present; for the same reason the base model must hold at most one
                // renderer per slot.
                sourceMeshDic.Clear();
                curInfo = info;
                if (null != animator)
                {
                    // The animator controller is loaded on its own asynchronous path, so it may be
                    // assigned before or after the equipment steps below. Its callback checks both
                    // this component and animator again, because either can be gone by the time it
                    // runs.
                    string fullPath = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
                    MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(fullPath);
                    MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (UnityEngine.Object asset)=>{
                        if(this != null && animator != null)
                        {
                            animator.runtimeAnimatorController = asset as RuntimeAnimatorController;
                        }
                    });
                }
                // Passing true includes inactive children, so hidden parts of the base model are
                // still mapped to slots.
                SkinnedMeshRenderer[] smrs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);

                // The slot is chosen by the first matching substring in this order. A renderer
                // named, for example, "hand_leg" goes to Hand, and a name matching none of the six
                // is not mapped. string.Contains is ordinal, so matching is case-sensitive.
                for (int i = 0; i < smrs.Length; i++)
                {
                    if (smrs[i].name.Contains("helmet"))
                    {
                        sourceMeshDic.Add(BodyPosition.BodyPosition_Head, smrs[i]);
                    }
                    else if (smrs[i].name.Contains("hand"))
                    {
                        sourceMeshDic.Add(BodyPosition.BodyPosition_Hand, smrs[i]);
                    }
                    else if (smrs[i].name.Contains("foot"))
                    {
                        sourceMeshDic.Add(BodyPosition.BodyPosition_Boot, smrs[i]);
                    }
                    else if (smrs[i].name.Contains("chest"))
                    {
                        sourceMeshDic.Add(BodyPosition.BodyPosition_Armor, smrs[i]);
                    }
                    else if (smrs[i].name.Contains("leg"))
                    {
                        sourceMeshDic.Add(BodyPosition.BodyPosition_Leg, smrs[i]);
                    }
                    else if (smrs[i].name.Contains("face"))
                    {
                        sourceMeshDic.Add(BodyPosition.BodyPosition_Face, smrs[i]);
                    }
                }
                // Runs in a fixed order: weapon and wing models are cleared, UpdateEquipmentModel
                // runs, materials are swapped per role.body entry, and then each of the three
                // mount slots is equipped.
                ClearWeaponOrWingModel(info);
                UpdateEquipmentModel(false);
                ReplaceAllNetMaterial(role);
                // Each call starts its own asynchronous asset load, so the three mounts can finish
                // in any order and after the layer loops below.
                EquipArenaRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe);
                EquipArenaRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe);
                EquipArenaRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe);

                // Only renderers present at this moment are covered here. Weapons and wing that
                // finish loading later copy the animator object's layer in their own callbacks.
                // Layer 5 is Unity's built-in UI layer.
                SkinnedMeshRenderer[] list = animator.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                foreach (SkinnedMeshRenderer mr in list)
                {
                    mr.gameObject.layer = 5;
                }
                MeshRenderer[] list1 = animator.gameObject.GetComponentsInChildren<MeshRenderer>(true);
                foreach (MeshRenderer mr in list1)
                {
                    mr.gameObject.layer = 5;
                }
                // The SetRenderQueue component is added on the first build and reused on later
                // rebuilds, so repeated builds do not stack components.
                SetRenderQueue queue = animator.gameObject.GetComponent<SetRenderQueue>();
                if (queue == null)
                {
                    queue = animator.gameObject.AddComponent<SetRenderQueue>();
                }

                if (queue != null)
                {
                    queue.isParticle = false;
                    queue.SetQueue(4000);
                }
            });
    }

    /// <summary>
    /// Wraps the wing data as a Wing-slot body entry so it goes through the same recording as
    /// equipment. The wing level becomes the enhancement level, and a null wing records nothing.
    /// </summary>
    public void AddExpArenaWings(ArenaWingData wing)
    {
        if (wing == null) return;

        ArenaRoleBody body = new ArenaRoleBody();
        body.pos = (int)BodyPosition.BodyPosition_Wing;
        body.infoId = wing.wingId;
        body.enhancelvl = (uint)wing.level;
        AddEquip(body);
    }


    /// <summary>
    /// Same wrapping as AddExpArenaWings, but recorded through the charm-dress rules, which keep
    /// only weapon and wing entries.
    /// </summary>
    public void AddExpArenaWingsCharmDress(ArenaWingData wing)
    {
        if (wing == null) return;

        ArenaRoleBody body = new ArenaRoleBody();
        body.pos = (int)BodyPosition.BodyPosition_Wing;
        body.infoId = wing.wingId;
        body.enhancelvl = (uint)wing.level;
        AddEquipCharmDress(body);
    }

    /// <summary>
    /// Records one body entry for a later build. Armor-slot entries (Armor, Boot, Head, Hand, Leg)
    /// are resolved through the equipment table, and that row's heroModel is loaded asynchronously.
    /// The child named by equipModel then supplies the SkinnedMeshRenderer stored for that slot.
    /// Weapon and wing entries are kept unchanged in arenaWeapOrwingDic, and any other position is
    /// ignored.
    /// </summary>
    public void AddEquip(ArenaRoleBody data)
    {
        if (data == null) return;
        if (data != null)
        {
            if (data.pos == (int)BodyPosition.BodyPosition_Armor || data.pos == (int)BodyPosition.BodyPosition_Boot || data.pos == (int)BodyPosition.BodyPosition_Head || data.pos == (int)BodyPosition.BodyPosition_Hand || data.pos == (int)BodyPosition.BodyPosition_Leg)
            {
                // An id missing from the equipment table leaves the slot's previous entry
                // untouched.
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                if (equip == null) return;

                LoadBaseModel(equip.heroModel, (GameObject model) =>
                {
                    if (this == null)
                    {
                        return;
                    }
                    // FindChild searches under the loaded model for the equipModel name. If that
                    // child is absent, the error is logged and the slot keeps its previous
                    // renderer.
                    Transform child = model.transform.FindChild(equip.equipModel);
                    if (null == child)
                    {
                        DebugUtil.LogError("装被表配置错误");
                        return;
                    }
                    SkinnedMeshRenderer smr = child.GetComponent<SkinnedMeshRenderer>();

                    // A later entry for the same slot replaces the earlier one. Since the stores
                    // happen in load callbacks, the last load to finish decides the slot.
                    if (equipments.ContainsKey((BodyPosition)data.pos))
                    {
                        equipments[(BodyPosition)data.pos] = smr;
                    }
                    else
                    {
                        equipments.Add((BodyPosition)data.pos, smr);
                    }
                });
            }
            else if (data.pos == (int)BodyPosition.BodyPosition_WeaponLeft || data.pos == (int)BodyPosition.BodyPosition_WeaponRight || data.pos == (int)BodyPosition.BodyPosition_Wing)
            {
                // An id of 0 means no item for this slot. Returning keeps any record already
                // stored for the slot rather than clearing it.
                if(data.infoId == 0)    //旧坐骑表 没坐骑使用 魅力時装
                {
                    return;
                }

                // Stored as the raw record, not a model: EquipArenaRoleWeaponOrWing later reads
                // infoId and enhancelvl from it to pick the asset.
                if (arenaWeapOrwingDic.ContainsKey((BodyPosition)data.pos))
                {
                    arenaWeapOrwingDic[(BodyPosition)data.pos] = data;
                }
                else
                {
                    arenaWeapOrwingDic.Add((BodyPosition)data.pos, data);
                }
            }
        }
        else//卸载
        {
            if (data.pos == (int)BodyPosition.BodyPosition_Armor || data.pos == (int)BodyPosition.BodyPosition_Boot || data.pos == (int)BodyPosition.BodyPosition_Head || data.pos == (int)BodyPosition.BodyPosition_Hand || data.pos == (int)BodyPosition.BodyPosition_Leg)
            {
                equipments.Remove((BodyPosition)data.pos);
            }
            else if (data.pos == (int)BodyPosition.BodyPosition_WeaponLeft || data.pos == (int)BodyPosition.BodyPosition_WeaponRight || data.pos == (int)BodyPosition.BodyPosition_Wing)
            {
                arenaWeapOrwingDic.Remove((BodyPosition)data.pos);
            }
        }

    }

    /// <summary>
    /// Charm-dress variant of AddEquip. Only weapon and wing entries are recorded, overwriting by
    /// slot, and armor-slot entries are not recorded.
    /// </summary>
    public void AddEquipCharmDress(ArenaRoleBody data)
    {
        if (data == null) return;
        if (data != null)
        {
  
              if (data.pos == (int)BodyPosition.BodyPosition_WeaponLeft || data.pos == (int)BodyPosition.BodyPosition_WeaponRight || data.pos == (int)BodyPosition.BodyPosition_Wing)
            {
                // A zero id leaves the slot without a new record and keeps any earlier one.
                if(data.infoId == 0)   //坐骑为0 玩家没旧时装 
                {
                    return;
                }
                if (arenaWeapOrwingDic.ContainsKey((BodyPosition)data.pos))
                {
                    arenaWeapOrwingDic[(BodyPosition)data.pos] = data;
                }
                else
                {
                    arenaWeapOrwingDic.Add((BodyPosition)data.pos, data);
                }
            }
        }
        else//卸载
        {
            if (data.pos == (int)BodyPosition.BodyPosition_Armor || data.pos == (int)BodyPosition.BodyPosition_Boot || data.pos == (int)BodyPosition.BodyPosition_Head || data.pos == (int)BodyPosition.BodyPosition_Hand || data.pos == (int)BodyPosition.BodyPosition_Leg)
            {
                equipments.Remove((BodyPosition)data.pos);
            }
            else if (data.pos == (int)BodyPosition.BodyPosition_WeaponLeft || data.pos == (int)BodyPosition.BodyPosition_WeaponRight || data.pos == (int)BodyPosition.BodyPosition_Wing)
            {
                arenaWeapOrwingDic.Remove((BodyPosition)data.pos);
            }
        }

    }

    /// <summary>
    /// Resolves two strings for one mount slot: the asset to load (equipPath) and the node under
    /// the animator to hang it on (equipNodePath). The asset is loaded and attached only when both
    /// are non-empty. A weapon slot without a recorded entry falls back to the occupation's default
    /// equipment, while the wing slot has no default asset. The method also overwrites curInfo with
    /// occInfo.
    /// </summary>
    public void EquipArenaRoleWeaponOrWing(BodyPosition pos, OccupationInfo occInfo, bool safe)
    {
        string equipPath = "";
        string equipNodePath = "";
        ArenaRoleBody arenaRoleBody=null;
        curInfo = occInfo;
        if (pos == BodyPosition.BodyPosition_WeaponLeft)
        {
            // For the left weapon, the recorded id is used if present, otherwise entry 0 of
            // occInfo.baseEquips. If that text is not a number, TryParse sets equipInfoId to 0.
            int equipInfoId = 0;
            if (arenaWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponLeft))
            {
                 arenaRoleBody = arenaWeapOrwingDic[pos];
                 equipInfoId = arenaRoleBody.infoId;
            }
            else
            {
                int.TryParse(occInfo.baseEquips[0], out equipInfoId);
            }

            // A missing table row or an empty equipModel ends the call before anything is
            // destroyed, so the node's existing weapon stays in place.
            EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipInfoId);
            if (equipBaseInfo == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(equipBaseInfo.equipModel))
            {
                return;
            }

            // The enhance-model row is keyed by the same id. Without it, equipPath stays empty and
            // nothing is loaded.
            EnhanceWeaponModelInfo model = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipInfoId);

            if (equipBaseInfo != null && model != null)
            {
                // Default equipment has no record, so its enhancement level is 0.
                uint enhancevl = arenaRoleBody == null ? 0 : arenaRoleBody.enhancelvl;
                equipPath = Singleton<ToolHelper>.Instance.GetEquipModel(model, equipBaseInfo, enhancevl);
                equipNodePath = Singleton<ToolHelper>.Instance.GetWeaponPath(occInfo, equipBaseInfo, safe, pos);
            }
        }
        else if (pos == BodyPosition.BodyPosition_WeaponRight)
        {
            int equipInfoId = 0;
            if (arenaWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponRight))
            {
                arenaRoleBody = arenaWeapOrwingDic[pos];
                equipInfoId = arenaRoleBody.infoId;
            }
            else
            {
                // The right weapon falls back to entry 3 of baseEquips. An empty entry ends the
                // call with no weapon mounted on that side.
                string infoStr = occInfo.baseEquips[3];
                
                if (string.IsNullOrEmpty(infoStr))
                {
                    return;
                }
                int.TryParse(infoStr, out equipInfoId);
            }
           

            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipInfoId);
            if (equipInfo == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(equipInfo.equipModel))
            {
                return;
            }

            EnhanceWeaponModelInfo model = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipInfoId);

            if (equipInfo != null && model != null)
            {
                uint enhancevl = arenaRoleBody == null ? 0 : arenaRoleBody.enhancelvl;
                equipPath = Singleton<ToolHelper>.Instance.GetEquipModel(model, equipInfo, enhancevl);

                // In the split-package edition, when the asset is not present locally, the id is
                // rounded down to its hundred by integer division and 1 is added: for example,
                // 12345 / 100 * 100 + 1 = 12301. That row's equipModel becomes the path directly.
                // If that row is missing, the earlier path is kept.
                if (MiracleGameManager.Instance.isSplitPackageEdition && 
                    !MiracleResourceManager.Instance.IsResExists(equipPath,MiracleEnumType.TargetType.WEAPON, typeof(GameObject)) )
                {
                    equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipInfoId/100*100 + 1);
                    if(equipInfo != null)
                    {
                        equipPath = equipInfo.equipModel;
                    }
                }
                equipNodePath = Singleton<ToolHelper>.Instance.GetWeaponPath(occInfo, equipInfo, safe, pos);
            }
        }
        else if (pos == BodyPosition.BodyPosition_Wing)
        {
            // The wing slot has no default, so without a record equipPath stays empty and nothing
            // is mounted, even though the node path is still read below.
            if (arenaWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_Wing))
            {
                WingInfo wingInfo = InfoMgr<WingInfo>.Instance.GetInfo(arenaWeapOrwingDic[pos].infoId);
                if (wingInfo != null)
                {
                    equipPath = wingInfo.model;
                }
                // Same split-package fallback as the right weapon, applied to the wing table; for
                // example, a wing id of 20517 falls back to 20501.
                if (MiracleGameManager.Instance.isSplitPackageEdition && 
                    !MiracleResourceManager.Instance.IsResExists(equipPath, MiracleEnumType.TargetType.WING, typeof(GameObject)))
                {
                    wingInfo = InfoMgr<WingInfo>.Instance.GetInfo(arenaWeapOrwingDic[pos].infoId/100 * 100 + 1);
                    if (wingInfo != null)
                    {
                        equipPath = wingInfo.model;
                    }
                }
            }
            // The wing mount node comes from entry 7 of baseEquips whether or not a wing is
            // recorded.
            equipNodePath = occInfo.baseEquips[7];
        }

        // Both strings must be set. The node's previous children are destroyed only here, just
        // before the new load starts, so a slot that resolves nothing keeps its old model.
        if (!string.IsNullOrEmpty(equipNodePath) && !string.IsNullOrEmpty(equipPath))
        {
            // child is captured by the load callbacks below, so the new object is parented to the
            // node resolved at this moment.
            Transform child = animator.transform.FindChild(equipNodePath);
            Singleton<ToolHelper>.Instance.DestroyTransChilds(child);
            // 装备
            {
                if (pos == BodyPosition.BodyPosition_Wing)
                {
                    MiracleResourceManager.Instance.LoadAssetBundle(equipPath,MiracleEnumType.TargetType.WING, typeof(GameObject),(UnityEngine.Object asset)=>{
                        if(this == null)
                        {
                            return;
                        }
                        // Instantiate makes a fresh copy of the loaded asset, so each mount gets
                        // its own object under the node.
                        GameObject obj = Instantiate(asset) as GameObject;
                        // The prefab's local scale is read before reparenting because assigning
                        // transform.parent keeps world scale and would change localScale.
                        // Restoring it afterwards keeps the wing's authored size under the node.
                        Vector3 localScale = obj.transform.localScale;
                        obj.transform.parent = child;
                        obj.transform.localRotation = Quaternion.identity;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = localScale;
                        Animator anim = obj.GetComponent<Animator>();
                        // The wing animator lookup name is the asset path with "Wing" appended; a
                        // path "w01" gives "w01Wing".
                        string wingName = equipPath + "Wing";
                        EquipWingAnimator(anim, wingName, null);
                        SkinnedMeshRenderer[] list = obj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                        foreach (SkinnedMeshRenderer mr in list)
                        {
                            // Renderers take the animator object's layer, so a wing that loads
                            // after the body build is culled by cameras the same way as the rest
                            // of the character.
                            mr.gameObject.layer = animator.gameObject.layer;
                        }
                        MeshRenderer[] list1 = obj.GetComponentsInChildren<MeshRenderer>(true);
                        foreach (MeshRenderer mr in list1)
                        {
                            mr.gameObject.layer = animator.gameObject.layer;
                        }
                        // The render-queue component is looked up or added again and
                        // SetQueue(4000) is called again each time a wing load finishes.
                        SetRenderQueue queue = animator.gameObject.GetComponent<SetRenderQueue>();
                        if (queue == null)
                        {
                            queue = animator.gameObject.AddComponent<SetRenderQueue>();
                        }

                        if (queue != null)
                        {
                            queue.isParticle = false;
                            queue.SetQueue(4000);
                        }
                         
                    });
                }
                else
                {
                    // Unlike the wing, weapons are forced to unit local scale under the node, and
                    // their renderers likewise copy the animator object's layer.
                    MiracleResourceManager.Instance.LoadAssetBundle(equipPath, MiracleEnumType.TargetType.WEAPON, typeof(GameObject), (UnityEngine.Object asset) =>
                    {
                        if (this != null)
                        {
                            DebugUtil.LogWarning("Load Weapon =" + equipPath);
                            GameObject obj = Instantiate(asset) as GameObject;
                            obj.transform.parent = child;
                            obj.transform.localRotation = Quaternion.identity;
                            obj.transform.localPosition = Vector3.zero;
                            obj.transform.localScale = Vector3.one;
                            SkinnedMeshRenderer[] list = obj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                            foreach (SkinnedMeshRenderer mr in list)
                            {
                                mr.gameObject.layer = animator.gameObject.layer;
                            }
                            MeshRenderer[] list1 = obj.GetComponentsInChildren<MeshRenderer>(true);
                            foreach (MeshRenderer mr in list1)
                            {
                                mr.gameObject.layer = animator.gameObject.layer;
                            }
                            SetRenderQueue queue = animator.gameObject.GetComponent<SetRenderQueue>();
                            if (queue == null)
                            {
                                queue = animator.gameObject.AddComponent<SetRenderQueue>();
                            }

                            if (queue != null)
                            {
                                queue.isParticle = false;
                                queue.SetQueue(4000);
                            }

                        }
                    });
                }
            }
        }
    }

 
    /// <summary>
    /// Swaps a run of materials on the body renderer for one armor-slot entry according to its
    /// enhancement level. For each slot, materailDic gives the first material index (start) and the
    /// count (length). The table's preName lists that many base names separated by '#', and each
    /// name gets the level-dependent suffix from GetEquipModel_Sufix. A slot not in materailDic or
    /// a missing table row changes nothing.
    /// </summary>
    private void ReplaceNetMat(ArenaRoleBody data)
    {
        if (data!=null && materailDic.ContainsKey((BodyPosition)data.pos))
        {
            EnhanceEquipModelInfo equipInfo = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(data.infoId);

            if (equipInfo != null)
            {
                offsetIndex offset = materailDic[(BodyPosition)data.pos];
                // 要替换的名称
                string[] preNames = equipInfo.preName.Split(new char[] { '#' });
 
                // A mismatch between the number of '#'-separated names and the slot's length
                // leaves every material unchanged.
                if (preNames.Length == offset.length)
                {
                    // The renderer is fetched lazily from the animator's object and cached in the
                    // field for later calls.
                    if (null == skinnedMeshRenderer)
                    {
                        skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
                    }
                    string sufix = Singleton<ToolHelper>.Instance.GetEquipModel_Sufix(equipInfo, data.enhancelvl);
                    // Renderer.materials returns a copy of the array, so changes are made on temp
                    // and assigned back at the end. Writing into the returned array alone would
                    // not reach the renderer.
                    Material[] temp = new Material[skinnedMeshRenderer.materials.Length];

                    for (int i = 0; i < skinnedMeshRenderer.materials.Length; i++)
                    {
                        temp[i] = skinnedMeshRenderer.materials[i];
                    }
                    StringJoinner joinner = new StringJoinner();
                    // For example, with start 2, length 2, preName "a#b" and suffix "_3", "a_3" is
                    // loaded into index 2 and "b_3" into index 3. If the renderer has only 3
                    // materials, index 3 is skipped and nothing is loaded for "b".
                    for (int i = 0; i < offset.length; i++)
                    {
                        if (offset.start + i < skinnedMeshRenderer.materials.Length)
                        {
                            // The joinner is reused for each name, so it is cleared first;
                            // otherwise names would accumulate.
                            joinner.Clear();
                            joinner += preNames[i];
                            joinner += sufix;
                            Singleton<ToolHelper>.Instance.LoadMaterail(joinner, ref temp[offset.start + i]);
                        }
                    }
                    // Assigning the array back is what makes the swapped materials appear on the
                    // renderer.
                    skinnedMeshRenderer.materials = temp;

                }
            }
        }
    }
    /// <summary>
    /// Applies ReplaceNetMat to each body entry in list order, and null entries are skipped inside
    /// it. When two entries share a slot, the later entry's materials are applied last.
    /// </summary>
    private void ReplaceAllNetMaterial(ArenaRole role)
    {
        for (int i = 0; i < role.body.Count; i++)
        {
            ReplaceNetMat(role.body[i]);
        }
    }
    #region 擂台赛  联赛 排行榜 战力榜
    /// <summary>
    /// Entry point for a ranking record. A positive fashionId sends the wing and every body entry
    /// through the charm-dress rules and builds through CreateNetCharactorCharmDress. Otherwise the
    /// method counts the armor-slot entries whose id is non-zero and found in the equipment table,
    /// then preloads each one's hero model. When the last load reports back, it records the wing
    /// and all entries through AddEquip and runs the three-argument build.
    /// </summary>
    public void CreateNetCharacter(RankRoleInfo role, OccupationInfo info)
    {
        if (role.fashionId > 0)
        {
            AddExpRankWingsCharmDress(role.wing);
            for (int i = 0; i < role.body.Count; i++)
            {
                AddEquipCharmDress(role.body[i]);
            }
            CreateNetCharactorCharmDress(info, (int)role.fashionId, true);
            return;
        }

        // These fields are shared with the load callbacks below, which compare loadBaseModelCount
        // against totalBaseModelCount.
        takedCharmDress = false;
        loadBaseModelCount = 0;
        totalBaseModelCount = 0;
        // The counting pass uses the same filter as the loading pass below, so the expected total
        // equals the number of loads that will be requested. For example, Head and Armor entries
        // with known ids plus a Leg entry with id 0 give a total of 2.
        for(int i=0;i<role.body.Count;i++)
        {
            RankRoleBody body = role.body[i];
            if (body != null && body.infoId != 0)
            {
                if (body.pos == (int)BodyPosition.BodyPosition_Armor || body.pos == (int)BodyPosition.BodyPosition_Boot || body.pos == (int)BodyPosition.BodyPosition_Head || body.pos == (int)BodyPosition.BodyPosition_Hand || body.pos == (int)BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(body.infoId);

                    if (equip != null)
                    {
                        totalBaseModelCount++;
                    }
                }
            }
        }
        // With no armor to preload, for example in a record holding only weapons, recording and
        // building happen at once.
        if (totalBaseModelCount == 0)
        {
            AddExpRankWings(role.wing);
            for (int i = 0; i < role.body.Count; i++)
            {
                if (MiracleGameManager.Instance.isSplitPackageEdition)
                {
                    AddEquip(role.body[i]);
                }
                else
                {
                    AddEquip(role.body[i]);
                }
            }
            CreateNetCharacter(role, info, true);
            return;
        }
        // Here the loads serve only as a completion signal, and the loaded model is not read.
        for (int i = 0; i < role.body.Count; i++)
        {
            RankRoleBody body = role.body[i];
            if (body != null && body.infoId != 0)
            {
                if (body.pos == (int)BodyPosition.BodyPosition_Armor || body.pos == (int)BodyPosition.BodyPosition_Boot || body.pos == (int)BodyPosition.BodyPosition_Head || body.pos == (int)BodyPosition.BodyPosition_Hand || body.pos == (int)BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(body.infoId);

                    if (equip != null)
                    {
                        string modelStr = equip.heroModel;
                        LoadBaseModel(modelStr, (GameObject model) =>
                        {
                            if(this == null)
                            {
                                return;
                            }
                            loadBaseModelCount++;
                            // The build starts in whichever callback brings the count to the
                            // total. With a total of 2, that is the second load to finish,
                            // whichever piece it belongs to.
                            if (loadBaseModelCount == totalBaseModelCount)
                            {
                                AddExpRankWings(role.wing);
                                for (int j = 0; j < role.body.Count;j++ )
                                {
                                    AddEquip(role.body[j]);
                                }
                                CreateNetCharacter(role,info,true);
                            }
                        });
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same flow as the RankRoleInfo overload, for a Top1EquipInfo record. In the fashion branch,
    /// the wing goes through AddExpRankWings rather than its charm-dress variant.
    /// </summary>
    public void CreateNetCharacter(Top1EquipInfo role, OccupationInfo info)
    {
        if (role.fashionId > 0)
        {
            AddExpRankWings(role.wing);
            for (int i = 0; i < role.body.Count; i++)
            {
                // Each Top1 body is copied into a new RankRoleBody before charm-dress recording
                // instead of being passed directly.
                RankRoleBody dress = new RankRoleBody();
                dress.pos = role.body[i].pos;
                dress.enhancelvl = role.body[i].enhancelvl;
                dress.infoId = role.body[i].infoId;
                dress.powerOnlvl = role.body[i].powerOnlvl;
                AddEquipCharmDress(dress);
            }
            CreateNetCharactorCharmDress(info, (int)role.fashionId, true);
            return;
        }

        takedCharmDress = false;
        loadBaseModelCount = 0;
        totalBaseModelCount = 0;
        for(int i=0;i<role.body.Count;i++)
        {
            Top1EquipInfo.Body body = role.body[i];
            if(body != null && body.infoId != 0)
            {
                if(body.pos == (int)BodyPosition.BodyPosition_Armor || body.pos == (int)BodyPosition.BodyPosition_Boot || body.pos == (int)BodyPosition.BodyPosition_Head || body.pos == (int)BodyPosition.BodyPosition_Hand || body.pos == (int)BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(body.infoId);

                    if (equip != null)
                    {
                        totalBaseModelCount++;
                    }
                }
            }
        }
        if (totalBaseModelCount == 0)
        {
            AddExpRankWings(role.wing);
            for (int i = 0; i < role.body.Count; i++)
            {
                // In the split-package edition, entries for which CheckEquipNeedIgnore returns
                // true are not recorded.
                if (MiracleGameManager.Instance.isSplitPackageEdition)
                {
                    if (!CheckEquipNeedIgnore(role.body[i]))
                    {
                        AddEquip(role.body[i]);
                    }
                }
                else
                {
                    AddEquip(role.body[i]);
                }
            }
            CreateNetCharacter(role, info ,true);
            return;
        }
        for(int i=0;i<role.body.Count;i++)
        {
            Top1EquipInfo.Body body = role.body[i];
            if(body != null && body.infoId != 0)
            {
                if(body.pos == (int)BodyPosition.BodyPosition_Armor || body.pos == (int)BodyPosition.BodyPosition_Boot || body.pos == (int)BodyPosition.BodyPosition_Head || body.pos == (int)BodyPosition.BodyPosition_Hand || body.pos == (int)BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(body.infoId);

                    if (equip != null)
                    {
                        string modelStr = equip.heroModel;
                        // As in the RankRoleInfo overload, the count is advanced once per finished
                        // load, and the build starts when it reaches the total counted above.
                        LoadBaseModel(modelStr, (GameObject model) =>
                        {
                            if(this == null)
                            {
                                return;
                            }
                            loadBaseModelCount++;
                            if (loadBaseModelCount == totalBaseModelCount)
                            {
                                AddExpRankWings(role.wing);
                                for (int j = 0; j < role.body.Count;j++ )
                                {
                                    AddEquip(role.body[j]);
                                }
                                CreateNetCharacter(role ,info ,true);
                            }
                        });
                    }
                }
            }
        }
    }
    /// <summary>
    /// 排行榜玩家resource.assetbundle版创建
    /// </summary>
    /// <param name="role">对象基本信息</param>
    /// <param name="info">Occ配置</param>
    public void CreateNetCharacter(Top1EquipInfo role,OccupationInfo info,bool safe)
    {
        // Same build sequence as SubCreateNetCharacter, but the mounts use
        // EquipRankRoleWeaponOrWing. Renderers take this component's own GameObject layer instead
        // of a fixed one, and no render-queue component is set here.
        LoadBaseModel(info.baseModel, (GameObject temp) =>
        {
            if(this == null)
            {
                return;
            }
            sourceMeshDic.Clear();
            curInfo = info;
            if (null != animator)
            {
                string fullPath = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
                MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(fullPath);
                MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (UnityEngine.Object asset)=>{
                    if(this == null)
                    {
                        return;
                    }
                    animator.runtimeAnimatorController = asset as RuntimeAnimatorController;
                });
            }
            SkinnedMeshRenderer[] smrs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            for (int i = 0; i < smrs.Length; i++)
            {
                if (smrs[i].name.Contains("helmet"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Head, smrs[i]);
                }
                else if (smrs[i].name.Contains("hand"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Hand, smrs[i]);
                }
                else if (smrs[i].name.Contains("foot"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Boot, smrs[i]);
                }
                else if (smrs[i].name.Contains("chest"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Armor, smrs[i]);
                }
                else if (smrs[i].name.Contains("leg"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Leg, smrs[i]);
                }
                else if (smrs[i].name.Contains("face"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Face, smrs[i]);
                }
            }
            ClearWeaponOrWingModel(info);
            UpdateEquipmentModel(false);
            ReplaceAllNetMaterial(role);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe);

            // Copying the host GameObject's layer lets the character render on whatever layer the
            // object holding this component was placed in.
            SkinnedMeshRenderer[] list = animator.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach(SkinnedMeshRenderer mr in list)
            {
                mr.gameObject.layer = gameObject.layer;
            }
            MeshRenderer[] list1 = animator.gameObject.GetComponentsInChildren<MeshRenderer>(true);
            foreach (MeshRenderer mr in list1)
            {
                mr.gameObject.layer = gameObject.layer;
            }
        });
    }

    /// <summary>
    /// 排行榜玩家resource.assetbundle版创建
    /// </summary>
    /// <param name="role">对象基本信息</param>
    /// <param name="info">Occ配置</param>
    public void CreateNetCharacter(RankRoleInfo role, OccupationInfo info, bool safe)
    {
        // Same sequence as the Top1EquipInfo overload; only the record type passed to
        // ReplaceAllNetMaterial differs.
        LoadBaseModel(info.baseModel, (GameObject temp) =>
        {
            if (this == null)
            {
                return;
            }
            sourceMeshDic.Clear();
            curInfo = info;
            if (null != animator)
            {
                string fullPath = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
                MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(fullPath);
                MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (UnityEngine.Object asset)=>{
                    if(this == null)
                    {
                        return;
                    }
                    animator.runtimeAnimatorController = asset as RuntimeAnimatorController;
                });
            }
            SkinnedMeshRenderer[] smrs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            for (int i = 0; i < smrs.Length; i++)
            {
                if (smrs[i].name.Contains("helmet"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Head, smrs[i]);
                }
                else if (smrs[i].name.Contains("hand"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Hand, smrs[i]);
                }
                else if (smrs[i].name.Contains("foot"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Boot, smrs[i]);
                }
                else if (smrs[i].name.Contains("chest"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Armor, smrs[i]);
                }
                else if (smrs[i].name.Contains("leg"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Leg, smrs[i]);
                }
                else if (smrs[i].name.Contains("face"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Face, smrs[i]);
                }
            }
            ClearWeaponOrWingModel(info);
            UpdateEquipmentModel(false);
            ReplaceAllNetMaterial(role);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe);

            SkinnedMeshRenderer[] list = animator.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer mr in list)
            {
                mr.gameObject.layer = gameObject.layer;
            }
            MeshRenderer[] list1 = animator.gameObject.GetComponentsInChildren<MeshRenderer>(true);
            foreach (MeshRenderer mr in list1)
            {
                mr.gameObject.layer = gameObject.layer;
            }
        });
    }

    //添加翅膀信息
    public void AddExpRankWings(RankWingData wing)
    {
        // The wing level is cast to uint for enhancelvl. A null wing records nothing and leaves
        // any earlier wing record in place.
        if (wing == null) return;

        RankRoleBody body = new RankRoleBody();
        body.pos = (int)BodyPosition.BodyPosition_Wing;
        body.infoId = wing.wingId;
        body.enhancelvl = (uint)wing.level;
        AddEquip(body);
    }

    //添加时装翅膀信息
    public void AddExpRankWingsCharmDress(RankWingData wing)
    {
        // Goes through AddEquipCharmDress, so a wing id of 0 leaves the slot without a new record.
        if (wing == null) return;

        RankRoleBody body = new RankRoleBody();
        body.pos = (int)BodyPosition.BodyPosition_Wing;
        body.infoId = wing.wingId;
        body.enhancelvl = (uint)wing.level;
        AddEquipCharmDress(body);
    }
    #endregion
}
