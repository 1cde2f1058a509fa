/*
 * Drives the inlay panel for one selected rune cell. It shows the cell's title, level bonus and
 * current rune with two attribute rows, and lists the bag runes that fit the cell. The selected
 * cell comes from MiracleUIRuneControler.Instance.curSelectGrid. The list is rebuilt from a prefab
 * that is loaded once and cached. Clicking an entry opens an item detail panel through
 * MiracleUIManager, and the unequip button sends a network request for the selected cell. Closing
 * swaps back to the enhance panel and asks the controller to refresh. The static OnRuneListChange
 * lets other code rebuild the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;

public class MiracleUIRuneMosoic : MonoBehaviour
{
    public GameObject m_runeEnhancePanel;
    public GameObject m_btnClose;
    public UILabel m_runeGridName;
    public UILabel m_runeLevel;
    public UILabel m_runeAddProperty;
    public UILabel m_runeName;
    public UILabel m_score;
    /// <summary>
    /// Two slots each, filled in InitCompoment from the Property02/Lab01 and Lab02 labels so
    /// ShowRuneProperty can address them by attribute index.
    /// </summary>
    public UILabel[] attr = new UILabel[2];
    public UILabel[] attrValue = new UILabel[2];
    public UILabel[] extrAdd = new UILabel[2];
    public UILabel m_minAtkName;
    public UILabel m_addValue;
    public UILabel m_addAttr;
    public UILabel m_maxAtkName;
    public UILabel m_addValue1;
    public UILabel m_addAttr1;
    public GameObject m_btnUnEquip;
    public Transform m_grid;
    public UIGrid grid;
    public GameObject m_noRuneTips;
    public GameObject m_help;
    public GameObject prb_runeItem;
    /// <summary>
    /// Rebuilt by InitRuneList; OnRuneClick walks it to move the selection highlight.
    /// </summary>
    public List<MiracleUIRuneMosoicItem> runeMosoicItem = new List<MiracleUIRuneMosoicItem>();


    private bool isInit = false;
    private Transform mytrans;

    /// <summary>
    /// Points at ShowRuneList of the most recently awakened instance, since each Awake overwrites
    /// it.
    /// </summary>
    public static Action OnRuneListChange;

    /// <summary>
    /// Type of the last item shown in a detail panel, compared in OnItemClick when switching
    /// between equipment and other items.
    /// </summary>
    private ItemType lastType = ItemType.ItemType_Null;

    public void Awake()
    {
        InitCompoment();
        OnRuneListChange = ShowRuneList;
    }

    public void InitCompoment()
    {
        if (isInit)
            return;

        isInit = true;
        mytrans = transform;
        // The enhance panel is found through the parent, so this object must have a sibling named
        // RuneEhance.
        m_runeEnhancePanel = mytrans.parent.FindChild("RuneEhance").gameObject;
        m_btnClose = mytrans.FindChild("BG/UI_Btn_Close").gameObject;
        m_runeGridName = mytrans.FindChild("Title01").GetComponent <UILabel>();
        m_runeLevel = mytrans.FindChild("Property01/Lab01/Label").GetComponent<UILabel>();
        m_runeAddProperty = mytrans.FindChild("Property01/Lab02/Label").GetComponent<UILabel>();
        m_runeName = mytrans.FindChild("Title02").GetComponent<UILabel>();
        m_score = mytrans.FindChild("Title02/Num_Score").GetComponent<UILabel>();
        m_minAtkName = mytrans.FindChild("Property02/Lab01/Attr").GetComponent<UILabel>();
        m_addValue = mytrans.FindChild("Property02/Lab01/Label").GetComponent<UILabel>();
        m_addAttr = mytrans.FindChild("Property02/Lab01/UpLabel").GetComponent<UILabel>();
        attr[0] = m_minAtkName;
        attrValue[0] = m_addValue;
        extrAdd[0] = m_addAttr;

        m_maxAtkName = mytrans.FindChild("Property02/Lab02/Attr").GetComponent<UILabel>();
        m_addValue1 = mytrans.FindChild("Property02/Lab02/Label").GetComponent<UILabel>();
        m_addAttr1 = mytrans.FindChild("Property02/Lab02/UpLabel").GetComponent<UILabel>();
        attr[1] = m_maxAtkName;
        attrValue[1] = m_addValue1;
        extrAdd[1] = m_addAttr1;

        
        m_btnUnEquip = mytrans.FindChild("UI_Btn_Equip").gameObject;
        m_grid = transform.FindChild("Bag/RuneList/Grid").transform;
        grid = m_grid.GetComponent<UIGrid>();
        m_noRuneTips = mytrans.FindChild("Label_Tips").gameObject;
        m_help = mytrans.FindChild("Label_Tip").gameObject;

        UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClick;
        UIEventListener.Get(m_btnUnEquip).onClick = OnUnEquipRuneClick;
    }

    /// <summary>
    /// index selects the grid table row (index + 1) and the title number, while the rune id, level
    /// and bonus come from curSelectGrid, so callers pass the selected cell. It ends by redrawing
    /// the attribute rows and the rune list.
    /// </summary>
    public void ShowRuneGridData(int index)
    {
        RuneGridInfo runeGridInfo = InfoMgr<RuneGridInfo>.Instance.GetInfo(index + 1);
       
        // Requires a grid table row for index + 1, since its fields are read directly.
        Debug.Log(string.Format("<color=red>符文格子名称：{0} 符文等级:{1}</color>",runeGridInfo.lanId, runeGridInfo.runeGridLevel));

        // A runeId of 0 means the cell is empty, handled in the else branch below.
        int infoId = MiracleUIRuneControler.Instance.runeItems[MiracleUIRuneControler.Instance.curSelectGrid].runeId;
        m_runeGridName.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6223), index+1);
        m_runeLevel.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[MiracleUIRuneControler.Instance.curSelectGrid].level.ToString();
        RuneLevelUpInfo tempLevel = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[MiracleUIRuneControler.Instance.curSelectGrid].level);
        if (tempLevel != null)
        {
            // attrAddPercent is in hundredths of a percent: 1500 shows "15%".
            m_runeAddProperty.text = tempLevel.attrAddPercent*0.01f + "%";
        }
        else
        {
            m_runeAddProperty.text =  "0%";
        }
        if (infoId != 0)
        {
            RuneInfo info = InfoMgr<RuneInfo>.Instance.GetInfo(infoId);
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
            if (itemInfo != null&&info!=null)
            {
                m_runeName.gameObject.SetActive(true);
                m_runeName.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
                // The score is scaled by the level bonus: attrAddPercent 1500 gives a factor of
                // 1.15, so a rune score of 200 shows 230 after flooring.
                float scoreLevelScal = 1;
                if (tempLevel != null)
                    scoreLevelScal += tempLevel.attrAddPercent * 0.0001f;
                m_score.text = Mathf.FloorToInt((float)info.score * scoreLevelScal) + "";
            }
            else
            {
                m_runeName.gameObject.SetActive(false);
                m_runeName.text = "";
                m_score.text = "";
            }
        }
        else
        {
            // The score label sits under the name label (Title02/Num_Score), so hiding the name
            // hides the score too.
            m_runeName.gameObject.SetActive(false);
        }
        ShowRuneProperty();
        ShowRuneList();


    }

    /// <summary>
    /// Fills up to two attribute rows for the selected cell's rune. Each row gets a name from the
    /// surface language table at 1000 + addAttrId, the base value, and a level bonus of
    /// floor(attrAddPercent × 0.0001 × value).
    /// </summary>
    public void ShowRuneProperty()
    {
        int runeInfoId = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[MiracleUIRuneControler.Instance.curSelectGrid].runeInfoId;
        RuneInfo runeInfo = InfoMgr<RuneInfo>.Instance.GetInfo(runeInfoId);
        int runeLevel = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[MiracleUIRuneControler.Instance.curSelectGrid].level;
        RuneLevelUpInfo runeLevelInfo = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(runeLevel);
        int i;
        SurfaceLanInfo surLangInfo;

        if (runeInfo != null && runeLevelInfo !=null)
        {
            if (runeInfo.basicAttrType.Length > 0)
            {         
                for (i = 0; i < runeInfo.basicAttrType.Length; i++)
                {
                    
                    // A zero attribute id blanks that row.
                    if (runeInfo.addAttrId[i] != 0)
                    {
                        // Attribute id 7 reads language row 1007.
                        surLangInfo = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(1000 + runeInfo.addAttrId[i]);
                        if (surLangInfo != null)
                        {
                            attr[i].text = surLangInfo.cn;
                            attrValue[i].text = runeInfo.addAttr[i] + "";
                           
                            // With attrAddPercent 1500 and a value of 80, this shows "+12".
                            extrAdd[i].text = "+" + Mathf.FloorToInt(runeLevelInfo.attrAddPercent * 0.0001f * runeInfo.addAttr[i]);
                        }
                        else
                        {
                            attr[i].text = "";
                            attrValue[i].text = "";
                            extrAdd[i].text = "";
                            DebugUtil.LogError("找不到的属性ID：" + runeInfo.addAttrId[i]);
                            
                            // Returns at once, so rows after a missing language row keep their
                            // earlier text.
                            return;
                        }
                    }
                    else
                    {
                        attr[i].text = "";
                        attrValue[i].text = "";
                        extrAdd[i].text = "";
                    }
                }
            }
        }
        else
        {
           // A missing rune or level row clears both rows; when both exist but basicAttrType is
           // empty, the rows keep their previous text.
           for(i=0;i<2;i++)
            {
                attr[i].text = "";
                attrValue[i].text = "";
                extrAdd[i].text = "";
            }
        }
    }

    /// <summary>
    /// Loads the UI_RuneItem prefab asynchronously on first use and builds the list in the
    /// callback; later calls reuse the cached prefab and build at once.
    /// </summary>
    public void ShowRuneList()
    {
        DebugUtil.Log("符文列表");
        if (prb_runeItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_RuneItem", MiracleEnumType.TargetType.UIPanel, typeof(GameObject),asset => {
                prb_runeItem = (GameObject)asset;
                InitRuneList();
            });
        }
        else
        {
            InitRuneList();
        }
    }

    /// <summary>
    /// Clears the grid, filters the hero's bag runes for the selected cell, sorts them and creates
    /// one clickable entry for each.
    /// </summary>
    public void InitRuneList()
    {
        Singleton<ToolHelper>.Instance.DestroyTransChilds(m_grid.transform);
        List<MiracleItemInfo> runeList = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Rune);
        RuneInfo tempRuneInfo = null;
        ItemInfo tempItemInfo = null;
        // With no grid row for the selected cell, no filtering happens and every bag rune is
        // listed.
        RuneGridInfo tempGridInfo = InfoMgr<RuneGridInfo>.Instance.GetInfo(MiracleUIRuneControler.Instance.curSelectGrid + 1);
        if (tempGridInfo != null)
        {
            // Walks backwards so RemoveAt does not shift entries still to be checked; entries with
            // no item row are never removed.
            for (int i = runeList.Count - 1; i >= 0; i--)
            {
                tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(runeList[i].infoId);
                tempRuneInfo = InfoMgr<RuneInfo>.Instance.GetInfo(runeList[i].infoId);

                // An item with no rune row is removed only when its use level exceeds the hero's
                // level; the grid type makes no difference here.
                if (tempRuneInfo == null && tempItemInfo != null)
                {
                    if (tempGridInfo.runeGridType != 3)
                    {
                        if (tempItemInfo.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            runeList.RemoveAt(i);
                        }
                    }
                    else
                    {
                        if (tempItemInfo.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            DebugUtil.Log("双色符文等级过高无法使用，删除" + runeList[i].infoId);
                            runeList.RemoveAt(i);
                        }
                    }
                }
                else if (tempRuneInfo != null && tempItemInfo != null)
                {
                    // On a grid type other than 3, a type 3 rune is filtered by level alone, while
                    // any other rune must also match the grid type; a type 3 grid filters by level
                    // alone.
                    if (tempGridInfo.runeGridType != 3)
                    {
                        if (tempRuneInfo.runeType == 3)
                        {
                            if (tempItemInfo.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                            {
                                runeList.RemoveAt(i);
                                DebugUtil.Log("双色符文，且使用等级大于符文等级,删除：" + tempRuneInfo.id);
                            }
                        }
                        else
                        {
                            if (tempRuneInfo.runeType != tempGridInfo.runeGridType || tempItemInfo.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                            {
                                runeList.RemoveAt(i);
                                DebugUtil.Log("当前不是双色符文格，且使用等级大于符文等级,删除：" + tempRuneInfo.id);
                            }
                        }
                    }
                    else
                    {
                        if (tempItemInfo.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            DebugUtil.Log("双色符文等级过高无法使用，删除" + runeList[i].infoId);
                            runeList.RemoveAt(i);
                        }
                    }
                }
            }
        }
        // Highest score first; when either side lacks a rune row the pair compares equal, and
        // List.Sort is not stable, so their order is not fixed.
        runeList.Sort((item1, item2) =>
        {
            RuneInfo item1rune = InfoMgr<RuneInfo>.Instance.GetInfo(item1.infoId);
            RuneInfo item2rune = InfoMgr<RuneInfo>.Instance.GetInfo(item2.infoId);
            if (item1rune != null && item2rune != null)
            {
                return item2rune.score.CompareTo(item1rune.score);
            }
            return 0;

        });
        // Old entries were destroyed above; clearing drops their references before the new ones
        // are added.
        runeMosoicItem.Clear();
        for (int i = 0; i < runeList.Count; i++)
        {
            if (m_grid.transform != null)
            {
                // Spawned far off-screen, then parented under the grid and reset to local zero
                // with unit scale, so UIGrid can place it.
                GameObject newPrb = (GameObject)Instantiate(prb_runeItem, new Vector3(5000, 0, 0), Quaternion.identity);
                MiracleUIRuneMosoicItem newItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIRuneMosoicItem>(newPrb);
                newItem.SetData(runeList[i]);
                runeMosoicItem.Add(newItem);
                newPrb.transform.parent = m_grid.transform;
                newPrb.transform.localPosition = Vector3.zero;
                newPrb.transform.localScale = Vector3.one;
                // The name carries the item id, which OnRuneClick parses back with int.Parse.
                newPrb.name = runeList[i].infoId.ToString();
                UIEventListener.Get(newPrb).onClick += OnRuneClick;
            }

        }
        // The scroll view is the grid's parent; its position is reset before the grid lays out its
        // children.
        grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        grid.Reposition();
    }

    /// <summary>
    /// Opens the detail panel for the clicked entry with the bag record stored on its component,
    /// then moves the highlight to that entry.
    /// </summary>
    public void OnRuneClick(GameObject go)
    {
        DebugUtil.Log("符文镶嵌请求,弹框" + go.name);
        MiracleUIRuneMosoicItem tempItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIRuneMosoicItem>(go);
        int infoId = int.Parse(go.name);
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        OnItemClick(info, tempItem.itemInfo);
        for (int i = 0; i < runeMosoicItem.Count; i++)
        {
            runeMosoicItem[i].ResetSelect(go);
        }
    }

    void OnUnEquipRuneClick(GameObject go)
    {
        // -1 marks that no cell is selected.
        if (-1 == MiracleUIRuneControler.Instance.curSelectGrid)
        {
            DebugUtil.Log("还未选中符文格子...");
            return;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[MiracleUIRuneControler.Instance.curSelectGrid].runeInfoId == 0)
        {
            DebugUtil.Log("该符文格子尚未镶嵌符文");
            return;
        }
        DebugUtil.Log(string.Format("<color=red>解除格子{0}镶嵌请求协议</color>", MiracleUIRuneControler.Instance.curSelectGrid + 1));
        // Sends the zero-based cell position; the log above shows it plus one.
        OnCmdRuneUnEquipReq(MiracleUIRuneControler.Instance.curSelectGrid);


    }

    /// <summary>
    /// 符文镶嵌协议
    /// </summary>
    public void OnCmdRuneEquipReq(int bagPos,int cellPos)
    {
        // Both positions are cast to uint for the message, which is serialized with id 8806 and
        // sent through NetClient.
        CmdRuneEquipReq sendMsg = new CmdRuneEquipReq();

        sendMsg.bagPos = (uint)bagPos;
        sendMsg.cellPos = (uint)cellPos;
        byte[] sendBuff = BaseMessage.Instance.GetData<CmdRuneEquipReq>(sendMsg, 8806);

        NetClient.instance.SendData(sendBuff, true);
    }

    public void OnCmdRuneUnEquipReq(int cellPos)
    {
        // Only the cell position is set; the message is serialized with id 8808.
        CmdRuneUnEquipRes sendMsg = new CmdRuneUnEquipRes();

        sendMsg.cellPos = (uint)cellPos;
        byte[] sendBuff = BaseMessage.Instance.GetData<CmdRuneUnEquipRes>(sendMsg, 8808);

        NetClient.instance.SendData(sendBuff, true);
    }

    /// <summary>
    /// Closes any open item detail panel, hides this panel, shows the enhance panel and asks the
    /// controller to refresh its cells, in that order.
    /// </summary>
    private void OnBtnCloseClick(GameObject go)
    {
        Debug.Log(go.name);
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            Close();
        gameObject.SetActive(false);
        m_runeEnhancePanel.SetActive(true);
        MiracleUIRuneControler.Instance.RefreshRuneGridData();
    }

    /// <summary>
    /// Closes any open detail panel first. It then shows an equipment panel for equipment, or the
    /// rune detail box for the listed item types. Other types show nothing but still update
    /// lastType.
    /// </summary>
    public void OnItemClick(ItemInfo info, MiracleItemInfo iteminfo = null)
    {
        if (info != null)
        {
            Close();
            switch (info.type)
            {
                case (int)ItemType.ItemType_Equip:
                    // The Close calls inside the cases follow the one above and fire only when the
                    // item kind changes.
                    if (lastType != ItemType.ItemType_Equip)
                        Close();
                    ShowSpecialItem(info);
                    break;
                case (int)ItemType.ItemType_Material:
                case (int)ItemType.ItemType_Consume:
                case (int)ItemType.ItemType_Currency:
                case (int)ItemType.ItemType_PetSkillBook:
                case (int)ItemType.ItemType_Pandora:
                case (int)ItemType.ItemType_Rune:
                    if (lastType == ItemType.ItemType_Equip)
                        Close();
                    ShowItemDetails(info, iteminfo);
                    break;
            }
            lastType = (ItemType)info.type;
        }
    }

    /// <summary>
    /// Builds a display record from the static tables alone. Base attributes come from the
    /// equipment row; extra and luck attributes come from the attribute row keyed position × 100 +
    /// color, so position 3 with color 4 reads row 304. The panel opens 400 units to the left.
    /// </summary>
    public void ShowSpecialItem(ItemInfo info)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-400, 0, 0), (m_BoxInfo) =>
        {
            MiracleItemInfo tempInfo = new MiracleItemInfo();
            tempInfo.infoId = info.itemId;
            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(tempInfo.infoId);

            if (equipInfo!=null)
            {
                EquipAttrInfo equipAttrinfo = InfoMgr<EquipAttrInfo>.Instance.GetInfo(equipInfo.position * 100 + info.color);
                tempInfo.baseAttrs = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(equipInfo);
                if(equipAttrinfo!=null)
                {
                    tempInfo.extAttrs = Singleton<ToolHelper>.Instance.GetEquipExtAttr(equipAttrinfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                    tempInfo.luckAttrs = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(equipAttrinfo);
                }
            }
            // equipInfo.score is read outside the null check above, so the item id needs an
            // equipment row.
            tempInfo.score = (uint)equipInfo.score;
            m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, tempInfo, MiracleEnumType.WareHouseType.None);
        });
    }

    /// <summary>
    /// 显示符文
    /// </summary>
    public void ShowItemDetails(ItemInfo itemInfo, MiracleItemInfo miracleItemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo,new Vector3(0,0,0), (m_BoxInfo) =>
        {
            // Passes the bag record; when called from OnRuneClick, it is the clicked entry's own
            // itemInfo.
            m_BoxInfo.m_RuneItemInfo.SetData(miracleItemInfo);
        });
    }

    /// <summary>
    /// Closes the detail panel only when the UI manager reports it active and its root is found.
    /// </summary>
    public void CloseItemDetial(GameObject go = null)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo itemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != itemInfo)
            {
                itemInfo.Close();
            }
        }
    }

    /// <summary>
    /// Closes only the item detail panel; this panel itself stays open.
    /// </summary>
    public void Close()
    {
        CloseItemDetial();
    }

    /// <summary>
    /// Opens the detail panel at the centre and shows the bag equipment record in its equipment
    /// box.
    /// </summary>
    public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, true, false, false);
        });
    }

    /// <summary>
    /// 显示消耗品信息
    /// </summary>
    public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            // The item row is looked up inside the callback, once the panel is ready, and shown
            // centred.
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }
}
