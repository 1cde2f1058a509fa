/*
 * Assembles a character's visible model from equipment data, loading each model asset once and
 * caching it through MiracleGameManager as an inactive template. AddExpEquips and its
 * UnloadCharmDress twin first record weapon and wing entries, then start one load per body-slot
 * entry. A shared countdown, pendingEquipLoads, lets the last load callback run the finish step,
 * which loads the base model, maps its renderers to slots, clears the attachment nodes and
 * attaches weapons and wing. The mount (charm dress) paths instead copy one mesh onto the animator
 * object and rebind its bones by matching hierarchy paths. OnDespawned resets the cached
 * transforms and bone lists so a pooled instance can be rebuilt.
 */
using Proto;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using System.Linq;
using System;

public partial class MiracleCharacterCustomization : MonoBehaviour
{
    //坐骑用
    private SkinnedMeshRenderer charmDressMR;
    /// <summary>
    /// Set to true whenever a mount mesh is applied; it is not reset in this file.
    /// </summary>
    private bool takedCharmDress;
    /// <summary>
    /// The five transforms below are found by name under the animator on first use and cached;
    /// OnDespawned nulls them so the next occupation looks them up again.
    /// </summary>
    private Transform leftParent;
    private Transform rightParent;
    private Transform wingParent;
    private Transform leftWeaponParent;
    private Transform rightWeaponParent;

    /// <summary>
    /// Pending action that runs once, the first time the animator setter receives a non-null value.
    /// </summary>
    private System.Action animatorCallBack;
    private Animator m_animator;

    public Animator wingAnim;

    /// <summary>
    /// The getter searches for the animator lazily, so any access can trigger Init; it can still
    /// return null when no child carries the expected tag.
    /// </summary>
    public Animator animator
    {
        get
        {
            // Init assigns through the setter, so the pending callback can fire inside this
            // getter.
            if (m_animator == null)
            {
                Init();
            }
            return m_animator;
        }
        set
        {
            m_animator = value;
            // The callback is cleared after one call, so a later reassignment does not repeat it.
            if (value != null && animatorCallBack != null)
            {
                animatorCallBack();
                animatorCallBack = null;
            }
        }
    }

    /// <summary>
    /// Searches all children, inactive ones included, and takes the first Animator whose transform
    /// has the "PlayerAima" tag. When nothing matches, m_animator stays null and every later access
    /// of the getter searches again.
    /// </summary>
    public void Init()
    {
        if (null == m_animator)
        {
            Animator[] animators = transform.GetComponentsInChildren<Animator>(true);
            for (int i = 0; i < animators.Length; i++)
            {
                if (animators[i].transform.CompareTag("PlayerAima"))
                {
                    // Goes through the property setter rather than the field, so a pending
                    // animatorCallBack is flushed here.
                    animator = animators[i];
                    break;
                }
            }
        }
    }

    private OccupationInfo curInfo;
    private SkinnedMeshRenderer skinnedMeshRenderer;

    //主角而变身需要
    public void InitTransformerAnim(Animator anim)
    {
        // Writes the field directly, bypassing the setter, so no pending animatorCallBack runs on
        // this path.
        m_animator = anim;
    }

    /// <summary>
    /// Empties the equipment, source-mesh and weapon or wing dictionaries only; the animator, the
    /// cached attachment transforms and curInfo are kept.
    /// </summary>
    public void Clear()
    {
        equipments.Clear();
        sourceMeshDic.Clear();
        heroWeaponDic.Clear();
        logWeapOrwingDic.Clear();
        netWeapOrwingDic.Clear();
        otherWeapOrwingDic.Clear();
        arenaWeapOrwingDic.Clear();
        rankWeapOrwingDic.Clear();
        rechargeRankWeapOrwingDic.Clear();
    }

    /// <summary>
    /// When true, LoadBaseModel drops asynchronous results instead of passing them on.
    /// </summary>
    private bool stop;
    /// <summary>
    /// Hands the action a cached, inactive template instance for the given asset name. On a cache
    /// hit the action runs synchronously, before this method returns; otherwise it runs later from
    /// the bundle callback, or not at all if the component was destroyed or stop is set.
    /// </summary>
    void LoadBaseModel(string baseModel, System.Action<GameObject> action)
    {
        if (MiracleGameManager.Instance.ContainSourceModel(baseModel))
        {
            GameObject temp = MiracleGameManager.Instance.GetSourceModel(baseModel);
            action(temp);
        }
        else
        {
            MiracleResourceManager.Instance.LoadAssetBundle(baseModel, MiracleEnumType.TargetType.CHAR, typeof(GameObject), (asset) =>
            {
                // A destroyed Unity component compares equal to null, so this check catches
                // callbacks that arrive after the character is gone.
                if (stop || this == null)
                {
                    return;
                }
                // Checked again because another load of the same name may have finished first; in
                // that case its instance is reused and this asset is not instantiated.
                if (!MiracleGameManager.Instance.ContainSourceModel(baseModel))
                {
                    GameObject model = UnityEngine.Object.Instantiate(asset) as GameObject;
                    model.name = baseModel;
                    // The template stays inactive; callers only read meshes and materials from it.
                    model.SetActive(false);
                    MiracleGameManager.Instance.AddSourceModel(baseModel, model);
                    action(model);
                }
                else
                {
                    GameObject temp = MiracleGameManager.Instance.GetSourceModel(baseModel);
                    action(temp);
                }
                // While the guide story is open the child bundles are left loaded; otherwise they
                // are released once the template exists.
                if (!SDKController.Instance.IsGuideStoryOpen)
                {
                    MiracleResourceManager.Instance.UnloadLoadAssetBundleChildrenBundle(baseModel, MiracleEnumType.TargetType.CHAR);
                }
            });
        }
    }

    /// <summary>
    /// Empties the five attachment nodes (entries 2, 5, 7, 8 and 9 of baseEquips name them) by
    /// destroying their children. Returns early without touching anything when no tagged animator
    /// exists.
    /// </summary>
    public void ClearWeaponOrWingModel(OccupationInfo occInfo)
    {
        // Init must run first because each node is looked up under animator.transform.
        Init();
        if (animator == null)
        {
            return;
        }
        if (leftParent == null)
        {
            string weapon = occInfo.baseEquips[2];
            leftParent = animator.transform.FindChild(weapon);
        }
        ToolHelper.Instance.DestroyTransChilds(leftParent);

        if (rightParent == null)
        {
            string weapon1 = occInfo.baseEquips[5];
            rightParent = animator.transform.FindChild(weapon1);
        }
        ToolHelper.Instance.DestroyTransChilds(rightParent);
        if (wingParent == null)
        {
            string wing = occInfo.baseEquips[7];
            wingParent = animator.transform.FindChild(wing);
        }
        ToolHelper.Instance.DestroyTransChilds(wingParent);

        if (leftWeaponParent == null)
        {
            string wing1 = occInfo.baseEquips[8];
            leftWeaponParent = animator.transform.FindChild(wing1);
        }
        ToolHelper.Instance.DestroyTransChilds(leftWeaponParent);

        if (rightWeaponParent == null)
        {
            string wing2 = occInfo.baseEquips[9];
            rightWeaponParent = animator.transform.FindChild(wing2);
        }
        ToolHelper.Instance.DestroyTransChilds(rightWeaponParent);
    }

    /// <summary>
    /// Resets per-instance state so the pooled object can be reused: it removes attached weapons
    /// and wing, destroys materials on the animator's renderer and forgets the cached transforms
    /// and bone names.
    /// </summary>
    void OnDespawned(SpawnPool pool)
    {
        if (curInfo != null)
        {
            ClearWeaponOrWingModel(curInfo);
        }

        if (skinnedMeshRenderer != null)
        {
            for (int i = 0; i < skinnedMeshRenderer.sharedMaterials.Length; i++)
            {
                // Materials whose name contains "fashion" are left alone; every other non-null
                // shared material on this renderer is destroyed immediately.
                if (skinnedMeshRenderer.sharedMaterials[i] != null && !skinnedMeshRenderer.sharedMaterials[i].name.Contains("fashion"))
                {
                    UnityEngine.Object.DestroyImmediate(skinnedMeshRenderer.sharedMaterials[i]);
                }
            }
        }
        hips = null;

        hipsNames.Clear();

        leftParent = null;
        rightParent = null;
        wingParent = null;
        leftWeaponParent = null;
        rightWeaponParent = null;
    }

    /// <summary>
    /// Read nowhere in this file.
    /// </summary>
    bool isEmployer;
    /// <summary>
    /// Every transform under the animator, filled by CharmDressBindBones and indexed in step with
    /// hipsNames.
    /// </summary>
    Transform[] hips;

    /// <summary>
    /// Returns true when a body-slot entry (armor, head, hand, boot or leg) should be skipped
    /// because the hero model asset of its equipment is not present. In this overload an infoId of
    /// 0 in a body slot also counts as skipped, e.g. Head with infoId 0 gives true, while Wing with
    /// any infoId gives false.
    /// </summary>
    public bool CheckEquipNeedIgnore(Top1EquipInfo.Body data)
    {
        BodyPosition bodyPos = (BodyPosition)data.pos;
        if (bodyPos == BodyPosition.BodyPosition_Armor ||
        bodyPos == BodyPosition.BodyPosition_Head ||
        bodyPos == BodyPosition.BodyPosition_Hand ||
        bodyPos == BodyPosition.BodyPosition_Boot ||
        bodyPos == BodyPosition.BodyPosition_Leg)
        {
            if (data.infoId != 0)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                if (!MiracleResourceManager.Instance.IsResExists(equip.heroModel, MiracleEnumType.TargetType.CHAR, typeof(UnityEngine.GameObject)))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// Same rule as the Top1EquipInfo.Body overload: a body slot with infoId 0 or with a missing
    /// hero model asset is skipped, and every other slot returns false.
    /// </summary>
    public bool CheckEquipNeedIgnore(Proto.BodyPosData data)
    {
        BodyPosition bodyPos = (BodyPosition)data.pos;
        if (bodyPos == BodyPosition.BodyPosition_Armor ||
        bodyPos == BodyPosition.BodyPosition_Head ||
        bodyPos == BodyPosition.BodyPosition_Hand ||
        bodyPos == BodyPosition.BodyPosition_Boot ||
        bodyPos == BodyPosition.BodyPosition_Leg)
        {
            if (data.infoId != 0)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo((int)data.infoId);
                if (!MiracleResourceManager.Instance.IsResExists(equip.heroModel, MiracleEnumType.TargetType.CHAR, typeof(UnityEngine.GameObject)))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// 本服其他玩家装备
    /// </summary>
    public bool CheckEquipNeedIgnore(BodyPosition pos, MiracleItemInfo data)
    {
        if (data != null)
        {
            BodyPosition bodyPos = pos;
            if (bodyPos == BodyPosition.BodyPosition_Armor ||
           bodyPos == BodyPosition.BodyPosition_Head ||
           bodyPos == BodyPosition.BodyPosition_Hand ||
           bodyPos == BodyPosition.BodyPosition_Boot ||
           bodyPos == BodyPosition.BodyPosition_Leg)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                if (!MiracleResourceManager.Instance.IsResExists(equip.heroModel, MiracleEnumType.TargetType.CHAR, typeof(UnityEngine.GameObject)))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike the BodyPosData overload, an entry with infoId 0 returns false here; only a non-zero
    /// body-slot entry whose hero model asset is missing returns true.
    /// </summary>
    public bool CheckEquipNeedIgnore(MapRoleBody data)
    {
        if (data != null)
        {
            BodyPosition bodyPos = (BodyPosition)data.pos;
            if (data.infoId != 0)
            {
                if (bodyPos == BodyPosition.BodyPosition_Armor ||
         bodyPos == BodyPosition.BodyPosition_Head ||
          bodyPos == BodyPosition.BodyPosition_Hand ||
          bodyPos == BodyPosition.BodyPosition_Boot ||
          bodyPos == BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                    if (!MiracleResourceManager.Instance.IsResExists(equip.heroModel, MiracleEnumType.TargetType.CHAR, typeof(UnityEngine.GameObject)))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same rule as the MapRoleBody overload: null data, infoId 0 or a non-body slot gives false.
    /// </summary>
    public bool CheckEquipNeedIgnore(RankRoleBody data)
    {
        if (data != null)
        {
            BodyPosition bodyPos = (BodyPosition)data.pos;
            if (data.infoId != 0)
            {
                if (bodyPos == BodyPosition.BodyPosition_Armor ||
           bodyPos == BodyPosition.BodyPosition_Head ||
           bodyPos == BodyPosition.BodyPosition_Hand ||
           bodyPos == BodyPosition.BodyPosition_Boot ||
           bodyPos == BodyPosition.BodyPosition_Leg)
                {
                    EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                    if (!MiracleResourceManager.Instance.IsResExists(equip.heroModel, MiracleEnumType.TargetType.CHAR, typeof(UnityEngine.GameObject)))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Maps the equipment's occupation key, matched as an exact string, to the name of a weapon
    /// base model. Any key not listed returns an empty string.
    /// </summary>
    public string GetWeaponBaseModel(EquipBaseInfo info)
    {
        string temp = "";
        switch (info.occpu)
        {
            case "1#2":
                temp = "Swordman_weapons_00_01";
                break; //战士
            case "7#8":
                // This occupation has two models: position 2 selects the weapon, any other
                // position selects the shield.
                if (info.position == 2)
                {
                    temp = "Master_weapons_00_01";
                }
                else
                {
                    temp = "Master_shield_00_01";
                }
                break;//武僧
            case "9":
                temp = "Element division_weapons_00_01";
                break; //元素师
            case "4#5":
                temp = "Bowman_weapons_00_01";
                break; //射手
            case "6":
                temp = "Demon hunter_weapons_00_01";
                break;//猎魔人
            case "3":
                temp = "Dark knight_weapons_00_01";
                break;//死亡骑士
        }
        return temp;
    }

    /// <summary>
    /// Starts loading every body-slot equipment mesh in datas, then builds the character once all
    /// of them have reported back. With an empty list, or when the filter leaves nothing to load,
    /// the finish step runs straight away. action and wingaction are only passed through to the
    /// finish step.
    /// </summary>
    void AddExpEquips(OccupationInfo info, List<BodyPosData> datas, System.Action action = null, System.Action wingaction = null)
    {
        curInfo = info;
        // Emptied before any load starts, so meshes from an earlier call cannot end up in this
        // build.
        equipments.Clear();
        logWeapOrwingDic.Clear();

        if (datas.Count > 0)
        {
            // Filtered on the raw pos values, then on entries that will actually load, so
            // equipcount excludes entries skipped for missing assets or infoId 0.
            List<BodyPosData> equipdatas = datas.FindAll((data) => { return data.pos == 2 || data.pos == 0 || data.pos == 5 || data.pos == 9 || data.pos == 8; });
            equipdatas = equipdatas.FindAll((data) => { return data.infoId != 0 && bbt(data) && (!MiracleGameManager.Instance.isSplitPackageEdition || !CheckEquipNeedIgnore(data)); });
            int equipcount = equipdatas.Count;
            // Set before any load begins because LoadBaseModel can call back synchronously on a
            // cache hit; each callback decrements it. For example, three equipment entries start
            // at 3, and the callback that brings it to 0 runs FinishedNextStep.
            pendingEquipLoads = equipcount;
            for (int i = 0; i < datas.Count; i++)
            {
                // Weapon and wing entries are recorded from the full list, not from equipdatas,
                // because the filter above drops those slots.
                AddWing(datas[i]);
            }
            for (int i = 0; i < equipdatas.Count; i++)
            {
                if (MiracleGameManager.Instance.isSplitPackageEdition)
                {
                    if (!CheckEquipNeedIgnore(equipdatas[i]))
                    {
                        AddEquip(equipdatas[i], equipcount, info, datas, action, wingaction);
                    }
                }
                else
                {
                    AddEquip(equipdatas[i], equipcount, info, datas, action, wingaction);
                }
            }
            // With no callbacks to count down, the finish step would never run, so it is called
            // directly.
            if (equipcount == 0)
            {
                FinishedNextStep(info, datas, action, wingaction);
            }
        }
        else
        {
            FinishedNextStep(info, datas, action, wingaction);
        }
    }

    /// <summary>
    /// Same loading and countdown as AddExpEquips, but the loads report to AddEquipUnloadCharmDress
    /// and the build finishes in FinishedNextStepUnloadCharmDress.
    /// </summary>
    void AddExpEquipsUnloadCharmDress(OccupationInfo info, List<BodyPosData> datas, System.Action action = null, System.Action wingaction = null)
    {
        curInfo = info;
        equipments.Clear();
        logWeapOrwingDic.Clear();

        if (datas.Count > 0)
        {
            List<BodyPosData> equipdatas = datas.FindAll((data) => { return data.pos == 2 || data.pos == 0 || data.pos == 5 || data.pos == 9 || data.pos == 8; });
            equipdatas = equipdatas.FindAll((data) => { return data.infoId != 0 && bbt(data) && (!MiracleGameManager.Instance.isSplitPackageEdition || !CheckEquipNeedIgnore(data)); });
            int equipcount = equipdatas.Count;
            pendingEquipLoads = equipcount;
            for (int i = 0; i < datas.Count; i++)
            {
                AddWing(datas[i]);
            }
            for (int i = 0; i < equipdatas.Count; i++)
            {
                if (MiracleGameManager.Instance.isSplitPackageEdition)
                {
                    if (!CheckEquipNeedIgnore(equipdatas[i]))
                    {
                        AddEquipUnloadCharmDress(equipdatas[i], equipcount, info, datas, action, wingaction);
                    }
                }
                else
                {
                    AddEquipUnloadCharmDress(equipdatas[i], equipcount, info, datas, action, wingaction);
                }
            }
            if (equipcount == 0)
            {
                FinishedNextStepUnloadCharmDress(info, datas, action, wingaction);
            }
        }
        else
        {
            FinishedNextStepUnloadCharmDress(info, datas, action, wingaction);
        }
    }

    /// <summary>
    /// Stores weapon-left, weapon-right and wing entries by slot; when a slot repeats, the later
    /// entry overwrites the earlier one, and entries with infoId 0 are ignored.
    /// </summary>
    void AddWing(BodyPosData data)
    {
        if (data.infoId != 0)
        {
            BodyPosition bodyPos = (BodyPosition)data.pos;
            if (bodyPos == BodyPosition.BodyPosition_WeaponLeft ||
            bodyPos == BodyPosition.BodyPosition_WeaponRight ||
            bodyPos == BodyPosition.BodyPosition_Wing)
            {
                if (logWeapOrwingDic.ContainsKey(bodyPos))
                {
                    logWeapOrwingDic[bodyPos] = data;
                }
                else
                {
                    logWeapOrwingDic.Add(bodyPos, data);
                }
            }
        }
    }

    /// <summary>
    /// Loads the equipment's hero model and stores the renderer of its equipModel child under the
    /// slot. Every outcome of the callback decrements pendingEquipLoads, so one failed lookup
    /// cannot stop the build from finishing.
    /// </summary>
    void AddEquip(BodyPosData data, int equipcount, OccupationInfo info, List<BodyPosData> datas, System.Action action = null, System.Action wingaction = null)
    {
        if (data.infoId != 0)
        {
            BodyPosition bodyPos = (BodyPosition)data.pos;
            if (bodyPos == BodyPosition.BodyPosition_Armor ||
            bodyPos == BodyPosition.BodyPosition_Head ||
             bodyPos == BodyPosition.BodyPosition_Hand ||
             bodyPos == BodyPosition.BodyPosition_Boot ||
             bodyPos == BodyPosition.BodyPosition_Leg)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo((int)data.infoId);
                LoadBaseModel(equip.heroModel, (model) =>
                {
                    if (this == null)
                    {
                        return;
                    }
                    // equipModel names a direct child of the loaded template; FindChild also
                    // accepts a slash-separated path.
                    Transform temp = model.transform.FindChild(equip.equipModel);
                    if (null == temp)
                    {
                        DebugUtil.LogError("Occupation.xls wrong " + equip.equipModel + " id:" + data.infoId.ToString());
                        // A missing child still counts as a finished load; without the decrement,
                        // the remaining count would never reach zero.
                        if (equipcount != 0 && --pendingEquipLoads == 0)
                        {
                            curInfo = info;
                            FinishedNextStep(info, datas, action, wingaction);
                        }
                        return;
                    }
                    SkinnedMeshRenderer smr = temp.GetComponent<SkinnedMeshRenderer>();
                    // Keyed by slot, so a repeated slot replaces the entry.
                    if (equipments.ContainsKey(bodyPos))
                    {
                        equipments[bodyPos] = smr;
                    }
                    else
                    {
                        equipments.Add(bodyPos, smr);
                    }
                    if (equipcount != 0 && --pendingEquipLoads == 0)
                    {
                        curInfo = info;
                        FinishedNextStep(info, datas, action, wingaction);
                    }
                });
            }
        }
    }

    /// <summary>
    /// Same as AddEquip, except the final callback continues into FinishedNextStepUnloadCharmDress.
    /// </summary>
    void AddEquipUnloadCharmDress(BodyPosData data, int equipcount, OccupationInfo info, List<BodyPosData> datas, System.Action action = null, System.Action wingaction = null)
    {
        if (data.infoId != 0)
        {
            BodyPosition bodyPos = (BodyPosition)data.pos;
            if (bodyPos == BodyPosition.BodyPosition_Armor ||
            bodyPos == BodyPosition.BodyPosition_Head ||
             bodyPos == BodyPosition.BodyPosition_Hand ||
             bodyPos == BodyPosition.BodyPosition_Boot ||
             bodyPos == BodyPosition.BodyPosition_Leg)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo((int)data.infoId);
                LoadBaseModel(equip.heroModel,
                    (model) =>
                    {
                        if (this == null)
                        {
                            return;
                        }
                        Transform temp = model.transform.FindChild(equip.equipModel);
                        if (null == temp)
                        {
                            DebugUtil.LogError("Occupation.xls wrong " + equip.equipModel + " id:" + data.infoId.ToString());
                            // Still decremented on failure so that the countdown can reach zero.
                            if (equipcount != 0 && --pendingEquipLoads == 0)
                            {
                                curInfo = info;
                                FinishedNextStepUnloadCharmDress(info, datas, action, wingaction);
                            }
                            return;
                        }
                        SkinnedMeshRenderer smr = temp.GetComponent<SkinnedMeshRenderer>();
                        // Keyed by slot, so a repeated slot replaces the earlier renderer.
                        if (equipments.ContainsKey(bodyPos))
                        {
                            equipments[bodyPos] = smr;
                        }
                        else
                        {
                            equipments.Add(bodyPos, smr);
                        }
                        if (equipcount != 0 && --pendingEquipLoads == 0)
                        {
                            curInfo = info;
                            FinishedNextStepUnloadCharmDress(info, datas, action, wingaction);
                        }
                    });
            }
        }
    }

    /// <summary>
    /// Final build step once all equipment meshes are loaded. It loads the occupation's base model,
    /// starts the controller load, maps the base renderers to slots, then clears the attachment
    /// nodes and calls the mesh, material and weapon or wing steps in that order. action runs only
    /// after the controller has been applied.
    /// </summary>
    void FinishedNextStep(OccupationInfo info, List<BodyPosData> datas, System.Action action = null, System.Action wingaction = null)
    {
        LoadBaseModel(info.baseModel, delegate (GameObject temp)
        {
            if (this == null)
            {
                return;
            }
            curInfo = info;
            sourceMeshDic.Clear();

            // Resolves the controller bundle's full path and its dependency paths before the
            // controller bundle itself is requested.
            string path = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(path);
            MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (asset) =>
            {
                if (this != null && null != animator)
                {
                    animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                    animator.Play(MiracleAnimatorController.unChooseIdelKey);
                    // The safe flag is true only when ShowWeaponPos is 0; the same value is passed
                    // to each EquipLoginWeaponOrWing call below.
                    animator.SetBool(MiracleAnimatorController.safeKey, info.ShowWeaponPos == 0);
                    if (action != null)
                    {
                        action();
                    }
                }
            });

            // Renderer names are matched by substring in this order, so a name containing both
            // "hand" and "leg" maps to Hand. The base model must hold at most one renderer per
            // slot, since Dictionary.Add throws on a repeated key.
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
            // Nodes are cleared first so that the weapon and wing calls below attach to empty
            // nodes.
            ClearWeaponOrWingModel(info);
            UpdateEquipmentModel(true);
            ReplaceLoginMaterial(datas);
            EquipLoginWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, info.ShowWeaponPos == 0, null);
            EquipLoginWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, info.ShowWeaponPos == 0, null);
            // Only the wing call receives wingaction; both weapon calls get null.
            EquipLoginWeaponOrWing(BodyPosition.BodyPosition_Wing, info, info.ShowWeaponPos == 0, wingaction);
        });
    }

    /// <summary>
    /// Rebuild used when leaving the mount look. No controller is loaded; the safe state comes from
    /// the online hero, and wingaction then action run synchronously at the end of the base-model
    /// callback.
    /// </summary>
    void FinishedNextStepUnloadCharmDress(OccupationInfo info, List<BodyPosData> datas, System.Action action = null, System.Action wingaction = null)
    {
        LoadBaseModel(info.baseModel, (temp) =>
        {
            if (this == null)
            {
                return;
            }
            curInfo = info;
            sourceMeshDic.Clear();

            // The same name-substring mapping and one-renderer-per-slot rule as in
            // FinishedNextStep.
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
            UpdateEquipmentModel(true);

            EquipWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);
            EquipWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);
            EquipWeaponOrWing(BodyPosition.BodyPosition_Wing, info, Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);
            // The animator must exist at this point because its gameObject is read without a null
            // check.
            SetMeshRenderParticleLayer(animator.gameObject, this.gameObject.layer);

            ReplaceAllMaterial(info.occId);

            if (wingaction != null)
            {
                wingaction();
            }
            if (action != null)
            {
                action();
            }
        });
    }

    #region 坐骑
    /// <summary>
    /// Shows the online hero's mount: it finds the fashion entry whose faionDressId equals the
    /// hero's appearanceId, loads its mesh model and skins that mesh onto the animator object. The
    /// controller load and the weapon and wing calls follow the same pattern as FinishedNextStep.
    /// </summary>
    void CharmDressAddExpEquips(OccupationInfo info, System.Action action = null, System.Action wingaction = null)
    {
        int charmdressid = 0;

        // The whole table is scanned without breaking, so when several entries match, the last one
        // seen wins.
        foreach (var item in InfoMgr<FashionDress>.Instance.InfoDic)
        {
            if (item.Value.faionDressId == (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId)
            {
                charmdressid = item.Value.id;
            }
        }

        string model = InfoMgr<FashionDress>.Instance.GetInfo(charmdressid).mesh;
        LoadBaseModel(model, delegate (GameObject temp)
        {
            if (this == null)
            {
                return;
            }
            curInfo = info;
            sourceMeshDic.Clear();
            string path = MiracleResourceManager.Instance.GetAssetBundleFullPath(info.action, MiracleEnumType.TargetType.ACTION);
            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(path);
            MiracleResourceManager.Instance.LoadAssetBundle(info.action, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController), (asset) =>
            {
                if (this != null && null != animator)
                {
                    animator.runtimeAnimatorController = (RuntimeAnimatorController)asset;
                    animator.Play(MiracleAnimatorController.unChooseIdelKey);
                    animator.SetBool(MiracleAnimatorController.safeKey, info.ShowWeaponPos == 0);
                    if (action != null)
                    {
                        action();
                    }
                }
            });

            SkinnedMeshRenderer[] smrs = temp.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            // Only the first skinned renderer of the mount model is used, so the model needs at
            // least one.
            charmDressMR = smrs[0];
            takedCharmDress = true;


            ClearWeaponOrWingModel(info);
            // A renderer is added to the animator object if it has none; the mesh and materials
            // are then shared with the cached template, not copied.
            skinnedMeshRenderer = animator.gameObject.GetComponent<SkinnedMeshRenderer>();
            if (null == skinnedMeshRenderer)
            {
                skinnedMeshRenderer = animator.gameObject.AddComponent<SkinnedMeshRenderer>();
            }
            skinnedMeshRenderer.sharedMesh = charmDressMR.sharedMesh;
            skinnedMeshRenderer.sharedMaterials = charmDressMR.sharedMaterials;
            // Must run after skinnedMeshRenderer and charmDressMR are set, because it reads both.
            CharmDressBindBones();

            EquipLoginWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, info.ShowWeaponPos == 0, null);
            EquipLoginWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, info.ShowWeaponPos == 0, null);
            EquipLoginWeaponOrWing(BodyPosition.BodyPosition_Wing, info, info.ShowWeaponPos == 0, wingaction);
        });
    }
    //获取path
    public string GetPath(Transform child, Transform parent)
    {
        //当两者相等时
        if (child == parent)
        {
            return null;
        }
        else
        {
            string path = child.name;
            Transform temp = child.parent;
            for (int i = 0; i < 20; i++)
            {
                if (temp == parent)
                {
                    break;
                }
                else
                {
                    if (temp == null)
                    {
                        Debug.LogError(i + path + " " + parent.name + " " + child.name);
                        continue;
                    }
                    path = temp.name + "/" + path;
                    temp = temp.parent;
                }
            }
            return path;
        }
    }

    /// <summary>
    /// 坐骑骨骼绑定
    /// </summary>
    public void CharmDressBindBones()
    {
        hipsNames.Clear();
        charmDressBoneNames.Clear();
        bones.Clear();
        hips = animator.gameObject.GetComponentsInChildren<Transform>(true);

        for (int i = 0; i < hips.Length; i++)
        {
            // The animator root gets a null path from GetPath; the null check in the search below
            // skips it.
            hipsNames.Add(GetPath(hips[i], animator.transform));
        }
        for (int i = 0; i < charmDressMR.bones.Length; i++)
        {
            charmDressBoneNames.Add(GetPath(charmDressMR.bones[i], charmDressMR.transform.parent));
        }

        for (int i = 0; i < charmDressBoneNames.Count; i++)
        {
            int j = 0;
            for (; j < hips.Length; j++)
            {
                if (hipsNames[j] != null && hipsNames[j].Equals(charmDressBoneNames[i], StringComparison.Ordinal))
                {
                    bones.Add(hips[j]);
                    break;
                }
            }
            // The inner loop ran to the end, so no transform matched; the bone is logged and
            // nothing is appended for it.
            if (j == hips.Length)
            {
                Debug.LogError("有骨骼点没有找到" + charmDressBoneNames[i]);
            }
        }
        skinnedMeshRenderer.bones = bones.ToArray();
    }
    /// <summary>
    /// 创建 坐骑
    /// </summary>
    /// <param name="hideWing">隐藏翅膀</param>
    void CreateCharactorCharmDress(OccupationInfo info, bool safe, int fashionid, System.Action action = null, System.Action wingaction = null, bool hideWing = false)
    {

        int charmdressid = 0;

        // The last matching entry wins here too, since the scan does not stop at the first match.
        foreach (var item in InfoMgr<FashionDress>.Instance.InfoDic)
        {
            if (item.Value.faionDressId == fashionid)
            {
                charmdressid = item.Value.id;
            }
        }

        string model = InfoMgr<FashionDress>.Instance.GetInfo(charmdressid).mesh;//坐骑Mesh

        LoadBaseModel(model, delegate (GameObject temp)
        {
            if (this == null)
            {
                return;
            }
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

            EquipWeaponOrWing(BodyPosition.BodyPosition_WeaponLeft, info, safe);
            EquipWeaponOrWing(BodyPosition.BodyPosition_WeaponRight, info, safe);
            if (!hideWing)
            {
                EquipWeaponOrWing(BodyPosition.BodyPosition_Wing, info, safe);
            }

            SetMeshRenderParticleLayer(animator.gameObject, this.gameObject.layer);

            if (action != null)
            {
                action();
            }
        });
    }
    #endregion

    /// <summary>
    /// Matches entries in the weapon-left, weapon-right or wing slot.
    /// </summary>
    static Predicate<BodyPosData> bbs = (BodyPosData information) =>
    {
        return information.pos == (uint)BodyPosition.BodyPosition_WeaponLeft || information.pos == (uint)BodyPosition.BodyPosition_WeaponRight || information.pos == (uint)BodyPosition.BodyPosition_Wing;
    };
    /// <summary>
    /// Matches entries in the five body slots (head, armor, hand, boot and leg); AddExpEquips uses
    /// it to pick which entries get a mesh load.
    /// </summary>
    static Predicate<BodyPosData> bbt = (BodyPosData information) =>
    {
        return information.pos == (uint)BodyPosition.BodyPosition_Head || information.pos == (uint)BodyPosition.BodyPosition_Armor || information.pos == (uint)BodyPosition.BodyPosition_Hand ||
        information.pos == (uint)BodyPosition.BodyPosition_Boot || information.pos == (uint)BodyPosition.BodyPosition_Leg;
    };

    int loadBaseModelCount;
    int totalBaseModelCount;
    /// <summary>
    /// Number of equipment loads still outstanding for the current build; set by the AddExpEquips
    /// methods and decremented in each AddEquip callback.
    /// </summary>
    int pendingEquipLoads;
}
