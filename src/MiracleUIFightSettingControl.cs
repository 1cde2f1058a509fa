/*
 * Drives an NGUI panel for five saved battle configuration pages: it shows what each page holds,
 * lets the player unlock, rename, apply or overwrite a page, and sends those requests through
 * MiracleFightSettingData. ShowMenu is the entry point; it runs Init once to cache child widgets,
 * wire click handlers and parse unlock prices, then selects a page and refreshes both the detail
 * area (UpdateInfo) and the tab captions (UpdatePageInfo). Clicking a tab either switches pages
 * or, for a locked tab, opens a purchase prompt. Renaming is a two-step sub-panel whose state
 * lives in rename and defaultName. Apply and overwrite share one three-second click throttle and
 * each asks for confirmation first.
 */
using System;
using UnityEngine;

public class MiracleUIFightSettingControl : MonoBehaviour
{
    /// <summary>
    /// Unlock price per unlock step, filled in Init and indexed by
    /// MiracleFightSettingData.OpenIndex; OnClickChangePage only handles price types 1 and 2.
    /// </summary>
    private int[] unlockCostType = new int[5];
    private uint[] unlockCostNum = new uint[5];
    /// <summary>
    /// Set by Init so ShowMenu runs the widget lookup and handler wiring only once per component.
    /// </summary>
    private bool hasInit;
    /// <summary>
    /// One-based page number; every per-page array and ConfigList lookup uses curPage - 1.
    /// </summary>
    public int curPage = 1;
    /// <summary>
    /// Tab widgets for pages 1 to 5; each tab has two caption labels, and UpdatePageInfo writes the
    /// same text to both.
    /// </summary>
    public UIToggle[] btnToggleStr = new UIToggle[5];
    public UILabel[] bntNameLabStr = new UILabel[5];
    public UILabel[] bntNameLab2Str = new UILabel[5];
    /// <summary>
    /// Detail slots in the order skill, ride, pet, talent, figuration, fashion; infoLockLabStr uses
    /// the same index order, and UpdateInfo shows one or the other of each pair.
    /// </summary>
    public GameObject[] infoObjStr = new GameObject[6];
    public UILabel[] infoLockLabStr = new UILabel[6];
    /// <summary>
    /// Index 0 is shown when a slot's saved value is zero; index 1 is shown only for an empty ride
    /// slot when the hero has no current horse.
    /// </summary>
    public string[] errorDes = new string[2];
    public GameObject renameObj;
    public GameObject renameSubObj1;
    public UIInput renameInpuLab;
    public GameObject renameSubObj2;
    public UILabel renameLab;
    /// <summary>
    /// Space-stripped candidate name accepted by step one and sent on confirm.
    /// </summary>
    public string rename;
    /// <summary>
    /// Name currently saved on the page, or empty when there is none; used to reject a rename that
    /// changes nothing.
    /// </summary>
    public string defaultName;
    /// <summary>
    /// Shared by OnClickUse and OnClickRePlace, so a click on either blocks both for three seconds.
    /// </summary>
    private float lastClickTime;

    /// <summary>
    /// Caches every child widget by hierarchy path and attaches click handlers; a path missing from
    /// the prefab makes Find return null and this method throws. It must run before any other
    /// member touches the cached arrays, which ShowMenu ensures.
    /// </summary>
    public void Init()
    {
        this.hasInit = true;
        Transform t = base.transform;
        UIEventListener.Get(t.Find("MainBG/BtnClose").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
        this.renameObj = t.Find("ChangeName").gameObject;
        this.renameSubObj1 = t.Find("ChangeName/Step01").gameObject;
        this.renameSubObj2 = t.Find("ChangeName/Step02").gameObject;
        this.renameInpuLab = t.Find("ChangeName/Step01/UI_Name_Frame/Label_Tips").GetComponent<UIInput>();
        // Matches the 1 to 5 character check in OnClickOpenReNameSub2, so the field cannot hold
        // more than the check allows.
        this.renameInpuLab.characterLimit = 5;
        // Typing resets the gray prompt color set by OnClickOpenReName and strips disallowed
        // symbols.
        this.renameInpuLab.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.OnValueChange)));
        this.renameLab = t.Find("ChangeName/Step02/Label_Name").GetComponent<UILabel>();
        UIEventListener.Get(t.Find("SetBtn/Btn_Name").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenReName);
        UIEventListener.Get(t.Find("ChangeName/Step01/UI_Btn_Create").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenReNameSub2);
        UIEventListener.Get(t.Find("ChangeName/Step02/UI_Btn_OK").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickConfirmReName);
        UIEventListener.Get(t.Find("ChangeName/Step02/UI_Btn_Cancel").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseReName);
        UIEventListener.Get(t.Find("ChangeName/UI_BG/UI_Btn_Close").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseReName);
        UIEventListener.Get(t.Find("SetBtn/Btn_Use").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickUse);
        UIEventListener.Get(t.Find("SetBtn/Btn_Storage").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickRePlace);
        // The constant holds '|'-separated "type#amount" entries, one per unlock step; for example
        // "1#100|2#50" gives types {1, 2} and amounts {100, 50}. An entry without '#' or with
        // non-numeric parts throws here, and at most five entries fit the arrays.
        string[] info = InfoMgr<ConstData>.Instance.GetInfo(0x1e7).constdata.Split(new char[] { '|' });
        for (int i = 0; i < info.Length; i++)
        {
            string[] strArray2 = info[i].Split(new char[] { '#' });
            this.unlockCostType[i] = int.Parse(strArray2[0]);
            this.unlockCostNum[i] = uint.Parse(strArray2[1]);
        }
        // Tab objects are named "1" to "5"; OnClickChangePage parses the clicked object's name as
        // the page number, so these names must stay numeric.
        for (int j = 0; j < 5; j++)
        {
            // Each tab holds a "Label" child and a child named after its own number that holds a
            // second "Label".
            GameObject gameObject = t.Find("PagingBtn/" + (j + 1).ToString()).gameObject;
            this.btnToggleStr[j] = gameObject.GetComponent<UIToggle>();
            this.bntNameLabStr[j] = gameObject.transform.Find("Label").GetComponent<UILabel>();
            this.bntNameLab2Str[j] = gameObject.transform.Find((j + 1).ToString() + "/Label").GetComponent<UILabel>();
            UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickChangePage);
        }
        this.infoObjStr[0] = t.Find("Panel_System/SkillContent/Label_Skill").gameObject;
        this.infoObjStr[1] = t.Find("Panel_System/RideContent/AssistRide").gameObject;
        this.infoObjStr[2] = t.Find("Panel_System/PetContent/Label_Pet").gameObject;
        this.infoObjStr[3] = t.Find("Panel_System/TalentContent/Label_Talent").gameObject;
        this.infoObjStr[4] = t.Find("Panel_System/FigurationContent/FigurationNode").gameObject;
        this.infoObjStr[5] = t.Find("Panel_System/FashionContent/FashionNode").gameObject;
        this.infoLockLabStr[0] = t.Find("Panel_System/SkillContent/Label_OpenPrompt").gameObject.GetComponent<UILabel>();
        this.infoLockLabStr[1] = t.Find("Panel_System/RideContent/Label_OpenPrompt").gameObject.GetComponent<UILabel>();
        this.infoLockLabStr[2] = t.Find("Panel_System/PetContent/Label_OpenPrompt").gameObject.GetComponent<UILabel>();
        this.infoLockLabStr[3] = t.Find("Panel_System/TalentContent/Label_OpenPrompt").gameObject.GetComponent<UILabel>();
        this.infoLockLabStr[4] = t.Find("Panel_System/FigurationContent/Label_OpenPrompt").gameObject.GetComponent<UILabel>();
        this.infoLockLabStr[5] = t.Find("Panel_System/FashionContent/Label_OpenPrompt").gameObject.GetComponent<UILabel>();
        this.errorDes[0] = Singleton<MiracleLanguageManager>.Instance.GetText(0x1d6a, new object[0]);
        this.errorDes[1] = Singleton<MiracleLanguageManager>.Instance.GetText(0x1d6b, new object[0]);
    }

    /// <summary>
    /// Handles a tab click. An unlocked page becomes current and is redrawn; clicking the page
    /// already shown does nothing. A locked page keeps the current selection and opens a purchase
    /// prompt.
    /// </summary>
    public void OnClickChangePage(GameObject go)
    {
        int page = int.Parse(go.name);
        if (MiracleFightSettingData.Instance.IsUnLock(page))
        {
            if (page != this.curPage)
            {
                this.curPage = page;
                DebugUtil.Log("OnClickChangePage " + this.curPage);
                this.UpdateInfo();
            }
        }
        else
        {
            // Re-selects the current tab so the toggle does not stay on the locked tab the player
            // pressed.
            this.btnToggleStr[this.curPage - 1].Set(true, true);
            // The price comes from OpenIndex, not from the clicked page, so every locked tab
            // quotes the price of the next unlock step.
            int index = (int) MiracleFightSettingData.Instance.OpenIndex;
            uint cost = this.unlockCostNum[index];
            uint need = 0;
            bool isMoneyEnough = false;
            string costName = string.Empty;
            // Any price type other than 1 or 2 leaves isMoneyEnough false, need 0 and costName
            // empty.
            switch (this.unlockCostType[index])
            {
                case 1:
                    // Example: cost 100 with 30 tickets gives isMoneyEnough false and need 70. The
                    // difference is only taken when the balance is below cost, so it is always
                    // positive.
                    isMoneyEnough = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket >= cost;
                    if (!isMoneyEnough)
                    {
                        need = cost - Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
                    }
                    costName = Singleton<MiracleLanguageManager>.Instance.GetText(0xf4241, new object[0]);
                    break;

                case 2:
                    isMoneyEnough = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite >= cost;
                    if (!isMoneyEnough)
                    {
                        need = cost - Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite;
                    }
                    costName = Singleton<MiracleLanguageManager>.Instance.GetText(0xf4242, new object[0]);
                    break;
            }
            // The prompt callback captures cost, costName, isMoneyEnough, need and index as they
            // were at click time; the balance is not re-checked when the player confirms.
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox box) {
                string msg = Singleton<MiracleLanguageManager>.Instance.GetText(0x1d77, new object[] { cost.ToString(), costName });
                box.ShowBox(msg, delegate {
                    if (isMoneyEnough)
                    {
                        this.ConfirmBuy();
                    }
                    else
                    {
                        // Price type 1 is passed to the exchange box as type 3, and type 2 is
                        // passed unchanged. ConfirmBuy is handed over as the action that sends the
                        // purchase afterward.
                        int unlockCostType = this.unlockCostType[index];
                        if (unlockCostType == 1)
                        {
                            unlockCostType = 3;
                        }
                        Singleton<MiracleShopData>.Instance.OpenExChangeBox((int) need, unlockCostType, new Action(this.ConfirmBuy), null);
                    }
                }, null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
            });
        }
    }

    /// <summary>
    /// Only sends the purchase request; this panel does not redraw itself here, so tab captions
    /// stay as they are until UpdatePageInfo runs again.
    /// </summary>
    public void ConfirmBuy()
    {
        MiracleFightSettingData.Instance.SnedBuyMsg();
    }

    public void OnClickClose(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIBattleConfigure);
    }

    /// <summary>
    /// Sends the name accepted in step one for the current page, then hides the whole rename panel.
    /// </summary>
    public void OnClickConfirmReName(GameObject go)
    {
        MiracleFightSettingData.Instance.SendReNameMsg(this.rename, this.curPage);
        this.OnClickCloseReName(null);
    }

    /// <summary>
    /// Hides only the outer rename object; OnClickOpenReName resets the two step objects the next
    /// time it opens.
    /// </summary>
    public void OnClickCloseReName(GameObject go)
    {
        this.ControlGameObjShow(false, this.renameObj);
    }

    /// <summary>
    /// Opens the rename panel at step one and fills the input. A page with a saved name shows that
    /// name in white and stores it in defaultName. A page without one shows a prompt text in gray
    /// and leaves defaultName empty. If the page config is null, the input is left empty and white.
    /// </summary>
    public void OnClickOpenReName(GameObject go)
    {
        this.ControlGameObjShow(true, this.renameObj);
        this.ControlGameObjShow(true, this.renameSubObj1);
        this.ControlGameObjShow(false, this.renameSubObj2);
        string str = string.Empty;
        this.defaultName = str;
        Color white = Color.white;
        Proto.CmdAttrConfigureInfo info = MiracleFightSettingData.Instance.ConfigList[this.curPage - 1];
        if (info != null)
        {
            string str2 = Singleton<ToolHelper>.Instance.ConvertByteToString(info.name);
            if (string.IsNullOrEmpty(str2))
            {
                str = Singleton<MiracleLanguageManager>.Instance.GetText(0x1d6c, new object[0]);
                white = Color.gray;
            }
            else
            {
                str = str2;
                this.defaultName = str2;
            }
        }
        this.renameInpuLab.activeTextColor = white;
        this.renameInpuLab.value = str;
    }

    /// <summary>
    /// Validates step one in order: strips all spaces, requires 1 to 5 characters, then rejects
    /// shielded words, unlawful words and a name equal to the saved one, each with its own tip.
    /// Only a name that passes every check moves the panel to step two. Example: " ab c " becomes
    /// "abc", length 3, and goes on to the word checks.
    /// </summary>
    public void OnClickOpenReNameSub2(GameObject go)
    {
        this.rename = this.renameInpuLab.value;
        // Removes spaces anywhere in the name, not just at the ends, so an input made only of
        // spaces fails the length check.
        this.rename = this.rename.Replace(" ", "");
        if ((this.rename.Length < 1) || (this.rename.Length > 5))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x13e1, new object[0]), true, false);
        }
        else if (!string.IsNullOrEmpty(this.rename))
        {
            if (Singleton<ToolHelper>.Instance.HasShieldWordName(this.rename, true))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x55d4b02, new object[0]), true, false);
            }
            else if (Singleton<ToolHelper>.Instance.HasUnlawfulWordName(this.rename))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x17d3, new object[0]), true, false);
            }
            else if (this.defaultName.Equals(this.rename))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x1db7, new object[0]), true, false);
            }
            else
            {
                this.ControlGameObjShow(false, this.renameSubObj1);
                this.ControlGameObjShow(true, this.renameSubObj2);
                // The confirmation step shows the cleaned name, which is the same value
                // OnClickConfirmReName will send.
                this.renameLab.text = this.rename;
            }
        }
    }

    /// <summary>
    /// Runs on each input change; the text is white again once the player edits the gray prompt.
    /// </summary>
    public void OnValueChange()
    {
        this.renameInpuLab.activeTextColor = Color.white;
        Singleton<ToolHelper>.Instance.DeleteSymbol(this.renameInpuLab);
    }

    /// <summary>
    /// Opens the panel on a given page; page must be 1 to 5 because it indexes the tab array
    /// directly. Calling Set with notify true also fires the toggle's change callbacks before the
    /// content is redrawn.
    /// </summary>
    public void ShowMenu(int page)
    {
        if (!this.hasInit)
        {
            this.Init();
        }
        this.curPage = page;
        this.btnToggleStr[this.curPage - 1].Set(true, true);
        this.UpdateInfo();
        this.UpdatePageInfo();
    }

    /// <summary>
    /// Redraws the six detail slots from the current page's config. Each slot is gated by its
    /// function-unlock check: when locked, the slot shows the unlock condition; when unlocked, it
    /// shows the saved item or errorDes[0] if the stored id is zero. A null config only logs and
    /// leaves every slot as it was.
    /// </summary>
    public void UpdateInfo()
    {
        Proto.CmdAttrConfigureInfo info = MiracleFightSettingData.Instance.ConfigList[this.curPage - 1];
        if (info != null)
        {
            DebugUtil.Log(string.Concat(new object[] { "curPage ", this.curPage, " skillgroup ", info.skillgroup, " horseid ", info.horseid, " petgroup ", info.petgroup, " talentpage ", info.talentpage, " fashion ", info.fashion, " ringid ", info.ringid }));
            uint skillDesId = 0;
            bool isShow = true;
            // skillDesId and isShow are reused by later sections, and each section reassigns them
            // before use.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill))
            {
                skillDesId = info.skillgroup;
                isShow = skillDesId != 0;
                this.ControlGameObjShow(isShow, this.infoObjStr[0]);
                this.ControlGameObjShow(!isShow, this.infoLockLabStr[0].gameObject);
                if (isShow)
                {
                    this.infoObjStr[0].transform.GetComponent<UILabel>().text = MiracleFightSettingData.Instance.GetSkillIndexDes((int) skillDesId);
                }
                else
                {
                    this.infoLockLabStr[0].text = this.errorDes[0];
                }
                DebugUtil.Log("skillgroup " + info.skillgroup);
            }
            else
            {
                this.ControlGameObjShow(false, this.infoObjStr[0]);
                this.ControlGameObjShow(true, this.infoLockLabStr[0].gameObject);
                this.infoLockLabStr[0].text = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Skill);
            }
            // Ride slot: a non-zero horseid is looked up in the hero's horse list to get its icon,
            // quality frame and skill icons.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse))
            {
                isShow = info.horseid != 0;
                this.ControlGameObjShow(isShow, this.infoObjStr[1]);
                this.ControlGameObjShow(!isShow, this.infoLockLabStr[1].gameObject);
                if (isShow)
                {
                    MiracleHeroHorse.HeroHorse horse = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Find(iHorse => iHorse.id == info.horseid);
                    if (horse != null)
                    {
                        HorseInfo info2 = InfoMgr<HorseInfo>.Instance.GetInfo(horse.infoId);
                        this.infoObjStr[1].transform.Find("Frame/Icon").GetComponent<UISprite>().spriteName = info2.icon;
                        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info2.color, this.infoObjStr[1].transform.Find("Frame/Sprite").GetComponent<UISprite>(), null);
                        // Four skill-icon slots; a slot is hidden when the horse info has fewer
                        // icons or an empty name there. For example, two icons show slots 1 and 2
                        // and hide 3 and 4.
                        GameObject[] objArray2 = new GameObject[4];
                        for (int i = 0; i < 4; i++)
                        {
                            objArray2[i] = this.infoObjStr[1].transform.Find("SkillAttr/" + (i + 1).ToString()).gameObject;
                        }
                        for (int j = 0; j < objArray2.Length; j++)
                        {
                            if ((j < info2.skillIcon.Length) && !string.IsNullOrEmpty(info2.skillIcon[j]))
                            {
                                this.ControlGameObjShow(true, objArray2[j]);
                                objArray2[j].transform.Find("Sprite").GetComponent<UISprite>().spriteName = info2.skillIcon[j];
                            }
                            else
                            {
                                this.ControlGameObjShow(false, objArray2[j]);
                            }
                        }
                    }
                    else
                    {
                        // When the saved horse is not owned, this only logs; the slot stays
                        // visible with whatever it last displayed.
                        DebugUtil.Log("cant find horseid " + info.horseid);
                    }
                }
                else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId == 0)
                {
                    this.ControlGameObjShow(false, this.infoObjStr[1]);
                    this.ControlGameObjShow(true, this.infoLockLabStr[1].gameObject);
                    this.infoLockLabStr[1].text = this.errorDes[1];
                }
                else
                {
                    this.infoLockLabStr[1].text = this.errorDes[0];
                }
            }
            else
            {
                this.ControlGameObjShow(false, this.infoObjStr[1]);
                this.ControlGameObjShow(true, this.infoLockLabStr[1].gameObject);
                this.infoLockLabStr[1].text = MiracleFunctionPushManager.Instance.GetCondition(270);
            }
            // Unlike the other slots, the pet slot is shown even when petgroup is zero;
            // GetPetIndexDes is given the zero value.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
            {
                skillDesId = info.petgroup;
                this.ControlGameObjShow(true, this.infoObjStr[2]);
                this.ControlGameObjShow(false, this.infoLockLabStr[2].gameObject);
                this.infoObjStr[2].transform.GetComponent<UILabel>().text = MiracleFightSettingData.Instance.GetPetIndexDes((int) skillDesId);
            }
            else
            {
                this.ControlGameObjShow(false, this.infoObjStr[2]);
                this.ControlGameObjShow(true, this.infoLockLabStr[2].gameObject);
                this.infoLockLabStr[2].text = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Pet);
            }
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Talent))
            {
                isShow = info.talentpage != 0;
                skillDesId = info.talentpage;
                this.ControlGameObjShow(isShow, this.infoObjStr[3]);
                this.ControlGameObjShow(!isShow, this.infoLockLabStr[3].gameObject);
                if (isShow)
                {
                    this.infoObjStr[3].transform.GetComponent<UILabel>().text = MiracleFightSettingData.Instance.GetTalentIndexDes((int) skillDesId);
                }
                else
                {
                    this.infoLockLabStr[3].text = this.errorDes[0];
                }
            }
            else
            {
                this.ControlGameObjShow(false, this.infoObjStr[3]);
                this.ControlGameObjShow(true, this.infoLockLabStr[3].gameObject);
                this.infoLockLabStr[3].text = MiracleFunctionPushManager.Instance.GetCondition(0x67);
            }
            // Figuration slot: skin icon and quality come from the ring skin info, and the
            // attribute line, stars and level come from the player's ring data.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TransformerRing))
            {
                isShow = info.ringid != 0;
                this.ControlGameObjShow(isShow, this.infoObjStr[4]);
                this.ControlGameObjShow(!isShow, this.infoLockLabStr[4].gameObject);
                if (isShow)
                {
                    UILabel[] labelArray = new UILabel[3];
                    UILabel[] labelArray2 = new UILabel[3];
                    for (int k = 0; k < 3; k++)
                    {
                        labelArray[k] = this.infoObjStr[4].transform.Find("attr" + (k + 1).ToString() + "/Label_attrName").GetComponent<UILabel>();
                        labelArray2[k] = this.infoObjStr[4].transform.Find("attr" + (k + 1).ToString() + "/Label_attrNum").GetComponent<UILabel>();
                    }
                    TransformerRingSkinInfo info3 = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo((int) info.ringid);
                    UISprite component = this.infoObjStr[4].transform.Find("UISkinIcon/Icon").GetComponent<UISprite>();
                    component.spriteName = info3.skinIcon;
                    component = this.infoObjStr[4].transform.Find("UISkinIcon/qulity").GetComponent<UISprite>();
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(info3.quality, component, null);
                    TransformerRingData transformerRingData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(info3.ringId);
                    TransformerRingIntensifyInfo pInfo = null;
                    // Enhancement info is keyed by RingId * 1000 + IntensifyLv; for example, ring
                    // 12 at level 3 looks up 12003. When no entry matches, the attribute rows keep
                    // their previous state.
                    if (InfoMgr<TransformerRingIntensifyInfo>.Instance.InfoDic.TryGetValue((transformerRingData.RingId * 0x3e8) + transformerRingData.IntensifyLv, out pInfo))
                    {
                        for (int l = 0; l < labelArray.Length; l++)
                        {
                            // Only the first of the three attribute rows is shown, with the single
                            // upAttrIds/upAttrVals pair.
                            isShow = l == 0;
                            this.ControlGameObjShow(isShow, labelArray[l].transform.parent.gameObject);
                            if (isShow)
                            {
                                // The display name of an attribute type is the surface text at the
                                // type plus 1000.
                                labelArray[l].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(pInfo.upAttrIds + 0x3e8, new object[0]);
                                labelArray2[l].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(pInfo.upAttrIds, pInfo.upAttrVals);
                            }
                        }
                    }
                    component = this.infoObjStr[4].transform.Find("UISkinIcon/Spr_Stars").GetComponent<UISprite>();
                    this.ControlGameObjShow(transformerRingData.StarLv > 0, component.gameObject);
                    if (transformerRingData.StarLv > 0)
                    {
                        // Star levels are zero-padded to two digits: level 7 uses "Mounts_Star07"
                        // and level 12 uses "Mounts_Star12". The sprite is hidden at zero stars.
                        component.spriteName = (transformerRingData.StarLv >= 10) ? ("Mounts_Star" + transformerRingData.StarLv.ToString()) : ("Mounts_Star0" + transformerRingData.StarLv.ToString());
                    }
                    UILabel label = this.infoObjStr[4].transform.Find("UISkinIcon/Level_Lvl").GetComponent<UILabel>();
                    this.ControlGameObjShow(transformerRingData.IntensifyLv > 0, label.gameObject);
                    if (transformerRingData.IntensifyLv > 0)
                    {
                        // The enhancement level is shown as "+N" and hidden at level 0.
                        label.text = "+" + transformerRingData.IntensifyLv.ToString();
                    }
                }
                else
                {
                    this.infoLockLabStr[4].text = this.errorDes[0];
                }
            }
            else
            {
                this.ControlGameObjShow(false, this.infoObjStr[4]);
                this.ControlGameObjShow(true, this.infoLockLabStr[4].gameObject);
                this.infoLockLabStr[4].text = MiracleFunctionPushManager.Instance.GetCondition(0x68);
            }
            // Fashion slot: icon and quality come from the fashion info, and up to four attribute
            // rows follow it.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CharmDress))
            {
                isShow = info.fashion != 0;
                this.ControlGameObjShow(isShow, this.infoObjStr[5]);
                this.ControlGameObjShow(!isShow, this.infoLockLabStr[5].gameObject);
                if (isShow)
                {
                    UILabel[] labelArray3 = new UILabel[4];
                    UILabel[] labelArray4 = new UILabel[4];
                    for (int m = 0; m < 4; m++)
                    {
                        labelArray3[m] = this.infoObjStr[5].transform.Find("FashionData/Data/Grid/Lab0" + (m + 1).ToString()).GetComponent<UILabel>();
                        labelArray4[m] = this.infoObjStr[5].transform.Find("FashionData/Data/Grid/Lab0" + (m + 1).ToString() + "/NUM").GetComponent<UILabel>();
                    }
                    FashionDress dress = InfoMgr<FashionDress>.Instance.GetInfo((int) info.fashion);
                    UISprite sprite3 = this.infoObjStr[5].transform.Find("FashionIcon/Icon").GetComponent<UISprite>();
                    sprite3.spriteName = dress.icon;
                    sprite3 = this.infoObjStr[5].transform.Find("FashionIcon/qulity").GetComponent<UISprite>();
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(dress.quality, sprite3, null);
                    // Each of the four rows is shown only when its attribute type is positive, and
                    // its name uses the same type + 1000 text lookup as the ring attributes.
                    isShow = dress.attrType1 > 0;
                    this.ControlGameObjShow(isShow, labelArray3[0].gameObject);
                    if (isShow)
                    {
                        labelArray3[0].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(dress.attrType1 + 0x3e8, new object[0]);
                        labelArray4[0].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(dress.attrType1, dress.attrValue1);
                    }
                    isShow = dress.attrType2 > 0;
                    this.ControlGameObjShow(isShow, labelArray3[1].gameObject);
                    if (isShow)
                    {
                        labelArray3[1].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(dress.attrType2 + 0x3e8, new object[0]);
                        labelArray4[1].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(dress.attrType2, dress.attrValue2);
                    }
                    isShow = dress.attrType3 > 0;
                    this.ControlGameObjShow(isShow, labelArray3[2].gameObject);
                    if (isShow)
                    {
                        labelArray3[2].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(dress.attrType3 + 0x3e8, new object[0]);
                        labelArray4[2].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(dress.attrType3, dress.attrValue3);
                    }
                    isShow = dress.attrType4 > 0;
                    this.ControlGameObjShow(isShow, labelArray3[3].gameObject);
                    if (isShow)
                    {
                        labelArray3[3].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(dress.attrType4 + 0x3e8, new object[0]);
                        labelArray4[3].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue(dress.attrType4, dress.attrValue4);
                    }
                }
                else
                {
                    this.infoLockLabStr[5].text = this.errorDes[0];
                }
            }
            else
            {
                this.ControlGameObjShow(false, this.infoObjStr[5]);
                this.ControlGameObjShow(true, this.infoLockLabStr[5].gameObject);
                this.infoLockLabStr[5].text = MiracleFunctionPushManager.Instance.GetCondition(0xa5);
            }
        }
        else
        {
            DebugUtil.Log("cant find info " + this.curPage);
        }
    }

    /// <summary>
    /// Writes tab captions. Unlocked pages show their saved name, or else a default text whose id
    /// is a base plus the tab index, so each tab gets its own default. Locked pages all show one
    /// shared text.
    /// </summary>
    public void UpdatePageInfo()
    {
        string str = Singleton<MiracleLanguageManager>.Instance.GetText(0x16f8, new object[0]);
        for (int i = 0; i < this.bntNameLabStr.Length; i++)
        {
            if (MiracleFightSettingData.Instance.IsUnLock(i + 1))
            {
                string name = Singleton<ToolHelper>.Instance.ConvertByteToString(MiracleFightSettingData.Instance.ConfigList[i].name);
                if (string.IsNullOrEmpty(name))
                {
                    name = Singleton<MiracleLanguageManager>.Instance.GetText(0x1d71 + i, new object[0]);
                }
                this.bntNameLabStr[i].text = name;
                this.bntNameLab2Str[i].text = name;
            }
            else
            {
                this.bntNameLabStr[i].text = str;
                this.bntNameLab2Str[i].text = str;
            }
        }
    }

    /// <summary>
    /// Calls SetActive only when the state actually changes.
    /// </summary>
    public void ControlGameObjShow(bool isShow, GameObject go)
    {
        if (go.activeSelf != isShow)
        {
            go.SetActive(isShow);
        }
    }

    /// <summary>
    /// Applies the current page as the active battle setup after confirmation, then closes the
    /// panel. The throttle time is recorded before the prompt appears, so cancelling the prompt
    /// still blocks both buttons for three seconds.
    /// </summary>
    public void OnClickUse(GameObject go)
    {
        if ((Time.realtimeSinceStartup - this.lastClickTime) < 3f)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x1586, new object[0]), true, false);
        }
        else
        {
            this.lastClickTime = Time.realtimeSinceStartup;
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox box) {
                string msg = Singleton<MiracleLanguageManager>.Instance.GetText(0x543, new object[0]);
                box.ShowBox(msg, delegate {
                    // CurMode is set before ChangeBattleConfige is sent with the same page's
                    // config.
                    MiracleFightSettingData.Instance.CurMode = this.curPage;
                    MiracleFightSettingData.Instance.ChangeBattleConfige(MiracleFightSettingData.Instance.ConfigList[this.curPage - 1]);
                    this.OnClickClose(null);
                }, null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
            });
        }
    }

    /// <summary>
    /// After confirmation, sends a replace request for the current page; it shares the throttle
    /// timestamp with OnClickUse. The panel stays open and is not redrawn here.
    /// </summary>
    public void OnClickRePlace(GameObject go)
    {
        if ((Time.realtimeSinceStartup - this.lastClickTime) < 3f)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x1586, new object[0]), true, false);
        }
        else
        {
            this.lastClickTime = Time.realtimeSinceStartup;
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox box) {
                string msg = Singleton<MiracleLanguageManager>.Instance.GetText(0x1d78, new object[0]);
                box.ShowBox(msg, delegate {
                    MiracleFightSettingData.Instance.SendReplaceMsg(this.curPage);
                }, null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
            });
        }
    }
}
