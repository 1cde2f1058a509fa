/*
 * Tracks an actor's active buffs, grouped by state group id. ActorBuffData maps each state group
 * id to a StateGroupBuffData. AddBuff routes each incoming buff instance to its group, which
 * stores the instance by insId and updates its end time and stack layer according to the group's
 * replace, time-stacking or count-stacking setting. Groups whose latest buff is flagged to show
 * are also listed in showBuffDic. RemoveBuff and GetBuffList prune removed or expired instances,
 * reset groups left empty and drop them from both collections. All times are absolute
 * Time.realtimeSinceStartup seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MiracleGameManager : MonoBehaviour
{
    /// <summary>
    /// Aggregate state of one state group on one actor: its live buff instances, its stack layer
    /// and its shared end time.
    /// </summary>
    public class StateGroupBuffData
    {
        /// <summary>
        /// Stack count; it only advances in the count-stacking branch of BuffAddMsg, and AddLayer
        /// caps it at the group's maxSuperpositionCount.
        /// </summary>
        public int layer;
        /// <summary>
        /// An end time of 0 means no end time has been set yet; the time-stacking branch relies on
        /// this to detect the first instance.
        /// </summary>
        public float endTime;
        /// <summary>
        /// Duration measured from the moment endTime was last changed; it is not counted down
        /// afterwards.
        /// </summary>
        public float totalTime;
        public bool isShow;
        /// <summary>
        /// The instance flagged constant; it bypasses the timing logic and is still returned by
        /// GetBuffList after its endTime has passed.
        /// </summary>
        public CBuffData constantCBuffData;
        public StateGroupInfo stateGroup;
        public Dictionary<ulong, CBuffData> cBuffDic = new Dictionary<ulong, CBuffData>();

        public StateGroupBuffData(int stateGroupId)
        {
            stateGroup = InfoMgr<StateGroupInfo>.Instance.InfoDic[stateGroupId];
        }

        /// <summary>
        /// Clears everything except stateGroup, so the object can be reused for the same group.
        /// </summary>
        public void Reset()
        {
            layer = 0;
            endTime = 0f;
            totalTime = 0f;
            isShow = false;
            constantCBuffData = null;
            cBuffDic.Clear();
        }

        public void ResetLayer()
        {
            layer = 0;
        }

        /// <summary>
        /// Example: with a maximum of 3, a layer of 3 becomes 4 and is clamped back to 3.
        /// </summary>
        public void AddLayer()
        {
            layer++;
            if (layer > stateGroup.maxSuperpositionCount)
            {
                layer = stateGroup.maxSuperpositionCount;
            }
        }

        /// <summary>
        /// isShow follows whichever buff was added last. Re-adding an existing insId replaces the
        /// stored instance but still runs the timing logic below.
        /// </summary>
        public void BuffAddMsg(CBuffData cBuff)
        {
            BuffInfo buffInfo = InfoMgr<BuffInfo>.Instance.InfoDic[cBuff.buffId];
            isShow = buffInfo.isShow == 1;
            if (!cBuffDic.ContainsKey(cBuff.insId))
            {
                cBuffDic.Add(cBuff.insId, cBuff);
            }
            else
            {
                cBuffDic[cBuff.insId] = cBuff;
            }

            if (cBuff.constant)
            {
                constantCBuffData = cBuff;
                return;
            }

            // The three modes are checked in this order and are mutually exclusive; if none
            // applies, the instance is stored with no timing change.
            if (stateGroup.isReplace == 1)
            {
                // Replace mode keeps the later end time: with an end time of 10, a buff ending at
                // 12 moves it to 12, while one ending at 8 changes nothing.
                if (endTime < cBuff.endTime)
                {
                    endTime = cBuff.endTime;
                    totalTime = endTime - Time.realtimeSinceStartup;
                }
            }
            else if (stateGroup.isSuperpositionTime == 1)
            {
                if (endTime == 0f)
                {
                    endTime = cBuff.endTime;
                }
                else
                {
                    // Converts the duration from milliseconds to seconds: an end time of 20 plus a
                    // time of 5000 gives 25.
                    endTime += cBuff.time * 0.001f;
                }
                totalTime = endTime - Time.realtimeSinceStartup;
            }
            else if (stateGroup.maxSuperpositionCount > 0)
            {
                // If the previous stack has already run out, counting restarts, so the new buff
                // becomes layer 1 instead of adding to stale layers.
                if (endTime - Time.realtimeSinceStartup < 0f)
                {
                    ResetLayer();
                }
                if (endTime < cBuff.endTime)
                {
                    endTime = cBuff.endTime;
                    totalTime = endTime - Time.realtimeSinceStartup;
                }
                AddLayer();
            }
        }

        public void Remove(ulong insId)
        {
            if (cBuffDic.ContainsKey(insId))
            {
                // Sets the instance's end time to now before dropping it, so any other reference
                // to this same CBuffData object sees it as ended.
                cBuffDic[insId].endTime = Time.realtimeSinceStartup;
                if (constantCBuffData != null && constantCBuffData.insId == insId)
                {
                    constantCBuffData = null;
                }
                cBuffDic.Remove(insId);
            }
            // This check runs even when insId was not found, so an already empty group is also
            // reset.
            if (cBuffDic.Count == 0)
            {
                Reset();
            }
        }

        /// <summary>
        /// Refreshes only instances that are already tracked; it does not recompute endTime or
        /// layer.
        /// </summary>
        public void BuffUpdate(CBuffData cBuff)
        {
            if (cBuffDic.ContainsKey(cBuff.insId))
            {
                cBuffDic[cBuff.insId] = cBuff;
            }
        }
    }

    /// <summary>
    /// Holds all state groups of one actor.
    /// </summary>
    public class ActorBuffData
    {
        public Dictionary<int, StateGroupBuffData> buffDic = new Dictionary<int, StateGroupBuffData>();
        /// <summary>
        /// A list despite its name; AddBuff adds a group only if it is not already present.
        /// </summary>
        public List<StateGroupBuffData> showBuffDic = new List<StateGroupBuffData>();
        /// <summary>
        /// Scratch list reused by RemoveBuff so that buffDic is not changed while it is being
        /// enumerated.
        /// </summary>
        public List<StateGroupBuffData> removeBuffList = new List<StateGroupBuffData>();

        public bool ContainsStateGroupBuffData(int stateGroupId)
        {
            return buffDic.ContainsKey(stateGroupId);
        }

        public StateGroupBuffData AddStateGroupBuffData(int stateGroupId)
        {
            if (!buffDic.ContainsKey(stateGroupId))
            {
                buffDic.Add(stateGroupId, new StateGroupBuffData(stateGroupId));
            }
            return buffDic[stateGroupId];
        }

        public StateGroupBuffData AddBuff(CBuffData cBuff)
        {
            BuffInfo buffInfo = InfoMgr<BuffInfo>.Instance.InfoDic[cBuff.buffId];
            // A buff whose state group is missing from the table falls into group 0, shared with
            // every other such buff.
            int stateGroupId = 0;
            if (InfoMgr<StateGroupInfo>.Instance.InfoDic.ContainsKey(buffInfo.stateGroup))
            {
                stateGroupId = buffInfo.stateGroup;
            }
            if (!buffDic.ContainsKey(stateGroupId))
            {
                buffDic.Add(stateGroupId, new StateGroupBuffData(stateGroupId));
            }
            buffDic[stateGroupId].BuffAddMsg(cBuff);
            // Once listed, a group stays in showBuffDic even if a later buff clears isShow; it is
            // removed only when the group empties.
            if (buffDic[stateGroupId].isShow && showBuffDic.IndexOf(buffDic[stateGroupId]) == -1)
            {
                showBuffDic.Add(buffDic[stateGroupId]);
            }
            return buffDic[stateGroupId];
        }

        internal void RemoveBuff(StateGroupBuffData stateGroupBuffData, ulong insId)
        {
            // After removing the instance, the sweep below drops every empty group, not only this
            // one.
            if (buffDic.ContainsKey(stateGroupBuffData.stateGroup.id))
            {
                buffDic[stateGroupBuffData.stateGroup.id].Remove(insId);
            }

            removeBuffList.Clear();
            foreach (KeyValuePair<int, StateGroupBuffData> pair in buffDic)
            {
                if (pair.Value.cBuffDic.Count == 0)
                {
                    removeBuffList.Add(pair.Value);
                }
            }

            if (removeBuffList.Count > 0)
            {
                for (int i = 0; i < removeBuffList.Count; i++)
                {
                    removeBuffList[i].Reset();
                    if (buffDic.ContainsKey(removeBuffList[i].stateGroup.id))
                    {
                        buffDic.Remove(removeBuffList[i].stateGroup.id);
                    }
                    if (showBuffDic.IndexOf(removeBuffList[i]) != -1)
                    {
                        showBuffDic.Remove(removeBuffList[i]);
                    }
                }
                removeBuffList.Clear();
            }
        }

        /// <summary>
        /// Returns the live instances and prunes the rest as a side effect. Example: at time 100, a
        /// buff ending at 105 is returned, while one ending at 99 is removed unless it is the
        /// group's constant buff.
        /// </summary>
        public List<CBuffData> GetBuffList()
        {
            List<ulong> expiredIds = new List<ulong>();
            List<CBuffData> result = new List<CBuffData>();
            List<StateGroupBuffData> emptyGroups = new List<StateGroupBuffData>();

            foreach (KeyValuePair<int, StateGroupBuffData> group in buffDic)
            {
                expiredIds.Clear();
                foreach (KeyValuePair<ulong, CBuffData> buff in group.Value.cBuffDic)
                {
                    // The comparison is strict, so a buff ending exactly now counts as expired.
                    if (buff.Value.endTime - Time.realtimeSinceStartup > 0f)
                    {
                        result.Add(buff.Value);
                    }
                    else if (group.Value.constantCBuffData != null && group.Value.constantCBuffData.insId == buff.Value.insId)
                    {
                        result.Add(buff.Value);
                    }
                    else
                    {
                        expiredIds.Add(buff.Key);
                    }
                }

                if (expiredIds.Count > 0)
                {
                    for (int i = 0; i < expiredIds.Count; i++)
                    {
                        group.Value.cBuffDic.Remove(expiredIds[i]);
                    }
                    // A group is only checked here if this pass removed something from it, so a
                    // group that was already empty is left in buffDic.
                    if (group.Value.cBuffDic.Count == 0)
                    {
                        group.Value.Reset();
                        emptyGroups.Add(group.Value);
                    }
                }
            }

            if (emptyGroups.Count > 0)
            {
                for (int i = 0; i < emptyGroups.Count; i++)
                {
                    if (buffDic.ContainsKey(emptyGroups[i].stateGroup.id))
                    {
                        buffDic.Remove(emptyGroups[i].stateGroup.id);
                    }
                    if (showBuffDic.IndexOf(emptyGroups[i]) != -1)
                    {
                        showBuffDic.Remove(emptyGroups[i]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the actor has no state for that group.
        /// </summary>
        public StateGroupBuffData GetStateGroup(int groupId)
        {
            if (buffDic.ContainsKey(groupId))
            {
                return buffDic[groupId];
            }
            return null;
        }
    }

    /// <summary>
    /// Plain holder for a model, an action name and an animator controller.
    /// </summary>
    public class BsNetRoleInfo
    {
        public GameObject BsModel;
        public string BsActionName;
        public RuntimeAnimatorController BsAnimController;
    }
}
