/*
 * Drives the gem-inlay tab of an equipment panel: four socket slots for the body position that is
 * currently chosen, plus a paged bag of gems that can go into that position. SetMosaicDataInfo
 * picks the position and fills both lists. Clicking a filled socket sends an unequip request.
 * While the component is enabled, the server's equip and unequip replies come back through
 * GemEquipRes and GemUnEquipRes, which write the new gem list into the hero's body data and redraw
 * the sockets. A bag-change event redraws the bag for the stored position.
 */
using UnityEngine;
using Proto;
using System.IO;
using ProtoBuf;
using Net;
using System.Collections.Generic;
public class MiracleUIMosaic : MonoBehaviour
{
    private UIGrid m_gemGrid;
    private UIGrid m_packGrid;
    private GameObject m_packitem;
    private GameObject m_compBtn;
    private GameObject m_buyBtn;
    private bool init = false;
    GameObject m_GemBg;
    GameObject m_LabDesc;
    GameObject m_infoBtn;
    GameObject m_closeInfoBtn;
    /// <summary>
    /// Socket that last sent an unequip request; HideSelectEffect unselects it, but it is never
    /// cleared.
    /// </summary>
    MiracleUIGemItem tempGemItem;
    UIScrollView m_gemscroll;
    UIScrollView m_itemscroll;
    MiracleUIEnhanceInfo m_enhance;
    MiracleUIItemInfo m_last;
    GameObject m_genBgDesc;
    GameObject m_gemInfo;
	UIPanel m_gempanel;
    GameObject m_LabeNotice;
    GameObject m_LabelTips;

    /// <summary>
    /// Bag slots per page; FreshPackData uses it to count pages and to offset each page into the
    /// sorted item list.
    /// </summary>
    int pageCount = 5;
    /// <summary>
    /// Body position now shown; stays -1 until SetMosaicDataInfo runs, and is reused by unequip
    /// requests, bag refreshes and FreshGemData.
    /// </summary>
    int bodyPosition = -1;

	/// <summary>
	/// Bag item whose selection flag is on; HideSelectEffect turns the flag off and clears this,
	/// and OnDestroy drops the reference.
	/// </summary>
	public MiracleUIItemInfo Last
	{
		get{ return m_last; }
		set{ m_last = value; }
	}
    public void Init()
    {
        // Awake calls Init, and other code may call it too; the flag makes later calls return
        // before any lookups or listener wiring happen again.
        if (init)
            return;
        init = true;
        Transform tSelf = this.transform;
        m_gemGrid = tSelf.FindChild("MosaicList/Grid").GetComponent<UIGrid>();
        m_packGrid = tSelf.FindChild("GemBag/Grid").GetComponent<UIGrid>();

        m_gemscroll = tSelf.FindChild("MosaicList").GetComponent<UIScrollView>();
        m_itemscroll = tSelf.FindChild("GemBag").GetComponent<UIScrollView>();

        m_compBtn = tSelf.FindChild("UI_GemBG/UI_Btn01").gameObject;
        m_buyBtn = tSelf.FindChild("UI_GemBG/UI_Btn02").gameObject;

        m_GemBg = tSelf.FindChild("UI_GemBG").gameObject;

        m_LabDesc = tSelf.FindChild("UI_GemBG/Lab").gameObject;
        m_enhance = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEnhanceInfo>(tSelf.parent.gameObject);
        m_genBgDesc = tSelf.FindChild("Lab02").gameObject;
        m_infoBtn = tSelf.FindChild("InfoBtn").gameObject;
        m_closeInfoBtn = tSelf.FindChild("InfoBtn/CommonBG/BG01/CloseBtn").gameObject;
        m_gemInfo = tSelf.FindChild("InfoBtn/CommonBG").gameObject;
        m_LabeNotice = tSelf.FindChild("Label_Notice").gameObject;
        m_LabelTips = tSelf.FindChild("Label_Tips").gameObject;
		// The rule-info panel is forced to a fixed render queue starting at 3200 and moved to z
		// -160, so its draw order no longer depends on where NGUI would put it.
		m_gempanel = m_gemInfo.GetComponent<UIPanel>();
		if(null != m_gempanel)
		{
			if(m_gempanel.renderQueue != UIPanel.RenderQueue.StartAt)
			{
				m_gempanel.renderQueue = UIPanel.RenderQueue.StartAt;
			}
            Vector3 temporary = m_gempanel.transform.localPosition;
            m_gempanel.transform.localPosition = new Vector3(temporary.x, temporary.y, -160f);
			m_gempanel.startingRenderQueue = 3200;
		}

        // Builds the four socket slots GemItem01 to GemItem04 in order, so m_gems[i] lines up with
        // index i of a body position's gem list; each slot's click goes to UnEquipGem.
        m_gems.Clear();
        for (int i = 0; i < 4; i++)
        {
            Transform child = tSelf.FindChild("MosaicList/Grid/GemItem0" + (i + 1).ToString());
            MiracleUIGemItem tempItem = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIGemItem>(child);
            UIEventListener.Get(child.gameObject).onClick = UnEquipGem;
            m_gems.Add(tempItem);
            tempItem.LockMarkTipId = i;
        }

        UIEventListener.Get(m_compBtn).onClick = CompEvent;
        UIEventListener.Get(m_buyBtn).onClick = BuyEvent;
        UIEventListener.Get(m_infoBtn).onClick = ShowInfo;
        UIEventListener.Get(m_closeInfoBtn).onClick = HideInfo;
    }

    public void Awake()
    {
        Init();
    }

    public void OnEnable()
    {
        // Listeners are added here and removed in OnDisable with the same delegates, so server
        // replies and bag updates reach only an enabled panel.
        EventDispatcher.Instance.AddEventListener((int)GAMEAPI.ON_GEMEQUIPTMENT, GemEquipRes);
        EventDispatcher.Instance.AddEventListener((int)GAMEAPI.ON_GEMUNEQUIPTMENT, GemUnEquipRes);
        MiracleEventCenter.Instance.Register<MiracleGemItemUpdate>(GemItemUpdate);
    }

    public void OnDisable()
    {
        EventDispatcher.Instance.RemoveEventListener((int)GAMEAPI.ON_GEMEQUIPTMENT, GemEquipRes);
        EventDispatcher.Instance.RemoveEventListener((int)GAMEAPI.ON_GEMUNEQUIPTMENT, GemUnEquipRes);
        MiracleEventCenter.Instance.Unregister<MiracleGemItemUpdate>(GemItemUpdate);
    }

    public void OnDestroy()
    {
        Last = null;
    }
    /// <summary>
    /// 显示宝石规则说明
    /// </summary>
    /// <param name="go"></param>
    public void ShowInfo(GameObject go)
    {
        // The open event is published only when the panel goes from hidden to shown, so repeated
        // clicks don't publish it again.
        if(!m_gemInfo.activeSelf)
        {
            m_gemInfo.SetActive(true);
            MiracleEventCenter.Instance.Publish<MiracleOpenGemRuleInfo>(null, new MiracleOpenGemRuleInfo());
        }
    }
    /// <summary>
    /// 隐藏宝石规则说明
    /// </summary>
    /// <param name="go"></param>
    public void HideInfo(GameObject go)
    {
        if(m_gemInfo.activeSelf)
        {
            m_gemInfo.SetActive(false);
        }
    }
    public void CompEvent(GameObject go)
    {
        // Before opening the compound panel this clears the enhance view's background selection
        // and the local gem selection, and closes any open item box. The compound panel is
        // initialised in the callback, once ShowPanel has it ready.
        m_enhance.ClickbgEvt(null);
        HideSelectEffect();
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ShowPanel<MiracleUIGemCompound>(
            MiracleEnumType.UIType.UIGemCompound,
            Vector3.zero,
            (MiracleUIGemCompound m_gemComp) =>
            {
                m_gemComp.InitData();
            }
            );
    }
    /// <summary>
    /// 隐藏宝石选择特效
    /// </summary>
    public void HideSelectEffect()
    {
        // Both the bag selection and the last clicked socket are reset, so no highlight stays on
        // after a shop, compound or unequip action.
        if (null != Last)
        {
            Last.UpdateSelectFlag(false);
            Last = null;
        }
        if (null != tempGemItem)
        {
            tempGemItem.UnSelected();
        }
    }
    public void BuyEvent(GameObject go)
    {
        HideSelectEffect();
        MiracleUIManager.Instance.CloseItemBox();
        // Closes selections and the item box first, then opens the treasure-mall shop with the
        // arguments passed below.
        Singleton<MiracleAllShopData>.Instance.OpenLinkItemInShop(-1,MiracleEnumType.TotalShopType.UITreasureMall, 3);
    }
    /// <summary>
    /// 包裹内宝石有增删改都刷新宝石镶嵌和包裹列表
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    public void GemItemUpdate(object o, MiracleGemItemUpdate evt)
    {
        // Runs on any bag change. It refreshes the bag for the stored bodyPosition, which is still
        // -1 if no position has been picked yet.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            UpdatePackGem(bodyPosition);
            m_enhance.UpdateBodyGemState();
        }
    }
    /// <summary>
    /// 卸下宝石返回
    /// </summary>
    /// <param name="msg"></param>
    public void GemUnEquipRes(NetMsg msg)
    {
        // The reply is a protobuf message. GetCurGem is read before UpdateGemUI writes the new gem
        // list so that any change in it can be detected afterwards.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdItemGemUnEquipRes info = Serializer.Deserialize<CmdItemGemUnEquipRes>(stream);
            int dwCurGem = Singleton<ToolHelper>.Instance.GetCurGem(null);
            UpdateGemUI(info.bodyPos, info.itemInfoId, false);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5397), true, false);
            // Only when the value is non-zero and different from the snapshot does the player also
            // see text 5862 with the gem count and level, then one line per attribute. Each line
            // is the surface text at attrId+1000 plus the new value minus the old one; for
            // example, 120 after and 80 before gives 40.
            if (Singleton<ToolHelper>.Instance.GetCurGem(null) != 0 && dwCurGem != Singleton<ToolHelper>.Instance.GetCurGem(null))
            {
                EquipGemInfo compareInfo1 = InfoMgr<EquipGemInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurGem(null));
                EquipGemInfo compareInfo2 = InfoMgr<EquipGemInfo>.Instance.GetInfo(dwCurGem);
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5862, compareInfo1.GemCount, compareInfo1.GemLevel), true, false);
                for (int j = 0; j < compareInfo1.attrId.Length; j++)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(compareInfo1.attrId[j] + 1000)
                        + Singleton<ToolHelper>.Instance.GetShowAttr(compareInfo1.attrValue[j] - compareInfo2.attrValue[j], compareInfo1.attrShow[j] == 2), true, false);
                }
            }
        }
    }
    /// <summary>
    /// 镶嵌宝石返回
    /// </summary>
    /// <param name="msg"></param>
    public void GemEquipRes(NetMsg msg)
    {
        // Same flow as GemUnEquipRes, but on a change each attribute line shows the new value
        // itself rather than a difference from the old one.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdItemGemEquipRes info = Serializer.Deserialize<CmdItemGemEquipRes>(stream);
            int dwCurGem = Singleton<ToolHelper>.Instance.GetCurGem(null);
            UpdateGemUI(info.bodyPos, info.itemInfoId,true);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5396), true, false);
            if (Singleton<ToolHelper>.Instance.GetCurGem(null) != 0 && dwCurGem != Singleton<ToolHelper>.Instance.GetCurGem(null))
            {
                EquipGemInfo compareInfo1 = InfoMgr<EquipGemInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurGem(null));
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5862, compareInfo1.GemCount, compareInfo1.GemLevel), true, false);
                
                for (int j = 0; j < compareInfo1.attrId.Length; j++)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(compareInfo1.attrId[j] + 1000)
                        + Singleton<ToolHelper>.Instance.GetShowAttr(compareInfo1.attrValue[j], compareInfo1.attrShow[j] == 2), true, false);
                }
            }
        }
    }
    /// <summary>
    /// 更新对应部位的宝石
    /// </summary>
    public void UpdateGemUI(uint bodyPos, List<uint> itemInfoId, bool equip)
    {
        // Does nothing without an online hero. Otherwise it replaces the stored gem list for
        // bodyPos with the server's list, or adds a new BodyPositionData entry if the position had
        // none.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            //更新到玩家数据
            BodyPositionData data = null;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey(bodyPos))
            {
                data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[bodyPos];
                data.gemInfoId.Clear();
                data.gemInfoId.AddRange(itemInfoId);
            }
            else
            {
                data = new BodyPositionData();
                data.gemInfoId.AddRange(itemInfoId);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.Add(bodyPos, data);
            }
            // The equipped item at this position, for the hero's occupation, supplies gemNum, the
            // number of open sockets; slots at or past gemNum count as locked.
            MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, bodyPos);
            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
            //生成宝石显示
            for (int i = 0; i < m_gems.Count; i++)
            {
                MiracleUIGemItem gemItem = m_gems[i];
                if (null == gemItem)
                    continue;
                if (i < equipInfo.gemNum)
                {
                    if (i < data.gemInfoId.Count)
                    {
                        ItemInfo gemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)data.gemInfoId[i]);
                        // After an equip, the third argument is true only for the last filled
                        // slot; with two gems that is slot 1. After an unequip every filled slot
                        // uses the one-argument overload.
                        if (equip)
                        {
                            gemItem.InitData(gemInfo, true, i == data.gemInfoId.Count - 1);
                        }
                        else
                        {
                            gemItem.InitData(gemInfo);
                        }
                    }
                    else
                    {
                        gemItem.InitData(null);//刚刚镶嵌了长度为1的宝石，再去卸下(原本长度为0)，查询使刚好不会越界
                    }
                    gemItem.BodyPos = (int)bodyPos;
                }
                else
                {
                    if (i < data.gemInfoId.Count)
                    {
                        ItemInfo gemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)data.gemInfoId[i]);
                        gemItem.InitData(gemInfo, false);
                    }
                    else
                    {
                        // A locked slot with no gem gets LoakData; a locked slot that still holds
                        // a gem shows it with false.
                        gemItem.LoakData();
                    }
                    gemItem.BodyPos = (int)bodyPos;
                }
            }
            // Once the sockets are redrawn, any open item-info box is closed and the enhance view
            // refreshes its body gem state.
            MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if(null != boxInfo)
            {
                boxInfo.Close(null);
            }
            if(null != m_enhance)
            {
                m_enhance.UpdateBodyGemState();
            }
        }
    }
    public void SetMosaicDataInfo(int pos)
    {
        // Stores the position first, because later unequip requests and bag refreshes read
        // bodyPosition and not the argument.
        bodyPosition = pos;
        uint newpos = (uint)pos;
        // With body data for this position, the sockets, bag and gem background are shown and the
        // notice and description are hidden; without it the reverse happens.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey(newpos))
        {
            if (!m_gemGrid.gameObject.activeSelf)
                m_gemGrid.gameObject.SetActive(true);
            if (!m_packGrid.gameObject.activeSelf)
                m_packGrid.gameObject.SetActive(true);
            if (!m_GemBg.activeSelf)
                m_GemBg.SetActive(true);
            if (m_LabDesc.activeSelf)
                m_LabDesc.SetActive(false);
            if (!m_genBgDesc.activeSelf)
                m_genBgDesc.SetActive(true);
            if (m_LabeNotice.activeSelf)
                m_LabeNotice.SetActive(false);
            if (!m_LabelTips.activeSelf)
                m_LabelTips.SetActive(true);
            //对应部位已穿戴装备
            MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, newpos);
            // When nothing is equipped at this position the method returns here, so the notice and
            // tips label texts at the end are not updated on this path.
            if (itemInfo == null)
                return;
            BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[newpos];
            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
            UpdateGemGrid(data.gemInfoId, equipInfo.gemNum);
            UpdatePackGem(pos);
        }
        else
        {
            if (m_gemGrid.gameObject.activeSelf)
                m_gemGrid.gameObject.SetActive(false);
            if (m_packGrid.gameObject.activeSelf)
                m_packGrid.gameObject.SetActive(false);
            if (m_GemBg.activeSelf)
                m_GemBg.SetActive(false);
            if (!m_LabDesc.activeSelf)
                m_LabDesc.SetActive(true);
            if (m_genBgDesc.activeSelf)
                m_genBgDesc.SetActive(false);
            if (!m_LabeNotice.activeSelf)
                m_LabeNotice.SetActive(true);
            if (m_LabelTips.activeSelf)
                m_LabelTips.SetActive(false);
        }
        // Both branches that reach this point set the notice text and the tips text, which lists
        // the gem types allowed at this position.
        m_LabeNotice.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5284);
        m_LabelTips.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(6365, GetPosGemItems(pos));
    }
    /// <summary>
    /// 获取部位可镶嵌宝石类型
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public string GetPosGemItems(int pos)
    {
        // Returns "" when the position has no config row. Otherwise each '#'-separated type gets
        // "01" appended to form an item id ("12#15" gives 1201 and 1501). The first two characters
        // of each item's name are dropped, and the names are joined with "、".
        GemPosBodyInfo info = InfoMgr<GemPosBodyInfo>.Instance.GetInfo(pos);
        if (info == null)
            return "";
        string gems = "";
        string[] gemTypes = info.genType.Split('#');
        for (int i = 0; i < gemTypes.Length; i++)
        {
            // Convert.ToInt32 throws on a segment that isn't numeric; a type with no item info is
            // skipped.
            ItemInfo sss = InfoMgr<ItemInfo>.Instance.GetInfo(System.Convert.ToInt32(gemTypes[i] + "01"));
            if (sss != null)
            {
                string mm = Singleton<MiracleLanguageManager>.Instance.GetText(sss.nameID);
                mm = mm.Remove(0, 2);
                gems += mm;
                if (i < gemTypes.Length - 1)
                {
                    gems += "、";
                }
            }
        }
        return gems;
    }
    public int GetGemLimitCount(GemEquipPosInfo info, int pos)
    {
        // Maps the body-position enum onto the matching field of the config row; any position not
        // listed returns 0.
        switch ((GAMEPLAYER.Body)pos)
        {
            case GAMEPLAYER.Body.BODYPOS_HEAD:
                {
                    return info.head;
                }
            case GAMEPLAYER.Body.BODYPOS_NECK:
                {
                    return info.neck;
                }
            case GAMEPLAYER.Body.BODYPOS_ARMOR:
                {
                    return info.armor;
                }
            case GAMEPLAYER.Body.BODYPOS_LEFTHAND:
                {
                    return info.leftHand;
                }
            case GAMEPLAYER.Body.BODYPOS_RIGHTHAND:
                {
                    return info.rightHand;
                }
            case GAMEPLAYER.Body.BODYPOS_HAND:
                {
                    return info.hand;
                }
            case GAMEPLAYER.Body.BODYPOS_LEFTRING:
                {
                    return info.leftRing;
                }
            case GAMEPLAYER.Body.BODYPOS_RIGHTRING:
                {
                    return info.rightRing;
                }
            case GAMEPLAYER.Body.BODYPOS_LEG:
                {
                    return info.leg;
                }
            case GAMEPLAYER.Body.BODYPOS_SHOOT:
                {
                    return info.shoot;
                }
        }
        return 0;
    }
    /// <summary>
    /// 更新装备所有宝石
    /// </summary>
    /// <param name="gems"></param>
    /// <param name="gemNum"></param>
    public void UpdateGemGrid(List<uint> gems, int gemNum)
    {
        FreshGemData(gems, gemNum);
    }

    private List<MiracleUIGemItem> m_gems = new List<MiracleUIGemItem>();
    /// <summary>
    /// Slot i is open when i &lt; gemNum: it shows gems[i] with true, or InitData(null) if the list
    /// is shorter. A closed slot shows gems[i] with false, or LoakData if the list is shorter. With
    /// gemNum 2 and one gem, the slots become gem, empty, locked, locked.
    /// </summary>
    public void FreshGemData(List<uint> gems, int gemNum)
    {
        for (int i = 0; i < m_gems.Count; i++)
        {
            MiracleUIGemItem gemItem = m_gems[i];
            if (null == gemItem)
                continue;
            if (i < gemNum)
            {
                if (i < gems.Count)
                {
                    ItemInfo gemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)gems[i]);
                    gemItem.InitData(gemInfo, true);
                }
                else
                {
                    gemItem.InitData(null);//刚刚镶嵌了长度为1的宝石，再去卸下(原本长度为0)，查询使刚好不会越界
                }
            }
            else
            {
                if (i < gems.Count)
                {
                    ItemInfo gemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)gems[i]);
                    gemItem.InitData(gemInfo, false);
                }
                else
                {
                    gemItem.LoakData();

                }
            }
            // Slots take the stored bodyPosition, while UpdateGemUI uses the position from the
            // server reply.
            gemItem.BodyPos = bodyPosition;
        }
    }
    //卸下宝石
    public void UnEquipGem(GameObject go)
    {
        // Idx -1 marks an empty socket, so clicking one only clears selections and sends nothing.
        // Otherwise the socket is remembered and an unequip request for bodyPosition and that gem
        // is packed under message code 366; the reply arrives in GemUnEquipRes.
        HideSelectEffect();
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIGemItem uiGemItem = go.GetComponent<MiracleUIGemItem>();
        if (uiGemItem.Idx != -1)
        {
            tempGemItem = uiGemItem;
            CmdItemGemUnEquipReq msg = new CmdItemGemUnEquipReq();
            msg.bodyPos = (uint)bodyPosition;
            msg.gemInfoId = (uint)uiGemItem.Idx;
            byte[] buffer = BaseMessage.Instance.GetData<CmdItemGemUnEquipReq>(msg, (ushort)366);
            NetClient.Instance.SendData(buffer, true);
        }
    }
    public void OpenGemBox(int idx, int bodyPos)
    {
        // Opens the item-info panel and, once it is ready, fills its consumable box with the
        // unequip view for this gem and position.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(
            MiracleEnumType.UIType.UIItemInfo,
                            Vector3.zero,
                            (MiracleUIItemBoxInfo m_BoxInfo) =>
                            {
                                m_BoxInfo.consumInfoBox.ShowGemUnEquioInfo(idx,bodyPos);
                            }
            );
    }

    /// <summary>
    /// Page objects are kept across refreshes; FreshPackData grows or shrinks this list to the
    /// needed page count instead of rebuilding it.
    /// </summary>
    private List<MiracleUIItemPage> m_pages = new List<MiracleUIItemPage>();
    public void UpdatePackGem(int pos)
    {
        // Gems that fit this occupation and position are sorted by infoId/100 ascending, then
        // infoId%100 descending, then stack count descending. For example, 305 comes before 301,
        // and both come before 402.
        List<MiracleItemInfo> items = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Gem,
                          (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, pos);
        items.Sort((MiracleItemInfo info1, MiracleItemInfo info2) =>
        {
            int flag = 0;

            flag = (info1.infoId / 100).CompareTo(info2.infoId / 100);

            if (flag != 0)
                return flag;
            //属性品质
            flag = (info2.infoId % 100).CompareTo(info1.infoId % 100);
            if (flag != 0)
                return flag;

            flag = info2.count.CompareTo(info1.count);
            if (flag != 0)
                return flag;

            return 0;
        });
        // The page prefab is loaded from its asset bundle only once and cached. On the first call
        // the bag is filled inside the load callback, using the list captured here.
        if (m_packitem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("packitemgem",
                                                    MiracleEnumType.TargetType.UIGemPackageItem, typeof(GameObject),
                                                    (Object asset) =>
                                                    {
                                                        m_packitem = (GameObject)asset;
                                                        FreshPackData(m_packitem, items, pos);
                                                    });
        }
        else
        {
            FreshPackData(m_packitem, items, pos);
        }
    }
    /// <summary>
    /// 更新宝石包裹
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="items"></param>
    public void FreshPackData(GameObject prefab, List<MiracleItemInfo> items, int bodyPos)
    {
        // The bag always has at least 5 pages. Otherwise it has one page per pageCount items,
        // rounded up: 27 items with pageCount 5 gives 6 pages, and 0 items still gives 5.
        int pageNum = 5;
        // nowCount is items.Count divided by pageCount, rounded up; it stays 0 for an empty list,
        // so the minimum of 5 applies.
        int nowCount = 0;
        if (items.Count > 0)
        {
            if (items.Count % pageCount == 0)
            {
                nowCount = items.Count / pageCount;
            }
            else
            {
                nowCount = items.Count / pageCount + 1;
            }
        }
        if (pageNum < nowCount)
        {
            pageNum = nowCount;
        }
        // Pages beyond the needed count are destroyed and removed from the pool; missing pages are
        // created under the bag grid and set to gem type.
        if (pageNum < m_pages.Count)//curCount减少,需要移除page
        {
            for (int i = pageNum; i < m_pages.Count; i++)
            {
                Singleton<ToolHelper>.Instance.DestroyGameObject(m_pages[i].gameObject, false);
            }
            m_pages.RemoveRange(pageNum, m_pages.Count - pageNum);
        }
        else//curCount增加,需要增加page
        {
            int count = pageNum - m_pages.Count;
            for (int i = 0; i < count; i++)
            {
                GameObject item = NGUITools.AddChild(m_packGrid.gameObject, m_packitem);
                item.name = i.ToString();
                item.transform.localScale = Vector3.one;
                MiracleUIItemPage UIitem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemPage>(item);
                UIitem.SetGridType(MiracleEnumType.ItemGridType.Gem);
                m_pages.Add(UIitem);
            }
        }

        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage gemPage = m_pages[i];
            if (null == gemPage)
                continue;
            // Each page gets exactly five slots. Page i takes items i*pageCount to i*pageCount+4,
            // and slots past the end of the list stay null; with 7 items, page 1 holds two items
            // and three nulls.
            MiracleItemInfo[] temps = new MiracleItemInfo[5];
            int nowIndex = i * pageCount;
            for (int j = 0; j < temps.Length; j++)
            {
                int index = nowIndex + j;
                if (index < items.Count)
                {
                    temps[j] = items[index];
                }
            }
            gemPage.SetGemInfo(temps, bodyPos);
        }
        // The grid is repositioned and the scroll view reset after all pages are filled, so added
        // or removed pages don't leave gaps or a stale scroll offset.
        m_packGrid.repositionNow = true;
        m_itemscroll.ResetPosition();
    }
}
