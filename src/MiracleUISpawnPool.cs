/*
 * Spawns and recycles 3D models and particle effects shown inside UI panels: equipment, horses,
 * wings, pets and monster atlas entries. Generic prefabs go through the "UI" pool via AddPrefeb.
 * Models and effects loaded from asset bundles are cached by name in eprefabs, registered in the
 * "Equip" pool (ePool) and tracked per display slot in m_model and m_particle. Each name-based
 * Spawner overload loads or reuses the prefab, then calls a Transform overload that checks the
 * open UI and root before spawning and placing it. Monster atlas models skip the pools: they are
 * instantiated directly, parked in _freeModelDic when hidden, and destroyed by Update together
 * with their animator bundles.
 */
using UnityEngine;
using System.Collections.Generic;

using PathologicalGames;
using System;
using Object = UnityEngine.Object;

public class MiracleUISpawnPool : MonoBehaviour
{
	/// <summary>
	/// Name of the PoolManager pool that CreatPool creates or fetches, AddPrefeb spawns into, and
	/// ClearPrefeb destroys.
	/// </summary>
	private string poolName = "UI";
	/// <summary>
	/// Name of the pool held in ePool, shared by equipment models, horse, wing and pet models, and
	/// equipment particles.
	/// </summary>
	private string poolEName = "Equip";
	
	/// <summary>
	/// Loaded prefab transforms keyed by bundle name (equipInfo.model, an avatar or an effect
	/// name). An entry is added once and then reused, so later requests for the same name skip
	/// loading.
	/// </summary>
	private Dictionary<string, Transform> eprefabs = new Dictionary<string, Transform>();
	
	/// <summary>
	/// Spawned model per display slot. A new spawn into a slot overwrites the entry without
	/// despawning the previous instance; DespawnerEquipAll empties the map.
	/// </summary>
	public Dictionary<int, Transform> m_model = new Dictionary<int, Transform>();
	
	/// <summary>
	/// Spawned particle per display slot. DespawnerUIParticle despawns and removes an entry before
	/// the MiracleItemInfo overload of SpawnerUIEquipEffect spawns a replacement.
	/// </summary>
	public Dictionary<int, Transform> m_particle = new Dictionary<int, Transform>();

	private static MiracleUISpawnPool instance;
	/// <summary>
	/// Created lazily: on first read, ToolHelper adds this component to
	/// MiracleFirst.instance.UIPool. The setter lets other code replace the stored instance.
	/// </summary>
	public static MiracleUISpawnPool Instance 
	{
		get 
		{
			if(null == instance)
			{
				instance = Singleton<ToolHelper>.Instance.AddComponent<MiracleUISpawnPool>(MiracleFirst.instance.UIPool);
			}
			return instance; 
		}
		set{instance = value;}
	}
	
	/// <summary>
	/// Pool behind AddPrefeb; assigned by CreatPool and not used by the model or particle paths.
	/// </summary>
	public SpawnPool spawnPool;
	
	/// <summary>
	/// PrefabPool built by the last AddPrefeb call; reused while the next prefab has the same name.
	/// </summary>
	PrefabPool prefab;
	
	/// <summary>
	/// Makes CreatPool run its lookup once; ClearPrefeb sets it back to true so the pool is rebuilt
	/// on next use.
	/// </summary>
	bool first = true;
	
	void Awake()
	{
		// Keeps this object, and the pool groups parented under it, alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
	}
	
	/// <summary>
	/// Writes the local position only when it differs from v.
	/// </summary>
	public void UpdateTransPos(Vector3 v)
	{
		if(transform.localPosition != v)
		{
			transform.localPosition = v;
		}
	}
	
	/// <summary>
	/// Creates the "UI" pool under this transform, or fetches it if PoolManager already has one of
	/// that name. A newly created group sits at local (10000,10000) with identity rotation and unit
	/// scale.
	/// </summary>
	void CreatPool()
	{	
		if(first)
		{
			first = false;		
			if(!PoolManager.Pools.ContainsKey(poolName))
			{
				spawnPool = PoolManager.Pools.Create(poolName);
				spawnPool.group.parent = transform;
				spawnPool.group.localPosition = new Vector3(10000,10000);
				spawnPool.group.localRotation = Quaternion.identity;
				spawnPool.group.localScale = Vector3.one;
			}
			else
			{
				spawnPool = PoolManager.Pools[poolName];
			}
		}
	}
	
	/// <summary>
	/// Spawns an instance of pre from the "UI" pool and returns its GameObject. CreatPool runs
	/// first so spawnPool is set. A prefab pool is registered once per prefab name, with culling of
	/// despawned instances turned on.
	/// </summary>
	public GameObject AddPrefeb(GameObject pre)
	{		
		CreatPool();
		
		// Builds a new PrefabPool when none exists, when its prefab is gone, or when the name
		// differs. For example, calls with "A" then "B" build a second pool object for "B".
		if(prefab == null || prefab.prefab == null || prefab.prefab.name != pre.transform.name)
		{
			prefab = new PathologicalGames.PrefabPool(pre.transform);
		}
		if(!spawnPool.prefabs.ContainsKey(pre.name))
		{
			prefab.cullDespawned = true;
			spawnPool._perPrefabPoolOptions.Add(prefab);
			
			spawnPool.CreatePrefabPool(prefab);
		}
		// Looked up by pre.name, the key CreatePrefabPool registered.
		return spawnPool.Spawn(spawnPool.prefabs[pre.name]).gameObject;
	}
	
	/// <summary>
	/// Destroys the whole "UI" pool and resets first, so the next AddPrefeb creates it again from
	/// scratch.
	/// </summary>
	public void ClearPrefeb()
	{
		if(PoolManager.Pools.ContainsKey(poolName))
		{
			first = true;
			PoolManager.Pools.Destroy(poolName);					   	
		}
	}
	
	/// <summary>
	/// Destroys every child of the "UI" pool's group but leaves the pool registered.
	/// </summary>
	public void DestroyPre()
	{
		if(spawnPool != null)
		{
			if(spawnPool.group != null)
			{
				if(spawnPool.group.childCount > 0)
				{
					NGUITools.DestroyChildren(spawnPool.group);	
				}
			}
		}
	}
	
	/// <summary>
	/// Pool for models and particles, set by CreateEPrefabPool. While it is null, the spawn paths
	/// load or reuse a prefab and call CreateEPrefabPool, which creates it.
	/// </summary>
	public SpawnPool ePool;
	
	/// <summary>
	/// Ensures the "Equip" pool exists, with its group at local origin under this object, then
	/// registers a prefab pool for spawTrans under spawTrans.name if none exists. New prefab pools
	/// preload nothing and cull despawned instances above 0 with a cullDelay of 10.
	/// </summary>
	void CreateEPrefabPool(Transform spawTrans)
	{
		if(!PoolManager.Pools.ContainsKey(poolEName))
		{
			ePool = PoolManager.Pools.Create(poolEName);
			ePool.group.parent = transform;
			ePool.group.localPosition = Vector3.zero;
			ePool.group.localScale = Vector3.one;
			ePool.group.localRotation = Quaternion.identity;
		}
		else
		{
			ePool = PoolManager.Pools[poolEName];
		}
		
		if(!ePool.prefabs.ContainsKey(spawTrans.name))
		{
			PrefabPool prefab = new PrefabPool(spawTrans);
			prefab.preloadAmount = 0;
			prefab.cullDespawned = true;
			prefab.cullAbove = 0;
			prefab.cullDelay = 10;
			prefab.spawnPool = ePool;
			ePool.CreatePrefabPool(prefab);
		}
	}	
	
	/// <summary>
	/// Despawns the particle in slot pos and removes the entry; a null entry is removed without a
	/// despawn.
	/// </summary>
	void DespawnerUIParticle(int pos)
	{
		if (m_particle.ContainsKey(pos))
		{
			if (null != m_particle[pos])
			{
				DespawnerResource(m_particle[pos]);
			}
			m_particle.Remove(pos);
		}
	}
	
	/// <summary>
	/// Loads an enhancement-level material into material through ToolHelper.LoadMaterail. Equipment
	/// info is tried first, then weapon info; if infoId matches neither, material is left as is.
	/// The name is the prefix up to the first '#' plus one of seven suffixes: levels 0–3 use index
	/// 0, 4–6 index 1, 7–8 index 2, 9–10 index 3, 11–12 index 4, 13–14 index 5, 15 and up index 6.
	/// For example, level 12 with prefix "a#b" gives "a" + sufName[4].
	/// </summary>
	void ReplaceBodyMaterial(int infoId, uint enhancelvl, ref Material material)
	{	
		EnhanceEquipModelInfo equipInfo = InfoMgr<EnhanceEquipModelInfo>.Instance.GetInfo(infoId);
		if(equipInfo != null)
		{
			string suffix = "";
			string pre = equipInfo.preName;
			// When the prefix contains '#', only the text before the first '#' is kept.
			if (pre.IndexOf('#') != -1)
			{
				string[] array = equipInfo.preName.Split('#');
				pre = array[0];
			}
			if(enhancelvl >= 15)
			{
				suffix = equipInfo.sufName[6];
			}
			else if(enhancelvl >= 13)
			{
				suffix = equipInfo.sufName[5];
			}
			else if(enhancelvl >= 11)
			{
				suffix = equipInfo.sufName[4];
			}
			else if(enhancelvl >= 9)
			{
				suffix = equipInfo.sufName[3];
			}
			else if(enhancelvl >= 7)
			{
				suffix = equipInfo.sufName[2];
			}
			else if(enhancelvl >= 4)
			{
				suffix = equipInfo.sufName[1];
			}
			else
			{
				suffix = equipInfo.sufName[0];
			}
			StringJoinner path = new StringJoinner();
			path += pre;
			path += suffix;
			Singleton<ToolHelper>.Instance.LoadMaterail(path,ref material);
		}
		else
		{
			// Same prefix and level rule, reading the weapon's prefix and flows table.
			EnhanceWeaponModelInfo weaponInfo = InfoMgr<EnhanceWeaponModelInfo>.Instance.GetInfo(infoId);
			
			if(weaponInfo != null)
			{
				string pre = weaponInfo.prefix;
				if (pre.IndexOf('#') != -1)
				{
					string[] array = weaponInfo.prefix.Split('#');
					pre = array[0];
				}
				string suffix = "";
				if(enhancelvl >= 15)
				{
					suffix = weaponInfo.flows[6];
				}
				else if(enhancelvl >= 13)
				{
					suffix = weaponInfo.flows[5];
				}
				else if(enhancelvl >= 11)
				{
					suffix = weaponInfo.flows[4];
				}
				else if(enhancelvl >= 9)
				{
					suffix = weaponInfo.flows[3];
				}
				else if(enhancelvl >= 7)
				{
					suffix = weaponInfo.flows[2];
				}
				else if(enhancelvl >= 4)
				{
					suffix = weaponInfo.flows[1];
				}
				else
				{
					suffix = weaponInfo.flows[0];
				}
				StringJoinner path = new StringJoinner();
				path += pre;
				path += suffix;
				Singleton<ToolHelper>.Instance.LoadMaterail(path,ref material);
			}
		}
		
	}
	
	/// <summary>
	/// Places a freshly spawned equipment model. It sets the world position from v, then forces
	/// local z to 90. It applies a uniform scale from equipInfo.scacle and a rotation of 180
	/// degrees on Y plus equipInfo.rotatez on Z, and sets the UI layer on the whole hierarchy. The
	/// model is stored in m_model[pos] and action is notified, then the material of the "model"
	/// child is swapped for the enhancement level.
	/// </summary>
	void UIEquipAction(Transform temp, Vector3 v, ItemInfo equipInfo, int pos, uint enhancelvl, int select, Action<bool, int> action)
	{
		if(null != temp)
		{		
			temp.position = new Vector3(v.x,v.y,v.z);
			// The world position is set first, so x and y keep the converted values and only depth
			// is overridden. Equipment uses z 90, particles 120 and other models 130.
			temp.localPosition = new Vector3(temp.localPosition.x,temp.localPosition.y,90);
			
			temp.localScale = Vector3.one * equipInfo.scacle;
			temp.localRotation = Quaternion.Euler(new Vector3(0,180,equipInfo.rotatez));
			
			NGUITools.SetChildLayer(temp,LayerMask.NameToLayer("UI"));
			Instance.m_model[pos] = temp;
			
			if(action != null)
			{
				// The flag is whether this slot is the selected one: with select 2 and pos 2,
				// action receives (true, 2).
				action((select == pos),pos);
			}
			
			// Without a "model" child, the model keeps its prefab material.
			Transform m_tra = temp.FindChild("model");
			if(null == m_tra)
			{
				return;
			}
			
			MeshRenderer mesh = m_tra.GetComponentInChildren<MeshRenderer>();
			
			Material m_mat = null;
			if(null == mesh)
			{
				// GetComponentInChildren skips inactive objects by default; passing true here also
				// searches inactive ones.
				MeshRenderer[] array = m_tra.GetComponentsInChildren<MeshRenderer>(true);
				m_mat = array[0].material;
			}
			else
			{
				// Renderer.material returns this renderer's own material instance, so the
				// replacement affects only this spawned model.
				m_mat = mesh.material;
			}
			ReplaceBodyMaterial(equipInfo.itemId, enhancelvl, ref m_mat);
		}
	}
	
	/// <summary>
	/// Maps item color to an effect id: 8 gives 23, 9 gives 75, 12 gives 24, and any other color
	/// shows no effect. The effect's name from SystemEffectInfo is then spawned at v3 in slot pos.
	/// Unlike the other overload, any particle already in the slot is not despawned first.
	/// </summary>
	public void SpawnerUIEquipEffect(Vector3 v3, ItemInfo equipInfo, Dictionary<uint, uint> extAttrs, int pos, GameObject root)
	{
		int id = -1;
		if(equipInfo.color == 8)
		{
			id = 23;
		}
		else if(equipInfo.color == 9)
		{
			id = 75;
		}
		else if(equipInfo.color == 12)
		{
			id = 24;
		}
		if(id != -1)
		{
			SystemEffectInfo effInfo =  InfoMgr<SystemEffectInfo>.Instance.GetInfo(id);
			if(effInfo != null&&!string.IsNullOrEmpty(effInfo.name))
			{
				SawmerParticle(effInfo.name,pos,v3,root);
			}
		}
	}
	
	public void SpawnerUIEquipEffect(Vector3 v3, ItemInfo equipInfo, MiracleItemInfo miracleInfo, int pos, GameObject root)
	{
		// Clears the slot first so the slot ends up with at most the newly spawned effect tracked.
		DespawnerUIParticle(pos);
		
		int id = -1;
		if(equipInfo.color == 8)
		{
			id = 23;
		}
		else if(equipInfo.color == 9)
		{
			id = 75;
		}
		else if(equipInfo.color == 12)
		{
			id = 24;
		}
		if(id != -1)
		{
			SystemEffectInfo effInfo =  InfoMgr<SystemEffectInfo>.Instance.GetInfo(id);
			if(effInfo != null&&!string.IsNullOrEmpty(effInfo.name))
			{
				SawmerParticle(effInfo.name,pos,v3,root);
			}
		}
	}
	
	/// <summary>
	/// Resolves the effect prefab, then spawns it through SpawnerEquipParticle. If ePool already
	/// has a prefab pool for path, it spawns directly. If the prefab is cached but not pooled, it
	/// registers the prefab and spawns. Otherwise it loads the EFFECT bundle asynchronously,
	/// caching, registering and spawning in the callback.
	/// </summary>
	void SawmerParticle(string path, int pos, Vector3 v3, GameObject root)
	{
		if(ePool != null)
		{
			if(!ePool.prefabs.ContainsKey(path))
			{
				if(!eprefabs.ContainsKey(path))
				{
					MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.EFFECT, typeof(GameObject), (Object asset) =>
					{
						if(null == asset)
						{
							return;
						}
						// The cache is checked again in the callback because another request for
						// the same path may have finished loading first.
						if(!eprefabs.ContainsKey(path))
						{
							Transform trans = ((GameObject)asset).transform;
							eprefabs.Add(path,trans);
							CreateEPrefabPool(eprefabs[path]);
							SpawnerEquipParticle(eprefabs[path], v3, pos, root);
						}
						else
						{
							SpawnerEquipParticle(eprefabs[path], v3, pos, root);
						}
					});
				}
				else
				{
					CreateEPrefabPool(eprefabs[path]);
					SpawnerEquipParticle(eprefabs[path], v3, pos, root);
				}
			}
			else
			{
				SpawnerEquipParticle(eprefabs[path], v3, pos, root);
			}
		}
		else
		{
			if(!eprefabs.ContainsKey(path))
			{
				MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.EFFECT, typeof(GameObject), (Object asset) =>
				{
					Transform trans = ((GameObject)asset).transform;
					if(!eprefabs.ContainsKey(path))
					{
						eprefabs.Add(path,trans);
					}
					CreateEPrefabPool(eprefabs[path]);
					SpawnerEquipParticle(eprefabs[path], v3, pos, root);
				});
			}
			else
			{
				CreateEPrefabPool(eprefabs[path]);
				SpawnerEquipParticle(eprefabs[path], v3, pos, root);
			}
		}	
	}
	
	/// <summary>
	/// Spawns only while the preview, warehouse, player info or equipment collection UI is open and
	/// root is active. Otherwise it despawns everything in ePool and clears both slot maps. The
	/// particle gets render queue 3100 flagged as a particle, local z 120, unit scale and the UI
	/// layer, and is stored in m_particle[pos].
	/// </summary>
	void SpawnerEquipParticle(Transform spawPrefab, Vector3 v, int pos, GameObject root)
	{
		if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreview)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIEquipCollection))
		{
			if(null != root && root.activeInHierarchy)
			{
				if(null != spawPrefab && null != ePool)
				{
					Transform temp = ePool.Spawn(spawPrefab, Vector3.zero, Quaternion.identity);
		
					SetRenderQueue setRe = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(temp.gameObject);
					setRe.isParticle = true;
					setRe.SetQueue(3100);
					
					temp.position = new Vector3(v.x,v.y,v.z);
					temp.localPosition = new Vector3(temp.localPosition.x,temp.localPosition.y,120);
					temp.localScale = Vector3.one;

					NGUITools.SetChildLayer(temp,LayerMask.NameToLayer("UI"));
					Instance.m_particle[pos] = temp;
				}
			}
			else
			{
				DespawnerEquipAll();
			}
		}
		else
		{
			DespawnerEquipAll();
		}
	}
	
	/// <summary>
	/// Horse models use the bag model, bag scale and bag rotation, loaded as Item.
	/// </summary>
	public void SpawnerUIHorse(Vector3 v3, HorseInfo horseInfo, int pos, GameObject root, Action<SetRenderQueue> setRenderQueueAction = null)
	{
		SpawnerUIModel(v3, horseInfo.bagModel, pos, horseInfo.bagScale * 1.0f, horseInfo.bagRotate, MiracleEnumType.TargetType.Item, root, setRenderQueueAction);
	}

	public void SpawnerUISkinHorse(Vector3 v3, HorseSkinInfo horseSkinInfo, int pos, GameObject root, Action<SetRenderQueue> setRenderQueueAction = null)
	{
		SpawnerUIModel(v3, horseSkinInfo.bagModel, pos, horseSkinInfo.bagScale * 1.0f, horseSkinInfo.bagRotate, MiracleEnumType.TargetType.Item, root, setRenderQueueAction);
	}

	/// <summary>
	/// Pets use a fixed uniform scale of 400 and a Y rotation of 100.
	/// </summary>
	public void SpawnerUIPet(Vector3 v3, PetInfo petInfo, int pos, GameObject root)
	{
		SpawnerUIModel(v3, petInfo.model, pos, 400, 100, MiracleEnumType.TargetType.Pet, root);
	}
	
	/// <summary>
	/// Wings use separate X and Y scale plus a local Y position, with no rotation, loaded as WING.
	/// </summary>
	public void SpawnerUIWing(Vector3 v3, WingInfo wingInfo, int pos, GameObject root, Action<SetRenderQueue> setRenderQueueAction = null)
	{
		SpawnerUIModel(v3, wingInfo.model, pos, wingInfo.scaleX / 1.0f, wingInfo.scaleY / 1.0f, wingInfo.posY / 1.0f, 0, MiracleEnumType.TargetType.WING, root, setRenderQueueAction);
	}

	/// <summary>
	/// Spawns a uniformly scaled model from ePool. The gate also accepts the monster atlas UI; when
	/// it fails, everything is despawned. MiracleUIEquipRemoveMat is added once, and render queue
	/// 3100 is set before the optional callback, so the callback's value wins. The model gets local
	/// z 130 and a Y rotation. Its layer comes from the callback, or from the UI layer set
	/// recursively, and it is stored in m_model[pos].
	/// </summary>
	void SpawnerUIModel(Transform spawPrefab, Vector3 v, int pos, float scale,int rotate, GameObject root, Action<SetRenderQueue> setRenderQueueAction = null, Action<Transform> SetChildLayerAction = null)
	{
		if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreview)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIEquipCollection)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_MonsterAltas))
		{
			if(null != root && root.activeInHierarchy)
			{
				if(null != spawPrefab && null != ePool)
				{
					Transform temp = ePool.Spawn(spawPrefab, Vector3.zero, Quaternion.identity);
					
					MiracleUIEquipRemoveMat equipMat = temp.GetComponent<MiracleUIEquipRemoveMat>(); 
					if (temp != null && equipMat == null)
					{
						temp.gameObject.AddComponent<MiracleUIEquipRemoveMat>();
					}

					SetRenderQueue setRe = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(temp.gameObject);
					setRe.isParticle = false;
					setRe.SetQueue(3100);
					
					if (setRenderQueueAction != null)
					{
						setRenderQueueAction(setRe);
					}
					
					temp.position = new Vector3(v.x,v.y,v.z);
					temp.localPosition = new Vector3(temp.localPosition.x,temp.localPosition.y,130);
					temp.localScale = new Vector3(scale,scale,scale);
					temp.localRotation = Quaternion.Euler(new Vector3(0,rotate,0));
					
					if (SetChildLayerAction != null)
					{
						SetChildLayerAction(temp);
					}
					else
					{
						NGUITools.SetChildLayer(temp,LayerMask.NameToLayer("UI"));
					}
					Instance.m_model[pos] = temp;
				}
			}
			else
			{
				DespawnerEquipAll();
			}
		}
		else
		{
			DespawnerEquipAll();
		}
	}
	
	/// <summary>
	/// Same as the uniform overload except that scale is (scalex, scaleY, 1) and local y is PosY
	/// rather than the y converted from v.
	/// </summary>
	void SpawnerUIModel(Transform spawPrefab, Vector3 v, int pos, float scalex, float scaleY, float PosY, int rotate, GameObject root, Action<SetRenderQueue> setRenderQueueAction, Action<Transform> SetChildLayerAction = null)
	{
		if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreview)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIEquipCollection)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_MonsterAltas))
		{
			if(null != root && root.activeInHierarchy)
			{
				if(null != spawPrefab && null != ePool)
				{
					Transform temp = ePool.Spawn(spawPrefab, Vector3.zero, Quaternion.identity);

					MiracleUIEquipRemoveMat equipMat = temp.GetComponent<MiracleUIEquipRemoveMat>(); 
					if (temp != null && equipMat == null)
					{
						temp.gameObject.AddComponent<MiracleUIEquipRemoveMat>();
					}
					
					SetRenderQueue setRe = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(temp.gameObject);
					setRe.isParticle = false;
					setRe.SetQueue(3100);
					
					if (setRenderQueueAction != null)
					{
						setRenderQueueAction(setRe);
					}
					
					temp.position = new Vector3(v.x,v.y,v.z);
					temp.localPosition = new Vector3(temp.localPosition.x,PosY,130);
					temp.localScale = new Vector3(scalex,scaleY, 1);
					temp.localRotation = Quaternion.Euler(new Vector3(0,rotate,0));
					
					if (SetChildLayerAction != null)
					{
						SetChildLayerAction(temp);
					}
					else
					{
						NGUITools.SetChildLayer(temp,LayerMask.NameToLayer("UI"));
					}
					Instance.m_model[pos] = temp;
				}
			}
			else
			{
				DespawnerEquipAll();
			}
		}
		else
		{
			DespawnerEquipAll();
		}
	}
	
	/// <summary>
	/// Resolves a model prefab by avatar name in the same three cases as SawmerParticle, loading
	/// with the given target type. It then hands the prefab to the uniform-scale Transform
	/// overload.
	/// </summary>
	void SpawnerUIModel(Vector3 v3, string avatar, int pos, float scale, int rotate, MiracleEnumType.TargetType target, GameObject root, Action<SetRenderQueue> setRenderQueueAction = null, Action<Transform> SetChildLayerAction = null)
	{
		if(ePool != null)
		{
			if(!ePool.prefabs.ContainsKey(avatar))
			{
				if(!eprefabs.ContainsKey(avatar))
				{
					MiracleResourceManager.Instance.LoadAssetBundle(avatar, target, typeof(GameObject), (Object asset) =>
						{
							// This callback has no null check on asset, unlike the effect loader.
							if(!eprefabs.ContainsKey(avatar))
							{
								Transform trans = ((GameObject)asset).transform;
								eprefabs.Add(avatar,trans);
								CreateEPrefabPool(eprefabs[avatar]);
								SpawnerUIModel(eprefabs[avatar], v3, pos, scale, rotate, root, setRenderQueueAction, SetChildLayerAction);
							}
							else
							{
								SpawnerUIModel(eprefabs[avatar], v3, pos, scale, rotate, root, setRenderQueueAction, SetChildLayerAction);
							}
						});

				}
				else
				{
					CreateEPrefabPool(eprefabs[avatar]);
					SpawnerUIModel(eprefabs[avatar], v3, pos, scale, rotate, root, setRenderQueueAction, SetChildLayerAction);					
				}
			}
			else
			{				
				SpawnerUIModel(eprefabs[avatar], v3, pos, scale, rotate, root, setRenderQueueAction, SetChildLayerAction);
			}
		}
		else
		{
			if(!eprefabs.ContainsKey(avatar))
			{
				MiracleResourceManager.Instance.LoadAssetBundle(avatar, target, typeof(GameObject), (Object asset) =>
				{
					if(!eprefabs.ContainsKey(avatar))
					{
						Transform trans = ((GameObject)asset).transform;
						eprefabs.Add(avatar,trans);
						CreateEPrefabPool(eprefabs[avatar]);
						SpawnerUIModel(eprefabs[avatar], v3, pos, scale, rotate, root, setRenderQueueAction, SetChildLayerAction);
					}
					else
					{
						SpawnerUIModel(eprefabs[avatar], v3, pos, scale, rotate, root, setRenderQueueAction, SetChildLayerAction);
					}
				});

			}
			else
			{
				CreateEPrefabPool(eprefabs[avatar]);
				SpawnerUIModel(eprefabs[avatar], v3, pos, scale, rotate, root, setRenderQueueAction, SetChildLayerAction);
			}
		}
	}
	
	/// <summary>
	/// Non-uniform twin of the name-based loader above; it forwards scaleX, scaleY and posY to the
	/// matching Transform overload.
	/// </summary>
	void SpawnerUIModel(Vector3 v3, string avatar, int pos, float scaleX, float scaleY, float posY, int rotate, MiracleEnumType.TargetType target, GameObject root, Action<SetRenderQueue> setRenderQueueAction)
	{
		if(ePool != null)
		{
			if(!ePool.prefabs.ContainsKey(avatar))
			{
				if(!eprefabs.ContainsKey(avatar))
				{
					MiracleResourceManager.Instance.LoadAssetBundle(avatar, target, typeof(GameObject), (Object asset) =>
						{
							if(!eprefabs.ContainsKey(avatar))
							{
								Transform trans = ((GameObject)asset).transform;
								eprefabs.Add(avatar,trans);
								CreateEPrefabPool(eprefabs[avatar]);
								SpawnerUIModel(eprefabs[avatar], v3, pos, scaleX, scaleY, posY, rotate, root, setRenderQueueAction);
							}
							else
							{
								SpawnerUIModel(eprefabs[avatar], v3, pos, scaleX, scaleY, posY, rotate, root, setRenderQueueAction);
							}
						});
					
				}
				else
				{
					CreateEPrefabPool(eprefabs[avatar]);
					SpawnerUIModel(eprefabs[avatar], v3, pos, scaleX, scaleY, posY, rotate, root, setRenderQueueAction);
				}
			}
			else
			{				
				SpawnerUIModel(eprefabs[avatar], v3, pos, scaleX, scaleY, posY, rotate, root, setRenderQueueAction);
			}
		}
		else
		{
			if(!eprefabs.ContainsKey(avatar))
			{
				MiracleResourceManager.Instance.LoadAssetBundle(avatar, target, typeof(GameObject), (Object asset) =>
					{
						if(!eprefabs.ContainsKey(avatar))
						{
							Transform trans = ((GameObject)asset).transform;
							eprefabs.Add(avatar,trans);
							CreateEPrefabPool(eprefabs[avatar]);
							SpawnerUIModel(eprefabs[avatar], v3, pos, scaleX, scaleY, posY, rotate, root, setRenderQueueAction);
						}
						else
						{
							SpawnerUIModel(eprefabs[avatar], v3, pos, scaleX, scaleY, posY, rotate, root, setRenderQueueAction);
						}
					});
				
			}
			else
			{
				CreateEPrefabPool(eprefabs[avatar]);
				SpawnerUIModel(eprefabs[avatar], v3, pos, scaleX, scaleY, posY, rotate, root, setRenderQueueAction);
			}
		}
	}
	
	/// <summary>
	/// Public entry for equipment models; always loads them as Item.
	/// </summary>
	public void SpawnerUIEquip(Vector3 v3, ItemInfo equipInfo, int pos, uint enhancelvl, int select, Action<bool, int> action, GameObject root, Action<SetRenderQueue> setRenderQueueAction = null)
	{	
		SpawnerUIEquip(v3, equipInfo, pos, enhancelvl, MiracleEnumType.TargetType.Item, select, action, root, setRenderQueueAction);
	}

	/// <summary>
	/// Resolves equipInfo.model through the cache and ePool in the same way as the model loaders,
	/// then spawns through the Transform overload.
	/// </summary>
	void SpawnerUIEquip(Vector3 v3, ItemInfo equipInfo, int pos, uint enhancelvl, MiracleEnumType.TargetType target, int select, Action<bool, int> action, GameObject root, Action<SetRenderQueue> setRenderQueueAction)
	{
		String avatar = equipInfo.model;
		if(ePool != null)
		{
			if(!ePool.prefabs.ContainsKey(avatar))
			{			
				if(!eprefabs.ContainsKey(avatar))
				{					
					MiracleResourceManager.Instance.LoadAssetBundle(avatar, target, typeof(GameObject), (Object asset) =>
					{
						if(!eprefabs.ContainsKey(avatar))
						{
							Transform trans = ((GameObject)asset).transform;
							eprefabs.Add(avatar,trans);
							CreateEPrefabPool(eprefabs[avatar]);
							SpawnerUIEquip(eprefabs[avatar], v3, equipInfo, pos, enhancelvl, select, action, root, setRenderQueueAction);
						}
						else
						{
							SpawnerUIEquip(eprefabs[avatar], v3, equipInfo, pos, enhancelvl, select, action, root, setRenderQueueAction);
						}
					});
				}
				else
				{					
					CreateEPrefabPool(eprefabs[avatar]);
					SpawnerUIEquip(eprefabs[avatar], v3, equipInfo, pos, enhancelvl, select, action, root, setRenderQueueAction);
				}
			}
			else
			{				
				SpawnerUIEquip(eprefabs[avatar], v3, equipInfo, pos, enhancelvl, select, action, root, setRenderQueueAction);
			}
		}
		else
		{
			if(!eprefabs.ContainsKey(avatar))
			{
				MiracleResourceManager.Instance.LoadAssetBundle(avatar, target, typeof(GameObject), (Object asset) =>
				{
					if(!eprefabs.ContainsKey(avatar))
					{
						Transform trans = ((GameObject)asset).transform;
						eprefabs.Add(avatar,trans);
						CreateEPrefabPool(eprefabs[avatar]);
						SpawnerUIEquip(eprefabs[avatar], v3, equipInfo, pos, enhancelvl, select, action, root, setRenderQueueAction);
					}
					else
					{
						SpawnerUIEquip(eprefabs[avatar], v3, equipInfo, pos, enhancelvl, select, action, root, setRenderQueueAction);
					}
				});
				
			}
			else
			{
				CreateEPrefabPool(eprefabs[avatar]);
				SpawnerUIEquip(eprefabs[avatar], v3, equipInfo, pos, enhancelvl, select, action, root, setRenderQueueAction);
			}
		}
	}

	/// <summary>
	/// Uses the same UI and root gate as particles, without the monster atlas UI. It spawns the
	/// model, adds MiracleUIEquipRemoveMat and applies the render queue plus callback, then
	/// delegates placement, slot storage and material swap to UIEquipAction.
	/// </summary>
	void SpawnerUIEquip(Transform spawPrefab, Vector3 v3, ItemInfo equipInfo, int pos, uint enhancelvl, int select, Action<bool, int> action, GameObject root, Action<SetRenderQueue> setRenderQueueAction)
	{
		if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreview)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo)
			|| MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIEquipCollection))
		{
			if(null != root && root.activeInHierarchy)
			{
				if(null != spawPrefab && null != ePool)
				{
					Transform temp = ePool.Spawn(spawPrefab, Vector3.zero, Quaternion.identity);

					MiracleUIEquipRemoveMat equipMat = temp.GetComponent<MiracleUIEquipRemoveMat>(); 
					if (temp != null && equipMat == null)
					{
						temp.gameObject.AddComponent<MiracleUIEquipRemoveMat>();
					}
	
					SetRenderQueue setRe = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(temp.gameObject);
					setRe.isParticle = false;
					setRe.SetQueue(3100);
					
					if (setRenderQueueAction != null)
					{
						setRenderQueueAction(setRe);
					}
					
					UIEquipAction(temp, v3, equipInfo, pos, enhancelvl, select, action);
				}
			}
			else
			{
				DespawnerEquipAll();
			}
		}
		else
		{
			DespawnerEquipAll();
		}
	}

	/// <summary>
	/// Returns instance to ePool only when the pool reports it as spawned; otherwise does nothing.
	/// </summary>
	public void DespawnerResource(Transform instance)
	{
		if(null != ePool && ePool.IsSpawned(instance) && null != instance)
		{
			ePool.Despawn(instance);
		}
	}
	
	/// <summary>
	/// Does nothing while this object is inactive. Otherwise it despawns every ePool instance and
	/// empties both slot maps.
	/// </summary>
	public void DespawnerEquipAll()
	{
		if(this.gameObject.activeSelf)
		{
			if(ePool != null)
			{
				ePool.DespawnAll();
			}
			m_model.Clear();
			m_particle.Clear();
		}
	}

	#region Create Ui Monster Model for MosterAltas

	/// <summary>
    /// 生成怪物模型
    /// </summary>
	public void SpawnerUIMonsterAtlas(MonsterInfo info, int index, Vector3 position, float localPosY, float scale, int rotate, GameObject root, UIPanel panel = null, int queue = 0)
	{
		// With the flag false, Update no longer flushes all freed models each frame; they wait the
		// normal delay and can be reused meanwhile.
		_isUnloadUnusedAssets = false;
		
		Action<SetRenderQueue> setRenderQueueAction = null;
		// A render-queue callback exists only when a panel is given or queue is positive.
		if (null != panel || queue > 0)
		{
			// A positive queue is used as is. With queue 0, the highest renderQueue among the
			// panel's draw calls is used, or 3535 if none is above 0. For example, draw calls at
			// 3000 and 3002 give 3002.
			setRenderQueueAction = delegate(SetRenderQueue setRenderQueue)
			{
				if (queue == 0)
				{
					int renderQueue = 0;
					for (int i = 0; i < panel.drawCalls.Count; i++)
					{
						UIDrawCall drawCall = panel.drawCalls[i];
						if (drawCall == null)
						{
							continue;
						}
						
						
						if (renderQueue < drawCall.renderQueue)
						{
							renderQueue = drawCall.renderQueue;
						}
					}
					
					setRenderQueue.SetQueue(renderQueue == 0 ? 3535 : renderQueue);
				}
				else
				{
					setRenderQueue.SetQueue(queue);
				}
			};
		}
		
		// Monster models bypass ePool. The layer callback moves only objects holding a
		// SkinnedMeshRenderer to the UI layer, and animator binding is requested with the
		// monster's animatorId.
		SpawnerUIModel(info.avatar, index, position, localPosY, new Vector3(scale, scale, scale), new Vector3(0, rotate, 0), MiracleEnumType.TargetType.MONSTER, root, setRenderQueueAction, delegate(Transform monster)
		{
			SkinnedMeshRenderer[] meshArray = monster.GetComponentsInChildren<SkinnedMeshRenderer>();
			for(int i=0; i<meshArray.Length; i++)
			{ 
				SkinnedMeshRenderer mesh = meshArray[i]; 
				mesh.gameObject.layer = LayerMask.NameToLayer("UI"); 
			}
		}, true, info.animatorId);
	}
	
	/// <summary>
	/// Records avatar as requested, then reuses a hidden model with the same name from
	/// _freeModelDic if one exists. Otherwise it loads the bundle and instantiates a new copy
	/// renamed to avatar, so later name lookups match. Either way the Transform overload places the
	/// model and decides whether to show it.
	/// </summary>
	void SpawnerUIModel(string avatar, int index, Vector3 position, float localPosY, Vector3 scale, Vector3 rotate, MiracleEnumType.TargetType target, GameObject root, Action<SetRenderQueue> setRenderQueueAction = null, 
		Action<Transform> SetChildLayerAction = null, bool isBindAnimator = false, int animatorId = 0)
    {
		_reqModelAvatarList.Add(avatar);
		
		GameObject model = null;
	    foreach (KeyValuePair<GameObject, float> kvp in _freeModelDic)
	    {
	    	GameObject go = kvp.Key;
	    	if (go == null)
	    	{
	    		continue;
	    	}
	    	
	    	if (go.name == avatar)
	    	{
	    		model = go;
	    		break;
	    	}
	    }
		
		if (model == null)
		{
			MiracleResourceManager.Instance.LoadAssetBundle(avatar, target, typeof(GameObject), (Object asset) =>
			{
				if (asset == null)
				{
					DebugUtil.LogError("加载的avatar ：" + avatar + " 为null");
					return;
				}
				
				GameObject tempObj = UnityEngine.Object.Instantiate(asset) as GameObject;
				Transform trans = tempObj.transform; 
				trans.name = avatar;
				
				SpawnerUIModel(trans, index, position, localPosY, scale, rotate, root, setRenderQueueAction, SetChildLayerAction, isBindAnimator, animatorId);
			});
		}
		else
		{
			// The reused model leaves the free set and is reactivated before placement.
			_freeModelDic.Remove(model);
			model.SetActive(true);
			
			
			SpawnerUIModel(model.transform, index, position, localPosY, scale, rotate, root, setRenderQueueAction, SetChildLayerAction, isBindAnimator, animatorId);
		}
	}
	
	/// <summary>
	/// Parents the model under this object and places it at local z 130, with local y from
	/// localPosY. If its name is no longer requested, or root is missing or inactive, it is hidden
	/// and parked in _freeModelDic with the current time. This happens when
	/// DespawnerAtlasMonsterAll ran while it was loading. Otherwise it gets the render queue and
	/// layer, joins _showModelList, has its NavMeshAgent disabled and, if asked, its animator
	/// bound.
	/// </summary>
	void SpawnerUIModel(Transform spawPrefab, int index, Vector3 position, float localPosY, Vector3 scale, Vector3 rotate, GameObject root, Action<SetRenderQueue> setRenderQueueAction = null, Action<Transform> SetChildLayerAction = null, bool isBindAnimator = false ,int animatorId = 0)
	{
	    if (null != spawPrefab)
	    {
	    	MiracleUIEquipRemoveMat equipMat = spawPrefab.GetComponent<MiracleUIEquipRemoveMat>();
	    	if (equipMat == null)
	    	{
	    		spawPrefab.gameObject.AddComponent<MiracleUIEquipRemoveMat>();
	    	}

			spawPrefab.parent = transform;
			spawPrefab.position = position;
			spawPrefab.localPosition = new Vector3(spawPrefab.localPosition.x, localPosY, 130);
	    	spawPrefab.localScale = scale;
			spawPrefab.localRotation = Quaternion.Euler(rotate);
			
			bool isShowing = false;
			// The match works by name because loaded copies are renamed to avatar on
			// instantiation.
			for (int i = 0; i < _reqModelAvatarList.Count; i++)
			{
				if (_reqModelAvatarList[i] == spawPrefab.name)
				{
					isShowing = true;
					break;
				}
			}
			
			if (!isShowing || root == null || !root.activeInHierarchy)
			{
				spawPrefab.gameObject.SetActive(false);
				_freeModelDic.Add(spawPrefab.gameObject, Time.time);
				return;
			}

	    	SetRenderQueue setRe = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(spawPrefab.gameObject);
	    	setRe.isParticle = false;
	    	setRe.SetQueue(3100);

	    	if (setRenderQueueAction != null)
	    	{
	    		setRenderQueueAction(setRe);
	    	}

	    	if (SetChildLayerAction != null)
	    	{
	    		SetChildLayerAction(spawPrefab);
	    	}
	    	else
	    	{
	    		NGUITools.SetChildLayer(spawPrefab, LayerMask.NameToLayer("UI"));
	    	}

			_showModelList.Add(spawPrefab.gameObject);
			
			NavMeshAgent agent = spawPrefab.GetComponent<NavMeshAgent>();
			if (agent != null)
			{
				// The agent stays off while the model is shown in the UI; DelMonsterModel turns it
				// back on before destroying the model.
				agent.enabled = false;
			}
			
			if (isBindAnimator)
			{
				BindModelAnimator(animatorId, spawPrefab.gameObject);	
			}
		}
	}
	
	/// <summary>
	/// Data kept per action bundle name, so Update can destroy its clips and asset and unload the
	/// bundle.
	/// </summary>
	protected struct LoadBindAnimatorInfo
	{
		internal int animatorId;
		internal UnityEngine.Object asset;
		internal AnimationClipPair[] clipPairs;
	}

	/// <summary>
	/// Returns without binding when no ProfessionAnimStateInfo exists for animatorId.
	/// ToolHelper.GetComponentNeed supplies the MiracleMonsterAnimatorController. Only direct
	/// children are searched, and only the first one with an Animator is bound, using
	/// animStateInfo.note as the bundle name.
	/// </summary>
	private void BindModelAnimator(int animatorId, GameObject model)
	{
		ProfessionAnimStateInfo animStateInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(animatorId);
		if (animStateInfo == null)
		{
			return;
		}
		
		MiracleMonsterAnimatorController monsterAnimatorController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(model);
		if (monsterAnimatorController == null || model.transform == null)
		{
			return;
		}
		
		foreach (Transform trans in model.transform)
		{
	    	Animator animator = trans.GetComponent<Animator>();
	    	if (animator == null)
	    	{
	    		continue;
	    	}
	    	
	        BindModelAnimator(animatorId, animator, model.transform.localPosition, model.transform, animStateInfo.note);
	        return;
	    }
	}

	/// <summary>
	/// Loads a RuntimeAnimatorController from the ACTION bundle named by action, assigns it and
	/// restores the local position captured when binding was requested. Only the first load per
	/// action is recorded, with its clip pairs read through an AnimatorOverrideController. If the
	/// animator was destroyed before loading finished, the asset is destroyed and the bundle
	/// removed.
	/// </summary>
	private void BindModelAnimator(int animatorId, Animator animator, Vector3 v, Transform trans, string action)
	{
		MiracleResourceManager.Instance.LoadAssetBundle(action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (Object asset) =>
		{
			if (null != animator)
			{
				animator.runtimeAnimatorController = ((RuntimeAnimatorController)asset) as RuntimeAnimatorController;
				trans.localPosition = v;
				
				// Later loads of an already recorded action only assign the controller.
				if (_loadBindAnimatorInfoDic.ContainsKey(action))
				{
					return;
				}
				
				LoadBindAnimatorInfo info = new LoadBindAnimatorInfo();
				info.animatorId = animatorId;
				info.asset = asset;
				
				AnimatorOverrideController aniOverrideContorller = new AnimatorOverrideController();
				aniOverrideContorller.runtimeAnimatorController = animator.runtimeAnimatorController;
				if (aniOverrideContorller != null)
				{
					info.clipPairs = aniOverrideContorller.clips;
				}
				_loadBindAnimatorInfoDic.Add(action, info);
			}
			else
			{
				DebugUtil.LogError("Load RuntimeAnimatorController : " + action + "'s Animator is null!!!");
				
				UnityEngine.Object.DestroyImmediate(asset, true);
				MiracleResourceManager.Instance.RemoveLoadAssetBundle(action, MiracleEnumType.TargetType.ACTION, true);
			}
		});
	}
	#endregion
	
	/// <summary>
	/// 清空当前的资源
	/// </summary>
	public void DespawnerAtlasMonsterAll(bool isUnloadUnusedAssets = true)
    {
    	// Parks every shown model in _freeModelDic stamped with the current time. It clears the
    	// requested and shown lists, so models still loading are hidden when they arrive. When
    	// isUnloadUnusedAssets is true, Update then destroys all parked models on its next frame
    	// instead of after the delay.
    	if(this.gameObject != null && this.gameObject.activeSelf)
    	{
    		for (int i = 0; i < _showModelList.Count; i++)
		    {
		    	GameObject model = _showModelList[i];
		    	if (model == null)
		    	{
		    		continue;
		    	}
		    	
		    	//添加到回收池中
		    	model.SetActive(false);
				_freeModelDic.Add(model, Time.time);
		    }

    		_reqModelAvatarList.Clear();
    		_showModelList.Clear();
			_isUnloadUnusedAssets = isUnloadUnusedAssets;
    	}
    }
    
    /// <summary>
    /// True makes Update destroy every parked model at once and unload animator bundles;
    /// SpawnerUIMonsterAtlas sets it back to false.
    /// </summary>
    private bool _isUnloadUnusedAssets;
    /// <summary>
    /// Seconds a parked model waits before Update destroys it, measured against Time.time.
    /// </summary>
    float _delModleTime = 1.5f;
    /// <summary>
    /// Avatar names requested since the last DespawnerAtlasMonsterAll; it may hold duplicates and
    /// decides whether an arriving model is shown.
    /// </summary>
    List<String> _reqModelAvatarList = new List<String>();
    List<GameObject> _showModelList = new List<GameObject>();
    /// <summary>
    /// Hidden monster models available for reuse, each mapped to the Time.time at which it was
    /// parked.
    /// </summary>
    Dictionary<GameObject, float> _freeModelDic = new Dictionary<GameObject, float>();
    /// <summary>
    /// Models to delete are collected first because removing entries from a Dictionary during its
    /// foreach throws.
    /// </summary>
    List<GameObject> _delModelList = new List<GameObject>();
    Dictionary<string, LoadBindAnimatorInfo> _loadBindAnimatorInfoDic = new Dictionary<string, LoadBindAnimatorInfo>();
    void Update()
    {
    	//卸载模型资源
    	if (_freeModelDic.Count > 0)
    	{
			foreach(KeyValuePair<GameObject, float> kvp in _freeModelDic)
			{
				// For example, a model parked at 10.0s is destroyed on the first frame with
				// Time.time at or above 11.5, or immediately when the flag is set.
				if ((_isUnloadUnusedAssets 
					|| kvp.Value + _delModleTime <= Time.time) && kvp.Key != null)
				{
					_delModelList.Add(kvp.Key);
				}
			}
			
			for (int i = 0; i < _delModelList.Count; i++)
			{
				GameObject model = _delModelList[i];
				_freeModelDic.Remove(model);
				
				DelMonsterModel(model);
			}
		
			_delModelList.Clear();
			
			if (_isUnloadUnusedAssets)
			{
				// With the flag set, entries skipped above, such as null keys, are dropped too.
				_freeModelDic.Clear();
			}
    	}
    	
    	//卸载绑定的动画
    	if (_loadBindAnimatorInfoDic.Count > 0 && _isUnloadUnusedAssets)
    	{
			foreach(KeyValuePair<string, LoadBindAnimatorInfo> kvp in _loadBindAnimatorInfoDic)
			{
				string name = kvp.Key;
				LoadBindAnimatorInfo loadInfo = kvp.Value;
				
				bool isShowing = false;
				foreach (KeyValuePair<uint, MiracleMonster> kvpMonster in Singleton<MiracleData>.Instance.monsters)
				{
					MonsterInfo monInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(kvpMonster.Value.confId);
					if (monInfo == null)
					{
						continue;
					}
					if (monInfo.animatorId == loadInfo.animatorId)
					{
						isShowing = true;
						break;
					}
				}
				
				//如果野外场景中未显示改动画，卸载动画及使用的AssetBundle
				if (!isShowing)
				{
					//卸载动画
					if (loadInfo.clipPairs != null && loadInfo.clipPairs.Length > 0)
					{
						for (int i = 0; i < loadInfo.clipPairs.Length; i++)
						{
							AnimationClipPair clipPair = loadInfo.clipPairs[i];
							if (clipPair == null)
							{
								continue;
							}
							
							AnimationClip clip = clipPair.originalClip;
							if (clip != null)
							{
								UnityEngine.Object.DestroyImmediate(clip, true);
							}
						}
					}
					
					//卸载avatar
					if (loadInfo.asset != null)
					{
						UnityEngine.Object.DestroyImmediate(loadInfo.asset, true);
					}
					
					MiracleResourceManager.Instance.RemoveLoadAssetBundle(name, MiracleEnumType.TargetType.ACTION, true);
				}
			}
		
			_loadBindAnimatorInfoDic.Clear();
    	}
    }

    /// <summary>
    /// Destroys a parked monster model after undoing its UI setup: skinned meshes go back to the
    /// Default layer, the NavMeshAgent is re-enabled and the render queue is reset. If any current
    /// monster still uses the same avatar, only a bundle reference is dropped; otherwise the
    /// MONSTER bundle is removed.
    /// </summary>
    void DelMonsterModel(GameObject go)
    {
		SkinnedMeshRenderer[] meshArray = go.GetComponentsInChildren<SkinnedMeshRenderer>();
		for(int i=0;i<meshArray.Length;i++)
		{ 
			SkinnedMeshRenderer mesh = meshArray[i]; 
			mesh.gameObject.layer = LayerMask.NameToLayer("Default"); 
		}		
		
		NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
		if (agent != null)
		{
			agent.enabled = true;
		}

		SetRenderQueue setRe = go.GetComponent<SetRenderQueue>();
		if (setRe != null)
		{
			setRe.ResetQueue();
		}

		// The name is read before DestroyImmediate, since the object can't be used afterwards.
		string abName = go.name;		
		
		UnityEngine.Object.DestroyImmediate(go, true);
		
		bool isShowing = false;
		foreach (KeyValuePair<uint, MiracleMonster> kvpMonster in Singleton<MiracleData>.Instance.monsters)
		{
			MonsterInfo monInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(kvpMonster.Value.confId);
			if (monInfo == null)
			{
				continue;
			}
			if (monInfo.avatar == abName)
			{
				isShowing = true;
				break;
			}
		}
		
		if (isShowing)
		{
			MiracleResourceManager.Instance.RemoveABReferenced(abName,MiracleEnumType.TargetType.MONSTER, false);
		}
		else
		{
			MiracleResourceManager.Instance.RemoveLoadAssetBundle(abName,MiracleEnumType.TargetType.MONSTER, true);
		}		
    }
}
