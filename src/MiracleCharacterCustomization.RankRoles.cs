/*
 * Assembles the equipment of a displayed character from ranking, top-one and arena records, and
 * swaps enhancement materials on its main skinned mesh. Armor, headwear, cape, necklace and ring
 * records are resolved through EquipBaseInfo into a base model. The SkinnedMeshRenderer of a named
 * child of that model is then stored in the shared equipments dictionary. Weapon and wing records
 * are only kept in rankWeapOrwingDic, rechargeRankWeapOrwingDic or arenaWeapOrwingDic, and
 * EquipRankRoleWeaponOrWing later reads rankWeapOrwingDic to load a weapon or wing bundle onto a
 * bone of the animator. A record whose infoId is 0 clears its slot instead of filling it, and the
 * ReplaceNetMat family uses materailDic to map a slot to a run of material indices that receive
 * suffixed materials.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;

public partial class MiracleCharacterCustomization : MonoBehaviour
{
	#region 圣翼
	/// <summary>
	/// Wraps a top-one wing into a RankRoleBody with the fixed position 10, copying its id and
	/// level, and hands it to AddEquip. The record therefore lands wherever AddEquip's position
	/// checks send position 10. A null wing adds nothing.
	/// </summary>
	public void AddExpRankWings(Top1EquipInfo.Wing wing)
	{
		if (wing != null)
		{
			RankRoleBody data = new RankRoleBody();
			data.pos = 10;
			data.infoId = wing.wingId;
			data.enhancelvl = wing.level;
			AddEquip(data);
		}
	}
	#endregion

	#region 版本中所用方法
	
	/// <summary>
	/// 加载出除了衣服跟翅膀以外的装备,执行等级排行榜装备加载
	/// </summary>
	public void AddEquip(RankRoleBody data)
	{
		// Null records are ignored. A nonzero infoId adds or replaces the entry for the slot,
		// while an infoId of 0 takes the removal branch below, so resending a slot with id 0
		// empties it.
		if (data == null)
			return;

		if (data.infoId != 0)
		{
			if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
				(data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Ring))
			{
                // Body slots need an EquipBaseInfo entry. An unknown id returns early and leaves
                // any renderer already stored for that slot in place.
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                if (equip == null)
                    return;

                // The renderer arrives through the LoadBaseModel callback, so equipments may be
                // filled only after AddEquip has returned. Code that reads equipments right after
                // this call may not see the new entry yet.
                LoadBaseModel(equip.heroModel, model =>
                {
                    // Unity's overloaded null check is true once this component has been
                    // destroyed, so a callback that arrives after the character is gone does
                    // nothing.
                    if (null == this)
                        return;
                    // equipModel names the child of the heroModel base model that carries this
                    // piece's mesh. A missing child is logged as a table error and the slot keeps
                    // its previous renderer.
                    Transform tf = model.transform.FindChild(equip.equipModel);
                    if (null == tf)
                    {
                        DebugUtil.LogError("EquipBaseInfo.xml wrong!");
                        return;
                    }
                    SkinnedMeshRenderer sk = tf.GetComponent<SkinnedMeshRenderer>();
                    // Replace-or-add keeps at most one renderer per body slot, so re-equipping a
                    // slot overwrites the old entry.
                    if (equipments.ContainsKey((BodyPosition) data.pos))
                        equipments[(BodyPosition) data.pos] = sk;
                    else
                        equipments.Add((BodyPosition) data.pos, sk);
                });
			}
			else if ((data.pos == (uint)BodyPosition.BodyPosition_WeaponLeft) ||
				(data.pos == (uint)BodyPosition.BodyPosition_WeaponRight) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Wing) 
                && data.infoId != 0)
			{//武器,翅膀---这些装备的信息加入到字典中
				// Weapons and wings are not loaded here. The whole record, including enhancelvl,
				// is stored so that EquipRankRoleWeaponOrWing can choose the enhanced model later.
				if (rankWeapOrwingDic.ContainsKey((BodyPosition)data.pos))
					rankWeapOrwingDic[(BodyPosition)data.pos] = data;
				else
					rankWeapOrwingDic.Add((BodyPosition)data.pos, data);
			}
			
		}
		else
		{//把之前保存的装备信息移除掉
			if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
				(data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Ring))
			{
				// Dictionary.Remove on a missing key just returns false, so clearing an already
				// empty slot has no effect.
				equipments.Remove((BodyPosition)data.pos);
			}
			else if ((data.pos == (uint)BodyPosition.BodyPosition_WeaponLeft) ||
				(data.pos == (uint)BodyPosition.BodyPosition_WeaponRight) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Wing))
			{
				rankWeapOrwingDic.Remove((BodyPosition)data.pos);
			}
		}
	}

	/// <summary>
	/// Follows AddEquip for weapons, wings and clearing, but a nonzero infoId on a body slot
	/// changes nothing. Body renderers in equipments can therefore only be removed through this
	/// method, never loaded.
	/// </summary>
	public void AddEquipCharmDress(RankRoleBody data)
	{
		if (data == null)
			return;

		if (data.infoId != 0)
		{
			if ((data.pos == (uint)BodyPosition.BodyPosition_WeaponLeft) ||
				(data.pos == (uint)BodyPosition.BodyPosition_WeaponRight) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Wing)
				&& data.infoId != 0)
			{//武器,翅膀---这些装备的信息加入到字典中
				if (rankWeapOrwingDic.ContainsKey((BodyPosition)data.pos))
					rankWeapOrwingDic[(BodyPosition)data.pos] = data;
				else
					rankWeapOrwingDic.Add((BodyPosition)data.pos, data);
			}
		}
		else
		{//把之前保存的装备信息移除掉
			// Clearing still covers the body slots, so an id of 0 here drops a renderer that
			// AddEquip stored earlier.
			if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
				(data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Ring))
			{
				equipments.Remove((BodyPosition)data.pos);
			}
			else if ((data.pos == (uint)BodyPosition.BodyPosition_WeaponLeft) ||
				(data.pos == (uint)BodyPosition.BodyPosition_WeaponRight) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Wing))
			{
				rankWeapOrwingDic.Remove((BodyPosition)data.pos);
			}
		}
	}

	/// <summary>
	/// 加载出除了衣服跟翅膀以外的装备,执行等级排行榜装备加载
	/// </summary>
	public void AddEquip(Top1EquipInfo.Body data)
	{
		// Same flow as the RankRoleBody overload for top-one records. Body renderers go into the
		// same equipments dictionary as ranking records, so the two kinds overwrite each other per
		// slot.
		if (data == null)
			return;

		if (data.infoId != 0)
		{
			if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
				(data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Ring))
			{
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                if (equip == null)
                    return;

                LoadBaseModel(equip.heroModel, model =>
                {
                    if (null == this)
                        return;
                    Transform tf = model.transform.FindChild(equip.equipModel);
                    if (null == tf)
                    {
                        DebugUtil.LogError("EquipBaseInfo.xml wrong!");
                        return;
                    }
                    SkinnedMeshRenderer sk = tf.GetComponent<SkinnedMeshRenderer>();
                    if (equipments.ContainsKey((BodyPosition) data.pos))
                        equipments[(BodyPosition) data.pos] = sk;
                    else
                        equipments.Add((BodyPosition) data.pos, sk);
                });
			}
			else if ((data.pos == (uint)BodyPosition.BodyPosition_WeaponLeft) ||
				(data.pos == (uint)BodyPosition.BodyPosition_WeaponRight) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Wing)
				&& data.infoId != 0)
			{//武器,翅膀---这些装备的信息加入到字典中
				// Weapons and wings go into rechargeRankWeapOrwingDic rather than
				// rankWeapOrwingDic, so EquipRankRoleWeaponOrWing, which reads only the latter,
				// does not see them.
				if (rechargeRankWeapOrwingDic.ContainsKey((BodyPosition)data.pos))
					rechargeRankWeapOrwingDic[(BodyPosition)data.pos] = data;
				else
					rechargeRankWeapOrwingDic.Add((BodyPosition)data.pos, data);
			}
		}
		else
		{//把之前保存的装备信息移除掉
			if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
				(data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Ring))
			{
				equipments.Remove((BodyPosition)data.pos);
			}
			else if ((data.pos == (uint)BodyPosition.BodyPosition_WeaponLeft) ||
				(data.pos == (uint)BodyPosition.BodyPosition_WeaponRight) ||
				(data.pos == (uint)BodyPosition.BodyPosition_Wing))
			{
				rechargeRankWeapOrwingDic.Remove((BodyPosition)data.pos);
			}
		}
	}

	/// <summary>
	/// 排行榜武器或翅膀执行方法
	/// </summary>
	private void EquipRankRoleWeaponOrWing(BodyPosition pos, OccupationInfo occInfo, bool safe)
	{
		#region 初始化数据
		// equips holds the bundle name to load and weapon holds the bone path under the animator
		// to attach it to. If either is still empty at the end, nothing is loaded or cleared.
		string equips = "";
		string weapon = "";
        RankRoleBody data = null;
		// curInfo is set before any early return, so it holds occInfo even when no model ends up
		// loaded.
		curInfo = occInfo;
		#endregion

		if (pos == BodyPosition.BodyPosition_WeaponLeft)
		{
			int id = 0;
			// A stored ranking record takes priority. Otherwise the occupation default at
			// baseEquips[0] is used; if that text does not parse, id stays 0 and a missing table
			// entry ends the method.
			if (rankWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponLeft))
			{
				data = rankWeapOrwingDic[pos];
				id = data.infoId;
			}
			else
			{
				int.TryParse(occInfo.baseEquips[0], out id);
			}
			EquipBaseInfo equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);

			if (equipBase == null)
				return;

			if (string.IsNullOrEmpty(equipBase.equipModel))
				return;

			EnhanceWeaponModelInfo emInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(id);
			// The enhancement level feeds the model choice. A stored record with enhancelvl 9
			// passes 9u to GetEquipModel, while the occupation default passes 0u.
			var sfx = data == null ? 0u : data.enhancelvl;
			equips = Singleton<ToolHelper>.Instance.GetEquipModel(emInfo, equipBase, sfx);

			// In a split-package build the enhanced model may be absent locally. When IsResExists
			// reports it missing, GetWeaponBaseModel supplies the model name from equipBase
			// instead.
			if (MiracleGameManager.Instance.isSplitPackageEdition)
			{
				if (!MiracleResourceManager.Instance.IsResExists(equips,MiracleEnumType.TargetType.WEAPON, typeof(GameObject)))
				{
					equips = GetWeaponBaseModel(equipBase);
				}
			}

			// The attach bone comes from GetWeaponPath, using the occupation, the equipment, the
			// safe flag and the hand position.
			weapon = Singleton<ToolHelper>.Instance.GetWeaponPath(occInfo, equipBase,safe,pos);
		}
		else if (pos == BodyPosition.BodyPosition_WeaponRight)
		{
			int id = 0;
			if (rankWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_WeaponRight))
			{
				data = rankWeapOrwingDic[pos];
				id = data.infoId;
			}
			else
			{
				// Unlike the left hand, the right-hand default may be empty. In that case the
				// method returns before the bone is touched, so no right-hand weapon is shown.
				string baseEquip = occInfo.baseEquips[3];
				if (string.IsNullOrEmpty(baseEquip))
					return;

				int.TryParse(baseEquip, out id);
			}
			EquipBaseInfo equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
			if (equipBase == null)
				return;

			if (string.IsNullOrEmpty(equipBase.equipModel))
				return;

			EnhanceWeaponModelInfo emInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(id);
			var sfx = data == null ? 0u : data.enhancelvl;
			equips = Singleton<ToolHelper>.Instance.GetEquipModel(emInfo, equipBase, sfx);

			if (MiracleGameManager.Instance.isSplitPackageEdition)
			{
				if (!MiracleResourceManager.Instance.IsResExists(equips,MiracleEnumType.TargetType.WEAPON, typeof(GameObject)))
				{
					equips = GetWeaponBaseModel(equipBase);
				}
			}

			 weapon = Singleton<ToolHelper>.Instance.GetWeaponPath(occInfo, equipBase,safe,pos);
		}
		else if (pos == BodyPosition.BodyPosition_Wing)
		{
			// A wing is loaded only from a stored record. Without one, equips stays empty and the
			// final check skips loading, even though the bone path is still read.
			if (rankWeapOrwingDic.ContainsKey(BodyPosition.BodyPosition_Wing))
			{
				WingInfo wingInfo = InfoMgr<WingInfo>.Instance.GetInfo(rankWeapOrwingDic[pos].infoId);
				if (wingInfo != null)
				{
					equips = wingInfo.model;
				}

				if (MiracleGameManager.Instance.isSplitPackageEdition)
				{
					if (!MiracleResourceManager.Instance.IsResExists(equips,MiracleEnumType.TargetType.WING, typeof(GameObject)))
					{
						// The fallback id drops the last two digits by integer division and adds
						// 1. For example, infoId 2307 becomes 2307 / 100 * 100 + 1 = 2301; that
						// entry's model is used when the original wing bundle is absent.
						wingInfo = InfoMgr<WingInfo>.Instance.GetInfo(rankWeapOrwingDic[pos].infoId / 100 * 100 + 1);
						if (wingInfo != null)
						{
							equips = wingInfo.model;
						}
					}
				}
			}

			// The wing's attach bone is taken from baseEquips[7] of the occupation, not from the
			// wing table.
			weapon = occInfo.baseEquips[7];
		}

		if (!string.IsNullOrEmpty(weapon) && !string.IsNullOrEmpty(equips))
		{
			// parent is captured before the asynchronous load and checked again in the callback,
			// because the bone or the character can be destroyed before the bundle arrives.
			Transform parent = animator.transform.FindChild(weapon);
			Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);

			if (pos == BodyPosition.BodyPosition_Wing)
			{
				MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WING, typeof(GameObject), asset =>
				{
					if (null != this && null != parent)
					{
						// After parenting, the local transform is reset to identity so the wing
						// sits exactly on the bone, whatever pose the prefab was saved with.
						GameObject obj = Instantiate(asset) as GameObject;
						obj.transform.parent = parent;
						obj.transform.localRotation = Quaternion.identity;
						obj.transform.localPosition = Vector3.zero;
						obj.transform.localScale = Vector3.one;
						Animator an = obj.GetComponent<Animator>();
						// The wing animator's controller path is the model name with "Wing"
						// appended, so a model named m uses mWing.
						string strPath = equips + "Wing";
						// The character's own layer is copied onto the wing's renderers and
						// particles, so it is drawn together with the character.
						SetMeshRenderParticleLayer(obj, gameObject.layer);
						EquipWingAnimator(an, strPath, null);
						// For any quality setting other than 2, every particle system under the
						// instance is deactivated, including inactive ones, because
						// GetComponentsInChildren is called with true.
						if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality != 2)
						{
							var psList = obj.GetComponentsInChildren<ParticleSystem>(true);
	    	                        foreach (var t in psList)
            	                    {
	                	                t.gameObject.SetActive(false);
        	                        }
                       		 }
                   		 }
                	});
                }
				else
				{
					// Weapons follow the same attach steps as wings, but without setting up an
					// animator.
					MiracleResourceManager.Instance.LoadAssetBundle(equips, MiracleEnumType.TargetType.WEAPON, typeof(GameObject), asset =>
				{
					if (null != this && null != parent)
					{
						GameObject obj = Instantiate(asset) as GameObject;
						obj.transform.parent = parent;
						SetMeshRenderParticleLayer(obj, gameObject.layer);
						obj.transform.localRotation = Quaternion.identity;
						obj.transform.localPosition = Vector3.zero;
						obj.transform.localScale = Vector3.one;
						if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality != 2)
						{
							var psList = obj.GetComponentsInChildren<ParticleSystem>(true);
					        foreach (var t in psList)
					        {
					            t.gameObject.SetActive(false);
					        }
					    }
					}
				});
			}
		}
	}

	/// <summary>
	/// 替换部分MAT
	/// </summary>
	private void ReplaceNetMat(RankRoleBody data)
	{
		// Applies one record's enhancement look. The record's slot must have an entry in
		// materailDic, the record's infoId must be found in EnhanceEquipModelInfo, and otherwise
		// nothing changes.
		if (data == null) 
			return;

		if (materailDic.ContainsKey((BodyPosition)data.pos))
		{
			EnhanceEquipModelInfo info = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(data.infoId);

			if (info != null)
			{
				offsetIndex index = materailDic[(BodyPosition)data.pos];

				// preName holds one material base name per index in the slot's run, separated by
				// '#'. For example, "a#b#c" with start 2 and length 3 replaces materials 2, 3 and
				// 4 with a, b and c, each followed by the suffix. If the counts differ, nothing is
				// replaced.
				string[] strs = info.preName.Split(new[] { '#' });

				if (strs.Length == index.length)
				{
					// The mesh renderer is fetched lazily from the animator's object the first
					// time any material swap needs it.
					if (null == skinnedMeshRenderer)
					{
						skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
					}

					string suf = Singleton<ToolHelper>.Instance.GetEquipModel_Sufix(info, data.enhancelvl);
					// Unity's materials getter returns a new array, so changes are made on a full
					// copy and assigned back in one step at the end.
					Material[] materials = new Material[skinnedMeshRenderer.materials.Length];
					for (int i = 0; i < skinnedMeshRenderer.materials.Length; ++i)
					{
						materials[i] = skinnedMeshRenderer.materials[i];
					}
					for (int i = 0; i < index.length; ++i)
					{
						// Indices that fall past the renderer's material count are skipped instead
						// of raising an error.
						if (index.start + i < skinnedMeshRenderer.materials.Length)
						{
							StringJoinner path = new StringJoinner();
							path += strs[i];
							path += suf;
							// The array element is passed by ref, so the loaded material lands
							// directly in the copy that is assigned afterwards.
							Singleton<ToolHelper>.Instance.LoadMaterail((string)path, ref materials[index.start + i]);
						}
					}
					skinnedMeshRenderer.materials = materials;
				}
			}
		}
	}

	/// <summary>
	/// 替换部分MAT
	/// </summary>
	private void ReplaceNetMat(Top1EquipInfo.Body data)
	{
		// Same steps as the RankRoleBody overload, for top-one body records.
		if (data == null)
			return;

		if (materailDic.ContainsKey((BodyPosition)data.pos))
		{
			EnhanceEquipModelInfo info = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(data.infoId);

			if (info != null)
			{
				offsetIndex index = materailDic[(BodyPosition)data.pos];

				string[] strs = info.preName.Split(new[] { '#' });

				if (strs.Length == index.length)
				{
					if (null == skinnedMeshRenderer)
					{
						skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
					}

					string suf = Singleton<ToolHelper>.Instance.GetEquipModel_Sufix(info, data.enhancelvl);
					Material[] materials = new Material[skinnedMeshRenderer.materials.Length];
					for (int i = 0; i < skinnedMeshRenderer.materials.Length; ++i)
					{
						materials[i] = skinnedMeshRenderer.materials[i];
					}
					for (int i = 0; i < index.length; ++i)
					{
						if (index.start + i < skinnedMeshRenderer.materials.Length)
						{
							StringJoinner path = new StringJoinner();
							path += strs[i];
							path += suf;
							Singleton<ToolHelper>.Instance.LoadMaterail((string)path, ref materials[index.start + i]);
						}
					}
					skinnedMeshRenderer.materials = materials;
				}
			}
		}
	}

    /// <summary>
    /// 替换所有Mat
    /// </summary>
    private void ReplaceAllNetMaterial(Top1EquipInfo role)
    {
        // Each record is applied on its own, so the renderer's material array is copied and
        // reassigned once per record that matches.
        for (int i = 0; i < role.body.Count; ++i)
        {
            ReplaceNetMat(role.body[i]);
        }
    }

    /// <summary>
    /// 替换所有Mat
    /// </summary>
    private void ReplaceAllNetMaterial(RankRoleInfo role)
    {
        for (int i = 0; i < role.body.Count; ++i)
        {
            ReplaceNetMat(role.body[i]);
        }
    }
	#endregion
	#region 帮助类
	
	/// <summary>
	/// 落岚模型加载
	/// </summary>
	public void CreateLuoLanCharacter(ArenaRole role, OccupationInfo info, bool safe)
	{
		// The counters are reset for each build. The first pass counts body-slot records whose
		// EquipBaseInfo exists, which is how many LoadBaseModel callbacks must arrive before the
		// character is finished.
		loadBaseModelCount = 0;
		totalBaseModelCount = 0;
		for (int i = 0; i < role.body.Count; ++i)
		{
			ArenaRoleBody data = role.body[i];
			if (data != null)
			{
				if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
						(data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
						(data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
						(data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
						(data.pos == (uint)BodyPosition.BodyPosition_Ring))
				{
					var equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
					if (equip != null)
					{
						totalBaseModelCount++;
					}
				}
			}
		}

		// When there are no base models to wait for, the wing, equipment and final build steps run
		// at once.
		if (totalBaseModelCount == 0)
		{
			AddExpArenaWings(role.wing);

			for (int i = 0; i < role.body.Count; ++i)
			{
				AddLuoLanEquip(role.body[i]);
			}

			SubCreateNetCharacter(role, info, safe);
			return;
		}

		for (int i = 0; i < role.body.Count; ++i)
		{
			ArenaRoleBody data = role.body[i];
			if (data != null)
			{
				if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
						(data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
						(data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
						(data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
						(data.pos == (uint)BodyPosition.BodyPosition_Ring))
				{
					EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);

					if (equip != null)
					{
						string path = equip.heroModel;
						// Each callback increments loadBaseModelCount, and only the callback that
						// makes it equal the total runs the final steps. For example, with armor
						// and ring valid the total is 2: the first callback reaches 1, and the
						// second reaches 2 and finishes the build once.
						LoadBaseModel(path, model =>
						{
							// A callback for a destroyed character returns before counting, so
							// that character never reaches the final build.
							if (null == this)
								return;

							loadBaseModelCount++;
							if (loadBaseModelCount == totalBaseModelCount)
							{
								AddExpArenaWings(role.wing);

								for (int j = 0; j < role.body.Count; ++j)
								{
									// AddLuoLanEquip requests the same base models again, and its
									// callbacks fill equipments.
									AddLuoLanEquip(role.body[j]);
								}

								SubCreateNetCharacter(role, info, safe);
							}
						});
					}
				}
			}
		}

	}

    /// <summary>
    /// 加载出除了衣服跟翅膀以外的装备,执行落岚装备加载
    /// </summary>
    public void AddLuoLanEquip(ArenaRoleBody data)
    {
        // Arena counterpart of AddEquip. Body slots resolve to renderers in equipments, and
        // weapons and wings are stored in arenaWeapOrwingDic. An infoId of 0 clears the slot.
        if (data == null)
            return;

        if (data.infoId != 0)
        {
            if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
                (data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
                (data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
                (data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
                (data.pos == (uint)BodyPosition.BodyPosition_Ring))
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                if (equip != null)
                {
                    string path = equip.heroModel;
                    LoadBaseModel(path, model =>
                    {
                        if (null == this)
                            return;
                        Transform tf = model.transform.FindChild(equip.equipModel);
                        if (null == tf)
                        {
                            DebugUtil.LogError("装被表配置错误");
                            return;
                        }
                        SkinnedMeshRenderer sk = tf.GetComponent<SkinnedMeshRenderer>();
                        if (equipments.ContainsKey((BodyPosition)data.pos))
                            equipments[(BodyPosition)data.pos] = sk;
                        else
                            equipments.Add((BodyPosition)data.pos, sk);
                    });
                }
            }
            else if ((data.pos == (uint)BodyPosition.BodyPosition_WeaponLeft) ||
                (data.pos == (uint)BodyPosition.BodyPosition_WeaponRight) ||
                (data.pos == (uint)BodyPosition.BodyPosition_Wing)
                && data.infoId != 0)
            {
                //武器,翅膀遍历到这里（添加）
                if (arenaWeapOrwingDic.ContainsKey((BodyPosition)data.pos))
                    arenaWeapOrwingDic[(BodyPosition)data.pos] = data;
                else
                    arenaWeapOrwingDic.Add((BodyPosition)data.pos, data);
            }
        }
        else //删除
        {
            if ((data.pos == (uint)BodyPosition.BodyPosition_Armor) ||
                (data.pos == (uint)BodyPosition.BodyPosition_HeadWear) ||
                (data.pos == (uint)BodyPosition.BodyPosition_Cape) ||
                (data.pos == (uint)BodyPosition.BodyPosition_Necklace) ||
                (data.pos == (uint)BodyPosition.BodyPosition_Ring))
            {
                equipments.Remove((BodyPosition)data.pos);
            }
            else if ((data.pos == (uint)BodyPosition.BodyPosition_WeaponLeft) ||
                (data.pos == (uint)BodyPosition.BodyPosition_WeaponRight) ||
                (data.pos == (uint)BodyPosition.BodyPosition_Wing))
            {
                arenaWeapOrwingDic.Remove((BodyPosition)data.pos);
            }
        }
    }


	/// <summary>
	/// 替换所有Mat
	/// </summary>
	private void ReplaceAllNetMaterial()
	{
		// Uses this object's MiracleNetPlayerSyncPosition id to find the MiracleNetRole in
		// MiracleData.roles and applies that role's body equipment materials. Without the
		// component or a registered role, nothing changes.
		MiracleNetPlayerSyncPosition sync =
			Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(gameObject);

		if (sync != null && Singleton<MiracleData>.Instance.roles.ContainsKey(sync.id))
		{
			MiracleNetRole netRole = Singleton<MiracleData>.Instance.roles[sync.id];

			ReplaceNetMat(netRole.mapRoleBodyEquips);
		}
	}
    /// <summary>
    /// 替换装备mat
    /// </summary>
    private void ReplaceNetMat(List<MapRoleBody> data)
    {
        // Unlike the single-record overloads, this one requires skinnedMeshRenderer to be set
        // already; otherwise it logs an error and returns.
        if (null == skinnedMeshRenderer || null == skinnedMeshRenderer.materials)
        {
            if (null == skinnedMeshRenderer)
                Debug.LogError("skinnedMeshrender is null");
            else if (null == skinnedMeshRenderer.materials)
                Debug.LogError("skinnedMeshrender materials is null");
            return;
        }

        if (null == data)
        {
            Debug.LogError("data is null");
            return;
        }

        // One copy of the material array serves every record, and it is assigned once after the
        // loop.
        Material[] materials = new Material[skinnedMeshRenderer.materials.Length];
        for (int j = 0; j < skinnedMeshRenderer.materials.Length; j++)
        {
            materials[j] = skinnedMeshRenderer.materials[j];
        }

        for (int i = 0; i < data.Count; ++i)
        {
            if (materailDic.ContainsKey((BodyPosition)data[i].pos))
            {
                EnhanceEquipModelInfo info = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(data[i].infoId);

                if (info != null)
                {
                    offsetIndex index = materailDic[(BodyPosition)data[i].pos];

                    string[] strs = info.preName.Split(new[] { '#' });

                    // A mismatch between the name count and the run length skips only that record;
                    // the other records are still applied.
                    if (strs.Length == index.length)
                    {
                        if (null == skinnedMeshRenderer)
                        {
                            if (animator != null)
                                skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
                            else
                            {
                                Debug.LogError("ReplaceNetMat animator is null");
                                continue;
                            }
                        }

                        string suf = Singleton<ToolHelper>.Instance.GetEquipModel_Sufix(info, data[i].enhancelvl);
                        for (int k = 0; k < index.length; ++k)
                        {
                            if (index.start + k < skinnedMeshRenderer.materials.Length)
                            {
                                string path = strs[k] + suf;
                                Singleton<ToolHelper>.Instance.LoadMaterail(path, ref materials[index.start + k]);
                            }
                        }
                    }
                }
            }
        }
        // The result is assigned through sharedMaterials, whereas the other overloads assign
        // through materials.
        skinnedMeshRenderer.sharedMaterials = materials;
    }
	/// <summary>
	/// 替换部分MAT
	/// </summary>
	public void ReplaceNetMaterial(MapRoleBody data)
	{
		// The slot comes from data.pos cast through int to BodyPosition, and only slots with an
		// entry in materailDic are changed.
		if (materailDic.ContainsKey((BodyPosition)(int)data.pos))
		{
			EnhanceEquipModelInfo info = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(data.infoId);

			if (info == null) return;
			offsetIndex index = materailDic[(BodyPosition)(int)data.pos];

			string[] strs = info.preName.Split(new[] { '#' });

			// A mismatched count is logged with the slot name and both counts, and no materials
			// are changed.
			if (strs.Length != index.length)
			{
				DebugUtil.LogError("强化配置错误" + ((BodyPosition)(int)data.pos).ToString() + " __ " + strs.Length.ToString() + " __ " + index.length.ToString());
				return;
			}

			if (null == skinnedMeshRenderer)
			{
				skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
			}
			#region 修改强化符
			string suf = "";
			// The suffix tier follows enhancelvl: 0–3 uses sufName[0], 4–6 uses [1], 7–8 uses [2],
			// 9–10 uses [3], 11–12 uses [4], 13–14 uses [5], and 15 or above uses [6]. For
			// example, level 12 picks sufName[4], and sufName needs seven entries once the level
			// reaches 15.
			if (data.enhancelvl >= 15)
			{
				suf = info.sufName[6];
			}
			else if (data.enhancelvl >= 13)
			{
				suf = info.sufName[5];
			}
			else if (data.enhancelvl >= 11)
			{
				suf = info.sufName[4];
			}
			else if (data.enhancelvl >= 9)
			{
				suf = info.sufName[3];
			}
			else if (data.enhancelvl >= 7)
			{
				suf = info.sufName[2];
			}
			else if (data.enhancelvl >= 4)
			{
				suf = info.sufName[1];
			}
			else
			{
				suf = info.sufName[0];
			}
			#endregion
			Material[] materials = new Material[skinnedMeshRenderer.materials.Length];
			for (int i = 0; i < skinnedMeshRenderer.materials.Length; ++i)
			{
				materials[i] = skinnedMeshRenderer.materials[i];
			}
			for (int i = 0; i < index.length; ++i)
			{
				if (index.start + i < skinnedMeshRenderer.materials.Length)
				{
					StringJoinner path = new StringJoinner();
					path += strs[i];
					path += suf;
					Singleton<ToolHelper>.Instance.LoadMaterail((string)path, ref materials[index.start + i]);
				}
			}
			// The whole edited copy is written back through materials, so only indices in the
			// slot's run differ from before.
			skinnedMeshRenderer.materials = materials;
		}
	}

	#endregion
}
