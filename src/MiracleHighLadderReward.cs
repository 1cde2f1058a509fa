/*
 * Shows the season rewards for each ladder tier. Awake finds the UI parts and clones one row per
 * HighLadderInfo entry, and each OnEnable fills those rows by id and sets the countdown label.
 * Each row shows the tier sprites and one icon per reward parsed from that tier's SeasonReward
 * string. Reward icons carry their item id in their GameObject name, which OnOpen_Item reads back
 * to open the item info panel. Disabling the view hides that panel, and destroying it removes the
 * cloned rows.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using Proto;

public class MiracleHighLadderReward : MonoBehaviour
{
    #region 组件声明
    /// <summary>
    /// Row template under the grid; it is kept inactive so only its clones appear in the list.
    /// </summary>
    GameObject go_RewardItem;
    List<GameObject> list_RewardItem = new List<GameObject>();
    UIGrid grid_Reward;
    UIScrollView scroll_Reward;
    UILabel label_Tips;

    /// <summary>
    /// Rows are built once here, so their count follows the table size at Awake; OnEnable only
    /// refills them.
    /// </summary>
    public void Awake()
    {
        OnParseComponent();
        CreateItemList();
    }

    public void OnEnable()
    {
        ShowView();
    }
    /// <summary>
    /// Closes any item info panel opened from a reward icon so it does not outlive this view.
    /// </summary>
    public void OnDisable()
    {
        OnClose_Item(null);
    }

    public void OnDestroy()
    {
        ClearItemList();
    }

    /// <summary>
    /// 解析组件
    /// </summary>
    public void OnParseComponent()
    {
        go_RewardItem = transform.FindChild("Scroll View/Grid/RankRewardItem").gameObject;
        grid_Reward = transform.FindChild("Scroll View/Grid").GetComponent<UIGrid>();
        scroll_Reward = transform.FindChild("Scroll View").GetComponent<UIScrollView>();
        label_Tips = transform.FindChild("MainBG/Label_Tips").GetComponent<UILabel>();

        UIEventListener.Get(transform.FindChild("MainBG/ClosedBtn").gameObject).onClick = OnClick_Close;
    }

    public void CreateItemList()
    {
        list_RewardItem.Clear();
        go_RewardItem.SetActive(false);

        int Count = InfoMgr<HighLadderInfo>.Instance.MapInfoDic.Count;
        for (int i = 0; i < Count; i++)
        {
            GameObject item = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
            list_RewardItem.Add(item);
        }
    }

    public void ClearItemList()
    {
        list_RewardItem.ForEach(
            x =>
            {
                if (x != null)
                {
                    Destroy(x.gameObject);
                }
            }
        );
        list_RewardItem.Clear();
    }
    #endregion

    /// <summary>
    /// 显示界面
    /// </summary>
    public void ShowView()
    {
        // Ids are sorted descending, e.g. keys 1,3,2 become 3,2,1, so the highest id fills the
        // first row.
        List<int> list_Id = InfoMgr<HighLadderInfo>.Instance.MapInfoDic.Keys.ToList<int>();
        list_Id.Sort((x, y) =>
        {
            return -x.CompareTo(y);
        });

        // Rows and ids are paired by position, which relies on the row count from CreateItemList
        // matching the key count.
        for (int i = 0; i < list_RewardItem.Count; i++)
        {
            SetItemData(list_RewardItem[i].transform, list_Id[i]);
        }

        // Both are reset after filling so the list starts at the top with the new layout.
        scroll_Reward.ResetPosition();
        grid_Reward.Reposition();

        SetDeadline();

    }

    /// <summary>
    /// 设置项数据
    /// </summary>
    /// <param name="tr"></param>
    public void SetItemData(Transform tr, int id)
    {
        HighLadderInfo info = InfoMgr<HighLadderInfo>.Instance.GetInfo(id);
        if (info == null)
        {
            tr.gameObject.SetActive(false);
            return;
        }

        tr.gameObject.SetActive(true);

        UISprite sprite_Rank = tr.FindChild("Rank").GetComponent<UISprite>();
        UISprite sprite_RankIcon = tr.FindChild("Rank/Sprite").GetComponent<UISprite>();
        UIGrid grid_Reward = tr.FindChild("RewardItem/RewardList").GetComponent<UIGrid>();
        GameObject go_Reward = tr.FindChild("RewardItem/RewardItem").gameObject;

        // Icon holds the rank sprite and inner sprite joined by '#'; with no '#', e.g. "gold",
        // only the rank sprite is set and the inner one is cleared.
        string[] arrayStr = info.Icon.Split('#');

        if (arrayStr.Length >= 2)
        {
            sprite_Rank.spriteName = arrayStr[0];
            sprite_RankIcon.spriteName = arrayStr[1];
        }
        else
        {
            sprite_Rank.spriteName = arrayStr[0];
            sprite_RankIcon.spriteName = string.Empty;
        }

        // Old reward icons are removed first, since this runs on every OnEnable.
        NGUITools.DestroyChildren(grid_Reward.transform);
        go_Reward.SetActive(false);

        // SeasonReward is a '|' list of itemId#count pairs, e.g. "1001#5|1002#3" gives two icons:
        // item 1001 x5 and item 1002 x3.
        string[] str = info.SeasonReward.Split('|');
        string[] strReward = null;

        int itemId = 0;
        int Num = 0;

        GameObject go_RewardItem = null;

        for (int i = 0, len = str.Length; i < len; i++)
        {
            go_RewardItem = NGUITools.AddChild(grid_Reward.gameObject, go_Reward);
            UIEventListener.Get(go_RewardItem).onClick = OnOpen_Item;

            strReward = str[i].Split('#');
            // Reset for each entry so a failed parse does not reuse the previous pair's values.
            itemId = 0;
            Num = 0;
            if (strReward.Length == 2)
            {
                int.TryParse(strReward[0], out itemId);
                int.TryParse(strReward[1], out Num);
            }

            // Entries that are not exactly two parts, fail to parse, or parse to zero remain as
            // hidden clones.
            if (itemId != 0 && Num != 0)
            {
                SetRewardItemData(go_RewardItem.transform, itemId, Num);
            }
            else
            {
                go_RewardItem.SetActive(false);
            }
        }

        // The grid lays out the new children on its next update rather than immediately.
        grid_Reward.repositionNow = true;
    }

    /// <summary>
    /// 设置奖励项数据
    /// </summary>
    public void SetRewardItemData(Transform tr, int ItemId, int ItemNum)
    {
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(ItemId);
        if (info == null)
        {
            tr.gameObject.SetActive(false);
            return;
        }
        tr.gameObject.SetActive(true);
        // The item id is stored in the object name so OnOpen_Item can recover it on click.
        tr.name = ItemId.ToString();

        UISprite sprite_Quality = tr.FindChild("Quality").GetComponent<UISprite>();
        UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
        UILabel label_Count = tr.FindChild("Label").GetComponent<UILabel>();

        string atlasName = string.Empty;
        // Any atlasType other than 0 to 3 falls back to ICONAtlas.
        switch (info.atlasType)
        {
            case 0: atlasName = "ICONAtlas"; break;
            case 1: atlasName = "PetsUIAtlas"; break;
            case 2: atlasName = "EquipICONAtlas"; break;
            case 3: atlasName = "MagicChapterAtlas"; break;
            default: atlasName = "ICONAtlas"; break;
        }

        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, sprite_Icon, 0);

        // When this callback runs, it sets the atlas and sprite again, replacing what the call
        // above assigned.
        Singleton<MiracleAtlas>.Instance.GetUIAtlas(atlasName, (UIAtlas atlas) =>
        {
            sprite_Icon.atlas = atlas;
            sprite_Icon.spriteName = info.icon;
        });

        label_Count.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(ItemId, ItemNum);

        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, sprite_Quality, null);
    }

    /// <summary>
    /// 设置截至时间
    /// </summary>
    public void SetDeadline()
    {
        DateTime m_Time = Singleton<MiracleTime>.Instance.GetServerDateTime();
        // DayOfWeek as a number (Sunday 0, Monday 1) gives days until Monday, e.g. Wednesday gives
        // 1-3 = -2, then 5 after the next line adds 7.
        int num = 1 - System.Convert.ToInt32(m_Time.DayOfWeek.ToString("d"));
        // A result of zero is also pushed a week ahead, so on a Monday the target is the following
        // Monday.
        num = num > 0 ? num : num + 7;
        DateTime endTime = m_Time.AddDays(num);
        // Truncated to midnight, so the deadline is the start of that Monday.
        endTime = new DateTime(endTime.Year, endTime.Month, endTime.Day);

        DateTime mytime = Singleton<MiracleTime>.Instance.GetServerDateTime();
        int m_Time2 = (int)(endTime - mytime).TotalSeconds;
        // Seconds left until that midnight are added to CurServerTime, and the sum is what
        // ConverCdTime receives.
        uint leftTime = (uint)m_Time2 + Singleton<MiracleTime>.Instance.CurServerTime;
        string formatTime = Singleton<MiracleTime>.Instance.ConverCdTime(leftTime, new int[] { 6243, 6244, 6245 });

        label_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(6812, new object[] { formatTime });
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_Close(GameObject go)
    {
        // Only deactivates the view; OnDisable then hides the item panel.
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 关闭查看物品信息
    /// </summary>
    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }

    /// <summary>
    /// 查看物品详细信息
    /// </summary>
    public void OnOpen_Item(GameObject go)
    {
        int itemId = 0;
        // Objects whose name is not a number are ignored.
        if (!int.TryParse(go.name, out itemId))
        {
            return;
        }

        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }
}
