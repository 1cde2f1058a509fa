/*
 * Fills a comparison box from two items, the shown one and the worn one: a score line, then one
 * row for every base attribute found on either item. Rows are cloned from a hidden template when
 * needed and kept for reuse. Rows past the current count are hidden, so the pool only grows, but
 * the grid shows just as many rows as there are attributes. Clicking the background hides the box.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Comparison box beside an equipment tip: the score of the shown item against the one worn in the
/// same slot, and one row per base attribute of either item with the shown value and the change
/// (green up, red down).
/// </summary>
public class MiracleUIEquipCompare : MonoBehaviour
{
    private UILabel m_scoreLab;
    private UIGrid m_grid;
    private GameObject m_attrTemplate;
    private List<MiracleUIEquipBaseAttr> m_attrs = new List<MiracleUIEquipBaseAttr>();
    private bool init = false;

    public void InitComponent()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_scoreLab = t.FindChild("Score/Value").GetComponent<UILabel>();
        m_grid = t.FindChild("Grid").GetComponent<UIGrid>();
        m_attrTemplate = t.FindChild("Grid/Attr").gameObject;
        m_attrTemplate.SetActive(false);
        UIEventListener.Get(t.FindChild("Bg").gameObject).onClick = OnClickClose;
    }

    public void Awake()
    {
        InitComponent();
    }

    public void ShowAttrsDetails(MiracleItemInfo itemInfo, MiracleItemInfo bodyItem)
    {
        InitComponent();
        // Both scores are cast to long before subtracting, so the change can come out negative.
        // For example, 1200 shown against 1500 worn gives -300.
        m_scoreLab.text = itemInfo.score + " " + GetChangeText((long)itemInfo.score - (long)bodyItem.score);

        List<uint> keys = new List<uint>(itemInfo.baseAttrs.Keys);
        foreach (uint key in bodyItem.baseAttrs.Keys)
        {
            if (!keys.Contains(key))
            {
                keys.Add(key);
            }
        }
        // Sorting the union of keys orders the rows by attribute type, whichever item each key
        // came from.
        keys.Sort();
        for (int i = 0; i < keys.Count; i++)
        {
            uint value = 0;
            uint bodyValue = 0;
            // An attribute found on only one item reads as 0 on the other. For example, 50 shown
            // against nothing worn gives +50, and nothing shown against 50 worn gives a 0 row with
            // -50.
            itemInfo.baseAttrs.TryGetValue(keys[i], out value);
            bodyItem.baseAttrs.TryGetValue(keys[i], out bodyValue);
            MiracleUIEquipBaseAttr row = GetAttrRow(i);
            row.gameObject.SetActive(true);
            // The attribute name text is the attribute type plus 1000.
            row.SetValue((int)keys[i] + 1000, value.ToString(), GetChangeText((long)value - (long)bodyValue));
        }
        for (int i = keys.Count; i < m_attrs.Count; i++)
        {
            m_attrs[i].gameObject.SetActive(false);
        }
        m_grid.Reposition();
    }

    MiracleUIEquipBaseAttr GetAttrRow(int index)
    {
        while (m_attrs.Count <= index)
        {
            GameObject go = NGUITools.AddChild(m_grid.gameObject, m_attrTemplate);
            go.name = "Attr" + m_attrs.Count;
            m_attrs.Add(Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipBaseAttr>(go));
        }
        return m_attrs[index];
    }

    string GetChangeText(long change)
    {
        if (change > 0)
            return "[11BA74]+" + change + "[-]";
        if (change < 0)
            return "[AF3339]" + change + "[-]";
        // Equal values give an empty string, so an unchanged row shows no change text.
        return "";
    }

    void OnClickClose(GameObject go)
    {
        Close();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
