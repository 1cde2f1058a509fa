/*
 * Runs the attribute-regeneration panel for one equipped body slot of the online hero. It shows
 * the item's current regenerated attributes, any pending cached result, and the items the next
 * roll needs. InitComponent must run first: it finds child widgets by path, fills parallel per-row
 * lists and binds click handlers. SetReAttrInfo is the main refresh; it decides which roots are
 * visible and then calls SetCurReAttrInfo and SetCacheReAttrInfo, which also sum the scores that
 * the replace and regenerate buttons compare. Per-slot attribute locks are kept in attrLockDic and
 * sent with each regenerate request, and the equip event refreshes the view through UpdateView.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;

/// <summary>
/// Lives under a parent object that must carry MiracleUIEnhanceInfo, because InitComponent reads
/// that component from the parent. Every method shares the field state declared at the bottom,
/// above all currentPos, the lock dictionaries and the two scores.
/// </summary>
public class MiracleUIReAttr : MonoBehaviour {

    /// <summary>
    /// Safe to call repeatedly; SetReAttrInfo and SetCacheReAttrInfo both call it first, so callers
    /// never need to call it themselves.
    /// </summary>
    public void InitComponent() {
        // Without this guard a second call would append every widget to the row lists again and
        // rebind all handlers, so the row indexes used elsewhere would stop lining up.
        if (init) {
            return;
        }
        Transform tempTrans = transform;
        // Kept so UpdateView can ask the enhance panel to refresh its gem state after an equipment
        // change.
        m_enhance = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEnhanceInfo>(tempTrans.parent.gameObject);
        //描述根节点
        HelpNameRoot = tempTrans.FindChild("UI_StrenghBG").gameObject;
        //持有属性描述根节点
        UPReAttrRoot = tempTrans.FindChild("UI_UP").gameObject;
        //开始再生属性根节点
        StartRoot = tempTrans.FindChild("UI_StartRegeneration").gameObject;
        
        // All paths are relative to this transform; if a path is missing, FindChild returns null
        // and the following .gameObject or GetComponent call throws, so renaming prefab children
        // requires matching edits here.
        startReAttrButton = tempTrans.FindChild("UI_StartRegeneration/UI_Btn01").gameObject;
        openRuleObj = tempTrans.FindChild("UI_StrenghBG/Btn_Help").gameObject;
        ruleObj = tempTrans.FindChild("UI_StrenghBG/RuleCommonBG").gameObject;
        nameLabel = tempTrans.FindChild("UI_StrenghBG/Label").GetComponent<UILabel>();
        closeRuleObj = tempTrans.FindChild("UI_StrenghBG/RuleCommonBG/BG01/CloseBtn").gameObject;
        shelterObj = tempTrans.FindChild("UI_StrenghBG/RuleCommonBG/Shelter").gameObject;
        
        // Hidden at start; SetReAttrInfo turns it on only when the selected slot has no equipment.
        nullDataShowObj = tempTrans.FindChild("Lab_Selecet").gameObject;
        nullDataShowObj.SetActive(false);

        // Also hidden at start; SetReAttrInfo shows it for equipment whose base info has no
        // regeneration id, and toggles curCombatValueLab in the opposite direction.
        enhanceTipObj = tempTrans.FindChild("EnhanceTipLabel").gameObject;
        enhanceTipObj.SetActive(false);


        //持有属性根节点
        HaveCurReAttrObj = tempTrans.FindChild("UI_UP/PlaceInfoFrame/BasicProperty_BG").gameObject;
        attrNullLabel = tempTrans.FindChild("UI_UP/PlaceInfoFrame/BasicProperty_BG/LabelNull").GetComponent<UILabel>();
        // The empty-attribute text is set once here from a language id and is never changed later.
        attrNullLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1213);
        curCombatValueLab = tempTrans.FindChild("UI_UP/Label01/Label_CombatValue").GetComponent<UILabel>();

        // The new-result root stays hidden until the start button is clicked or the item already
        // holds cached attributes.
        NewReAttrRoot = tempTrans.FindChild("PlaceInfoFrame1").gameObject;
        NewReAttrRoot.SetActive(false);
        CacheReAttr = tempTrans.FindChild("PlaceInfoFrame1/BasicProperty_BG").gameObject;

        reAttrButton = tempTrans.FindChild("PlaceInfoFrame1/UI_Btn02").gameObject;
        replaceButton = tempTrans.FindChild("PlaceInfoFrame1/UI_Btn01").gameObject;
        nextCombatValueLab = tempTrans.FindChild("PlaceInfoFrame1/Label02/Label_CombatValue").GetComponent<UILabel>();

        needIcon = tempTrans.FindChild("PlaceInfoFrame1/ItemNeed/SpriteBG01/Sprite01").GetComponent<UISprite>();
        needCountLabel = tempTrans.FindChild("PlaceInfoFrame1/ItemNeed/SpriteBG01/Sprite01/Count").GetComponent<UILabel>();
        needIconQuality = tempTrans.FindChild("PlaceInfoFrame1/ItemNeed/SpriteBG01/UI_Quality").GetComponent<UISprite>();

        needIcon2 = tempTrans.FindChild("PlaceInfoFrame1/ItemNeed/SpriteBG02/Sprite02").GetComponent<UISprite>();
        needCountLabel2 = tempTrans.FindChild("PlaceInfoFrame1/ItemNeed/SpriteBG02/Sprite02/Count").GetComponent<UILabel>();
        needIconQuality2 = tempTrans.FindChild("PlaceInfoFrame1/ItemNeed/SpriteBG02/UI_Quality").GetComponent<UISprite>();

        cacheAttrNullLObjLabel = tempTrans.FindChild("PlaceInfoFrame1/Label_tips").gameObject;
        // Starts each initialisation with the start button in view rather than the new-result
        // panel.
        openCacheAttrPanel = false;
        // Builds the current-attribute rows BaseAttr01 to BaseAttr04; a list gets an entry only
        // when its child exists, and later code indexes all these lists with the same row index.
        for (uint i = 1; i <= attrCount; i++) {
            Transform current = tempTrans.FindChild("UI_UP/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr0" + i.ToString());
            if (current != null) {
                attrNameLabelList.Add(current.GetComponent<UILabel>());
            }
            current = tempTrans.FindChild("UI_UP/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr0" + i.ToString() + "/val1");
            if (current != null) {
                attrValueLabelList.Add(current.GetComponent<UILabel>());
            }
            current = tempTrans.FindChild("UI_UP/PlaceInfoFrame/BasicProperty_BG/Line0" + i.ToString());
            if (current != null) {
                attrLineObjList.Add(current.gameObject);
            }
            current = tempTrans.FindChild("UI_UP/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr0" + i.ToString() + "/Sprite");
            if (current != null) {
                attrSpriteList.Add(current.GetComponent<UISprite>());
            }
            current = tempTrans.FindChild("UI_UP/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr0" + i.ToString() + "/Sprite1");
            if (current != null) {
                attrLockObjList.Add(current.GetComponent<UISprite>());
                // Renames the lock sprite to its 1-based row number, for example "3" for the third
                // row; OnClickChangeLockState parses this name back into a zero-based index.
                current.name = i.ToString();
            }
            UIEventListener.Get(current.gameObject).onClick = OnClickChangeLockState;
        }

        // Builds the same row lists for the cached, not yet accepted attributes; for row i the
        // separator line is taken from Line0 with i + 1, so row 1 uses Line02.
        for (uint i = 1; i <= attrCount; i++) {
            Transform current = tempTrans.FindChild("PlaceInfoFrame1/BasicProperty_BG/Grid/BaseAttr0" + i.ToString());
            if (current != null) {
                cacheAttrNameLabelList.Add(current.GetComponent<UILabel>());
            }
            current = tempTrans.FindChild("PlaceInfoFrame1/BasicProperty_BG/Grid/BaseAttr0" + i.ToString() + "/val1");
            if (current != null) {
                cacheAttrValueLabelList.Add(current.GetComponent<UILabel>());
            }
            current = tempTrans.FindChild("PlaceInfoFrame1/BasicProperty_BG/Line0" + (i + 1).ToString());
            if (current != null) {
                cacheAttrLineObjList.Add(current.gameObject);
            }
            current = tempTrans.FindChild("PlaceInfoFrame1/BasicProperty_BG/Grid/BaseAttr0" + i.ToString() + "/Sprite");
            if (current != null) {
                cacheAttrSpriteList.Add(current.GetComponent<UISprite>());
            }
        }
        // Loads the row highlight effect asynchronously; the callback creates one hidden instance
        // per row under each name label, offset 131 units on x, so the effect lists stay empty
        // until the load finishes.
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_zaisheng/Fx_UI_zaisheng", MiracleEnumType.TargetType.FX, typeof(GameObject), delegate (Object asset) {
            // The Count checks stop a second callback from creating a second set of instances over
            // the first.
            if (asset != null && attrEffectList.Count <= 0) {
                for (int i = 0, len = attrNameLabelList.Count; i < len; i++) {
                    GameObject tempG = Object.Instantiate(asset) as GameObject;
                    tempG.transform.parent = attrNameLabelList[i].transform;
                    tempG.transform.localPosition = new Vector3(131, 0.0f, 0.0f);
                    tempG.transform.localScale = Vector3.one;
                    tempG.SetActive(false);
                    attrEffectList.Add(tempG);
                }
            }
            if (asset != null && cacheAttrEffectList.Count <= 0) {
                for (int i = 0, len = cacheAttrNameLabelList.Count; i < len; i++) {
                    GameObject tempG = Object.Instantiate(asset) as GameObject;
                    tempG.transform.parent = cacheAttrNameLabelList[i].transform;
                    tempG.transform.localPosition = new Vector3(131,0.0f,0.0f);
                    tempG.transform.localScale = Vector3.one;
                    tempG.SetActive(false);
                    cacheAttrEffectList.Add(tempG);
                }
            }
        });
        
        // The start button only swaps panels; the regenerate button bound below is the one that
        // sends a request.
        UIEventListener.Get(startReAttrButton).onClick = ClickStartReAttrButton;

        
        UIEventListener.Get(needIcon.gameObject).onClick = ShowNeedInfo;
        UIEventListener.Get(needIcon2.gameObject).onClick = ShowNeedInfo2;

        UIEventListener.Get(openRuleObj).onClick = ShowRule;
        UIEventListener.Get(closeRuleObj).onClick = CloseRule;
        // Clicking the shelter behind the rule panel closes it the same way as the close button.
        UIEventListener.Get(shelterObj).onClick = CloseRule;

        UIEventListener.Get(reAttrButton).onClick = ClickReAttrButton;
        UIEventListener.Get(replaceButton).onClick = ClickReplaceButton;
        // Set last, so if any lookup above throws, the next call tries the whole initialisation
        // again.
        init = true;
    }

    /// <summary>
    /// Asks for confirmation only when the cached result scores lower than the current one and the
    /// player has not turned that prompt off; for example, current 120 and cached 90 opens the box.
    /// On confirm, locks flagged for reset are cleared before the replace request goes out.
    /// </summary>
    public void ClickReplaceButton(GameObject go) {
        ShowProBox(nextReAttrScore < curReAttrScore && !Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIReAttr"), () => {
            CleanLockList();
            SendReplaceReAttrCmd();
        }, null);
    }

    /// <summary>
    /// With isShowBox false the action runs at once and no box appears; otherwise the confirm box
    /// receives action and noAction as its yes and no callbacks. The key "MiracleUIReAttr" passed
    /// to the box is the same key that callers check in twiceTipsHashSet.
    /// </summary>
    public void ShowProBox(bool isShowBox, System.Action action, System.Action noAction = null) {
        if (isShowBox) {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, (MiracleConfirmBox box) => {
                string str = InfoMgr<LanguageInfo>.Instance.GetInfo(6768).cn;
                // The format string gets null arguments, so any placeholders in the language text
                // become empty.
                box.ShowBox(string.Format(str, null, null), action, noAction, false, "MiracleUIReAttr", false, 0, "", "", "", NGUIText.Alignment.Center, true, 0.0f, false);
            });
            return;
        }
        action();
    }

    /// <summary>
    /// Sends the accept-cached-result request for the current slot and hero occupation; the view
    /// itself is not changed here.
    /// </summary>
    public void SendReplaceReAttrCmd() {
        MiracleUIManager.Instance.CloseItemBox();
        // currentPos stays -1 until SetReAttrInfo or SetCacheReAttrInfo has selected a slot, so
        // nothing is sent before that.
        if (currentPos != -1) {
            CmdItemReAttrConfirmReq reAttrConfirmReq = new CmdItemReAttrConfirmReq();
            reAttrConfirmReq.pos = (uint)currentPos;
            reAttrConfirmReq.occ = (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
            byte[] data = BaseMessage.Instance.GetData<CmdItemReAttrConfirmReq>(reAttrConfirmReq, 381);
            Net.NetClient.Instance.SendData(data, true);
        }
    }

    /// <summary>
    /// Sets openCacheAttrPanel so later SetReAttrInfo calls keep the new-result root visible
    /// instead of showing the start button again.
    /// </summary>
    public void ClickStartReAttrButton(GameObject go) {
        StartRoot.SetActive(false);
        NewReAttrRoot.SetActive(true);
        openCacheAttrPanel = true;
        SetCacheReAttrInfo(currentPos, false);
    }

    /// <summary>
    /// UpdateView is subscribed only while this panel is enabled, so equip events that arrive while
    /// it is hidden do not redraw it.
    /// </summary>
    public void OnEnable() {
        MiracleEventCenter.Instance.Register<MiracleItemBodyEquipEvt>(UpdateView);
    }

    public void OnDisable() {
        MiracleEventCenter.Instance.Unregister<MiracleItemBodyEquipEvt>(UpdateView);
        // Clearing this flag means that reopening the panel shows the start button again, unless
        // the item still holds cached attributes.
        openCacheAttrPanel = false;
    }

    /// <summary>
    /// Produces one of three views: an empty slot, an item that cannot be regenerated, or the full
    /// regeneration view. isUpgrade is true only when the call comes from an equip event, and it
    /// shows the new result with effects.
    /// </summary>
    public void SetReAttrInfo(int pos,bool isUpgrade = false) {
        InitComponent();
        // An unselected position of -1 converts to a very large uint, which no bodyData key is
        // expected to match.
        uint currentPosTemp = (uint)pos;
        currentPos = pos;
        // No equipment in this slot: only the "select" hint remains visible and all the other
        // roots are hidden.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey(currentPosTemp)) {
            if (enhanceTipObj.activeSelf) {
                enhanceTipObj.SetActive(false);
                curCombatValueLab.gameObject.SetActive(false);
            }
            if (!nullDataShowObj.activeSelf) {
                nullDataShowObj.SetActive(true);
            }
            if (StartRoot.activeSelf) {
                StartRoot.SetActive(false);
            }
            if (UPReAttrRoot.activeSelf) {
                UPReAttrRoot.SetActive(false);
            }
            if (NewReAttrRoot.activeSelf) {
                NewReAttrRoot.SetActive(false);
            }
            if (nameLabel.gameObject.activeSelf) {
                nameLabel.gameObject.SetActive(false);
            }
            return;
        }
        MiracleItemInfo itemInfoTemp = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, currentPosTemp);
        // If the slot holds data but no item is found, the method returns and the previous view
        // stays on screen.
        if (itemInfoTemp == null) {
            return;
        }

        EquipBaseInfo composeInfoTemp = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfoTemp.infoId);
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfoTemp.infoId);
        // The item name is tinted by the item's colour grade and shown above the regeneration
        // area.
        nameLabel.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemInfo.color);
        nameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
        if (!nameLabel.gameObject.activeSelf) {
            nameLabel.gameObject.SetActive(true);
        }
        if (!HelpNameRoot.activeSelf) {
            HelpNameRoot.SetActive(true);
        }
        if (nullDataShowObj.activeSelf) {
            nullDataShowObj.SetActive(false);
        }

        if (!UPReAttrRoot.activeSelf) {
            UPReAttrRoot.SetActive(true);
        }
        if (NewReAttrRoot.activeSelf) {
            NewReAttrRoot.SetActive(false);
        }

        // A positive reValueId marks equipment that supports regeneration; any other value, or
        // missing base info, takes the else branch and shows the enhance tip instead.
        if (composeInfoTemp != null && composeInfoTemp.reValueId > 0) {
            // The start button appears only while the player has not yet opened the new-result
            // panel.
            if (!openCacheAttrPanel && !StartRoot.activeSelf) {
                StartRoot.SetActive(true);
            }

            if (!HaveCurReAttrObj.activeSelf) {
                HaveCurReAttrObj.SetActive(true);
            }
            if (enhanceTipObj.activeSelf) {
                enhanceTipObj.SetActive(false);
                curCombatValueLab.gameObject.SetActive(true);
            }
        } else {
            if (HaveCurReAttrObj.activeSelf) {
                HaveCurReAttrObj.SetActive(false);
            }
            if (StartRoot.activeSelf) {
                StartRoot.SetActive(false);
            }
            if (!enhanceTipObj.activeSelf) {
                enhanceTipObj.SetActive(true);
                curCombatValueLab.gameObject.SetActive(false);
            }
            return;
        }

        // On an equip event the cached rows are drawn first, so notHaveCacheAttr is already up to
        // date when SetCurReAttrInfo uses it to choose whether the current rows flash.
        if (isUpgrade) {
            StartRoot.SetActive(false);
            NewReAttrRoot.SetActive(true);
            SetCacheReAttrInfo(currentPos, true);//设置有新属性时立即显示新结果
            SetCurReAttrInfo(isUpgrade, itemInfoTemp);
            return;
        }

        SetCurReAttrInfo(isUpgrade, itemInfoTemp);

        // Filling the cached rows also updates notHaveCacheAttr, nextReAttrScore, the replace
        // button state and the item costs.
        SetCacheReAttrInfo(currentPos, false);
        // A pending cached result forces the new-result panel open, even if the player has not
        // clicked start in this session.
        if (notHaveCacheAttr == false) {
            openCacheAttrPanel = true;
        }
        if (openCacheAttrPanel) {
            StartRoot.SetActive(false);
            NewReAttrRoot.SetActive(true);
            return;
        }
        
    }
    
    /// <summary>
    /// Fills each current-attribute row from the item's reAttr list by position, hides rows past
    /// the end of the list, sums curReAttrScore, and sets each row's lock icon according to the
    /// two-lock limit.
    /// </summary>
    public void SetCurReAttrInfo(bool isUpgrade, MiracleItemInfo itemInfoTemp) {
        curReAttrScore = 0;
        HaveCurReAttrObj.SetActive(true);
        attrNullLabel.gameObject.SetActive(false);
        List<ItemAttr> reAttrList = itemInfoTemp.reAttr;
        // Stays true only when no row is shown; it then selects the empty label instead of the
        // score.
        bool isHaveAttr = true;
        uint currentPosTemp = (uint)currentPos;
        for (int i = 0, len = attrNameLabelList.Count; i < len; i++) {
            if (reAttrList != null && reAttrList.Count > 0 && i < reAttrList.Count) {
                // The description row is looked up by attribute id and level; if none is found,
                // the row is hidden by the else branch below.
                ReAttrDesExInfo currentReAttrInfo = Singleton<ToolHelper>.Instance.GetReAttrDesExInfo((int)reAttrList[i].attrId, (int)reAttrList[i].attrLevle);
                if (currentReAttrInfo != null) {
                    string attrValue = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)reAttrList[i].attrId, (int)reAttrList[i].attrValue);
                    // The colour tag from the table opens the text and "[-]" closes it, which is
                    // NGUI's colour markup.
                    attrNameLabelList[i].text = currentReAttrInfo.attrNameColorStr + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(currentReAttrInfo.attrNameLanID) + "[-]";
                    // The row badge is chosen by the colour tag; a tag not listed here leaves
                    // whatever sprite the row already had.
                    switch (currentReAttrInfo.attrNameColorStr) {
                        case "[0EFD13]":
                            attrSpriteList[i].spriteName = "UIRegeneration_Lv";
                            break;
                        case "[CC20FE]":
                            attrSpriteList[i].spriteName = "UIRegeneration_Zi";
                            break;
                        case "[FFD739]":
                            attrSpriteList[i].spriteName = "UIRegeneration_Jin";
                            break;
                    }
                    attrValueLabelList[i].text = currentReAttrInfo.attrNameColorStr +
                    Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(currentReAttrInfo.attrDesLanID, attrValue) + "[-]";
                    attrNameLabelList[i].gameObject.SetActive(true);
                    attrValueLabelList[i].gameObject.SetActive(true);

                    if (i < attrLineObjList.Count) {
                        attrLineObjList[i].gameObject.SetActive(true);
                    }
                    // Current rows flash only on an equip event with no pending cached result,
                    // that is, after a result has been accepted.
                    if (isUpgrade && notHaveCacheAttr && attrEffectList[i] != null) {
                        attrEffectList[i].SetActive(true);
                    }
                    isHaveAttr = false;
                    curReAttrScore += currentReAttrInfo.reScore;

                    // At most two attributes per slot can be locked. A row's lock icon shows while
                    // fewer than two are locked, or when this row is one of the locked ones so it
                    // can be unlocked. With ids 5 and 9 locked, a row with id 7 hides its icon and
                    // a row with id 5 keeps it.
                    var isLockAllow = !attrLockDic.ContainsKey(currentPosTemp) || attrLockDic[currentPosTemp].Count < 2;
                    //若已经是被锁的属性，只能取消激活
                    if (attrLockDic.ContainsKey(currentPosTemp) && attrLockDic[currentPosTemp].Count >= 2 && attrLockDic[currentPosTemp].Contains(reAttrList[i].attrId)) {
                        isLockAllow = true;
                    }
                    ControlGameShow(attrLockObjList[i].gameObject, isLockAllow);
                    if (isLockAllow) {
                        var attrIsLock = attrLockDic.ContainsKey(currentPosTemp) && attrLockDic[currentPosTemp].Contains(reAttrList[i].attrId);
                        // Chooses the locked or unlocked sprite for the icon according to whether
                        // this row's attribute id is in the slot's lock list.
                        attrLockObjList[i].spriteName = attrIsLock ? "UI_TalentLock01" : "UI_TalentLock03";
                    }
                }
                else {
                    attrLockObjList[i].gameObject.SetActive(false);
                    attrNameLabelList[i].gameObject.SetActive(false);
                    attrValueLabelList[i].gameObject.SetActive(false);
                    if (i < attrLineObjList.Count) {
                        attrLineObjList[i].gameObject.SetActive(false);
                    }
                }
            }
            else {
                attrLockObjList[i].gameObject.SetActive(false);
                attrNameLabelList[i].gameObject.SetActive(false);
                attrValueLabelList[i].gameObject.SetActive(false);
                if (i < attrLineObjList.Count) {
                    attrLineObjList[i].gameObject.SetActive(false);
                }
            }
        }
        if (isUpgrade) {
            // Invoke finds the method by its name string, so renaming SetEffectFalse would leave
            // the effects showing.
            Invoke("SetEffectFalse", 1.0f);
        }

        if (isHaveAttr) {
            attrNullLabel.gameObject.SetActive(true);
            curCombatValueLab.gameObject.SetActive(false);
        } else {
            attrNullLabel.gameObject.SetActive(false);
            curCombatValueLab.gameObject.SetActive(true);
            // The shown number is the plain sum of each row's reScore from the description table.
            curCombatValueLab.text = curReAttrScore.ToString();
        }
    }

    /// <summary>
    /// Fills the cached rows in the same way as SetCurReAttrInfo, then updates the replace button
    /// and the item costs. The score is reset before the early returns, so an empty slot leaves
    /// nextReAttrScore at 0.
    /// </summary>
    public void SetCacheReAttrInfo(int pos, bool isUpgrade = false) {
        nextReAttrScore = 0;
        InitComponent();
        uint currentPosTemp = (uint)pos;
        currentPos = pos;
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey(currentPosTemp)) {
            return;
        }
        MiracleItemInfo itemInfoTemp = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, currentPosTemp);
        if (itemInfoTemp == null) {
            return;
        }
        EquipBaseInfo composeInfoTemp = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfoTemp.infoId);

        List<ItemAttr> cacheAttr = itemInfoTemp.cacheReattr;
        // Assumed empty until at least one cached row is drawn; the replace button and
        // SetReAttrInfo both depend on this flag.
        notHaveCacheAttr = true;
        for (int i = 0, len = cacheAttrNameLabelList.Count; i < len; i++) {
            if (cacheAttr != null && cacheAttr.Count > 0 && i < cacheAttr.Count) {
                ReAttrDesExInfo currentReAttrInfo = Singleton<ToolHelper>.Instance.GetReAttrDesExInfo((int)cacheAttr[i].attrId, (int)cacheAttr[i].attrLevle);
                if (currentReAttrInfo != null) {
                    string attrValue = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)cacheAttr[i].attrId, (int)cacheAttr[i].attrValue);
                    cacheAttrNameLabelList[i].text = currentReAttrInfo.attrNameColorStr + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(currentReAttrInfo.attrNameLanID) + "[-]";
                    switch (currentReAttrInfo.attrNameColorStr) {
                        case "[0EFD13]":
                            cacheAttrSpriteList[i].spriteName = "UIRegeneration_Lv";
                            break;
                        case "[CC20FE]":
                            cacheAttrSpriteList[i].spriteName = "UIRegeneration_Zi";
                            break;
                        case "[FFD739]":
                            cacheAttrSpriteList[i].spriteName = "UIRegeneration_Jin";
                            break;
                    }

                    cacheAttrValueLabelList[i].text = currentReAttrInfo.attrNameColorStr +
                    Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(currentReAttrInfo.attrDesLanID, attrValue) + "[-]";

                    cacheAttrNameLabelList[i].gameObject.SetActive(true);
                    cacheAttrValueLabelList[i].gameObject.SetActive(true);
                    if (i < cacheAttrLineObjList.Count) {
                        cacheAttrLineObjList[i].gameObject.SetActive(true);
                    }
                    // Cached rows flash whenever isUpgrade is set, which happens after a new roll
                    // arrives through UpdateView.
                    if (isUpgrade && cacheAttrEffectList[i] != null) {
                        cacheAttrEffectList[i].SetActive(true);
                    }
                    notHaveCacheAttr = false;
                    nextReAttrScore += currentReAttrInfo.reScore;
                }
                else {
                    cacheAttrNameLabelList[i].gameObject.SetActive(false);
                    cacheAttrValueLabelList[i].gameObject.SetActive(false);
                    if (i < cacheAttrLineObjList.Count) {
                        cacheAttrLineObjList[i].gameObject.SetActive(false);
                    }
                }
            }
            else {
                cacheAttrNameLabelList[i].gameObject.SetActive(false);
                cacheAttrValueLabelList[i].gameObject.SetActive(false);
                if (i < cacheAttrLineObjList.Count) {
                    cacheAttrLineObjList[i].gameObject.SetActive(false);
                }
            }
        }
        if (isUpgrade) {
            // Hidden again after one second by a name-based Invoke, the same way as the current
            // rows.
            Invoke("SetCacheEffectFalse", 1.0f);
        }
        if (notHaveCacheAttr) {
            cacheAttrNullLObjLabel.gameObject.SetActive(true);
            nextCombatValueLab.gameObject.SetActive(false);
        } else {
            cacheAttrNullLObjLabel.gameObject.SetActive(false);
            nextCombatValueLab.gameObject.SetActive(true);
            nextCombatValueLab.text = nextReAttrScore.ToString();
        }
        // With no cached result the replace button is greyed and its collider is turned off, so
        // ClickReplaceButton cannot fire.
        SetIconGray(notHaveCacheAttr);
        // The costs are recomputed on every refresh because they depend on the current lock count
        // as well as the backpack.
        SetNeedIconInfo(composeInfoTemp);
    }

    /// <summary>
    /// Besides the replace button, this also switches the cached list, the empty tip and the cached
    /// score between visible and hidden.
    /// </summary>
    public void SetIconGray(bool notHaveCacheAttr) {
        UISprite replaceSprite = replaceButton.GetComponent<UISprite>();
        if (notHaveCacheAttr) {
            cacheAttrNullLObjLabel.gameObject.SetActive(true);
            nextCombatValueLab.gameObject.SetActive(false);
            CacheReAttr.gameObject.SetActive(false);
            // Greying is done by swapping the sprite's atlas to a grey version rather than by
            // changing a colour, and the normal atlas is swapped back below.
            replaceSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(replaceSprite.atlas);
            replaceButton.GetComponent<BoxCollider>().enabled = false;
        } else {
            cacheAttrNullLObjLabel.gameObject.SetActive(false);
            nextCombatValueLab.gameObject.SetActive(true);
            CacheReAttr.gameObject.SetActive(true);
            replaceSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(replaceSprite.atlas);
            replaceButton.GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// 设置属性再生需要显示的道具信息
    /// </summary>
    public void SetNeedIconInfo(EquipBaseInfo equipInfo) {
        // Every reNeeds entry is split on '#' and flattened in order into one id list; a part that
        // is not numeric makes int.Parse throw.
        string[] lvNeed1 = equipInfo.reNeeds;
        List<int> lvNeed1List = new List<int>();
        for (int i = 0; i < lvNeed1.Length; i++) {
            string[] levelStr = lvNeed1[i].Split('#');
            for (int j = 0; j < levelStr.Length; j++) {
                lvNeed1List.Add(int.Parse(levelStr[j]));
            }
        }
        int curIndex = 0;
        int curReNeedId = 0;
        // Picks the first positive id the backpack holds. For example, ["101#102","103"] with none
        // of 101 and three of 102 gives needId 102 and the label "3/1". If none is held, index 0
        // is kept and the count shows 0.
        for (int i = 0, len = lvNeed1List.Count; i < len; i++) {
            if (lvNeed1List[i] > 0) {
                curReNeedId = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(lvNeed1List[i]);
                if (curReNeedId > 0) {
                    curIndex = i;
                    break;
                }
            }
        }
        needId = lvNeed1List[curIndex];
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(needId);
        if (itemInfo != null) {
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, needIconQuality);
            needIcon.spriteName = itemInfo.icon;
            // A regeneration always shows a need of one of these items; the label turns the
            // shortage colour only when none is held.
            needCountLabel.text = curReNeedId.ToString() + "/1";
            needCountLabel.color = curReNeedId > 0 ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        }

        var currentPosTemp = (uint)currentPos;
        var needShowLock = attrLockDic.ContainsKey(currentPosTemp) && attrLockDic[currentPosTemp].Count > 0;
        // Reset before the check, so with no locks needId2 is 0 and ClickReAttrButton skips its
        // lock-item test.
        costNum2 = 0;
        needId2 = 0;
        if (needShowLock) {
            DebugUtil.Log("lock count " + attrLockDic[currentPosTemp].Count);
            var attrLockIDList = attrLockDic[currentPosTemp];
            // lockReValueCost holds tiers separated by '|': the first is used for one lock, the
            // second for two or more. Within a tier, '#' part 1 is the item id and part 2 the
            // count, and part 0 is not read; so "x#2001#5" means five of item 2001.
            var costTableStrArr = equipInfo.lockReValueCost.Split('|');
            var currentCostStr = costTableStrArr[0];
            //锁定属性从1>=2的时候，显示更高的消耗
            if (attrLockIDList.Count > 1) {
                currentCostStr = costTableStrArr[1];
            }
            var costStrList = currentCostStr.Split('#');
            needId2 = int.Parse(costStrList[1]);
            costNum2 = int.Parse(costStrList[2]);
        }

        // The second cost slot appears only when something is locked; the two icons then sit side
        // by side at x -45 and 45, otherwise the first is centred.
        ControlGameShow(needIcon2.transform.parent.gameObject, needShowLock);
        if (needShowLock) {
            needIcon.transform.parent.localPosition = new Vector3(-45f, -89, 0f);
            needIcon2.transform.parent.localPosition = new Vector3(45f, -89, 0f);
            itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(needId2);
            if (itemInfo != null) {
                // curReNeedId is reused here to hold the count of the lock item, and the label
                // turns the shortage colour when that count is below costNum2.
                curReNeedId = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needId2);
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, needIconQuality2);
                needIcon2.spriteName = itemInfo.icon;
                needCountLabel2.text = curReNeedId.ToString() + "/" + costNum2;
                needCountLabel2.color = curReNeedId >= costNum2 ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            }
        } else {
            needIcon.transform.parent.localPosition = new Vector3(0, -89, 0f);
        }
    }
    /// <summary>
    /// 控制游戏物体显示
    /// </summary>
    public void ControlGameShow(GameObject go, bool isShow) {
        // Calls SetActive only on an actual change, which avoids repeated enable and disable
        // callbacks.
        if (go.activeSelf != isShow) {
            go.SetActive(isShow);
        }
    }

    /// <summary>
    /// 属性再生显示属性战力
    /// 
    /// 显示属性 = 基础属性+属性强化增加的基础属性+属性再生增加的属性
    /// 
    /// 计算前四属性战力的时候，根据显示属性值 * 属性战力换算率 直接算出
    /// 特别的 效果加成属性战力对应额外特殊计算 根据技能都变化计算技能的战力增加。
    /// 正常是：战力= 显示属性值 * 强化百分比 * 属性战力强化增加率 *属性战力转化率
    /// 当有属性战力增加率增加的时候 应该是：属性再生获得的属性战力 = 1个总属性   * 强化百分比 * 属性战力强化增加率 * 属性战力转化率 
    /// </summary>
    public int CulReAttrCombatValue(MiracleItemInfo itemInfoTemp, int formulaType, int attrId, int value, int pos) {
        // Returns 0 for a negative slot, for missing table rows, and for any formulaType other
        // than 1, 2 or 3.
        int combatValue = 0;
        if (pos < 0) {
            return combatValue;
        }
        // Type 3 measures the combat gain of raising each listed skill by value levels. Table keys
        // are skill id * 1000 + level, so skill 12 at level 3 with value 2 compares rows 12003 and
        // 12005. The assignment inside the loop means the last matching skill sets the result.
        if (formulaType == 3) {
            //特殊属性
            SpecialAttrInfo specialAttrInfo = InfoMgr<SpecialAttrInfo>.Instance.InfoDic[attrId];
            if (specialAttrInfo == null) {
                return combatValue;
            }
            for (int i = 0; i < specialAttrInfo.param.Length; i++) {
                int viceAttrID = specialAttrInfo.param[i];
                if (viceAttrID <= 0) {//为了复用增加的无用属性
                    continue;
                }

                SkillData skillData;
                // Active skills are checked first and passive skills second; a skill that is in
                // neither is skipped.
                if(!Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.TryGetValue(viceAttrID, out skillData) 
                    && !Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.TryGetValue(viceAttrID, out skillData)) {
                    continue;
                }
                if (skillData == null) {
                    continue;
                }
                SkillStrongInfo strongInfo = InfoMgr<SkillStrongInfo>.Instance.InfoDic[viceAttrID * 1000 + (int)skillData.lev];
                if (strongInfo == null) {
                    continue;
                }
                SkillStrongInfo valueStrongInfo = InfoMgr<SkillStrongInfo>.Instance.InfoDic[viceAttrID * 1000 + (int)skillData.lev + value];
                if (valueStrongInfo == null) {
                    continue;
                }
                combatValue = valueStrongInfo.combatValueUp - strongInfo.combatValueUp;
            }
        } else {
            AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.InfoDic[attrId];
            if (attrInfo == null) {
                return combatValue;
            }
            //这里是强化的比例 因为再生出来的属性值都是要通过强化比例进行加成后相加的
            var rate = value * 0.0001f;
            if (formulaType == 1) {
                if (attrId == (int)Proto.AttrType.Attr_ReValue) {
                    // Attr_ReValue adds rate times each base attribute, with percentage attributes
                    // scaled by 0.01 first; a base value of 1000 at rate 0.05 adds 50.
                    foreach (var item in itemInfoTemp.baseAttrs) {
                        combatValue += (int)(item.Value * (Singleton<ToolHelper>.Instance.IsPercent((AttrType)item.Key) ? 0.01f : 1.0f) * rate);
                    }
                } else if (attrId == (int)Proto.AttrType.Attr_valuePro) {
                    // Attr_valuePro applies rate to the enhanced total: each base value times (1 +
                    // addRate/10000), plus the enhance table's flat value times the slot rate and
                    // pcsUpRate, divided by 10000, rounded up.
                    var totalCount = 0.0f;
                    Proto.BodyPositionData bodyPositionData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)pos];
                    var bodyEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation)[(uint)pos];
                    // The enhance row key is level * 10 + step, so level 5 step 2 reads row 52;
                    // without a row, no total is built and the result is 0.
                    EnhanceInfo enhanceInfo = InfoMgr<EnhanceInfo>.Instance.GetInfo((int)bodyPositionData.enhancelvl * 10 + (int)bodyPositionData.enhanceStep);
                    var equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyEquip.infoId);
                    var pcsUpRate = 1;
                    // Equipment whose position is 3 doubles the flat enhance part.
                    if (equipInfo.position == 3) {
                        pcsUpRate = 2;
                    }

                    var posRate = 1.0f;
                    if (enhanceInfo != null) {
                        posRate = GetEnhanceRate(enhanceInfo, (Proto.BodyPosition)pos);
                    }
                    if (enhanceInfo != null) {
                        foreach (var item in itemInfoTemp.baseAttrs) {
                            totalCount += (float)itemInfoTemp.baseAttrs[item.Key] * (1.0f + enhanceInfo.addRate / 10000f) + GetBaseValue((uint)item.Key, enhanceInfo) * pcsUpRate * posRate / 10000f;
                        }
                    }
                    combatValue = Mathf.CeilToInt(totalCount * rate);
                } else if (attrId == (int)Proto.AttrType.Attr_powerValue) {//战力属性
                    Proto.BodyPositionData bodyPositionData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)pos];
                    if (bodyPositionData == null) {
                        return combatValue;
                    }
                    var bodyEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation)[(uint)pos];
                    if (bodyEquip == null) {
                        return combatValue;
                    }
                    var equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyEquip.infoId);
                    if (equipInfo == null) {
                        return combatValue;
                    }
                    var attrValue = 0;
                    // The append-attribute row is chosen by the slot's powerOnlvl, and the column
                    // by the equipment's appedAttr; other attribute types leave the value at 0.
                    var equipAppandAttrInfo = InfoMgr<EquipAppendAttrInfo>.Instance.GetInfo((int)bodyPositionData.powerOnlvl);
                    if (equipAppandAttrInfo != null) {
                        switch (equipInfo.appedAttr) {
                            case (int)Proto.AttrType.Attr_life:
                                attrValue = equipAppandAttrInfo.life;
                                break;
                            case (int)Proto.AttrType.Attr_minAtk:
                                attrValue = equipAppandAttrInfo.minatk;
                                break;
                            case (int)Proto.AttrType.Attr_maxAtk:
                                attrValue = equipAppandAttrInfo.maxatk;
                                break;
                            case (int)Proto.AttrType.Attr_phyDef:
                                attrValue = equipAppandAttrInfo.phydef;
                                break;
                            case (int)Proto.AttrType.Attr_magDef:
                                attrValue = equipAppandAttrInfo.magdef;
                                break;
                            case (int)Proto.AttrType.Attr_dodge:
                                attrValue = equipAppandAttrInfo.dodge;
                                break;
                            case (int)Proto.AttrType.Attr_shot:
                                attrValue = equipAppandAttrInfo.shot;
                                break;
                            default:
                                break;
                        }
                    }
                    //战力属性特殊计算
                    combatValue = Mathf.CeilToInt(attrValue * rate);
                } else if (attrId == (int)Proto.AttrType.Attr_GemAtt && Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey((uint)pos)) {//宝石
                    Proto.BodyPositionData bodyPositionData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)pos];
                    for (int i = 0; i < bodyPositionData.gemInfoId.Count; i++) {
                        ItemInfo gemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)(bodyPositionData.gemInfoId[i]));
                        combatValue += Mathf.CeilToInt(gemInfo.attrval * (Singleton<ToolHelper>.Instance.IsPercent((AttrType)gemInfo.attrId) ? 0.01f : 1) * rate);
                    }
                }

            } else if (formulaType == 2) {
                // Type 2 scales the attribute's perCombatRate, read in ten-thousandths, by rate
                // and by the hero-level combat standard, then truncates to int.
                LevelInfo levelInfo = InfoMgr<LevelInfo>.Instance.InfoDic[(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level];
                if (levelInfo == null) {
                    return combatValue;
                }
                combatValue = (int)(attrInfo.perCombatRate * 0.0001f * rate * levelInfo.CombatLvStandard);
            }
        }
        return combatValue;
    }

    /// <summary>
    /// Reads the column for the given body slot and divides it by 10000, so a head value of 15000
    /// becomes 1.5; a slot not listed gives 1/10000.
    /// </summary>
    public float GetEnhanceRate(EnhanceInfo current, Proto.BodyPosition pos) {
        float enhanceRate = 1f;
        switch (pos) {
            case Proto.BodyPosition.BodyPosition_Head:
                enhanceRate = current.head;
                break;
            case Proto.BodyPosition.BodyPosition_Neck:
                enhanceRate = current.neck;
                break;
            case Proto.BodyPosition.BodyPosition_WeaponLeft:
                enhanceRate = current.leftWeapon;
                break;
            case Proto.BodyPosition.BodyPosition_WeaponRight:
                enhanceRate = current.rightWeapon;
                break;
            case Proto.BodyPosition.BodyPosition_Armor:
                enhanceRate = current.armor;
                break;
            case Proto.BodyPosition.BodyPosition_Hand:
                enhanceRate = current.hand;
                break;
            case Proto.BodyPosition.BodyPosition_RingLeft:
                enhanceRate = current.leftRing;
                break;
            case Proto.BodyPosition.BodyPosition_RingRight:
                enhanceRate = current.rightRing;
                break;
            case Proto.BodyPosition.BodyPosition_Leg:
                enhanceRate = current.leg;
                break;
            case Proto.BodyPosition.BodyPosition_Boot:
                enhanceRate = current.shoot;
                break;
        }
        return enhanceRate * 1f / 10000f;
    }

    /// <summary>
    /// Maps an attribute type to the matching flat column of the enhance row; any other type
    /// contributes 0.
    /// </summary>
    public int GetBaseValue(uint key, EnhanceInfo curr) {
        switch (key) {
            case (uint)Proto.AttrType.Attr_life:
                return curr.lifeup;
            case (uint)Proto.AttrType.Attr_minAtk:
                return curr.minattk;
            case (uint)Proto.AttrType.Attr_maxAtk:
                return curr.maxattk;
            case (uint)Proto.AttrType.Attr_phyDef:
                return curr.phydef;
            case (uint)Proto.AttrType.Attr_magDef:
                return curr.magdef;
            case (uint)Proto.AttrType.Attr_shot:
                return curr.hitrate;
            case (uint)Proto.AttrType.Attr_dodge:
                return curr.dodgerate;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Called only through Invoke by name, one second after an upgrade refresh.
    /// </summary>
    public void SetEffectFalse() {
        for (int i = 0; i < attrEffectList.Count; i++) {
            if (attrEffectList[i].activeSelf) {
                attrEffectList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Called only through Invoke by name; it hides the cached-row effects that are still active.
    /// </summary>
    public void SetCacheEffectFalse() {
        for (int i = 0; i < attrEffectList.Count; i++) {
            if (cacheAttrEffectList[i].activeSelf) {
                cacheAttrEffectList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clearing the reset flag here means that locks changed while a cached result was showing
    /// survive a later replace, once a new roll has been requested.
    /// </summary>
    public void ClickReAttrButton(GameObject go) {
        var currentPosTemp = (uint)currentPos;
        if (attrReSetLockDic.ContainsKey(currentPosTemp) && attrReSetLockDic[currentPosTemp] ) {
            attrReSetLockDic[currentPosTemp] = false;
        }
        MiracleUIManager.Instance.CloseItemBox();
        // A slot must be selected, a regeneration item chosen and at least one of it held;
        // otherwise an error tip is shown and nothing is sent.
        if (currentPos != -1 && needId != -1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needId) > 0) {

            //总属性不一致
            if (nextReAttrScore > curReAttrScore && _reAsk) {
                ShowProBox(!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIReAttr"), () => {
                    SendReplaceReAttrCmd();
                    _reAsk = true;
                }, () => {
                    _reAsk = false;
                });
            }
            //锁定道具不足
            else if (needId2 > 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needId2) < costNum2) {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(needId2);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIPlayerInfo, () => {
                    SetReAttrInfo(currentPos);
                }, true);
            //正常再生
            } else {
                // Sends the roll; _reAsk goes back to true so the next better result prompts
                // again.
                OnCmdItemUseReGemReq();
                _reAsk = true;
            }
            
        }
        else {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1214));
        }
    }

    /// <summary>
    /// Builds the roll request with the slot, the occupation and the chosen regeneration item, and
    /// appends every locked attribute id for the slot in lock order.
    /// </summary>
    public void OnCmdItemUseReGemReq() {
        CmdItemUseReGemReq reGem = new CmdItemUseReGemReq();
        reGem.pos = (uint)currentPos;
        reGem.occ = (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        reGem.reGemId = (uint)needId;

        var currentPesTemp = (uint)currentPos;
        if (attrLockDic.ContainsKey(currentPesTemp)) {
            string tempStr = "lock attrId ";
            var lockDic = attrLockDic[currentPesTemp];
            for (int i = 0; i < lockDic.Count; i++) {
                reGem.lockAttrs.Add(lockDic[i]);
                tempStr += lockDic[i].ToString() + " - ";
            }
            DebugUtil.Log(tempStr);
        }
        byte[] data = BaseMessage.Instance.GetData<CmdItemUseReGemReq>(reGem, 380);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Runs for every equip event while enabled. It first refreshes the player info enhance view,
    /// and redraws this panel with effects only when the event's slot is the one shown here.
    /// </summary>
    public void UpdateView(object _, MiracleItemBodyEquipEvt evt) {
        MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo).m_enhanceInfo.ShowBodyItemInfo(Singleton<MiracleHero>.Instance.showOccupation, currentPos, true);

        if (currentPos == evt.pos) {
            SetReAttrInfo(currentPos, true);
        }
        MiracleUIPlayerInfo playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
        if (null != playerInfo) {
            playerInfo.RefreshEnchanceTipState();
        }
        // Lets the parent enhance panel update its gem state for regeneration after the change.
        m_enhance.UpdateBodyGemStateReAttr();
    }

    /// <summary>
    /// Opens the source or purchase box for the regeneration item chosen in SetNeedIconInfo; the
    /// callback does nothing.
    /// </summary>
    public void ShowNeedInfo(GameObject go) {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(needId);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIPlayerInfo, () => {
        }, true);
    }
    /// <summary>
    /// Same as ShowNeedInfo, but for the lock-cost item; it opens with needId2 as it stands, which
    /// is 0 when nothing is locked.
    /// </summary>
    public void ShowNeedInfo2(GameObject go) {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(needId2);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIPlayerInfo, () => {
        }, true);
    }

    public void ShowRule(GameObject go) {
        if (!ruleObj.activeSelf) {
            ruleObj.SetActive(true);
        }
    }

    public void CloseRule(GameObject go) {
        if (ruleObj.activeSelf) {
            ruleObj.SetActive(false);
        }
    }

    /// <summary>
    /// Ignored while the start button is still showing. Clicks closer than 1.5 real-time seconds
    /// apart only show a tip, and lastClickTime advances only on an accepted click.
    /// </summary>
    public void OnClickChangeLockState(GameObject go) {
        if (StartRoot.activeSelf) {
            return;
        }
        if (Time.realtimeSinceStartup - lastClickTime < 1.5f) {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510));
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        // Turns the sprite name set in InitComponent back into a row index, so "2" becomes index 1
        // in reAttr.
        var index = int.Parse(go.name) - 1;
        uint currentPosTemp = (uint)currentPos;//currentPos
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey(currentPosTemp)) {
            MiracleItemInfo itemInfoTemp = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(
                Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, currentPosTemp);
            if (itemInfoTemp != null) {
                var attrId = itemInfoTemp.reAttr[index].attrId;

                var isCurrentAttrLock = attrLockDic.ContainsKey(currentPosTemp) && attrLockDic[currentPosTemp].Contains(attrId);
                // Locking asks for confirmation unless the "MiracleUIReAttrLock" prompt is turned
                // off; unlocking always happens at once. The two-lock limit is kept only by
                // SetCurReAttrInfo hiding the icons.
                if (!isCurrentAttrLock) {
                    if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIReAttrLock")) {
                        // The box is placed at z -800, which puts it in front of this panel.
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, new Vector3(0f, 0f, -800), (MiracleConfirmBox box) => {
                            string str = Singleton<MiracleLanguageManager>.Instance.GetText(13007);
                            box.ShowBox(str, () => {
                                ConfirmLock(true, currentPosTemp, attrId);
                                DebugUtil.Log("LockAttrReq " + index + " attrId " + attrId);
                            }, null, true, "MiracleUIReAttrLock", false, 0, "", "", "", NGUIText.Alignment.Center, true, 0.0f, false);
                        });
                    } else {
                        ConfirmLock(true, currentPosTemp, attrId);
                        DebugUtil.Log("LockAttrReq " + index + " attrId " + attrId);
                    }
                } else {
                    ConfirmLock(false, currentPosTemp, attrId);
                    DebugUtil.Log("UnLockAttrReq " + index + " attrId " + attrId);
                }
            }
        }
    }

    /// <summary>
    /// Updates the slot's lock list without adding an id twice, then redraws through SetReAttrInfo,
    /// which also recomputes the lock cost.
    /// </summary>
    public void ConfirmLock(bool isLock, uint p, uint attrId) {
        //不可点击操作
        if (CacheReAttr.activeSelf) {
            if (attrReSetLockDic.ContainsKey(p)) {
                attrReSetLockDic[p] = true;
            }else {
                attrReSetLockDic.Add(p, true);
            }
        }
        //设置属性锁定
        if (isLock) {
            if (attrLockDic.ContainsKey(p)) {
                if (!attrLockDic[p].Contains(attrId)) {
                    attrLockDic[p].Add(attrId);
                }
            } else {
                attrLockDic.Add(p, new List<uint>() {
                    attrId
                });
            }
        } else {
            if (attrLockDic.ContainsKey(p) && attrLockDic[p].Contains(attrId)) {
                attrLockDic[p].Remove(attrId);
            }
        }
        SetReAttrInfo(currentPos, false);
    }

    /// <summary>
    /// Drops the slot's whole lock list only when ConfirmLock marked it and no roll has been
    /// requested since; the flag is reset in either case.
    /// </summary>
    public void CleanLockList() {
        var currentPosTemp = (uint)currentPos;//currentPos
        if (attrReSetLockDic.ContainsKey(currentPosTemp)&& attrReSetLockDic[currentPosTemp]) {
            attrReSetLockDic[currentPosTemp] = false;
            if (attrLockDic.ContainsKey(currentPosTemp)) {
                attrLockDic.Remove(currentPosTemp);
                DebugUtil.Log("CleanLockList currentPos " + currentPosTemp);
            }
        }
    }

    /// <summary>
    /// Number of attribute rows in each list; both InitComponent loops run from 1 to this value.
    /// </summary>
    private readonly uint attrCount = 4;
    private List<UILabel> attrNameLabelList = new List<UILabel>();
    private List<UILabel> attrValueLabelList = new List<UILabel>();
    private List<GameObject> attrLineObjList = new List<GameObject>();
    private List<UISprite> attrSpriteList = new List<UISprite>();//ui_regeneration

    private List<UISprite> attrLockObjList = new List<UISprite>();

    /// <summary>
    /// Maps a slot, as the uint of currentPos, to its locked attribute ids in lock order; entries
    /// stay when the player switches slots and are sent in every roll request.
    /// </summary>
    private Dictionary<uint, List<uint>> attrLockDic = new Dictionary<uint, List<uint>>();
    /// <summary>
    /// Per-slot flag set by ConfirmLock while a cached result is visible and cleared by a roll or
    /// by CleanLockList.
    /// </summary>
    private Dictionary<uint, bool> attrReSetLockDic = new Dictionary<uint, bool>();

    private List<UILabel> cacheAttrNameLabelList = new List<UILabel>();
    private List<UILabel> cacheAttrValueLabelList = new List<UILabel>();
    private List<GameObject> cacheAttrLineObjList = new List<GameObject>();
    private List<UISprite> cacheAttrSpriteList = new List<UISprite>();//ui_regeneration
    
    /// <summary>
    /// -1 means no slot has been selected yet; the send and lock paths check or convert this value.
    /// </summary>
    private int currentPos = -1;
    /// <summary>
    /// Stays -1 until SetNeedIconInfo first runs, which makes ClickReAttrButton refuse to send.
    /// </summary>
    private int needId = -1;
    /// <summary>
    /// Set to 0 by SetNeedIconInfo when nothing is locked, which turns off the lock-item check.
    /// </summary>
    private int needId2 = -1;
    /// <summary>
    /// True while the item has no cached result; it controls the replace button, the panel choice
    /// and the current-row effects.
    /// </summary>
    private bool notHaveCacheAttr = true;
    /// <summary>
    /// Filled by the asset-load callback in InitComponent, one effect per row, in row order.
    /// </summary>
    private List<GameObject> attrEffectList = new List<GameObject>();
    private List<GameObject> cacheAttrEffectList = new List<GameObject>();

    /// <summary>
    /// Whether ClickReAttrButton should offer to accept a better unaccepted result before rolling
    /// again.
    /// </summary>
    private bool _reAsk = true;

    private MiracleUIEnhanceInfo m_enhance;
    //提示面板类型  是否显示则数据有或没有
    private GameObject nullDataShowObj;
    private GameObject enhanceTipObj;
    //描述属性
    private GameObject HelpNameRoot;
    //属性
    private GameObject UPReAttrRoot;
    //再生引负责开始按钮 
    private GameObject StartRoot;
    //属性再生开始时要改变属性那么下面根节点变为该根节点
    private GameObject NewReAttrRoot;
    //再生时的属性显示列表
    private GameObject HaveCurReAttrObj;
    //是否打开新属性
    private bool openCacheAttrPanel;

    //替换之后的属性提示
    private GameObject cacheAttrNullLObjLabel;
    private GameObject CacheReAttr;
    private UILabel attrNullLabel;
    private GameObject startReAttrButton;
    private GameObject reAttrButton;
    private GameObject replaceButton;

    private UISprite needIcon;
    private UISprite needIconQuality;
    private UILabel needCountLabel;
    private UISprite needIcon2;
    private UISprite needIconQuality2;
    private UILabel needCountLabel2;
    private UILabel nameLabel;
    
    private GameObject openRuleObj;
    private GameObject ruleObj;
    private GameObject closeRuleObj;
    private GameObject shelterObj;
    private UILabel curCombatValueLab;
    private UILabel nextCombatValueLab;
    /// <summary>
    /// How many lock items the next roll needs, from the lockReValueCost tier; 0 when nothing is
    /// locked.
    /// </summary>
    int costNum2 = 0;


    /// <summary>
    /// Set at the end of InitComponent so later calls return at once.
    /// </summary>
    private bool init = false;


    /// <summary>
    /// Sums of reScore for the current and cached rows, compared by the replace and regenerate
    /// handlers.
    /// </summary>
    private int curReAttrScore;
    private int nextReAttrScore;

    /// <summary>
    /// Real-time stamp of the last accepted lock click, used for the 1.5-second throttle.
    /// </summary>
    private float lastClickTime = 0;
}
