/*
 * Renders one sweep result row: a title and the three reward slots Item01 to Item03. Init runs
 * once, guarded by isInit, and both SetData overloads call it first, so callers need not call it.
 * The reward overload finds the level record that matches the chapter and tollGate, then fills the
 * slots in a fixed order: coin, experience, then the award items merged by id. Any slot left over
 * is hidden.
 */
using System;
using System.Collections.Generic;
using Proto;

/// <summary>
/// 挑战：扫荡单个内容,没有扫过的就不添加数据，所有的物品都在首次进来初始化了
/// </summary>
public class MiracleInstanceTrialRaidingItem : UnityEngine.MonoBehaviour
{
    public UILabel Label_Title;
    public bool isInit = false;
    /// <summary>
    /// 物品栏
    /// </summary>
    public List<MiracleItemInfoComponent> ItemList = new List<MiracleItemInfoComponent>();

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Label_Title = transform.FindChild("Label_Title").GetComponent<UILabel>();
        // i runs from 1 to 3, so ItemList always holds exactly three slots, bound in the order
        // Item01, Item02, Item03.
        for (int i = 1; i < 4; i++)
        {
            MiracleItemInfoComponent item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(transform.FindChild("Item0" + i).gameObject);
            // isCloseMask is set before the slot's own Init runs.
            item.isCloseMask = true;
            item.Init();
            ItemList.Add(item);
        }
    }

    /// <summary>
    /// 初始化无获取奖励的情况
    /// </summary>
    /// <param name="climbTowerInstanceInfo"></param>
    public void SetData(ClimbTowerInstanceInfo climbTowerInstanceInfo)
    {
        Init();
        // Writes the title only; the slots keep whatever they showed before.
        Label_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(724, climbTowerInstanceInfo.chapter, climbTowerInstanceInfo.level);

    }

    /// <summary>
    /// 刷新标题和奖励
    /// </summary>
    /// <param name="chapter"></param>
    /// <param name="climbTowerSeepAward"></param>
    public void SetData(int chapter, ClimbTowerSeepAward climbTowerSeepAward)
    {
        Init();
        Label_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(724, chapter, climbTowerSeepAward.tollGate);
        // Adds up the counts of repeated award item ids, so each item takes only one slot.
        Dictionary<int, uint> dic = new Dictionary<int, uint>();
        Dictionary<int, ClimbTowerInstanceInfo> dictionary = InfoMgr<ClimbTowerInstanceInfo>.Instance.InfoDic;
        ClimbTowerInstanceInfo climbTowerInstanceInfo = null;
        // Linear scan over every level record; the first one whose chapter and level both match is
        // used.
        foreach (var item in dictionary)
        {
            if (item.Value.chapter == chapter
                && item.Value.level == climbTowerSeepAward.tollGate)
            {
                climbTowerInstanceInfo = item.Value;
                break;
            }
        }
        // index is the next free slot. Example: coin 100, exp 0 and awards A×2, A×3, B×1 give coin
        // in slot 0, A×5 in slot 1 and B×1 in slot 2; any later item finds no free slot and is
        // dropped.
        int index = 0;
        if (climbTowerInstanceInfo.sweepCoin > 0
            && index < ItemList.Count)
        {
            ItemList[index].SetDataCoin(climbTowerInstanceInfo.sweepCoin);
            index++;
        }
        if (climbTowerInstanceInfo.sweepExp > 0
            && index < ItemList.Count)
        {
            ItemList[index].SetDataExp(climbTowerInstanceInfo.sweepExp);
            index++;
        }
        foreach (var item in climbTowerSeepAward.awardItems)
        {
            if (dic.ContainsKey(item.itemId))
            {
                dic[item.itemId] += item.num;
            }
            else
            {
                dic.Add(item.itemId, item.num);
            }
        }
        foreach (var item in dic)
        {
            if (index < ItemList.Count)
            {
                ItemList[index].SetDataItem(item.Key, item.Value);
                index++;
            }
        }
        // Hides the unused slots so the counts from an earlier call do not stay visible.
        for (int i = index; i < ItemList.Count; i++)
        {
            ItemList[i].Hide();
        }
    }
}
