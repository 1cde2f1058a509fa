/*
 * Drives the alliance weapon-forging panel. Init runs once, lazily from ShowMenu, to look up child
 * widgets by path and wire the click handlers. ShowEquipSelect then picks an occupation and stage
 * from the hero and the building level, and RefreshItems fills a pooled grid with the matching
 * forging recipes. Picking a recipe sets selectID, which UpdateMenuInfo uses to show the costs,
 * four possible output items with their rates, and the bless bar. A build click checks bag space,
 * level and currency, then locks input through canOperate, plays the NPC animation and sends the
 * request from its callback. The result arrives as a bag event, which shows the new item and
 * unlocks input half a second later.
 */
using Proto;

public class MiracleUIAllienceWeaponBuildControl : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Pool of recipe rows: RefreshItems reuses entries by index, creates new ones only past the
    /// end, and hides surplus ones instead of destroying them.
    /// </summary>
    System.Collections.Generic.List<MiracleUIAllienceEquipBuildItem> ItemList = new System.Collections.Generic.List<MiracleUIAllienceEquipBuildItem>();

    UIGrid itemTransParent;
    UnityEngine.GameObject equipItemPre;
    /// <summary>
    /// Init fills the four lists below in parallel, one entry per output slot, so the same index
    /// addresses a slot's icon, rank frame, quality label and rate label.
    /// </summary>
    System.Collections.Generic.List<UISprite> itemIconStr;
    System.Collections.Generic.List<UISprite> itemIconBgStr;
    System.Collections.Generic.List<UILabel> itemBgIconStr;
    System.Collections.Generic.List<UILabel> sucessStr;
    /// <summary>
    /// Icons and item configs each output slot falls back to when no recipe is selected.
    /// </summary>
    string[] m_defaultIcons;
    ItemInfo[] items;
    UILabel costMoneyLab;
    UILabel costContributionLab;
    UILabel costMagCrystalLab;
    /// <summary>
    /// Config ID of the chosen forging recipe, or -1 for none; it changes only in OnClickSelect or
    /// through a reset to -1.
    /// </summary>
    int selectID = -1;
    /// <summary>
    /// Set by UpdateMenuInfo when any of the three costs exceeds what the hero holds, and read by
    /// OnClickBuild.
    /// </summary>
    bool moneyNotEngough = false;
    bool canBuild = false;
    /// <summary>
    /// False from a build click until CanContinueStartBuild runs, blocking selection, dropdowns and
    /// further builds while a build is in flight.
    /// </summary>
    bool canOperate = true;
    UISprite selectBgSpr;
    UnityEngine.GameObject equip_OccObj;
    UILabel equip_CurOccLab;
    /// <summary>
    /// Current occupation and stage filters; their values double as the child object names of the
    /// two dropdowns.
    /// </summary>
    int equip_CurOcc = 0;
    UnityEngine.GameObject equip_StateObj;
    UILabel equip_CurStateLab;
    int equip_CurState = 0;
    UISprite buildSprBtn;

    UnityEngine.GameObject newItemObj;
    UISprite newItemIconSpr;
    UnityEngine.GameObject[] m_NewEquipStarsStr;
    UISprite newItemColorSpr;
    /// <summary>
    /// Bag grid ID of the last forged item, recorded only when a bag event matches the selected
    /// recipe.
    /// </summary>
    ulong newItemGridID = 0;
    bool haveInit = false;
    /// <summary>
    /// Set asynchronously by the model manager's callback; null until the NPC model exists.
    /// </summary>
    MiracleUINpcAnimControl buildAnimObj;
    UITexture npcTextrue;
    private UIProgressBar m_BlessBar;//进度条
    private UILabel m_BlessValueLab;

    public void Init()
    {
        // Set first so ShowMenu never repeats this setup; every later method assumes these
        // references are filled.
        haveInit = true;

        UnityEngine.Transform trans = this.transform;

        costMoneyLab = trans.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum1").GetComponent<UILabel>();
        costContributionLab = trans.Find("WeaponsContent/ConsumeNode2/Label_ConsumeNum2").GetComponent<UILabel>();
        costMagCrystalLab = trans.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum2").GetComponent<UILabel>();

        itemTransParent = trans.Find("WeaponsList/Gride").GetComponent<UIGrid>();

        //职业
        equip_OccObj = trans.Find("WeaponsContent/OccSelect/OCC/UI_BG").gameObject;//最大BG
        // Option buttons are children named by number; 4 and 7 are skipped, leaving 2, 3, 5, 6, 8
        // and 9, the values ShowEquipSelect can produce.
        for (int i = 2; i < 10; i++)
        {
            //非职业
            if (i == 4 || i == 7)
            {
                continue;
            }
            UIEventListener.Get(equip_OccObj.transform.Find(i.ToString()).gameObject).onClick = OnClickSelectOcc;
        }
        equip_CurOccLab = trans.Find("WeaponsContent/OccSelect/OCC/Label").gameObject.GetComponent<UILabel>();//显示界面
        // Clicking the dropdown background closes it; OnClickCloseEquipSelect tells the two
        // dropdowns apart by the grandparent name.
        UIEventListener.Get(equip_OccObj).onClick = OnClickCloseEquipSelect;//关闭

        //阶段
        equip_StateObj = trans.Find("WeaponsContent/StateSelect/State/UI_BG").gameObject;
        // Stage buttons are children named 3 through 12, the range equip_CurState can take from
        // ShowEquipSelect.
        for (int i = 3; i < 13; i++)
        {
            UIEventListener.Get(equip_StateObj.transform.Find(i.ToString()).gameObject).onClick = OnClickSelectState;
        }
        equip_CurStateLab = trans.Find("WeaponsContent/StateSelect/State/Label").gameObject.GetComponent<UILabel>();
        UIEventListener.Get(equip_StateObj).onClick = OnClickCloseEquipSelect;

        //界面中显示的BG
        UIEventListener.Get(equip_CurOccLab.transform.parent.gameObject).onClick = OnClickOpenEquipSelect;
        UIEventListener.Get(equip_CurStateLab.transform.parent.gameObject).onClick = OnClickOpenEquipSelect;

        m_defaultIcons = new string[4];
        items = new ItemInfo[4];//默认信息
        itemIconStr = new System.Collections.Generic.List<UISprite>();
        itemIconBgStr = new System.Collections.Generic.List<UISprite>();
        itemBgIconStr = new System.Collections.Generic.List<UILabel>();
        sucessStr = new System.Collections.Generic.List<UILabel>();

        // Traced through the loop: slots 0 and 1 read 55028, then the check after slot 1 switches
        // the ID to 55029 for slots 2 and 3.
        int curID = 55028;//第一个ID
        for (int i = 0; i < 4; i++)
        {
            UnityEngine.GameObject go = trans.Find("WeaponsContent/" + (i + 1).ToString()).gameObject;
            //头像
            itemIconStr.Add(go.transform.Find("Sprite_GoodsIcon").GetComponent<UISprite>());
            //背景
            itemIconBgStr.Add(go.transform.Find("UI_ItemRank").GetComponent<UISprite>());
            itemBgIconStr.Add(go.transform.Find("Label_Quality").GetComponent<UILabel>());
            sucessStr.Add(go.transform.Find("Label_ForgingNum").GetComponent<UILabel>());

            // The icon's position in itemIconStr is the slot index that ShowDetailInfo recovers
            // with IndexOf.
            UIEventListener.Get(itemIconStr[i].gameObject).onClick = ShowDetailInfo;

            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(curID);
            m_defaultIcons[i] = info.icon;
            items[i] = info;

            if (i > 0)
            {
                curID = 55029;
            }
        }

        UIEventListener.Get(trans.Find("Backgroud/BtnClose").gameObject).onClick = OnClickHiden;//背景关闭响应
        UIEventListener.Get(trans.Find("Backgroud/Sprite").gameObject).onClick = OnClickCloseItemBox;

        buildSprBtn = trans.Find("WeaponsContent/UI_Btn_Make").GetComponent<UISprite>();
        UIEventListener.Get(buildSprBtn.gameObject).onClick = OnClickBuild;//打造按钮

        newItemObj = trans.Find("NewItemGet").gameObject;

        newItemIconSpr = trans.Find("NewItemGet/Icon").GetComponent<UISprite>();
        newItemColorSpr = trans.Find("NewItemGet/Color").GetComponent<UISprite>();
        UIEventListener.Get(newItemIconSpr.gameObject).onClick = OnClickShowNewItem;
        m_NewEquipStarsStr = new UnityEngine.GameObject[3];
        // The three star objects stand for star counts 1 to 3 in UpdateStarInfo.
        m_NewEquipStarsStr[0] = transform.transform.Find("NewItemGet/Star01").gameObject;
        m_NewEquipStarsStr[1] = transform.transform.Find("NewItemGet/Star02").gameObject;
        m_NewEquipStarsStr[2] = transform.transform.Find("NewItemGet/Star03").gameObject;

        npcTextrue = trans.Find("BuildTexture/Texture").GetComponent<UITexture>();
        // The texture is assigned once here; ShowNpcBuildTextrue later only toggles its
        // visibility.
        npcTextrue.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();

        m_BlessBar = trans.Find("WeaponsContent/Line").GetComponent<UIProgressBar>();//进度条
        m_BlessValueLab = trans.Find("WeaponsContent/Line/Label_LineNum").GetComponent<UILabel>();//具体数值文字显示

        // Both plus buttons share one handler, which branches on the button name.
        UIEventListener.Get(trans.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum2/BtnAdd2").gameObject).onClick = OnClickAddCurrency;
        UIEventListener.Get(trans.Find("WeaponsContent/ConsumeNode2/Label_ConsumeNum2/BtnAdd3").gameObject).onClick = OnClickAddCurrency;
    }
    
    void CloseItemBox()
    {
        MiracleTaskMoveControl.Instance.CloseItemBox();
    }
    
    public void OnClickCloseItemBox(UnityEngine.GameObject go)
    {
        // The item box is closed here only once ShowMenu or a selection has set canBuild.
        if (canBuild)
        {
            CloseItemBox();
        }
    }
    public void ShowDetailInfo(UnityEngine.GameObject go)
    {
        // With no recipe selected the slots show default icons that carry no forging data, and
        // during a build the panel is locked.
        if (selectID == -1 || !canOperate)
        {
            return;
        }

        UISprite spr = go.GetComponent<UISprite>();
        // Slot index of the clicked icon; it indexes the recipe's parallel itemid and cansell
        // arrays.
        int index = itemIconStr.IndexOf(spr);
        if (index != -1)
        {
            GuildEquipMakingInfo info = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(selectID);
            if (info != null)
            {
                int curItemID = info.itemid[index];
                var equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(curItemID);

                if (equipInfo != null)
                {
                    MiracleItemInfo item = new MiracleItemInfo();
                    item.Data2ItemData(equipInfo);

                    // A cansell value of 1 marks the previewed item as bound; any other value
                    // leaves it unbound.
                    bool isBind = info.cansell[index]==1? true:false;
                    item.isBind = isBind;

                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, UnityEngine.Vector3.zero,
                    (MiracleUIItemBoxInfo m_BoxInfo) =>
                    {
                        // The item is shown against the hero's own occupation, not the occupation
                        // chosen in the filter dropdown.
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(item, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                }
            }
        }
    }

    public void OnClickOpenEquipSelect(UnityEngine.GameObject go)
    {
        if (!canOperate)
        {
            return;
        }
        // go is the label's parent, named OCC or State in the hierarchy that Init wires.
        if (go.name.Equals("OCC", System.StringComparison.CurrentCultureIgnoreCase))
        {
            equip_OccObj.SetActive(true);
            // The option child named after the current value is toggled on, so the dropdown opens
            // with the current choice marked.
            equip_OccObj.transform.Find(equip_CurOcc.ToString()).GetComponent<UIToggle>().Set(true, true);
        }
        else if (go.name.Equals("State", System.StringComparison.CurrentCultureIgnoreCase))
        {
            equip_StateObj.SetActive(true);
            equip_StateObj.transform.Find(equip_CurState.ToString()).GetComponent<UIToggle>().Set(true, true);
        }
        CloseItemBox();

        // Opening a dropdown also hides the item box and the new-item popup.
        ControlShowNewItem(false);
    }

    public void ShowMenu()
    {
        if (haveInit == false)
        {
            Init();
        }
        // Clears any lock left from a build interrupted by closing the panel, and restores the
        // button atlas to match.
        canOperate = true;
        UpdateBtnColor();
        // The filters are recomputed from the hero on every open, discarding any earlier dropdown
        // choice.
        ShowEquipSelect();
        // The row prefab is loaded only once. On the first open, RefreshItems runs from the load
        // callback, so the grid fills only after the asset arrives.
        if (null == equipItemPre)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceWeaponItem", MiracleEnumType.TargetType.UI, typeof(UnityEngine.GameObject),
            (UnityEngine.Object asset) =>
            {
                equipItemPre = asset as UnityEngine.GameObject;
                RefreshItems();
            });
        }
        else
        {
            RefreshItems();
        }
        canOperate = true;
        ControlShowNewItem(false);
        // Creates the NPC model only if none is held yet.
        CreateNpcModle(true);
        ShowNpcBuildTextrue(true);

        //是否还能打造
        canBuild = true;
    }
    
    //情初始化装备选择框  职业  状态
    public void ShowEquipSelect()
    {
        // Occupations come in pairs that share one option: 1 and 2 map to 2, 4 and 5 to 5, 7 and 8
        // to 8. An unlisted value keeps the previous filter.
        switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
        {
            case 1:
            case 2:
                equip_CurOcc = 2;
                break;
            case 3:
                equip_CurOcc = 3;
                break;
            case 4:
            case 5:
                equip_CurOcc = 5;
                break;
            case 6:
                equip_CurOcc = 6;
                break;
            case 7:
            case 8:
                equip_CurOcc = 8;
                break;
            case 9:
                equip_CurOcc = 9;
                break;
            default:
                break;
        }
        int curLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
        // Stage rises every 50 levels from 150. Level 320, for example, falls in 300 to 349 and
        // gives stage 7; 149 or below gives 3, and 550 or above gives 12.
        if (curLevel <= 149)
        {
            equip_CurState = 3;
        }
        else if (curLevel >= 150 && curLevel <= 199)
        {
            equip_CurState = 4;
        }
        else if (curLevel >= 200 && curLevel <= 249)
        {
            equip_CurState = 5;
        }
        else if (curLevel >= 250 && curLevel <= 299)
        {
            equip_CurState = 6;
        }
        else if (curLevel >= 300 && curLevel <= 349)
        {
            equip_CurState = 7;
        }
        else if (curLevel >= 350 && curLevel <= 399)
        {
            equip_CurState = 8;
        }
        else if (curLevel >= 400 && curLevel <= 449)
        {
            equip_CurState = 9;
        }
        else if (curLevel >= 450 && curLevel <= 499)
        {
            equip_CurState = 10;
        }
        else if (curLevel >= 500 && curLevel <= 549)
        {
            equip_CurState = 11;
        }
        else if (curLevel >= 550)
        {
            equip_CurState = 12;
        }
        //计算能选择的最大的显示界面
        int openCount = Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_WeaponMakingShop);
        bool isSearch = true;
        while (isSearch)
        {
            if (openCount >= equip_CurState - 2)
            {
                isSearch = false;
                break;
            }
            else
            {
                equip_CurState -= 1;
            }
        }
        equip_CurOccLab.text = Singleton<MiracleAllienceData>.Instance.Get_OccName(equip_CurOcc);
        equip_CurStateLab.text = Singleton<MiracleAllienceData>.Instance.Get_StateName(equip_CurState);
    }
    
    ///选择职业事件响应
    public void OnClickSelectOcc(UnityEngine.GameObject go)
    {
        DebugUtil.Log("OnClickSelectOcc  " + (go.name).ToString());

        // Option buttons are named by number, so the name parses directly into the filter value.
        equip_CurOcc = int.Parse(go.name);
        equip_OccObj.SetActive(false);
        equip_CurOccLab.text = Singleton<MiracleAllienceData>.Instance.Get_OccName(equip_CurOcc);
        // Clearing the selection lets RefreshItems auto-select the first buildable recipe of the
        // new list.
        selectID = -1;
        RefreshItems();
    }

    //选择状态事件响应
    public void OnClickSelectState(UnityEngine.GameObject go)
    {
        DebugUtil.Log("OnClickSelectState  " + (go.name).ToString());

        // Same flow as the occupation handler, applied to the stage filter.
        equip_CurState = int.Parse(go.name);
        equip_StateObj.SetActive(false);
        equip_CurStateLab.text = Singleton<MiracleAllienceData>.Instance.Get_StateName(equip_CurState);
        selectID = -1;
        RefreshItems();
    }

    //选择框关闭响应
    public void OnClickCloseEquipSelect(UnityEngine.GameObject go)
    {
        // go is the UI_BG object, whose grandparent is OccSelect or StateSelect.
        if (go.transform.parent.parent.name.Equals("OccSelect", System.StringComparison.CurrentCultureIgnoreCase))
        {
            equip_OccObj.SetActive(false);
        }
        else if (go.transform.parent.parent.name.Equals("StateSelect", System.StringComparison.CurrentCultureIgnoreCase))
        {
            equip_StateObj.SetActive(false);
        }
    }

    //创建装备列表
    public void RefreshItems()
    {
        System.Collections.Generic.List<GuildEquipMakingInfo> curEquipInfos = new System.Collections.Generic.List<GuildEquipMakingInfo>();
        // Only recipes whose buildingId is 4 are listed in this weapon panel.
        int equipBuildingID = 4;
        // The current building level is passed to each row together with the recipe's required
        // level.
        int openBuildingCurLevel = Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_WeaponMakingShop);
        //按职业和阶段查找装备
        foreach (var v in InfoMgr<GuildEquipMakingInfo>.Instance.InfoDic)
        {
            if (v.Value.buildingId == equipBuildingID && v.Value.occ == equip_CurOcc && v.Value.stage == equip_CurState)
            {
                curEquipInfos.Add(v.Value);
            }
        }
        // One prompt text, built from the current filter names, is shared by all rows.
        string tips = Singleton<MiracleLanguageManager>.Instance.GetText(6397, new object[]
			{
				Singleton<MiracleAllienceData>.Instance.Get_OccName(equip_CurOcc),
				Singleton<MiracleAllienceData>.Instance.Get_StateName(equip_CurState)
            });

        {
            {
                for (int i = 0; i < curEquipInfos.Count; i++)//遍历
                {
                    // Rows hidden by an earlier, longer refresh are shown again before being
                    // reused.
                    if (ItemList.Count > i)
                    {
                        if (!ItemList[i].gameObject.activeInHierarchy)//从记录的List中显示
                        {
                            ItemList[i].gameObject.SetActive(true);
                        }
                    }
                    if (i < ItemList.Count)
                    {
                        // The object name carries the recipe ID that OnClickSelect parses back.
                        ItemList[i].gameObject.name = curEquipInfos[i].id.ToString();//显示名称
                        ItemList[i].InitInfo(curEquipInfos[i], openBuildingCurLevel, curEquipInfos[i].openBuildingLevel, tips);
                    }
                    else//如果记录的比生成的少  创建并记录
                    {
                        // A new row is created only when the list grows past the pool, and
                        // equipItemPre must already be loaded at that point.
                        UnityEngine.GameObject go = MiracleResourceManager.Instance.Instantiate(equipItemPre, "UI_AllianceWeaponItem");
                        go.transform.parent = itemTransParent.transform;
                        go.transform.localScale = UnityEngine.Vector3.one;
                        go.name = curEquipInfos[i].id.ToString();
                        MiracleUIAllienceEquipBuildItem ga = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceEquipBuildItem>(go);

                        ga.InitInfo(curEquipInfos[i], openBuildingCurLevel, curEquipInfos[i].openBuildingLevel, tips);

                        UIEventListener.Get(go).onClick = OnClickSelect;//响应函数

                        ItemList.Add(ga);
                    }
                }

                // Rows beyond the current list stay pooled but hidden; for example, 5 pooled rows
                // and 3 recipes hide rows 3 and 4.
                int extraItemCount = ItemList.Count - curEquipInfos.Count;
                {
                    if (extraItemCount > 0)
                    {
                        for (var i = curEquipInfos.Count; i < curEquipInfos.Count + extraItemCount; i++)
                        {
                            ItemList[i].gameObject.SetActive(false);
                        }
                    }

                    // Repositioning runs after all activations so hidden rows leave no gap, and
                    // the scroll view is then reset to its start.
                    itemTransParent.repositionNow = true;
                    itemTransParent.Reposition();
                    itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();

                    // Auto-selection happens only when nothing is selected and the first row can
                    // be built; otherwise UpdateMenuInfo shows the empty state.
                    if (selectID == -1 && curEquipInfos.Count > 0 && ItemList[0].canBuild == true)
                    {
                        OnClickSelect(ItemList[0].gameObject);
                    }
                    UpdateMenuInfo();
                }
            }
        }
    }

    public void UpdateMenuInfo()
    {
        float barValue = 0;
        // Empty state: hides the coin and crystal costs, clears the contribution text, and
        // restores the default icons and frames.
        if (selectID == -1)
        {
            costMoneyLab.gameObject.SetActive(false);
            costMagCrystalLab.gameObject.SetActive(false);
            costContributionLab.text = string.Empty;
            //全部刷新成默认
            for (int i = 0; i < itemIconStr.Count; i++)
            {
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(items[i], itemIconStr[i], 0);
                itemIconStr[i].spriteName = m_defaultIcons[i];
                sucessStr[i].text = string.Empty;
                // Default frames use quality 2 for slot 0 and quality 4 for slots 1 to 3.
                int color = 2;
                if (i > 0)
                {
                    color = 4;
                }
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(color, itemIconBgStr[i]);
            }

            // The previous row highlight is turned off and dropped, so the next selection starts
            // clean.
            if (null != selectBgSpr)
            {
                selectBgSpr.enabled = false;
                selectBgSpr = null;
            }
        }
        else
        {
            GuildEquipMakingInfo info = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(selectID);//查配表
            //贡献值
            costContributionLab.text = Singleton<MiracleAllienceData>.Instance.CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute) + "/" + info.consumContri.ToString();
            costContributionLab.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute >= info.consumContri ? UnityEngine.Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;

            // Counts how many of the coin and crystal costs are non-zero, to choose their layout.
            int curConsume = 0;
            costMoneyLab.gameObject.SetActive(info.consumMoney > 0);
            costMoneyLab.text = Singleton<MiracleAllienceData>.Instance.CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.coin) + "/" + info.consumMoney.ToString();
            costMoneyLab.color = (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= info.consumMoney ? UnityEngine.Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            if (info.consumMoney > 0)
            {
                curConsume += 1;
            }

            costMagCrystalLab.gameObject.SetActive(info.consumMagCyanite > 0);
            costMagCrystalLab.text = Singleton<MiracleAllienceData>.Instance.CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal) + "/" + info.consumMagCyanite.ToString();
            costMagCrystalLab.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal >= info.consumMagCyanite ? UnityEngine.Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            if (info.consumMagCyanite > 0)
            {
                curConsume += 1;
            }

            // With both costs, the labels sit side by side at x 380 and 160. With one or none,
            // both use x 270, where only the active label is visible.
            if (curConsume == 2)
            {
                costMoneyLab.transform.localPosition = new UnityEngine.Vector3(380f, -218, 0);
                costMagCrystalLab.transform.localPosition = new UnityEngine.Vector3(160, -218, 0);
            }
            else
            {
                costMoneyLab.transform.localPosition = new UnityEngine.Vector3(270f, -218, 0);
                costMagCrystalLab.transform.localPosition = new UnityEngine.Vector3(270, -218, 0);
            }

            // A shortage in any single cost blocks the build; OnClickBuild reads this flag rather
            // than recomputing it.
            if (info.consumContri > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute
                || info.consumMoney > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin || info.consumMagCyanite > Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal)
            {
                moneyNotEngough = true;
            }
            else
            {
                moneyNotEngough = false;
            }

            //进度条
            barValue = Singleton<MiracleAllienceData>.Instance.GetAllienceEquipMakeValue(selectID) / info.maxbless;

            //战团专属V
            VipPrivilegeInfo VipInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
            // VIP bonus text is appended to slots 0 and 1, and only when the hero's privilege
            // value is non-zero.
            bool hasVipGetItem = VipInfo != null && VipInfo.bandofwarriorsMakeEquipAppearprobability != 0;
            for (int i = 0; i < itemIconStr.Count; i++)
            {
                // The recipe's itemid array needs at least as many entries as there are slots.
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.itemid[i]);
                if (itemInfo != null)
                {
                    Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, itemIconStr[i], 0);
                    itemIconStr[i].spriteName = itemInfo.icon;
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, itemIconBgStr[i]);
                    itemBgIconStr[i].color = Singleton<ToolHelper>.Instance.GetRGBColor(itemInfo.color);
                    // Rates are stored in ten-thousandths, so a raw 2500 becomes 0.25. Raw values
                    // under 10000 therefore show a fixed language text, and only 10000 and above
                    // show a formatted percent.
                    float persent = info.sucess[i] / 10000f;//具体的爆出率
                    if (persent < 1f)
                    {
                        sucessStr[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(5888);
                    }
                    else
                    {
                        sucessStr[i].text = Singleton<ToolHelper>.Instance.Format(persent) + "%";
                    }

                    if (hasVipGetItem)
                    {
                        if (i == 0)
                        {
                            // The VIP value is converted from ten-thousandths to a percent; for
                            // example, 500 becomes 5.
                            sucessStr[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(5341, new object[] { sucessStr[i].text, VipInfo.bandofwarriorsMakeEquipAppearprobability / 10000.0f * 100 });
                        }
                        else if (i == 1)
                        {
                            sucessStr[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(5342, new object[] { sucessStr[i].text, VipInfo.bandofwarriorsMakeEquipAppearprobability / 10000.0f * 100 });
                        }
                    }

                }
                else
                {
                    // A missing item config leaves that slot with whatever icon and text it showed
                    // before.
                    DebugUtil.Log("error data " + info.id);
                }
            }
        }

        //刷新 进度条 + UI界面
        UpdateBlessBar(barValue);
    }

    private void UpdateBlessBar(float barValue)
    {
        m_BlessBar.value = barValue;
        // The format {0:0} rounds to a whole number, so a bar value of 0.456 shows as 46%.
        m_BlessValueLab.text = string.Format("{0:0}", barValue * 100) + "%";
    }

    public void OnClickBuild(UnityEngine.GameObject go)
    {
        if (selectID == -1)
        {
            return;
        }
        // canBuild is set by ShowMenu and copied from the row on selection.
        if (canBuild)
        {
            //背包满..提示
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < 1)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5897), true);
                return;
            }

            //等级低..提示
            GuildEquipMakingInfo equipInfo = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(selectID);
            // The required level is compared with the hero's level, and the tip shows it through
            // its display name.
            if (equipInfo != null && equipInfo.canbuildLv > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5317, new object[] { Singleton<ToolHelper>.Instance.GetCurLvlShowName(equipInfo.canbuildLv) }), true);
                return;
            }

            //货币不足..提示
            if (moneyNotEngough)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5230), true);
                return;
            }
            else
            {
                // canOperate stops a second request while the first is in flight; it is cleared
                // before the animation starts.
                if (canOperate)
                {
                    DebugUtil.Log("OnClickBuild " + selectID.ToString());
                    canOperate = false;

                    UpdateBtnColor();

                    // The request itself goes out in ConfirmBuld, which the NPC animation
                    // controller calls back; the loading panel opens either way.
                    StartBuld(ConfirmBuld);//开始打造
                }
            }
        }
        else
        {
            DebugUtil.Log("can not build");
        }

        // Runs on every path that does not return early, including a blocked repeat click.
        CloseItemBox();
        ControlShowNewItem(false);
    }

    public void UpdateBtnColor()
    {
        if (canOperate)
        {
            // Swaps the button between its normal and gray atlases, assigning the atlas only when
            // it actually changes.
            UIAtlas correspondingAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(buildSprBtn.atlas);
            if (buildSprBtn.atlas != correspondingAtlas)
            {
                buildSprBtn.atlas = correspondingAtlas; 
            }
        }
        else
        {
            UIAtlas correspondingAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(buildSprBtn.atlas);
            if (buildSprBtn.atlas != correspondingAtlas)
            {
                buildSprBtn.atlas = correspondingAtlas;
            }
        }
    }

    public void ConfirmBuld()
    {
        // Only the recipe ID is sent. The result comes back as a bag add event, which
        // UpdateNewItemGet handles.
        Proto.CmdGuildBuildingEquipMakeReq request = new Proto.CmdGuildBuildingEquipMakeReq();
        request.id = selectID;
        byte[] bytes = Message<AllienceEquipMakeReq>.Instance.GetData<CmdGuildBuildingEquipMakeReq>(request);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    public void OnClickSelect(UnityEngine.GameObject go)
    {
        if (!canOperate)
        {
            return;
        }
        MiracleUIAllienceEquipBuildItem build = go.GetComponent<MiracleUIAllienceEquipBuildItem>();
        // Row names are the recipe IDs set in RefreshItems.
        int id = int.Parse(go.name);
        // A locked row shows a tip and leaves the current selection unchanged.
        if (!build.canBuild)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90004909), true);
            return;
        }
        // Clicking the row that is already selected skips the refresh; build.canBuild is always
        // true here after the check above.
        if (build.canBuild && selectID != id)
        {
            selectID = id;
            DebugUtil.Log("OnClickSelect " + selectID.ToString());
            if (null != selectBgSpr)
            {
                selectBgSpr.enabled = false;
            }
            canBuild = build.canBuild;
            // The row returns its highlight sprite, which is kept so the next selection or a reset
            // can turn it off.
            selectBgSpr = build.OnClickSelect();
            selectBgSpr.enabled = true;
            UpdateMenuInfo();
        }

        CloseItemBox();
        ControlShowNewItem(false);
    }
    public void OnClickHiden(UnityEngine.GameObject go)
    {
        // Resets the selection so the next ShowMenu starts with auto-selection.
        selectID = -1;
        MiracleUIManager.Instance.StopTreasureLoading();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_WeaponStore);
        // Destroys the NPC model; the next ShowMenu creates a new one.
        CreateNpcModle(false);

        CloseItemBox();

        // Returns to the alliance info panel only when it exists and is active.
        if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
        {
            if(Singleton<MiracleAllienceData>.Instance.allienceInfo.gameObject.activeSelf)
                Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(3);
        }
    }

    public void OnClickShowNewItem(UnityEngine.GameObject go)//获得物品框
    {
        // The item is looked up again by grid ID, so nothing is shown if it has left the bag
        // since.
        MiracleItemInfo newItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByGridID(newItemGridID);
        if (newItem != null)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo,UnityEngine.Vector3.zero,
            (MiracleUIItemBoxInfo m_BoxInfo) =>
            {
                m_BoxInfo.equipItemBox.ShowEquipItem(newItem, new UnityEngine.Vector3(350, 0 ,0));
            });
        }
    }

    public void ControlShowNewItem(bool isSHow, int itemColor = 1)//跟获得物品框有关联
    {
        // SetActive is called only when the state actually changes.
        if (isSHow != newItemObj.activeInHierarchy)
        {
            newItemObj.SetActive(isSHow);
        }

        if (isSHow)
        {
            // CreatParticle names effects Particle, and effects here are not timed out, so the
            // previous one is destroyed before the new one loads.
            var transPar = newItemObj.transform.Find("Particle");
            if (null != transPar)
            {
                NGUITools.Destroy(transPar.gameObject);
                transPar = null;
            }
            var item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByGridID(newItemGridID);//新物品ID

            if (item != null)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);//获得新物品的基础配置表数据
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, newItemIconSpr, 0);//是否有热更的基础地图集图标
                newItemIconSpr.spriteName = info.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, newItemColorSpr);//设置颜色对应UI

                UpdateStarInfo(info.starNum);
            }
            // Quality 2 and quality 3 each have their own effect, and 4, 6, 7 and 8 share one. The
            // default of 1, or any other value, plays no effect.
            switch (itemColor)
            {
                case 2://绿
                    CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_lv", newItemObj.transform, UnityEngine.Vector3.zero, 2.5f, false);
                    break;
                case 3://蓝
                    CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_lan", newItemObj.transform, UnityEngine.Vector3.zero, 2.5f, false);
                    break;
                case 4://紫
                case 6://橙
                case 7://金
                case 8:
                    CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_zi", newItemObj.transform, UnityEngine.Vector3.zero, 2.5f, false);
                    break;
                default:
                    break;
            }
        }
    }

    public void UpdateStarInfo(int starNum)
    {
        // Turns on the first starNum of the three stars. For example, 2 shows stars one and two; 3
        // or more shows all three, and 0 or less shows none.
        for (int i = 0; i < m_NewEquipStarsStr.Length; ++i)
        {
            if (i < starNum)
            {
                if (!m_NewEquipStarsStr[i].activeSelf)
                {
                    m_NewEquipStarsStr[i].SetActive(true);
                }
            }
            else
            {
                if (m_NewEquipStarsStr[i].activeSelf)
                {
                    m_NewEquipStarsStr[i].SetActive(false);
                }
            }
        }
    }
    //创建粒子效果 工具类
    public void CreatParticle(string path, UnityEngine.Transform parent, UnityEngine.Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true,UnityEngine.GameObject refObj = null)
    {
        // The asset loads asynchronously, so the effect appears in the callback, after this method
        // has returned.
        MiracleResourceManager.Instance.LoadAssetBundle(path,MiracleEnumType.TargetType.FX, typeof(UnityEngine.GameObject),
            (UnityEngine.Object asset) => 
            {
                UnityEngine.GameObject _tempObj = (UnityEngine.GameObject)asset;
                if (_tempObj != null)
                {
                    //实例化对象
                    UnityEngine.GameObject go = UnityEngine.GameObject.Instantiate(_tempObj, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;

                    go.transform.parent = parent;
                    go.transform.localScale = UnityEngine.Vector3.one;
                    go.transform.localPosition = localPos;
                    go.name = "Particle";
                    // Layer 5 is set on the root and its direct children only; deeper descendants
                    // keep their own layer.
                    go.layer = 5;
                    for (int i = 0; i < go.transform.childCount; i++)
                    {
                        go.transform.GetChild(i).gameObject.layer = 5;
                    }
                    UnityEngine.Renderer[] renderer = go.transform.GetComponentsInChildren<UnityEngine.Renderer>();
                    if (renderer != null && renderer.Length != 0)
                    {
                        for (int i = 0; i < renderer.Length; i++)
                        {
                            if (renderer[i].sharedMaterial != null)
                            {
                                // The render queue is written to the shared material, so every
                                // object using that material is affected.
                                renderer[i].sharedMaterial.renderQueue = 3500;
                            }
                        }
                    }
                    // When needDelayDestory is false, the effect stays until something removes it,
                    // as ControlShowNewItem does.
                    if (needDelayDestory)
                    {
                        MiracleEffectDestroyTime destroyTime = go.AddComponent<MiracleEffectDestroyTime>();
                        if (destroyTime != null)
                        {
                            destroyTime.destroyTime = delyDestoryTime;
                        }
                    }
                    refObj = go;
                }
            }
        );
    }

    public void UpdateNewItemGet(object o, MiracleBagAddNewItemEvt evt)//物品添加事件
    {
        DebugUtil.Log("build suc get new item grid id" + evt.itemGridID);
        var item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByGridID(evt.itemGridID);//根据事件给定gridid 得到新物品MiracleItemInfo
        if (item != null)
        {
            // Matching uses the currently selected recipe, so an item added while selectID points
            // to a different recipe is ignored.
            GuildEquipMakingInfo equipInfo = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(selectID);//当前选择的装备
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);//获得新物品的基础配置表数据
            if (equipInfo != null && item != null)//存在 且 装备所属时
            {
                for (int i = 0; i < equipInfo.itemid.Length; i++)
                {
                    // The first slot whose item config ID matches the new item triggers the result
                    // display once, then the loop stops.
                    if (equipInfo.itemid[i] == item.infoId)
                    {
                        newItemGridID = evt.itemGridID;

                        // The success effect is parented to this panel and removed after 2.5
                        // seconds; the quality effect comes from ControlShowNewItem.
                        CreatParticle("UI_effect/Fx_UI_dazao/Fx_dazao_success", transform, new UnityEngine.Vector3(80, -22, 0), 2.5f);

                        ControlShowNewItem(true, itemInfo.color);
                        // Invoke finds the method by name, so renaming CanContinueStartBuild would
                        // stop the unlock.
                        Invoke("CanContinueStartBuild", 0.5f);//延迟重新可打造
                        break;
                    }
                }
            }
        }
    }

    public void CanContinueStartBuild()
    {
        // Undoes the lock set in OnClickBuild and restores the normal button atlas.
        canOperate = true;
        UpdateBtnColor();
    }

    public void OnEnable()
    {
        // The bag event subscription lasts only while the component is enabled, paired with the
        // Unregister in OnDisable.
        MiracleEventCenter.Instance.Register<MiracleBagAddNewItemEvt>(UpdateNewItemGet);
    }
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleBagAddNewItemEvt>(UpdateNewItemGet);
    }

    public void ShowNpcBuildTextrue(bool isShow)
    {
        if (isShow != npcTextrue.transform.gameObject.activeInHierarchy)
        {
            npcTextrue.transform.gameObject.SetActive(isShow);
        }
    }

    public void GetMiracleUINpcAnimControl(MiracleUINpcAnimControl newModle)
    {
        // Callback for the model manager; stores the controller that StartBuld relies on.
        buildAnimObj = newModle;
    }
    public void CreateNpcModle(bool isCreate)//创建NPC
    {
        if (isCreate)
        {
            // Creation is skipped while a controller is already held, so repeated ShowMenu calls
            // keep a single model.
            if (null == buildAnimObj)
            {
                Miracle3DUIModelManager.Instance.CreateUIAllienceNpcBuild(1071, UnityEngine.Vector3.one, GetMiracleUINpcAnimControl);
            }
        }
        else
        {
            Miracle3DUIModelManager.Instance.Destroy3DModel();
            // Clearing the reference lets the next create request build a new model.
            buildAnimObj = null;
        }
    }

    public void StartBuld(System.Action del)
    {
        if (null != buildAnimObj)
        {
            buildAnimObj.StartBuild(del);
        }
        // The loading panel's duration comes from the alliance data, independent of the animation.
        MiracleUIManager.Instance.OpenAllienceBuildLoading(Singleton<MiracleAllienceData>.Instance.AllienceBuildTime);
    }

    public void OnClickAddCurrency(UnityEngine.GameObject go)
    {
        // Ignored during a build; otherwise this panel is closed first, through OnClickHiden,
        // before the other panel opens.
        if (canOperate)
        {
            OnClickHiden(null);
            // BtnAdd3 sits under the contribution cost node and opens page 2 of the building
            // manager menu; the other button opens the warehouse.
            if (go.name.Equals("BtnAdd3"))
            {
                Singleton<MiracleAllienceData>.Instance.allienceBuildingManager.ShowMenu(2);
                return;
            }
            //背包存磁晶
            MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, new UnityEngine.Vector3(0f, 0f, 160f),
                (MiracleUIBackPack packBack) =>
                {
                    MiracleUISpawnPool.Instance.UpdateTransPos(new UnityEngine.Vector3(0f, 0f, 0f));
                    packBack.ShowPage(0);
                    packBack.EquipBack();
                }
            );
        }
    }
}
