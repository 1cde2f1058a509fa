/*
 * Fills a five-slot panel with the items a horse gives when exiled. The fixed exile entry comes
 * first, then each non-empty random entry, and each entry is split on '#' into an id, a low count
 * and a high count. Init wires the child widgets and buttons once. Show rebuilds the shared entry
 * list, fills or hides each slot and opens the panel, and ShowItemDetail later reads the clicked
 * slot's entry from that same list. Confirm runs the callback given to Show and then hides the
 * panel, while Cancel and Close only hide it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 坐骑精炼
/// </summary>
public class MiracleUIHorseResolution : MonoBehaviour   
{
    private UIGrid m_grid;
    private GameObject[] m_item;
    private UISprite[] m_sprite;
    private UISprite[] m_color;
    private UILabel[] m_label;
    private GameObject m_confirm;
    private GameObject m_cancel;
    private GameObject m_close;
    private GameObject m_shelter;

    /// <summary>
    /// Makes Init run its lookups and click bindings once, even though Show calls it on every open.
    /// </summary>
    private bool init;
    /// <summary>
    /// 加载预制体
    /// </summary>
    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;
        Transform trans = this.transform;
        m_grid = trans.FindChild("Grid").GetComponent<UIGrid>();
        m_confirm = trans.FindChild("Btn_OK").gameObject;
        m_cancel = trans.FindChild("Btn_Cancel").gameObject;
        m_close = trans.FindChild("Btn_Closed").gameObject;
        m_shelter = trans.FindChild("Shelter").gameObject;

        // The slot count is fixed at five, so the prefab must have children named Grid/Item01 to
        // Grid/Item05.
        m_item = new GameObject[5];
        m_sprite = new UISprite[5];
        m_color = new UISprite[5];
		m_label = new UILabel[5];
        for (int i = 0; i < m_item.Length; i++)
        {
            m_item[i] = trans.FindChild("Grid/Item0" + (i + 1)).gameObject;
            m_sprite[i] = m_item[i].transform.FindChild("Icon").GetComponent<UISprite>();
            m_color[i] = m_item[i].transform.FindChild("Qulity").GetComponent<UISprite>();
			m_label[i] = m_item[i].transform.FindChild("Label").GetComponent<UILabel>();
            UIEventListener.Get(m_item[i]).onClick = ShowItemDetail;
        }

        UIEventListener.Get(m_confirm).onClick = Confirm;
        UIEventListener.Get(m_cancel).onClick = Cancel;
        UIEventListener.Get(m_close).onClick = Close;
        UIEventListener.Get(m_shelter).onClick = CloseItemInfo;
    }

    /// <summary>
    /// Entries from the last Show, each a '#'-split array where [0] is the item id, [1] the minimum
    /// and [2] the maximum. Slot i shows list[i], which lets ShowItemDetail index it by slot
    /// number.
    /// </summary>
    private List<string[]> list = new List<string[]>();
    /// <summary>
    /// Callback from the most recent Show, run only by Confirm.
    /// </summary>
    private Action ConfirmExile;
    /// <summary>
    /// If horseId has no HorseInfo, nothing happens and the panel keeps its previous state.
    /// </summary>
    public void Show(int horseId, int level,Action action)
    {
        HorseInfo info = InfoMgr<HorseInfo>.Instance.GetInfo(horseId);
        if (info != null)
        {
            Init();
            // Cleared before refilling so entries from an earlier horse cannot shift the
            // slot-to-entry mapping.
            list.Clear();
            ConfirmExile = action;
            // The level table key packs type and level: type 3 at level 15 gives 3*10000+15 =
            // 30015.
            int key = info.types * 10000 + level;
            HorseLevel horseLevel = InfoMgr<HorseLevel>.Instance.GetInfo(key);
            string[] exileEntry = info.exileItem.Split('#');
            list.Add(exileEntry);
            int length = info.exileRadomItem.Length;
            for (int i = 0; i < length; i++)
            {
                if (!string.IsNullOrEmpty(info.exileRadomItem[i]))
                {
                    string[] randomEntry = info.exileRadomItem[i].Split('#');
                    list.Add(randomEntry);
                }
            }

            // Slots past the entry count, or whose item id has no ItemInfo, are hidden. A hidden
            // slot still keeps its index in list.
            for (int i = 0; i < m_item.Length; i++)
            {
                if (i < list.Count)
                {
                    int itemId = int.Parse(list[i][0]);
                    ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                    if (itemInfo != null)
                    {
                        m_sprite[i].spriteName = itemInfo.icon;
                        
                        // Only the item matching the level's exileID gets the level bonus. For
                        // entry "id#2#5" with minCount 1 and maxCount 3, the label shows "3-8".
                        if (itemId == horseLevel.exileID)
                        {
                            int minValue = int.Parse(list[i][1]) + horseLevel.minCount;
                            int maxValue = int.Parse(list[i][2]) + horseLevel.maxCount;
                            m_label[i].text = minValue.ToString() + "-" + maxValue.ToString();
                        }
                        else
                        {
                            // Any other entry shows its configured range text as it is.
                            m_label[i].text = list[i][1] + "-" + list[i][2];
                        }
                        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_color[i]);
                        m_item[i].SetActive(true);
                    }
                    else
                    {
                        m_item[i].SetActive(false);
                    }
                }
                else
                {
                    m_item[i].SetActive(false);
                }
            }

            this.gameObject.SetActive(true);
            // Repositioned after the slots are toggled so the grid closes the gaps left by hidden
            // items.
            m_grid.Reposition();
        }
    }

    public void Confirm(GameObject go)
    {
        // The callback runs before the panel hides itself.
        if (ConfirmExile != null) {
            ConfirmExile();
        }
        this.gameObject.SetActive(false);
    }

    public void Cancel(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    public void Close(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    public void CloseItemInfo(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// However the panel is hidden, any item box opened from a slot is closed as well.
    /// </summary>
    public void OnDisable()
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    public void ShowItemDetail(GameObject go)
    {
        // Maps the clicked object back to its slot index. -1 means the sender is not one of the
        // five slots.
        int index = Array.IndexOf(m_item, go);

        if (index != -1)
        {
            if (index < list.Count)
            {
                int itemId = int.Parse(list[index][0]);
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                // The box is filled inside the callback handed to ShowPanel, using the ItemInfo
                // found here.
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
                    (MiracleUIItemBoxInfo m_BoxInfo) =>
                    {
                        m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
                    });
            }
        }
    }
}
