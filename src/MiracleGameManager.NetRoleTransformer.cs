/*
 * Switches networked players between their normal character model and a transformer skin, and
 * releases the assets each switch loads. CreateTransformerNetRole picks the direction from the
 * role's current skin id: zero leads to TransformerToNetRole, any other id to
 * NetRoleToTransformer. Assets loaded for each remote role are kept in
 * m_TransformerNetRoleInfoDic. Every release goes through DestroyTransformer, which decrements a
 * shared reference count and destroys or unloads assets only when that count reaches zero. Loads
 * finish in callbacks, so each callback re-checks that the player object and its role data still
 * exist, and releases what it holds if they do not.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using WellFired;

public partial class MiracleGameManager : MonoBehaviour
{
    public string lastLevelName = "";
    private Dictionary<string, Action> OnEnterSceneActDic = new Dictionary<string, Action>();
    private Dictionary<string, Action> OnExitSceneActDic = new Dictionary<string, Action>();
    private Dictionary<int, Action> instacneEventDic = new Dictionary<int, Action>();
    /// <summary>
    /// Maps an int key to a list of entries; each entry pairs two ints as its key with a string
    /// value.
    /// </summary>
    private Dictionary<int, List<KeyValuePair<KeyValuePair<int,int>,string>>> itemIdToModels = new
        Dictionary<int, List<KeyValuePair<KeyValuePair<int, int>, string>>>();

    public Dictionary<int, Color> campToHeadColor = new Dictionary<int, Color>();

    /// <summary>
    /// Starts at -1 rather than 0.
    /// </summary>
    public int switchSceneId = -1;

    public int iphonexOffset = 60;

    private float orginBrightness = 0.75f;
    private float savePowerBrightness = 0.1f;
    private float savePowerWaitTime = 300f;

    public bool isSpaceEnough = true;

    /// <summary>
    /// Four billion does not fit in a signed int (maximum 2,147,483,647), so the field is a uint,
    /// whose maximum is 4,294,967,295.
    /// </summary>
    private uint maxCoin = 4000000000;

    private AttackType attackTypeMode = AttackType.AttackType_Peace;
    public List<float> otherRoleSkillEffectEndTime = new List<float>();

    private bool isUseJoyStick = true;

    private Dictionary<string, GameObject> sourceModel = new Dictionary<string, GameObject>();

    public bool enableBackGroundMusic = true;

    #region SyncModels

    /// <summary>
    /// These three times start at -1 and share a 60 interval value; none of them is read in this
    /// part of the class.
    /// </summary>
    private float m_currentTime = -1;
    private float m_preTime = -1;
    private float m_intervalTime = 60;

    #endregion

    private string[] modelArray = new string[]
    {
        "Archer","Mage","NetArcher","NetMage","NetSwordman","Swordman",
    };

    public static List<GameObject> effectlist = new List<GameObject>();

    #region SyncRoles

    /// <summary>
    /// Orders role entries by squared distance from the local player's position, nearest first, so
    /// sorting roleModelList puts the closest roles at the front. It reads
    /// MiracleGameManager.Instance.m_player on every comparison, so that transform must be set
    /// before any sort runs.
    /// </summary>
    private class RoleModelComparer : IComparer<KeyValuePair<ulong, Transform>>
    {
        /// <summary>
        /// The private constructor leaves the static Instance below as the only comparer object.
        /// </summary>
        private RoleModelComparer() { }
        public int Compare(KeyValuePair<ulong, Transform> x, KeyValuePair<ulong, Transform> y)
        {
            // Squared magnitude avoids a square root and gives the same order as true distance.
            // For example, distances 3 and 4 compare as 9 and 16.
            float xMag = (x.Value.position - MiracleGameManager.Instance.m_player.position).sqrMagnitude;
            float yMag = (y.Value.position - MiracleGameManager.Instance.m_player.position).sqrMagnitude;
            // Returning 1 when x is farther places x after y, giving ascending distance.
            if (xMag > yMag)
            {
                return 1;
            }
            else if (xMag == yMag)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        public static readonly RoleModelComparer Instance = new RoleModelComparer();
    }

    /// <summary>
    /// Pairs a role id with its model transform; the list form lets it be sorted with
    /// RoleModelComparer.
    /// </summary>
    private List<KeyValuePair<ulong, Transform>> roleModelList = new List<KeyValuePair<ulong, Transform>>();
    private Dictionary<ulong, bool> roleEnterGameDict = new Dictionary<ulong, bool>();

    #endregion

    /// <summary>
    /// Buff data grouped by actor type and then by a ulong id, with a default
    /// FastEnumIntEqualityComparer passed as the enum key comparer.
    /// </summary>
    public Dictionary<MiracleEnumType.ActorEnum, Dictionary<ulong, MiracleGameManager.ActorBuffData>> buffDic = new Dictionary<MiracleEnumType.ActorEnum, Dictionary<ulong, ActorBuffData>>(default(FastEnumIntEqualityComparer<MiracleEnumType.ActorEnum>));

    #region buffData

    /// <summary>
    /// Two-level map from one ulong id to another ulong id, ending at StateGroupBuffData.
    /// </summary>
    public Dictionary<ulong, Dictionary<ulong, MiracleGameManager.StateGroupBuffData>> cBuffDataStateGroupMapping = new Dictionary<ulong, Dictionary<ulong, StateGroupBuffData>>();

    #endregion
    public List<CBuffData> nullBuffList = new List<CBuffData>();

    private int guidMapId = -1;

    /// <summary>
    /// Keyed by remote role id. Each value holds the transformer model, animator controller and
    /// action bundle name loaded for that role. Entries are added in NetRoleToTransformer and
    /// removed by DestroyNetRole or ClearTransformerData.
    /// </summary>
    public Dictionary<ulong, BsNetRoleInfo> m_TransformerNetRoleInfoDic = new Dictionary<ulong, BsNetRoleInfo>();

    /// <summary>
    /// 删除变身光环数据
    /// </summary>
    public void DestroyTransformer(ref GameObject bsModel, ref RuntimeAnimatorController bsAnimController, ref string bsActionName, bool delModel = true, bool delAnimController = true )
    {
        // The model, controller and action name are passed by ref so the caller's own fields are
        // set to null or empty here. The two flags let a caller drop only the controller (delModel
        // false) or only the model (delAnimController false).
        if (bsModel != null)
        {
            if (delModel)
            {
                // The GameObject name is the reference-count key and the bundle name, which is why
                // NetRoleToTransformer renames each instance to the skin's model name.
                string transformerModleName = bsModel.name;
                // Returns how many users of this model remain after releasing one. At zero no
                // other role shares it, so its meshes and bundle can go.
                int refCount = MiracleTransformerMessage.Instance.DelTransformerRefCount(transformerModleName, MiracleEnumType.TargetType.Transformer);
                
                if (refCount == 0)
                {
                    // GetComponentsInChildren without includeInactive skips inactive objects, so
                    // an inactive root would hide every renderer.
                    if (!bsModel.activeInHierarchy)
                        bsModel.SetActive(true);
                    var tempList = bsModel.GetComponentsInChildren<SkinnedMeshRenderer>();
                    for (int i = 0; i < tempList.Length; i++)
                    {
                        var mesh = tempList[i].sharedMesh;

                        if (mesh != null)
                        {
                            // The second argument permits destroying the mesh asset itself, not
                            // just a scene copy, which is why this runs only when no other user
                            // holds the model.
                            DestroyImmediate(mesh, true);
                        }
                    }
                }

                // The instance is destroyed whatever the count is. Only the bundle handling below
                // depends on refCount.
                DestroyImmediate(bsModel, true);
                bsModel = null;
                // At zero the whole bundle is unloaded; otherwise only this reference is removed,
                // and the other users keep the bundle loaded.
                if (refCount == 0)
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(transformerModleName, MiracleEnumType.TargetType.Transformer,true);
                else
                    MiracleResourceManager.Instance.RemoveABReferenced(transformerModleName, MiracleEnumType.TargetType.Transformer, false);
            }
        }
        if (bsAnimController != null)
        {
            if (delAnimController)
            {
                // Stays 0 when there is no action name, so a nameless controller is always
                // destroyed below, but no bundle is released for it.
                int refCount = 0;
                if (!string.IsNullOrEmpty(bsActionName))
                {
                    refCount = MiracleTransformerMessage.Instance.DelTransformerRefCount(bsActionName, MiracleEnumType.TargetType.ACTION);
                }

                if (refCount == 0)
                {
                    // A temporary override controller wrapped around the controller is used only
                    // to read its clip list.
                    AnimatorOverrideController aoController = new AnimatorOverrideController();
                    aoController.runtimeAnimatorController = bsAnimController;
                    if (aoController != null && aoController.clips != null && aoController.clips.Length > 0)
                    {
                        AnimationClipPair[] clipPair = aoController.clips;
                        if (clipPair != null && clipPair.Length > 0)
                        {
                            for (int i = 0; i < clipPair.Length; i++)
                            {
                                AnimationClipPair pair = clipPair[i];
                                if (pair != null)
                                {
                                    // Each original clip is destroyed as an asset before the
                                    // controller itself, so no other holder of this action must
                                    // still be using them.
                                    AnimationClip temp = pair.originalClip;
                                    if (temp != null)
                                        DestroyImmediate(temp, true);
                                }
                            }
                        }
                    }
                    DestroyImmediate(bsAnimController, true);
                }
                // The bundle release depends on refCount the same way as for the model: a full
                // unload at zero, otherwise a single reference removed.
                if (!string.IsNullOrEmpty(bsActionName))
                {
                    if (refCount == 0)
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle(bsActionName, MiracleEnumType.TargetType.ACTION, true);
                    else
                        MiracleResourceManager.Instance.RemoveABReferenced(bsActionName, MiracleEnumType.TargetType.ACTION, false);
                }
                // Cleared only when delAnimController is true, so a call with that flag false
                // leaves the controller and action name with the caller.
                bsAnimController = null;
                bsActionName = string.Empty;
            }
        }
    }

    /// <summary>
    /// 玩家关闭变身光环 释放所有相关数据
    /// </summary>
    public void ClearTransformerData()
    {
        // Releases the model and controller of every remote transformed role, then empties the
        // map. The dictionary is not changed inside the loop, so iterating its Values is allowed.
        foreach (var kvRole in m_TransformerNetRoleInfoDic.Values)
        {
            // Taking ref to fields of the foreach variable compiles only because BsNetRoleInfo is
            // a class; the nulling lands on the stored object.
            DestroyTransformer(ref kvRole.BsModel, ref kvRole.BsAnimController, ref kvRole.BsActionName);
        }
        m_TransformerNetRoleInfoDic.Clear();
        // After the remote roles, the local player's transformer state is handled:
        // TransformerPlayer is called with false, then its current model, controller and action
        // name are released.
        TransformerPlayer(false);
        DestroyTransformer(ref _curBsModel, ref _curBsAnimController, ref _curBsActionName);
        MiracleTransformerMessage.Instance.ClearTransformerState();
    }

    public void DestroyNetRole(ulong roleId)
    {
        // 删除网络id
        BsNetRoleInfo netroleinfo = null;
        // Removes the role's entry before releasing its assets. When no entry exists, only the
        // role's data in MiracleTransformerMessage is cleared.
        if (m_TransformerNetRoleInfoDic.TryGetValue(roleId, out netroleinfo))
        {
            m_TransformerNetRoleInfoDic.Remove(roleId);
            DestroyTransformer(ref netroleinfo.BsModel, ref netroleinfo.BsAnimController, ref netroleinfo.BsActionName);
        }
        // Runs whether or not the role had an entry.
        MiracleTransformerMessage.Instance.DestroyNetRoleData(roleId);
    }

    public void CreateTransformerNetRole(ulong roleId)
    {
        Transform netPlayerTrans = null;
        // Both the model transform and the role data must exist; if either is missing the call
        // does nothing.
        if( !Singleton<MiracleData>.Instance.rolesModel.TryGetValue(roleId, out netPlayerTrans) || netPlayerTrans == null){
            return;
        }
        MiracleNetRole role = null;
        if ( !Singleton<MiracleData>.Instance.roles. TryGetValue(roleId, out role)){
            return;
        }
        if (netPlayerTrans != null)
        {
            // Attaches the sync and buff components to the role object through GetComponentNeed,
            // then tags them with the role id. The object is also renamed to that id.
            MiracleNetPlayerSyncPosition netPlayerSyncPos = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(netPlayerTrans.gameObject);
            netPlayerSyncPos.id = role.roleID;
            netPlayerSyncPos.enabled = true;
            //先开
            netPlayerTrans.name = role.roleID.ToString();

            MiracleBuffController buffController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBuffController>(netPlayerTrans.gameObject);
            buffController.ID = role.roleID;

            // A skin id of 0 means the role shows its normal character. Any other value is the
            // transformer skin to load.
            if (role.curTransformSkinId == 0)
            {
                // Drops any stored transformer assets for this role before the child models below
                // are inspected.
                DestroyNetRole(role.roleID);

                Transform defaultRoleTrans = null;
                // 删变身光环模型
                for (int i = 0; i < netPlayerTrans.childCount; i++)
                {
                    Transform tempTrans = netPlayerTrans.GetChild(i);
                    // Every child is activated first, since NetRoleToTransformer deactivates all
                    // children when it shows a skin.
                    tempTrans.gameObject.SetActive(true);
                    // Children whose name carries the transformer flag are leftover skin models
                    // and are destroyed. Any other child with an Animator counts as the normal
                    // character model.
                    if (MiracleTransformerMessage.Instance.IsTransformerFuncFlag(tempTrans.name))
                    {
                        // 删除当前模型 和 AC
                        string bsActionName = string.Empty;
                        RuntimeAnimatorController bsAnimController = null;
                        Animator tempAnim = tempTrans.GetComponentInChildren<Animator>();
                        if (tempAnim != null)
                        {
                            RuntimeAnimatorController runtimeController = tempAnim.runtimeAnimatorController;
                            // The controller is released with the model only if its own name also
                            // carries the transformer flag; otherwise it is left alone.
                            if (runtimeController != null && MiracleTransformerMessage.Instance.IsTransformerFuncFlag(runtimeController.name))
                            {
                                bsAnimController = runtimeController;
                                bsActionName = runtimeController.name;
                            }
                        }
                        DebugUtil.LogError("<color=yellow>恢复模型不对name : " + tempTrans.name + "; 状态机 : " + (tempAnim == null || tempAnim.runtimeAnimatorController==null ? string.Empty : tempAnim.runtimeAnimatorController.name) + "</color>");
                        GameObject tempGo = tempTrans.gameObject;
                        // DestroyTransformer destroys the child at once, so childCount drops by
                        // one and the next child moves into this index.
                        DestroyTransformer(ref tempGo, ref bsAnimController, ref bsActionName);
                        tempTrans = null;
                        // Compensates for that shift. With children [A, T, B], T at index 1 is
                        // destroyed, i goes back to 0 and then to 1, which is now B.
                        i--;
                    }
                    else
                    {
                        // 查找资源 和 AC
                        Animator tempAnim = tempTrans.GetComponentInChildren<Animator>();
                        if (tempAnim!=null)
                        {
                            // If several children have an Animator, the last one found is used.
                            defaultRoleTrans = tempTrans;
                        }
                    }
                }
                if (defaultRoleTrans != null)
                {
                    TransformerToNetRole(role, netPlayerTrans, defaultRoleTrans);
                }
                else
                {
                    // With no usable character child, one is spawned for the role's occupation and
                    // finished in a callback.
                    MiracleSpawnerNetPlayer.Instance.SpawNetPlayer(role.occupation, netPlayerTrans, (Transform roleTrans) =>
                     {
                         //检测是否已被销毁
                         if (netPlayerTrans != null)
                         {
                             // The comparison uses Unity's overloaded null check, so it is false
                             // once the player object has been destroyed. In that case the freshly
                             // spawned model is despawned instead of attached.
                             TransformerToNetRole(role, netPlayerTrans, roleTrans);
                         }
                         else
                         {
                             MiracleSpawnerNetPlayer.Instance.Despawner(roleTrans);
                         }
                     });
                }
            }
            else
            {
                // A transformed role takes the skin path directly; none of the child cleanup above
                // runs.
                NetRoleToTransformer(role.roleID, role.curTransformSkinId);
            }
        }
    }

    public void TransformerToNetRole(MiracleNetRole role, Transform netPlayerTrans, Transform roleTrans)
    {
        // Each early return despawns roleTrans, because this method owns the spawned or found
        // character model and nothing else would release it.
        if (!netPlayerTrans.gameObject.activeInHierarchy)
        {
            DebugUtil.LogError("<color=yellow>netPlayerTrans activeInHierarchy is false</color>");
            MiracleSpawnerNetPlayer.Instance.Despawner(roleTrans);
            return;
        }
        MiracleNetPlayerSyncPosition netPlayerSyncPos = netPlayerTrans.GetComponent<MiracleNetPlayerSyncPosition>();
        if (netPlayerSyncPos == null)
        {
            DebugUtil.LogError("<color=yellow>netPlayerTrans MiracleNetPlayerSyncPosition is null</color>");
            MiracleSpawnerNetPlayer.Instance.Despawner(roleTrans);
            return;
        }
        // The role is looked up by the id stored on the sync component, not the role argument, to
        // confirm the object still belongs to a known role.
        if (!Singleton<MiracleData>.Instance.roles.ContainsKey(netPlayerSyncPos.id)){
            DebugUtil.LogError("<color=yellow>roles not have  Id : " + netPlayerSyncPos.id + "</color>");
            MiracleSpawnerNetPlayer.Instance.Despawner(roleTrans);
            return;
        }
       
        MiracleNetRole tempRole = Singleton<MiracleData>.Instance.roles[netPlayerSyncPos.id];
        if (tempRole == null)
        {
            MiracleSpawnerNetPlayer.Instance.Despawner(roleTrans);
            return;
        }
        // The HUD is added unless both the name and blood display types of mapInfo equal 1.
        if (mapInfo.showNameType != 1 || mapInfo.showBloodType != 1)
        {
            MiracleHudInfo hudInfo = ToolHelper.Instance.GetComponentNeed<MiracleHudInfo>(netPlayerTrans.gameObject);
            AddPlayerHUD(role, hudInfo);
        }
        MiraclePlayerAnimatorController animController = ToolHelper.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(netPlayerTrans.gameObject);
        // The death flags are read now because the character is rebuilt asynchronously; the
        // callback replays them onto the animator afterwards.
        bool deathStand = animController.DeathStand;
        bool deathDown = animController.DeathDown;

        // Captured before the rebuild. The callback falls back to a fresh lookup if this is null.
        Animator animator = netPlayerTrans.GetComponentInChildren<Animator>();

        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);

        MiracleCharacterCustomization customization = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(netPlayerTrans.gameObject);

        // The character is rebuilt first. Only in its completion callback is the occupation's
        // action controller loaded, so the controller is applied to the new model.
        customization.CreateNetCharacter(role, () =>
        {
            Transform tempTrans = roleTrans;
            Animator tempAnimator = animator;
            string abFullName = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(abFullName);
            // Asynchronous: by the time this runs the player may have been deactivated, in which
            // case nothing is applied.
            MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (asset) =>
            {
                 //检测是否已被销毁
                if (!netPlayerTrans.gameObject.activeInHierarchy)
                {
                    return;
                }
                if (tempAnimator == null)
                {
                    // Takes the first Animator found if none existed when the method started.
                    Animator[] arr = netPlayerTrans.GetComponentsInChildren<Animator>();
                    if (arr.Length>0)
                    {
                        tempAnimator = arr[0];
                    }
                }
                tempAnimator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                if (animController != null)
                {
                    animController.InitAnimId();
                    // HasWing follows whether the role has wing data.
                    animController.HasWing = !(tempRole.mapWingData == null);
                    MiraclePlayerDectSecurityArea securityArea = netPlayerTrans.GetComponent<MiraclePlayerDectSecurityArea>();
                    if (securityArea != null)
                    {
                        tempRole.isHeroSafe = securityArea.IsSafe();
                    }
                    // Writing the opposite value first guarantees the property changes on the
                    // second write, even when the target equals its current value. The same
                    // pattern is used for DeathDown, Walk and Swim below.
                    animController.Safe = !animController.Safe;
                    animController.Safe = tempRole.isHeroSafe;
                    animController.SetHeadColorNew(GetHeroBloodColor(role));
                    animController.ResetAnimState();
                    // A role that was dead before the rebuild is returned to the lying-down state
                    // rather than left standing.
                    if ( deathStand || deathDown)
                    {
                        animController.DeathDown = false;
                        animController.DeathDown = true;
                    }
                    else
                    {
                        if (animController.Walk)
                        {
                            animController.Walk = false;
                            animController.Walk = true;
                        }
                        //切换地图后游泳问题修改
                        BigMapInfo hMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                        // Swim depends on the local hero's current map, not on the remote role's
                        // map.
                        if (hMapInfo.iscanswim == 1)
                        {
                            animController.Swim = false;
                            animController.Swim = true;
                        }

                    }
                }
                // Centres the character model under the player object.
                if (tempTrans != null)
                {
                    tempTrans.localPosition = Vector3.zero;
                    tempTrans.localRotation = Quaternion.identity;
                }
                MiracleBuffController buffController = netPlayerTrans.GetComponent<MiracleBuffController>();
                if (buffController != null)
                {
                    buffController.TransformerSwitchReplaceMaterial();
                }
                // Reports the switch as finished; false marks the return to the normal character,
                // while the skin path passes true.
                MiracleTransformerMessage.Instance.SwitchModelEndInTransformerAndRole(role.roleID, false);
                return;
            });
            return;
        }, role.mapRoleBodyEquips, role.mapWingData, info, role.equipedFashionId, role.isHeroSafe || role.Mount, true, true);
    }

    public void NetRoleToTransformer(ulong roleId, int curBsSkinId)
    {
        Transform netPlayerTrans = null;
        // Same preconditions as CreateTransformerNetRole: the role's model transform and role data
        // must both exist.
        if (!Singleton<MiracleData>.Instance.rolesModel.TryGetValue(roleId, out netPlayerTrans) || netPlayerTrans == null)
        {
            return;
        }
        MiracleNetRole role = null;
        if (!Singleton<MiracleData>.Instance.roles.TryGetValue(roleId, out role))
        {
            return;
        }

        //人物模型切换后  隐藏角色身上模型
        for (int i = 0; i < netPlayerTrans.childCount; i++)
        {
            // Hides every existing child model so only the skin shown below stays visible. This
            // also keeps the later GetComponentInChildren from finding an old Animator.
            GameObject go = netPlayerTrans.GetChild(i).gameObject;
            go.SetActive(false);
        }
        netPlayerTrans.gameObject.SetActive(true);
        BsNetRoleInfo bsNetRoleInfo = null;
        if (!m_TransformerNetRoleInfoDic.TryGetValue(roleId, out bsNetRoleInfo))
        {
            // The entry is created before any load starts, so DestroyNetRole or
            // ClearTransformerData can release assets whose load is still pending.
            bsNetRoleInfo = new BsNetRoleInfo();
            m_TransformerNetRoleInfoDic.Add(roleId, bsNetRoleInfo);
        }
        else
        {
            // An existing entry first has all its assets released through DestroyNetRole, which
            // also removes it from the map, so the same object is added back here.
            DestroyNetRole(roleId);
            m_TransformerNetRoleInfoDic.Add(roleId, bsNetRoleInfo);
        }
        TransformerRingSkinInfo bsSkinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(curBsSkinId);
        // Loading runs when the model or controller is missing, or when the loaded model's name
        // differs from the skin's model.
        if (bsNetRoleInfo.BsModel == null || bsNetRoleInfo.BsAnimController == null || (bsNetRoleInfo.BsModel != null && bsNetRoleInfo.BsModel.name != bsSkinInfo.model))
        {
            int bsId = bsSkinInfo.ringId;
            TransformerInfo bsInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(bsId);
            // The skin maps to a transformer through ringId, and that transformer's actionstate
            // gives the note used as the action bundle name.
            ProfessionAnimStateInfo stateInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(bsInfo.actionstate);
            // The controller is reloaded only when absent or built for a different action.
            // Otherwise the else branch loads the model alone and keeps the current controller.
            if (bsNetRoleInfo.BsAnimController == null || bsNetRoleInfo.BsActionName != stateInfo.note)
            {
                // With delModel false only the controller and action name are released, and any
                // current model survives until the new one arrives.
                DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName, false);
                MiracleTransformerMessage.Instance.LoadTransformerAssetBundler(stateInfo.note, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (assetAction) =>
                {
                    if (assetAction == null)
                    {
                        return;
                    }
                    // The controller is stored before the liveness checks, so the release calls
                    // below also free it.
                    bsNetRoleInfo.BsActionName = stateInfo.note;
                    bsNetRoleInfo.BsAnimController = (RuntimeAnimatorController)assetAction;
                    //检测是否已被销毁
                    if (!netPlayerTrans.gameObject.activeInHierarchy)
                    {
                        DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                        return;
                    }
                    // The same three checks as in TransformerToNetRole. Any failure releases
                    // everything this role holds.
                    MiracleNetPlayerSyncPosition netPlayerSyncPos = netPlayerTrans.GetComponent<MiracleNetPlayerSyncPosition>();
                    if (netPlayerSyncPos == null)
                    {
                        DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                        return;
                    }
                    if (!Singleton<MiracleData>.Instance.roles.ContainsKey(netPlayerSyncPos.id)) {
                        DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                        return;
                    }

                    MiracleNetRole tempRole = Singleton<MiracleData>.Instance.roles[netPlayerSyncPos.id];
                    if (tempRole == null)
                    {
                        DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                        return;
                    }

                    // The model loads only after the action controller has arrived, so the
                    // controller can be assigned to the new model at once.
                    MiracleTransformerMessage.Instance.LoadTransformerAssetBundler(bsSkinInfo.model, MiracleEnumType.TargetType.Transformer, typeof(GameObject), (assetModel)=>{
                        // If the asset is missing or the player was deactivated, the role's assets
                        // are released instead of instantiated.
                        if (assetModel == null || !netPlayerTrans.gameObject.activeInHierarchy)
                        {
                            DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                            return;
                        }

                        if (bsNetRoleInfo.BsModel != null)
                        {
                            // Replaces only the model; with delAnimController false the controller
                            // just loaded is kept.
                            DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName, true, false);
                        }
                        GameObject go = Instantiate(assetModel) as GameObject;
                        // The instance name must equal the skin's model name. DestroyTransformer
                        // uses it as the reference-count and bundle key, and the check at the top
                        // of this method compares it.
                        go.name = bsSkinInfo.model;
                        bsNetRoleInfo.BsModel = go;
                        Transform modelTrans = go.transform;
                        if (modelTrans != null)
                        {
                            // Parented under the player object and centred, so the skin follows
                            // the synchronized position.
                            modelTrans.parent = netPlayerTrans;
                            modelTrans.localPosition = Vector3.zero;
                            modelTrans.localRotation = Quaternion.identity;
                        }
                        if (mapInfo.showNameType != 1 || mapInfo.showBloodType != 1)
                        {
                            MiracleHudInfo hudInfo = ToolHelper.Instance.GetComponentNeed<MiracleHudInfo>(netPlayerTrans.gameObject);
                            AddPlayerHUD(role, hudInfo);
                        }

                        BigMapInfo tMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                        // Since the other children were deactivated at the start, this lookup
                        // finds the new skin model's Animator.
                        Animator animator = netPlayerTrans.GetComponentInChildren<Animator>();
                        animator.runtimeAnimatorController = bsNetRoleInfo.BsAnimController;
                        MiraclePlayerAnimatorController animController = ToolHelper.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(netPlayerTrans.gameObject);
                        if (animController != null)
                        {
                            // Animation ids are initialised for the transformer id rather than the
                            // occupation, with false as the first argument.
                            animController.InitTransformerAnimId(false, bsId, animator);
                            MiraclePlayerDectSecurityArea securityArea = netPlayerTrans.GetComponent<MiraclePlayerDectSecurityArea>();
                            if (securityArea != null)
                            {
                                tempRole.isHeroSafe = securityArea.IsSafe();
                            }
                            animController.Safe = !animController.Safe;
                            animController.Safe = tempRole.isHeroSafe;
                            animController.SetHeadColorNew(GetHeroBloodColor(role));
                            // A transformed role is never shown mounted.
                            animController.Mount = false;
                            if (animController.Walk)
                            {
                                animController.Walk = false;
                                animController.Walk = true;
                            }
                            if (tMapInfo.iscanswim == 1)
                            {
                                animController.Swim = false;
                                animController.Swim = true;
                            }
                        }

                        MiracleBuffController buffController = netPlayerTrans.GetComponent<MiracleBuffController>();
                        if (buffController != null)
                        {
                            buffController.TransformerSwitchReplaceMaterial();
                        }

                        // True reports that the switch to the transformer skin has finished.
                        MiracleTransformerMessage.Instance.SwitchModelEndInTransformerAndRole(role.roleID, true);
                        return;
                    });
                });
            }
            else
            {
                //检测是否已被销毁
                if (!netPlayerTrans.gameObject.activeInHierarchy)
                {
                    // With a matching controller already loaded, the same liveness checks run
                    // right away before the model load starts.
                    DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                    return;
                }
                MiracleNetPlayerSyncPosition netPlayerSyncPos = netPlayerTrans.GetComponent<MiracleNetPlayerSyncPosition>();
                if (netPlayerSyncPos == null)
                {
                    DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                    return;
                }
                if (!Singleton<MiracleData>.Instance.roles.ContainsKey(netPlayerSyncPos.id))
                {
                    DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                    return;
                }

                MiracleNetRole tempRole = Singleton<MiracleData>.Instance.roles[netPlayerSyncPos.id];
                if (tempRole == null)
                {
                    DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                    return;
                }
                // Mirrors the model step of the branch above, reusing the controller already
                // stored in bsNetRoleInfo.
                MiracleTransformerMessage.Instance.LoadTransformerAssetBundler(bsSkinInfo.model, MiracleEnumType.TargetType.Transformer, typeof(GameObject), (assetModel) =>
                {
                    if (assetModel == null || !netPlayerTrans.gameObject.activeInHierarchy)
                    {
                        DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName);
                        return;
                    }

                    if (bsNetRoleInfo.BsModel != null)
                    {
                        // Releases the old model but keeps the existing controller, which is
                        // reassigned to the new model below.
                        DestroyTransformer(ref bsNetRoleInfo.BsModel, ref bsNetRoleInfo.BsAnimController, ref bsNetRoleInfo.BsActionName, true, false);
                    }
                    GameObject go = Instantiate(assetModel) as GameObject;
                    go.name = bsSkinInfo.model;
                    bsNetRoleInfo.BsModel = go;
                    Transform modelTrans = go.transform;
                    if (modelTrans != null)
                    {
                        modelTrans.parent = netPlayerTrans;
                        modelTrans.localPosition = Vector3.zero;
                        modelTrans.localRotation = Quaternion.identity;
                    }
                    if (mapInfo.showNameType != 1 || mapInfo.showBloodType != 1)
                    {
                        MiracleHudInfo hudInfo = ToolHelper.Instance.GetComponentNeed<MiracleHudInfo>(netPlayerTrans.gameObject);
                        AddPlayerHUD(role, hudInfo);
                    }

                    Animator animator = netPlayerTrans.GetComponentInChildren<Animator>();
                    // The stored controller is assigned directly because no action load was needed
                    // on this path.
                    animator.runtimeAnimatorController = bsNetRoleInfo.BsAnimController;
                    MiraclePlayerAnimatorController animController = ToolHelper.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(netPlayerTrans.gameObject);
                    if (animController != null)
                    {
                        animController.InitTransformerAnimId(false, bsId, animator);
                        MiraclePlayerDectSecurityArea securityArea = netPlayerTrans.GetComponent<MiraclePlayerDectSecurityArea>();
                        if (securityArea != null)
                        {
                            tempRole.isHeroSafe = securityArea.IsSafe();
                        }
                        animController.Safe = !animController.Safe;
                        animController.Safe = tempRole.isHeroSafe;
                        animController.SetHeadColorNew(GetHeroBloodColor(role));
                        animController.Mount = false;
                        if (animController.Walk)
                        {
                            animController.Walk = false;
                            animController.Walk = true;
                        }
                        //切换地图后游泳问题修改
                        BigMapInfo hMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                        // Same swim rule as elsewhere: it depends on whether the local hero's
                        // current map allows swimming.
                        if (hMapInfo.iscanswim == 1)
                        {
                            animController.Swim = false;
                            animController.Swim = true;
                        }
                    }
                    MiracleBuffController buffController = netPlayerTrans.GetComponent<MiracleBuffController>();
                    if (buffController != null)
                    {
                        buffController.TransformerSwitchReplaceMaterial();
                    }
                    // Completes the switch the same way as the load-both path.
                    MiracleTransformerMessage.Instance.SwitchModelEndInTransformerAndRole(role.roleID, true);
                    return;
                });
            }
            
             
        }
    }
} 
