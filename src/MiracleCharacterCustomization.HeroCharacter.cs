/*
 * Builds the hero's visible model in one of two ways, both driven by asynchronous loads. In the
 * fashion-dress path, the first SkinnedMeshRenderer of a loaded dress model is copied onto the
 * animator's renderer. In the base-model path, the occupation's base model is split into
 * per-body-position source meshes before the equipment is applied. Weapons and wing are then
 * instantiated under bone transforms found on the animator. Work continues inside LoadBaseModel
 * and MiracleResourceManager.LoadAssetBundle callbacks, which share the fields curInfo,
 * sourceMeshDic, charmDressMR, takedCharmDress, skinnedMeshRenderer and the
 * loadBaseModelCount/totalBaseModelCount pair. The public CreateCharacter overloads pick the path
 * from the online hero's appearanceId: a value above zero means the dress path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Proto;

public partial class MiracleCharacterCustomization : MonoBehaviour
{
    /// <summary>
    /// Resolves the dress id, loads its mesh, and in the callback dresses the animator's renderer
    /// before equipping weapons and wing through EquipNetRoleWeaponOrWing; action runs only after
    /// all of that has been done.
    /// </summary>
    void CreateNetCharacter(OccupationInfo info, bool safe,  int fashionid, Action action = null, Action wingaction = null)
    {
        int id = 0;
        // The scan never breaks, so if several entries share the same faionDressId, the one
        // enumerated last supplies id; with no match, id stays 0 and entry 0 is looked up.
        foreach (KeyValuePair<int, FashionDress> kp in InfoMgr<FashionDress>.Instance.InfoDic)
        {
            if (kp.Value.faionDressId == fashionid)
            {
                id = kp.Value.id;
            }
        }
        string _mesh = InfoMgr<FashionDress>.Instance.GetInfo(id).mesh;
        LoadBaseModel(_mesh, delegate(GameObject temp)
        {
            // Unity's overloaded == reports a destroyed component as null, so a load that finishes
            // after this object is gone changes nothing.
            if (this == null)
                return;
            curInfo = info;
            sourceMeshDic.Clear();
            SkinnedMeshRenderer[] smrs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            // Only the first renderer is used, and inactive children count because of the true
            // argument; the dress model must contain at least one SkinnedMeshRenderer or indexing
            // smrs[0] throws.
            charmDressMR = smrs[0];
            takedCharmDress = true;

            ClearWeaponOrWingModel(info);

            // The animator object's own renderer is reused, or created if absent, so the dress
            // mesh always lands on the object the animator drives.
            skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
            if (null == skinnedMeshRenderer)
            {
                skinnedMeshRenderer = animator.gameObject.AddComponent<SkinnedMeshRenderer>();
            }
            // Mesh and materials are assigned before CharmDressBindBones so bone binding works
            // against the dress mesh rather than the previous one.
            skinnedMeshRenderer.sharedMesh = charmDressMR.sharedMesh;
            skinnedMeshRenderer.sharedMaterials = charmDressMR.sharedMaterials;
            CharmDressBindBones();

            // Left weapon, right weapon and wing are equipped in that order, each with the extra
            // flag set to true.
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe,true);
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe,true);
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe,true);
            SetMeshRenderParticleLayer(animator.gameObject, gameObject.layer);
            if (action != null) action();
        });
    }
    /// <summary>
    /// Same dress-loading sequence as CreateNetCharacter, but equips through
    /// EquipRankRoleWeaponOrWing and has no completion callback.
    /// </summary>
    void CreateNetCharactorCharmDress(OccupationInfo info, int appearId, bool safe = true)
    {
        int id = 0;
        foreach (KeyValuePair<int, FashionDress> kp in InfoMgr<FashionDress>.Instance.InfoDic)
        {
            if (kp.Value.faionDressId == appearId)
            {
                id = kp.Value.id;
            }
        }
        string _mesh = InfoMgr<FashionDress>.Instance.GetInfo(id).mesh;
        LoadBaseModel(_mesh, delegate(GameObject temp)
        {
            if (this == null)
                return;
            curInfo = info;
            sourceMeshDic.Clear();
            SkinnedMeshRenderer[] smrs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            charmDressMR = smrs[0];
            takedCharmDress = true;

            ClearWeaponOrWingModel(info);

            skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
            if (null == skinnedMeshRenderer)
            {
                skinnedMeshRenderer = animator.gameObject.AddComponent<SkinnedMeshRenderer>();
            }
            skinnedMeshRenderer.sharedMesh = charmDressMR.sharedMesh;
            skinnedMeshRenderer.sharedMaterials = charmDressMR.sharedMaterials;
            CharmDressBindBones();

            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe);
            SetMeshRenderParticleLayer(animator.gameObject, gameObject.layer);
        });
    }
    
    /// <summary>
    /// Dress-loading variant that also swaps in the occupation's animator controller and moves
    /// every renderer under the animator to layer 5 with render queue 4000.
    /// </summary>
    void SubCreateNetCharactorCharmDress(OccupationInfo info, int appearId, bool safe = true)
    {
        int id = 0;
        foreach (KeyValuePair<int, FashionDress> kp in InfoMgr<FashionDress>.Instance.InfoDic)
        {
            if (kp.Value.faionDressId == appearId)
            {
                id = kp.Value.id;
            }
        }
        string _mesh = InfoMgr<FashionDress>.Instance.GetInfo(id).mesh;
        LoadBaseModel(_mesh, delegate(GameObject temp)
        {
            if (this == null)
                return;
            curInfo = info;
            sourceMeshDic.Clear();
            // The controller arrives in its own callback, possibly after the mesh work below has
            // finished, so that callback checks this and animator again before assigning.
            if (null != animator)
            {
                // The full bundle path is resolved and its dependency paths are requested before
                // the controller bundle is loaded.
                string path = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
                MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(path);
                MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object asset)
                {
                    if (this != null && animator != null)
                    {
                        animator.runtimeAnimatorController = asset as RuntimeAnimatorController;
                    }
                });
            }
            // Without an animator there is nothing to dress, so the mesh, equipment and layer
            // steps are skipped entirely.
            if (null == animator)
                return;
            SkinnedMeshRenderer[] smrs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            charmDressMR = smrs[0];
            takedCharmDress = true;

            ClearWeaponOrWingModel(info);

            skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
            if (null == skinnedMeshRenderer)
            {
                skinnedMeshRenderer = animator.gameObject.AddComponent<SkinnedMeshRenderer>();
            }
            skinnedMeshRenderer.sharedMesh = charmDressMR.sharedMesh;
            skinnedMeshRenderer.sharedMaterials = charmDressMR.sharedMaterials;
            CharmDressBindBones();

            EquipArenaRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe);
            EquipArenaRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe);
            EquipArenaRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe);

            // Layers are set after the equip calls so that objects attached under the animator's
            // hierarchy by then also get layer 5; anything attached later by an asynchronous load
            // is not covered here.
            SkinnedMeshRenderer[] meshRenders1 = animator.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < meshRenders1.Length; i++)
            {
                meshRenders1[i].gameObject.layer = 5;
            }
            MeshRenderer[] meshRenders2 = animator.gameObject.GetComponentsInChildren<MeshRenderer>(true);
            for (int i = 0; i < meshRenders2.Length; i++)
            {
                meshRenders2[i].gameObject.layer = 5;
            }
            // Reuses an existing SetRenderQueue on the animator object or adds one, then marks it
            // non-particle and sets queue 4000.
            SetRenderQueue setRendQueuel = animator.gameObject.GetComponent<SetRenderQueue>();
            if (setRendQueuel == null)
                setRendQueuel = animator.gameObject.AddComponent<SetRenderQueue>();
            if (setRendQueuel != null)
            {
                setRendQueuel.isParticle = false;
                setRendQueuel.SetQueue(4000);
            }
        });
    }

    /// <summary>
    /// Entry point taking raw body-position data. With a dress appearance, every entry of datas
    /// goes to AddWing before CharmDressAddExpEquips; otherwise login chooses between AddExpEquips
    /// and AddExpEquipsUnloadCharmDress.
    /// </summary>
    public void CreateCharacter(OccupationInfo info, List<BodyPosData> datas, Action action = null, Action wingaction = null, bool login = true)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId > 0)
        {
            if (datas.Count > 0)
            {
                for (int i = 0; i < datas.Count; ++i)
                {
                    AddWing(datas[i]);
                }
            }
            CharmDressAddExpEquips(info, action, wingaction);
        }
        else
        {
            if (login)
            {
                AddExpEquips(info, datas, action, wingaction);
            }
            else
            {
                AddExpEquipsUnloadCharmDress(info, datas, action, wingaction);
            }
        }
    }

    /// <summary>
    /// True only when the wing slot exists and holds a non-null entry; ContainsKey runs first so
    /// the indexer cannot throw KeyNotFoundException.
    /// </summary>
    public bool HasWing()
    {
        return logWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_Wing) && logWeapOrwingDic[BodyPosition.BodyPosition_Wing] != null;
    }

    /// <summary>
    /// Applies ReplaceMaterial to each entry in list order; later entries see materials already
    /// changed by earlier ones.
    /// </summary>
    void ReplaceLoginMaterial(List<BodyPosData> datas)
    {
        for (int i = 0; i < datas.Count; ++i)
        {
            ReplaceMaterial(datas[i]);
        }
    }
    /// <summary>
    /// materailDic gives, per body position, a start slot and a count within skinnedMeshRenderer's
    /// material array. preName must split on '#' into exactly that many names, otherwise nothing
    /// changes. For example, with start 2, length 2, preName "a#b" and suffix s, slot 2 gets
    /// material "a"+s and slot 3 gets "b"+s.
    /// </summary>
    void ReplaceMaterial(BodyPosData data)
    {
        if (materailDic.ContainsKey((BodyPosition)data.pos))
        {
            EnhanceEquipModelInfo m_Enhance_Info = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo((int)data.infoId);
            if (m_Enhance_Info != null)
            {
                offsetIndex offset = materailDic[(BodyPosition)data.pos];
                string[] preArray = m_Enhance_Info.preName.Split('#');
                if (preArray.Length == offset.length)
                {
                    // The renderer is only fetched here, not created, so it must already exist on
                    // the animator object.
                    if (null == skinnedMeshRenderer)
                    {

                        skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
                    }

                    string _s = Singleton<ToolHelper>.Instance.GetEquipModel_Sufix(m_Enhance_Info, data.enhancelvl);
                    // sharedMaterials returns a copy in Unity, so the array is rebuilt and
                    // assigned back as a whole at the end; editing the returned array in place
                    // would not change the renderer.
                    Material[] mats = new Material[skinnedMeshRenderer.sharedMaterials.Length];
                    for (int i = 0; i < skinnedMeshRenderer.sharedMaterials.Length; ++i)
                    {
                        mats[i] = skinnedMeshRenderer.sharedMaterials[i];
                    }
                    for (int i = 0; i < offset.length; i++)
                    {
                        // Slots beyond the renderer's material count are skipped. With start 2,
                        // length 2 and only 3 materials, slot 3 is left out while slot 2 is still
                        // replaced.
                        if ((offset.start + i) < skinnedMeshRenderer.sharedMaterials.Length)
                        {
                            StringJoinner _helper = new StringJoinner();
                            _helper += preArray[i];
                            _helper += _s;
                            Singleton<ToolHelper>.Instance.LoadMaterail(_helper, ref mats[offset.start + i]);
                        }
                    }
                    skinnedMeshRenderer.sharedMaterials = mats;
                }
            }
        }
    }

    /// <summary>
    /// Works out a model name and an attach-bone path for one slot, then replaces whatever hangs
    /// under that bone with the newly loaded model. Saved entries in logWeapOrwingDic win over the
    /// occupation defaults, and a missing entry means enhance level 0.
    /// </summary>
    void EquipLoginWeaponOrWing(BodyPosition pos, OccupationInfo occInfo, bool safe, Action wingaction = null)
    {
        string equipsName = "";
        string wehponRoot = "";
        BodyPosData data = null;
        curInfo = occInfo;
        if (pos == BodyPosition.BodyPosition_WeaponLeft)
        {

            int equipID = 0;

            if (logWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponLeft))
            {
                equipID = (int)logWeapOrwingDic[pos].infoId;
                data = logWeapOrwingDic[pos];
            }
            else
            {
                // The default left weapon comes from baseEquips[0]; int.TryParse leaves equipID at
                // 0 when the text does not parse.
                int.TryParse(occInfo.baseEquips[0], out equipID);
            }

            EquipBaseInfo baseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipID);
            if (baseInfo == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(baseInfo.equipModel))
                return;
            EnhanceWeaponModelInfo enhanceWeaponModelInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipID);
            uint enhancelvl = data == null ? 0 : data.enhancelvl;
            equipsName = Singleton<ToolHelper>.Instance.GetEquipModel(enhanceWeaponModelInfo, baseInfo, enhancelvl);
            wehponRoot = Singleton<ToolHelper>.Instance.GetWeaponPath(occInfo, baseInfo, safe, pos);
        }
        else if (pos == BodyPosition.BodyPosition_WeaponRight)
        {
            int equipID = 0;
            if (logWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponRight))
            {
                equipID = (int)logWeapOrwingDic[pos].infoId;
                data = logWeapOrwingDic[pos];
            }
            else
            {
                // The default right weapon comes from baseEquips[3]; an empty value means the
                // occupation has no right-hand default and nothing is equipped.
                string idStr = occInfo.baseEquips[3];
                if (string.IsNullOrEmpty(idStr))
                    return;
                int.TryParse(idStr, out equipID);
            }

            EquipBaseInfo baseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipID);
            if (baseInfo == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(baseInfo.equipModel))
                return;
            EnhanceWeaponModelInfo enhanceWeaponModelInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipID);
            uint enhancelvl = data == null ? 0 : data.enhancelvl;
            equipsName = Singleton<ToolHelper>.Instance.GetEquipModel(enhanceWeaponModelInfo, baseInfo, enhancelvl);
            // In the split-package edition a missing weapon resource falls back to the same id
            // family's first entry. Integer division does the rounding: 30512 / 100 * 100 + 1 =
            // 30501.
            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                bool _isExists = MiracleResourceManager.Instance.IsResExists(equipsName, MiracleEnumType.TargetType.WEAPON, typeof(GameObject));
                if (!_isExists)
                {
                    baseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipID / 100 * 100 + 1);
                    if (baseInfo != null)
                    {
                        equipsName = baseInfo.equipModel;
                    }
                }
            }
            // Uses baseInfo after the fallback, so the bone path follows whichever equipment
            // record supplied the model.
            wehponRoot = Singleton<ToolHelper>.Instance.GetWeaponPath(occInfo, baseInfo, safe, pos);
        }
        else if (pos == BodyPosition.BodyPosition_Wing)
        {
            // The wing has no occupation default; without a saved wing entry equipsName stays
            // empty and the load below is skipped.
            if (logWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_Wing))
            {
                WingInfo m_WingInfo = InfoMgr<WingInfo>.Instance.GetInfo((int)logWeapOrwingDic[pos].infoId);
                equipsName = m_WingInfo.model;
                if (MiracleGameManager.Instance.isSplitPackageEdition)
                {
                    bool _isExists = MiracleResourceManager.Instance.IsResExists(equipsName, MiracleEnumType.TargetType.WING, typeof(GameObject));
                    if (!_isExists)
                    {
                        // The same family fallback as for weapons, done on the unsigned id before
                        // the cast: 1207 becomes 12, then 1201.
                        m_WingInfo = InfoMgr<WingInfo>.Instance.GetInfo((int)(logWeapOrwingDic[pos].infoId / 100) * 100 + 1);
                        if (m_WingInfo != null)
                        {
                            equipsName = m_WingInfo.model;
                        }
                    }
                }
            }
            // The wing bone path is read from baseEquips[7] even when no wing is set; because
            // equipsName is empty in that case, the old children under that bone are left alone.
            wehponRoot = occInfo.baseEquips[7];
        }
        if (!string.IsNullOrEmpty(wehponRoot) && !string.IsNullOrEmpty(equipsName))
        {
            // The bone is looked up by path under the animator, and its existing children are
            // destroyed before the asynchronous load so that only one attachment remains.
            Transform wehponRootTran = animator.transform.FindChild(wehponRoot);
            Singleton<ToolHelper>.Instance.DestroyTransChilds(wehponRootTran);

            if (pos == BodyPosition.BodyPosition_Wing)
            {
                MiracleResourceManager.Instance.LoadAssetBundle(equipsName, MiracleEnumType.TargetType.WING, typeof(GameObject), delegate(UnityEngine.Object asset)
                {
                    // When the stop field is set, the asset that just finished loading is not
                    // attached.
                    if (stop)
                        return;
                    GameObject go = Instantiate(asset) as GameObject;
                    // Setting parent keeps the world pose, so local rotation and position are
                    // reset afterwards to seat the model exactly on the bone.
                    go.transform.parent = wehponRootTran;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localPosition = Vector3.zero;


                    // The wing's own Animator is handed to EquipWingAnimator along with the model
                    // name plus "Wing", and wingaction is passed on to it.
                    wingAnim = go.GetComponent<Animator>();
                    EquipWingAnimator(wingAnim, equipsName + "Wing", wingaction);
                });
            }
            else
            {
                MiracleResourceManager.Instance.LoadAssetBundle(equipsName, MiracleEnumType.TargetType.EQUIP, typeof(GameObject), delegate(UnityEngine.Object asset)
                {
                    if (stop)
                        return;
                    GameObject go = Instantiate(asset) as GameObject;
                    go.transform.parent = wehponRootTran;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localPosition = Vector3.zero;
                });
            }
        }

    }

    /// <summary>
    /// Unless noNeedCheck is set, the call is dropped when CanUseUIInTransformation(false) refuses.
    /// A dress appearance routes to the dress path; otherwise the hero models of the equipped
    /// armor, position 0, hand, boot and leg items are loaded first, and the character is built
    /// once every one of those loads has reported back.
    /// </summary>
    public void CreateCharacter(System.Collections.Generic.Dictionary<uint, MiracleItemInfo> datas, OccupationInfo info, bool safe, Action action = null, bool noNeedCheck = false)
    {
        if (!noNeedCheck)
        {
            if (!Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(false))
            {
                return;
            }
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId > 0)
        {
            int id = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId;
            AddExpEquipsCharmDress(datas);
            CreateCharactorCharmDress(info, safe, id, action, null);
            return;
        }

        // Entering the base-model path clears takedCharmDress and resets the shared load counters
        // for this build.
        takedCharmDress = false;
        loadBaseModelCount = 0;
        totalBaseModelCount = 0;
        // The first pass only counts qualifying non-null items, so the total is known before any
        // callback can increment the loaded count.
        foreach (KeyValuePair<uint, MiracleItemInfo> kp in datas)
        {
            BodyPosition key = (BodyPosition)(int)kp.Key;
            MiracleItemInfo value = kp.Value;
            if (value != null)
            {
                if (key == BodyPosition.BodyPosition_Armor || (int)key == 0 || key == BodyPosition.BodyPosition_Hand || key == BodyPosition.BodyPosition_Boot || key == BodyPosition.BodyPosition_Leg)
                {
                    totalBaseModelCount++;
                }
            }
        }

        // Nothing to wait for, so the character is built immediately.
        if (totalBaseModelCount == 0)
        {
            AddExpEquips(datas);
            CreateCharacter(info, safe, action);
            return;
        }

        foreach (KeyValuePair<uint, MiracleItemInfo> kp in datas)
        {
            BodyPosition key = (BodyPosition)(int)kp.Key;
            MiracleItemInfo value = kp.Value;
            if (value != null)
            {
                if (key == BodyPosition.BodyPosition_Armor || (int)key == 0 || key == BodyPosition.BodyPosition_Hand || key == BodyPosition.BodyPosition_Boot || key == BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(value.infoId);
                    string modelPath = equipInfo.heroModel;
                    LoadBaseModel(modelPath, delegate(GameObject model)
                    {
                        if (this != null)
                        {
                            // Each finished load bumps the shared counter, and the build runs on
                            // the load whose increment matches the total. For example, with armor
                            // and boot equipped the total is 2, and the second callback triggers
                            // AddExpEquips and CreateCharacter.
                            loadBaseModelCount++;
                            if (loadBaseModelCount == totalBaseModelCount)
                            {
                                AddExpEquips(datas);
                                CreateCharacter(info, safe, action);
                            }
                        }
                    });
                }
            }
        }
    }

    /// <summary>
    /// Like the overload above, but the dress id is supplied by the caller instead of the online
    /// hero. It skips the transformation check, leaves takedCharmDress untouched, and passes an
    /// extra true to CreateCharactorCharmDress.
    /// </summary>
    public void CreateCharacterByCharmDressId(System.Collections.Generic.Dictionary<uint, MiracleItemInfo> datas, OccupationInfo info, int Id, bool safe, Action action = null)
    {
        if (Id > 0)
        {
            AddExpEquipsCharmDress(datas);
            CreateCharactorCharmDress(info, safe, Id, action, null, true);
            return;
        }
        // These counters are the same fields CreateCharacter uses, so both methods share one
        // in-progress count.
        loadBaseModelCount = 0;
        totalBaseModelCount = 0;
        foreach (KeyValuePair<uint, MiracleItemInfo> kp in datas)
        {
            BodyPosition key = (BodyPosition)(int)kp.Key;
            MiracleItemInfo value = kp.Value;
            if (value != null)
            {
                if (key == BodyPosition.BodyPosition_Armor || (int)key == 0 || key == BodyPosition.BodyPosition_Hand || key == BodyPosition.BodyPosition_Boot || key == BodyPosition.BodyPosition_Leg)
                {
                    totalBaseModelCount++;
                }
            }
        }

        if (totalBaseModelCount == 0)
        {
            AddExpEquips(datas);
            CreateCharacter(info, safe, action);
            return;
        }

        foreach (KeyValuePair<uint, MiracleItemInfo> kp in datas)
        {
            BodyPosition key = (BodyPosition)(int)kp.Key;
            MiracleItemInfo value = kp.Value;
            if (value != null)
            {
                if (key == BodyPosition.BodyPosition_Armor || (int)key == 0 || key == BodyPosition.BodyPosition_Hand || key == BodyPosition.BodyPosition_Boot || key == BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(value.infoId);
                    string modelPath = equipInfo.heroModel;
                    LoadBaseModel(modelPath, delegate(GameObject model)
                    {
                        if (this != null)
                        {
                            loadBaseModelCount++;
                            if (loadBaseModelCount == totalBaseModelCount)
                            {
                                AddExpEquips(datas);
                                CreateCharacter(info, safe, action);
                            }
                        }
                    });
                }
            }
        }
    }
    
    /// <summary>
    /// Loads the occupation's base model and records its part renderers by body position before
    /// equipment, weapons, wing and materials are applied on top. action runs last.
    /// </summary>
    void CreateCharacter(OccupationInfo info, bool safe, Action action = null)
    {
        LoadBaseModel(info.baseModel, delegate(GameObject temp)
        {
            // Also bails out when the animator is gone, because every later step works on the
            // animator's hierarchy.
            if (this == null || animator == null)
                return;
            // Cleared first, so only the renderers of this model are present when
            // UpdateEquipmentModel runs.
            sourceMeshDic.Clear();
            curInfo = info;
            SkinnedMeshRenderer[] smrs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            // Renderer names are matched by substring, and the first test that matches wins. A
            // name containing both "chest" and "leg" counts as armor, and names that match no test
            // are ignored. Dictionary.Add throws if two renderers map to the same position.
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
            // Runs after sourceMeshDic is filled and before the weapon and wing equips.
            UpdateEquipmentModel(true);
            EquipWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe);
            EquipWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe);
            EquipWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe);
            SetMeshRenderParticleLayer(animator.gameObject, gameObject.layer);
            // Materials are replaced last, for the occupation id, after every mesh and attachment
            // step has run.
            ReplaceAllMaterial(info.occId);
            if (action != null) action();
        });
    }

}
