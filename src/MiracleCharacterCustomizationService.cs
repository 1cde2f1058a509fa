/*
 * Builds a player's costume by merging the skinned meshes of suit equipment into a single
 * SkinnedMeshRenderer under the character model. AddEquipment records suit items by body position
 * in heroWeaponDic. CombineSkinnedMesh walks those items and maps each model piece through
 * CheckBodyPosition. Each piece is then either queued as submeshes, materials and remapped bones
 * in the shared combineInstances, materials and bones lists, or parented directly onto a named
 * bone. CombineSkinnedMeshRenderer consumes those lists, so it must run after they are filled, and
 * materailDic records where each position's materials sit in the merged array. The
 * weaponStastics-style methods separately cache per-position body data from logic, network,
 * other-role, arena, rank and recharge-rank sources.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Proto;
using Debuger = DebugUtil;

/// <summary>
/// 自定义合并网格类，实现CustomCharCombSystem功能
/// 这个类只管换装
/// </summary>
public partial class MiracleCharacterCustomization : MonoBehaviour
{
	/// <summary>
	/// A slice of the combined materials list: start is the index of a part's first material and
	/// length is how many it added; a part with 2 shared materials added after 3 existing ones gets
	/// start 3, length 2.
	/// </summary>
	public struct offsetIndex
	{
		public int start;
		public int length;
	}

	/// <summary>
	/// One static comparer instance is shared by every BodyPosition-keyed dictionary declared in
	/// this class.
	/// </summary>
	private static FastEnumIntEqualityComparer<BodyPosition> bodyPositionCompare=new FastEnumIntEqualityComparer<BodyPosition>();

	//装备部件列表
	private Dictionary<BodyPosition, SkinnedMeshRenderer> equipments = new Dictionary<BodyPosition, SkinnedMeshRenderer>(bodyPositionCompare);
	//原始网格Skin
	private Dictionary<BodyPosition, SkinnedMeshRenderer> sourceMeshDic = new Dictionary<BodyPosition, SkinnedMeshRenderer>(bodyPositionCompare);
	//玩家的武器字典
	private Dictionary<BodyPosition, MiracleItemInfo> heroWeaponDic = new Dictionary<BodyPosition, MiracleItemInfo>(bodyPositionCompare);
	//记录每个部分material在combinedMaterial中的起始值和长度
	public Dictionary<BodyPosition, offsetIndex> materailDic = new Dictionary<BodyPosition, offsetIndex>(bodyPositionCompare);
	//骨骼上Hip的兄弟节点的名字
	private List<string> hipsNames = new List<string>();
	/// <summary>
	/// Filled once by InitCharmBoneName with 16 names (charm left, charm right, worship left,
	/// worship right, 4 each); CombineSkinnedMesh compares a piece's bone name against them.
	/// </summary>
	private List<string> charmDressBoneNames = new List<string>();
	/// <summary>
	/// combineInstances, materials and bones are parallel accumulators: cleared at the start of
	/// CombineSkinnedMesh, appended per part by addCombineMeshesWithComponents, and turned into
	/// arrays by CombineSkinnedMeshRenderer.
	/// </summary>
	private List<CombineInstance> combineInstances = new List<CombineInstance>();
	private List<Material> materials = new List<Material>();
	private List<Transform> bones = new List<Transform>();
	private List<SkinnedMeshRenderer> smrs = new List<SkinnedMeshRenderer>();
	/// <summary>
	/// Each of these caches holds body data from one source and is rebuilt by its own method, which
	/// clears it first; weaponStastics() clears all six, while ClearItem with its flag set removes
	/// a key from the first five only.
	/// </summary>
	private Dictionary<BodyPosition, BodyPosData> logWeapOrwingDic = new Dictionary<BodyPosition, BodyPosData>(bodyPositionCompare);
	private Dictionary<BodyPosition, MapRoleBody> netWeapOrwingDic = new Dictionary<BodyPosition, MapRoleBody>(bodyPositionCompare);
	private Dictionary<BodyPosition, OtherRoleBody> otherWeapOrwingDic = new Dictionary<BodyPosition, OtherRoleBody>(bodyPositionCompare);
	private Dictionary<BodyPosition, ArenaRoleBody> arenaWeapOrwingDic = new Dictionary<BodyPosition, ArenaRoleBody>(bodyPositionCompare);
	private Dictionary<BodyPosition, RankRoleBody> rankWeapOrwingDic = new Dictionary<BodyPosition, RankRoleBody>(bodyPositionCompare);
	private Dictionary<BodyPosition, Top1EquipInfo.Body> rechargeRankWeapOrwingDic = new Dictionary<BodyPosition, Top1EquipInfo.Body>(bodyPositionCompare);
	private List<Transform> transList = new List<Transform>();
    ////////////////////////////////////////////////
    private void InitHipsNames()
    {
        // The Count check makes this a one-time fill: front names come first, so they take the
        // lower indices, followed by back names.
        if (hipsNames.Count == 0)
        {
            for (int i = 0; i < MiracleGameConst.heroFrontNames.Length; i++)
            {
                hipsNames.Add(MiracleGameConst.heroFrontNames[i]);
            }
            for (int i = 0; i < MiracleGameConst.heroBackNames.Length; i++)
            {
                hipsNames.Add(MiracleGameConst.heroBackNames[i]);
            }
        }
    }
    private void InitCharmBoneName()
    {
        // Guarded by the empty check so repeated calls never append duplicate names.
        if (charmDressBoneNames.Count == 0)
        {
            charmDressBoneNames.Add(MiracleGameConst.CHARM_LEFT_DRESS_COTH);
            charmDressBoneNames.Add(MiracleGameConst.CHARM_LEFT_DRESS_HAIR);
            charmDressBoneNames.Add(MiracleGameConst.CHARM_LEFT_DRESS_PEASE);
            charmDressBoneNames.Add(MiracleGameConst.CHARM_LEFT_DRESS_WRISTB);
            charmDressBoneNames.Add(MiracleGameConst.CHARM_RIGHT_DRESS_COTH);
            charmDressBoneNames.Add(MiracleGameConst.CHARM_RIGHT_DRESS_HAIR);
            charmDressBoneNames.Add(MiracleGameConst.CHARM_RIGHT_DRESS_PEASE);
            charmDressBoneNames.Add(MiracleGameConst.CHARM_RIGHT_DRESS_WRISTB);

			charmDressBoneNames.Add(MiracleGameConst.WORSHIP_LEFT_DRESS_COTH);
			charmDressBoneNames.Add(MiracleGameConst.WORSHIP_LEFT_DRESS_HAIR);
			charmDressBoneNames.Add(MiracleGameConst.WORSHIP_LEFT_DRESS_PEASE);
			charmDressBoneNames.Add(MiracleGameConst.WORSHIP_LEFT_DRESS_WRISTB);

			charmDressBoneNames.Add(MiracleGameConst.WORSHIP_RIGHT_DRESS_COTH);
			charmDressBoneNames.Add(MiracleGameConst.WORSHIP_RIGHT_DRESS_HAIR);
			charmDressBoneNames.Add(MiracleGameConst.WORSHIP_RIGHT_DRESS_PEASE);
			charmDressBoneNames.Add(MiracleGameConst.WORSHIP_RIGHT_DRESS_WRISTB);
		}
    }
    private int CompareSkinnedMesh(SkinnedMeshRenderer smr1, SkinnedMeshRenderer smr2)
    {
        // Comparison-style result: negative when smr1 has fewer materials than smr2, so sorting
        // with it orders renderers by ascending material count.
        return smr1.materials.Length - smr2.materials.Length;
    }

    //添加换装
	public void AddEquipment(BodyPosition position, MiracleItemInfo item)
	{
        // Both name lists are initialised lazily before the first item is recorded.
        if (hipsNames.Count == 0)
        {
            InitHipsNames();
        }
        if (charmDressBoneNames.Count == 0)
        {
            InitCharmBoneName();
        }
        ItemTypeBaseInfo itb = InfoMgr<ItemTypeBaseInfo>.Instance.GetInfo(item.itemInfo.type);
        // Items whose type has no ItemTypeBaseInfo entry are dropped without being recorded.
        if (itb == null)
        {
            return;
        }
        int itemType = item.itemInfo.type;
		// Only suit items are stored; Dictionary.Add throws ArgumentException if the position
		// already holds an item, so ClearItem must remove the old one before a new suit goes in.
		if (itemType == (int)ItemType.ItemTypeSuit)
		{
			heroWeaponDic.Add(position, item);
		}
	}
	public void ClearItem(BodyPosition key, bool clearWeapChangeCache = false)
	{
        // Dictionary.Remove on an absent key just returns false, so clearing an empty position is
        // harmless.
        heroWeaponDic.Remove(key);

		if(clearWeapChangeCache)
		{
			logWeapOrwingDic.Remove(key);
			netWeapOrwingDic.Remove(key);
			otherWeapOrwingDic.Remove(key);
			arenaWeapOrwingDic.Remove(key);
			rankWeapOrwingDic.Remove(key);
		}
	}
    //添加default led dress
    //软装只影响circle的位置（以及其他所有以CHARM_LEFT_PEASE_20为根节点下动态骨骼），衣服蒙皮编号为4，裤子编号为5
    public void AddOrModifyDefaultDressBone(string id, GameObject dressOrAppendant, Transform bone)
    {
        // Reparents the object and resets its local transform, so it sits exactly on the bone's
        // pivot with the bone's orientation and scale.
        dressOrAppendant.transform.parent = bone;
        dressOrAppendant.transform.localPosition = Vector3.zero;
        dressOrAppendant.transform.localRotation = Quaternion.identity;
        dressOrAppendant.transform.localScale = Vector3.one;
    }

    public Dictionary<BodyPosition, SkinnedMeshRenderer> Equipments
    {
		// Returns the live dictionary itself, so callers that modify it change this component's
		// state.
		get { return equipments; }
    }
    //将外部传进来的参数制作成面片
    private void addCombineMeshesWithComponents(SkinnedMeshRenderer smr, Dictionary<string, Transform> boneDic , BodyPosition position)
    {
        // Each merged submesh brings its own copy of the part's bind poses, so the bones repeat
        // once per submesh.
        for (int s = 0; s < smr.sharedMesh.subMeshCount; s++)
        foreach (Transform bone in smr.bones)
        {
        	if (boneDic.ContainsKey(bone.name))
        	{
        		bones.Add(boneDic[bone.name]);
        	}
        	
        }

        // The offset is captured before AddRange, so start points at this part's first material;
        // length is the number of shared materials just added.
        int offset = materials.Count;
        materials.AddRange(smr.sharedMaterials);
        //显示item所有的material
        materailDic.Add(position, new offsetIndex() { start = offset, length = materials.Count-offset });

		//如果此部分为脸则另写
		if (position == BodyPosition.BodyPositionFace)
		{
			//增加伪脸
			for (int i = 0; i < smr.sharedMesh.subMeshCount; i++)
			{
				CombineInstance ci1 = new CombineInstance();
				// Every submesh of each part goes into the merge, in material order.
				ci1.subMeshIndex = i;
				ci1.mesh = smr.sharedMesh;
				combineInstances.Add(ci1);
			}
        }
        else
        {
            // One CombineInstance per submesh, so a part with 3 submeshes adds 3 instances, each
            // becoming its own submesh in the merged mesh.
            for (int i = 0; i < smr.sharedMesh.subMeshCount; i++)
            {
                CombineInstance ci2 = new CombineInstance();
                ci2.subMeshIndex = i;
                ci2.mesh = smr.sharedMesh;
                combineInstances.Add(ci2);
            }
        }
    }
    //根据角色type和position载入服装的gameobject
    public void AddAppendage(int type, int position, GameObject appendage, Transform parentBone)
    {
        //获得装备是第几个换装部位
        int materialOffset = materailDic[(BodyPosition)position].start;
        // The materailDic indexer throws KeyNotFoundException when this position was not combined
        // first.
        int materialLength = materailDic[(BodyPosition)position].length;

        // Only submesh 0 of the first SkinnedMeshRenderer that GetComponentInChildren finds under
        // the appendage is queued; no materials or bones are appended here.
        CombineInstance ci2 = new CombineInstance();
        ci2.subMeshIndex = 0;
        ci2.mesh = appendage.GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh;
        combineInstances.Add(ci2);
    }

    //此函数不适用换装用
    public void CombineSkinnedMesh(LoadCharacterFinishedDelegate callBack = null)
    {
        Debuger.Log("CharacterCustomization CombineSkinnedMesh");

        //这是原始的角色model
        Transform rootTrans = transform.FindChild(MiracleGameConst.RESOURCE_PLAYER_NAME_MODEL + "/" + MiracleGameConst.RESOURCE_PLAYER_CHARACTER);
        // The base model is looked up at model-name/character under this object; if it is absent,
        // the method logs and returns before the accumulators are cleared.
        GameObject rootModel = rootTrans != null ? rootTrans.gameObject : null;
        if(rootModel == null)
        {
            Debuger.Log("modle is null");
            return;
        }
        // Maps every descendant transform name, including inactive ones, to its transform;
        // Dictionary.Add throws if two descendants share a name.
        Dictionary<string, Transform> boneDic = new Dictionary<string, Transform>();
        Transform[] transArray = rootModel.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < transArray.Length; i++)
        {
            boneDic.Add(transArray[i].name, transArray[i]);
        }
        //每一步的偏移量
        combineInstances.Clear();

        // The lists are reset so a rebuild does not append onto the previous combine's submeshes,
        // materials and bones.
        materials.Clear();
        bones.Clear();

        // sourceMeshDic and materailDic are cleared as well, because their Add calls would
        // otherwise throw for positions from the last build.
        sourceMeshDic.Clear();
        materailDic.Clear();
        //添加映射关系的skin
        EquipBaseInfo equipInfo;
		MiracleGameManager.BodeSuitData fashionData;
		int itemType;
		foreach (KeyValuePair<BodyPosition, MiracleItemInfo> item in heroWeaponDic)
        {
            itemType = item.Value.itemInfo.type;
            if(itemType == (int)ItemType.ItemTypeSuit)
            {
				// An explicit cast, so data that is not a BodeSuitData throws
				// InvalidCastException; null data or a null baseInfo skips the item.
				fashionData = (MiracleGameManager.BodeSuitData)item.Value.data;
				if (fashionData!=null && fashionData.baseInfo!=null)
				{
					equipInfo = fashionData.baseInfo;
					// ReadData is called before modelList is enumerated.
					equipInfo.ReadData();
					
					foreach (EquipModelInfo skin in equipInfo.modelList)
					{
						//Reflect to human bone
						string bodyName;
						// CheckBodyPosition keeps charm, waist and worship positions and gives
						// them a bone name; other positions are remapped through a table and get a
						// null bone name.
						BodyPosition repoint = CheckBodyPosition(skin.pos, out bodyName);
                        //EP 屏蔽掉手的相关模型（限制同屏手模型数，节约一个drawcall）
                        if (repoint == BodyPosition.BodyPositionArmLeft || repoint == BodyPosition.BodyPositionArmRight || repoint == BodyPosition.BodyPositionWrist ||
                            (MiracleGameManager.Instance != null &&  MiracleGameManager.Instance.GetDefaultType(equipInfo)))
                        {
                            // Arm and wrist pieces, and every piece of an equip for which
                            // GetDefaultType returns true, are dropped entirely: they are neither
                            // merged nor attached to a bone.
                            continue;
                        }

						//把手部剔除			//如果是翅膀脚下光环过滤掉
						bool skipCreate;
						// skipCreate chooses between merging the piece into the combined mesh
						// (false) and attaching it as a separate object on a bone (true).
						if (repoint == BodyPosition.BodyPositionArmLeft || 
							repoint == BodyPosition.BodyPositionArmRight ||
							repoint == BodyPosition.BodyPositionWrist ||
							item.Value.itemInfo.type == (int)ItemType.ItemTypeWingEffect ||
							item.Value.itemInfo.type == (int)ItemType.ItemTypeUnderFootEffect)
						{
							skipCreate = true;
						}
						else
						{
							skipCreate = false;
						}
                        
                        // A piece whose id equals manEquip[0] + 1 is never merged; otherwise a
                        // headdress position forces attaching, and any other position keeps the
                        // value chosen above.
                        if ((int)skin.id == MiracleEquipmentManager.Instance.manEquip[0] + 1)//基础装扮
                        {
                            skipCreate = true;
                        }
                        else
                        {//不是基础装扮并且有时装
                            if (MiracleGameConst.PLAYER_BODY_PART_HEADDRESS.IndexOf(repoint) > -1)
                            {
                                skipCreate = true;
                            }
                        }

						if (!skipCreate)
						{
							// The loaded object's own SkinnedMeshRenderer supplies the mesh,
							// materials and bone names for the merge; sourceMeshDic.Add throws if
							// two pieces map to the same position in one build.
							SkinnedMeshRenderer smr = MiracleDataManager.Instance.LoadEquipment(skin.path).GetComponent<SkinnedMeshRenderer>();
							sourceMeshDic.Add(repoint, smr);
							addCombineMeshesWithComponents(smr, boneDic, repoint);
						}
						else
						{
							//也加动态骨骼，你懂的
							if (equipInfo.bonePos == -1 && bodyName != null)
							{
								// A skipped part is attached only when bonePos is -1 and it has a
								// bone name; otherwise it is not created at all.
								GameObject eff = MiracleDataManager.Instance.LoadEquipment(skin.path);
								Transform effTrans = eff.transform;
								
								int charmType = (int) ItemType.ItemTypeCharm + 1;
								
								// The boneDic indexer throws KeyNotFoundException when the model
								// has no transform named bodyName.
								Transform bone = null;
								// Needs the bone name set by CheckBodyPosition.
								bone = boneDic[bodyName];
									
								if (itemType == charmType)//挂饰的骨骼用源节点
								{
									for (int i = 0; i < charmDressBoneNames.Count; i++)
									{
										if (string.Equals(bodyName, charmDressBoneNames[i]))
										{
											bone = boneDic[bodyName];
											break;
										}
									}
								}
									
								// The effect is parented to the bone with an identity local
								// transform, so it follows that bone's animation.
								effTrans.parent = bone;
								effTrans.localPosition = Vector3.zero;
								effTrans.localRotation = Quaternion.identity;
								effTrans.localScale = Vector3.one;
							}
						}
					}
				}
            }
            else if (itemType != (int)ItemType.ItemTypeWingEffect && itemType != (int)ItemType.ItemTypeUnderFootEffect)
			{
				// Covers only positions after ShoesLeft, up to and including ShoulderRight, in
				// enum order.
				if ((BodyPosition)item.Value.itemInfo.data0 > BodyPosition.BodyPositionShoesLeft && (BodyPosition)item.Value.itemInfo.data0 <= BodyPosition.BodyPositionShoulderRight)
				{
					// The part is renamed to its bone name and then parented to the model
					// transform with that same name.
					GameObject equipPart = MiracleDataManager.Instance.LoadEquipment(PathUtil.GetHumanEquipPath(item.Value.itemInfo.itemId));
					string bodyName = PathUtil.GetHumanEquipName (item.Value.itemInfo.itemId);
					equipPart.name = bodyName;
					Transform partTranns = equipPart.transform;
					Transform bone = null;
					bone = boneDic[bodyName];
					partTranns.parent = bone;
					partTranns.localPosition = Vector3.zero;
					partTranns.localRotation = Quaternion.identity;
					partTranns.localScale = Vector3.one;
				}
			}
        }
        
        // Every piece has been queued or attached by this point, so the accumulated lists are
        // merged under the base model.
        CombineSkinnedMeshRenderer(rootModel);

    }
    //合并网格并挂到model下
    public void CombineSkinnedMeshRenderer(GameObject model)
    {
		Debuger.Log("CharacterCustomization CombineSkinnedMesh");
        Dictionary<string, Transform> dic = new Dictionary<string, Transform>();
        Transform[] transArray = model.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < transArray.Length; i++)
        {
            dic.Add(transArray[i].name, transArray[i]);
        }

        // The combine template's renderer receives a fresh empty Mesh, so its original mesh is
        // replaced rather than appended to.
        SkinnedMeshRenderer smr = MiracleDataManager.Instance.LoadEquipment(MiracleGameConst.RESOURCE_PLAYER_COMBINE_PATH).GetComponent<SkinnedMeshRenderer>();

        smr.sharedMesh = new Mesh();

        // With mergeSubMeshes false, each CombineInstance becomes its own submesh, in list order,
        // so submesh k renders with materials[k]; with useMatrices false, vertices are copied
        // without any transform applied.
        smr.sharedMesh.CombineMeshes(combineInstances.ToArray(), false, false);

        // The bones are assigned in the order addCombineMeshesWithComponents accumulated them, so
        // they line up with the combined mesh's bind poses.
        smr.bones = bones.ToArray();

        smr.materials = materials.ToArray();

        smr.name = "MESH";
        // Setting Transform.parent keeps the renderer's world pose; its local values are not
        // reset.
        smr.gameObject.transform.parent = model.transform;


	}
	public void SetMeshRenderState(string name,bool state)
	{
		
	}
	public void SetMeshVertexColor(string meshName,Vector2 uv)
	{
	}
	/// <summary>
	/// Points each DynamicBoneCollider under "rigidbodySet" at the model transform of the same
	/// name; colliders without a matching name keep their current m_Bone.
	/// </summary>
	private void InitWeaponBoneName()//对刚体绑定骨骼进行绑定
	{
		Dictionary<string,Transform> bodDic = new Dictionary<string, Transform>();
		// FindChild returns null when the model child is missing, which makes the .gameObject
		// access throw.
		GameObject model = transform.FindChild(MiracleGameConst.RESOURCE_PLAYER_NAME_MODEL).gameObject;
		Transform[] trans = model.GetComponentsInChildren<Transform>(true);
		for (int i = 0; i < trans.Length; i++) 
		{
			bodDic.Add(trans[i].name,trans[i]);
		}

		DynamicBoneCollider[] dbcs = transform.FindChild("rigidbodySet").GetComponentsInChildren<DynamicBoneCollider>(true);
		for(int i = 0 ; i < dbcs.Length ; i++)
		{
			if(bodDic.ContainsKey(dbcs[i].name))
			{
				dbcs[i].m_Bone = bodDic[dbcs[i].name];
			}
		}
	}

    //确定是哪个部位的param
    private BodyPosition CheckBodyPosition(BodyPosition pos, out string bodyName)
    {
        bodyName = null;
        // Positions with a dedicated attachment bone are returned unchanged together with that
        // bone's name; every other position is replaced by its REPOINT_EQUIPMENT_TABLE entry at
        // index (int)pos, and bodyName stays null.
        BodyPosition repoint = pos;
        if (pos == BodyPosition.BodyPositionCharmLeft)
        {
            bodyName = MiracleGameConst.CHARM_LEFT_DRESS_BONENAME;
        }
        else if (pos == BodyPosition.BodyPositionCharmRight)
        {
            bodyName = MiracleGameConst.CHARM_RIGHT_DRESS_BONENAME;
        }
        else if (pos == BodyPosition.BodyPositionCharmLeftHand)
        {
            bodyName = MiracleGameConst.CHARM_LEFT_DRESS_WRISTB;
        }
        else if (pos == BodyPosition.BodyPositionCharmRightHand)
        {
            bodyName = MiracleGameConst.CHARM_RIGHT_DRESS_WRISTB;
        }
        //腰挂装扮
        else if (pos == BodyPosition.BodyPositionWaistLeft)
        {
            bodyName = MiracleGameConst.LEFTLEG02;
        }
        else if (pos == BodyPosition.BodyPositionWaistRight)
        {
            bodyName = MiracleGameConst.RIGHTLEG02;
        }
        else if (pos == BodyPosition.BodyPositionWaistBack)
        {
            bodyName = MiracleGameConst.SPINE001;
        }
        else if (pos == BodyPosition.BodyPositionWorshipLeftHand)
        {
            bodyName = MiracleGameConst.WORSHIP_LEFT_DRESS_BONENAME;
        }
        else if (pos == BodyPosition.BodyPositionWorshipRightHand)
        {
            bodyName = MiracleGameConst.WORSHIP_RIGHT_DRESS_BONENAME;
        }
        else
        {
            //归类重点
            repoint = (BodyPosition)Enum.ToObject(typeof(BodyPosition), MiracleGameConst.REPOINT_EQUIPMENT_TABLE[(int)pos]);
        }

        return repoint;
    }
    /// <summary>
    /// 清空所有武器缓存
    /// </summary>
	public void weaponStastics()
	{
		// Clears all six caches, including the recharge-rank one that ClearItem leaves alone.
		logWeapOrwingDic.Clear();
		netWeapOrwingDic.Clear();
		otherWeapOrwingDic.Clear();
		arenaWeapOrwingDic.Clear();
		rankWeapOrwingDic.Clear();
		rechargeRankWeapOrwingDic.Clear();
	}
    /// <summary>
    /// 逻辑层生成武器
    /// </summary>
    /// <param name="character">Character.</param>
	public void weaponStastics(Character character)
	{
		logWeapOrwingDic.Clear();
		for (int bposIdx = 0; bposIdx < MiracleGameConst.PLAYER_BODY_PART_WEAPON.Count; ++bposIdx)
		{
			BodyPosition bpos = MiracleGameConst.PLAYER_BODY_PART_WEAPON[bposIdx];
			// Body is indexed by (int)bpos; only positions whose BodyWeapOrwing is non-null are
			// cached, and Add would throw if PLAYER_BODY_PART_WEAPON listed a position twice.
			BodyPosData bpd = character.m_logPackage.LogicAttribute.BodyData.Body[(int)bpos];//0基本装扮  1武器
			if(bpd.BodyWeapOrwing != null)
			{
				logWeapOrwingDic.Add(bpos,bpd);
			}
			else
			{
				logWeapOrwingDic.Remove(bpos);
			}
		}
	}

	public void weaponStastics(MapRoleBody mrd)
	{
		netWeapOrwingDic.Clear();
		for (int bposIdx = 0; bposIdx < MiracleGameConst.PLAYER_BODY_PART_WEAPON.Count; ++bposIdx)
		{
			int bpos = (int)MiracleGameConst.PLAYER_BODY_PART_WEAPON[bposIdx];
			// The message is indexed by the position as uint; null entries leave that position out
			// of the cache.
			MapRoleBody body = (MapRoleBody)mrd[(uint)bpos];
			Proto.MapRoleBody mrbTemp = (Proto.MapRoleBody)body;
			if(body != null)
			{
				netWeapOrwingDic.Add((BodyPosition)bpos,mrbTemp);
			}
		}
	}
	public void otherWeaponStastics(OtherRoleBody orb)
	{
		otherWeapOrwingDic.Clear();
		for (int bposIdx = 0; bposIdx < MiracleGameConst.PLAYER_BODY_PART_WEAPON.Count; ++bposIdx)
		{
			int bpos = (int)MiracleGameConst.PLAYER_BODY_PART_WEAPON[bposIdx];
			// Same per-position fill as the network cache, reading from the other-role message.
			OtherRoleBody body = (OtherRoleBody)orb[(uint)bpos];
			Proto.OtherRoleBody mrbTemp = (Proto.OtherRoleBody)body;
			if(body != null)
			{
				otherWeapOrwingDic.Add((BodyPosition)bpos,mrbTemp);
			}
		}
	}
	public void arenaWeaponStastics(ArenaRoleBody mrd)
	{
		arenaWeapOrwingDic.Clear();
		for (int bposIdx = 0; bposIdx < MiracleGameConst.PLAYER_BODY_PART_WEAPON.Count; ++bposIdx)
		{
			int bpos = (int)MiracleGameConst.PLAYER_BODY_PART_WEAPON[bposIdx];
			// Same per-position fill, reading from the arena message.
			ArenaRoleBody body = (ArenaRoleBody)mrd[(uint)bpos];
			Proto.ArenaRoleBody mrbTemp = (Proto.ArenaRoleBody)body;
			if(body != null)
			{
				arenaWeapOrwingDic.Add((BodyPosition)bpos,mrbTemp);
			}
		}
	}
	public void rankWeaponStastics(RankRoleBody rrb)
	{
		rankWeapOrwingDic.Clear();
		for (int bposIdx = 0; bposIdx < MiracleGameConst.PLAYER_BODY_PART_WEAPON.Count; ++bposIdx)
		{
			int bpos = (int)MiracleGameConst.PLAYER_BODY_PART_WEAPON[bposIdx];
			// Same per-position fill, reading from the rank message.
			RankRoleBody body = (RankRoleBody)rrb[(uint)bpos];
			
			Proto.RankRoleBody mrbTemp = (Proto.RankRoleBody)body;
			if(body != null)
			{
				rankWeapOrwingDic.Add((BodyPosition)bpos,mrbTemp);
			}
		}
	}
	public void rechargeRankWeaponStastics(Top1EquipInfo rrb)
	{
		rechargeRankWeapOrwingDic.Clear();
		List<Top1EquipInfo.Body> bodys=rrb.Bodys;
		// Keys come from each body's own Pos rather than from PLAYER_BODY_PART_WEAPON, so two
		// bodies with the same Pos make Add throw.
		for (int bposIdx = 0; bposIdx < bodys.Count; ++bposIdx)
		{
			Top1EquipInfo.Body body = bodys[bposIdx];
			BodyPosition bpos=body.Pos;
			if(body != null)
			{
				rechargeRankWeapOrwingDic.Add(bpos,body);
			}
		}
	}
	public Transform AddTrail(string path, Transform orginHand) 
	{
		var trail = MiracleDataManager.Instance.LoadTrail(path);
		trail.transform.parent = orginHand;
		// The trail sits 0.9 units along the hand's local z axis (90 * 0.01), in the hand's scaled
		// local space, rotated -90 degrees about x.
		trail.transform.localPosition = new Vector3(0f, 0f, 90f) * 0.01f;
		trail.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
		return trail.transform;
	}

}
