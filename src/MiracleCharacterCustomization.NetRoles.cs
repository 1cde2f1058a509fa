using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class MiracleCharacterCustomization : MonoBehaviour
{
    /// <summary>
    /// Records one slot change for a map role: a positive infoId equips, anything else unequips.
    /// Armour-type slots store a renderer found in the equipment model, weapon and wing slots keep
    /// the record itself, and any other slot value is ignored. Nothing is redrawn here; Replace
    /// rebuilds the model after calling this.
    /// </summary>
    public void AddEquip(MapRoleBody data)
    {
        BodyPosition bodyPos = (BodyPosition)data.pos;
        if (data.infoId > 0)//穿装备
        {
            if (bodyPos == BodyPosition.BodyPosition_Armor || bodyPos == BodyPosition.BodyPosition_Head || bodyPos == BodyPosition.BodyPosition_Hand
                    || bodyPos == BodyPosition.BodyPosition_Boot || bodyPos == BodyPosition.BodyPosition_Leg)
            {
                // The equipment entry gives two names: heroModel is the asset to load and
                // equipModel is the child inside it that holds this piece's mesh.
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                LoadBaseModel(equip.heroModel, delegate (UnityEngine.GameObject model)
                {
                    // Unity's overloaded == reports a destroyed component as null, so a load
                    // finishing after this character is gone stops here.
                    if (this == null) return;
                    Transform equipTemp = model.transform.FindChild(equip.equipModel);
                    // If the configured child is missing, the slot is left unchanged and only an
                    // error is logged.
                    if (null == equipTemp)
                    {
                        DebugUtil.LogError("装备表配置错误");
                        return;
                    }
                    SkinnedMeshRenderer tempRenderer = equipTemp.GetComponent<SkinnedMeshRenderer>();
                    // The entry is written only inside this callback, so the slot holds the new
                    // renderer just after LoadBaseModel invokes it; the indexer replaces any
                    // earlier piece in the slot.
                    equipments[bodyPos] = tempRenderer;
                });
            }
            else if (bodyPos == BodyPosition.BodyPosition_WeaponLeft
                || bodyPos == BodyPosition.BodyPosition_WeaponRight
                || bodyPos == BodyPosition.BodyPosition_Wing)
            {
                // Weapons and wings are only remembered here; no model is loaded for them in this
                // method.
                netWeapOrwingDic[bodyPos] = data;
            }
        }
        else//脱装备
        {
            if (bodyPos == BodyPosition.BodyPosition_Armor || bodyPos == BodyPosition.BodyPosition_Head || bodyPos == BodyPosition.BodyPosition_Hand
                    || bodyPos == BodyPosition.BodyPosition_Boot || bodyPos == BodyPosition.BodyPosition_Leg)
            {
                // Removing a slot that holds nothing changes nothing, so repeated unequips are
                // harmless.
                equipments.Remove(bodyPos);
            }
            else if (bodyPos == BodyPosition.BodyPosition_WeaponLeft
                || bodyPos == BodyPosition.BodyPosition_WeaponRight
                || bodyPos == BodyPosition.BodyPosition_Wing)
            {
                netWeapOrwingDic.Remove(bodyPos);
            }
        }
    }

    /// <summary>
    /// Variant of AddEquip for a role wearing a costume: equipping an armour-type slot changes
    /// nothing, weapon and wing records are still stored, and unequips of either kind still clear
    /// their table.
    /// </summary>
    public void AddEquipCharmDress(MapRoleBody data)
    {
        BodyPosition bodyPos = (BodyPosition)data.pos;
        if (data.infoId > 0)//穿装备
        {
            if (bodyPos == BodyPosition.BodyPosition_WeaponLeft
                || bodyPos == BodyPosition.BodyPosition_WeaponRight
                || bodyPos == BodyPosition.BodyPosition_Wing)
            {
                netWeapOrwingDic[bodyPos] = data;
            }
        }
        else//脱装备
        {
            if (bodyPos == BodyPosition.BodyPosition_Armor || bodyPos == BodyPosition.BodyPosition_Head || bodyPos == BodyPosition.BodyPosition_Hand
                    || bodyPos == BodyPosition.BodyPosition_Boot || bodyPos == BodyPosition.BodyPosition_Leg)
            {
                equipments.Remove(bodyPos);
            }
            else if (bodyPos == BodyPosition.BodyPosition_WeaponLeft
                || bodyPos == BodyPosition.BodyPosition_WeaponRight
                || bodyPos == BodyPosition.BodyPosition_Wing)
            {
                netWeapOrwingDic.Remove(bodyPos);
            }
        }
    }

    /// <summary>
    /// Applies one slot change to a live map role and redraws it. With a costume equipped
    /// (equipedFashionId above 0), armour equips return at once and unequips are cleared up front;
    /// the rest records the change through AddEquip, clears weapon and wing models, rebuilds the
    /// armour only when no costume is worn, reattaches the three weapon and wing slots and copies
    /// this object's layer onto every renderer.
    /// </summary>
    public void Replace(MapRoleBody data, MiracleNetRole netRole)
    {
        if(netRole.equipedFashionId > 0)
        {
            BodyPosition bodyPos = (BodyPosition)data.pos;
            if (data.infoId > 0)//穿装备
            {
                if (bodyPos == BodyPosition.BodyPosition_Armor || bodyPos == BodyPosition.BodyPosition_Head || bodyPos == BodyPosition.BodyPosition_Hand
                        || bodyPos == BodyPosition.BodyPosition_Boot || bodyPos == BodyPosition.BodyPosition_Leg)
                {
                    // Armour equips under a costume are dropped entirely: neither equipments nor
                    // the model changes.
                    return;
                }
            }
            else//脱装备
            {
                if (bodyPos == BodyPosition.BodyPosition_Armor || bodyPos == BodyPosition.BodyPosition_Head || bodyPos == BodyPosition.BodyPosition_Hand
                        || bodyPos == BodyPosition.BodyPosition_Boot || bodyPos == BodyPosition.BodyPosition_Leg)
                {
                    equipments.Remove(bodyPos);
                }
                else if (bodyPos == BodyPosition.BodyPosition_WeaponLeft
                    || bodyPos == BodyPosition.BodyPosition_WeaponRight
                    || bodyPos == BodyPosition.BodyPosition_Wing)
                {
                    netWeapOrwingDic.Remove(bodyPos);
                }
            }
        }     
        // When the local hero is on map 303 no redraw happens, though any removals made above have
        // already taken effect.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId == 303) return;
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(netRole.occupation);

        // Under a costume this call only sees weapon, wing or unequip records, since armour equips
        // returned earlier.
        AddEquip(data);

        // Existing weapon and wing models are cleared before EquipNetRoleWeaponOrWing reattaches
        // them below.
        ClearWeaponOrWingModel(info);

        if (netRole.equipedFashionId <= 0)
        {
            // The armour is rebuilt at once from whatever equipments holds at this moment.
            UpdateEquipmentModel(false);
            ReplaceNetMat(netRole.mapRoleBodyEquips);
            BodyPosition putPos = (BodyPosition)data.pos;
            if (data.infoId > 0 && (putPos == BodyPosition.BodyPosition_Armor || putPos == BodyPosition.BodyPosition_Head || putPos == BodyPosition.BodyPosition_Hand
                    || putPos == BodyPosition.BodyPosition_Boot || putPos == BodyPosition.BodyPosition_Leg))
            {
                // AddEquip stores the new piece's renderer only inside its own load callback, so
                // this second load of the same model writes the slot itself and then rebuilds the
                // armour and reapplies materials once the renderer is in place.
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                LoadBaseModel(equip.heroModel, delegate (UnityEngine.GameObject model)
                {
                    // Skips the late rebuild if the character was destroyed or put on a costume
                    // while the model was loading.
                    if (this == null || netRole.equipedFashionId > 0) return;
                    Transform equipTemp = model.transform.FindChild(equip.equipModel);
                    if (null == equipTemp) return;
                    equipments[putPos] = equipTemp.GetComponent<SkinnedMeshRenderer>();
                    UpdateEquipmentModel(false);
                    ReplaceNetMat(netRole.mapRoleBodyEquips);
                });
            }
        }

        // The third argument is true when the role is flagged isHeroSafe or Mount; all three slots
        // are reattached with the same flag.
        EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, (netRole.isHeroSafe || netRole.Mount));
        EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, (netRole.isHeroSafe || netRole.Mount));
        EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, (netRole.isHeroSafe || netRole.Mount));

        // Passing true includes inactive children, so hidden pieces also take this object's layer.
        foreach (SkinnedMeshRenderer item in animator.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true))
        {
            item.gameObject.layer = gameObject.layer;
        }

        foreach (MeshRenderer item in animator.gameObject.GetComponentsInChildren<MeshRenderer>(true))
        {
            item.gameObject.layer = gameObject.layer;
        }
    }

    /// <summary>
    /// Builds a remote player's standard look: the occupation's base model is loaded and, in its
    /// callback, its slot meshes are indexed, the animator controller is requested, armour is
    /// rebuilt, per-slot materials from role.bodyinfo are applied and the weapon and wing slots are
    /// attached, each attachment moving all renderers onto the Player layer.
    /// </summary>
    public void CreateNetCharacter(MiracleNetRoleInfo role, OccupationInfo info, bool safe, bool isNet = true)
    {
        LoadBaseModel(info.baseModel, delegate (GameObject temp)
        {
            if (this == null) return;
            // Cleared first so the Add calls below start from an empty table; two renderers
            // mapping to the same slot would make Add fail on the repeated key.
            sourceMeshDic.Clear();
            curInfo = info;
            if (null != animator)
            {
                string path = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
                MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(path);
                // The controller is assigned whenever its bundle finishes loading, independently
                // of the mesh work that follows.
                MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate (Object asset)
                {
                    animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                });
            }
            SkinnedMeshRenderer[] meshs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            for (int i = 0; i < meshs.Length; i++)
            {
                // The first substring that matches in this order picks the slot, so a renderer
                // named for example hand_leg goes to Hand; renderers matching none of the six are
                // left out.
                if (meshs[i].name.Contains("helmet"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Head, meshs[i]);
                }
                else if (meshs[i].name.Contains("hand"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Hand, meshs[i]);
                }
                else if (meshs[i].name.Contains("foot"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Boot, meshs[i]);
                }
                else if (meshs[i].name.Contains("chest"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Armor, meshs[i]);
                }
                else if (meshs[i].name.Contains("leg"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Leg, meshs[i]);
                }
                else if (meshs[i].name.Contains("face"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Face, meshs[i]);
                }
            }

            // The material swap runs after UpdateEquipmentModel, so enhancement materials are
            // written onto the renderer as that call leaves it.
            ClearWeaponOrWingModel(info);

            UpdateEquipmentModel(false);

            ReplaceAllNetMaterial(role);

            // Each slot's callback reapplies the Player layer to every renderer, catching pieces
            // added by that attachment.
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe, isNet, delegate (GameObject gameModel)
            {
                SetNetRoleModelLayer();
            });
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe, isNet, delegate (GameObject gameModel)
            {
                SetNetRoleModelLayer();
            });
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe, isNet, delegate (GameObject gameModel)
            {
                SetNetRoleModelLayer();
            });
        });
    }

    /// <summary>
    /// Builds a remote player wearing a costume: the FashionDress whose faionDressId equals
    /// role.fashionID supplies one mesh asset, whose first skinned renderer is copied onto the
    /// animator's renderer and bound to its bones before weapons and wings are attached.
    /// </summary>
    public void CreateNetCharacterCharmDress(MiracleNetRoleInfo role, OccupationInfo info, bool safe, bool isNet = true)
    {
        int infoId = 0;
        // A linear scan over every entry: if several share the costume id the last one enumerated
        // wins, and with no match infoId stays 0 and GetInfo(0) is used.
        foreach (KeyValuePair<int, FashionDress> item in InfoMgr<FashionDress>.Instance.InfoDic)
        {
            if (item.Value.faionDressId == role.fashionID)
            {
                infoId = item.Value.id;
            }
        }

        string charmDressModel = InfoMgr<FashionDress>.Instance.GetInfo(infoId).mesh;

        LoadBaseModel(charmDressModel, delegate (GameObject temp)
        {
            if (this == null) return;
            curInfo = info;
            // Left empty on this path, since no per-slot meshes are indexed from the costume.
            sourceMeshDic.Clear();
            if (null != animator)
            {
                string path = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
                MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(path);
                MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate (Object asset)
                {
                    // Skips the assignment if the component or its animator has been destroyed by
                    // the time the bundle arrives.
                    if (this != null && animator != null)
                        animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                });
            }
            SkinnedMeshRenderer[] meshs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            // Only the first skinned renderer of the costume model is used; the model must contain
            // at least one, or indexing element 0 throws.
            charmDressMR = meshs[0];
            takedCharmDress = true;

            ClearWeaponOrWingModel(info);

            // Reuses the animator object's own renderer, adding one if absent, so the costume
            // draws on the same object as the body.
            skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
            if (null == skinnedMeshRenderer)
            {
                skinnedMeshRenderer = animator.gameObject.AddComponent<SkinnedMeshRenderer>();
            }

            // Shared mesh and materials are assigned, so no per-renderer material copies are made
            // here.
            skinnedMeshRenderer.sharedMesh = charmDressMR.sharedMesh;
            skinnedMeshRenderer.sharedMaterials = charmDressMR.sharedMaterials;
            // CharmDressBindBones fills bones, which must happen before that list is copied into
            // the renderer on the next line.
            CharmDressBindBones();
            skinnedMeshRenderer.bones = bones.ToArray();

            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe, isNet, delegate (GameObject gameModel)
            {
                SetNetRoleModelLayer();
            });
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe, isNet, delegate (GameObject gameModel)
            {
                SetNetRoleModelLayer();
            });
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe, isNet, delegate (GameObject gameModel)
            {
                SetNetRoleModelLayer();
            });
        });
    }

    /// <summary>
    /// Puts every renderer under the animator, inactive ones included, on the layer named Player,
    /// whereas Replace and CreateMonster copy this object's own layer instead.
    /// </summary>
    private void SetNetRoleModelLayer()
    {
        foreach (SkinnedMeshRenderer item in animator.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true))
        {
            item.gameObject.layer = LayerMask.NameToLayer("Player");
        }

        foreach (MeshRenderer item in animator.gameObject.GetComponentsInChildren<MeshRenderer>(true))
        {
            item.gameObject.layer = LayerMask.NameToLayer("Player");
        }
    }

    /// <summary>
    /// Swaps the materials of one equipped slot to match its enhancement level. materailDic gives
    /// the slot's first material index and count, info.preName holds one '#'-separated prefix per
    /// material, and GetEquipModel_Sufix supplies the level suffix. Example: preName a#b with start
    /// 3 and length 2 loads a plus suffix into material 3 and b plus suffix into material 4. A slot
    /// without an entry, unknown equipment or a prefix count unequal to length leaves the materials
    /// alone.
    /// </summary>
    private void ReplaceNetMat(OtherRoleBody data)
    {
        if (null != data.equip)
        {
            if (materailDic.ContainsKey((BodyPosition)data.bodyPos))
            {
                EnhanceEquipModelInfo info = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(data.equip.infoId);

                if (null != info)
                {
                    offsetIndex index = materailDic[(BodyPosition)data.bodyPos];
                    string[] preName = info.preName.Split('#');
                    if (index.length == preName.Length)
                    {
                        if (null == skinnedMeshRenderer)
                        {
                            // Looked up here when the renderer has not been cached yet.
                            skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
                        }
                        string source = Singleton<ToolHelper>.Instance.GetEquipModel_Sufix(info, data.enhancelvl);

                        // Unity's materials getter returns a fresh array, so the edits go into
                        // this copy and the whole array is written back at the end; changing the
                        // getter's array alone would not reach the renderer.
                        Material[] mat = new Material[skinnedMeshRenderer.materials.Length];

                        for (int i = 0; i < skinnedMeshRenderer.materials.Length; i++)
                        {
                            mat[i] = skinnedMeshRenderer.materials[i];
                        }

                        for (int i = 0; i < index.length; i++)
                        {
                            // Indices past the renderer's material count are skipped rather than
                            // written.
                            if (index.start + i < skinnedMeshRenderer.materials.Length)
                                Singleton<ToolHelper>.Instance.LoadMaterail(string.Concat(preName[i], source), ref mat[index.start + i]);
                        }
                        skinnedMeshRenderer.materials = mat;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same slot bookkeeping as the MapRoleBody overload but for OtherRoleBody records: a non-null
    /// equip equips, a null one unequips, and weapons and wings go to otherWeapOrwingDic. loaded is
    /// always called with true; for armour it fires only after the model has loaded and the
    /// renderer is stored, and not at all if the child is missing or the component was destroyed.
    /// </summary>
    public void AddEquip(OtherRoleBody data, Action<bool> loaded = null)
    {
        if (null != data.equip)//穿装备
        {
            if (data.bodyPos == (uint)BodyPosition.BodyPosition_Armor || data.bodyPos == (uint)BodyPosition.BodyPosition_Head || data.bodyPos == (uint)BodyPosition.BodyPosition_Hand
                    || data.bodyPos == (uint)BodyPosition.BodyPosition_Boot || data.bodyPos == (uint)BodyPosition.BodyPosition_Leg)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.equip.infoId);
                LoadBaseModel(equip.heroModel, delegate (UnityEngine.GameObject model)
                {
                    if (this == null) return;
                    Transform equipTemp = model.transform.FindChild(equip.equipModel);
                    if (null == equipTemp)
                    {
                        DebugUtil.LogError("装被表配置错误");
                        return;
                    }
                    SkinnedMeshRenderer tempRenderer = equipTemp.GetComponent<SkinnedMeshRenderer>();
                    if (equipments.ContainsKey((BodyPosition)data.bodyPos))
                        equipments[(BodyPosition)data.bodyPos] = tempRenderer;
                    else
                        equipments.Add((BodyPosition)data.bodyPos, tempRenderer);
                    if (null != loaded) loaded(true);
                });
                return;
            }
            if (data.bodyPos == (uint)BodyPosition.BodyPosition_WeaponLeft || data.bodyPos == (uint)BodyPosition.BodyPosition_WeaponRight || data.bodyPos == (uint)BodyPosition.BodyPosition_Wing)
            {
                // A weapon or wing with infoId 0 or less is neither stored nor removed, so any
                // existing entry for that slot stays.
                if (data.equip.infoId > 0)
                {
                    if (otherWeapOrwingDic.ContainsKey((BodyPosition)data.bodyPos))
                        otherWeapOrwingDic[(BodyPosition)data.bodyPos] = data;
                    else
                        otherWeapOrwingDic.Add((BodyPosition)data.bodyPos, data);
                }
                if (null != loaded) loaded(true);
                return;
            }
            // Equips on any other slot are ignored but still report completion.
            if (null != loaded) loaded(true);
        }
        else//脱装备
        {
            if (data.bodyPos == (uint)BodyPosition.BodyPosition_Armor || data.bodyPos == (uint)BodyPosition.BodyPosition_Head || data.bodyPos == (uint)BodyPosition.BodyPosition_Hand
                     || data.bodyPos == (uint)BodyPosition.BodyPosition_Boot || data.bodyPos == (uint)BodyPosition.BodyPosition_Leg)
            {
                equipments.Remove((BodyPosition)data.bodyPos);
            }
            else if (data.bodyPos == (uint)BodyPosition.BodyPosition_WeaponLeft || data.bodyPos == (uint)BodyPosition.BodyPosition_WeaponRight || data.bodyPos == (uint)BodyPosition.BodyPosition_Wing)
            {
                otherWeapOrwingDic.Remove((BodyPosition)data.bodyPos);
            }
            if (null != loaded) loaded(true);
        }
    }

    /// <summary>
    /// Costume variant of the OtherRoleBody overload: armour equips are ignored, weapon and wing
    /// equips are stored when infoId is positive, and unequips clear either table; loaded is called
    /// with true on every path, directly within this call.
    /// </summary>
    public void AddEquipCharmDress(OtherRoleBody data, Action<bool> loaded = null)
    {
        if (null != data.equip)//穿装备
        {
            if (data.bodyPos == (uint)BodyPosition.BodyPosition_WeaponLeft || data.bodyPos == (uint)BodyPosition.BodyPosition_WeaponRight || data.bodyPos == (uint)BodyPosition.BodyPosition_Wing)
            {
                if (data.equip.infoId > 0)
                {
                    if (otherWeapOrwingDic.ContainsKey((BodyPosition)data.bodyPos))
                        otherWeapOrwingDic[(BodyPosition)data.bodyPos] = data;
                    else
                        otherWeapOrwingDic.Add((BodyPosition)data.bodyPos, data);
                }
                if (null != loaded) loaded(true);
                return;
            }
            if (null != loaded) loaded(true);
        }
        else//脱装备
        {
            if (data.bodyPos == (uint)BodyPosition.BodyPosition_Armor || data.bodyPos == (uint)BodyPosition.BodyPosition_Head || data.bodyPos == (uint)BodyPosition.BodyPosition_Hand
                     || data.bodyPos == (uint)BodyPosition.BodyPosition_Boot || data.bodyPos == (uint)BodyPosition.BodyPosition_Leg)
            {
                equipments.Remove((BodyPosition)data.bodyPos);
            }
            else if (data.bodyPos == (uint)BodyPosition.BodyPosition_WeaponLeft || data.bodyPos == (uint)BodyPosition.BodyPosition_WeaponRight || data.bodyPos == (uint)BodyPosition.BodyPosition_Wing)
            {
                otherWeapOrwingDic.Remove((BodyPosition)data.bodyPos);
            }
            if (null != loaded) loaded(true);
        }
    }

    /// <summary>
    /// Turns wing data into a wing-slot OtherRoleBody carrying wing.id as infoId and wing.level as
    /// enhancelvl, so it follows the same path as an equipped wing; a null wing adds nothing.
    /// </summary>
    public void AddExpNetWings(OtherRoleWingData wing)
    {
        if (wing != null)
        {
            OtherRoleBody wingBody = new OtherRoleBody();
            wingBody.equip = new OtherRoleItem();
            wingBody.bodyPos = (uint)BodyPosition.BodyPosition_Wing;
            wingBody.equip.infoId = wing.id;
            wingBody.enhancelvl = wing.level;
            AddEquip(wingBody, null);
        }
    }

    /// <summary>
    /// Runs ReplaceNetMat for each entry of role.bodyinfo in order; since each call reads and
    /// writes the renderer's materials, a later entry for the same range overwrites an earlier one.
    /// A null role changes nothing.
    /// </summary>
    private void ReplaceAllNetMaterial(MiracleNetRoleInfo role)
    {
        if (null != role)
        {
            int count = role.bodyinfo.Count;
            for (int i = 0; i < count; i++)
            {
                ReplaceNetMat(role.bodyinfo[i]);
            }
        }
    }

    /// <summary>
    /// Builds a monster from equipment records in two phases. First every armour-type entry with a
    /// positive infoId is counted and its equipment model loaded; the loaded models are not used
    /// here, the callbacks only count completions. When the last one reports, or at once if there
    /// are none, the equipment list and wing are recorded and the private CreateMonster builds the
    /// body.
    /// </summary>
    public void CreateMonster(List<MapRoleBody> datas, MapWingData wing,OccupationInfo info, bool isNet = true, bool _isEmployer = false)
    {
        isEmployer = _isEmployer;
        // These counters are fields shared with the ArenaRole CreateNetCharacter, so each build
        // resets them and only one such build runs at a time per component.
        loadBaseModelCount = 0;
        totalBaseModelCount = 0;
        for (int i = 0; i < datas.Count; i++)
        {
            MapRoleBody data = datas[i];
            BodyPosition bodyPos = (BodyPosition)data.pos;
            if (data.infoId > 0)//穿装备
            {
                if (bodyPos == BodyPosition.BodyPosition_Armor || bodyPos == BodyPosition.BodyPosition_Head || bodyPos == BodyPosition.BodyPosition_Hand
                    || bodyPos == BodyPosition.BodyPosition_Boot || bodyPos == BodyPosition.BodyPosition_Leg)
                {
                    totalBaseModelCount++;
                }
            }           
        }

        // With no armour to load, the finishing steps run directly and the method returns.
        if (totalBaseModelCount == 0)
        {
            AddExpEquips(datas);

            AddExpNetWings(wing);		

            CreateMonster(info, isNet);

            return;
        }
    
        for (int i = 0; i < datas.Count; i++)
        {
            MapRoleBody data = datas[i];
            BodyPosition bodyPos = (BodyPosition)data.pos;
            if (data.infoId > 0)//穿装备
            {
                if (bodyPos == BodyPosition.BodyPosition_Armor || bodyPos == BodyPosition.BodyPosition_Head || bodyPos == BodyPosition.BodyPosition_Hand
                    || bodyPos == BodyPosition.BodyPosition_Boot || bodyPos == BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                    string heroModel = equip.heroModel;
                    LoadBaseModel(heroModel, delegate (UnityEngine.GameObject model)
                    {
                        if (this == null) return;
                        // Example: with Head, Armor and Leg equipped, totalBaseModelCount is 3 and
                        // only the third callback to arrive runs the finishing steps; both loops
                        // use the same filter so the totals match.
                        loadBaseModelCount++;
                        if (loadBaseModelCount == totalBaseModelCount)
                        {
                            AddExpEquips(datas);

                            AddExpNetWings(wing);		

                            CreateMonster(info, isNet);
                        }
                    });
                }                  
            }     
        }    
    }

    /// <summary>
    /// Loads the occupation's base model and dresses it as the monster named by info.monsterId: the
    /// controller comes from the ProfessionAnimStateInfo the monster references, slot meshes are
    /// indexed as in CreateNetCharacter, armour is rebuilt, arena materials are applied, weapons
    /// and wings are attached with the flag false, and every renderer then takes this object's
    /// layer.
    /// </summary>
    private void CreateMonster(OccupationInfo info, bool isNet = true)
    {
        LoadBaseModel(info.baseModel, delegate (GameObject temp)
        {
            if (this == null) return;

            int monsterId = info.monsterId;
            curInfo = info;
            MonsterInfo monster = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);
            // A missing monster entry stops the build after curInfo is set but before
            // sourceMeshDic is touched.
            if (monster == null)
            {
                DebugUtil.LogError("Monster Info is null ,Id = " + monsterId);
                return;
            }
            sourceMeshDic.Clear();
            ProfessionAnimStateInfo profAnim = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(monster.animatorId);
            if (null != animator)
            {
                // Here the controller asset name is the animation entry's note field rather than
                // info.action.
                MiracleResourceManager.Instance.LoadAssetBundle(profAnim.note, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate (Object asset)
                {
                    animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                });
            }
            SkinnedMeshRenderer[] allMeshs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < allMeshs.Length; i++)
            {
                if (allMeshs[i].name.Contains("helmet"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Head, allMeshs[i]);
                }
                else if (allMeshs[i].name.Contains("hand"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Hand, allMeshs[i]);
                }
                else if (allMeshs[i].name.Contains("foot"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Boot, allMeshs[i]);
                }
                else if (allMeshs[i].name.Contains("chest"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Armor, allMeshs[i]);
                }
                else if (allMeshs[i].name.Contains("leg"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Leg, allMeshs[i]);
                }
                else if (allMeshs[i].name.Contains("face"))
                {
                    sourceMeshDic.Add(BodyPosition.BodyPosition_Face, allMeshs[i]);
                }
            }

            ClearWeaponOrWingModel(info);

            UpdateEquipmentModel(false);

            ReplaceAllMonsterMaterial();

            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, false, isNet);
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, false, isNet);
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, false, isNet);

            foreach (SkinnedMeshRenderer item in animator.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                item.gameObject.layer = gameObject.layer;
            }

            foreach (MeshRenderer item in animator.gameObject.GetComponentsInChildren<MeshRenderer>(true))
            {
                item.gameObject.layer = gameObject.layer;
            }
        });
    }

    /// <summary>
    /// The monster's id is read from this GameObject's name, so a name of 1024 gives id 1024 and a
    /// name that is not an unsigned number leaves 0. Materials change only if that id is in
    /// MiracleData.monsters with a non-empty mapArenaData.body.
    /// </summary>
    private void ReplaceAllMonsterMaterial()
    {
        uint monsterId = 0;
        uint.TryParse(gameObject.name, out monsterId);
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monsterId))
        {
            MiracleMonster monsterData = Singleton<MiracleData>.Instance.monsters[monsterId];
            if (monsterData.mapArenaData != null && monsterData.mapArenaData.body.Count > 0)
            {
                ReplaceMonsterMat(monsterData.mapArenaData.body);
            }
        }
    }

    /// <summary>
    /// Applies every body entry's material range on one copied array that is written back once at
    /// the end, so entries build on each other instead of each reading the renderer again.
    /// </summary>
    private void ReplaceMonsterMat(List<MapRoleBody> data)
    {
        Material[] mat = new Material[skinnedMeshRenderer.materials.Length];

        for (int i = 0; i < skinnedMeshRenderer.materials.Length; i++)
        {
            mat[i] = skinnedMeshRenderer.materials[i];
        }

        for (int j = 0; j < data.Count; j++)
        {
            if (materailDic.ContainsKey((BodyPosition)data[j].pos))
            {
                EnhanceEquipModelInfo info = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(data[j].infoId);
                if (null != info)
                {
                    offsetIndex index = materailDic[(BodyPosition)data[j].pos];
                    string[] preName = info.preName.Split('#');
                    if (index.length == preName.Length)
                    {
                        if (null == skinnedMeshRenderer)
                        {
                            skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
                        }
                        string source = "";
                        // The enhancement level picks the suffix tier: below 4 uses sufName[0], 4
                        // to 6 uses 1, 7 to 8 uses 2, 9 to 10 uses 3, 11 to 12 uses 4, 13 to 14
                        // uses 5, and 15 and up uses 6; for example level 10 uses sufName[3].
                        // sufName needs seven entries for the top tier.
                        if (data[j].enhancelvl >= 15)
                        {
                            source = info.sufName[6];
                        }
                        else if (data[j].enhancelvl >= 13)
                        {
                            source = info.sufName[5];
                        }
                        else if (data[j].enhancelvl >= 11)
                        {
                            source = info.sufName[4];
                        }
                        else if (data[j].enhancelvl >= 9)
                        {
                            source = info.sufName[3];
                        }
                        else if (data[j].enhancelvl >= 7)
                        {
                            source = info.sufName[2];
                        }
                        else if (data[j].enhancelvl >= 4)
                        {
                            source = info.sufName[1];
                        }
                        else
                        {
                            source = info.sufName[0];
                        }

                        for (int i = 0; i < index.length; i++)
                        {
                            if (index.start + i < skinnedMeshRenderer.materials.Length)
                            {
                                string matStr = preName[i] + source;
                                Singleton<ToolHelper>.Instance.LoadMaterail(matStr, ref mat[index.start + i]);
                                // Each replaced material is renamed to the composed name it was
                                // loaded from.
                                mat[index.start + i].name = matStr;
                            }
                        }
                    }
                }
            }
        }
        skinnedMeshRenderer.materials = mat;
    }

    /// <summary>
    /// Builds an arena opponent. With a costume (fashionId above 0) the wing and body entries are
    /// recorded and SubCreateNetCharactorCharmDress takes over at once. Otherwise takedCharmDress
    /// is cleared and, as in the public CreateMonster, the armour models are loaded and counted
    /// first; after the last one, or at once when there are none, the wing and body entries are
    /// recorded and SubCreateNetCharacter is called.
    /// </summary>
    public void CreateNetCharacter(ArenaRole role, OccupationInfo info, bool safe)
    {
        if (role.fashionId > 0)
        {
            AddExpArenaWingsCharmDress(role.wing);
            for (int i = 0; i < role.body.Count; i++)
            {
                AddEquip(role.body[i]);
            }
            SubCreateNetCharactorCharmDress(info, (int)role.fashionId, safe);
            return;
        }

        takedCharmDress = false;
        loadBaseModelCount = 0;
        totalBaseModelCount = 0;
        for (int i = 0; i < role.body.Count; i++)
        {
            ArenaRoleBody data = role.body[i];
            if (null != data)
            {
                if (data.pos == (uint)BodyPosition.BodyPosition_Armor || data.pos == (uint)BodyPosition.BodyPosition_Head || data.pos == (uint)BodyPosition.BodyPosition_Hand
                    || data.pos == (uint)BodyPosition.BodyPosition_Boot || data.pos == (uint)BodyPosition.BodyPosition_Leg)
                {
                    // Only non-null armour entries with a known EquipBaseInfo are counted,
                    // matching the checks in the load loop, so every counted piece starts exactly
                    // one load.
                    if (null != InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId))
                        totalBaseModelCount++;
                }
            }          
        }
        if (totalBaseModelCount == 0)
        {
            AddExpArenaWings(role.wing);

            for (int i = 0; i < role.body.Count; i++)
            {
                AddEquip(role.body[i]);
            }
            SubCreateNetCharacter(role, info, safe);
            return;
        }
        for (int i = 0; i < role.body.Count; i++)
        {
            ArenaRoleBody data = role.body[i];
            if (null != data)
            {
                if (data.pos == (uint)BodyPosition.BodyPosition_Armor || data.pos == (uint)BodyPosition.BodyPosition_Head || data.pos == (uint)BodyPosition.BodyPosition_Hand
                    || data.pos == (uint)BodyPosition.BodyPosition_Boot || data.pos == (uint)BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                    if (null != equip)
                    {
                        string heroModel = equip.heroModel;
                        LoadBaseModel(heroModel, delegate (UnityEngine.GameObject model)
                        {
                            if (this == null) return;
                            loadBaseModelCount++;
                            if (loadBaseModelCount == totalBaseModelCount)
                            {
                                // Recording happens inside the final callback, so the wing and all
                                // body entries are applied before SubCreateNetCharacter is called.
                                AddExpArenaWings(role.wing);

                                for (int j = 0; j < role.body.Count; j++)
                                {
                                    AddEquip(role.body[j]);
                                }
                                SubCreateNetCharacter(role, info, safe);
                            }
                        });
                    }                   
                }
            }           
        }
    }
}
