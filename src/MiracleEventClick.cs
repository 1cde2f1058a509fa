/*
 * Shows or hides a reward marker and opens the compensation panel when an activity, team or melee
 * instance has a claimable reward. The first component to wake claims the static Instance and
 * takes its first child as the marker. Enabling subscribes to MiracleInstanceRewardEvt and
 * refreshes the marker at once. GetReward with no arguments resets and then recomputes the reward
 * flags on the three message singletons, which MiracleEventEnter.Enter later reads. With both a
 * type and an id it checks only that instance and writes no flags.
 */
using UnityEngine;

public class MiracleEventClick : MonoBehaviour
{
    /// <summary>
    /// Set only by the first Init call; later copies leave it unchanged. GetReward(GameObject) and
    /// MiracleEventEnter.OpenRewardPanel both route through it.
    /// </summary>
    public static MiracleEventClick Instance;
    /// <summary>
    /// Its active state mirrors the no-argument GetReward result. Init replaces any assigned value
    /// with child 0, but only on the component that claims Instance.
    /// </summary>
    public GameObject m_instanceReward;

    void Awake()
    {
        Init();
    }

    // 注冊點擊事件
    void Start()
    {
        // Relies on Awake having run Init, so the marker already exists when the click handler is
        // bound.
        UIEventListener.Get(m_instanceReward).onClick = GetReward;
    }

    void OnEnable()
    {
        // Registering before the immediate refresh keeps the marker correct from the first enabled
        // frame, even if no event arrives; IsHaveReward ignores both arguments.
        MiracleEventCenter.Instance.Register<MiracleInstanceRewardEvt>(IsHaveReward);
        IsHaveReward(null, null);
    }

    void OnDisable()
    {
        // Mirrors the registration in OnEnable, so a disabled copy no longer reacts to reward
        // events.
        MiracleEventCenter.Instance.Unregister<MiracleInstanceRewardEvt>(IsHaveReward);
    }

    public void Init()
    {
        if (Instance == null)
        {
            Instance = this;
            // The marker must be the first child; GetChild(0) throws when the object has no
            // children.
            m_instanceReward = transform.GetChild(0).gameObject;
        }
    }

    //是否有獎勵
    public void IsHaveReward(object o, MiracleInstanceRewardEvt evt)
    {
        // The no-argument GetReward also rewrites the three shared reward flags as a side effect
        // of this refresh.
        m_instanceReward.SetActive(GetReward());
    }

    public void GetReward(GameObject go)
    {
        // Goes through Instance rather than this, so a click on any copy uses the claiming
        // component's marker and flags.
        Instance.OpenReward();
    }

    /// <summary>
    /// Side-effect-free check of a single instance, selected by type; any other type, including the
    /// default None, falls through to false.
    /// </summary>
    public bool CheckRewardByType(Proto.InstanceType insType = Proto.InstanceType.InstanceType_None, int insId = 0)
    {
        switch (insType)
        {
            case Proto.InstanceType.InstanceType_Activity:
                // Activity case: true only if insId has a config row with isHaveReward 1 and some
                // rewarded entry resolves to that same config id. Example: insId 7 with
                // isHaveReward 1, entries {3, reward} and {7, reward}, so the second entry returns
                // true. With isHaveReward 0 it returns false whatever the entries are.
                if (Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count > 0)
                {
                    MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(insId);
                    if (info != null)
                    {
                        for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count; i++)
                        {
                            if (Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].reward)
                            {
                                MiracleEventInfo tempinfo = InfoMgr<MiracleEventInfo>.Instance.GetInfo(Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].id);
                                if (tempinfo != null)
                                {
                                    if (tempinfo.id == info.id && info.isHaveReward == 1)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case Proto.InstanceType.InstanceType_Team:
                // Team case: matches on activeId, not on instance id. Example: configs 101 and 102
                // both have activeId 5 and only 102 has a rewarded entry; querying 101 still
                // returns true.
                if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count > 0)
                {
                    TeamInstanceInfo teamInsInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(insId);
                    if (teamInsInfo != null)
                    {
                        for (int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count; i++)
                        {
                            if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.reward)
                            {
                                TeamInstanceInfo info1 = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.insInfoId);
                                if (info1 != null)
                                {
                                    if (info1.activeId == teamInsInfo.activeId)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case Proto.InstanceType.InstanceType_Melee:
                // Melee case: insId is not used. The result is true when any of the kill, success
                // or survive rewards names a known item with num above 0.
                if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf != null)
                {
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.num > 0)
                        {
                            return true;
                        }
                    }
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.num > 0)
                        {
                            return true;
                        }
                    }
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.num > 0)
                        {
                            return true;
                        }
                    }
                }
                break;
        }

        return false;
    }

    //Single_event_reward
    public bool GetReward(Proto.InstanceType insType = Proto.InstanceType.InstanceType_None, int insId = 0)
    {
        // Returning here happens before the reset below, so while in story the shared flags keep
        // their earlier values.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == true)
        {
            return false;
        }
        // A type together with a nonzero id takes the per-instance path. Otherwise, for example
        // with the no-argument calls, the flags are recomputed.
        if (insType != Proto.InstanceType.InstanceType_None && insId != 0)
        {
            return CheckRewardByType(insType, insId);
        }
        else
        {
            // Each flag is cleared first because the code below only ever sets flags to true; a
            // reward claimed since the last call therefore stops showing.
            Singleton<MiracleEventMessage>.Instance.reward = false;
            Singleton<MiracleTeamInstanceMessage>.Instance.isReward = false;
            Singleton<MiracleMeleeInstanceMessage>.Instance.isReward = false;
            // Looked up with the incoming insId, which is 0 for the no-argument callers.
            MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(insId);
            if (Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count > 0)
            {
                for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count; i++)
                {
                    if (Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].reward)
                    {
                        // With the Activity type, only an entry whose id equals insId counts. A
                        // match returns its isHaveReward test directly instead of setting the
                        // flag, and all other entries are skipped.
                        if (insType == Proto.InstanceType.InstanceType_Activity)
                        {
                            if (insId == Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].id)
                            {
                                if (info != null && info.isHaveReward == 1)
                                {
                                    return true;
                                }
                                else
                                    continue;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        // A rewarded entry can set the flag, and a later entry never clears it.
                        // Example: A (isHaveReward 1) followed by B (isHaveReward 0) leaves the
                        // flag true. An entry with no config row sets it to true.
                        if (InfoMgr<MiracleEventInfo>.Instance.GetInfo(Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].id) != null)
                        {
                            if (InfoMgr<MiracleEventInfo>.Instance.GetInfo(Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].id).isHaveReward == 1)
                            {
                                Singleton<MiracleEventMessage>.Instance.reward = true;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            Singleton<MiracleEventMessage>.Instance.reward = true;
                        }

                    }
                }
            }

            if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count > 0)
            {
                for (int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count; i++)
                {
                    // Only the first rewarded team entry matters, and the loop breaks on it. With
                    // the Team type it returns true if that entry's insInfoId equals insId;
                    // otherwise the loop stops with isReward still false.
                    if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.reward)
                    {
                        if (insType == Proto.InstanceType.InstanceType_Team)
                        {
                            if (insId == Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.insInfoId)
                            {
                                return true;
                            }
                            else
                            {
                                break;
                            }
                        }
                        Singleton<MiracleTeamInstanceMessage>.Instance.isReward = true;
                        break;
                    }
                }
            }
            if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf != null)
            {
                // With the Melee type, the first qualifying reward returns true at once. Otherwise
                // each qualifying reward sets isReward, with the same item-and-count test as
                // CheckRewardByType.
                if (insType == Proto.InstanceType.InstanceType_Melee)
                {
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.num > 0)
                        {
                            return true;
                        }
                    }
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.num > 0)
                        {
                            return true;
                        }
                    }
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.num > 0)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.num > 0)
                        {
                            Singleton<MiracleMeleeInstanceMessage>.Instance.isReward = true;
                        }
                    }
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.num > 0)
                        {
                            Singleton<MiracleMeleeInstanceMessage>.Instance.isReward = true;
                        }
                    }
                    if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward != null)
                    {
                        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId);
                        if (itemInfo != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.num > 0)
                        {
                            Singleton<MiracleMeleeInstanceMessage>.Instance.isReward = true;
                        }
                    }
                }
            }
            // The result is the OR of the three flags as written by this call. Example: no
            // activity or team reward, but a melee kill reward of num 2 for a known item, gives
            // true.
            bool booleanResilt = false;
            if (Singleton<MiracleEventMessage>.Instance.reward)
            {
                booleanResilt = true;
            }
            else if (Singleton<MiracleTeamInstanceMessage>.Instance.isReward)
            {
                booleanResilt = true;
            }
            else if (Singleton<MiracleMeleeInstanceMessage>.Instance.isReward)
            {
                booleanResilt = true;
            }
            return booleanResilt;
        }
    }

    //點擊開啟界面
    public void OpenReward(System.Action<MiracleUICompensation> action = null)
    {
        // Recomputes all flags before deciding, so the panel opens only if a reward still exists;
        // action is passed on to ShowPanel untouched.
        if (GetReward())
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUICompensation>(MiracleEnumType.UIType.UICompensation, Vector3.zero, action);
        }
        else
        {
            // Hides this component's marker when nothing is left to claim, even if no reward event
            // has refreshed it.
            m_instanceReward.SetActive(false);
        }
    }
}
