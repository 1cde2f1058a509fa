/*
 * Shows one level gift row and sends its claim. SetData and RefreshState each call Init first,
 * which looks up the child widgets once and binds the click. SetData then fills the reward slots
 * and calls RefreshState. RefreshState and OnClickGet read isGet and canReceive, but this class
 * never sets them, so the caller sets them before refreshing.
 */
using UnityEngine;

/// <summary>
/// One row of the level gift page (MiracleLevelGiftMain): the level, its reward items ("itemId#count"
/// entries joined by '|' in LevelGiftInfo.reward) and the claim button. A claimed row shows the
/// got mark; the claimable row takes clicks once the hero has the level, and the click asks for
/// the gift (CmdLevelGiftGetReq with the level).
/// </summary>
public class MiracleLevelGiftInfo : MonoBehaviour
{
    public bool isGet = false;
    public bool canReceive = false;
    public int level = 0;

    private UILabel m_levelLab;
    private GameObject m_getBtn;
    private GameObject m_gotObj;
    private UISprite m_getBtnSpr;
    private MiracleItemInfoComponent[] m_rewards;
    private bool init = false;

    public void Init()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_levelLab = t.FindChild("Label_Level").GetComponent<UILabel>();
        m_getBtn = t.FindChild("Btn_Get").gameObject;
        m_getBtnSpr = m_getBtn.GetComponent<UISprite>();
        m_gotObj = t.FindChild("Got").gameObject;
        // The row has exactly four reward slots, the children Rewards/Item0 to Rewards/Item3.
        m_rewards = new MiracleItemInfoComponent[4];
        for (int i = 0; i < m_rewards.Length; i++)
        {
            m_rewards[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(t.FindChild("Rewards/Item" + i).gameObject);
        }
        UIEventListener.Get(m_getBtn).onClick = OnClickGet;
    }

    public void SetData(int level, UIScrollView scroll)
    {
        Init();
        this.level = level;
        m_levelLab.text = level.ToString();
        LevelGiftInfo info = InfoMgr<LevelGiftInfo>.Instance.GetInfo(level);
        // For the reward "1001#2|1002#5", slots 0 and 1 show item 1001 with count 2 and item 1002
        // with count 5, and slots 2 and 3 are hidden. Entries beyond the fourth are not shown, and
        // a missing row or an empty reward hides all four slots.
        string[] rewards = (null == info || string.IsNullOrEmpty(info.reward)) ? new string[0] : info.reward.Split('|');
        for (int i = 0; i < m_rewards.Length; i++)
        {
            if (i < rewards.Length)
            {
                string[] pair = rewards[i].Split('#');
                m_rewards[i].gameObject.SetActive(true);
                m_rewards[i].SetDataItem(int.Parse(pair[0]), int.Parse(pair[1]), true);
                m_rewards[i].AddDragScrollView(scroll);
            }
            else
            {
                m_rewards[i].gameObject.SetActive(false);
            }
        }
        // The row passes drags to the scroll view, as each shown reward box does, so the list
        // scrolls when dragged over it.
        UIDragScrollView drag = Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(gameObject);
        drag.scrollView = scroll;
        RefreshState();
    }

    public void RefreshState()
    {
        Init();
        m_gotObj.SetActive(isGet);
        m_getBtn.SetActive(!isGet);
        bool reach = Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= level;
        if (null != m_getBtnSpr && null != m_getBtnSpr.atlas)
        {
            // The button is gray unless the gift can be received and the hero has reached the
            // level. Without an atlas, no swap is made.
            m_getBtnSpr.atlas = (canReceive && reach) ? Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_getBtnSpr.atlas) : Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_getBtnSpr.atlas);
        }
    }

    void OnClickGet(GameObject go)
    {
        // This is the same test as the button colour, so clicking a gray button sends nothing.
        if (isGet || !canReceive || Singleton<MiracleHero>.Instance.OnLineHeroRole.level < level)
            return;
        Proto.CmdLevelGiftGetReq req = new Proto.CmdLevelGiftGetReq();
        req.infoId = level;
        byte[] data = Message<LevelGiftMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }
}
