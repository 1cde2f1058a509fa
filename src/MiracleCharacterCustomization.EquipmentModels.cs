/*
 * Builds the visible model of a displayed character by merging its body-part skinned meshes into
 * one renderer and hanging weapon and wing prefabs on bind points under the animator.
 * CreateNetCharacter drives the whole build: it loads the base model, sorts its meshes into
 * sourceMeshDic by name, and calls UpdateEquipmentModel. That method lays out material ranges in
 * materailDic and hands the part list to CombineSkinnedMeshRenderer, which rebuilds the mesh,
 * bones and materials. Weapons and wings are resolved to a model name and bind path first, then
 * loaded asynchronously, so every callback checks that the component and its target still exist.
 * LoadEquip counts the armor pieces it will load into a shared NetHandler before starting any of
 * them.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;


public partial class MiracleCharacterCustomization : MonoBehaviour
{
    // equip weapon or wing
    public void EquipNetRoleWeaponOrWing(BodyPosition pos, OccupationInfo occInfo, bool safe, bool isNet = true, Action<GameObject> gameModel = null)
    {
        string equips = "";
        string bindPath = "";

        // Stored before any early return, so curInfo is updated even when nothing gets equipped.
        curInfo = occInfo;

        // isNet selects the source dictionary: netWeapOrwingDic holds MapRoleBody entries,
        // otherWeapOrwingDic holds OtherRoleBody entries whose item id sits in equip.infoId.
        if (isNet)
        {
            Proto.MapRoleBody netBody = null;
			if(pos == BodyPosition.BodyPosition_WeaponLeft)
			{
				// A worn item from the dictionary wins; otherwise the occupation's default left
				// weapon id is parsed, and equipId stays 0 if that text is not a number.
				int equipId = 0;
				if (netWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponLeft))
                {
                    netBody = netWeapOrwingDic[pos];
                    equipId = netBody.infoId;
                }
                else
                {
                    int.TryParse(occInfo.baseEquips[(int)ToolHelper.OccupationCustomizePartType.WeaponLeft], out equipId);
                }
				EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipId);
                if (equip == null) { return; }
                if (string.IsNullOrEmpty(equip.equipModel)) { return; }

                var enhanceInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipId);
                // With no worn entry, netBody is null and the default weapon is shown at enhance
                // level 0.
                var lvl = netBody == null ? 0 : netBody.enhancelvl;
                equips = ToolHelper.Instance.GetEquipModel(enhanceInfo, equip, lvl);

                // Only in the split package edition, if the enhanced model's bundle is missing
                // locally, the unenhanced base model is used instead.
                if (MiracleGameManager.Instance.isSplitPackageEdition && !MiracleResourceManager.Instance.IsResExists(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject)))
                {
                    equips = GetWeaponBaseModel(equip);
                }

                bindPath = ToolHelper.Instance.GetWeaponPath(occInfo, equip, safe, pos);
                
			}
			else if(pos == BodyPosition.BodyPosition_WeaponRight)
			{
                int equipId = 0;
                
				if (netWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponRight))
                {
                    netBody = netWeapOrwingDic[pos];
                    equipId = netBody.infoId;
                }
                else
                {
                    // Unlike the left hand, an empty default right-weapon entry ends the method,
                    // so occupations without a right weapon skip the load.
                    string equipInfoId = occInfo.baseEquips[(int)ToolHelper.OccupationCustomizePartType.WeaponRight];
                    if (string.IsNullOrEmpty(equipInfoId)) { return; }
                    int.TryParse(equipInfoId, out equipId);
                }

				EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipId);
                if (equip == null) { return; }
                if (string.IsNullOrEmpty(equip.equipModel)) { return; }
                var enhanceInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipId);
                var lvl = netBody == null ? 0 : netBody.enhancelvl;
                equips = ToolHelper.Instance.GetEquipModel(enhanceInfo, equip, lvl);

                if (MiracleGameManager.Instance.isSplitPackageEdition && !MiracleResourceManager.Instance.IsResExists(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject)))
                {
                    equips = GetWeaponBaseModel(equip);
                }

                bindPath = ToolHelper.Instance.GetWeaponPath(occInfo, equip, safe, pos);
            }
			else if(pos == BodyPosition.BodyPosition_Wing)
			{
				// With no wing in the dictionary equips stays empty, so only bindPath is set and
				// the load step below is skipped.
				if(netWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_Wing))
				{
					WingInfo wing = InfoMgr<WingInfo>.Instance.GetInfo(netWeapOrwingDic[pos].infoId);
                    if (wing == null)
                    {
                        DebugUtil.Log("net role have wing error " + netWeapOrwingDic[pos].infoId);
                        return;
					}
					equips = wing.model;
				}
				bindPath = occInfo.baseEquips[(int)ToolHelper.OccupationCustomizePartType.WingRoot];
			}
		}
		else
		{
			OtherRoleBody netBody = null;
			if (pos == BodyPosition.BodyPosition_WeaponLeft)
			{
                // For occupations 4 and 5 the left weapon is skipped whenever a right weapon is
                // worn, so only one of the two is shown.
                if (occInfo.occId == 4 || occInfo.occId == 5)
                {
                    if (otherWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponRight))
                    {
                        return;
					}
				}

				int equipId = 0;
				if (otherWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponLeft))
                {
                    netBody = otherWeapOrwingDic[pos];
                    equipId = netBody.equip.infoId;
                }
                else
                {
                    int.TryParse(occInfo.baseEquips[(int)ToolHelper.OccupationCustomizePartType.WeaponLeft], out equipId);
                }
				EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipId);
                if (equip == null) { return; }
                if (string.IsNullOrEmpty(equip.equipModel)) { return; }
            
                var enhanceInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipId);
                var lvl = netBody == null ? 0 : netBody.enhancelvl;
                equips = ToolHelper.Instance.GetEquipModel(enhanceInfo, equip, lvl);

                if (MiracleGameManager.Instance.isSplitPackageEdition && !MiracleResourceManager.Instance.IsResExists(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject)))
                {
                    equips = GetWeaponBaseModel(equip);
                }

                bindPath = ToolHelper.Instance.GetWeaponPath(occInfo, equip, safe, pos);
			}
			else if(pos == BodyPosition.BodyPosition_WeaponRight)
			{
                int equipId = 0;
                
				if (otherWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponRight))
				{
					netBody = otherWeapOrwingDic[pos];
                    equipId = netBody.equip.infoId;
                }
                else
                {
                    string equipInfoId = occInfo.baseEquips[(int)ToolHelper.OccupationCustomizePartType.WeaponRight];
                    if (string.IsNullOrEmpty(equipInfoId)) { return; }
                    int.TryParse(equipInfoId, out equipId);
                }
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipId);
                if (equip == null) { return; }
                if (string.IsNullOrEmpty(equip.equipModel)) { return; }

                var enhanceInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(equipId);
                var lvl = netBody == null ? 0 : netBody.enhancelvl;
                equips = ToolHelper.Instance.GetEquipModel(enhanceInfo, equip, lvl);

                if (MiracleGameManager.Instance.isSplitPackageEdition && !MiracleResourceManager.Instance.IsResExists(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject)))
                {
                    equips = GetWeaponBaseModel(equip);
                }

                bindPath = ToolHelper.Instance.GetWeaponPath(occInfo, equip, safe, pos);
            }
			else if (pos == BodyPosition.BodyPosition_Wing)
			{
				if (otherWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_Wing))
				{
					WingInfo wing = InfoMgr<WingInfo>.Instance.GetInfo(otherWeapOrwingDic[pos].equip.infoId);
                    if (wing == null)
                    {
                        DebugUtil.Log("net role have wing error " + otherWeapOrwingDic[pos].equip.infoId);
                        return;
                    }
                    equips = wing.model;


                    // Fallback wing: the id is cut to its hundreds and 1 is added, so 20537
                    // becomes 20501; the model changes only if that info exists.
                    if (MiracleGameManager.Instance.isSplitPackageEdition && !MiracleResourceManager.Instance.IsResExists(equips, MiracleEnumType.TargetType.WING, typeof(GameObject)))
                    {
                        wing = InfoMgr<WingInfo>.Instance.GetInfo(otherWeapOrwingDic[pos].equip.infoId / 100 * 100 + 1);
						if(wing != null){equips = wing.model;}
					}
				}

				bindPath = occInfo.baseEquips[(int)ToolHelper.OccupationCustomizePartType.WingRoot];
			}
		}

		// Both a bind path and a model name are needed; an empty one from any branch above leaves
		// the character unchanged.
		if (!string.IsNullOrEmpty(bindPath) && !string.IsNullOrEmpty(equips))
		{
			Transform trans = animator.transform.FindChild(bindPath);
            // Old children are removed before the load starts, so a slow load leaves the bind
            // point empty instead of showing two models.
            Singleton<ToolHelper>.Instance.DestroyTransChilds(trans);
			if (pos == BodyPosition.BodyPosition_Wing)
			{
				MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WING, typeof(GameObject), (asset) =>
				{
					// Runs later; a destroyed component or bind point compares equal to null in
					// Unity, so the instance is not created then.
					if (this != null && trans != null)
					{
						GameObject temp = Instantiate(asset) as GameObject;

                        // The wing keeps the prefab's own scale, which the parent change would
                        // otherwise alter; weapons below are forced to Vector3.one.
                        var tempScale = temp.transform.localScale;
						temp.transform.parent = trans;
						temp.transform.localRotation = Quaternion.identity;
						temp.transform.localPosition = Vector3.zero;
                        temp.transform.localScale = tempScale;

                        #region 质量控制
                        // Particle effects are shown only at quality setting 2; at any other value
                        // every ParticleSystem, inactive ones included, is switched off.
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality != 2)
						{
                            foreach (var item in temp.GetComponentsInChildren<ParticleSystem>(true))
                            {
                                item.gameObject.SetActive(false);
                            }
						}
                        #endregion

                        Animator wingAnimator = temp.GetComponent<Animator>();
						// The wing's animator controller bundle is named by the model name with
						// "Wing" appended, e.g. model "w01" loads "w01Wing".
						string wingName = equips + "Wing";

                        // The controller is only attached while this object is active in the
                        // hierarchy; an inactive character keeps the wing without its controller.
                        if (gameObject.activeInHierarchy)
                        {
                            EquipWingAnimator(wingAnimator, wingName);
                        }

                        if (gameModel != null)
                        {
                            gameModel(temp);
						}

                        // CombineSkinnedMeshRenderer resets takedCharmDress to false, so this
                        // rebinding only happens when a charm dress was applied after the last
                        // mesh rebuild.
                        if(takedCharmDress)
                        {
                            CharmDressBindBones();
						}
					}
				});
			}
			else
			{
				MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject), (asset) =>
				{
					if (this != null && trans != null)
					{
						GameObject temp = Instantiate(asset) as GameObject;
                
						temp.transform.parent = trans;
						temp.transform.localRotation = Quaternion.identity;
						temp.transform.localPosition = Vector3.zero;
						temp.transform.localScale = Vector3.one;

                        #region 质量控制
						if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality != 2)
						{
							foreach (var item in temp.GetComponentsInChildren<ParticleSystem>(true))
							{
								item.gameObject.SetActive(false);
							}
						}
                        #endregion

                        if (gameModel != null)
                        {
                            gameModel(temp);
                        }
                    }
				});
			}
		}
	}

	/// <summary>
	/// Loads the wing's RuntimeAnimatorController asynchronously and assigns it to the captured
	/// animator. After assignment it runs the optional wingAction, then calls InitWingAnim on the
	/// local player's animator controller whenever a player exists, not only when this wing belongs
	/// to the player. A null animator means nothing is loaded and wingAction never runs.
	/// </summary>
	private void EquipWingAnimator(Animator wing, string wingName, Action wingAction = null)
	{
		if (null != wing)
		{
			var copyWing = wing;
			MiracleResourceManager.Instance.LoadAssetBundle(wingName, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (asset) =>
			{
				if (this != null && copyWing != null)
				{
					copyWing.runtimeAnimatorController = (RuntimeAnimatorController)asset;  
                    if (wingAction != null) { wingAction(); }
					if (MiracleGameManager.Instance.m_player != null)
					{
						MiraclePlayerAnimatorController animatorC = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerAnimatorController>(MiracleGameManager.Instance.m_player.gameObject);
						animatorC.InitWingAnim();
					}
				}
			});
		}
	}
    /// <summary>
    /// 刷新角色换装系统
    /// </summary>
    private void UpdateEquipmentModel(bool ischaracter = false)
    {
        combineInstances.Clear();
        materials.Clear();
        bones.Clear();
        smrs.Clear();
        materailDic.Clear();

		// Each offsetIndex records where a slot's materials begin in the combined material list
		// and how many it has, in the fixed order head, armor, hand, leg, boot.
		offsetIndex head = new offsetIndex();
		offsetIndex armor = new offsetIndex();
		offsetIndex hand = new offsetIndex();
		offsetIndex leg = new offsetIndex();
		offsetIndex boot = new offsetIndex();
		// Any exception in the rebuild, such as a slot with no equipment and no base mesh in
		// sourceMeshDic, is caught and ignored, leaving the previous combined mesh in place.
		try
		{
			// An equipped mesh replaces the base body mesh for that slot; either way exactly one
			// renderer per slot is added to smrs.
			if (equipments.ContainsKey(BodyPosition.BodyPosition_Head))
			{
				smrs.Add(equipments[BodyPosition.BodyPosition_Head]);
				head.length = equipments[BodyPosition.BodyPosition_Head].sharedMaterials.Length;
			}
			else
			{
				//直接用身体部件
				smrs.Add(sourceMeshDic[BodyPosition.BodyPosition_Head]);
				head.length = sourceMeshDic[BodyPosition.BodyPosition_Head].sharedMaterials.Length;
			}
			head.start = 0;
			materailDic.Add(BodyPosition.BodyPosition_Head, head);


			if (equipments.ContainsKey(BodyPosition.BodyPosition_Armor))
			{
				smrs.Add(equipments[BodyPosition.BodyPosition_Armor]);
				armor.length = equipments[BodyPosition.BodyPosition_Armor].sharedMaterials.Length;
			}
			else
			{
				//直接用身体部件
				smrs.Add(sourceMeshDic[BodyPosition.BodyPosition_Armor]);
				armor.length = sourceMeshDic[BodyPosition.BodyPosition_Armor].sharedMaterials.Length;
			}
			// Starts chain: with 2 head materials and 3 armor materials, armor starts at 2 and
			// hand at 5.
			armor.start = head.start + head.length;
			materailDic.Add(BodyPosition.BodyPosition_Armor, armor);


			if (equipments.ContainsKey(BodyPosition.BodyPosition_Hand))
			{
				smrs.Add(equipments[BodyPosition.BodyPosition_Hand]);
				hand.length = equipments[BodyPosition.BodyPosition_Hand].sharedMaterials.Length;
			}
			else
			{
				//直接用身体部件
				smrs.Add(sourceMeshDic[BodyPosition.BodyPosition_Hand]);
				hand.length = sourceMeshDic[BodyPosition.BodyPosition_Hand].sharedMaterials.Length;
			}
			hand.start = armor.start + armor.length;
			materailDic.Add(BodyPosition.BodyPosition_Hand, hand);

			if (equipments.ContainsKey(BodyPosition.BodyPosition_Leg))
			{
				smrs.Add(equipments[BodyPosition.BodyPosition_Leg]);
				leg.length = equipments[BodyPosition.BodyPosition_Leg].sharedMaterials.Length;
			}
			else
			{
				//直接用身体部件
				smrs.Add(sourceMeshDic[BodyPosition.BodyPosition_Leg]);
				leg.length = sourceMeshDic[BodyPosition.BodyPosition_Leg].sharedMaterials.Length;
			}
			leg.start = hand.start + hand.length;
			materailDic.Add(BodyPosition.BodyPosition_Leg, leg);

			if (equipments.ContainsKey(BodyPosition.BodyPosition_Boot))
			{
				smrs.Add(equipments[BodyPosition.BodyPosition_Boot]);
				boot.length = equipments[BodyPosition.BodyPosition_Boot].sharedMaterials.Length;
			}
			else
			{
				//直接用身体部件
				smrs.Add(sourceMeshDic[BodyPosition.BodyPosition_Boot]);
				boot.length = sourceMeshDic[BodyPosition.BodyPosition_Boot].sharedMaterials.Length;
			}
			boot.start = leg.start + leg.length;
			materailDic.Add(BodyPosition.BodyPosition_Boot, boot);

            SkinnedMeshRenderer smrFace;
            // The face mesh is merged if present but gets no materailDic entry, so its materials
            // sit after the boot range with no recorded offset.
            if (sourceMeshDic.TryGetValue(BodyPosition.BodyPosition_Face, out smrFace))
            {
                smrs.Add(smrFace);
            }

            // 合并蒙皮, 传入所有零散的蒙皮和combineInstanceList, 以输出合并后的材质、combineInstance

            CombineSkinnedMeshRenderer(smrs, hips, combineInstances, materials, bones, ischaracter); 
		}
		catch(Exception)
		{
		}
		
    }

    /// <summary>
    /// The hips argument is replaced by every transform under the animator, including inactive
    /// ones, and hipsNames is kept as a parallel list of their names. Each renderer contributes its
    /// shared materials and one CombineInstance per submesh, and its bones are matched to character
    /// transforms by exact name. The old combined mesh and materials are destroyed unless their
    /// names contain "fashion", then a fresh mesh is built and assigned.
    /// </summary>
    private void CombineSkinnedMeshRenderer(List<SkinnedMeshRenderer> smrs, Transform[] hips, List<CombineInstance> combineInstances, List<Material> materials, List<Transform> bones, bool ischaracter)
    {
        hipsNames.Clear();
        hips = animator.gameObject.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < hips.Length; i++)
        {
            hipsNames.Add(hips[i].name);
        }
        // 收集所有信息
        for (int i = 0; i < smrs.Count; i++)
        {
            // Materials are appended in smrs order, one per submesh, which lines up with the
            // combine instances because submeshes are not merged below.
            materials.AddRange(smrs[i].sharedMaterials); // 收集材质

            // 转移外部蒙皮的子网格数据到自己的子网格， 去除原来的父子骨骼关系
            transList.Clear();
            // Each submesh becomes its own CombineInstance, so a part with 3 submeshes adds 3
            // entries and the combined mesh keeps 3 matching material slots.
            for (int j = 0; j < smrs[i].sharedMesh.subMeshCount; j++)
            {
                CombineInstance ci = new CombineInstance();
                ci.mesh = smrs[i].sharedMesh;
                ci.subMeshIndex = j;
                combineInstances.Add(ci);
                if (j == 0)
                {
                    // Bones are resolved only on the first submesh; each bone name adds every
                    // transform carrying that name, so a name with no match adds nothing.
                    for (int k = 0; k < smrs[i].bones.Length; k++)
                    {
                        // bone索引赋值
                        string hipName = smrs[i].bones[k].name;
                        for (int n = 0; n < hips.Length; n ++)
                        {
                            if (hipsNames[n].Equals(hipName,System.StringComparison.Ordinal))
                            {
                                transList.Add(hips[n]);
                            }
                        }

                    }
                }                
                bones.AddRange(transList);
            }

        }

        skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();

        if (null == skinnedMeshRenderer)
        {
            skinnedMeshRenderer = animator.gameObject.AddComponent<SkinnedMeshRenderer>();
        }
        // Cleared on every rebuild; the wing load callback above only rebinds charm dress bones
        // when a later step sets this again.
        takedCharmDress = false;

        // 销毁上一次的Mesh/material
        if (skinnedMeshRenderer.sharedMesh != null && !skinnedMeshRenderer.sharedMesh.name.Contains("fashion"))
        {
            GameObject.Destroy(skinnedMeshRenderer.sharedMesh);
        }

        if (skinnedMeshRenderer.sharedMaterials != null) 
        {
            for (int i = 0; i < skinnedMeshRenderer.sharedMaterials.Length; i++)
            {
                if (skinnedMeshRenderer.sharedMaterials[i] != null && !skinnedMeshRenderer.sharedMaterials[i].name.Contains("fashion"))
                {
                    GameObject.Destroy(skinnedMeshRenderer.sharedMaterials[i]);
                }
            }
		}

        // 赋值
        skinnedMeshRenderer.sharedMesh = new Mesh();
        skinnedMeshRenderer.sharedMesh.name = "CombineMesh";
        // mergeSubMeshes false keeps one submesh per CombineInstance for the material list;
        // useMatrices false ignores transforms, so parts must share one bind space.
        skinnedMeshRenderer.sharedMesh.CombineMeshes(combineInstances.ToArray(), false, false);
        // The bone array order has to follow the order the parts were combined in, because the
        // merged mesh's bone weights are indexed against it.
        skinnedMeshRenderer.bones = bones.ToArray();
        // Assigning materials instead of sharedMaterials gives this renderer its own copies, which
        // are the ones the destroy step above removes on the next rebuild.
        skinnedMeshRenderer.materials = materials.ToArray();

        if (ischaracter == true)
        {
            // Player characters get two-bone skinning; other characters get one bone per vertex.
            skinnedMeshRenderer.quality = SkinQuality.Bone2;
        }
        else
        {
            skinnedMeshRenderer.quality = SkinQuality.Bone1;
        }

        for (int i = 0; i < skinnedMeshRenderer.materials.Length; i++)
        {
            skinnedMeshRenderer.materials[i].name = "CombineMaterial" + skinnedMeshRenderer.materials[i].name;
        }
        skinnedMeshRenderer.sharedMesh.Optimize();
        // Only the player character has its shaders swapped after the merge.
        if(ischaracter)
            ReplaceShader(null, skinnedMeshRenderer);
    }

    // 本地角色加载特殊shader
    private void ReplaceShader(MeshRenderer meshskinned, SkinnedMeshRenderer skinned)
    {
        // For each material, a shader named like the current one plus "_01" is used when
        // Shader.Find locates it; otherwise only the soft edge cutout shader is replaced with
        // Custom/PlayerDiffuse and other shaders stay as they are.
        if (meshskinned != null)
        {
            for (int i = 0; i < meshskinned.materials.Length; i++)
            {
                if (Shader.Find(meshskinned.materials[i].shader.name + "_01") != null)
                {
                    meshskinned.materials[i].shader = Shader.Find(meshskinned.materials[i].shader.name + "_01");
                }
                else if (meshskinned.materials[i].shader.name == "Transparent/Cutout/Soft Edge Unlit")
                {
                    meshskinned.materials[i].shader = Shader.Find("Custom/PlayerDiffuse");
                }
            }
        }

        if (skinned != null)
        {
            for (int i = 0; i < skinned.materials.Length; i++)
            {
                if (Shader.Find(skinned.materials[i].shader.name + "_01") != null)
                {
                    skinned.materials[i].shader = Shader.Find(skinned.materials[i].shader.name + "_01");
                }
                else if (skinned.materials[i].shader.name == "Transparent/Cutout/Soft Edge Unlit")
                {
                    skinned.materials[i].shader = Shader.Find("Custom/PlayerDiffuse");
                }
            }
        }
    }

    private void OnEnable()
    {
        stop = false;
    }

    /// <summary>
    /// Dropping the animator reference makes pending load callbacks that check animator skip their
    /// work.
    /// </summary>
    private void OnDisable()
    {
        stop = true;

        animator = null;

        // An employer character's component removes itself when disabled, and isEmployer is
        // cleared first so this runs once.
        if (isEmployer)
        {
            isEmployer = false;
            GameObject.Destroy(this);
        }
    }

    void OnDestroy()
    {
        Clear();
    }

    public void CreateNetCharacter(List<RankRoleBody> bodyList, OccupationInfo info, bool safe, Action action)
    {
		// Everything below runs inside the base model load callback, so sorting meshes, merging
		// and equipping all wait for that load.
		LoadBaseModel(info.baseModel, (temp) =>
		{
			if (this == null)
			{
				return;
			}

			sourceMeshDic.Clear();
            curInfo = info;
            
            // The full path of the action bundle is resolved and passed to
            // GetAllNeedAssetBundlePath before the controller is loaded.
            string bundlePath = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action,MiracleEnumType.TargetType.ACTION);
            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(bundlePath);
            
			// The controller arrives asynchronously and may finish after the action callback
			// below, so the Safe_Idle state and the safe flag are set whenever it completes.
			MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (asset) =>
			{
				if (this != null && animator != null)
				{
                    animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
					animator.Play("Base Layer.Safe_Idle");
					animator.SetBool(MiracleAnimatorController.safeKey, safe);
				}
			});

            // Meshes are sorted into slots by substring of their names, checked in this order, and
            // the first match wins; each slot may match only one mesh, because Dictionary.Add
            // throws on a duplicate key.
            SkinnedMeshRenderer[] meshs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			for (int i = 0; i < meshs.Length; i++)
			{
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
            
            ClearWeaponOrWingModel(info);

            // Called without ischaracter, so this character is merged with one-bone skinning and
            // keeps its shaders.
            UpdateEquipmentModel();
        
            // Net materials are applied only after the merge, because the merge creates the
            // renderer materials that get replaced.
            ReplaceAllNetMaterial(bodyList);

            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe);
            EquipRankRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe);
            SetMeshRenderParticleLayer(animator.gameObject, gameObject.layer);
			
			if (action != null)
			{
				action();
			}
		});
    }

    private void ReplaceAllNetMaterial(List<RankRoleBody> bodyList)
    {
        for (int i = 0; i < bodyList.Count; i++)
        {
            ReplaceNetMat(bodyList[i]);
        }
    }

    /// <summary>
    /// Counts the armor pieces to load before starting any load, so the shared NetHandler knows the
    /// total in advance. The second pass uses the same filter and null check as the count, so
    /// needLoad equals the number of loads actually started. Positions checked are head, armor,
    /// hand, foot and leg; an infoId of 0 marks an empty slot.
    /// </summary>
    internal void LoadEquip(List<RankRoleBody> bodyList, Action action)
    {
        NetHandler handler = new NetHandler();
        handler.action = action;
        handler.customization = this;
        handler.needLoad = 0;
        handler.load = 0;
        for (int i = 0; i < bodyList.Count; i++)
        {
            var body = bodyList[i];
            if (body.infoId != 0)
            {
                if (body.pos == (uint)BodyPosition.BodyPosition_Head
                    || body.pos == (uint)BodyPosition.BodyPosition_Armor
                    || body.pos == (uint)BodyPosition.BodyPosition_Hand
                    || body.pos == (uint)BodyPosition.BodyPosition_Foot
                    || body.pos == (uint)BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(body.infoId);
                    if (equip != null)
                    {
                        handler.needLoad++;
                    }
                }
            }
        }

        // With nothing to load the action runs at once and is cleared, and no loaders are created.
        if (handler.needLoad <= 0)
        {
            if (handler.action != null)
            {
                handler.action();
                handler.action = null;
            }
            return;
        }

        for (int i = 0; i < bodyList.Count; i++)
        {
            var body = bodyList[i];
            if (body.infoId != 0)
            {
                if (body.pos == (uint)BodyPosition.BodyPosition_Head
                    || body.pos == (uint)BodyPosition.BodyPosition_Armor
                    || body.pos == (uint)BodyPosition.BodyPosition_Hand
                    || body.pos == (uint)BodyPosition.BodyPosition_Foot
                    || body.pos == (uint)BodyPosition.BodyPosition_Leg)
                {
                    NetLoadMeshHandler loader = new NetLoadMeshHandler();

                    loader.netHandler = handler;
                    loader.equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(body.infoId);
                    if (loader.equip != null)
                    {
                        // Each piece gets its own loader pointing at the shared handler, and its
                        // loadCallBack receives the loaded model.
                        LoadBaseModel(loader.equip.heroModel, loader.loadCallBack);
                    }
                }
            }
        }
    }
}
