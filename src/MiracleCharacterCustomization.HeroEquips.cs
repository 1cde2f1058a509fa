/*
 * Dresses the player hero and network characters with gear by swapping meshes, materials and
 * attached models on an animator-driven character. Armor, head, hand, boot and leg items become
 * skinned meshes in equipments. Weapon and wing items are recorded in heroWeaponDic and later
 * loaded as models under child transforms of the animator. Replace and CreateNetCharacter first
 * load the needed equipment models through LoadBaseModel, then rebuild the dictionaries, clear old
 * attachments, refresh body meshes and materials, and equip the left weapon, right weapon and wing
 * in that order. curInfo, takedCharmDress, skinnedMeshRenderer and animator are shared state that
 * later steps read.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;


//存数替代材质
public partial class MiracleCharacterCustomization : MonoBehaviour
{
    /// <summary>
    /// 武器、翅膀装备
    /// </summary>
    public void EquipWeaponOrWing(BodyPosition pos, OccupationInfo occInfo, bool safe)
    {

        // equips holds the model asset name to load and path the child transform under the
        // animator to mount it on; the final check loads nothing unless both end up non-empty.
        string equips = string.Empty;
        string path = string.Empty;
        string heroEquip = string.Empty;

        BodyPositionData data=null;

        // curInfo is assigned before any early return, so later steps see this occupation even
        // when nothing gets equipped.
        curInfo = occInfo;	
        if (pos == Proto.BodyPosition.BodyPosition_WeaponLeft)
        {
            // The enhancement level stored for this slot in bodyData picks which enhanced model
            // variant is loaded below.
            data = MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)pos];
            // The id comes from the item AddEquip recorded for this hand; otherwise from the
            // occupation default in baseEquips[0]. If that text is not a number, TryParse leaves
            // id at 0 and the info lookup below decides.
            int id = 0;
            if (heroWeaponDic.ContainsKey(BodyPosition.BodyPosition_WeaponLeft))
            {             
                 id = heroWeaponDic[pos].infoId;
        }
            else
            {
                int.TryParse(occInfo.baseEquips[0], out id);
            }

            // A missing equip info or an empty equipModel ends the call with the character left as
            // it is.
            EquipBaseInfo baseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
            if (baseInfo == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(baseInfo.equipModel))
            {
                return;
            }

            EnhanceWeaponModelInfo enModelInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(id);
            // When the slot has no body data, level 0 is passed to GetEquipModel.
            uint enhancelvl = data == null ? 0 : data.enhancelvl;
            equips = ToolHelper.Instance.GetEquipModel(enModelInfo, baseInfo, enhancelvl);

                // In split-package builds the enhanced model may not be present locally, so its
                // existence is checked and the base model from GetWeaponBaseModel is used instead.
                if (MiracleGameManager.Instance.isSplitPackageEdition)
                {
                    if (!MiracleResourceManager.Instance.IsResExists(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject)))
                    {
                        equips = GetWeaponBaseModel(baseInfo);
                    }
                }
            
            // The mount path depends on the safe flag as well as the hand, so the same weapon can
            // hang on a different child transform.
            path = ToolHelper.Instance.GetWeaponPath(occInfo, baseInfo, safe , pos);
        }
        else if (pos == Proto.BodyPosition.BodyPosition_WeaponRight)
        {
            data = MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)pos];
            int id = 0;
            if (heroWeaponDic.ContainsKey(BodyPosition.BodyPosition_WeaponRight))
            {
                id = heroWeaponDic[pos].infoId;
            }
            else
            {
                // The right-hand default is baseEquips[3]; an empty entry means there is no
                // default off-hand item, so the method returns without loading.
                heroEquip = occInfo.baseEquips[3];
                if(string.IsNullOrEmpty(heroEquip))
                {
                    return;
                }
                int.TryParse(heroEquip, out id);
            }

            EquipBaseInfo baseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
            if (baseInfo == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(baseInfo.equipModel))
            {
                Debug.LogError(baseInfo.equipModel);
                return;
            }

            EnhanceWeaponModelInfo enModelInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(id);
            uint enhancelvl = data == null ? 0 : data.enhancelvl;
            equips = ToolHelper.Instance.GetEquipModel(enModelInfo, baseInfo, enhancelvl);

            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                if (!MiracleResourceManager.Instance.IsResExists(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject)))
                {
                    equips = GetWeaponBaseModel(baseInfo);
                }
            }
            path = ToolHelper.Instance.GetWeaponPath(occInfo, baseInfo, safe, pos);
        }
        else if (pos == Proto.BodyPosition.BodyPosition_Wing)
        {
            // The wing comes from the online hero's current wing rather than heroWeaponDic. When
            // it is null, equips stays empty and the final check skips loading.
            WingInfo wi = MiracleHero.Instance.OnLineHeroRole.CurrentWingInfo;
            if (wi != null)
            {
                equips = wi.model;

                if(MiracleGameManager.Instance.isSplitPackageEdition)
                 {
                    if (!MiracleResourceManager.Instance.IsResExists(equips, MiracleEnumType.TargetType.WING, typeof(GameObject)))
                    {
                        // The fallback id keeps the hundreds and sets the rest to 1. For example,
                        // id 1507 gives 1507 / 100 * 100 + 1 = 1501. If that info is missing,
                        // equips keeps the original model name.
                        wi = InfoMgr<WingInfo>.Instance.GetInfo((wi.id / 100) * 100 + 1);
                        if (wi != null)
                        {
                            equips = wi.model;
                        }
                    }
                }
              
            }
            // The wing mount path is read directly from baseEquips[7], with no lookup.
            path = occInfo.baseEquips[7];
        }

        if (!string.IsNullOrEmpty(equips) && !string.IsNullOrEmpty(path))
        {
            // Without an animator there is no transform to search, so the whole load is queued as
            // a delegate on animatorCallBack. It captures pos, path and equips, and looks the
            // parent up only when the delegate runs.
            if (animator == null)
            {
                animatorCallBack += delegate ()
                {
                    Transform parent = animator.transform.FindChild(path);
                    if (pos == BodyPosition.BodyPosition_Wing)
                    {
                        MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WING, typeof(GameObject), (asset) =>
                        {
                            // The load completes later. Unity's null check skips the result when
                            // this component was destroyed meanwhile, or when the mount transform
                            // was not found.
                            if (this == null || parent == null)
                            {
                                return;
                            }
                            // Old children under the mount are destroyed first, so equipping again
                            // replaces the model instead of stacking a second one.
                            ToolHelper.Instance.DestroyTransChilds(parent);
                            GameObject fx = GameObject.Instantiate(asset) as GameObject;
                            fx.transform.parent = parent;
                            fx.transform.localRotation = Quaternion.identity;
                            fx.transform.localPosition = Vector3.zero;
                            fx.transform.localScale = Vector3.one;
                            Animator ani = fx.GetComponent<Animator>();
                            // With the quality setting at 0, every particle object, including
                            // inactive ones, is switched off on the new model.
                            if (MiracleHero.Instance.OnLineHeroRole.Setting.Quality == 0)
                            {
                                ParticleSystem[] particles = fx.GetComponentsInChildren<ParticleSystem>(true);
                                for (int i = 0; i < particles.Length; i++)
                                {
                                    particles[i].gameObject.SetActive(false);
                                }
                            }
                            // The animator name is the model name plus "Wing"; a model "w01"
                            // drives "w01Wing".
                            EquipWingAnimator(ani, equips+"Wing");
                            SetMeshRenderParticleLayer(fx, animator.gameObject.layer);

                            // When a charm dress is worn, its bones are bound again after the wing
                            // is attached.
                            if (takedCharmDress)
                            {
                                CharmDressBindBones();
                            }
                        });
                    }
                    else
                    {
                        MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject), (asset) =>
                        {
                            if (this == null || parent == null)
                            {
                                return;
                            }
                            ToolHelper.Instance.DestroyTransChilds(parent);
                            GameObject fx = GameObject.Instantiate(asset) as GameObject;
                            fx.transform.parent = parent;
                            fx.transform.localRotation = Quaternion.identity;
                            fx.transform.localPosition = Vector3.zero;
                            fx.transform.localScale = Vector3.one;
                            if (MiracleHero.Instance.OnLineHeroRole.Setting.Quality == 0)
                            {
                                ParticleSystem[] particles = fx.GetComponentsInChildren<ParticleSystem>(true);
                                for (int i = 0; i < particles.Length; i++)
                                {
                                    particles[i].gameObject.SetActive(false);
                                }
                            }                         
                            SetMeshRenderParticleLayer(fx, animator.gameObject.layer);
                        });
                    }      
                };

            }
            else
            {
                // Same loading as the queued delegate, but it runs at once because the animator
                // already exists.
                Transform parent = animator.transform.FindChild(path);
                if (pos == BodyPosition.BodyPosition_Wing)
                {
                    MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WING, typeof(GameObject), (asset) =>
                    {
                        if (this == null || parent == null)
                        {
                            return;
                        }
                        ToolHelper.Instance.DestroyTransChilds(parent);
                        GameObject fx = GameObject.Instantiate(asset) as GameObject;
                        fx.transform.parent = parent;
                        fx.transform.localRotation = Quaternion.identity;
                        fx.transform.localPosition = Vector3.zero;
                        fx.transform.localScale = Vector3.one;
                        Animator ani = fx.GetComponent<Animator>();
                        if (MiracleHero.Instance.OnLineHeroRole.Setting.Quality == 0)
                        {
                            ParticleSystem[] particles = fx.GetComponentsInChildren<ParticleSystem>(true);
                            for (int i = 0; i < particles.Length; i++)
                            {
                                particles[i].gameObject.SetActive(false);
                            }
                        }
                        if (takedCharmDress)
                        {
                            CharmDressBindBones();
                        }
                        EquipWingAnimator(ani, equips+"Wing");
                        SetMeshRenderParticleLayer(fx, animator.gameObject.layer);
                    });
                }
                else
                {
                    MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject), (asset) =>
                    {
                        if (this == null || parent == null)
                        {
                            return;
                        }
                        ToolHelper.Instance.DestroyTransChilds(parent);
                        GameObject fx = GameObject.Instantiate(asset) as GameObject;
                        fx.transform.parent = parent;
                        fx.transform.localRotation = Quaternion.identity;
                        fx.transform.localPosition = Vector3.zero;
                        fx.transform.localScale = Vector3.one;
                        if (MiracleHero.Instance.OnLineHeroRole.Setting.Quality == 0)
                        {
                            ParticleSystem[] particles = fx.GetComponentsInChildren<ParticleSystem>(true);
                            for (int i = 0; i < particles.Length; i++)
                            {
                                particles[i].gameObject.SetActive(false);
                            }
                        }                        
                        SetMeshRenderParticleLayer(fx, animator.gameObject.layer);
                    });
                }
            }
        }
       
    }
	
    /// <summary>
    /// Sets the given layer on every object under model that has a skinned mesh renderer, a mesh
    /// renderer or a particle system, inactive ones included. Objects with none of these keep their
    /// own layer.
    /// </summary>
    private void SetMeshRenderParticleLayer(GameObject model, int layer)
    {
        SkinnedMeshRenderer[] meshRenderers = model.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int i = 0; i < meshRenderers.Length; i++)
        {
            meshRenderers[i].gameObject.layer = layer;
        }
        MeshRenderer[] staticRenderers = model.GetComponentsInChildren<MeshRenderer>(true);
        for (int i = 0; i < staticRenderers.Length; i++)
        {
            staticRenderers[i].gameObject.layer = layer;
        }
        ParticleSystem[] particles = model.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Rebuilds both equipment dictionaries from scratch with the given slot-to-item map, so any
    /// slot missing from datas ends up unequipped.
    /// </summary>
    public void AddExpEquips(Dictionary<uint,MiracleItemInfo> datas)
    {
        equipments.Clear();
        heroWeaponDic.Clear();
        foreach (KeyValuePair<uint,MiracleItemInfo> item in datas)
        {
            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                AddEquip((Proto.BodyPosition)item.Key, item.Value);				
            }
            else
            {
                AddEquip((Proto.BodyPosition)item.Key, item.Value);
            }
        }

    }

    /// <summary>
    /// Charm-dress variant: it clears both dictionaries and, in split-package builds, drops entries
    /// CheckEquipNeedIgnore flags before recording the rest.
    /// </summary>
    public void AddExpEquipsCharmDress(Dictionary<uint, MiracleItemInfo> datas)
    {        
        equipments.Clear();
        heroWeaponDic.Clear();
        foreach (KeyValuePair<uint,MiracleItemInfo> item in datas)
        {
            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                if (!CheckEquipNeedIgnore((Proto.BodyPosition)item.Key, item.Value))
                {
                    AddEquipCharmDress((Proto.BodyPosition)item.Key, item.Value);
                }
            }
            else
            {
                AddEquipCharmDress((Proto.BodyPosition)item.Key, item.Value);
            }
        }

    }

    /// <summary>
    /// Records one slot. Body pieces are resolved to a skinned mesh taken from the item's hero
    /// model, and every other non-null slot is stored as item data in heroWeaponDic. A null item
    /// removes the slot.
    /// </summary>
    private void AddEquip(BodyPosition pos, MiracleItemInfo data)
    {
        if (data != null)
        {
            if (pos == Proto.BodyPosition.BodyPosition_Armor || pos == Proto.BodyPosition.BodyPosition_Head || pos == Proto.BodyPosition.BodyPosition_Hand || pos == Proto.BodyPosition.BodyPosition_Boot || pos == Proto.BodyPosition.BodyPosition_Leg)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                // The equipments entry is written only inside the load callback, so it may not be
                // set when this method returns.
                LoadBaseModel(equip.heroModel, (model) =>
                {
                    if(this == null)
                    {
                        return;
                    }
                    Transform temp = model.transform.FindChild(equip.equipModel);
                    if (null == temp)
                    {
                        // When the hero model has no child named after equipModel, the error is
                        // logged and the slot keeps its previous mesh.
                        DebugUtil.LogError("Occupation.xls wrong " + equip.equipModel);
                        return;
                    }
                    SkinnedMeshRenderer skinnedMesh = temp.GetComponent<SkinnedMeshRenderer>();
                    equipments[pos] = skinnedMesh;

                });
            }
            else
            {
                // Weapons, wing and any other non-body slot are stored as raw item data;
                // EquipWeaponOrWing reads the two weapon entries.
                heroWeaponDic[pos] = data;
            }

        }
        else
        {
            // A null item removes a body piece or a weapon; a null for any other slot leaves both
            // dictionaries unchanged.
            if (pos == Proto.BodyPosition.BodyPosition_Armor || pos == Proto.BodyPosition.BodyPosition_Head || pos == Proto.BodyPosition.BodyPosition_Hand || pos == Proto.BodyPosition.BodyPosition_Boot || pos == Proto.BodyPosition.BodyPosition_Leg)
            {
                equipments.Remove(pos);
            }
            else if (pos == BodyPosition.BodyPosition_WeaponLeft || pos == BodyPosition.BodyPosition_WeaponRight)
            {
                heroWeaponDic.Remove(pos);
            }
        }
    }
    /// <summary>
    /// With a charm dress, only weapons and wing are recorded. A non-null body piece is ignored,
    /// while a null one is still removed from equipments.
    /// </summary>
    private void AddEquipCharmDress(BodyPosition pos, MiracleItemInfo data)
    {
        
        if (data != null)
        {
            if (pos == BodyPosition.BodyPosition_WeaponLeft || pos == BodyPosition.BodyPosition_WeaponRight || pos == Proto.BodyPosition.BodyPosition_Wing)
            {
                heroWeaponDic[pos] = data;
            }
        }
        else
        {
            if (pos == Proto.BodyPosition.BodyPosition_Armor || pos == Proto.BodyPosition.BodyPosition_Head || pos == Proto.BodyPosition.BodyPosition_Hand || pos == Proto.BodyPosition.BodyPosition_Boot || pos == Proto.BodyPosition.BodyPosition_Leg)
            {
                equipments.Remove(pos);
            }
            else if (pos == BodyPosition.BodyPosition_WeaponLeft || pos == BodyPosition.BodyPosition_WeaponRight)
            {
                heroWeaponDic.Remove(pos);
            }
        }
    }

    /// <summary>
    /// Applies a single slot change to the player hero. Body pieces are skipped while an appearance
    /// is active, and nothing happens at all when the hero is on map 303.
    /// </summary>
    public void Replace(BodyPosition bodyPos, MiracleItemInfo data, OccupationInfo info, bool safe)
    {
        if (MiracleHero.Instance.OnLineHeroRole.appearanceId > 0)
        {
            if(bodyPos == Proto.BodyPosition.BodyPosition_Armor || bodyPos == Proto.BodyPosition.BodyPosition_Head || bodyPos == Proto.BodyPosition.BodyPosition_Hand || bodyPos == Proto.BodyPosition.BodyPosition_Boot || bodyPos == Proto.BodyPosition.BodyPosition_Leg)
            {
                return;
            }
        }
        if (MiracleHero.Instance.OnLineHeroRole.mapId == 303)
        {
            return;
        }
 
        if (data != null)
        {
            if (bodyPos == Proto.BodyPosition.BodyPosition_Armor || bodyPos == Proto.BodyPosition.BodyPosition_Head || bodyPos == Proto.BodyPosition.BodyPosition_Hand || bodyPos == Proto.BodyPosition.BodyPosition_Boot || bodyPos == Proto.BodyPosition.BodyPosition_Leg)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                string path = equip.heroModel;
                // For body pieces the item's hero model is loaded first, and ReplaceEquips runs in
                // the callback once that load finishes.
                LoadBaseModel(path, (model) =>
                {
                    if(this == null)
                    {
                        return;
                    }
                    ReplaceEquips(bodyPos, data, info, safe);
                });
            }
            else
            {
                ReplaceEquips(bodyPos, data, info, safe);
            }
        }
        else
        {
            ReplaceEquips(bodyPos, data, info, safe);
        }

    }
    /// <summary>
    /// Order matters. The slot is recorded first and the old weapon and wing models are cleared.
    /// Body meshes and materials are refreshed only when no appearance is active. Then all three
    /// attachments are loaded again, whichever slot changed.
    /// </summary>
    private void ReplaceEquips(BodyPosition bodyPos, MiracleItemInfo data, OccupationInfo info, bool safe)
    {
        curInfo = info;
        AddEquip(bodyPos, data);
        ClearWeaponOrWingModel(info);
        if (MiracleHero.Instance.OnLineHeroRole.appearanceId <= 0)
        {
            UpdateEquipmentModel(true);
            ReplaceAllMaterial(info.occId);
        }
        EquipWeaponOrWing(Proto.BodyPosition.BodyPosition_WeaponLeft, info, safe);
        EquipWeaponOrWing(Proto.BodyPosition.BodyPosition_WeaponRight, info, safe);
        EquipWeaponOrWing(Proto.BodyPosition.BodyPosition_Wing, info, safe);
    }

    /// <summary>
    /// Puts on the fashion dress whose faionDressId equals appearanceId, unless transformation
    /// rules forbid it and noNeedCheck is false.
    /// </summary>
    public void CharmDressReplaceEquips(BodyPosition bodyPos, int appearanceId, OccupationInfo info, bool safe, bool noNeedCheck = false)
    {
        if (!noNeedCheck && !Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(false))
        {
            return;
        }
       

        // Linear scan over every FashionDress; when several match, the last one in the
        // dictionary's order wins. When none match, appId stays 0.
        int appId = 0;
        Dictionary<int, FashionDress>.Enumerator it = InfoMgr<FashionDress>.Instance.InfoDic.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Value.faionDressId == appearanceId)
            {
                appId = it.Current.Value.id;
            }
        }

        FashionDress fashionDress = InfoMgr<FashionDress>.Instance.GetInfo(appId);
        string fashionDressPath = fashionDress.mesh;

        curInfo = info;

        // The dress mesh is loaded asynchronously. curInfo is set before the load starts, so it is
        // already in place when the callback runs.
        LoadBaseModel(fashionDressPath, (temp) =>
        {

            SkinnedMeshRenderer[] list = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            // Only the first skinned mesh renderer in the dress model is used, so the model must
            // contain at least one.
            charmDressMR = list[0];
            takedCharmDress = true;

            // The animator object's own renderer is reused or added, and gets the dress mesh and
            // shared materials before the bones are bound.
            skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
            if (null == skinnedMeshRenderer)
            {
                skinnedMeshRenderer = animator.gameObject.AddComponent<SkinnedMeshRenderer>();
            }

            skinnedMeshRenderer.sharedMesh = charmDressMR.sharedMesh;
            skinnedMeshRenderer.sharedMaterials = charmDressMR.sharedMaterials;

            CharmDressBindBones();
        });




    }

    /// <summary>
    /// Refreshes the materials of all five body pieces for the given occupation.
    /// </summary>
    private void ReplaceAllMaterial(int occp)
    {
        ReplaceMaterial(Proto.BodyPosition.BodyPosition_Armor, occp);
        ReplaceMaterial(Proto.BodyPosition.BodyPosition_Hand, occp);
        ReplaceMaterial(Proto.BodyPosition.BodyPosition_Leg, occp);
        ReplaceMaterial(Proto.BodyPosition.BodyPosition_Boot, occp);
        ReplaceMaterial(Proto.BodyPosition.BodyPosition_Head, occp);
    }

    /// <summary>
    /// Swaps the materials of one body piece for its enhanced variant. It does nothing when the
    /// hero has no body data for that slot.
    /// </summary>
    public void ReplaceMaterial(BodyPosition bodyPosition, int occp)
    {
        if (MiracleHero.Instance.OnLineHeroRole.bodyData.ContainsKey((uint)bodyPosition))
        {
            BodyPositionData bpData = MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)bodyPosition];
            if (materailDic.ContainsKey(bodyPosition))
            {
                // The item is looked up among the backpack's body equipment for this occupation;
                // if the slot is absent there, materials stay as they are.
                Dictionary<uint, MiracleItemInfo> dict = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
                if (dict.ContainsKey(bpData.bodyPos))
                {
                    MiracleItemInfo data = dict[(uint)bodyPosition];
                    EnhanceEquipModelInfo enModelInfo = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(data.infoId);
					if (enModelInfo == null)
					{
						return ;
					}
                    offsetIndex os = materailDic[bodyPosition];
                    // preName lists base material names separated by '#', and each one takes a
                    // consecutive material slot starting at os.start.
                    string[] preName = enModelInfo.preName.Split('#');
                    if (null == skinnedMeshRenderer)
                    {
                        skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
                    }

                    string sufix = ToolHelper.Instance.GetEquipModel_Sufix(enModelInfo, bpData.enhancelvl);
                    // Unity's materials property returns a copy, so a full copy is edited and
                    // assigned back in one go.
                    Material[] matArr = new Material[skinnedMeshRenderer.materials.Length];
                    for (int j = 0; j < skinnedMeshRenderer.materials.Length; j++)
                    {
                        matArr[j] = skinnedMeshRenderer.materials[j];
                    }
                    for (int i = 0; i < preName.Length; i++)
                    {
                        // Names that would fall past the renderer's material count are skipped.
                        // With os.start 2, names "a#b" and 3 materials, slot 2 gets "a" plus the
                        // suffix and "b" is dropped.
                        if (os.start+i < skinnedMeshRenderer.materials.Length)
                        {
                            StringJoinner sj = new StringJoinner();
                            sj += preName[i];
                            sj += sufix;
                            ToolHelper.Instance.LoadMaterail((string)sj, ref matArr[os.start+i]);
                        }
                    }
                    skinnedMeshRenderer.materials = matArr;
                    ReplaceShader(null, skinnedMeshRenderer);
                }
            }
            else
            {
                // A slot without a material offset is handled as an attachment through
                // EquipWeaponOrWing, using the hero's current safe flag.
                OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(occp);
                EquipWeaponOrWing(bodyPosition, info, MiracleHero.Instance.OnLineHeroRole.isHeroSafe);
            }
        }
    }

    /// <summary>
    /// Builds a network character. With a fashion dress it records the charm-dress gear and hands
    /// off to the fashion overload. Otherwise it waits until every body-piece model has loaded,
    /// then builds.
    /// </summary>
    public void CreateNetCharacter(MiracleNetRole role, System.Action action, List<MapRoleBody> datas, MapWingData wing, OccupationInfo info, int fashionId, bool safe, bool isNet = true, bool noCheck = false)//创建网络角色
    {
        if (!noCheck && !Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformationNetRole(role.roleID, false))
        {
            return;
        }
        if(fashionId > 0)
        {
            AddExpEquipsCharmDress(datas);
            AddExpNetWingsCharmDress(wing);
            if (fashionId > 0)
            {
                CreateNetCharacter(info, safe, fashionId, action);
                return;
            }
        }

        // The dress flag is reset so wing loading later does not rebind dress bones on a plain
        // character.
        takedCharmDress = false;

        loadBaseModelCount = 0;
        totalBaseModelCount = 0;

        // Counts body pieces with a non-zero item id; each one is loaded once, and the character
        // is built only after all of them have loaded.
        for (int i = 0; i < datas.Count; i++)
        {
            MapRoleBody mapData = datas[i];
            BodyPosition pos = (BodyPosition)mapData.pos;
            if (mapData.infoId != 0)
            {
                if (pos == Proto.BodyPosition.BodyPosition_Armor || pos == Proto.BodyPosition.BodyPosition_Head || pos == Proto.BodyPosition.BodyPosition_Hand || pos == Proto.BodyPosition.BodyPosition_Boot || pos == Proto.BodyPosition.BodyPosition_Leg)
                {
                    totalBaseModelCount++;
                }
            }
        }
        //无基础模型创建
        if (totalBaseModelCount == 0)
        {
            // With no body pieces to load, the character is built at once and action runs
            // synchronously.
            AddExpEquips(datas);
            AddExpNetWings(wing);
            CreateNetCharacter(info,safe, isNet);
            if (action != null)
            {
                action();
            }
        }
        else
        {
            for (int i = 0; i < datas.Count; i++)
            {
                MapRoleBody mapData = datas[i];
                BodyPosition pos = (BodyPosition)mapData.pos;
                if (mapData.infoId != 0)
                {
                    if (pos == Proto.BodyPosition.BodyPosition_Armor || pos == Proto.BodyPosition.BodyPosition_Head || pos == Proto.BodyPosition.BodyPosition_Hand || pos == Proto.BodyPosition.BodyPosition_Boot || pos == Proto.BodyPosition.BodyPosition_Leg)
                    {
                        EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(mapData.infoId);
                        string path = equip.heroModel;

                        // Each completed load bumps loadBaseModelCount. For example, with 3 pieces
                        // the build and action run only on the third callback. Loads that finish
                        // after this component is destroyed are not counted.
                        LoadBaseModel(path, (model) =>
                        {
                            if (this != null)
                            {
                                loadBaseModelCount++;
                                if (loadBaseModelCount == totalBaseModelCount)
                                {
                                    AddExpEquips(datas);
                                    AddExpNetWings(wing);
                                    CreateNetCharacter(info, safe, isNet);
                                    if (action != null)
                                    {
                                        action();
                                    }
                                }
                            }
                        });
                    }
                }
            }
        }

    }

    /// <summary>
    /// Loads the occupation's base model and maps its skinned meshes to body slots in
    /// sourceMeshDic. It then clears attachments, updates meshes and materials, and equips the
    /// weapons and wing.
    /// </summary>
    private void CreateNetCharacter(OccupationInfo info, bool safe, bool isNet = true)//加载基础模型
    {
        LoadBaseModel(info.baseModel, (temp) =>
        {
            if (this == null || animator == null)
            {
                return;
            }
            // sourceMeshDic is cleared so a rebuild starts fresh. Dictionary.Add throws on a
            // repeated key, so the base model may have only one mesh per keyword.
            sourceMeshDic.Clear();
            curInfo = info;
            SkinnedMeshRenderer[] list = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            // Names are tested in the order helmet, hand, foot, chest, leg, face, and the first
            // match wins. A mesh named "hand_chest" goes to Hand; a mesh matching none is not
            // mapped.
            for (int i = 0; i < list.Length; i++)//位置
            {
                if (list[i].name.Contains("helmet"))
                {
                    sourceMeshDic.Add(Proto.BodyPosition.BodyPosition_Head, list[i]);
                }
                else if (list[i].name.Contains("hand"))
                {
                    sourceMeshDic.Add(Proto.BodyPosition.BodyPosition_Hand, list[i]);
                }
                else if (list[i].name.Contains("foot"))
                {
                    sourceMeshDic.Add(Proto.BodyPosition.BodyPosition_Boot, list[i]);
                }
                else if (list[i].name.Contains("chest"))
                {
                    sourceMeshDic.Add(Proto.BodyPosition.BodyPosition_Armor, list[i]);
                }
                else if (list[i].name.Contains("leg"))
                {
                    sourceMeshDic.Add(Proto.BodyPosition.BodyPosition_Leg, list[i]);
                }
                else if (list[i].name.Contains("face"))
                {
                    sourceMeshDic.Add(Proto.BodyPosition.BodyPosition_Face, list[i]);
                }
            }
            // Attachments are cleared before equipping, so the three EquipNetRoleWeaponOrWing
            // calls start from empty mounts.
            ClearWeaponOrWingModel(info);
            UpdateEquipmentModel(false);
            ReplaceAllNetMaterial();
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe, isNet);
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe, isNet);
            EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe, isNet);
            // The final pass gives the animator's mesh and particle objects this component's
            // layer.
            SetMeshRenderParticleLayer(animator.gameObject, gameObject.layer);
        });
    }
    
    /// <summary>
    /// Turns wing data into a MapRoleBody with pos 10, the wing id and its level, and records it
    /// through AddEquip.
    /// </summary>
    private void AddExpNetWings(MapWingData wing)
    {
        if (wing != null)
        {
            MapRoleBody map = new MapRoleBody();
            map.pos = 10;
            map.infoId = wing.wingId;
            map.enhancelvl = (uint)wing.level;
            AddEquip(map);
        }
    }

    private void AddExpNetWingsCharmDress(MapWingData wing)
    {
        if (wing != null)
        {
            MapRoleBody map = new MapRoleBody();
            map.pos = 10;
            map.infoId = wing.wingId;
            map.enhancelvl = (uint)wing.level;
            AddEquipCharmDress(map);
        }
    }
    /// <summary>
    /// Clears equipments and netWeapOrwingDic, then records each body entry. In split-package
    /// builds, entries CheckEquipNeedIgnore flags are skipped.
    /// </summary>
    private void AddExpEquips(List<MapRoleBody> datas)
    {
        equipments.Clear();
        netWeapOrwingDic.Clear();
        for (int i = 0; i < datas.Count; i++)
        {
            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                if (!CheckEquipNeedIgnore(datas[i]))
                {
                    AddEquip(datas[i]);
                }
            }
            else
            {
                AddEquip(datas[i]);
            }
        }
    }

    private void AddExpEquipsCharmDress(List<MapRoleBody> datas)
    {

        equipments.Clear();
        netWeapOrwingDic.Clear();
        for (int i = 0; i < datas.Count; i++)
        {
            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                if (!CheckEquipNeedIgnore(datas[i]))
                {
                    AddEquipCharmDress(datas[i]);
                }
            }
            else
            {
                AddEquipCharmDress(datas[i]);
            }
        }
    }
}
