using UnityEngine;
using Proto;
using Net;

/// <summary>
/// 符文背包和装备上的 信息界面
/// </summary>
public class MiracleUIRuneItemInfo : MonoBehaviour
{
    public UISprite m_icon;//符文图标
    public UISprite m_RuneLock;
    public UISprite m_lockkMask;//锁定标
    public UISprite m_quality;//符文品质
    public UILabel m_coolTime;//冷却时间
    public UILabel m_itemName;//符文名字
    //镶嵌按钮
    public GameObject m_btnEquip;
    //替换按钮
    public GameObject m_btnReplace;
    public UILabel m_useLevel;//使用等级
    public UITexture textureQuality;// 品质底图
    public UILabel m_ItemInfoDesc;// 符文描述
    public UIGrid grid;
    private bool isInit;
    private Transform myTrans;

    public void Awake()
    {
        Init();
    }

    MiracleItemInfo itemInfo;
    public void Init()
    {
        // Guard so the lookups and click bindings are done only once per instance.
        if (isInit)
        {
            return;
        }
        isInit = true;

        myTrans = this.transform;
        //前三个属于ItemInfoBase 的复制
        m_icon = myTrans.FindChild("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        m_RuneLock = myTrans.FindChild("UI_IconFrame/UI_Icon/UI_RuneLock").GetComponent<UISprite>();
        m_lockkMask = myTrans.FindChild("UI_IconFrame/UI_Icon/UI_LockMark").GetComponent<UISprite>();
        m_quality = myTrans.FindChild("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        m_coolTime = myTrans.FindChild("Lab_CoolTime").GetComponent<UILabel>();
        m_itemName = myTrans.FindChild("Label_ItemName").GetComponent<UILabel>();
        grid = myTrans.FindChild("UI_Btn").GetComponent<UIGrid>();
        m_btnEquip = myTrans.FindChild("UI_Btn/01UI_Equipl_Btn").gameObject;
        m_btnReplace = myTrans.FindChild("UI_Btn/02UI_Replace_Btn").gameObject;

        m_useLevel = myTrans.FindChild("Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
        textureQuality = myTrans.FindChild("UI_ItemInfoBG/TitleBG").GetComponent<UITexture>();

        m_ItemInfoDesc = myTrans.FindChild("scroll/Label_ItemInfo").GetComponent<UILabel>();

        UIEventListener.Get(m_btnEquip).onClick = OnRuneMosoic;
        UIEventListener.Get(m_btnReplace).onClick = OnRuneReplace;
    }

    /// <summary>
    /// 镶嵌符文请求按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnRuneMosoic(GameObject go)
    {
        DebugUtil.Log("<color=red>镶嵌符文请求</color>");
        //若没有选择格子
        if (-1 == MiracleUIRuneControler.Instance.curSelectGrid)
        {
            DebugUtil.Log("还未选中符文格子...");
            return;
        }
        else
        {
            //如果有相通类型的格子则发不请求
            if (HasSameRuneTypeCheck())
            {
                return;
            }
        }
        // Unbound runes go through the confirmation first, while bound ones are sent at once.
        if (!itemInfo.isBind)
        {
            PropBox();
        }
        else
        {
            this.OnCmdRuneEquipReq(MiracleUIRuneControler.Instance.curSelectGrid);
        }
    }
    public void PropBox()
    {
        // The confirm box appears only while this key is absent from twiceTipsHashSet, and the
        // same key is passed to ShowBox. The slot is read when the player confirms, not when the
        // button was pressed.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIRuneItemInfo"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, box =>
            {
                var text = Singleton<MiracleLanguageManager>.Instance.GetText(6941);
                box.ShowBox(text, () =>
                {
                    this.OnCmdRuneEquipReq(MiracleUIRuneControler.Instance.curSelectGrid);
                }, null, true, "MiracleUIRuneItemInfo");
            });
        }
        else
        {
            this.OnCmdRuneEquipReq(MiracleUIRuneControler.Instance.curSelectGrid);
        }
    }
    /// <summary>
    /// 替换符文请求按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnRuneReplace(GameObject go)
    {
        DebugUtil.Log("<color=red>替换符文请求</color>");
        if (-1 == MiracleUIRuneControler.Instance.curSelectGrid)
        {
            DebugUtil.Log("还未选中符文格子...");
            return;
        }
        int runeId = MiracleUIRuneControler.Instance.runeItems[MiracleUIRuneControler.Instance.curSelectGrid].runeId;
        RuneInfo runeInfo = InfoMgr<RuneInfo>.Instance.GetInfo(runeId);
        RuneInfo itemInfo1 = InfoMgr<RuneInfo>.Instance.GetInfo(itemInfo.infoId);
        if (null != runeInfo && null != itemInfo1)
        {
            //同种符文则直接替换
            if (runeInfo.type == itemInfo1.type)
            {
                if (!itemInfo.isBind)
                {
                    PropBox();
                }
                else
                {
                    this.OnCmdRuneEquipReq(MiracleUIRuneControler.Instance.curSelectGrid);
                }
                DebugUtil.Log("同种符文直接替换");
            }
            else    //不同符文
            {
                // Only a swap to a different type runs the duplicate scan. The scan covers every
                // slot, the selected one included, so a same-type swap would find the rune it
                // replaces and be blocked.
                if (!HasSameRuneTypeCheck())
                {
                    if (!itemInfo.isBind)
                    {
                        PropBox();
                    }
                    else
                    {
                        this.OnCmdRuneEquipReq(MiracleUIRuneControler.Instance.curSelectGrid);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 只有当其他格子有相同符文类型的符文时不能被镶嵌
    /// </summary>
    /// <returns></returns>
    public bool HasSameRuneTypeCheck()
    {
        // True means a blocking match was found. The loop stops at the first slot whose rune type
        // equals this item's and shows text 6273. Slots whose runeId has no RuneInfo are skipped.
        bool isCanMosaic = false;
        int count = MiracleUIRuneControler.Instance.runeItems.Count;
        for (int i = 0; i < count; i++)
        {
            int itemid = MiracleUIRuneControler.Instance.runeItems[i].runeId;
            RuneInfo runeInfo = InfoMgr<RuneInfo>.Instance.GetInfo(itemid);
            RuneInfo itemInfo1 = InfoMgr<RuneInfo>.Instance.GetInfo(itemInfo.infoId);
            if (null != runeInfo && null != itemInfo1)
            {
                if (runeInfo.type == itemInfo1.type)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6273), true);
                    isCanMosaic = true;
                    break;
                }
            }
        }
        return isCanMosaic;
    }
    public void OnCmdRuneEquipReq(int cellPos)
    {
        CmdRuneEquipReq msg = new CmdRuneEquipReq();
        msg.bagPos = itemInfo.pos;
        // cellPos must not be -1, because the uint cast would turn it into 4294967295. Message id
        // 8806 is passed along with the payload.
        msg.cellPos = (uint)cellPos;
        byte[] bytes = BaseMessage.Instance.GetData<CmdRuneEquipReq>(msg, 8806);
        NetClient.instance.SendData(bytes, true);
        DebugUtil.Log("pos：" + itemInfo.pos + " cellPos:" + cellPos);
    }

    /// <summary>
    /// 设置符文信息
    /// </summary>
    /// <param name="info"></param>
    public void SetData(MiracleItemInfo info)
    {
        // Init also runs here because Awake has not run yet if the panel was inactive, and the
        // panel is only activated below.
        this.Init();
        this.itemInfo = info;
        DebugUtil.Log("itemId:" + itemInfo.itemId + "  bagPos:" + itemInfo.pos);
        //显示信息界面
        if (!gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.infoId);
        if (null != iteminfo)
        {
            m_icon.spriteName = iteminfo.icon;

            //符文标识
            Singleton<ToolHelper>.Instance.SetRuneStep(iteminfo, this.m_RuneLock);
            m_lockkMask.gameObject.SetActive(info.isBind);

            Singleton<ToolHelper>.Instance.SetItemStaticQulity(iteminfo.color, m_quality);

            m_coolTime.text = Singleton<MiracleTime>.Instance.ConverMarketCdTime(iteminfo.canSell, info.isBind, info.marketCDEnd, iteminfo.itemId);
            m_itemName.text = Singleton<MiracleLanguageManager>.Instance.GetText(iteminfo.nameID);
            m_useLevel.text = iteminfo.useLevel.ToString();

            SetGemDescribe(iteminfo, null);//设置描述

            //如果没选中符文格子
            if (-1 == MiracleUIRuneControler.Instance.curSelectGrid)
            {
                DebugUtil.Log("还未选中符文格子...");
                m_btnEquip.SetActive(false);
                m_btnReplace.SetActive(false);
                grid.Reposition();
                Singleton<ToolHelper>.Instance.LoadTexture(textureQuality, iteminfo.color);
                return;
            }
            //如果角色存在符文信息
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.Count > 0)
            {
                // A runeInfoId of 0 marks an empty slot, which offers Equip. An occupied slot
                // offers Replace, and an empty runeCellInfo list also offers Equip.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[MiracleUIRuneControler.Instance.curSelectGrid].runeInfoId != 0)
                {
                    m_btnEquip.SetActive(false);
                    m_btnReplace.SetActive(true);
                }
                else
                {
                    m_btnEquip.SetActive(true);
                    m_btnReplace.SetActive(false);
                }
            }
            else
            {
                m_btnEquip.SetActive(true);
                m_btnReplace.SetActive(false);
            }
            // Repositioned after the toggling so the grid lays out only the visible button.
            grid.Reposition();
            Singleton<ToolHelper>.Instance.LoadTexture(textureQuality, iteminfo.color);
        }
    }

    public void SetGemDescribe(ItemInfo info, int[] val)
    {
        Singleton<ToolHelper>.Instance.SetGemDescribe(this.m_ItemInfoDesc, info, val);
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
