/// <summary>
/// Defines the <see cref="MiracleWelfareNeuServerMonsterNianRank" />
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
/// <summary>
/// 年兽
/// </summary>
public class MiracleWelfareNeuServerMonsterNianRank : MonoBehaviour
{
    /// <summary>
    /// Number of page buttons InitComment builds: the template plus 19 clones.
    /// </summary>
    private int Bntcount = 20;

    /// <summary>
    /// Number of rank rows in the award grid: the scene row plus 9 clones. ShowRankPanle shows this
    /// many rows.
    /// </summary>
    private int AwardCount = 10;

    private GameObject clickPageBtnPrefab;

    private UIScrollView btnScro;

    private UIGrid btnGrid;

    private List<GameObject> clickBtnLists = new List<GameObject>();

    private List<MiracleWelfareNeuServerMonsterNianAwardItem> itemList = new List<MiracleWelfareNeuServerMonsterNianAwardItem>();

    private bool isInit;

    /// <summary>
    /// Set by Show. Its nianItem list gives one page per item.
    /// </summary>
    private MonsterNianEntry MonsterNian;

    /// <summary>
    /// Separate row under Reward01. It shows the kill award with rank 0.
    /// </summary>
    private GameObject joinAwardObj;

    private GameObject AwardItemObj;

    private MiracleWelfareNeuServerMonsterNianAwardItem MonsterNianAwardItem;

    private MiracleWelfareNeuServerMonsterNianAwardItem MonsterNianJoinAward;

    private UIScrollView AwardScorll;

    private UIGrid AwardGrid;

    private GameObject closeBtn;

    private GameObject uiShelter;

    /// <summary>
    /// Sets up the panel on Unity's Start. CloseRankPanle and ChangePankPanle also call
    /// InitComment, and the isInit guard makes the setup run only once.
    /// </summary>
    public void Start()
    {
        this.InitComment();
    }

    /// <summary>
    /// 初始化面板
    /// </summary>
    public void InitComment()
    {
        if (isInit)
        {
            return;
        }
        Transform tempTrans = this.transform;
        // The button named "1" is both the template and the first page button. ChangePankPanle
        // parses button names as page numbers, so clones are named to match.
        clickPageBtnPrefab = tempTrans.FindChild("PagingBtn_TopList/Grid/1").gameObject;
        // Hidden here; clones copy the inactive state, and Show turns on the ones needed.
        clickPageBtnPrefab.SetActive(false);
        UIEventListener.Get(clickPageBtnPrefab).onClick = this.ChangePankPanle;
        // The normal and highlighted labels both get text 6272 formatted with the page number: 1
        // here, and i + 1 for each clone.
        clickPageBtnPrefab.transform.FindChild("Label").GetComponent<UILabel>().text
            = Singleton<MiracleLanguageManager>.Instance.GetText(6272, 1);
        clickPageBtnPrefab.transform.FindChild("BtnNum01_Bright/Label").GetComponent<UILabel>().text
            = Singleton<MiracleLanguageManager>.Instance.GetText(6272, 1);
        btnScro = tempTrans.FindChild("PagingBtn_TopList").GetComponent<UIScrollView>();
        btnGrid = tempTrans.FindChild("PagingBtn_TopList/Grid").GetComponent<UIGrid>();
        this.AwardItemObj = tempTrans.FindChild("List/Grid/MiracleNeuServerMonsterRewardList").gameObject;
        this.MonsterNianAwardItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerMonsterNianAwardItem>(AwardItemObj);
        // Clicking the body of a rank row only closes any open item box.
        UIEventListener.Get(AwardItemObj.transform.FindChild("List").gameObject).onClick = this.ClickNull;

        joinAwardObj = tempTrans.FindChild("Reward01").gameObject;
        this.MonsterNianJoinAward = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerMonsterNianAwardItem>(joinAwardObj);

        AwardScorll = tempTrans.FindChild("List").GetComponent<UIScrollView>();
        AwardGrid = tempTrans.FindChild("List/Grid").GetComponent<UIGrid>();
        closeBtn = tempTrans.FindChild("MainBG/ClosedBtn").gameObject;
        UIEventListener.Get(closeBtn).onClick = CloseRankPanle;
        uiShelter = tempTrans.FindChild("UIShelter").gameObject;
        // Clicking the shelter behind the panel also just closes the item box.
        UIEventListener.Get(uiShelter).onClick = this.ClickNull;
        this.clickBtnLists.Clear();
        this.clickBtnLists.Add(this.clickPageBtnPrefab);
        // Starts at 1 because the template already fills slot 0. Clone i is named i + 1, giving
        // "2" to "20".
        for (var i = 1; i < this.Bntcount; i++)
        {
            var newObj = GameObject.Instantiate(this.clickPageBtnPrefab) as GameObject;
            newObj.transform.parent = this.btnGrid.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
            newObj.name = (i + 1).ToString();
            newObj.transform.FindChild("BtnNum01_Bright/Label").GetComponent<UILabel>().text
                = Singleton<MiracleLanguageManager>.Instance.GetText(6272, i + 1);
            newObj.transform.FindChild("Label").GetComponent<UILabel>().text
                = Singleton<MiracleLanguageManager>.Instance.GetText(6272, i + 1);
            UIEventListener.Get(newObj).onClick = this.ChangePankPanle;
            this.clickBtnLists.Add(newObj);
        }

        // Clones of the first rank row are placed under AwardGrid and kept in no list.
        // ShowRankPanle reads the rows back from the grid's children. Each clone stays hidden
        // until a page is shown.
        for (var i = 1; i < this.AwardCount; i++)
        {
            var newObj = GameObject.Instantiate(this.AwardItemObj) as GameObject;
            var script = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerMonsterNianAwardItem>(newObj);
            newObj.transform.parent = this.AwardGrid.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
            UIEventListener.Get(newObj.transform.FindChild("List").gameObject).onClick = this.ClickNull;
            newObj.SetActive(false);
        }

        this.isInit = true;
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    public void CloseRankPanle(GameObject go)
    {
        // Running InitComment first makes sure btnScro and AwardScorll are set even if the panel
        // closes before Start.
        this.InitComment();
        this.gameObject.SetActive(false);
        this.btnScro.ResetPosition();
        this.AwardScorll.ResetPosition();
        this.ClickNull(null);
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="index"></param>
    public void Show(int index, MonsterNianEntry MonsterNianentry)
    {
        // The entry is stored even when null. A null entry returns early and leaves the buttons as
        // they were.
        this.MonsterNian = MonsterNianentry;
        if (this.MonsterNian == null)
        {
            return;
        }
        // One page button is shown per nianItem, up to 20, and the rest are hidden; then page 1 is
        // selected. InitComment must already have filled clickBtnLists, because element 0 is read
        // here.
        int awardListNum = this.MonsterNian.nianItem.Count;
        for (int listIndex = 0; listIndex < this.clickBtnLists.Count; listIndex++)
        {
            if (listIndex < awardListNum)
            {
                this.clickBtnLists[listIndex].gameObject.SetActive(true);
            }
            else
            {
                this.clickBtnLists[listIndex].gameObject.SetActive(false);
            }
        }
        ChangePankPanle(this.clickBtnLists[0]);
        this.btnScro.ResetPosition();
        this.btnGrid.Reposition();
    }

    public void ChangePankPanle(GameObject go)
    {
        this.InitComment();
        // Maps button names "1" to "20" onto page indexes 0 to 19; for example, button "3" gives
        // index 2.
        int index = int.Parse(go.name) - 1;
        this.SetHeightLight(index);
        this.ShowRankPanle(index);
    }

    public void ShowRankPanle(int index)
    {
        if (this.MonsterNian != null)
        {
            MonsterNianItem mItem = null;
            MonsterNianRankInfo rankinfo = null;
            // Server rank data is optional. When it is missing or has no entry for this page,
            // rankinfo stays null and every row shows the default name.
            if (Singleton<MiracleWelfareNeuServerData>.Instance.MonsterYearInfoRes != null
                && index < Singleton<MiracleWelfareNeuServerData>.Instance.MonsterYearInfoRes.rankInfo.Count)
            {
                rankinfo = Singleton<MiracleWelfareNeuServerData>.Instance.MonsterYearInfoRes.rankInfo[index];
            }

            // A page with no nianItem returns before any row is touched.
            if (this.MonsterNian.nianItem.Count > index)
            {
                mItem = this.MonsterNian.nianItem[index];
            }
            else
            {
                return;
            }

            if (this.AwardGrid != null)
            {
                // Walks the grid's children. Each of the first AwardCount rows gets rank i + 1,
                // reward rankAward[i], and player rankItem[i] when it exists. With 3 ranked
                // players, rows 4 to 10 show the default name.
                for (int i = 0; i < this.AwardGrid.transform.childCount; i++)
                {
                    var go = this.AwardGrid.transform.GetChild(i).gameObject;
                    if (i < this.AwardCount)
                    {
                        go.SetActive(true);
                        var script = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerMonsterNianAwardItem>(go);
                        script.Init();
                        if (mItem != null)
                        {
                            int count = i;
                            MonsterNianRankInfo.PlayerInfo player = null;
                            if (rankinfo != null && count < rankinfo.rankItem.Count)
                            {
                                player = rankinfo.rankItem[count];
                            }
                            script.ShowAwardInfo(i + 1, mItem.rankAward[count], player);
                            script.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        go.SetActive(false);
                    }
                }

                this.AwardGrid.Reposition();
                // The join row is shown with rank 0, the kill award, and killItem as its player.
                // With no rank data it falls back to the default name.
                this.MonsterNianJoinAward.Init();
                this.MonsterNianJoinAward.gameObject.SetActive(true);
                MonsterNianRankInfo.PlayerInfo killInfo = null;
                if(rankinfo != null)
                {
                    killInfo = rankinfo.killItem;
                }
                this.MonsterNianJoinAward.ShowAwardInfo(0, mItem.killAward, killInfo);

            }
        }
    }

    /// <summary>
    /// Only the button at index shows its bright child; index 2 lights button "3".
    /// </summary>
    public void SetHeightLight(int index)
    {
        for (int i = 0; i < this.clickBtnLists.Count; i++)
        {
            var go = this.clickBtnLists[i].transform.FindChild("BtnNum01_Bright").gameObject;
            go.SetActive(index == i);
        }
    }
}
