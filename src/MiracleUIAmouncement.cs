/*
 * Runs the top scrolling announcement ticker and several side displays on one panel. Push files
 * each text into one of several priority lists chosen by a config-driven key table, and PopText
 * takes the oldest text from the lowest-index non-empty list. MoveText scrolls that text right to
 * left with a position tween whose finish callback, Remove, hides the ticker and pops again, so
 * the chain runs until every list is empty. The same component also feeds a flowing message label,
 * fades a single chat label, and spawns flying item icons under a grid.
 */
using enum2int;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MiracleUIAmouncement : MonoBehaviour
{
    /// <summary>
    /// 客户端用于存储公告
    /// </summary>
    public List<string> list = new List<string>();
    public static MiracleUIAmouncement Instance;


    /// <summary>
    /// Maps each configured key to its position in the key list, and that position is the index of
    /// a list in textQueue.
    /// </summary>
    public Dictionary<int, int> sortMappingDic = new Dictionary<int, int>();

    /// <summary>
    /// Caches each resolved pos value, so each pos scans sortMappingDic only once.
    /// </summary>
    public Dictionary<int, int> useSortMappingDic = new Dictionary<int, int>();

    /// <summary>
    /// 队列
    /// </summary>
    public List<List<string>> textQueue = new List<List<string>>();

    /// <summary>
    /// top的游戏物体
    /// </summary>
    private GameObject GMTips;

    /// <summary>
    /// top的动画
    /// </summary>
    public TweenPosition GMTipsTweenPosition;

    /// <summary>
    /// top的文本
    /// </summary>
    public UILabel GMText;

    /// <summary>
    /// 对方发送的公告
    /// </summary>
    public UILabel lab_ChatLabelRoleInfo;

    /// <summary>
    /// top公告的预制体
    /// </summary>
    private GameObject grid;
    private Transform m_tips;


    /// <summary>
    /// 移动时间
    /// </summary>
    public float moveTime = 3f;

    /// <summary>
    /// 消失位置
    /// </summary>
    private Vector3 finshPos = new Vector3(0f, 53f, 0f);

    public List<Flow> flows = new List<Flow>();

    int curDepth;
    UIPanel curPanel;

    Transform m_parent;
    UIGrid m_grid;

    int curDepthPar1;
    UIPanel curPanel1;
    /// <summary>
    /// Caps the number of held flows, and stays 0 when its config entry is missing.
    /// </summary>
    int maxCount;

    public void Awake()
    {
        Instance = this;
        var tabTrans = transform;

        grid = tabTrans.FindChild("TipsPanel").gameObject;
        m_tips = grid.transform.FindChild("Tips");

        GMTips = tabTrans.FindChild("Panel").gameObject;
        GMText = tabTrans.FindChild("Panel/Label").GetComponent<UILabel>();
        m_parent = tabTrans.FindChild("Parent");
        m_grid = m_parent.GetComponent<UIGrid>();

        GMTipsTweenPosition = Singleton<ToolHelper>.Instance.GetComponentNeed<TweenPosition>(GMText.gameObject);
        GMTipsTweenPosition.enabled = false;
        GMTipsTweenPosition.SetOnFinished(Remove);
        lab_ChatLabelRoleInfo = tabTrans.FindChild("Label").GetComponent<UILabel>();

        curPanel = this.gameObject.GetComponent<UIPanel>();
        curDepth = curPanel.depth;
        GMText.pivot = UIWidget.Pivot.Left;
        GMTips.gameObject.SetActive(false);

        curPanel1 = grid.GetComponent<UIPanel>();
        curDepthPar1 = curPanel1.depth;


        var constInfo = InfoMgr<ConstData>.Instance.GetInfo(212);
        if (constInfo != null)
        {
            maxCount = int.Parse(constInfo.constdata);
        }

        moveTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(250).constdata);
        var str = InfoMgr<ConstData>.Instance.GetInfo(253).constdata;
        // The config string is a '#'-separated list of integer keys. For example, "100#200#300"
        // maps 100 to 0, 200 to 1 and 300 to 2, and a repeated key keeps its later index.
        var arrSortMapping = str.Split('#');

        for (int i = 0; i < arrSortMapping.Length; i++)
        {
            var key = int.Parse(arrSortMapping[i]);
            if (sortMappingDic.ContainsKey(key))
            {
                sortMappingDic[key] = i;
            }
            else
            {
                sortMappingDic.Add(key, i);
            }
        }

        // One list per position in the key list, so a list index matches the mapped priority.
        for (int i = 0; i < arrSortMapping.Length; i++)
        {
            textQueue.Add(new List<string>());
        }

        textQueue.TrimExcess();
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    public void Start()
    {
        transform.localPosition = new Vector3(0, 160, -400);
    }

    public void DestroyTipsChild()
    {
        Singleton<ToolHelper>.Instance.DestroyTransChilds(m_tips);
    }

    public void Push(string text, int pos)
    {
        //默认设为 最后一个 随机播
        int sortNum = textQueue.Count - 1;
        if (useSortMappingDic.ContainsKey(pos))
        {
            sortNum = useSortMappingDic[pos];
        }
        else
        {
            foreach (var item in sortMappingDic)
            {
                // Integer division equals 1 when key ≤ pos < 2 × key for positive values, so with
                // key 100, pos 150 matches and pos 250 does not. The first match in dictionary
                // enumeration order wins and is cached. A pos with no match falls back to the last
                // list.
                if (pos / item.Key == 1)
                {
                    sortNum = item.Value;
                    useSortMappingDic.Add(pos, sortNum);
                    break;
                }
            }
        }

        if (sortNum < textQueue.Count)
        {
            textQueue[sortNum].Add(text);
            // When the ticker is hidden nothing is scrolling, so playback starts now; otherwise
            // Remove pops this text later.
            if (!GMTips.activeSelf)
            {
                PopText();
            }
        }
    }

    public void PopText()
    {
        // Lower indexes are served first, and within a list texts come out in arrival order.
        for (int i = 0; i < textQueue.Count; i++)
        {
            if (textQueue[i].Count > 0)
            {
                var text = textQueue[i][0];
                textQueue[i].RemoveAt(0);
                MoveText(text);
                return;
            }
        }
    }

    public void MoveText(string text)
    {
        //隐藏最上层的公告 不显示
        MiracleUIEnter uiEnter = MiracleUIManager.Instance.GetUIRoot<MiracleUIEnter>(MiracleEnumType.UIType.UIChooseCharactor);
        // While the UIChooseCharactor root exists, the popped text is dropped, the ticker stays
        // hidden and no finish callback follows, so the next Push resumes popping.
        if (uiEnter == null)
        {
            GMText.text = text;
            var posTweener = GMTipsTweenPosition;
            posTweener.ResetToBeginning();
            posTweener.SetOnFinished(Remove);
            posTweener.from = new Vector3(320, 0, 0);
            // The text travels from x = 320 to -320 minus the label width, so it moves fully past
            // the left end.
            posTweener.to = new Vector3(-320 - GMText.width, 0, 0);
            float lenth = 1f;
            // Duration scales with width above 580 pixels and is fixed below it. With moveTime 3,
            // an 800-pixel label takes 8 × 3 = 24 seconds and a 400-pixel one takes 5.8 × 3 = 17.4
            // seconds.
            if (GMText.width > 580)
                lenth = GMText.width / 100f;
            else
            {
                lenth = 5.8f;
            }
            posTweener.duration = (lenth) * moveTime;
            GMTips.gameObject.SetActive(true);
            posTweener.PlayForward();
        }
    }

    /// <summary>
    /// 播放完毕
    /// </summary>
    public void Remove()
    {
        GMTips.gameObject.SetActive(false);
        // Popping here after each finished scroll keeps the chain going until all lists are empty.
        PopText();
    }
    public void ChangeDepth(int dep)
    {
        // The ticker panel is kept one depth above the flow panel.
        curPanel.depth = dep + 1;
        curPanel1.depth = dep;
    }

    public void CreateGMTips(string text, bool isWarn = true, bool isHaveIcon = false)
    {
        // The first flow goes straight to the FlowLabel. Later ones are only appended to flows
        // while fewer than maxCount are held, so with maxCount 0 nothing after the first is kept.
        if (flows.Count == 0)
        {
            FlowLabel flowLabel = Singleton<ToolHelper>.Instance.GetComponentNeed<FlowLabel>(grid);
            flowLabel.Add(text, 0f, isHaveIcon);
            Flow flow = new Flow(text, 0f, isHaveIcon);
            flows.Add(flow);
        }
        else
        {
            if (flows.Count < maxCount)
            {
                Flow flow = new Flow(text, 0f, isHaveIcon);
                flows.Add(flow);
            }
        }
    }

    public void ClearAllLogs()
    {
        if (flows != null)
        {
            // Clears the stored flows and the entries already shown in the FlowLabel together.
            flows.Clear();
            FlowLabel flowLabel = Singleton<ToolHelper>.Instance.GetComponentNeed<FlowLabel>(grid);
            flowLabel.DeleteAllEntry();
        }
    }

    public IEnumerator LabGMTips(float time, string text, bool isHaveIcon)
    {
        FlowLabel label = Singleton<ToolHelper>.Instance.GetComponentNeed<FlowLabel>(grid);
        label.Add(text, 0f, isHaveIcon);
        yield return (time);
    }

    public void CreateMyTips(string text)
    {
        lab_ChatLabelRoleInfo.gameObject.SetActive(true);
        lab_ChatLabelRoleInfo.text = text;
        // The label fades from 1 to 0 over 6 seconds and is deactivated at 10 seconds. Cancelling
        // first makes a repeated call restart the 10-second timer.
        TweenAlpha alpha = TweenAlpha.Begin(lab_ChatLabelRoleInfo.gameObject, 6, 0);
        alpha.from = 1;
        alpha.to = 0;
        CancelInvoke("HideLabel");
        Invoke("HideLabel", 10f);
    }

    public void HideLabel()
    {
        lab_ChatLabelRoleInfo.gameObject.SetActive(false);
    }

    public void ClearData()
    {
        // Lists are emptied but kept, so the indexes from sortMappingDic stay valid.
        foreach (var item in textQueue)
        {
            item.Clear();
        }
        GMTips.gameObject.SetActive(false);
        if (GMTipsTweenPosition != null)
        {
            GMTipsTweenPosition.ResetToBeginning();
            // Stopping the tween here means Remove does not run, so nothing is popped until the
            // next Push.
            GMTipsTweenPosition.enabled = false;
        }
    }

    internal void CloseSysTips()
    {
        GMTips.gameObject.SetActive(false);
    }

    internal void OpenSysTips()
    {
        // The ticker is reshown only while its tween is enabled, so a cleared scroll stays hidden.
        if (GMTipsTweenPosition != null && GMTipsTweenPosition.enabled == true)
        {
            GMTips.gameObject.SetActive(true);
        }
    }

    GameObject m_itemasset = null;
    internal void OpenSysItem(List<FlyItem> items)
    {
        if (items.Count > 0)
        {
            // The item asset is loaded once and cached, and the callback builds the captured items
            // after loading.
            if (null == m_itemasset)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle("UIItemGetInBag",
                    MiracleEnumType.TargetType.Item,
                    typeof(GameObject),
                    (asset) =>
                    {
                        m_itemasset = (GameObject)asset;

                        for (int i = 0; i < items.Count; i++)
                        {
                            // Creation stops once the parent holds more than 6 children, so at
                            // most 7 are present after the loop. Existing children count toward
                            // this cap.
                            if (m_parent.childCount > 6)
                                break;
                            CreateFlyItem(items[i]);
                        }
                        m_grid.Reposition();
                    }
                );
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (m_parent.childCount > 6)
                        break;
                    CreateFlyItem(items[i]);
                }
                m_grid.Reposition();
            }
        }
    }

    public void CreateFlyItem(FlyItem flyitem)
    {
        var go = (GameObject)Instantiate(m_itemasset);
        go.transform.parent = m_parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        var flyItem = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFlyItem>(go);
        flyItem.SetFlyItemInfo(flyitem);
        var itemTween = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIItemFly>(go);
        // The item starts at the grid parent's origin with zero scale and is handed to
        // MiracleUIItemFly with its pos value.
        itemTween.Begin(flyitem.pos);
    }
}

/// <summary>
/// Holds one flowing message: its text, a stay value and whether it shows an icon.
/// </summary>
[System.Serializable]
public class Flow
{

    public string text;

    public float stay;

    public bool havIcon;

    public Flow(string text, float stay, bool havIcon)
    {
        this.havIcon = havIcon;
        this.stay = stay;
        this.text = text;
    }
}

/// <summary>
/// Holds the data for one flying item icon, which CreateFlyItem passes to MiracleUIFlyItem, and its
/// pos to the fly animation.
/// </summary>
public class FlyItem
{
    internal int count;
    internal string icon;
    internal int color;
    internal int pos;
    internal int atlasType;
    internal int infoId;

    public FlyItem(int count, string icon, int color, int pos, int atlasType, int infoId)
    {
        this.color = color;
        this.count = count;
        this.icon = icon;
        this.pos = pos;
        this.atlasType = atlasType;
        this.infoId = infoId;
    }
}
