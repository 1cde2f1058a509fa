/*
 * Drives an alliance caravan panel and a separate help-entry component. When the hero's caravan is
 * accepted, the panel fills a grid of pooled entries from the hero's sorted caravan target list.
 * It then shows seek-help and daily help counts and enables the finish button only while progress
 * is above zero. Otherwise it shows a countdown to the next server day, which Update ticks once
 * per real second, and the start button works once the countdown reaches one second or less. Each
 * help entry compares backpack counts to a target's required count and, after confirmation, sends
 * a help request that pays with items or with tickets.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;

public class MiracleUIAllenceCaravanControl : MonoBehaviour
{
    private GameObject startObj;
    private UIGrid applyGrid;
    private GameObject carvanItemPrefab;
    private UILabel seekHelpTimesLab;
    private UILabel helpTimesLab;
    private UILabel canGetLab;
    private UISprite comifrmBtnSpr;
    /// <summary>
    /// Pool of grid entries; entries beyond the current target count are deactivated rather than
    /// destroyed, so SubInit can reuse them.
    /// </summary>
    List<MiracleUIAllenceCaravanItem> ItemList = new List<MiracleUIAllenceCaravanItem>();
    private GameObject unStartObj;
    private UILabel startTimeLab;
    private UILabel startTime2Lab;
    private GameObject startBtn;
    /// <summary>
    /// Seconds left on the not-started countdown; zero means no countdown runs, and values of one
    /// or less let the start button send its request.
    /// </summary>
    private uint lastTime = 0;
    /// <summary>
    /// Realtime of the last countdown tick; starting at zero makes the first Update tick fire at
    /// once.
    /// </summary>
    private float tagTime = 0;
    /// <summary>
    /// Set at the start of Init so ShowMenu and UpdateSeekTimes look up the UI nodes only once.
    /// </summary>
    private bool haveInit = false;
    public void Init()
    {
        haveInit = true;
        Transform trans = this.transform;
        startObj = trans.Find("OpenNode").gameObject;
        applyGrid = trans.Find("OpenNode/List/Grid").GetComponent<UIGrid>();
        seekHelpTimesLab = trans.Find("OpenNode/DataNode/Label_SeekHelp/Label_SeekHelpNum").GetComponent<UILabel>();
        helpTimesLab = trans.Find("OpenNode/DataNode/Label_Schedule/Label_ScheduleNum").GetComponent<UILabel>();
        canGetLab = trans.Find("OpenNode/DataNode/Label_Contribution/Label_ContributionNum").GetComponent<UILabel>();
        comifrmBtnSpr = trans.Find("OpenNode/DataNode/BtnGoTo").GetComponent<UISprite>();
        UIEventListener.Get(comifrmBtnSpr.gameObject).onClick = OnClickGo;
        UIEventListener.Get(trans.Find("Backgroud/Sprite").gameObject).onClick = CloseItemBox;
        unStartObj = trans.Find("NoOpenNode").gameObject;
        startTimeLab = trans.Find("NoOpenNode/DataNode/Sprite_TimeBg/Label_Time").GetComponent<UILabel>();
        startTime2Lab = trans.Find("NoOpenNode/DataNode/Sprite_TimeBg/Label_Tip").GetComponent<UILabel>();
        startBtn = trans.Find("NoOpenNode/DataNode/BtnLoading").gameObject;
        UIEventListener.Get(startBtn).onClick = OnClickStart;
        UIEventListener.Get(trans.Find("Backgroud/BtnClose").gameObject).onClick = OnClickHiden;

        // The limits shown as denominators of the seek-help and daily help labels come from config
        // entries 193 and 194; int.Parse throws if an entry is not an integer.
        MiracleAllienceData.Instance.CaravanSeekHelpCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(193).constdata);
        MiracleAllienceData.Instance.CaravanDailyHelpCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(194).constdata);
    }
    public void OnClickHiden(GameObject go)
    {
        CloseItemBox(null);
        MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Info);
        MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Build);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Caravan);
    }
    public void ShowMenu()
    {
        if (haveInit == false)
        {
            Init();
        }
        startObj.SetActive(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag);
        unStartObj.SetActive(!MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag);
        if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag)
        {
            // The entry prefab loads asynchronously once; the callback runs SubInit with a grid
            // reposition, and later calls reuse the cached prefab without repositioning.
            if (null == carvanItemPrefab)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllenceCarItem", MiracleEnumType.TargetType.ResourcesData, typeof(GameObject), delegate (UnityEngine.Object asset1)
                {
                    carvanItemPrefab = (UnityEngine.GameObject)asset1;
                    SubInit(true);
                });
            }
            else
            {
                SubInit(false);
            }

            // UpdateSeekTimes calls SubInit again; until the prefab has arrived that call does
            // nothing.
            UpdateSeekTimes();
            canGetLab.text = MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanCanGetContribution.ToString();
         
        }
        else
        {
            // A finish earlier on the same server day blocks a restart until the day rolls over,
            // and lastTime becomes the seconds left.
            if (MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanLastFinishTime))
            {
                System.DateTime start = new System.DateTime(1970, 1, 1, 0, 0, 0);
                System.DateTime lastTime2 = start.AddSeconds(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanLastFinishTime);
                var now = MiracleTime.Instance.GetServerDateTime();
                if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanLastFinishTime <= MiracleTime.Instance.CurServerTime)
                {
                    // Seconds until server midnight: at 22:30:00 tt is 81000 and lastTime is 5400;
                    // tt is capped at 86400 so the subtraction stays non-negative.
                    uint tt = (uint)(now.Hour * 3600 + now.Minute * 60 + now.Second);
                    tt = tt > 86400 ? 86400 : tt;
                    lastTime = 86400 - tt;

                }
                else
                {
                    // For a finish time still ahead, lastTime works out to 86400 minus the
                    // finish's seconds of day, e.g. a finish at 01:00:00 (3600) gives 82800; the
                    // clamp keeps it at least 1.
                    uint oldTime = (uint)(lastTime2.Hour * 3600 + lastTime2.Minute * 60 + lastTime2.Second);
                    uint time = MiracleTime.Instance.CurServerTime - oldTime + 24 * 3600;
                    time = time <= MiracleTime.Instance.CurServerTime ? MiracleTime.Instance.CurServerTime + 1 : time;
                    lastTime = time - MiracleTime.Instance.CurServerTime;
                }
                startBtn.SetActive(false);

                DebugUtil.Log("lastTime " + lastTime);
            }
            else
            {
                // No finish today, so the start button shows and the countdown stays off.
                startBtn.SetActive(true);
                lastTime = 0;
            }
            ShowTimeInfo(lastTime);

        }
    }
    /// <summary>
    /// At one second or less the ready text replaces the countdown, the tip hides and the start
    /// button appears; otherwise the tip shows and the label moves right.
    /// </summary>
    public void ShowTimeInfo(uint lastTime)
    {
        if (lastTime <= 1)
        {
            startTimeLab.text = MiracleLanguageManager.Instance.GetText(5243);
            startTimeLab.transform.localPosition = new Vector3(36, -4, 0);
            startTime2Lab.enabled = false;
            startBtn.SetActive(true);
        }
        else
        {
            startTime2Lab.enabled = true;
            startTimeLab.transform.localPosition = new Vector3(200, -4, 0);
        }
    }

    public void UpdateSeekTimes()
    {
        if (haveInit == false)
        {
            Init();
        }
        if (haveInit)
        {
            seekHelpTimesLab.text = MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount.ToString() + "/" + MiracleAllienceData.Instance.CaravanSeekHelpCount.ToString();
            SubInit(false);
        }
    }

    void Update()
    {
        // Ticks once per real second while lastTime is positive, so the countdown ignores time
        // scale; it stops at zero, and ShowTimeInfo switches to the ready layout once it reaches
        // one.
        if (lastTime > 0 && Time.realtimeSinceStartup - tagTime >= 1.0f)
        {
            lastTime--;
            startTimeLab.text = ToolHelper.Instance.ConverToLocalSecondTime(lastTime);
            tagTime = Time.realtimeSinceStartup;
            ShowTimeInfo(lastTime);
        }
    }

    /// <summary>
    /// Rebuilds the entry grid from the hero's caravan targets and refreshes the help count and
    /// finish button; does nothing until the prefab is loaded.
    /// </summary>
    public void SubInit(bool needResetPos)
    {
        if (null != carvanItemPrefab)
        {
            // Both progress counters are zeroed here and read after the loop, so their values at
            // that point come from the sort and the entry Init calls in between.
            MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanCurProgress = 0;
            MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTotalProgress = 0;
            MiracleHero.Instance.OnLineHeroRole.HeroAllence.SortCaravanTargesList();
            for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Count; i++)
            {
                // Entries hidden by an earlier, shorter list are re-activated before reuse.
                if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
                {
                    ItemList[i].gameObject.SetActive(true);
                }
                if (i < ItemList.Count)
                {
                    ItemList[i].Init(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList[i]);
                }
                else
                {
                    // New entries are parented under the grid at unit scale and close the item box
                    // when clicked.
                    GameObject sub = MiracleResourceManager.Instance.Instantiate(carvanItemPrefab, "UI_AllenceCarItem");
                    sub.transform.parent = applyGrid.transform;
                    sub.transform.localScale = Vector3.one;
                    MiracleUIAllenceCaravanItem item = ToolHelper.Instance.GetComponentNeed<MiracleUIAllenceCaravanItem>(sub);
                    item.Init(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList[i]);
                    ItemList.Add(item);
                    UIEventListener.Get(sub).onClick = CloseItemBox;
                }

            }
            // Hides surplus pooled entries: with 5 pooled and 3 targets, seize is 2 and entries 3
            // and 4 are deactivated.
            int seize = ItemList.Count - MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Count;
            if (seize > 0)
            {
                for (int i = MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Count; i < MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Count + seize; i++)
                {
                    ItemList[i].gameObject.SetActive(false);
                }
            }

            // Only the first fill after loading repositions the grid and resets the scroll view,
            // which is the grid's parent.
            if (needResetPos)
            {
                applyGrid.repositionNow = true;
                applyGrid.Reposition();
                applyGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            }
            // The local daily help count resets when the last help was not on the current server
            // day.
            if (!MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanLastHelpTime))
            {

                DebugUtil.Log("CaravanLastHelpTime not in the same day set CaravanHelpCount 0");
                MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanHelpCount = 0;

            }
            helpTimesLab.text = MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanHelpCount.ToString() + "/" + (MiracleAllienceData.Instance.CaravanDailyHelpCount + MiracleAllienceData.Instance.CaravanVipDailyHelpCount).ToString();
            // The finish button is clickable and drawn normally only while current progress is
            // above zero; otherwise it uses the gray atlas.
            comifrmBtnSpr.collider.enabled = MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanCurProgress > 0;
            if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanCurProgress == 0)
            {
                comifrmBtnSpr.atlas = ToolHelper.Instance.ReplaceAtlasGray(comifrmBtnSpr.atlas);
            }
            else
            {
                comifrmBtnSpr.atlas = ToolHelper.Instance.ReplaceAtlasNormal(comifrmBtnSpr.atlas);
            }

        }
    }

    public void OnClickGo(GameObject go)
    {
        CloseItemBox(null);
        // Finishing with progress below the total asks for confirmation first; complete progress
        // sends the finish request directly.
        if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanCurProgress < MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTotalProgress)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, delegate (MiracleConfirmBox box)
            {
                string content = MiracleLanguageManager.Instance.GetText(922);

                box.ShowBox(content, ConfirmGo);
            });
        }
        else
        {
            ConfirmGo();
        }

    }
    public void ConfirmGo()
    {
        MiracleAllienceData.Instance.SendCaravanFinishReq();
    }

    public void OnClickStart(GameObject go)
    {
        // Uses the same one-second threshold as ShowTimeInfo; earlier clicks only show an error
        // tip.
        if(lastTime <= 1)
        {
            MiracleAllienceData.Instance.SendCaravanAcceptReq();
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5244), true);
        }
       
    }


    public void CloseItemBox(GameObject go)
    {
        MiracleTaskMoveControl.Instance.CloseItemBox();
    }

}

/// <summary>
/// One help entry for a caravan target: it shows the needed item and offers payment with that item
/// or with tickets.
/// </summary>
public class MiracleUIAllenceCaravanHelpItem : MonoBehaviour
{
    private UISprite iconSpr;
    private UISprite bgSpr;
    private UILabel countLab;
    private GameObject helpByItemBtn;
    private GameObject helpByTicketBtn;

    private bool isEnough = false;
    private ItemInfo item;
    private int needCount = 0;
    private int addContribution = 0;
    private int targetID = 0;
    GuildCaravanTagInfo caravanInfo;
    private UILabel helpByTicketLab;
    public void Init(GuildCaravanTagInfo info)
    {

        Transform trans = this.transform;
        // Child lookups and click wiring happen on the first Init only; later Init calls just
        // refresh data. The ticket label is looked up together with its button.
        if (null == iconSpr)
        {
            iconSpr = trans.Find("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
            UIEventListener.Get(iconSpr.gameObject).onClick = OnClickOpenItemDetial;
        }
        if (null == bgSpr)
        {
            bgSpr = trans.Find("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        }
        if (null == countLab)
        {
            countLab = trans.Find("Label_SeekHelpNum").GetComponent<UILabel>();
        }
        if (null == helpByItemBtn)
        {
            helpByItemBtn = trans.Find("Btn_Pay").gameObject;
            UIEventListener.Get(helpByItemBtn).onClick = OnClickOperate;
        }
        if (null == helpByTicketBtn)
        {
            helpByTicketBtn = trans.Find("Btn_SeekHelp").gameObject;
            UIEventListener.Get(helpByTicketBtn).onClick = OnClickOperate;
            helpByTicketLab = trans.Find("Btn_SeekHelp/Label").GetComponent<UILabel>();
        }
        caravanInfo = info;
        targetID = info.tagId;
        item = InfoMgr<ItemInfo>.Instance.GetInfo(info.param1);
        iconSpr.spriteName = item.icon;
        ToolHelper.Instance.SetItemStaticQulity(item.color, bgSpr);
        // needCount is the target's required progress, used as the item count in the item
        // confirmation text.
        needCount = info.progress;
        long levelExp = InfoMgr<LevelInfo>.Instance.GetInfo((int)MiracleHero.Instance.OnLineHeroRole.level).expStandard;
        // Contribution scales the level's exp standard by expBase in ten-thousandths, rounded up:
        // expBase 123 with levelExp 1000 gives 12.3, shown as 13.
        addContribution = (int)Mathf.CeilToInt(info.expBase / 10000.0f * levelExp);
        helpByTicketLab.text = MiracleLanguageManager.Instance.GetText(980, info.spendTicket.ToString());
        countLab.text = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.param1).ToString() + "/" + info.progress.ToString();
        // isEnough is computed once per Init, so the item button goes by the backpack count from
        // the last refresh.
        isEnough = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.param1) >= info.progress;
    }

    public void OnClickOpenItemDetial(GameObject go)
    {
        MiracleTaskMoveControl.Instance.ShowItemDetial(item.itemId, Vector3.zero);
    }
    public void OnClickOperate(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();

        // The two buttons are told apart by GameObject name, so their names must differ; a click
        // matching neither does nothing.
        if (go.name.Equals(helpByItemBtn.name, StringComparison.Ordinal))
        {
            // Paying with items needs enough of them in the backpack; otherwise an error tip names
            // the item.
            if (isEnough)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, delegate (MiracleConfirmBox box)
                {
                    string content = MiracleLanguageManager.Instance.GetText(918, needCount, MiracleLanguageManager.Instance.GetText(item.nameID),addContribution.ToString());

                    box.ShowBox(content, delegate ()
                    {
                        // false selects payment by items; the ticket path passes true.
                        MiracleAllienceData.Instance.SendCaravanHelpReq(targetID, false);
                    });
                });
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(919, MiracleLanguageManager.Instance.GetText(item.nameID)), true);
            }
        }
        else if (go.name.Equals(helpByTicketBtn.name, StringComparison.Ordinal))
        {
            // The ticket path always asks for confirmation, with no ticket balance check here.
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, delegate (MiracleConfirmBox box)
            {
                string content = MiracleLanguageManager.Instance.GetText(918, caravanInfo.spendTicket, MiracleLanguageManager.Instance.GetText(1000001),addContribution.ToString());

                box.ShowBox(content, delegate ()
                {
                    MiracleAllienceData.Instance.SendCaravanHelpReq(targetID, true);
                });
            });

        }
    }



}
