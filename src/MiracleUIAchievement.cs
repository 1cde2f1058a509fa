/*
 * Drives the achievement panel: a left menu of main categories with optional sub-entries, a totals
 * page with seven progress bars, and a scrolling list of achievement rows. Init caches scene
 * references and groups the config tables once. CreateLeftBtn loads the two menu prefabs, then
 * InistialLeftTableBtn builds the menu and selects an entry. That selection flows through
 * OnBtnClick or OnSecondBtnClick into CurSelectInfoid and then ShowInfo. ShowInfo fills the totals
 * page or the sub page and calls CreatAchItem, which orders the current group into lists via
 * SetAwardQueue and fills a pooled set of row items. SetTips lights tip markers on entries that
 * hold claimable rewards, and a reward-claimed event refreshes both the markers and the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleUIAchievement : MonoBehaviour
{
    /// <summary>
    /// Tip markers (the "Sprite" child of each main button), keyed by main type and rebuilt
    /// together with the menu.
    /// </summary>
    private Dictionary<int, GameObject> MainTipsList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Tip markers of sub-entry buttons, keyed by the type id that the button is named after.
    /// </summary>
    private Dictionary<int, GameObject> ChildTipsList = new Dictionary<int, GameObject>();

    //left type
    private GameObject LeftMainBtn;
    private GameObject LeftChildItem;
    private GameObject btn_close;

    /// left
    
    private GameObject Lefttable;
    private UIGrid grid_1;
    private UIGrid grid_2;
    private UIScrollView scrollview_1;
    private UIScrollView scrollview_2;

    //achievement 
    private GameObject TotleAchObj;
    private GameObject ChildAchObj;

    private List<UILabel> Ach_name = new List<UILabel>();
    private List<UILabel> Ach_value = new List<UILabel>();
    private List<UISprite> Ach_logo = new List<UISprite>();
    private List<UISprite> Ach_slide = new List<UISprite>();
    private List<GameObject> Ach_slidepos = new List<GameObject>();

    //mainlan－list<child>
    private Dictionary<int, List<int>> typelists = new Dictionary<int, List<int>>();
    /// <summary>
    /// Achievement configs grouped by childType. That value is matched against type ids (button
    /// names and CurSelectInfoid), so a sub-entry shows the achievements whose childType equals its
    /// type id.
    /// </summary>
    private Dictionary<int, List<AchievementInfo>> childtypelists = new Dictionary<int, List<AchievementInfo>>();

    /// <summary>
    /// Header whose sub-list is currently expanded. It is cleared when the same header is clicked
    /// again, while lastbtnClick keeps pointing at the highlighted header.
    /// </summary>
    private GameObject lastSelectBtn;
    private GameObject lastSelectSecBtn;
    /// <summary>
    /// Type id that picks the achievement group shown; 0 selects the totals page.
    /// </summary>
    private int CurSelectInfoid;

    /// <summary>
    /// Achievements of the current group in display order, produced by SetAwardQueue; row i of
    /// MiracleUIAchievementItemlists shows entry i.
    /// </summary>
    private List<AchievementInfo> lists = new List<AchievementInfo>();
    /// <summary>
    /// Row pool shared by both grids. Rows are reparented to whichever grid is shown, and surplus
    /// rows are hidden rather than destroyed.
    /// </summary>
    private List<MiracleUIAchievementItem> MiracleUIAchievementItemlists = new List<MiracleUIAchievementItem>();

    private bool isinit = false;
    /// <summary>
    /// Row prefab, null until the first asynchronous load finishes; after that, rows are
    /// instantiated from it directly.
    /// </summary>
    private UnityEngine.Object achievementPrefab;

    /// <summary>
    /// Achievement to preselect when the menu is built, or null to open the first category.
    /// </summary>
    private AchievementInfo selectAchInfo;

    private GameObject lastbtnClick;

    /// <summary>
    /// Table y captured in Init, so MoveTable always scrolls from the same starting point.
    /// </summary>
    private float tableBaseY;

    private List<string> MainName = new List<string>();

    /// <summary>
    /// Register and unregister are paired with enable and disable, so a hidden panel receives no
    /// reward-claimed callbacks.
    /// </summary>
    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleAchRewardGetEvt>(AchRewardGetEvt);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleAchRewardGetEvt>(AchRewardGetEvt);
    }

    /// <summary>
    /// Runs after a reward is claimed. It re-evaluates tip markers and rebinds each row to its
    /// entry in lists so button states update, but it does not re-sort; rows beyond lists are
    /// hidden.
    /// </summary>
    public void AchRewardGetEvt(object O, MiracleAchRewardGetEvt evt)
    {
        SetTips();
        for (int i = 0; i < lists.Count; i++)
        {
            if (i < MiracleUIAchievementItemlists.Count)
            {
                MiracleUIAchievementItemlists[i].SetData(lists[i]);
            }
        }
        for (var i = lists.Count; i < MiracleUIAchievementItemlists.Count; i++)
        {
            MiracleUIAchievementItemlists[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs once, guarded by isinit, and is called from CreateLeftBtn, so the panel must pass
    /// through CreateLeftBtn before other methods use the cached references. It finds the fixed
    /// child objects by path, starts on the totals page, and groups the config: typelists maps each
    /// mainType to its type ids in InfoDic order, and childtypelists maps each childType to its
    /// achievements.
    /// </summary>
    public void Init()
    {
        if (isinit == true) return;
        isinit = true;
        btn_close = transform.Find("MainBG/BtnClose").gameObject;

        Lefttable = transform.Find("PagingList/SynthesisPanel/Table").gameObject;
        tableBaseY = Lefttable.transform.localPosition.y;
        scrollview_1 = transform.Find("TotalAchievement/scrollview").GetComponent<UIScrollView>();
        grid_1 = transform.Find("TotalAchievement/scrollview/Grid").GetComponent<UIGrid>();
        scrollview_2 = transform.Find("ChildAchievement").GetComponent<UIScrollView>();
        grid_2 = transform.Find("ChildAchievement/Grid").GetComponent<UIGrid>();
        TotleAchObj = transform.Find("TotalAchievement").gameObject;
        ChildAchObj = transform.Find("ChildAchievement").gameObject;


        TotleAchObj.SetActive(true);
        ChildAchObj.SetActive(false);

        // Seven fixed slots, Achievement_0 to Achievement_6, on the totals page; ShowInfo fills
        // slot i with main type i + 1.
        for (int i = 0; i < 7; i++)
        {
            Ach_name.Add(transform.Find(string.Format("TotalAchievement/AchievementGroup/Achievement_{0}/Logo/Label", i)).GetComponent<UILabel>());
            Ach_value.Add(transform.Find(string.Format("TotalAchievement/AchievementGroup/Achievement_{0}/Frame/Label_Num", i)).GetComponent<UILabel>());
            Ach_logo.Add(transform.Find(string.Format("TotalAchievement/AchievementGroup/Achievement_{0}/Logo", i)).GetComponent<UISprite>());
            Ach_slide.Add(transform.Find(string.Format("TotalAchievement/AchievementGroup/Achievement_{0}/Frame/Line", i)).GetComponent<UISprite>());
            Ach_slidepos.Add(transform.Find(string.Format("TotalAchievement/AchievementGroup/Achievement_{0}/Frame/Line/Sprite", i)).gameObject);
        }



        typelists.Clear();
        // Index 0 of each list is the first type id met for that main type; the menu uses it for
        // the main button's label and name.
        foreach (var item in InfoMgr<AchievementTypeInfo>.Instance.InfoDic.Values)
        {
            if (typelists.ContainsKey(item.mainType))
            {
                typelists[item.mainType].Add(item.id);
            }
            else
            {
                var templist = new List<int>();
                templist.Add(item.id);
                typelists.Add(item.mainType, templist);
            }
        }

        childtypelists.Clear();
        foreach (var item in InfoMgr<AchievementInfo>.Instance.InfoDic.Values)
        {
            if (childtypelists.ContainsKey(item.childType))
            {
                childtypelists[item.childType].Add(item);
            }
            else
            {
                var templist = new List<AchievementInfo>();
                templist.Add(item);
                childtypelists.Add(item.childType, templist);
            }
        }


        // Clicks on the shelter and on the sub page scroll view only dismiss an open item tooltip.
        UIEventListener.Get(btn_close).onClick = CloseClick;
        UIEventListener.Get(transform.Find("MainBG/UIShelter").gameObject).onClick = OnClickCloseItem;
        UIEventListener.Get(scrollview_2.gameObject).onClick = OnClickCloseItem;
    }

    public void OnClickCloseItem(GameObject go)
    {
        var UI = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (UI != null)
        {
            UI.Close(null);
        }
    }

    public void CloseClick(GameObject go)
    {
        OnClickCloseItem(null);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAchievement);
    }

    /// <summary>
    /// Entry point for opening the panel. The two menu prefabs are cached after the first call, and
    /// the second load is nested in the first callback so both exist before the menu is built.
    /// </summary>
    public void CreateLeftBtn(AchievementInfo ach = null)
    {
        Init();
        selectAchInfo = ach;
        if (LeftMainBtn != null && LeftChildItem != null)
        {
            InistialLeftTableBtn();
            return;
        }
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_CommonLeftParBtn_01", MiracleEnumType.TargetType.CELL, typeof(GameObject), (UnityEngine.Object main) =>
        {
            LeftMainBtn = main as GameObject;
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_CommonLeftSubBtn", MiracleEnumType.TargetType.CELL, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                LeftChildItem = asset as GameObject;
                InistialLeftTableBtn();
            });
        });
    }

    /// <summary>
    /// Rebuilds the left menu from scratch. Both tip maps are cleared first because they are keyed
    /// and the same keys are added again. Each main type gets one button named after its first type
    /// id: child 0 is the clickable header, and child 1 is a hidden UIGrid holding the sub-buttons.
    /// Afterwards the method selects an entry and refreshes the tip markers.
    /// </summary>
    public void InistialLeftTableBtn()
    {
        MainTipsList.Clear();
        ChildTipsList.Clear();
        if (Lefttable != null) NGUITools.DestroyChildren(Lefttable.transform);
        foreach (int id in typelists.Keys)
        {
            AchievementTypeInfo info = InfoMgr<AchievementTypeInfo>.Instance.GetInfo(typelists[id][0]);
            // Returns without selecting an entry or setting tips when the table object is gone.
            if (null == Lefttable) return;
            GameObject main = UnityEngine.Object.Instantiate(LeftMainBtn) as GameObject;
            main.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.mainTypeLan);
            main.transform.GetChild(1).gameObject.SetActive(false);
            main.transform.FindChild("Item/UI_Bright/Label").GetComponent<UILabel>().text = "";
            main.transform.parent = Lefttable.transform;
            main.transform.localScale = Vector3.one;
            main.transform.localPosition = Vector3.zero;
            main.name = info.id.ToString();
            // The loop runs over typelists keys, so each mainType is added once and this Add
            // cannot collide.
            MainTipsList.Add(info.mainType, main.transform.FindChild("Sprite").gameObject);
            MainName.Add(Singleton<MiracleLanguageManager>.Instance.GetText(info.mainTypeLan));
            UIEventListener.Get(main.transform.GetChild(0).gameObject).onClick = this.OnBtnClick;

            // Only the first type's childTypeLan decides whether the category has sub-entries; if
            // it does, every type id of the category, the first included, becomes a sub-button.
            if (info.childTypeLan != 0)
            {
                //创建子菜单
                for (int i = 0; i < typelists[id].Count; i++)
                {
                    AchievementTypeInfo info2 = InfoMgr<AchievementTypeInfo>.Instance.GetInfo(typelists[id][i]);
                    GameObject second = UnityEngine.Object.Instantiate(LeftChildItem) as GameObject;
                    second.transform.GetChild(0).GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info2.childTypeLan);
                    second.transform.parent = main.transform.GetChild(1).transform;
                    second.name = info2.id.ToString();
                    second.transform.FindChild("GameObject").gameObject.SetActive(false);
                    second.transform.FindChild("GameObject/Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info2.childTypeLan);
                    second.transform.localScale = Vector3.one;
                    second.transform.localPosition = Vector3.zero;
                    // Keyed by type id, the same key SetTips uses to look up childtypelists.
                    ChildTipsList.Add(info2.id, second.transform.FindChild("Sprite").gameObject);
                    UIEventListener.Get(second.gameObject).onClick = OnSecondBtnClick;
                }
            }
            //left list
            main.transform.GetChild(1).GetComponent<UIGrid>().Reposition();
        }

        // With no preselection, the first main header is clicked. With one, the code finds the
        // main button named after the first type id of the achievement's mainType, then the
        // sub-button named after its childType.
        if (selectAchInfo == null)
        {
            OnBtnClick(Lefttable.transform.GetChild(0).GetChild(0).gameObject);
        }
        else
        {
            var InfoTypeInfo = InfoMgr<AchievementTypeInfo>.Instance.GetInfo(typelists[selectAchInfo.mainType][0]);
            int mainNum = 0, childNum = 0;
            for (int i = 0; i < Lefttable.transform.childCount; i++)
            {
                if (Lefttable.transform.GetChild(i).name == InfoTypeInfo.id.ToString())
                {
                    OnBtnClick(Lefttable.transform.GetChild(i).GetChild(0).gameObject);
                    mainNum = i;
                    break;
                }
            }
            // mainNum stays 0 when no main button matched, so the first category's sub-list is
            // searched.
            if (Lefttable.transform.GetChild(mainNum).GetChild(1).childCount > 0)
            {
                for (int i = 0; i < Lefttable.transform.GetChild(mainNum).GetChild(1).childCount; i++)
                {
                    if (Lefttable.transform.GetChild(mainNum).GetChild(1).GetChild(i).name == selectAchInfo.childType.ToString())
                    {
                        OnSecondBtnClick(Lefttable.transform.GetChild(mainNum).GetChild(1).GetChild(i).gameObject);
                        childNum = i;
                        break;
                    }
                }
            }
            // mainNum + childNum approximates the selected row's position in the table, and beyond
            // 7 rows the table is scrolled. Example: main 5 and sub 4 give 9, so MoveTable(9)
            // raises the table by 3 rows.
            if (mainNum + childNum > 7)
            {
                // Stopping first prevents two scroll coroutines from adding offsets at once.
                StopAllCoroutines();
                StartCoroutine(MoveTable(mainNum + childNum));
            }
        }

        SetTips();
    }

    /// <summary>
    /// Waits half a second and resets the table to tableBaseY. It then raises the table 12 units
    /// per frame for 4 frames per row beyond 6, which is 48 units per row. For n = 9 that gives 3
    /// rows, 12 frames and 144 units.
    /// </summary>
    public IEnumerator MoveTable(int n)
    {
        yield return new WaitForSeconds(0.5f);
        int moveDis = n - 6;
        float curY = tableBaseY;
        Lefttable.transform.localPosition = new Vector3(Lefttable.transform.localPosition.x, curY, Lefttable.transform.localPosition.z);

        for (int i = 0; i < moveDis * 4; i++)
        {
            yield return new WaitForEndOfFrame();
            Lefttable.transform.localPosition += new Vector3(0, 12, 0);
        }
    }

    /// <summary>
    /// Handles a main header click, where go is child 0 of the main button. Clicking the expanded
    /// header again only forgets it, so a later click re-expands it. Any other header collapses the
    /// previous tween, moves the highlight and clears the sub-entry highlight.
    /// </summary>
    public void OnBtnClick(GameObject go)
    {
        OnClickCloseItem(null);
        if (go == lastSelectBtn)
        {
            lastSelectBtn = null;
            return;
        }
        if (lastSelectBtn != null)
        {
            lastSelectBtn.GetComponent<UIPlayTween>().Play(false);
        }
        if (lastbtnClick != null)
            lastbtnClick.transform.FindChild("UI_Bright").gameObject.SetActive(false);
        if (lastSelectSecBtn != null)
        {
            lastSelectSecBtn.transform.FindChild("GameObject").gameObject.SetActive(false);
        }
        go.transform.FindChild("UI_Bright").gameObject.SetActive(true);
        lastSelectBtn = go;
        lastbtnClick = go;
        // Categories with sub-buttons expand and select their first sub-entry; otherwise the main
        // button's name, its first type id, becomes the selection.
        if (go.transform.parent.GetChild(1).childCount != 0)
        {
            UIPlayTween mlBtnPlayer = lastSelectBtn.GetComponent<UIPlayTween>();
            if (mlBtnPlayer) mlBtnPlayer.Play(true);
            OnSecondBtnClick(go.transform.parent.GetChild(1).GetChild(0).gameObject);
        }
        else
        {
            CurSelectInfoid = int.Parse(go.transform.parent.name);
            //set current info
            ShowInfo();
        }
    }

    /// <summary>
    /// Selects a sub-entry by moving the highlight (the "GameObject" child) and using the button
    /// name, a type id, as the selection. A null argument is ignored.
    /// </summary>
    public void OnSecondBtnClick(GameObject go)
    {
        OnClickCloseItem(null);
        if (null == go)
        {
            return;
        }
        if (lastSelectSecBtn != null)
        {
            lastSelectSecBtn.transform.FindChild("GameObject").gameObject.SetActive(false);
        }

        lastSelectSecBtn = go;
        lastSelectSecBtn.transform.FindChild("GameObject").gameObject.SetActive(true);
        CurSelectInfoid = int.Parse(go.name);
        //set current info
        ShowInfo();
    }

    /// <summary>
    /// Id 0 shows the totals page and any other id shows the sub page; both then fill rows through
    /// CreatAchItem.
    /// </summary>
    public void ShowInfo()
    {
        var infotype = InfoMgr<AchievementTypeInfo>.Instance.GetInfo(CurSelectInfoid);
        //get achievement list
        if (CurSelectInfoid == 0)
        {
            for (var i = 0; i < 7; i++)
            {
                // Slot i shows main type i + 1, so typelists must hold keys 1 to 7. Points come
                // from the hero's per-main-type totals and default to 0.
                var ach = InfoMgr<AchievementTypeInfo>.Instance.GetInfo(typelists[i + 1][0]);
                int curachpoint = 0;
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.AchiventmentPointDic.ContainsKey(i + 1))
                {
                    curachpoint = Singleton<MiracleHero>.Instance.OnLineHeroRole.AchiventmentPointDic[i + 1];
                }
                Ach_name[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(ach.mainTypeLan);
                Ach_value[i].text = curachpoint + "/" + ach.achPoint;
                // The bar and its end marker are hidden at 0 points.
                Ach_slide[i].gameObject.SetActive(curachpoint != 0);
                Ach_slidepos[i].gameObject.SetActive(curachpoint != 0);
                // Slot 0 has a 744-wide bar and the others 178. Example: 50 of 200 points in slot
                // 2 gives (int)(0.25 * 178) = 44, with the marker at x = 35, 9 units inside the
                // bar end.
                if (i == 0)
                {
                    Ach_slide[i].width = (int)((float)curachpoint / (float)ach.achPoint * 744);
                    Ach_slidepos[i].transform.localPosition = new Vector3(Ach_slide[i].width - 9, 0, 0);
                }
                else
                {
                    Ach_slide[i].width = (int)((float)curachpoint / (float)ach.achPoint * 178);
                    Ach_slidepos[i].transform.localPosition = new Vector3(Ach_slide[i].width - 9, 0, 0);
                }
            }
            TotleAchObj.SetActive(true);
            ChildAchObj.SetActive(false);
            CreatAchItem(grid_1, scrollview_1);
        }
        else
        {
            TotleAchObj.SetActive(false);
            ChildAchObj.SetActive(true);
            CreatAchItem(grid_2, scrollview_2);
        }
    }

    /// <summary>
    /// Fills the given grid with one row per entry in lists, and does nothing if the current id has
    /// no achievement group. The first call loads the row prefab asynchronously. Its callback
    /// clears the grid and destroys earlier rows before instantiating, and it reads lists as it
    /// stands when the load completes. Later calls reuse pooled rows, move them under this grid,
    /// create rows only for the overflow and hide the rest.
    /// </summary>
    public void CreatAchItem(UIGrid parent, UIScrollView scrollview)
    {
        //get sort list
        if (!childtypelists.ContainsKey(CurSelectInfoid)) return;
        SetAwardQueue();
        if (achievementPrefab == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIMiracleAchievementItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (UnityEngine.Object main) =>
            {
                NGUITools.DestroyChildren(parent.transform);
                foreach (var old in MiracleUIAchievementItemlists)
                {
                    if (old != null)
                    {
                        UnityEngine.Object.Destroy(old.gameObject);
                    }
                }
                MiracleUIAchievementItemlists.Clear();
                achievementPrefab = main;
                foreach (var item in lists)
                {
                    if (null == parent) return;
                    GameObject achievementes = UnityEngine.Object.Instantiate(main) as GameObject;
                    achievementes.transform.parent = parent.transform;
                    achievementes.transform.localScale = Vector3.one;
                    achievementes.transform.localPosition = Vector3.zero;
                    var tempachItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAchievementItem>(achievementes);
                    MiracleUIAchievementItemlists.Add(tempachItem);
                    tempachItem.SetData(item);
                    tempachItem.BindingScrollView(scrollview);
                }
                // Reposition lays out the new rows, then the scroll view is reset to its start
                // position.
                parent.Reposition();
                scrollview.ResetPosition();
            });
        }
        else
        {
            for (int i = 0; i < lists.Count; i++)
            {
                if (i >= MiracleUIAchievementItemlists.Count)
                {
                    GameObject achievementes = UnityEngine.Object.Instantiate(achievementPrefab) as GameObject;
                    achievementes.transform.parent = parent.transform;
                    achievementes.transform.localScale = Vector3.one;
                    achievementes.transform.localPosition = Vector3.zero;
                    var tempachItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAchievementItem>(achievementes);
                    MiracleUIAchievementItemlists.Add(tempachItem);
                    tempachItem.SetData(lists[i]);
                    tempachItem.BindingScrollView(scrollview);
                }
                else
                {
                    // A pooled row may come from the other grid, so it is reactivated and
                    // reparented here.
                    var tempgo = MiracleUIAchievementItemlists[i].gameObject;
                    tempgo.SetActive(true);
                    tempgo.transform.parent = parent.transform;
                    tempgo.transform.localScale = Vector3.one;
                    tempgo.transform.localPosition = Vector3.zero;
                    MiracleUIAchievementItemlists[i].SetData(lists[i]);
                    MiracleUIAchievementItemlists[i].BindingScrollView(scrollview);
                }
            }
            for (var i = lists.Count; i < MiracleUIAchievementItemlists.Count; i++)
            {
                MiracleUIAchievementItemlists[i].gameObject.SetActive(false);
            }
            parent.Reposition();
            scrollview.ResetPosition();
        }
    }

    /// <summary>
    /// Orders the current group into lists: claimable first (not claimed and progress &gt;=
    /// conditionNum), then unfinished, then claimed, with each group keeping config order. It
    /// requires childtypelists to contain CurSelectInfoid, which CreatAchItem checks. Example:
    /// claimed A, unfinished B and claimable C give C, B, A.
    /// </summary>
    public void SetAwardQueue()
    {
        lists.Clear();
        List<AchievementInfo> temphaveGet = new List<AchievementInfo>();
        List<AchievementInfo> temphaveAch = new List<AchievementInfo>();
        foreach (var item in childtypelists[CurSelectInfoid])
        {
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentCompleteID.Contains((uint)item.id))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey(item.id) && Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[item.id] >= item.conditionNum)
                {
                    lists.Add(item);
                }
                else
                {
                    temphaveAch.Add(item);
                }
            }
            else
            {
                temphaveGet.Add(item);
            }
        }
        if (temphaveAch.Count > 0)
        {
            lists.AddRange(temphaveAch);
        }
        if (temphaveGet.Count > 0)
        {
            lists.AddRange(temphaveGet);
        }
    }

    /// <summary>
    /// Hides all markers, then shows a sub-entry's marker when an achievement of its type is
    /// finished but unclaimed, recording that achievement's mainType. Main markers are then shown
    /// for the recorded main types.
    /// </summary>
    public void SetTips()
    {
        List<int> temp = new List<int>();
        foreach (var item in ChildTipsList.Values)
        {
            item.SetActive(false);
        }
        foreach (var item in MainTipsList.Values)
        {
            item.SetActive(false);
        }
        foreach (var item in ChildTipsList.Keys)
        {
            if (childtypelists.ContainsKey(item))
            {
                foreach (var item2 in childtypelists[item])
                {
                    if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey(item2.id) && Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[item2.id] >= item2.conditionNum)
                        && !Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentCompleteID.Contains((uint)item2.id))
                    {
                        ChildTipsList[item].SetActive(true);
                        // Both paths leave the inner loop at the first claimable achievement; the
                        // Contains test only keeps temp free of duplicates.
                        if (temp.Contains(item2.mainType))
                        {
                            break;
                        }
                        temp.Add(item2.mainType);
                        break;
                    }
                }
            }
        }
        foreach (var item in MainTipsList.Keys)
        {
            if (temp.Contains(item))
                MainTipsList[item].SetActive(true);
        }
    }
}
