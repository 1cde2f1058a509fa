/*
 * Lists retrievable rewards from the hero's RetrieveDatalists in either coin or crystal mode,
 * chosen with the two toggle buttons. Each switch destroys the grid rows, loads the row prefab and
 * builds one MiracleRewardBackItem per matching entry, discarding callbacks that belong to an
 * older request. RecordPos saves the scroll bar value, and item rows call it before sending a
 * retrieve request. SetPos restores that value after the rebuild when the list has more than three
 * rows.
 */
using Proto;
using UnityEngine;
using System.Collections.Generic;
public class MiracleRewardBack : MonoBehaviour
{
    UIScrollView m_scrollView;
    UIGrid m_grid;
    UIScrollBar mdrag;

    public List<MiracleRewardBackItem> RewardBackLists = new List<MiracleRewardBackItem>();

    Vector2 startoffset = new Vector2();
    Vector3 pos = new Vector3();
    GameObject Btn_1;
    GameObject Btn_2;
    GameObject commitLab;

    Vector2 offset = new Vector2();

    public bool isnormal = false;

    bool isinit = false;
    /// <summary>
    /// Incremented on each CreateRewarItem call; a load callback whose serial is no longer current
    /// returns without building any rows.
    /// </summary>
    int loadSerial = 0;
    /// <summary>
    /// Saved scroll bar value; it starts at 0 because Init zeroes the bar before calling RecordPos.
    /// </summary>
    float value = 0;
    public void Init()
    {
        if (isinit)
            return;
        isinit = true;

        m_scrollView = transform.Find("List").GetComponent<UIScrollView>();
        m_grid = transform.Find("List/Grid").GetComponent<UIGrid>();
        Btn_1 = transform.Find("Coin_Dark").gameObject;
        Btn_2 = transform.Find("Crystal_Dark").gameObject;
        commitLab = transform.Find("Label_Tips").gameObject;
        commitLab.SetActive(false);
        mdrag = transform.Find("ScrollBar").GetComponent<UIScrollBar>();
        mdrag.value = 0;
        RecordPos();
    }
    public void Awake()
    {
        Init();
    }

    public void Start()
    {
        UIEventListener.Get(Btn_1).onClick = ClickNormal;
        UIEventListener.Get(Btn_2).onClick = ClickSpecial;
    }

    public void ClickNormal(GameObject go)
    {
        isnormal = true;
        CreateRewarItem(true);
        m_scrollView.ResetPosition();
    }

    public void ClickSpecial(GameObject go)
    {
        isnormal = false;
        CreateRewarItem(false);
        m_scrollView.ResetPosition();
    }

    public void RecordPos()
    {
        value = mdrag.value;
    }

    public void SetPos()
    {
        mdrag.value = value;
    }

    public void CreateRewarItem(bool isnormal)
    {
        Init();
        if (isnormal)
        {
            // Keeps the two toggles in step with the requested mode when this is called from
            // outside the click handlers.
            Btn_1.GetComponent<UIToggle>().Set(true, true);
            Btn_2.GetComponent<UIToggle>().Set(false, true);
        }
        else
        {
            Btn_1.GetComponent<UIToggle>().Set(false, true);
            Btn_2.GetComponent<UIToggle>().Set(true, true);
        }
        NGUITools.DestroyChildren(m_grid.transform);
        int serial = ++loadSerial;
        GameObject go = null;
        MiracleResourceManager.Instance.LoadUIAssetBundle("MiracleRewardBackItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), asset =>
        {
            if (asset == null)
            {
                return;
            }
            go = (GameObject)asset;
            // Unity's overloaded == reports a destroyed component as null, so this catches the
            // panel being destroyed before the load finished.
            if (null == this)
            {
                Destroy(go);
                return;
            }
            if (serial != loadSerial)
            {
                return;
            }
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.RetrieveDatalists.Count; ++i)
            {
                    // Coin mode keeps costType 2, crystal mode keeps costType 3, and costType 1
                    // shows in both. Example: costTypes 1, 3, 2 in coin mode build rows named 0
                    // and 2, because names use the source index.
                    if ((isnormal && Singleton<MiracleHero>.Instance.OnLineHeroRole.RetrieveDatalists[i].costType == 2) || (!isnormal && Singleton<MiracleHero>.Instance.OnLineHeroRole.RetrieveDatalists[i].costType == 3)
                        || (Singleton<MiracleHero>.Instance.OnLineHeroRole.RetrieveDatalists[i].costType == 1))
                    {
                        if (m_grid.gameObject == null)
                        {
                            Destroy(go);
                            return;
                        }
                        GameObject newgo = Instantiate(go) as GameObject;

                        newgo.transform.parent = m_grid.transform;
                        newgo.transform.localScale = Vector3.one;
                        newgo.name = i.ToString();
                        newgo.transform.localEulerAngles = Vector3.zero;
                        newgo.transform.localPosition = Vector3.zero;
                        MiracleRewardBackItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleRewardBackItem>(newgo);
                        item.SetData(Singleton<MiracleHero>.Instance.OnLineHeroRole.RetrieveDatalists[i], isnormal);
                }
            }
            m_grid.Reposition();
            m_scrollView.ResetPosition();
            // Only lists longer than three rows get the saved scroll value back; shorter lists
            // keep the position ResetPosition gave them.
            if (m_grid.transform.childCount > 3)
            {
                SetPos();
            }
            // The tips label shows only when no entry matched.
            if (m_grid.transform.childCount <= 0)
            {
                commitLab.SetActive(true);
            }
            else
            {
                commitLab.SetActive(false);
            }
        });

    }

}
