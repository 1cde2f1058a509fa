/*
 * Shows the daily reward for the highest tower layer the player has cleared, as a grid of item
 * cells. Init sets up the grid and pulls the Item01 template out of it. SetData destroys the old
 * cells, reads that layer's reward string from config, and builds one cell per item id. OnDisable
 * destroys the cells again.
 */
using System;
using System.Collections.Generic;
using Proto;

/// <summary>
/// 挑战-层级-详情-死真界：通天塔扫荡获得奖励链接面板
/// </summary>
public class MiracleInstanceTrialRewardDetail : UnityEngine.MonoBehaviour
{
    public List<MiracleItemInfoComponent> Panel_LevelInfoRaidsRewardRewardItemList = new List<MiracleItemInfoComponent>();

    /// <summary>
    /// 引导通天塔奖励Title
    /// </summary>
    public UILabel Label_Title;
    public bool isInit = false;

    /// <summary>
    /// 预设物
    /// </summary>
    public UnityEngine.GameObject itemPrafab;

    public UIGrid itemParent;

    /// <summary>
    /// 玩家通天塔死真界记录
    /// </summary>
    private ClimbTowerModeData climbTowerModeData
    {
        get
        {
            return Singleton<MiracleInstanceMessage>.Instance.ClimbTowerInstancemodeData;
        }
    }

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        UnityEngine.Transform tm = transform;
        Label_Title = tm.FindChild("BlackMask/UI_Deco/Label_Title").GetComponent<UILabel>();
        itemParent = tm.FindChild("BlackMask/Grid").GetComponent<UIGrid>();
        // Horizontal layout of 170×150 cells, five to a row, centred on the grid.
        itemParent.arrangement = UIGrid.Arrangement.Horizontal;
        itemParent.cellWidth = 170;
        itemParent.cellHeight=150;
        itemParent.maxPerLine = 5;
        itemParent.pivot = UIWidget.Pivot.Center;
        itemPrafab = tm.FindChild("BlackMask/Grid/Item01").gameObject;
        // Moves the template out of the grid so that DestroyChildren on the grid, in SetData and
        // in OnDisable, never destroys it; it also stays hidden.
        itemPrafab.transform.parent = tm;
        itemPrafab.gameObject.SetActive(false);
    }
    /// <summary>
    /// 每日奖励
    /// </summary>
    /// <param name="evt"></param>
    public void SetData(MiacleCmdClimbTowerInstanceGetDailyPrizeResEvt evt)
    {
        // Clears the cells from any earlier call before building new ones.
        NGUITools.DestroyChildren(itemParent.transform);
        //引导通天塔式奖励n层标题显示（其中n为玩家已完成的最高层数）
        uint layerNum = climbTowerModeData.curMode - 1;         //玩家已经完成的最高层数
        // Text 726 is formatted with the cleared layer count. Example: curMode 5 gives layer 4.
        Label_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(726, layerNum);
        Dictionary<int, uint> dic = new Dictionary<int, uint>();
        ClimbTowerRewardInfo climbTowerRewardInfo = InfoMgr<ClimbTowerRewardInfo>.Instance.GetInfo((int)layerNum);
        // The string holds id#count pairs joined by '|'. For example, "1001#5|1002#2" gives two
        // entries; a repeated id makes Dictionary.Add throw, so each id may appear only once.
        string str = climbTowerRewardInfo.Reward;
        string[] str1;
        foreach (var item in str.Split('|'))
        {
            str1 = item.Split('#');
            dic.Add(int.Parse(str1[0]), uint.Parse(str1[1]));
        }
        foreach (var item in dic)
        {

            // AddChild clones the template under the grid; the template is inactive, so each clone
            // stays hidden until the SetActive call below.
            MiracleItemInfoComponent item_Icon = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(NGUITools.AddChild(itemParent.gameObject, itemPrafab));
            item_Icon.Init();
            item_Icon.SetDataItem(item.Key, item.Value);
            item_Icon.gameObject.SetActive(true);
        }
        // Lays the new cells out straight away, using the settings chosen in Init.
        itemParent.Reposition();
    }

    public void Start()
    {
    }

    public void OnDisable()
    {
        NGUITools.DestroyChildren(itemParent.transform);
    }
}
