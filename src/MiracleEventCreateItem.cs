/*
 * Builds the scrolling list of activity instances whose level range contains the online hero's
 * level. CreateItem loads the row prefab once and caches it in m_item, then SubCreateItem rebuilds
 * the list. The rebuild destroys the old rows, creates one row per qualifying config under the
 * grid, loads each icon asynchronously and resets the grid and scroll layout. Each row created
 * also overwrites MiracleEventInstanceMain.Instance.enterId, so after a rebuild it holds the id of
 * the last row.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleEventCreateItem : MonoBehaviour {
    /// <summary>
    /// Keeps the child lookups to a single run, whether Init is first called from Awake or from
    /// CreateItem.
    /// </summary>
    public bool isInit = false;
    public GameObject m_item;
    public UIGrid grid;
    public UIScrollView scroll;
    /// <summary>
    /// Rows created by the latest rebuild; it is cleared at the start of each rebuild.
    /// </summary>
    public List<MiracleEventItemInfo> m_list = new List<MiracleEventItemInfo>();

    /// <summary>
    /// Ids of configs whose level range contains the hero's level, with duplicates removed; id
    /// holds every config id in dictionary order.
    /// </summary>
    public List<int> type = new List<int>();
    public List<int> id = new List<int>();

    public int times = 0;

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        Transform panel = transform;
        isInit = true;

        // Requires a child Panel with a UIScrollView and Panel/InstanceTab with a UIGrid; a
        // missing path throws at .gameObject.
        grid = panel.FindChild("Panel/InstanceTab").gameObject.GetComponent<UIGrid>();
        scroll = panel.FindChild("Panel").gameObject.GetComponent<UIScrollView>();
    }

    public void CreateItem()
    {
        // Init is idempotent, so this guarantees grid and scroll are set even if CreateItem runs
        // before Awake.
        Init();
        if (null == m_item)
        {
            // The list is built only inside the load callback, so on the first call the rows
            // appear after the asynchronous load finishes.
            MiracleResourceManager.Instance.LoadUIAssetBundle("EventInstanceItem", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                m_item = (GameObject)asset;
                SubCreateItem();
            });
        }
        else
        {
            SubCreateItem();
        }
    }

    public void SubCreateItem()
    {
        id.Clear();

        NGUITools.DestroyChildren(grid.transform);//清除已生成的列表以便刷新
        type.Clear();
        m_list.Clear();
        Dictionary<int, MiracleEventInfo>.ValueCollection values = InfoMgr<MiracleEventInfo>.Instance.InfoDic.Values;
        foreach (MiracleEventInfo info in values)
        {
            id.Add(info.id);
            // The bounds are inclusive: a level 30 hero qualifies for lvMin 20 and lvMax 30.
            if ((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info.lvMin && (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= info.lvMax)
            {
                type.Add(info.id);
            }
            // The pass removes later repeats of an id and keeps the first; it runs again after
            // every addition.
            if (type.Count > 1)
            {
                for (int j = 0; j < type.Count; j++)
                {
                    for (int x = type.Count - 1; x > j; x--)
                    {
                        if (type[j] == type[x])
                        {
                            type.RemoveAt(x);
                        }
                    }
                }
            }
        }
        // m_list was just cleared, so this only asks whether at least one config qualifies.
        if (m_list.Count < type.Count)
        {
            for (int j = 0; j < id.Count; j++)
            {
                MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id[j]);
                // Same level test as above, so rows are created in the order of the id list.
                if ((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info.lvMin && (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= info.lvMax)
                {
                    GameObject g = MiracleResourceManager.Instance.Instantiate(m_item, "EventInstanceItem");
                    MiracleEventItemInfo item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEventItemInfo>(g);
                    item.eventItemType = MiracleEventItemInfoType.MiracleEventInfo;
                    item.id = info.id;
                    item.StartTime();
                    // The row object is named after its config id, for example "12".
                    item.name = info.id.ToString();
                    item.lab_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
                    item.transform.parent = grid.transform;

                    item.transform.localScale = Vector3.one;
                    item.transform.localPosition = Vector3.zero;

                    // Overwritten for every row, so the last row created wins.
                    MiracleEventInstanceMain.Instance.enterId = item.id;
                    m_list.Add(item);
                    item.ShowTimes();
                    // item and info are declared per iteration, so each callback sets the icon on
                    // its own row even if loads finish out of order.
                    MiracleResourceManager.Instance.LoadAssetBundle(info.Icon, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (UnityEngine.Object asset) =>
                    {
                        Texture tex = (Texture)asset;

                        if (tex != null)
                        {
                            item.spt_ItemSprite.mainTexture = tex;
                            tex = null;
                        }
                        else
                        {
                            DebugUtil.LogError("cant find eventIcon in Resources/Texture " + info.Icon); //对应的图片资源不存在
                        }
                    });
                }
            }
        }
        grid.Reposition(); //重新排序
        scroll.ResetPosition();//有时候出现列表错乱，在加入一个刷新错乱的接口
    }
}
