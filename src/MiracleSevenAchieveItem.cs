/*
 * Shows one seven-day goal row (title, progress, up to three reward slots and a claim button) and
 * sends the claim request. The panel calls SetBindScrollView first and then SetGiftDetail, which
 * runs Init once to cache children and bind clicks before filling text, slots and button state.
 * cday, ctype and cansendmsg, saved there, decide what a click on the button sends. Clicking a
 * slot opens the shared item info panel, and clicking the background closes it.
 */
using Proto;
using UnityEngine;

public class MiracleSevenAchieveItem : MonoBehaviour
{
    UILabel m_title;
    UILabel m_achieve;
    UILabel m_btnLab;
    GameObject m_btn;
    GameObject m_ach;
    UIGrid m_grid;
    UISprite m_btnSpr;
    UISprite[] m_sprite = new UISprite[3] { null, null, null };
    UILabel[] m_label = new UILabel[3] { null, null, null };
    UISprite[] m_color = new UISprite[3] { null, null, null };
    GameObject[] m_items = new GameObject[3] { null, null, null };
    /// <summary>
    /// Item ids of the three slots, -1 for a hidden slot; ShowRewardItem reads them by slot index.
    /// </summary>
    int[] items = new int[3];
    /// <summary>
    /// Day index and 1-based type sent with the claim request.
    /// </summary>
    uint cday;
    uint ctype;
    bool init = false;
    UIScrollView sevenAchieveScrollView = null;
    GameObject bg;
    public void Init()
    {
        if (init)
            return;
        init = true;

        var trans = transform;
        m_title = trans.FindChild("Label_Name").GetComponent<UILabel>();
        m_achieve = trans.FindChild("Label_Ach").GetComponent<UILabel>();
        m_btnLab = trans.FindChild("Btn/Label").GetComponent<UILabel>();
        m_btn = trans.FindChild("Btn").gameObject;
        m_ach = trans.FindChild("achieve").gameObject;
        m_grid = trans.FindChild("Grid").GetComponent<UIGrid>();
        m_btnSpr = m_btn.GetComponent<UISprite>();
        bg = trans.FindChild("BG").gameObject;

        UIEventListener.Get(m_btn).onClick = GetReward;

        UIEventListener.Get(bg).onClick = HideItemBox;

        for (int i = 0; i < m_sprite.Length; ++i)
        {
            m_sprite[i] = m_grid.transform.FindChild("Reward0" + (i + 1) + "/Icon").GetComponent<UISprite>();
            m_label[i] = m_grid.transform.FindChild("Reward0" + (i + 1) + "/Label").GetComponent<UILabel>();
            m_color[i] = m_grid.transform.FindChild("Reward0" + (i + 1) + "/Color").GetComponent<UISprite>();
        }
        for (int i = 0; i < m_items.Length; ++i)
        {
            m_items[i] = m_grid.transform.FindChild("Reward0" + (i + 1)).gameObject;
            UIEventListener.Get(m_items[i]).onClick = ShowRewardItem;
            // Uses whichever scroll view was bound before this first Init, so dragging on a slot
            // scrolls the list; a later SetBindScrollView does not reach slots already bound.
            Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(m_items[i]).scrollView = sevenAchieveScrollView;
        }
    }

    public void ShowRewardItem(GameObject go)
    {
        var revardIndex = System.Array.IndexOf(m_items, go);
        // The slot's stored id is looked up, and the popup opens only when the item table returns
        // an entry.
        int itemId = items[revardIndex];
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        if (itemInfo != null)
        {
            ShowItemDetails(itemInfo);
        }
    }

    public void ShowItemDetails(ItemInfo itemInfo)
    {
        //显示物品属性界面
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(
            MiracleEnumType.UIType.UIItemInfo,
            Vector3.zero,
            delegate(MiracleUIItemBoxInfo m_BoxInfo)
            {
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
                // Makes sure the popup's close control is visible.
                if (!m_BoxInfo.m_Close.activeSelf)
                {
                    m_BoxInfo.m_Close.SetActive(true);
                }
            });
    }

    public void HideItemBox(GameObject go)
    {
        HideItemDetailBox();
    }

    public void HideItemDetailBox()
    {
        var UIItemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != UIItemInfo)
        {
            UIItemInfo.Close(null);
        }
    }

    /// <summary>
    /// Set to true by SetGiftState only when the day is reached and the goal is achieved but
    /// unclaimed.
    /// </summary>
    bool cansendmsg = false;
    /// <summary>
    /// Clicks are ignored unless cansendmsg is set; day index 0, row 3 sends day 0 and type 4.
    /// </summary>
    public void GetReward(GameObject go)
    {
        if (!cansendmsg)
            return;

        CmdSevenAchieveGetReq req = new CmdSevenAchieveGetReq();
        req.day = cday;
        req.type = ctype;
        var msg = Message<SevenAchieveGiftMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(msg, true);

        HideItemDetailBox();
    }

    public void SetBindScrollView(UIScrollView scroll)
    {
        sevenAchieveScrollView = scroll;
    }

    /// <summary>
    /// Init must come first because the setters below use the cached children. type is the 0-based
    /// row index and is stored as type + 1 to match GetRewards.
    /// </summary>
    public void SetGiftDetail(string rewards, string title, SevenAchieve sevenAchieve, int day, int type,bool cangot)
    {
        Init();
        SetGiftInfo(rewards);
        SetGiftName(title);
        SetGiftState(sevenAchieve, cangot);
        SetPrefabName(sevenAchieve.hasGot, sevenAchieve.hasAchieved, type);
        cday = (uint)day;
        ctype = (uint)(type + 1);
    }

    /// <summary>
    /// Encodes state and row in the object name: achieved but unclaimed gives "1" + type, not
    /// achieved "2" + type, claimed "3" + type. So row 4, achieved but unclaimed, is named "14".
    /// </summary>
    public void SetPrefabName(bool hasGot, bool hasAch, int type)
    {
        if (hasAch) //已达成目标
        {
            if (hasGot) //已领取
            {
                transform.name = "3" + type;
            }
            else //未领取
            {
                transform.name = "1" + type;
            }
        }
        else //未达成目标
        {
            transform.name = "2" + type;
        }
    }

    /// <summary>
    /// Progress reads cur/total, green once achieved. The button shows until the goal is claimed,
    /// after which the achieve mark replaces it. On a reached day, an unclaimed achieved goal gets
    /// a normal button with the flowing effect and text 82, and an unachieved one gets a gray
    /// button. On a day not yet reached, the button is gray with text 5175 and cannot send.
    /// </summary>
    public void SetGiftState(SevenAchieve sevenAchieve, bool cangot)
    {
        m_achieve.text = sevenAchieve.curProcess + "/" + sevenAchieve.totalProcess;
        if (sevenAchieve.hasAchieved)
            m_achieve.color = Color.green;
        else
            m_achieve.color = Color.white;

        m_btn.SetActive(!sevenAchieve.hasGot);
        m_ach.SetActive(sevenAchieve.hasGot);
        if (cangot)
        {
            if (!sevenAchieve.hasGot)
            {
                if (sevenAchieve.hasAchieved)
                {
                    m_btnSpr.atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_btnSpr.atlas);
                    m_btnLab.text = MiracleLanguageManager.Instance.GetSurfaceText(82);
                    ToolHelper.Instance.ShowBtnEffect(m_btn.transform, m_btnSpr.depth + 1, 188, 59, "Liuguang", "liuguang_");
                    cansendmsg = true;
                }
                else
                {
                    m_btnSpr.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_btnSpr.atlas);
                    m_btnLab.text = MiracleLanguageManager.Instance.GetSurfaceText(82);
                    ToolHelper.Instance.HideBtnEffect(m_btn.transform);
                    cansendmsg = false;
                }
            }
        }
        else
        {
            m_btnSpr.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_btnSpr.atlas);
            ToolHelper.Instance.HideBtnEffect(m_btn.transform);
            m_btnLab.text = MiracleLanguageManager.Instance.GetSurfaceText(5175);
            cansendmsg = false;
        }
    }

    public void SetGiftName(string title)
    {
        m_title.text = title;
    }

    /// <summary>
    /// Parses id#count entries joined by '|'. For "101#5|202#1", slots 0 and 1 show items 101 and
    /// 202 with labels "5" and "1", and slot 2 is hidden with id -1. Entries past the third are
    /// ignored, and an entry without exactly one '#' hides its slot. An empty string gives one
    /// empty entry, so every slot is hidden.
    /// </summary>
    public void SetGiftInfo(string rewards)
    {
        // This local shadows the items field, hence this.items below.
        var items = rewards.Split('|');        
        for (int i = 0; i < items.Length; ++i)
        {
            if (i < m_sprite.Length)
            {
                var item = items[i].Split('#');
                if (item.Length == 2)
                {
                    var itemid = int.Parse(item[0]);
                    var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);

                    this.items[i] = itemid;
                    Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, m_sprite[i]);
                    var petLock = m_sprite[i].transform.FindChild("UI_PetLock");
                    if (petLock != null)
                    {
                        // The pet lock overlay shows only for items whose atlasType is 1.
                        if (itemInfo.atlasType == 1)
                        {
                            petLock.gameObject.SetActive(true);
                        }
                        else
                        {
                            petLock.gameObject.SetActive(false);
                        }
                    }

                    m_sprite[i].spriteName = itemInfo.icon;
                    m_label[i].text = item[1];

                    //按照品质染色
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_color[i], null);
                }
                else
                {
                    this.items[i] = -1;
                }

                m_items[i].gameObject.SetActive(item.Length == 2);
            }
        }

        // Hides the slots the string did not reach.
        for (int i = items.Length; i < m_sprite.Length; ++i)
        {
            m_items[i].gameObject.SetActive(false);
            this.items[i] = -1;
        }

        // Slot visibility may have changed, so the grid is told to lay out again.
        if (null != m_grid)
            m_grid.repositionNow = true;
    }
}
