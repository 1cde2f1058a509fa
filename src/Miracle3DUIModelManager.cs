/*
 * Renders one model at a time (player character, pet, mount, wing, monster, NPC or transformer)
 * under a child transform of a dedicated camera whose output goes into a 768 by 768 render texture
 * that UI code fetches through FindTexture. Most Create methods read table rows through InfoMgr
 * and load the model through MiracleResourceManager's callback-based LoadAssetBundle. They then
 * clear the previous model with DestoryModelMeshAndMaterial, parent the new instance under parent,
 * convert table integers stored scaled by 10000 into floats, move it to layer 9, and bind an
 * animator controller in a second asynchronous load. m_model holds the model most paths placed
 * last, and OnDrag and OnZDrag rotate it. Several callbacks compare against it, or re-check which
 * UI is open, and skip their work when it no longer matches. Destroy3DModel resets the camera and
 * empties the wing cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Proto;

public class Miracle3DUIModelManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before this object wakes and after it
    /// is destroyed; callers reach the manager only through it.
    /// </summary>
    public static Miracle3DUIModelManager Instance;
    /// <summary>
    /// Container every model is parented to; found in Awake at "Camera/Parent", and
    /// DestoryModelMeshAndMaterial clears its children before most new models are placed.
    /// </summary>
    public Transform parent;
    /// <summary>
    /// Camera that renders the models into its targetTexture; the create methods switch it on, and
    /// Destroy3DModel and some monster and spirit paths switch it off.
    /// </summary>
    public Camera m_Camera;
    /// <summary>
    /// Model most recently placed by a create path; rotated by OnDrag and OnZDrag and compared
    /// against in callbacks that must not act on a model that has since been replaced.
    /// </summary>
    public GameObject m_model;
    private int curPetID;
    /// <summary>
    /// Cache of wing instances keyed by wing item id, filled by Create3DModel(int, Action) and
    /// emptied by both Destroy3DModel overloads.
    /// </summary>
    Dictionary<int, MiracleUIWingItem> wingDic = new Dictionary<int, MiracleUIWingItem>();
    /// <summary>
    /// Pixel size of the render texture; CreateTexture floors both components, giving 768 by 768.
    /// </summary>
    private Vector2 TextureSize = new Vector2(768, 768);
    /// <summary>
    /// Field of view captured in Awake before any create method changes it, so Destroy3DModel can
    /// restore it.
    /// </summary>
    private float cameraOriginalView;
    /// <summary>
    /// The transformer model, controller and action name from the last CreateTransformer3DModel
    /// call; they are compared to skip rebuilding an identical transformer and are passed by ref to
    /// DestroyTransformer.
    /// </summary>
    private GameObject _curBsModel;
    private string _curBsActionName;
    private RuntimeAnimatorController _curBsAnimController;

    /// <summary>
    /// Bit flag for equip loading in CreateNetRole3DModel: it starts at 1 and shifts left once per
    /// finished equip, and IsAllEquipLoaded checks whether it has moved by m_FlagOffsetCount
    /// places.
    /// </summary>
    private int m_EquipLoadedFlag = 1;
	/// <summary>
	/// Number of equips the current net role expects, used as the shift distance in
	/// IsAllEquipLoaded.
	/// </summary>
	private int m_FlagOffsetCount;
    /// <summary>
    /// Sets up the singleton and keeps it across scene loads, then finds the camera and parent,
    /// stores the starting field of view and builds the render texture. CreateTexture must run
    /// after m_Camera is assigned because it writes the camera's target texture and aspect.
    /// </summary>
    public void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        parent = transform.FindChild("Camera/Parent");
        m_Camera = transform.FindChild("Camera").GetComponent<Camera>();
        cameraOriginalView = m_Camera.fieldOfView;
        CreateTexture();
    }

    /// <summary>
    /// 获取模型的texture
    /// </summary>
    /// <returns></returns>
    public RenderTexture FindTexture()
    {
        if (m_Camera == null || m_Camera.targetTexture == null)
        {
            return null;
        }
        else
        {
            return m_Camera.targetTexture;
        }
    }

    /// <summary>
    /// 创造texture
    /// </summary>
    public void CreateTexture()
    {
        RenderTextureFormat format = RenderTextureFormat.ARGB32;
        if (!SystemInfo.SupportsRenderTextureFormat(format))
        {
            format = RenderTextureFormat.Default;
        }
        RenderTexture newTexture = new RenderTexture(Mathf.FloorToInt(TextureSize.x), Mathf.FloorToInt(TextureSize.y), 24, format);
        newTexture.filterMode = FilterMode.Bilinear;
        m_Camera.targetTexture = newTexture;
        m_Camera.aspect = (float)newTexture.width / (float)newTexture.height;
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Builds the online hero's own character from its occupation row and the body items stored for
    /// that occupation. Nothing happens while the UINeuWing UI is active. The model is customized
    /// asynchronously and then placed, and the optional action runs once the idle controller is
    /// bound.
    /// </summary>
    public void Create3DModel(bool safe = true, Action action = null)
    {
		if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINeuWing))
		{
			return;
		}
		DebugUtil.Log("Create3DModel ======>>>>>");
        // curPetID is reset by every non-pet path so only CreatePet3DModel leaves a pet id
        // recorded.
        curPetID = 0;
        if (m_Camera.enabled == false)  m_Camera.enabled = true;

        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            m_model = model;
            Dictionary<uint, MiracleItemInfo> bodyPack = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic[(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
            MiracleCharacterCustomization custom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_model.gameObject);
            // Captured so the completion callback places the instance made by this call even if
            // m_model is reassigned by a later load before CreateCharacter finishes.
            var curModel = m_model;
            custom.CreateCharacter(bodyPack, info, safe, () =>
            {
                //多人模型需要delete
                DestoryModelMeshAndMaterial();

                // Table scale is stored times 10000: a scale of 12000 becomes 1.2 on every axis.
                float scale = (float)info.scale * 0.0001f;
                curModel.transform.parent = parent;
                curModel.transform.localScale = new Vector3(scale, scale, scale);
                curModel.transform.localPosition = Vector3.zero;
                curModel.transform.localRotation = Quaternion.Euler(new Vector3(0, (float)info.rotateY, 0));
                BindModeAnimator(custom.animator, info.action, action);
            });
        });
    }

    /// <summary>
    /// 创建角色模型，时装
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="safe"></param>
    /// <param name="action"></param>
    public void Create3DModelCharmDress(int Id, bool safe = true, Action action = null)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINeuWing))
        {
            return;
        }
        DebugUtil.Log("Create3DModel ======>>>>>");
        curPetID = 0;
        if (m_Camera.enabled == false) m_Camera.enabled = true;
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            m_model = model;
            Dictionary<uint, MiracleItemInfo> bodyPack = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic[(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
            MiracleCharacterCustomization custom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_model.gameObject);
            var curModel = m_model;//用于闭包，不然curModel会被修改;
            custom.CreateCharacterByCharmDressId(bodyPack, info, Id, safe, delegate()
            {
                //多人模型需要delete
                DestoryModelMeshAndMaterial();

                float scale = (float)info.scale * 0.0001f;
                curModel.transform.parent = parent;
                curModel.transform.localScale = new Vector3(scale, scale, scale);
                curModel.transform.localPosition = Vector3.zero;
                curModel.transform.localRotation = Quaternion.Euler(new Vector3(0, (float)info.rotateY, 0));
                BindModeAnimator(custom.animator, info.action, action);
            });
        });
    }

    /// <summary>
    /// 强制相机渲染一次
    /// </summary>
    public void Clear()
    {
        bool tEnabled = m_Camera.enabled;

        m_Camera.enabled = true;
        m_Camera.Render();//更新一次

        m_Camera.enabled = tEnabled;
    }

    /// <summary>
    /// 创建无动作npc选人
    /// </summary>
    /// <param name="npcID">NPC模型Id</param>
    /// <param name="cal">加载完成的回调</param>
    public void Create3DNpcWithoutAni(int npcID, Vector3 scale, Action cal = null)
    {
        NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(npcID);
        MiracleResourceManager.Instance.LoadAssetBundle(npc.model, MiracleEnumType.TargetType.NPC, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            DestoryModelMeshAndMaterial();
            m_model = Instantiate(asset) as GameObject;
            m_model.transform.parent = parent;
            m_model.transform.localRotation = Quaternion.identity;
            // uiRotateY and the three offsets are stored times 10000; uiRotateY 900000 gives a 90
            // degree turn.
            m_model.transform.localEulerAngles = new Vector3(0, npc.uiRotateY * 0.0001f, 0);
            m_model.transform.localPosition = new Vector3(npc.uiOffsetX * 0.0001f, npc.uiOffsetY * 0.0001f, npc.uiOffsetZ * 0.0001f);
            m_model.transform.localScale = scale;

            // Includes the root itself, so the whole hierarchy moves to layer 9.
            Transform[] trans = m_model.GetComponentsInChildren<Transform>();
            foreach (var t in trans)
            {
                t.gameObject.layer = 9;
            }

            if (m_Camera.enabled == false)
            {
                m_Camera.enabled = true;
            }

            if (cal != null)
            {
                cal();
            }
        });
    }

    //创建同盟npc模型
    public void CreateUIAllienceNpcBuild(int npcID, Vector3 scale, Action<MiracleUINpcAnimControl> del)
    {
        NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(npcID);
        MiracleResourceManager.Instance.LoadAssetBundle(npc.model, MiracleEnumType.TargetType.NPC, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            DestoryModelMeshAndMaterial();
            GameObject model = Instantiate(asset) as GameObject;

            model.transform.parent = parent;
            model.transform.localRotation = Quaternion.identity;
            model.transform.localPosition = Vector3.zero;
            model.transform.localScale = scale;

            Transform[] trans = model.GetComponentsInChildren<Transform>();
            foreach (var t in trans)
            {
                t.gameObject.layer = 9;
            }

            ProfessionAnimStateInfo aniInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(npc.animatorId);
            if (aniInfo != null)
            {
                Animator animator = model.GetComponent<Animator>();
                // The animator is taken from the model root only; the controller is assigned,
                // Update(0) is applied at once, and an NPC animator controller component is added
                // only after this second load completes.
                MiracleResourceManager.Instance.LoadAssetBundle(aniInfo.note, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object animAsset)
                {
                    animator.runtimeAnimatorController = (RuntimeAnimatorController)animAsset;
                    animator.Update(0);
                    var control = Singleton<ToolHelper>.Instance.AddComponent<MiracleNpcAnimatorController>(model.gameObject);
                    control.SetNpcType(false);
                });
            }

            MiracleUINpcAnimControl control1 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUINpcAnimControl>(model);
            if (del != null)
            {
                del(control1);
                del = null;
            }

            model.gameObject.SetActive(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_WeaponStore)
                || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_ArmorStore)
                || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_RuneStore));
        });
        // This camera switch runs right after the load is requested, not from the callback.
        if (m_Camera.enabled == false)
        {
            m_Camera.enabled = true;
        }
    }

    /// <summary>
    /// Shows a wing for a wing item id. A cached instance is reused directly and made current;
    /// otherwise the wing model is loaded, given an animator controller named after the model plus
    /// "Wing", cached and shown. action runs only when the loaded model has an Animator and its
    /// controller has arrived; the cached branch never calls it.
    /// </summary>
    public void Create3DModel(int itemId, Action action = null)
    {
        curPetID = 0;
        if (wingDic.ContainsKey(itemId) && wingDic[itemId] != null)
        {
            wingDic[itemId].ShowThisItem(true);
            m_model = wingDic[itemId].gameObject;
            if (!m_Camera.enabled)
            {
                m_Camera.enabled = true;
            }
        }
        else
        {
            string wingName = InfoMgr<WingInfo>.Instance.GetInfo(itemId).model;
            // 分包版本资源不存在时使用默认翅膀
            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                if (!MiracleResourceManager.Instance.IsResExists(wingName, MiracleEnumType.TargetType.WING, typeof(GameObject)))
                {
                    // Falls back to the id with the last two digits replaced by 01: item 2307
                    // becomes 2301. The original name is kept when that row does not exist.
                    WingInfo tempWingInfo = InfoMgr<WingInfo>.Instance.GetInfo((itemId / 100) * 100 + 1);
                    if (tempWingInfo != null)
                    {
                        wingName = tempWingInfo.model;
                    }
                }
            }
            MiracleResourceManager.Instance.LoadAssetBundle(wingName, MiracleEnumType.TargetType.WING, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                DestoryModelMeshAndMaterial();
                GameObject model = Instantiate(asset) as GameObject;
                model.transform.parent = parent;
                model.transform.localRotation = Quaternion.identity;
                model.transform.localPosition = Vector3.zero;
                Animator wing = model.GetComponent<Animator>();
                if (null != wing)
                {
                    MiracleResourceManager.Instance.LoadAssetBundle(wingName + "Wing", MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object asset1)
                    {
                        wing.runtimeAnimatorController = (RuntimeAnimatorController)asset1;
                        if (action != null)
                        {
                            action();
                        }
                    });
                }

                Transform[] trans = model.GetComponentsInChildren<Transform>();
                foreach (var t in trans)
                {
                    t.gameObject.layer = 9;
                }
                MiracleUIWingItem item = model.AddComponent<MiracleUIWingItem>();
                // Removing first lets Add succeed when the id was cached but its item was
                // destroyed, which the ContainsKey-and-not-null check above sends down this
                // branch.
                if (wingDic.ContainsKey(itemId))
                {
                    wingDic.Remove(itemId);
                }
                wingDic.Add(itemId, item);
                wingDic[itemId].ShowThisItem(true);
                m_model = wingDic[itemId].gameObject;
                if (m_Camera.enabled == false)
                {
                    m_Camera.enabled = true;
                }
            });
        }
    }

    /// <summary>
    /// 创建角色模型
    /// </summary>
    /// <param name="role"></param>
    public void CreateNetRole3DModel(MiracleNetRoleInfo role)
    {
        curPetID = 0;
        if (m_Camera.enabled == false) m_Camera.enabled = true;
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.attr.occupation);
        if (info == null)
        {
            return;
        }
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            //多人模型需要delete
            DestoryModelMeshAndMaterial();
            m_model = model;
            MiracleCharacterCustomization custom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_model.gameObject);
            custom.animator = m_model.GetComponentInChildren<Animator>();
            model.transform.parent = parent;
            model.transform.localScale = Vector3.one;
            model.transform.localPosition = Vector3.zero;
            model.transform.localRotation = Quaternion.identity;

            MiracleNetPlayerSyncPosition syncPosition = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(m_model.gameObject);
            syncPosition.id = role.roleID;
            custom.AddExpNetWings(role.wing);
			// Resets the equip counter for this role: with 3 body entries the flag must reach 1 <<
			// 3 = 8 before IsAllEquipLoaded reports true.
			m_EquipLoadedFlag = 1;
			m_FlagOffsetCount = 0;
			m_FlagOffsetCount = role.bodyinfo.Count;
			if (role.fashionID > 0)
			{
				for (int index = 0; index < role.bodyinfo.Count; index++)
				{
					custom.AddEquipCharmDress(role.bodyinfo[index]);
				}
				CreateCharacterCharmDress(custom, role, info);
			}
			else
			{
				for (int index = 0; index < role.bodyinfo.Count; index++)
				{
					custom.AddEquip(role.bodyinfo[index], (load) =>
					{
						// Only callbacks for the model that is still current advance the flag, so
						// equips finishing for a replaced role cannot complete the count of a
						// newer one.
						if (m_model == model)
						{
							m_EquipLoadedFlag = m_EquipLoadedFlag << 1;
						}
					});
				}
				StartCoroutine(CreateCharacter(custom, role, info));
			}
		});
    }

    public IEnumerator CreateCharacter(MiracleCharacterCustomization custom, MiracleNetRoleInfo role, OccupationInfo info)
    {
		// Polls once per frame; the wait ends early if this model is no longer the current one.
		// The character is built only after every equip callback for this role has fired.
		while(!IsAllEquipLoaded())
		{
			if (custom == null || m_model != custom.gameObject)
			{
				yield break;
			}
			yield return null;
		}
		if (custom == null || m_model != custom.gameObject)
		{
			yield break;
		}
        // Builds the final character, binds the occupation's idle controller and leaves the player
        // animator controller disabled after asking it for the safe idle pose.
        custom.CreateNetCharacter(role, info, true, false);
        BindModeAnimator(custom.animator, info.action);
        MiraclePlayerAnimatorController contor = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(m_model.gameObject);
        contor.enabled = false;
        contor.PlaySafeIdle();
        yield return null;
    }

    /// <summary>
    /// Synchronous variant used for fashion-dressed roles: builds the dressed character immediately
    /// and then binds and idles it the same way as the coroutine does.
    /// </summary>
    public void CreateCharacterCharmDress(MiracleCharacterCustomization custom, MiracleNetRoleInfo role, OccupationInfo info)
    {
        custom.CreateNetCharacterCharmDress(role, info, true, false);
        BindModeAnimator(custom.animator, info.action);
        MiraclePlayerAnimatorController contor = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(m_model.gameObject);
        contor.enabled = false;
        contor.PlaySafeIdle();
    }

	/// <summary>
	/// Shifts the flag right by the expected equip count and tests bit 0. With 2 equips, one
	/// finished callback gives 2 &gt;&gt; 2 = 0 (false) and two give 4 &gt;&gt; 2 = 1 (true); with
	/// no equips 1 &gt;&gt; 0 = 1 is true at once.
	/// </summary>
	public bool IsAllEquipLoaded()
	{
		int tSum = m_EquipLoadedFlag >> m_FlagOffsetCount;
		if((tSum & 0x01).Equals(0x01))
		{
			return true;
		}
        return false;
    }

    /// <summary>
    /// 创建竞技场角色模型
    /// </summary>
    /// <param name="role"></param>
    /// <param name="parent"></param>
    public void CreateArenaRole3DModel(Proto.ArenaRole role, Transform parent)
    {
        curPetID = 0;
        if (m_Camera.enabled == false) m_Camera.enabled = true;
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo((int)role.occupation);
        if (info == null)
        {
            return;
        }
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            m_model = model;
            MiracleCharacterCustomization custom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_model.gameObject);
            if (null == parent)
            {
                return;
            }
            NGUITools.DestroyChildren(parent);
            m_model.transform.parent = parent;
            m_model.transform.localScale = Vector3.one;
            m_model.transform.localPosition = Vector3.zero;
            m_model.transform.localEulerAngles = new Vector3(0, 150, 0);

            custom.CreateNetCharacter(role, info, true);
            BindModeAnimator(custom.animator, info.action);
        });
    }

    /// <summary>
    /// Builds a leaderboard player from RankRoleInfo at the parent origin with unit scale; action
    /// runs after the idle controller is bound.
    /// </summary>
    public void CreateRankRole3DModel(Proto.RankRoleInfo role, Action action = null)
    {
        curPetID = 0;
        if (m_Camera.enabled == false) m_Camera.enabled = true;
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
        if (info == null)
        {
            return;
        }
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;

            //多人模型需要delete
            DestoryModelMeshAndMaterial();

            m_model = model;
            MiracleCharacterCustomization custom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_model.gameObject);
            m_model.transform.parent = parent;
            m_model.transform.localScale = Vector3.one;
            m_model.transform.localPosition = Vector3.zero;
            m_model.transform.localRotation = Quaternion.identity;
            custom.CreateNetCharacter(role, info);
            BindModeAnimator(custom.animator, info.action, action);
        });
    }

    /// <summary>
    /// Same as the RankRoleInfo overload, but the role data comes from a Top1EquipInfo.
    /// </summary>
    public void CreateRankRole3DModel(Proto.Top1EquipInfo role, Action action = null)
    {
        curPetID = 0;
        if (m_Camera.enabled == false) m_Camera.enabled = true;
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo((int)role.occupation);
        if (info == null)
        {
            return;
        }
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;

            //多人模型需要delete
            DestoryModelMeshAndMaterial();

            m_model = model;
            MiracleCharacterCustomization custom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_model.gameObject);
            m_model.transform.parent = parent;
            m_model.transform.localScale = Vector3.one;
            m_model.transform.localPosition = Vector3.zero;
            m_model.transform.localRotation = Quaternion.identity;
            custom.CreateNetCharacter(role, info);
            BindModeAnimator(custom.animator, info.action, action);
        });
    }

    /// <summary>
    /// 创建罗兰模型
    /// </summary>
    /// <param name="role"></param>
    /// <param name="parent"></param>
    public void CreateLuoLanRole3DModel(Proto.ArenaRole role, Transform parent)
    {
        curPetID = 0;
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo((int)role.occupation);
        if (info == null)
        {
            return;
        }
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            m_model = model;
            MiracleCharacterCustomization custom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_model.gameObject);
            if (null == parent)
            {
                return;
            }
            NGUITools.DestroyChildren(parent);
            m_model.transform.parent = parent;
            m_model.transform.localScale = Vector3.one;
            m_model.transform.localPosition = Vector3.zero;
            m_model.transform.localEulerAngles = new Vector3(0, 150, 0);

            custom.CreateLuoLanCharacter(role, info, true);
            BindModeAnimator(custom.animator, info.action);
        });
    }

    //char_safe
    public void BindModeAnimator(Animator animator, string action, Action createaction = null)
    {
        if (null != animator)
        {
            string resName = MiracleResourceManager.Instance.GetAssetBundleFullPath(action, MiracleEnumType.TargetType.ACTION);
            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(resName);
            MiracleResourceManager.Instance.LoadAssetBundle(action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object asset)
            {
                if (animator == null)
                {
                    return;
                }
                animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                animator.Play("Base Layer.Safe_Idle");
                animator.SetBool(MiracleAnimatorController.safeKey, true);
                if (createaction != null)
                {
                    createaction();
                }
            });
        }
    }

    /// <summary>
    /// Shows a pet in the UI by its id. It returns early when the first child under parent is
    /// already named for this pet's animator id, because models get named "AniId" plus that id. In
    /// split-package builds it substitutes pet row 1 and animation state 3001, tinted with a zero
    /// _TintColor, when either the model or the action resource is missing. The model is placed
    /// only if the pet or leaderboard UI is still active when the load returns; the old model is
    /// cleared either way.
    /// </summary>
    public void CreatePet3DModel(int petId, Action action = null, int fileOfView = 45)
    {
        bool resExists;
        bool actionResExists;
        curPetID = petId;
        m_Camera.enabled = true;
        PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo(petId);
        if (parent.transform.childCount > 0)
        {
            if (parent.transform.GetChild(0).name.IndexOf(info.animatorId.ToString()) != -1)
            {
                DebugUtil.Log("SamePetModel return!!!");
                return;
            }
        }
        if (MiracleGameManager.Instance.isSplitPackageEdition)
        {
            string obj = info.model;
            resExists = MiracleResourceManager.Instance.IsResExists(info.model, MiracleEnumType.TargetType.Pet, typeof(GameObject));
            actionResExists = true;
            string petAction = null;
            // Scale and model offset are stored times 10000: uisacle 8000 gives 0.8, modelOffset
            // 2500 gives a 0.25 vertical offset.
            float scale = info.uisacle * 0.0001f;
            float rorateY = info.rotateY;
            float modelOffset = info.modelOffset * 0.0001f;
            ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);
            if (animInfo != null)
            {
                actionResExists = MiracleResourceManager.Instance.IsResExists(animInfo.note, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController));
                petAction = animInfo.note;
            }

            bool changeColor = false;
            if (!resExists || !actionResExists)
            {
                PetInfo defaultPetInfo = InfoMgr<PetInfo>.Instance.GetInfo(1);
                obj = defaultPetInfo.model;
                scale = defaultPetInfo.uisacle * 0.0001f;
                rorateY = defaultPetInfo.rotateY;
                modelOffset = defaultPetInfo.modelOffset * 0.0001f;
                ProfessionAnimStateInfo animInfo1 = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(3001);
                if (animInfo1 != null)
                {
                    petAction = animInfo1.note;
                }
                changeColor = true;
            }
            MiracleResourceManager.Instance.LoadAssetBundle(obj, MiracleEnumType.TargetType.Pet, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                DestoryModelMeshAndMaterial();
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet) || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILeaderboard))
                {
                    GameObject model = Instantiate(asset) as GameObject;
                    NavMeshAgent agent = model.GetComponent<NavMeshAgent>();
                    if (agent != null)
                    {
                        agent.enabled = false;
                    }

                    Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
                    m_model = model;
                    m_model.transform.parent = parent;
                    m_model.transform.localScale = new Vector3(scale, scale, scale);
                    m_model.transform.localRotation = Quaternion.Euler(new Vector3(0, rorateY, 0));
                    // Starts 10000 units along local z; BindMonsterAnimator moves it to (0,
                    // offset, 0) once the controller arrives, so a pet with no Animator on a
                    // direct child stays at this position.
                    m_model.transform.localPosition = new Vector3(0, modelOffset, 10000f);
                    m_model.transform.name = "AniId" + info.animatorId.ToString();
                    if (changeColor)
                    {
                        SkinnedMeshRenderer tempRender = m_model.GetComponentInChildren<SkinnedMeshRenderer>();
                        if (tempRender != null)
                        {
                            MaterialPropertyBlock block = new MaterialPropertyBlock();
                            block.AddColor("_TintColor", new Color(0, 0, 0, 0));
                            tempRender.SetPropertyBlock(block);
                        }
                    }
                    Transform[] trans = m_model.GetComponentsInChildren<Transform>();
                    for (int index = 0; index < trans.Length; index++)
                    {
                        // Children already on the Top layer keep it; every other object moves to
                        // layer 9.
                        if (trans[index].gameObject.layer != LayerMask.NameToLayer("Top"))
                        {
                            trans[index].gameObject.layer = 9;
                        }
                    }
                    if (petAction != null)
                    {
                        MiracleMonsterAnimatorController control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(model.gameObject);
                        if (control != null && model.transform != null)
                        {
                            // Searches only direct children of the model root and binds the first
                            // Animator found.
                            foreach (Transform t in model.transform)
                            {
                                Animator animator = t.GetComponent<Animator>();
                                if (animator != null)
                                {
                                    BindMonsterAnimator(animator, new Vector3(0, modelOffset, 0), m_model.transform, petAction);
                                    m_Camera.enabled = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (action != null)
                    {
                        action();
                    }
                }
            });
        }
        else
        {
            MiracleResourceManager.Instance.LoadAssetBundle(info.model, MiracleEnumType.TargetType.Pet, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                DestoryModelMeshAndMaterial();
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet) || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILeaderboard))
                {
                    GameObject model = Instantiate(asset) as GameObject;
                    NavMeshAgent agent = model.GetComponent<NavMeshAgent>();
                    if (agent != null)
                    {
                        agent.enabled = false;
                    }

                    Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
                    float scale = info.uisacle * 0.0001f;
                    m_model = model;
                    m_model.transform.parent = parent;
                    m_model.transform.localScale = new Vector3(scale, scale, scale);
                    m_model.transform.localRotation = Quaternion.Euler(new Vector3(0, (float)info.rotateY, 0));
                    m_model.transform.localPosition = new Vector3(0, info.modelOffset * 0.0001f, 10000f);
                    m_model.transform.name = "AniId" + info.animatorId.ToString();
                    Transform[] trans = m_model.GetComponentsInChildren<Transform>();
                    for (int index = 0; index < trans.Length; index++)
                    {
                        if (trans[index].gameObject.layer != LayerMask.NameToLayer("Top"))
                        {
                            trans[index].gameObject.layer = 9;
                        }
                    }
                    ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);
                    if (animInfo != null)
                    {
                        MiracleMonsterAnimatorController control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(model.gameObject);
                        if (control != null && model.transform != null)
                        {
                            foreach (Transform t in model.transform)
                            {
                                Animator animator = t.GetComponent<Animator>();
                                if (animator != null)
                                {
                                    BindMonsterAnimator(animator, new Vector3(0, info.modelOffset * 0.0001f, 0), m_model.transform, animInfo.note);
                                    m_Camera.enabled = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (action != null)
                    {
                        action();
                    }
                }
            });
        }
    }

    /// <summary>
    /// Shows a pet for the next-day reward UI at the requested field of view, which stays set until
    /// Destroy3DModel restores the original. The load callback does nothing, not even clearing the
    /// old model, unless the UINextDayReward UI is active. Rotation is always identity here.
    /// </summary>
    public void CreateNextDayPet3DModel(int petId, Action action = null, int fileOfView = 45)
    {
        m_Camera.enabled = true;
        m_Camera.fieldOfView = (float)fileOfView;
        PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo(petId);
        MiracleResourceManager.Instance.LoadAssetBundle(info.model, MiracleEnumType.TargetType.Pet, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINextDayReward)) return;
            DestoryModelMeshAndMaterial();
            GameObject model = Instantiate(asset) as GameObject;
            NavMeshAgent agent = model.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }

            Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
            float scale = info.uisacle * 0.0001f;
            m_model = model;
            m_model.transform.parent = parent;
            m_model.transform.localScale = new Vector3(scale, scale, scale);
            m_model.transform.localPosition = new Vector3(0, info.modelOffset * 0.0001f, 10000f);
            m_model.transform.localRotation = Quaternion.identity;
            m_model.transform.name = "AniId" + info.animatorId.ToString();
            Transform[] trans = m_model.GetComponentsInChildren<Transform>();
            for (int index = 0; index < trans.Length; index++)
            {
                if (trans[index].gameObject.layer != LayerMask.NameToLayer("Top"))
                {
                    trans[index].gameObject.layer = 9;
                }
            }
            ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);
            if (animInfo != null)
            {
                MiracleMonsterAnimatorController control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(model.gameObject);
                if (control != null && model.transform != null)
                {
                    foreach (Transform t in model.transform)
                    {
                        Animator animator = t.GetComponent<Animator>();
                        if (animator != null)
                        {
                            BindMonsterAnimator(animator, new Vector3(0, info.modelOffset * 0.0001f, 0), m_model.transform, animInfo.note);
                            m_Camera.enabled = true;
                            break;
                        }
                    }
                }
            }
            if (action != null)
            {
                action();
            }
        });
    }

    /// <summary>
    /// 创建怪物模型
    /// </summary>
    /// <param name="monsterId"></param>
    /// <param name="fileOfView"></param>
    public void CreateMosnster3DModel(int monsterId, Action action = null, int fileOfView = 60)
    {
        m_Camera.enabled = true;
        m_Camera.fieldOfView = (float)fileOfView;
        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);
        DestoryModelMeshAndMaterial();
        MiracleResourceManager.Instance.LoadAssetBundle(info.avatar, MiracleEnumType.TargetType.MONSTER, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            NavMeshAgent agent = model.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }
            Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
            m_model = model;
            m_model.transform.parent = parent;
            m_model.transform.localScale = Vector3.one;
            m_model.transform.localPosition = new Vector3(info.uiOffYSetX * 0.0001f, info.uiOffYSetY * 0.0001f, info.uiOffYSetZ * 0.0001f + 10000f);
            // uiRotateY is stored times 10000: 1800000 turns the monster 180 degrees.
            m_model.transform.localEulerAngles = new Vector3(0, info.uiRotateY * 0.0001f, 0);
            m_model.transform.name = "AniId" + info.animatorId.ToString();
            Transform[] trans = m_model.GetComponentsInChildren<Transform>();
            int layer = LayerMask.NameToLayer("Top");
            for (int index = 0; index < trans.Length; index++)
            {
                if (trans[index].gameObject.layer != layer)
                {
                    trans[index].gameObject.layer = 9;
                }

                if (trans[index].name.Equals("method_j"))
                {
                    trans[index].gameObject.SetActive(false);
                }
            }

            ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);
            if (animInfo != null)
            {
                MiracleMonsterAnimatorController control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(model.gameObject);
                if (control != null && model.transform != null)
                {
                    foreach (Transform t in model.transform)
                    {
                        Animator animator = t.GetComponent<Animator>();
                        if (animator != null)
                        {
                            BindMonsterAnimator(animator, new Vector3(info.uiOffYSetX * 0.0001f, info.uiOffYSetY * 0.0001f, info.uiOffYSetZ * 0.0001f), m_model.transform, animInfo.note);
                            m_Camera.enabled = true;
                            break;
                        }
                    }
                }
            }
            if (action != null)
            {
                action();
            }
        });
    }

	/// <summary>
	/// Forwards a horse row's model, scale, height and rotation to the general horse builder.
	/// </summary>
	public void CreateHorse3DModel(HorseInfo horse, Action action, bool back = false)
    {
        CreateHorse3DModel(horse.model, horse.scale, horse.posY, horse.rotation, action, back);
    }

    /// <summary>
    /// Forwards a horse skin row to the same builder.
    /// </summary>
    public void CreateHorseSkin3DModel(HorseSkinInfo skinInfo, Action action, bool back = false)
    {
        CreateHorse3DModel(skinInfo.model, skinInfo.scale, skinInfo.posY, skinInfo.rotation, action, back);
    }

    /// <summary>
    /// Loads the horse's action controller first and the model second, both under the same resource
    /// name, and assigns the controller once the model is placed. back selects which UI check gates
    /// the placement (see IsUIActive). In split-package builds a missing model or action switches
    /// to horse row 1001, keeping the requested rotation, and zeroes _Color and _ReflectColor on
    /// the first skinned renderer. action runs only when an Animator is found.
    /// </summary>
    public void CreateHorse3DModel(string hModel,int hScale,int hPosY,int hRotation, Action action, bool back = false)
    {
        string model = hModel;
        if (m_Camera.enabled == false) m_Camera.enabled = true;
        if (MiracleGameManager.Instance.isSplitPackageEdition)
        {
            string loadingModel = hModel;
            bool isActionExist = MiracleResourceManager.Instance.IsResExists(model, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController));
            bool isModelExist = MiracleResourceManager.Instance.IsResExists(model, MiracleEnumType.TargetType.Horse, typeof(GameObject));
            bool changeColor = false;
            // hScale and hPosY are stored times 10000: 15000 gives scale 1.5 and 3000 lifts the
            // horse by 0.3.
            float scale = hScale * 0.0001f;
            float horsePosY = hPosY * 0.0001f;
            float horseRotation = hRotation;
            if (!isActionExist || !isModelExist)
            {
                HorseInfo defaultInfo = InfoMgr<HorseInfo>.Instance.GetInfo(1001);
                loadingModel = defaultInfo.model;
                model = defaultInfo.model;
                scale = defaultInfo.scale * 0.0001f;
                horsePosY = defaultInfo.posY * 0.0001f;
                horseRotation = hRotation;
                changeColor = true;
            }

            MiracleResourceManager.Instance.LoadAssetBundle(model, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object assetaction)
            {
                if (!model.Equals(loadingModel))
                    return;
                MiracleResourceManager.Instance.LoadAssetBundle(model, MiracleEnumType.TargetType.Horse, typeof(GameObject), delegate(UnityEngine.Object asset)
                {
                    if (!model.Equals(loadingModel))
                        return;
                    // Clears the old model even when the UI check below fails, so closing the UI
                    // before the load returns leaves the view empty.
                    DestoryModelMeshAndMaterial();
                    if (IsUIActive(back))
                    {
                        m_model = (GameObject)Instantiate(asset);
                        m_model.transform.parent = parent;
                        m_model.transform.localScale = new Vector3(scale, scale, scale);
                        m_model.transform.localPosition = new Vector3(0, horsePosY, 0);
                        m_model.transform.localRotation = Quaternion.Euler(0, horseRotation, 0);
                        NGUITools.SetChildLayer(m_model.transform, 9);
                        if (changeColor)
                        {
                            SkinnedMeshRenderer tempRender = m_model.GetComponentInChildren<SkinnedMeshRenderer>();
                            MaterialPropertyBlock block = new MaterialPropertyBlock();
                            block.AddColor("_Color", new Color(0, 0, 0, 0));
                            block.AddColor("_ReflectColor", new Color(0, 0, 0, 0));
                            tempRender.SetPropertyBlock(block);
                        }
                        Animator animator = m_model.GetComponentInChildren<Animator>();
                        if (null != animator)
                        {
                            animator.runtimeAnimatorController = (RuntimeAnimatorController)assetaction;
                            if (action != null)
                            {
                                action();
                            }
                        }
                    }
                });
            });
        }
        else
        {
            MiracleResourceManager.Instance.LoadAssetBundle(model, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object assetaction)
            {
                if (!model.Equals(hModel))
                    return;
                MiracleResourceManager.Instance.LoadAssetBundle(model, MiracleEnumType.TargetType.Horse, typeof(GameObject), delegate(UnityEngine.Object asset)
                {
                    if (!model.Equals(hModel))
                        return;
                    DestoryModelMeshAndMaterial();
                    if (IsUIActive(back))
                    {
                        float scale = hScale * 0.0001f;
                        m_model = (GameObject)Instantiate(asset);
                        m_model.transform.parent = parent;
                        m_model.transform.localScale = new Vector3(scale, scale, scale);
                        m_model.transform.localPosition = new Vector3(0, hPosY * 0.0001f, 0);
                        m_model.transform.localRotation = Quaternion.Euler(0, hRotation, 0);
                        NGUITools.SetChildLayer(m_model.transform, 9);
                        Animator animator = m_model.GetComponentInChildren<Animator>();
                        if (null != animator)
                        {
                            animator.runtimeAnimatorController = (RuntimeAnimatorController)assetaction;
                            if (action != null)
                            {
                                action();
                            }
                        }
                    }
                });
            });
        }
    }

    /// <summary>
    /// Returns true when the pet, leaderboard or horse skin UI passes the check. back = true tests
    /// UIIsEnable and back = false tests UIIsActive on the same three UI types.
    /// </summary>
    public bool IsUIActive(bool back)
    {
        if (back)
        {
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPet)
                || MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UILeaderboard)
                || MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIHorseSkin))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet)
                || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILeaderboard)
                || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIHorseSkin))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Shows a spirit for the pet UI. The camera is switched off and the old model cleared before
    /// loading, and the camera is switched back on only when an Animator is found on a direct child
    /// of the model. An unknown spirit id logs an error and leaves the view empty.
    /// </summary>
    public void CreateSpirit3DModel(int spiritId, Action action = null)
    {
        m_Camera.enabled = false;
        DestoryModelMeshAndMaterial();
        SpiritInfo info = InfoMgr<SpiritInfo>.Instance.GetInfo(spiritId);
        if (info == null)
        {
            DebugUtil.LogError("精灵未激活");
            return;
        }
        MiracleResourceManager.Instance.LoadAssetBundle(info.model, MiracleEnumType.TargetType.Pet, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            // Clears parent before the UI check, so if the pet UI has closed the view is left
            // empty rather than showing a stale model.
            Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet)) return;
            GameObject model = Instantiate(asset) as GameObject;
            NavMeshAgent agent = model.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }

            float scale = info.uiscale * 0.0001f;
            m_model = model;
            m_model.transform.parent = parent;
            m_model.transform.localScale = new Vector3(scale, scale, scale);
            m_model.transform.localPosition = new Vector3(0, 0, 10000f);
            m_model.transform.localRotation = Quaternion.Euler(new Vector3(0, info.rotateY, 0));
            m_model.transform.name = "AniId" + info.animatorId.ToString();
            Transform[] trans = m_model.GetComponentsInChildren<Transform>();
            for (int index = 0; index < trans.Length; index++)
            {
                if (trans[index].gameObject.layer != LayerMask.NameToLayer("Top"))
                {
                    trans[index].gameObject.layer = 9;
                }
            }

            ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);
            if (animInfo != null)
            {
                MiracleMonsterAnimatorController control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(model.gameObject);
                if (control != null && model.transform != null)
                {
                    foreach (Transform t in model.transform)
                    {
                        Animator animator = t.GetComponent<Animator>();
                        if (animator != null)
                        {
                            BindMonsterAnimator(animator, new Vector3(0, info.modelOffset * 0.0001f, 0), m_model.transform, animInfo.note);
                            m_Camera.enabled = true;
                            break;
                        }
                    }
                }
            }
            if (action != null)
            {
                action();
            }
        });
    }

    /// <summary>
    /// Loads a controller by name and, once it arrives and the animator still exists, assigns it
    /// and moves trans to v. This is what shifts pets and monsters from their waiting position to
    /// their final offset.
    /// </summary>
    public void BindMonsterAnimator(Animator animator, Vector3 v, Transform trans, string action)
    {
        MiracleResourceManager.Instance.LoadAssetBundle(action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object asset)
        {
            if (null != animator)
            {
                animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                trans.localPosition = v;
            }
        });
    }

    /// <summary>
    /// 销毁材质 和贴图
    /// </summary>
    public void DestoryModelMeshAndMaterial()
    {
        if (parent != null)
        {
            if (parent.childCount > 0)
            {
                Transform curTrans = parent.GetChild(0);
                if (m_model == curTrans)
                    return;
            }

            SkinnedMeshRenderer[] meshs = parent.GetComponentsInChildren<SkinnedMeshRenderer>();
            if (meshs.Length > 0)
            {
                for (int i = 0; i < meshs.Length; i++)
                {
                    if (meshs[i] == null)
                    {
                        continue;
                    }

                    if (meshs[i].sharedMesh != null && meshs[i].sharedMesh.name.Contains("CombineMesh"))
                    {
                        DestroyImmediate(meshs[i].sharedMesh);
                    }
                    // sharedMaterials is read again on every pass and row, which returns the
                    // renderer's current array each time.
                    for (int row = 0; row < meshs[i].sharedMaterials.Length; row++)
                    {
                        if (meshs[i].sharedMaterials[row] != null)
                        {
                            if (meshs[i].sharedMaterials[row].name.Contains("CombineMaterial"))
                            {
                                DestroyImmediate(meshs[i].sharedMaterials[row]);
                            }
                        }
                    }
                }
            }
            Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
        }
    }

    /// <summary>
    /// 销毁模型
    /// </summary>
    public void Destroy3DModel()
    {
        curPetID = 0;
        m_Camera.fieldOfView = cameraOriginalView;
        m_Camera.enabled = false;
        DestoryModelMeshAndMaterial();
        wingDic.Clear();
    }

    /// <summary>
    /// Tears down the models under any given transform, including inactive ones. Besides combined
    /// meshes and materials, it destroys any material with render queue 3500 on both skinned and
    /// plain mesh renderers, then removes the transform's children and empties the wing cache. The
    /// camera and field of view are left untouched.
    /// </summary>
    public void Destroy3DModel(Transform parent)
    {
        curPetID = 0;
        SkinnedMeshRenderer[] meshs = parent.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        MeshRenderer[] mMeshs = parent.GetComponentsInChildren<MeshRenderer>(true);
        if (meshs.Length > 0)
        {
            for (int i = 0; i < meshs.Length; i++)
            {
                if (meshs[i] == null)
                {
                    continue;
                }

                if (meshs[i].sharedMesh != null && meshs[i].sharedMesh.name.Contains("CombineMesh"))
                {
                    DestroyImmediate(meshs[i].sharedMesh);
                }
                for (int row = 0; row < meshs[i].sharedMaterials.Length; row++)
                {
                    if (meshs[i].sharedMaterials[row] != null)
                    {
                        if (meshs[i].sharedMaterials[row].name.Contains("CombineMaterial") || meshs[i].sharedMaterials[row].renderQueue == 3500)
                        {
                            DestroyImmediate(meshs[i].sharedMaterials[row]);
                        }
                    }
                }
            }
        }
        if (mMeshs.Length > 0)
        {
            for (int i = 0; i < mMeshs.Length; i++)
            {
                if (mMeshs[i] == null)
                {
                    continue;
                }
                for (int row = 0; row < mMeshs[i].sharedMaterials.Length; row++)
                {
                    if (mMeshs[i].sharedMaterials[row] != null &&
                    mMeshs[i].sharedMaterials[row].renderQueue == 3500)
                    {
                        DestroyImmediate(mMeshs[i].sharedMaterials[row]);
                    }
                }
            }
        }
        Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
        wingDic.Clear();
    }

    /// <summary>
    /// Turns the current model about the down axis in proportion to horizontal drag and frame time:
    /// a 30 unit drag at 0.02 s per frame turns it 30 * 10 * 0.02 = 6 degrees.
    /// </summary>
    public void OnDrag(Vector2 deltal)
    {
        if (null != m_model)
        {
            m_model.transform.Rotate(Vector3.down, deltal.x * 10 * Time.deltaTime);
        }
    }

    /// <summary>
    /// Shows a transformer ring skin with the action state of its ring. It returns early when the
    /// cached transformer has the same model name and a controller for the same action name.
    /// Otherwise DestroyTransformer is called before the load and again in the callback if a model
    /// is still cached, and the new model becomes the cache. A cached controller for the same
    /// action is reused; otherwise a new one is loaded and cached. action runs after the idle state
    /// and safe flag are set.
    /// </summary>
    public void CreateTransformer3DModel(int tfRingSkinId, Action action)
    {
        m_Camera.enabled = true;
        var skinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(tfRingSkinId);
        var ringInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(skinInfo.ringId);
        var stateInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(ringInfo.actionstate);
        if (_curBsModel != null && _curBsModel.name == skinInfo.model && _curBsAnimController != null && _curBsActionName == stateInfo.note)
        {
            return;
        }
        DestoryModelMeshAndMaterial();
        if (skinInfo != null)
        {
            MiracleGameManager.Instance.DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName, true, false);
            Singleton<MiracleTransformerMessage>.Instance.LoadTransformerAssetBundler(skinInfo.model, MiracleEnumType.TargetType.RING, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                GameObject model = Instantiate(asset) as GameObject;
                m_model = model;
                m_model.name = skinInfo.model;
                m_model.transform.parent = parent;
                float scale = skinInfo.scale * 0.0001f;
                m_model.transform.localScale = new Vector3(scale, scale, scale);
                // yDis is stored times 10000; z is a fixed -0.06.
                m_model.transform.localPosition = new Vector3(0, skinInfo.yDis * 0.0001f, -0.06f);
                m_model.transform.localRotation = Quaternion.Euler(new Vector3(0, (float)skinInfo.rotate, 0));
                if (_curBsModel != null)
                {
                    MiracleGameManager.Instance.DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName, true, false);
                }
                _curBsModel = m_model;

                // Only objects carrying a SkinnedMeshRenderer are moved to layer 9 on this path.
                foreach (var mesh in m_model.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    mesh.gameObject.layer = 9;
                }
                Animator animator = m_model.GetComponentInChildren<Animator>();
                if (null != animator)
                {
                    string resName = MiracleResourceManager.Instance.GetAssetBundleFullPath(stateInfo.note, MiracleEnumType.TargetType.ACTION);
                    MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(resName);
                    if (_curBsAnimController == null || _curBsActionName != stateInfo.note)
                    {
                        MiracleGameManager.Instance.DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName, false, true);
                        Singleton<MiracleTransformerMessage>.Instance.LoadTransformerAssetBundler(stateInfo.note, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), delegate(UnityEngine.Object assetAction)
                        {
                            if (animator == null)
                            {
                                return;
                            }
                            animator.runtimeAnimatorController = (RuntimeAnimatorController)assetAction;
                            _curBsActionName = stateInfo.note;
                            _curBsAnimController = (RuntimeAnimatorController)assetAction;
                            animator.Play("Base Layer.Safe_Idle");
                            animator.SetBool(MiracleAnimatorController.safeKey, true);
                            if (action != null)
                            {
                                action();
                            }
                        });
                    }
                    else
                    {
                        if (animator == null)
                        {
                            return;
                        }
                        animator.runtimeAnimatorController = _curBsAnimController;
                        animator.Play("Base Layer.Safe_Idle");
                        animator.SetBool(MiracleAnimatorController.safeKey, true);
                        if (action != null)
                        {
                            action();
                        }
                    }
                }
            });
        }
    }

    /// <summary>
    /// Releases the cached transformer model, controller and action name through
    /// DestroyTransformer, then does the full Destroy3DModel reset.
    /// </summary>
    public void DelTransformer3DModel()
    {
        MiracleGameManager.Instance.DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName, true, true);
        Destroy3DModel();
    }

    /// <summary>
    /// 创建排行榜角色模型
    /// </summary>
    /// <param name="bodyList"></param>
    /// <param name="safe"></param>
    /// <param name="action"></param>
    /// <param name="occ"></param>
    public void CreateTransferRole3DModel(int occ, Proto.RankWingData wing, List<RankRoleBody> bodyList, bool safe = false, Action action = null)
    {
        curPetID = 0;
        if (m_Camera.enabled == false) m_Camera.enabled = true;
        DestoryModelMeshAndMaterial();
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(occ);
        if (info == null)
        {
            return;
        }
        MiracleResourceManager.Instance.LoadAssetBundle(info.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            m_model = model;
            MiracleCharacterCustomization custom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(m_model.gameObject);
            m_model.transform.parent = parent;
            m_model.transform.localScale = Vector3.one;
            m_model.transform.localPosition = Vector3.zero;
            m_model.transform.localRotation = Quaternion.identity;
            custom.AddExpRankWings(wing);
            for (int index = 0; index < bodyList.Count; index++)
            {
                custom.AddEquip(bodyList[index]);
            }
            custom.LoadEquip(bodyList, () =>
            {
                custom.CreateNetCharacter(bodyList, info, safe, action);
            });
        });
    }

    /// <summary>
    /// 设置普通怪物的模型
    /// </summary>
    /// <param name="monsterId"></param>
    /// <param name="localPos"></param>
    /// <param name="localRos"></param>
    /// <param name="localScale"></param>
    public void Set3DModel(int monsterId, Vector3 localPos, Quaternion localRos, Vector3 localScale)
    {
        m_Camera.enabled = false;
        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);
        DestoryModelMeshAndMaterial();
        MiracleResourceManager.Instance.LoadAssetBundle(info.avatar, MiracleEnumType.TargetType.MONSTER, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
            m_model = model;
            m_model.transform.parent = parent;
            m_model.transform.localScale = localScale;
            m_model.transform.localPosition = localPos;
            m_model.transform.localRotation = localRos;
            m_model.transform.name = "Monster_" + info.animatorId.ToString();
            Transform[] trans = m_model.GetComponentsInChildren<Transform>();
            int layer = LayerMask.NameToLayer("Top");
            for (int index = 0; index < trans.Length; index++)
            {
                if (trans[index].gameObject.layer != layer)
                {
                    trans[index].gameObject.layer = 9;
                }

                if (trans[index].name.Equals("method_j"))
                {
                    trans[index].gameObject.SetActive(false);
                }
            }

            ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);
            if (animInfo != null)
            {
                MiracleMonsterAnimatorController control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(model.gameObject);
                if (control != null && model.transform != null)
                {
                    foreach (Transform t in model.transform)
                    {
                        Animator animator = t.GetComponent<Animator>();
                        if (animator != null)
                        {
                            BindMonsterAnimator(animator, localPos, m_model.transform, animInfo.note);
                            m_Camera.enabled = true;
                            break;
                        }
                    }
                }
            }
        });
    }

    /// <summary>
    /// 创建首充奖励模型
    /// </summary>
    /// <param name="model"></param>
    /// <param name="localRos"></param>
    /// <param name="localPos"></param>
    public void CreateFirstChargeModelAndFX(GameObject model, Vector3 localScale, Quaternion localRos, Vector3 localPos)
    {
        DestoryModelMeshAndMaterial();
        m_model = model;
        m_model.transform.parent = parent;
        m_model.transform.localPosition = localPos;
        m_model.transform.localRotation = localRos;
        m_model.transform.localScale = localScale;
        int layer = 9;
        Transform[] newTrans = m_model.GetComponentsInChildren<Transform>();
        foreach (Transform tran in newTrans)
        {
            tran.gameObject.layer = layer;
        }
        m_Camera.enabled = true;
    }


    /// <summary>
    /// Same drag rotation as OnDrag but about the forward axis, with the same 10 times frame-time
    /// factor.
    /// </summary>
    public void OnZDrag(Vector2 deltal)
    {
        if (null != m_model)
        {
            m_model.transform.Rotate(Vector3.forward, deltal.x * 10 * Time.deltaTime);
        }
    }

    /// <summary>
    /// 设置普通怪物的模型物理
    /// </summary>
    /// <param name="monsterPath"></param>
    /// <param name="monsterId"></param>
    /// <param name="localPos"></param>
    /// <param name="localScale"></param>
    public void Set3DModel_MeiLan(string monsterPath,int monsterId, Vector3 localPos, Vector3 localScale)
    {
        m_Camera.enabled = false;
        DestoryModelMeshAndMaterial();
        MiracleResourceManager.Instance.LoadAssetBundle(monsterPath, MiracleEnumType.TargetType.MONSTER, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject model = Instantiate(asset) as GameObject;
            Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
            m_model = model;
            m_model.transform.parent = parent;
            m_model.transform.localScale = localScale;
            m_model.transform.localPosition = localPos;
            m_model.transform.localEulerAngles = new Vector3(0, -9f, 0);

            MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);

            m_model.transform.name = "Monster_" + info.animatorId.ToString();
            Transform[] trans = m_model.GetComponentsInChildren<Transform>();
            for (int index = 0; index < trans.Length; index++)
            {
                if (trans[index].gameObject.layer != LayerMask.NameToLayer("Top"))
                {
                    trans[index].gameObject.layer = 9;
                }
            }

            ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);
            if (animInfo != null)
            {
                MiracleMonsterAnimatorController control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(model.gameObject);
                if (control != null && model.transform != null)
                {
                    foreach (Transform t in model.transform)
                    {
                        Animator animator = t.GetComponent<Animator>();
                        if (animator != null)
                        {
                            BindMonsterAnimator(animator, localPos, m_model.transform, animInfo.note);
                            m_Camera.enabled = true;
                            break;
                        }
                    }
                }
            }
            if (Singleton<MiracleMeiLanData>.Instance.meiLanControl != null)
            {
                Singleton<MiracleMeiLanData>.Instance.meiLanControl.FindTexture();
            }
        });
    }
}
