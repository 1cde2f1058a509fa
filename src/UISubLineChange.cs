using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Line chooser (UISubLineChange): one SubLineItem per line of the map, the hero's line marked.
/// The item template lies beside the grid: the grid holds the lines alone, in their order (SubLineItem reads its line
/// from its place).
/// A click marks a line; the OK button asks the server for that line (CmdMapChangeLineReq) and the
/// panel closes.
/// </summary>
public class UISubLineChange : MonoBehaviour
{
    private UIGrid m_grid;
    private GameObject m_itemTemplate;
    private GameObject m_okBtn;
    private GameObject m_closeBtn;
    private List<SubLineItem> m_items = new List<SubLineItem>();
    private int m_selectLine = 0;
    private bool init = false;

    public void Init()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_grid = t.FindChild("Grid").GetComponent<UIGrid>();
        m_itemTemplate = t.FindChild("SubLineItem").gameObject;
        m_itemTemplate.SetActive(false);
        m_okBtn = t.FindChild("Btn_OK").gameObject;
        m_closeBtn = t.FindChild("Btn_Close").gameObject;
        UIEventListener.Get(m_okBtn).onClick = OnClickOK;
        UIEventListener.Get(m_closeBtn).onClick = OnClickClose;
    }

    public void Awake()
    {
        Init();
    }

    public void OnEnable()
    {
        SubLineItem.OnSublineItemClick += OnSelectLine;
    }

    public void OnDisable()
    {
        SubLineItem.OnSublineItemClick -= OnSelectLine;
    }

    public void OnPanelOpen()
    {
        Init();
        MiracleHeroRole role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
        m_selectLine = role.line;
        for (int i = 0; i < role.maxLine; i++)
        {
            if (m_items.Count <= i)
            {
                GameObject go = NGUITools.AddChild(m_grid.gameObject, m_itemTemplate);
                go.name = "Line" + (i + 1);
                m_items.Add(Singleton<ToolHelper>.Instance.GetComponentNeed<SubLineItem>(go));
            }
            m_items[i].selectLine = i + 1;
            m_items[i].SetInfo((i + 1).ToString(), Singleton<MiracleHero>.Instance.serverName);
            m_items[i].gameObject.SetActive(true);
            m_items[i].Mark_Bright.SetActive(i + 1 == role.line);
        }
        for (int i = role.maxLine; i < m_items.Count; i++)
        {
            m_items[i].gameObject.SetActive(false);
        }
        m_grid.Reposition();
    }

    void OnSelectLine(int line)
    {
        m_selectLine = line;
    }

    void OnClickOK(GameObject go)
    {
        if (m_selectLine > 0 && m_selectLine != Singleton<MiracleHero>.Instance.OnLineHeroRole.line)
        {
            Proto.CmdMapChangeLineReq req = new Proto.CmdMapChangeLineReq();
            req.line = m_selectLine;
            byte[] data = Message<MapChangeLineMesssage>.Instance.GetData(req);
            Net.NetClient.Instance.SendData(data, true);
        }
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISubLineChange);
    }

    void OnClickClose(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISubLineChange);
    }
}
