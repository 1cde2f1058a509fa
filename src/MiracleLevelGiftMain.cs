/*
 * Lists level gifts as rows in an NGUI grid, cloned from one hidden template row, and marks which
 * gifts are claimed and which one can be claimed next. Enabling the panel rebuilds every row
 * through CreatePanel and then subscribes to role-level and level-gift events. Each of those
 * events runs RefreshPanel, which updates the existing rows in place rather than rebuilding them.
 * Both paths read the gift table from InfoMgr and the claimed levels from MiracleWelfareMessage.
 * Both end in RefreshGridPosition, which shifts the grid past the claimed rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class MiracleLevelGiftMain : MonoBehaviour
{
    public float initY;
    public UIGrid grid;
    public UIScrollView scroll;
    public GameObject m_item;
    public List<MiracleLevelGiftInfo> list = new List<MiracleLevelGiftInfo>();
    public void Awake()
    {
        grid = transform.FindChild("Panel/Grid").gameObject.GetComponent<UIGrid>();
        m_item = transform.FindChild("Panel/Grid/LevelGiftList").gameObject;
        // The template is moved out of the grid so that NGUITools.DestroyChildren on the grid in
        // CreatePanel leaves it alone, and it is hidden so it never shows as a row of its own.
        m_item.transform.parent = transform;
        m_item.gameObject.SetActive(false);
        initY = grid.transform.localPosition.y;

        scroll = transform.FindChild("Panel").gameObject.GetComponent<UIScrollView>();
        scroll.ResetPosition();
        UIPanel panel = scroll.GetComponent<UIPanel>();

        UIEventListener.Get(transform.FindChild("DragBoxCollider").gameObject).onClick = OnClick_DragBoxCollider;
    }

    public void OnClick_DragBoxCollider(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
    public void OnEnable()
    {
        // Rows are rebuilt on every enable, so list matches the gift table before any event
        // handler starts updating it by index.
        CreatePanel();
        MiracleEventCenter.Instance.Register<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdLevelGiftGetResEvt>(OnCmdLevelGiftGetResEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdLevelGiftDataNtfEvt>(OnCmdLevelGiftDataNtfEvt);
    }
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdLevelGiftGetResEvt>(OnCmdLevelGiftGetResEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdLevelGiftDataNtfEvt>(OnCmdLevelGiftDataNtfEvt);
    }
    public void OnRoleLevelEvt(object sender, MiracleRoleLevelEvt evt)
    {
        RefreshPanel();
    }
    public void OnCmdLevelGiftDataNtfEvt(object sender, MiracleCmdLevelGiftDataNtfEvt evt)
    {
        RefreshPanel();
    }
    public void OnCmdLevelGiftGetResEvt(object sender, MiracleCmdLevelGiftGetResEvt evt)
    {
        RefreshPanel();
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void RefreshPanel()
    {
        Dictionary<int, LevelGiftInfo>.ValueCollection gifts = InfoMgr<LevelGiftInfo>.Instance.InfoDic.Values;
        //完成的级别
        int levelCount = Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift.Count;
        // maxLevel is the highest claimed level, or 0 when nothing has been claimed.
        int maxLevel = 0;
        int i = 0;
        for (i = 0; i < levelCount; i++)
        {
            if (maxLevel < Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift[i])
            {
                maxLevel = Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift[i];
            }
        }

        bool claimableFound = false;
        // Example: with claimed levels 10 and 20 and gifts 10, 20, 30 and 40, maxLevel is 20. Rows
        // 10 and 20 are claimed, row 30 becomes claimable and row 40 is neither. A gift whose
        // level equals maxLevel is itself claimed whenever anything is claimed, so that test only
        // excludes a level-0 gift while nothing is claimed.
        int index = 0;
        foreach (var item in gifts)
        {
            // Rows pair with gifts by position in the dictionary's value order, the same order
            // CreatePanel used; gifts beyond list.Count are skipped.
            if (index < list.Count)
            {
                MiracleLevelGiftInfo tempItem = list[index];
                tempItem.isGet = Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift.Exists(m => { return m == item.level; });
                // canReceive is cleared first, so a row that was claimable before loses the mark
                // once it is claimed or an earlier row takes it.
                tempItem.canReceive = false;

                //可领取
                if (!tempItem.isGet && maxLevel != item.level && claimableFound == false)
                {
                    // Only the first unclaimed gift in dictionary order becomes claimable; claimableFound
                    // stops any later one.
                    tempItem.canReceive = true;
                    claimableFound = true;
                }
                tempItem.RefreshState();

                index++;
            }
        }
        RefreshGridPosition();
    }
    /// <summary>
    /// 创建
    /// </summary>
    public void CreatePanel()
    {
        NGUITools.DestroyChildren(grid.transform);
        list.Clear();

        Dictionary<int, LevelGiftInfo>.ValueCollection gifts = InfoMgr<LevelGiftInfo>.Instance.InfoDic.Values;
        //完成的级别
        int levelCount = Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift.Count;
        int maxLevel = 0;
        int i = 0;
        for (i = 0; i < levelCount; i++)
        {
            if (maxLevel < Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift[i])
            {
                maxLevel = Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift[i];
            }
        }

        bool claimableFound = false;
        foreach (var item in gifts)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, m_item);
            // The template is hidden (Awake), so each copy is shown.
            go.SetActive(true);
            if (go.collider != null)
            {
                UnityEngine.Object.Destroy(go.collider);
            }
            MiracleLevelGiftInfo giftInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLevelGiftInfo>(go);
            giftInfo.name = "LevelGiftList" + item.level.ToString();
            giftInfo.transform.parent = grid.transform;
            giftInfo.transform.localPosition = Vector3.zero;
            giftInfo.transform.localScale = Vector3.one;

            giftInfo.isGet = Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift.Exists(m => { return m == item.level; });

            //可领取
            if (!giftInfo.isGet && maxLevel != item.level && claimableFound == false)
            {
                // This is the same rule as RefreshPanel: only the first unclaimed gift in value
                // order gets canReceive.
                giftInfo.canReceive = true;
                claimableFound = true;
            }
            giftInfo.SetData(item.level, scroll);
            list.Add(giftInfo);
        }

        RefreshGridPosition();
    }

    public void RefreshGridPosition()
    {

        grid.Reposition();
        scroll.ResetPosition();

        // The offset applies only when at least one gift is claimed and some remain; with none
        // claimed or all claimed, the grid stays where the reset left it.
        if (Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift.Count > 0
            && InfoMgr<LevelGiftInfo>.Instance.InfoDic.Count > Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift.Count)
        {
            // The grid moves up one cell height per claimed gift; for example, cellHeight 100 with
            // 3 claimed raises y by 300. This is applied after Reposition and ResetPosition have
            // laid out the rows.
            grid.transform.localPosition = new Vector3(grid.transform.localPosition.x, grid.transform.localPosition.y + grid.cellHeight * Singleton<MiracleWelfareMessage>.Instance.receivedLevelGift.Count
                , grid.transform.localPosition.z);
        }
    }
}
