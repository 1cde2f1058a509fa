/*
 * Capture-mounts window with two tabs: a situation list with one row per CaptureMountsInfo entry,
 * and paged rule text. Init finds the widgets once and clones the template row until there is one
 * row per table entry. Opening the situation tab sends a CmdMapDragonLandInfoReq unless the
 * refresh cooldown read from ConstData is still running. The reply arrives as
 * MiracleRefreshCaptureMountEvent, which restarts the cooldown and fills the rows through SetData.
 * The handler is registered in OnEnable and removed in OnDisable, so replies update the window
 * only while it is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiralceUICaptureMounts : MonoBehaviour
{
    //页签
    public GameObject HorseStateBright;
    public GameObject PlayRuleBright;

    /// <summary>
    /// 坐骑界面
    /// </summary>
    public GameObject CaptureMounts_Situation;
    /// <summary>
    /// 捕捉坐骑
    /// </summary>
    public MiralceUICaptureMountsItem captureMountItem;
    public UIGrid SituationGrid;
    /// <summary>
    /// 玩法说明
    /// </summary>
    public GameObject CaptureMounts_Rules;

    /// <summary>
    /// 玩法规则
    /// </summary>
    private GameObject[] Rules;
    //说明下一页
    public GameObject Arrow_Left;
    public GameObject Arrow_Right;


    /// <summary>
    /// One row per table entry. Index 0 is the template row from the prefab, and the rest are
    /// clones under the grid.
    /// </summary>
    private MiralceUICaptureMountsItem[] _captureMountsItemList;

    private bool _init;
    /// <summary>
    /// Index into Rules of the rule page on display; ClickArrow clamps it.
    /// </summary>
    private int _curPage;

    public void Init()
    {
        if (_init)
        {
            return;
        }
        _init = true;
        Transform trans = transform;
        //掉落
        HorseStateBright = trans.Find("PagingBtn_Top/1/BtnNum01_Bright").gameObject;
        PlayRuleBright = trans.Find("PagingBtn_Top/2/BtnNum02_Bright").gameObject;

        CaptureMounts_Situation = trans.Find("CaptureMounts_Situation").gameObject;
        CaptureMounts_Rules = trans.Find("CaptureMounts_Rules").gameObject;

        UIEventListener.Get(trans.Find("PagingBtn_Top/1").gameObject).onClick = HorseStateBtn_Event;
        UIEventListener.Get(trans.Find("PagingBtn_Top/2").gameObject).onClick = PlayRuleBtn_Event;

        Arrow_Left = trans.Find("CaptureMounts_Rules/Arrow_Left").gameObject;
        UIEventListener.Get(Arrow_Left).onClick = Arrow_Left_Event;
        Arrow_Right = trans.Find("CaptureMounts_Rules/Arrow_Right").gameObject;
        UIEventListener.Get(Arrow_Right).onClick = Arrow_Right_Event;

        Transform ruleTrans = trans.Find("CaptureMounts_Rules/Rules");
        // Rule pages are the children of the Rules node, in child order.
        Rules = new GameObject[ruleTrans.childCount];
        for (int i = 0; i < ruleTrans.childCount; i++)
        {
            Rules[i] = ruleTrans.GetChild(i).gameObject;
        }

        SituationGrid = trans.Find("CaptureMounts_Situation/List/Grid").GetComponent<UIGrid>();
        captureMountItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiralceUICaptureMountsItem>(trans.Find("CaptureMounts_Situation/List/Grid/List01").gameObject);
        // Sized from the table count at Init time; no rows are added afterwards.
        _captureMountsItemList = new MiralceUICaptureMountsItem[InfoMgr<CaptureMountsInfo>.Instance.InfoDic.Count];
        _captureMountsItemList[0] = captureMountItem;
        for (int i = 1; i < _captureMountsItemList.Length; i++)
        {
            _captureMountsItemList[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiralceUICaptureMountsItem>(NGUITools.AddChild(SituationGrid.gameObject, captureMountItem.gameObject));
        }

        //关闭
        UIEventListener.Get(trans.Find("MainBG/BtnClose").gameObject).onClick = (GameObject go) =>
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICaptureMounts);
        };
        // Cooldown length in seconds, parsed from a ConstData string and compared against
        // realtimeSinceStartup.
        constCD = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(386).constdata);
    }

    private float constCD;
    private float _refreshCD;
    public void OnEnable()
    {
        Init();
        // Backdates the last refresh by one cooldown so the first request after opening passes the
        // check in GetNetReq.
        _refreshCD = Time.realtimeSinceStartup - constCD;
        MiracleEventCenter.Instance.Register<MiracleRefreshCaptureMountEvent>(RefreshCaptureMountEvent);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleRefreshCaptureMountEvent>(RefreshCaptureMountEvent);
    }

    public void RefreshCaptureMountEvent(object o, MiracleRefreshCaptureMountEvent evt)
    {
        // A reply marks the refresh time, so further requests wait a full cooldown from this
        // moment.
        _refreshCD = Time.realtimeSinceStartup;
        SetData(evt.DragonLandInfoList);
    }

    public void SetData(List<DragonLandInfo> dragonLandInfoList)
    {
        // Next row to fill. It advances only for non-null table entries, so rows are packed in
        // dictionary order.
        int numIdx = 0;
        var captureMountsInfoDic = InfoMgr<CaptureMountsInfo>.Instance.InfoDic;

        foreach (var item in captureMountsInfoDic)
        {
            CaptureMountsInfo info = item.Value;
            if (info != null)
            {
                // -1 marks an NPC whose count is not tracked (NumType is not 1), and the row then
                // shows its placeholder text. Tracked NPCs start at 0 until the reply supplies a
                // number.
                int num01 = -1;
                int num02 = -1;
                if (info.NumType01 == 1)
                    num01 = 0;
                if (info.NumType02 == 1)
                    num02 = 0;

                if (dragonLandInfoList != null)
                {
                    for (int i = 0; i < dragonLandInfoList.Count; i++)
                    {
                        DragonLandInfo dragonLandInfo = dragonLandInfoList[i];
                        if (dragonLandInfo != null)
                        {
                            // Only land info for this entry's map counts. npcInfoId and npcNum are
                            // parallel lists, and a later match overwrites an earlier one.
                            if (dragonLandInfo.mapId == info.MapID)
                            {
                                for (int j = 0; j < dragonLandInfo.npcInfoId.Count; j++)
                                {
                                    if (info.NumType01 == 1)
                                        if (info.NpcId01 == dragonLandInfo.npcInfoId[j])
                                            num01 = dragonLandInfo.npcNum[j];

                                    if (info.NumType02 == 1)
                                        if (info.NpcId02 == dragonLandInfo.npcInfoId[j])
                                            num02 = dragonLandInfo.npcNum[j];

                                }

                            }
                        }
                    }
                }
                


                _captureMountsItemList[numIdx].SetData(info.MapID, info.NpcId01, num01, info.NpcId02, num02);
                numIdx++;
            }
        }

        // Leftover rows are hidden: 6 rows with 5 non-null entries hides row 5.
        for (int i = numIdx; i < _captureMountsItemList.Length; i++)
        {
            _captureMountsItemList[i].gameObject.SetActive(false);
        }
        SituationGrid.Reposition();
    }

    #region 页签事件
    /// <summary>
    /// Switching to the situation tab resets the rule page to the first page and asks for fresh
    /// data.
    /// </summary>
    public void HorseStateBtn_Event(GameObject go)
    {
        //坐骑掉落
        HorseStateBright.SetActive(true);
        PlayRuleBright.SetActive(false);

        CaptureMounts_Situation.SetActive(true);
        CaptureMounts_Rules.SetActive(false);
        _curPage = 0;
        GetNetReq();
    }

    public void PlayRuleBtn_Event(GameObject go)
    {
        //玩法说明
        HorseStateBright.SetActive(false);
        PlayRuleBright.SetActive(true);

        CaptureMounts_Situation.SetActive(false);
        CaptureMounts_Rules.SetActive(true);
        // _curPage keeps its last value across tab switches unless the situation tab has reset it
        // to 0.
        ClickArrow();
    }
    #endregion

    public void GetNetReq()
    {
        // With a 10-second cooldown and a refresh at time 100, requests before 110 are dropped
        // with a warning.
        if (_refreshCD + constCD > Time.realtimeSinceStartup)
        {
            Debug.LogWarning("操作过快");
            return;
        }
        //请求数据
        CmdMapDragonLandInfoReq req = new CmdMapDragonLandInfoReq();
        byte[] sendpkt = BaseMessage.Instance.GetData<CmdMapDragonLandInfoReq>(req, (int)GameProto.CmdMapDragonLandInfoReq);
        Net.NetClient.Instance.SendData(sendpkt, true);
    }

    #region 规则说明翻页
    //规则说明左页
    public void Arrow_Left_Event(GameObject go)
    {
        _curPage--;
        ClickArrow();
    }
    //规则说明右页
    public void Arrow_Right_Event(GameObject go)
    {
        _curPage++;
        ClickArrow();
    }
    //切换规则说明页数
    public void ClickArrow()
    {
        // Clamps into 0..Rules.Length-1: a left click on page 0 gives -1, which is reset to 0.
        if (_curPage < 0)
            _curPage = 0;
        else if (_curPage >= Rules.Length)
            _curPage = Rules.Length - 1;

        // The first page hides the left arrow and the last page hides the right one. When both are
        // the same page, the first test wins.
        if (_curPage == 0)
        {
            Arrow_Left.SetActive(false);
            Arrow_Right.SetActive(true);
        }
        else if (_curPage == Rules.Length - 1)
        {
            Arrow_Left.SetActive(true);
            Arrow_Right.SetActive(false);
        }
        else
        {
            Arrow_Left.SetActive(true);
            Arrow_Right.SetActive(true);
        }

        // Only the current page stays active.
        for (int i = 0; i < Rules.Length; i++)
        {
            Rules[i].SetActive(i == _curPage);
        }

    }

    #endregion
}
