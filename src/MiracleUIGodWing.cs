/*
 * Drives the god-wing enhancement panel. It reads the online hero's god-wing level and wing, fills
 * the attribute, material and blessing-bar widgets from the GodWingInfo, WingInfo and ItemInfo
 * tables, and sends enhance requests to the server. InitInfo must bind the widgets before anything
 * else touches them, and its guard lets Start, ShowWingOfGod and UpdateStrenghLab all call it. A
 * click goes through EnhanceClick, which checks rank, maximum level and materials before
 * EnhanceReq sends the message. The success event returns through AutoEnhanceSucEvt, which redraws
 * with ShowWingOfGod. Fast enhancement loops while isNormalStre is false: each success schedules
 * InvokeAutoEnhance, which calls EnhanceClick again until the hero reaches AutoLevel, a check
 * fails, or StopStartFastEnhance switches back.
 */
using Net;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WellFired;

/// <summary>
/// Every widget lookup uses a transform path relative to this component's object, so renaming a
/// child in the hierarchy makes InitInfo fail on a null lookup.
/// </summary>
public class MiracleUIGodWing : MonoBehaviour
{

    /// <summary>
    /// Three material slots found under children named 1, 2 and 3, indexed 0 to 2 in step with
    /// itemSpriteList and itemCountList.
    /// </summary>
    List<GameObject> itemList = new List<GameObject>();

    /// <summary>
    /// ShowWingOfGod renames each sprite object to the item id it shows, and ItemInfoClick parses
    /// that name back, so the object name is what links a slot to its item.
    /// </summary>
    List<UISprite> itemSpriteList = new List<UISprite>();

    List<UILabel> itemCountList = new List<UILabel>();

    /// <summary>
    /// Five attribute rows: indexes 0 to 2 show percentage bonuses and 3 and 4 show the wing's raw
    /// attribute. wingDatasLabsStr, addObjs and wingDatasLabsStrlab are the value label, preview
    /// group and preview label of the same rows.
    /// </summary>
    UILabel[] wingDatas;

    UILabel[] wingDatasLabsStr;

    GameObject[] addObjs;

    UILabel[] wingDatasLabsStrlab;

    GameObject EhanceBtn;

    UISprite strengthenSpr;

    GameObject AutoEnhanceBtn;

    UILabel fastStrengthLab;

    /// <summary>
    /// Its name holds the chosen target stage within the current group of six, as text "1" to "6".
    /// ShowEnhanceLevel reads it to leave that stage out of the offered choices.
    /// </summary>
    GameObject AutoEnhanceBtn_level;

    UILabel AutoEnhanceBtn_levelLab;

    GameObject AutoEnhanceBtn_panel;

    /// <summary>
    /// Up to five choice buttons. Each name is set to the stage it offers and ConfirmLev parses it;
    /// hidden buttons are named "0".
    /// </summary>
    GameObject[] AutoEnhanceBtn_panelObj;

    UILabel[] AutoEnhanceBtn_panelLab;

    GameObject useDimond;

    GameObject useDimondTipsObj;

    /// <summary>
    /// Effect under the fast-enhance button, shown while fast enhancement runs.
    /// </summary>
    GameObject m_progress;

    UIGrid itemGrid;

    UISlider blessSpr;

    UILabel Lab_Value;
    GameObject btns;
    UILabel tips;

    /// <summary>
    /// One dark cover and one effect per stage of a group of six; a stage is lit by hiding its
    /// cover and showing its effect.
    /// </summary>
    GameObject[] GroupDark;

    UISprite LevelShow;

    GameObject[] particle;

    /// <summary>
    /// A single effect object that ShowParticle moves under whichever stage has just lit.
    /// </summary>
    GameObject childParticle;

    GameObject mainParticle;

    /// <summary>
    /// Row for the hero's current god-wing level. It is null when no row has that level, and
    /// ShowWingOfGod then shows zeros at level 0 or the last row otherwise.
    /// </summary>
    GodWingInfo curGodWIngInfo;

    /// <summary>
    /// Row for level + 1. Null means the hero is at the maximum level, which hides the enhance
    /// buttons and makes EnhanceClick show an error.
    /// </summary>
    GodWingInfo nextgodwinginfo;
    WingInfo curwinginfo;

    string nextwingName = "";

    /// <summary>
    /// True in normal mode, false while fast enhancement loops. It is set back to true by a click
    /// on UI_Btn01 or by StopStartFastEnhance.
    /// </summary>
    bool isNormalStre = true;

    /// <summary>
    /// Absolute god-wing level at which fast enhancement stops; AutoEnhanceSucEvt compares the
    /// hero's level with it after each success.
    /// </summary>
    int AutoLevel = 0;

    /// <summary>
    /// Set by ShowWingOfGod to the id and required count of the last material slot the hero is
    /// short of, or left at 0. EnhanceClick opens a purchase box instead of sending the request
    /// when they are set.
    /// </summary>
    int needItemId = 0;

    /// <summary>
    /// Ticket cost of the next level. It is refreshed only when some material is short and
    /// otherwise keeps its previous value.
    /// </summary>
    int needGlodCount = 0;

    int needItemCount = 0;

    /// <summary>
    /// Snapshot of the GodWingInfo rows taken in InitInfo; only its last element is read, for
    /// levels past the table.
    /// </summary>
    List<GodWingInfo> godwinginfolist = new List<GodWingInfo>();
    UILabel nameLabel;
    /// <summary>
    /// Makes InitInfo bind once; later calls return at once.
    /// </summary>
    bool haveInit = false;
    /// <summary>
    /// Time of the last sent enhance request, in seconds since startup, used by EnhanceReq to
    /// throttle.
    /// </summary>
    float m_sendtime = 0;
    /// <summary>
    /// Row shown by the previous ShowWingOfGod call. Comparing against it separates a real level
    /// change from a redraw, and because it starts null the group effect does not play on the first
    /// display.
    /// </summary>
    GodWingInfo lastinfo = null;

    /// <summary>
    /// Binds every widget by path and sets the starting state: effects hidden, all six stage covers
    /// dark, level panel and auto-buy toggle hidden, buttons shown. Fields stay null until this
    /// runs, so Start, ShowWingOfGod and UpdateStrenghLab call it first.
    /// </summary>
    public void InitInfo()
    {
        if (haveInit)
        {
            return;
        }
        haveInit = true;
        // Five entries each, matching the attribute rows named 1 to 5 under BasicProperty_BG/Lab.
        wingDatasLabsStr = new UILabel[5] { null, null, null, null, null };
        addObjs = new GameObject[5] { null, null, null, null, null };
        wingDatasLabsStrlab = new UILabel[5] { null, null, null, null, null };
        wingDatas = new UILabel[5] { null, null, null, null, null };
        for (var k = 0; k < 5; k++)
        {
            wingDatas[k] = transform.Find("InterFace_Right/WingInfoFrame/BasicProperty_BG/Lab/" + (k + 1)).GetComponent<UILabel>();
            wingDatasLabsStr[k] = wingDatas[k].transform.Find("Label").GetComponent<UILabel>();
            addObjs[k] = wingDatas[k].transform.Find("AddObj").gameObject;
            wingDatasLabsStrlab[k] = wingDatas[k].transform.Find("AddObj/Label").GetComponent<UILabel>();
        }
        btns = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject").gameObject;
        tips = transform.Find("InterFace_Right/UI_WingStrenghBG/Tips").GetComponent<UILabel>();
        tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(6344);
        EhanceBtn = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/UI_Btn01").gameObject;
        strengthenSpr = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/UI_Btn01").GetComponent<UISprite>();
        AutoEnhanceBtn = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/UI_Btn02").gameObject;
        fastStrengthLab = AutoEnhanceBtn.transform.Find("Lab_AutoStrengh").gameObject.GetComponent<UILabel>();
        fastStrengthLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(925); //快速升级
        AutoEnhanceBtn_level = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/UI_Btn03").gameObject;
        AutoEnhanceBtn_levelLab = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/UI_Btn03/Lab_AutoStrengh").GetComponent<UILabel>();
        AutoEnhanceBtn_panel = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/Group").gameObject;
        AutoEnhanceBtn_panelObj = new GameObject[5] { null, null, null, null, null };
        AutoEnhanceBtn_panelLab = new UILabel[5] { null, null, null, null, null };
        for (var i = 0; i < 5; i++)
        {
            AutoEnhanceBtn_panelObj[i] = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/Group/" + (i + 1)).gameObject;
            AutoEnhanceBtn_panelLab[i] = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/Group/" + (i + 1) + "/Lab").GetComponent<UILabel>();
        }
        AutoEnhanceBtn_panel.SetActive(false);
        useDimond = transform.Find("InterFace_Right/UI_WingStrenghBG/GameObject/AutoBuy").gameObject;
        useDimond.SetActive(false);
        itemGrid = transform.Find("InterFace_Right/UI_WingStrenghBG/UI_ItemBG/ItemS").GetComponent<UIGrid>();
        // j runs from 1 to 3 to match the slot children named 1, 2 and 3.
        for (var j = 1; j < 4; j++)
        {
            itemList.Add(transform.Find("InterFace_Right/UI_WingStrenghBG/UI_ItemBG/ItemS/" + j).gameObject);
            itemSpriteList.Add(transform.Find("InterFace_Right/UI_WingStrenghBG/UI_ItemBG/ItemS/" + j + "/Sprite").GetComponent<UISprite>());
            itemCountList.Add(transform.Find("InterFace_Right/UI_WingStrenghBG/UI_ItemBG/ItemS/" + j + "/Label").GetComponent<UILabel>());
        }
        nameLabel = transform.Find("InterFace_Left/Label_state").GetComponent<UILabel>();
        Lab_Value = transform.FindChild("InterFace_Right/UI_WingStrenghBG/UI_BlessingFrame/Lab_Value").GetComponent<UILabel>();
        blessSpr = transform.FindChild("InterFace_Right/UI_WingStrenghBG/UI_BlessingFrame/UI_BlessingLine").GetComponent<UISlider>();
        m_progress = transform.FindChild("InterFace_Right/UI_WingStrenghBG/GameObject/UI_Btn02/Fx_zidongqianghua_01").gameObject;
        // Adds a SetRenderQueue to the fast-enhance effect and sets it to queue 3200 as a
        // non-particle object.
        var queue = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(m_progress);
        queue.isParticle = false;
        queue.SetQueue(3200);

        LevelShow = transform.Find("InterFace_Left/Texture_Large/Lvtext").GetComponent<UISprite>();
        GroupDark = new GameObject[6] { null, null, null, null, null, null };
        particle = new GameObject[6] { null, null, null, null, null, null };
        for (var l = 0; l < 6; l++)
        {
            GroupDark[l] = transform.Find("InterFace_Left/GroupLv/Lv0" + (l + 1) + "/DarkBG").gameObject;
            particle[l] = transform.Find("InterFace_Left/GroupLv/Lv0" + (l + 1) + "/Fx_UI_Magicalwing03").gameObject;
            // Raises each child's shared material to render queue 4000. Because the shared
            // material is changed, every renderer using that material is affected too.
            for (int i = 0; i < particle[l].transform.childCount; i++)
            {
                if (particle[l].transform.GetChild(i).GetComponent<MeshRenderer>() != null)
                {
                    particle[l].transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 4000;
                }
                if (particle[l].transform.GetChild(i).GetComponent<ParticleSystem>() != null && particle[l].transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial != null)
                {
                    particle[l].transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 4000;
                }
            }
            particle[l].SetActive(false);
            GroupDark[l].SetActive(true);
        }

        childParticle = transform.Find("InterFace_Left/Fx_UI_Magicalwing01").gameObject;
        childParticle.SetActive(false);
        mainParticle = transform.Find("InterFace_Left/Fx_UI_Magicalwing02").gameObject;
        mainParticle.SetActive(false);
        for (var j = 0; j < mainParticle.transform.childCount; j++)
        {
            if (mainParticle.transform.GetChild(j).GetComponent<MeshRenderer>() != null)
            {
                mainParticle.transform.GetChild(j).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 4000;
            }
            if (mainParticle.transform.GetChild(j).GetComponent<ParticleSystem>() != null && mainParticle.transform.GetChild(j).GetComponent<ParticleSystem>().renderer.sharedMaterial != null)
            {
                mainParticle.transform.GetChild(j).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 4000;
            }
        }
        // The atlas is handed over in a callback rather than returned, and it is assigned to
        // LevelShow there.
        Singleton<MiracleAtlas>.Instance.GetUIAtlas("EventsUIAtlas", delegate (UIAtlas atlas)
        {
            LevelShow.atlas = atlas;
        });
        // Copies the rows in the dictionary's enumeration order; ShowWingOfGod uses the last
        // copied row for levels past the table.
        godwinginfolist.Clear();
        foreach (var godInfo in InfoMgr<GodWingInfo>.Instance.InfoDic.Values)
        {
            godwinginfolist.Add(godInfo);
        }
        btns.SetActive(true);
        tips.gameObject.SetActive(false);
        // Ticket spending starts switched off.
        useDimondCost = false;
    }

    /// <summary>
    /// Wiring happens after InitInfo because the handlers target objects it finds. The five choice
    /// buttons share ConfirmLev and the three material icons share ItemInfoClick; each handler
    /// tells its sender apart by the object's name.
    /// </summary>
    public void Start()
    {
        InitInfo();
        UIEventListener.Get(EhanceBtn).onClick = EnhanceClick;

        UIEventListener.Get(AutoEnhanceBtn).onClick = AutoEnhanceClick;

        UIEventListener.Get(AutoEnhanceBtn_level).onClick = ShowEnhanceLevel;

        for (var i = 0; i < 5; i++)
        {
            UIEventListener.Get(AutoEnhanceBtn_panelObj[i]).onClick = ConfirmLev;
        }
        //btn
        for (var j = 0; j < 3; j++)
        {
            UIEventListener.Get(itemSpriteList[j].gameObject).onClick = ItemInfoClick;
        }
    }


    /// <summary>
    /// The error and success events are handled only while the panel is active.
    /// </summary>
    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleAutoEnhanceEvt>(AutoAppendErrorEvt);
        MiracleEventCenter.Instance.Register<MiracleGodWingEnhanceSucEvt>(AutoEnhanceSucEvt);
    }

    /// <summary>
    /// Besides removing the listeners, this stops pending auto-enhance and effect coroutines and
    /// leaves fast mode, so a pending auto step of a hidden panel cannot fire.
    /// </summary>
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleAutoEnhanceEvt>(AutoAppendErrorEvt);
        MiracleEventCenter.Instance.Unregister<MiracleGodWingEnhanceSucEvt>(AutoEnhanceSucEvt);
        StopAllCoroutines();
        StopStartFastEnhance();
    }

    /// <summary>
    /// Leaves fast mode without stopping coroutines. A pending InvokeAutoEnhance still runs, but
    /// EnhanceClick returns at once because isNormalStre is true again.
    /// </summary>
    public void OnMoveOut()
    {
        StopStartFastEnhance();
    }


    /// <summary>
    /// Handles the server's success reply. It redraws first, and that redraw cancels all
    /// coroutines, so the next fast step has to be started after it, as it is below. Fast mode ends
    /// when there is no next level or the hero has reached AutoLevel.
    /// </summary>
    public void AutoEnhanceSucEvt(object O, MiracleGodWingEnhanceSucEvt evt)
    {
        // Passing false lets ShowWingOfGod play the stage and group effects for the level just
        // reached.
        ShowWingOfGod(false);
        if (nextgodwinginfo == null || Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel >= AutoLevel)
        {
            if (nextgodwinginfo != null)
            {
                btns.SetActive(true);
                tips.gameObject.SetActive(false);
                // Resets the target selector to the next level's stage within its group: level %
                // 6, with 0 shown as 6. Next level 8 gives "+2" and next level 12 gives "+6".
                AutoEnhanceBtn_levelLab.text = "+" + (nextgodwinginfo.level % 6 == 0 ? "6" : (nextgodwinginfo.level % 6).ToString());
                AutoEnhanceBtn_level.name = nextgodwinginfo.level % 6 == 0 ? "6" : (nextgodwinginfo.level % 6).ToString();
                AutoLevel = nextgodwinginfo.level;
            }
            else
            {
                btns.SetActive(false);
                tips.gameObject.SetActive(true);
            }
            // This sets isNormalStre to true, so the branch below re-enables the normal button
            // instead of scheduling another step.
            StopStartFastEnhance();
        }
        //自动或快速 升级
        if (!isNormalStre)
        {
            StartCoroutine(InvokeAutoEnhance());
        }
        else
            UpdateStrengthBtn(true);

        // Lets the wing panel root refresh its own state after the level change.
        var g = MiracleUIManager.Instance.GetUIRoot<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing);

        if (g != null)
        {
            g.SetState();
        }
    }

    /// <summary>
    /// Waits for constant 434 read as milliseconds (scaled by 0.001 to seconds), then re-enters
    /// EnhanceClick with a null sender, which marks an automatic step.
    /// </summary>
    public IEnumerator InvokeAutoEnhance()
    {
        yield return new WaitForSeconds(int.Parse(InfoMgr<ConstData>.Instance.GetInfo(434).constdata) * 0.001f);
        EnhanceClick(null);
    }


    /// <summary>
    /// Entry for both the normal button (go named UI_Btn01) and fast steps (go null). Checks run in
    /// order: an automatic step arriving in normal mode, then wing rank, then maximum level, then
    /// materials. Only when all pass does it reach EnhanceReq, and every failing check after the
    /// first also ends fast mode.
    /// </summary>
    public void EnhanceClick(GameObject go)
    {
        CloseAutoPanel();
        // Cancels any pending InvokeAutoEnhance so that a manual click and a scheduled step do not
        // both send.
        StopAllCoroutines();
        MiracleUIManager.Instance.CloseItemBox();
        if (null != go && go.name.Equals("UI_Btn01", StringComparison.Ordinal))
        {
            isNormalStre = true;
        }
        // A null sender in normal mode means fast mode ended after the step was scheduled, so only
        // the progress effect is hidden.
        if (go == null && isNormalStre)
        {
            HideProgress();
            return;
        }

        // The next level needs a higher wing rank than the hero's wing has; the tip names the next
        // wing found in ShowWingOfGod.
        if (nextgodwinginfo != null && nextgodwinginfo.winggrad > curwinginfo.rank)
        {
            StopStartFastEnhance();
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6078, nextwingName), true, false);
            return;
        }
        if (nextgodwinginfo == null)
        {
            StopStartFastEnhance();
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6047), true, false);
            return;
        }
        //配置了升级材料
        if (needItemId > 0 && !useDimondCost && needItemCount > 0)//配置了需要升级道具 
        {
            // Reached only when ShowWingOfGod recorded a shortage and tickets are not being spent.
            // Any item other than id 3 opens that item's shop box, whose callback redraws this
            // panel and the wing root after a purchase.
            if (needItemId != 3)
            {
                ItemInfo mineItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(needItemId);

                if (mineItemInfo != null)
                {
                    Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(mineItemInfo, MiracleEnumType.UIType.UINeuWing, delegate
                    {
                        ShowWingOfGod(true);
                        MiracleUIWingControl g = MiracleUIManager.Instance.GetUIRoot<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing);
                        if(g != null)
                        {
                            g.SetState();
                        }
                    }, true);
                    // Starts the item info panel's render queue at 4050, above the 4000 given to
                    // the effects in InitInfo, so it draws after them.
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate (MiracleUIItemBoxInfo m_BoxInfo)
                    {
                        var panel = m_BoxInfo.gameObject.GetComponent<UIPanel>();
                        panel.renderQueue = UIPanel.RenderQueue.StartAt;
                        panel.startingRenderQueue = 4050;
                    });
                }
            }
            else if (needItemId == 3)//元宝
            {
                // Opens an exchange box for needGlodCount; confirming it sends the request
                // directly.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(needGlodCount, 1, delegate
                {
                    EnhanceReq();
                });
            }
            // Whichever box opened, fast mode stops here and the player has to restart it.
            StopStartFastEnhance();
            return;
        }

        //没配置升级道具 直接升级
        EnhanceReq();
    }

    /// <summary>
    /// Re-enables the normal button after 0.1 seconds.
    /// </summary>
    public IEnumerator SetBTnState()
    {
        yield return new WaitForSeconds(0.1f);
        UpdateStrengthBtn(true);
    }

    /// <summary>
    /// Drops any call made less than Interval seconds after the previous send. With an interval of
    /// 0.5, a send at 10.0 makes a call at 10.3 return without sending. Of the request's fields,
    /// only useTicket is set here.
    /// </summary>
    public void EnhanceReq()
    {
        if (Time.realtimeSinceStartup - m_sendtime < Singleton<MiracleData>.Instance.Interval)
        {
            return;
        }
        // Measured in real time, so the game's time scale does not change the throttle.
        m_sendtime = Time.realtimeSinceStartup;
        //是否使用钻石购买
        CmdGodWingEnhanceReq evt = new CmdGodWingEnhanceReq();

        evt.useTicket = useDimondCost;
        var buff = Message<GodWingEnhanceReq>.Instance.GetData(evt);

        NetClient.Instance.SendData(buff, true);
    }

    /// <summary>
    /// Hides the level-choice panel if it is open; the other click handlers call this first.
    /// </summary>
    public void CloseAutoPanel()
    {
        if (AutoEnhanceBtn_panel != null && AutoEnhanceBtn_panel.activeSelf)
        {
            AutoEnhanceBtn_panel.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles fast mode. Starting it greys the normal button, shows the progress effect and fires
    /// the first step at once. Stopping it cancels the pending step, restores normal mode and
    /// redraws.
    /// </summary>
    public void AutoEnhanceClick(GameObject go)
    {
        //在使用普通升级模式下点击一键升级
        CloseAutoPanel();
        if (isNormalStre)
        {
            isNormalStre = false;
            //自动升级
            UpdateStrenghLab();
            ShowProgress();
            // A null sender with isNormalStre false takes the automatic path through EnhanceClick.
            EnhanceClick(null);
        }
        else //在自动升级转任一键升级
        {
            //停止协程
            StopAllCoroutines();
            StopStartFastEnhance();
            // Redraws; because the mode is normal again, this also resets the target selector and
            // AutoLevel to the next level.
            ShowWingOfGod(false);
        }
    }

    /// <summary>
    /// Toggles the panel of target stages left in the current group of six, leaving out the stage
    /// already chosen. At hero level 7 with next level 8 the candidates are 2 to 6. If "+2" is
    /// selected, buttons 0 to 3 show +3 to +6, and button 4 is hidden and named "0".
    /// </summary>
    public void ShowEnhanceLevel(GameObject go)
    {
        if (AutoEnhanceBtn_panel.activeSelf)
        {
            AutoEnhanceBtn_panel.SetActive(false);
            return;
        }
        if (nextgodwinginfo == null)
        {
            AutoEnhanceBtn_panel.SetActive(false);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6047), true, false);
            return;
        }
        // When the next level is stage 6, no later stage is left in the group, so the panel is not
        // opened.
        if (nextgodwinginfo.level % 6 == 0)
        {
            return;
        }
        AutoEnhanceBtn_panel.SetActive(true);
        List<int> levellist = new List<int>();
        levellist.Add(nextgodwinginfo.level % 6);
        // Hero stage s leaves 5 - s stages above the next one in this group, and one button is
        // shown for each.
        for (var i = 0; i < 5 - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel % 6; i++)
        {
            AutoEnhanceBtn_panelObj[i].SetActive(true);
            levellist.Add(nextgodwinginfo.level % 6 + i + 1);
        }
        // go is AutoEnhanceBtn_level, whose name holds the selected stage; removing it leaves one
        // entry per shown button.
        levellist.Remove(int.Parse(go.name));
        levellist.Sort();
        for (var j = 0; j < levellist.Count; j++)
        {
            AutoEnhanceBtn_panelLab[j].text = "+" + levellist[j];
            AutoEnhanceBtn_panelObj[j].name = levellist[j].ToString();
        }
        // Buttons past the shown count are hidden and named "0" so they offer no stage.
        for (var l = 5 - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel % 6; l < 5; l++)
        {
            AutoEnhanceBtn_panelObj[l].SetActive(false);
            AutoEnhanceBtn_panelObj[l].name = "0";
        }
    }

    /// <summary>
    /// Turns the chosen stage into an absolute target by adding the start of the hero's current
    /// group. At level 7, choosing +4 gives 7 / 6 * 6 + 4 = 10; below level 6 the stage is the
    /// level itself.
    /// </summary>
    public void ConfirmLev(GameObject go)
    {
        int level = int.Parse(go.name);
        AutoEnhanceBtn_panel.SetActive(false);
        AutoEnhanceBtn_levelLab.text = "+" + level;
        AutoEnhanceBtn_level.name = level.ToString();
        AutoLevel = Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel >= 6 ? (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel / 6 * 6 + level : level;

    }

    /// <summary>
    /// The clicked icon's name is the item id written by ShowWingOfGod. An id of 0 or below, or one
    /// with no ItemInfo row, opens nothing; otherwise the same shop box and raised info panel open
    /// as in EnhanceClick.
    /// </summary>
    public void ItemInfoClick(GameObject go)
    {
        CloseAutoPanel();
        int itemId = int.Parse(go.name);
        if (itemId > 0)
        {
            ItemInfo minfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            if (minfo != null)
            {
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(minfo, MiracleEnumType.UIType.UINeuWing, delegate
                {
                    ShowWingOfGod(true);
                    MiracleUIWingControl g = MiracleUIManager.Instance.GetUIRoot<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing);
                    if(g != null)
                    {
                        g.SetState();
                    }
                }, true);
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate (MiracleUIItemBoxInfo m_BoxInfo)
                {
                    var panel = m_BoxInfo.gameObject.GetComponent<UIPanel>();
                    panel.renderQueue = UIPanel.RenderQueue.StartAt;
                    panel.startingRenderQueue = 4050;
                });
            }
        }
    }

    /// <summary>
    /// Redraws everything from the hero's current data. It recomputes the material shortage, the
    /// ticket cost and, in normal mode, the target level that EnhanceClick and AutoEnhanceSucEvt
    /// depend on. issucevt true suppresses the level effects, and every call cancels all
    /// coroutines, including a pending fast step.
    /// </summary>
    public void ShowWingOfGod(bool issucevt = false)
    {
        InitInfo();
        StopAllCoroutines();
        mainParticle.SetActive(false);
        childParticle.SetActive(false);
        MiracleWingInfo wlist = null;
        // Takes the first wing whose table occupation matches the hero's. nextwingName is left
        // unchanged when that wing has no next rank.
        for (var i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count; i++)
        {
            if (InfoMgr<WingInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i].id).occucation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                wlist = Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i];
                curwinginfo = InfoMgr<WingInfo>.Instance.GetInfo(wlist.id);
                if (curwinginfo.nextRank == 0)
                {
                    break;
                }
                nextwingName = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<WingInfo>.Instance.GetInfo(curwinginfo.nextRank).wingname);
                break;
            }
        }

        // Rows are looked up by level number, so level L and L + 1 give the current and next rows.
        GodWingInfo minfo = InfoMgr<GodWingInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel);
        nextgodwinginfo = InfoMgr<GodWingInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel + 1);
        curGodWIngInfo = minfo;
        if(curGodWIngInfo != null  && curGodWIngInfo.levelstepname != 0)
        {
            nameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(curGodWIngInfo.levelstepname);
        }
        // The last element of the snapshot is used in place of the current row once the hero is
        // past the table.
        var lastinfo1 = godwinginfolist[godwinginfolist.Count - 1];

        // Plays the group effect only on reaching the first stage of a group (level % 6 == 1, for
        // example 7), and only when the row differs from the one last shown.
        if (!issucevt && minfo != null && minfo.level % 6 == 1 && lastinfo != null && lastinfo != minfo)
        {
            //切换界面时不播放
            StartCoroutine(ShowMainParticle());
        }
        this.lastinfo = minfo;

        wingDatas[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(6346);
        wingDatas[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6347);
        wingDatas[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(6348);
        // Rows 3 and 4 take their names from the wing's own attribute ids, offset by 1000 for
        // GetSurfaceText.
        wingDatas[3].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(curwinginfo.attrId[3] + 1000);
        wingDatas[4].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(curwinginfo.attrId[4] + 1000);

        for (var i = 0; i < 5; i++)
        {
            if (i < 3)
            {
                if (curGodWIngInfo != null)
                {
                    // Value is in hundredths of a percent. 250 shows 2.5%, and with a wing
                    // attribute of 1000 the bonus is 250 / 10000 * 1000 = 25, so the label reads
                    // "2.5% (25)".
                    wingDatasLabsStr[i].text = (curGodWIngInfo.Value[i]/100f).ToString("0.0") + "% (" + (curGodWIngInfo.Value[i] / 10000f * wlist.GetAttrValueByAttrID(curwinginfo.attrId[i])).ToString("0") + ")";
                }
                else
                {
                    //当未升级过 进度 为0
                    if(Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel != 0)
                        wingDatasLabsStr[i].text = (lastinfo1.Value[i] / 100f).ToString("0.0") + "% (" + (lastinfo1.Value[i] / 10000f * wlist.GetAttrValueByAttrID(curwinginfo.attrId[i])).ToString("0") + ")";
                    else
                    {
                        wingDatasLabsStr[i].text = "0.0%(0)";
                    }
                }
            }
            else
            {
                // Rows 3 and 4 show the wing's own attribute value formatted by its type, with no
                // god-wing bonus.
                wingDatasLabsStr[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)curwinginfo.attrId[i], wlist.GetAttrValueByAttrID(curwinginfo.attrId[i]));
            }

            // The preview shows what the next level adds: next 300 against current 250 gives 0.5%.
            // A next value of 0 hides the preview.
            if (nextgodwinginfo != null && nextgodwinginfo.Value[i] != 0)
            {
                addObjs[i].SetActive(true);
                if (curGodWIngInfo == null)
                {
                    wingDatasLabsStrlab[i].text = (nextgodwinginfo.Value[i] / 100f).ToString("0.0") + "%";

                }
                else
                {
                    wingDatasLabsStrlab[i].text = ((nextgodwinginfo.Value[i] - curGodWIngInfo.Value[i])/ 100f).ToString("0.0") + "%";
                }
            }
            else
            {
                addObjs[i].SetActive(false);
            }
        }
        // Reset here and set by the slots below. A later short slot overwrites an earlier one, so
        // the last short slot decides.
        needItemId = 0;
        needItemCount = 0;
        if (nextgodwinginfo != null && nextgodwinginfo.itemnum != 0)
        {
            itemList[0].SetActive(true);
            var item = InfoMgr<ItemInfo>.Instance.GetInfo(nextgodwinginfo.itemid);
            if (item != null)
            {
                itemSpriteList[0].spriteName = item.icon;
            }
            itemCountList[0].text = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(nextgodwinginfo.itemid).ToString() + "/" + nextgodwinginfo.itemnum;
            if (nextgodwinginfo.itemnum > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(nextgodwinginfo.itemid))
            {
                needItemId = nextgodwinginfo.itemid;
                needItemCount = nextgodwinginfo.itemnum;
                itemCountList[0].color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                // Slot 0 is checked first, so a satisfied slot clears the count; slots 1 and 2
                // instead keep an earlier shortage.
                needItemCount = 0;
                itemCountList[0].color = Color.white;
            }
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, itemSpriteList[0].transform.Find("Sprite").GetComponent<UISprite>());
            // Names the icon after the item so that ItemInfoClick can read the id back.
            itemSpriteList[0].gameObject.name = nextgodwinginfo.itemid.ToString();
        }
        else
        {
            itemList[0].SetActive(false);
        }
        if (nextgodwinginfo != null && nextgodwinginfo.itemnum2 != 0)
        {
            itemList[1].SetActive(true);
            var item = InfoMgr<ItemInfo>.Instance.GetInfo(nextgodwinginfo.itemid2);
            if (item != null)
            {
                itemSpriteList[1].spriteName = item.icon;
            }
            itemCountList[1].text = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(nextgodwinginfo.itemid2).ToString() + "/" + nextgodwinginfo.itemnum2;
            if (nextgodwinginfo.itemnum2 > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(nextgodwinginfo.itemid2))
            {
                needItemId = nextgodwinginfo.itemid2;
                needItemCount = nextgodwinginfo.itemnum2;
                itemCountList[1].color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                // Keeps the count from an earlier short slot, otherwise 0.
                needItemCount = needItemId == 0 ? 0 : needItemCount;
                itemCountList[1].color = Color.white;
            }
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, itemSpriteList[1].transform.Find("Sprite").GetComponent<UISprite>());
            itemSpriteList[1].gameObject.name = nextgodwinginfo.itemid2.ToString();
        }
        else
        {
            itemList[1].SetActive(false);
        }
        if (nextgodwinginfo != null && nextgodwinginfo.itemnum3 != 0)
        {
            itemList[2].SetActive(true);
            var item = InfoMgr<ItemInfo>.Instance.GetInfo(nextgodwinginfo.itemid3);
            if (item != null)
            {
                itemSpriteList[2].spriteName = item.icon;
            }
            itemCountList[2].text = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(nextgodwinginfo.itemid3).ToString() + "/" + nextgodwinginfo.itemnum3;
            if (nextgodwinginfo.itemnum3 > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(nextgodwinginfo.itemid3))
            {
                needItemId = nextgodwinginfo.itemid3;
                needItemCount = nextgodwinginfo.itemnum3;
                itemCountList[2].color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                needItemCount = needItemId == 0 ? 0 : needItemCount;
                itemCountList[2].color = Color.white;
            }
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, itemSpriteList[2].transform.Find("Sprite").GetComponent<UISprite>());
            itemSpriteList[2].gameObject.name = nextgodwinginfo.itemid3.ToString();
        }
        else
        {
            itemList[2].SetActive(false);
        }
        // Repacks the grid because hidden slots would otherwise leave gaps.
        itemGrid.Reposition();


        if (nextgodwinginfo != null)
        {
            btns.SetActive(true);
            tips.gameObject.SetActive(false);

            // Taken only when some material is short; if none is, needGlodCount keeps the value
            // from an earlier redraw.
            if (needItemId != 0)
            {
                needGlodCount = nextgodwinginfo.ticketcost;
            }

            Lab_Value.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingenhancevalue + "/" + nextgodwinginfo.MaxEnhanceValue;

            // At level 0 or the first stage of a group, the badge uses the next row's name;
            // otherwise it uses the current row, or the last row when there is no current row.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel == 0 || Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel % 6 == 1)
            {
                LevelShow.spriteName = nextgodwinginfo.levelname;
            }
            else if (curGodWIngInfo != null)
            {
                LevelShow.spriteName = curGodWIngInfo.levelname;
            }
            else
            {
                LevelShow.spriteName = lastinfo1.levelname;
            }

            // The cast avoids integer division, so 30 of 120 fills a quarter of the bar.
            blessSpr.value = (float)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingenhancevalue / nextgodwinginfo.MaxEnhanceValue;

            // With lv = level % 6, pips below lv are lit, so level 8 lights pips 0 and 1. lv 0 at
            // a non-zero level means the group is full and all six are lit.
            for (var j = 0; j < 6; j++)
            {
                int level = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel;
                int lv = level % 6;
                if (level == 0)
                {
                    GroupDark[j].SetActive(true);
                    particle[j].SetActive(false);
                }
                else
                {


                    // A pip still dark from the last redraw that is now due to light plays the
                    // burst, unless issucevt is true.
                    if (!issucevt && GroupDark[j].activeSelf && j < lv)
                    {

                        StartCoroutine(ShowParticle(j));

                    }
                    if (lv == 0)
                    {
                        GroupDark[j].SetActive(false);
                        particle[j].SetActive(true);
                    }
                    else
                    {
                        GroupDark[j].SetActive(!(j < lv));
                        particle[j].SetActive((j < lv));
                    }
                }
            }
            // Only in normal mode is the target reset to the next level; in fast mode the chosen
            // target is kept.
            if (isNormalStre)
            {
                AutoEnhanceBtn_levelLab.text = "+" + (nextgodwinginfo.level % 6 == 0 ? "6" : (nextgodwinginfo.level % 6).ToString());
                AutoEnhanceBtn_level.name = nextgodwinginfo.level % 6 == 0 ? "6" : (nextgodwinginfo.level % 6).ToString();
                AutoLevel = nextgodwinginfo.level;
            }
        }
        else
        {
            // At maximum level the buttons give way to the tip and the bar is drawn full from the
            // last row's maximum. All pips are lit unless the level is 0.
            btns.SetActive(false);
            tips.gameObject.SetActive(true);
            Lab_Value.text = lastinfo1.MaxEnhanceValue + "/" + lastinfo1.MaxEnhanceValue;
            LevelShow.spriteName = lastinfo1.levelname;
            blessSpr.value = 1;
            if(Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel != 0)
            {
                for (var k = 0; k < 6; k++)
                {
                    GroupDark[k].SetActive(false);
                    particle[k].SetActive(true);
                }
            }
            
        }
        // The blessing bar is hidden while no enhance value has built up.
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingenhancevalue == 0)    
            blessSpr.gameObject.SetActive(false);
        else
            blessSpr.gameObject.SetActive(true);

    }

    /// <summary>
    /// Moves the single burst object under the pip's parent, centres it and shows it for 3 seconds;
    /// a second call before then moves the same object.
    /// </summary>
    public IEnumerator ShowParticle(int index)
    {
        childParticle.transform.parent = GroupDark[index].transform.parent;
        childParticle.transform.localPosition = Vector3.zero;

        childParticle.SetActive(true);
        yield return new WaitForSeconds(3f);
        childParticle.SetActive(false);
    }

    /// <summary>
    /// Shows the group effect for 5 seconds; a redraw in ShowWingOfGod hides it earlier.
    /// </summary>
    public IEnumerator ShowMainParticle()
    {
        mainParticle.SetActive(true);
        yield return new WaitForSeconds(5f);
        mainParticle.SetActive(false);
    }

    /// <summary>
    /// Returns to normal mode and updates the button label, the normal button and the progress
    /// effect to match. It can be called in either mode.
    /// </summary>
    public void StopStartFastEnhance()
    {
        if (!isNormalStre)
        {
            isNormalStre = true;
        }
        UpdateStrenghLab();
        HideProgress();
    }


    /// <summary>
    /// Uses label 925 in normal mode and 926 in fast mode; the normal button is enabled only in
    /// normal mode.
    /// </summary>
    public void UpdateStrenghLab()
    {
        InitInfo();
        fastStrengthLab.text = isNormalStre ? Singleton<MiracleLanguageManager>.Instance.GetText(925) : Singleton<MiracleLanguageManager>.Instance.GetText(926);
        UpdateStrengthBtn(isNormalStre);
    }

    /// <summary>
    /// Disabling the collider is what blocks clicks; the atlas swap only changes the look.
    /// </summary>
    public void UpdateStrengthBtn(bool isNormalColor)
    {

        strengthenSpr.collider.enabled = isNormalColor;

        if (isNormalColor)    	//正常颜色
        {
            strengthenSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(strengthenSpr.atlas);
        }
        else     //灰色
        {
            strengthenSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(strengthenSpr.atlas);
        }
    }

    public void ShowProgress()
    {
        if (!m_progress.activeSelf)
        {
            m_progress.SetActive(true);
        }
    }

    public void HideProgress()
    {
        if (m_progress.activeSelf)
        {
            m_progress.SetActive(false);
        }
    }

    /// <summary>
    /// When true, EnhanceClick skips the material check and the request sets useTicket.
    /// </summary>
    bool useDimondCost = false;

    /// <summary>
    /// Flips the ticket toggle; no redraw happens here.
    /// </summary>
    public void OnClickUseDimond(GameObject go)
    {
        CloseAutoPanel();
        MiracleUIManager.Instance.CloseItemBox();
        //使用钻石购买
        useDimondCost = !useDimondCost;
    }

    //活动强化 更新勾选状态
    public void UpdateUseDimondData()
    {
        useDimondTipsObj.SetActive(useDimondCost);
    }

    /// <summary>
    /// On the fast-enhance error event, opens an exchange box for needGlodCount with mode 3 and no
    /// callbacks, then ends fast mode.
    /// </summary>
    public void AutoAppendErrorEvt(object O, MiracleAutoEnhanceEvt evt)
    {
        Singleton<MiracleShopData>.Instance.OpenExChangeBox(needGlodCount, 3, null, null);
        StopStartFastEnhance();
    }


}
