/*
 * Shows one of three growth-award tiers as a scrolling list and lets the player switch tiers, buy
 * the selected tier and see claim hints. OnEnable looks up the UI once and resets to the middle
 * tier. It then calls CreateRewardItem, which uses SetAwardQueue to build the sorted award list
 * and fills the grid with MiracleRechargegiftItem rows once the row prefab loads. The tier buttons
 * route through ChangePanl to the same rebuild. A take-award event received between OnEnable and
 * OnDisable reuses the existing rows through UpdateMsg. CurRechargeType decides which buy-time
 * field, red dot and award type each of these steps reads.
 */
using Proto;
using UnityEngine;
using System.Collections.Generic;

public class MiracleRechargeGift : MonoBehaviour
{
    /// <summary>
    /// Award rows for the current tier in display order, rebuilt by SetAwardQueue; index i here
    /// feeds row i in MiracleRechargegiftItemlists.
    /// </summary>
    List<RechargeGrowAwardInfo> RechargeGrowAwardInfolists = new List<RechargeGrowAwardInfo>();
    List<MiracleRechargegiftItem> MiracleRechargegiftItemlists = new List<MiracleRechargegiftItem>();
    /// <summary>
    /// The integer values are the award type numbers matched against RechargeGrowAwardInfo.type in
    /// SetAwardQueue and sent as they are by ReChargeBtnClick; MiracleRechargegiftItem switches on
    /// the same 4, 8 and 9.
    /// </summary>
    public enum RechargeType : int
    {
        First = 8,
        Second = 4,
        Third = 9
    }


    GameObject ReChargeBtn;

    UIScrollView m_scrollView;
    UIGrid m_grid;
    RechargeType CurRechargeType = RechargeType.Second;
    /// <summary>
    /// These three parallel arrays are indexed 0, 1, 2 for First, Second and Third, in that order.
    /// </summary>
    GameObject[] select_Btns = new GameObject[3];
    UIToggle[] select_Brights = new UIToggle[3];
    GameObject[] select_Texture = new GameObject[3];
    GameObject[] redPoints = new GameObject[3];

    bool init;
    /// <summary>
    /// Incremented on each CreateRewardItem call so a load callback can tell whether a newer
    /// rebuild has started.
    /// </summary>
    int loadVersion;

    public void Awake()
    {
    }

    public void InitComponent()
    {
        // OnEnable and CreateRewardItem both call this, so the guard keeps the lookups and click
        // wiring to a single run.
        if (init) return;
        init = true;
        ReChargeBtn = transform.Find("Texture_Title/Btn_Buy").gameObject;
        m_scrollView = transform.Find("List").GetComponent<UIScrollView>();
        m_grid = transform.Find("List/Grid").GetComponent<UIGrid>();
        select_Btns[0] = transform.Find("UI_Select/Btn_Small").gameObject;
        select_Btns[0].SetActive(true);
        select_Btns[1] = transform.Find("UI_Select/Btn_Nomal").gameObject;
        select_Btns[1].SetActive(true);
        select_Btns[2] = transform.Find("UI_Select/Btn_Big").gameObject;
        select_Btns[2].SetActive(true);

        for (int i = 0; i < select_Btns.Length; i++)
        {
            select_Brights[i] = select_Btns[i].GetComponent<UIToggle>();
            redPoints[i] = select_Btns[i].transform.FindChild("UI_Tips").gameObject;
        }

        select_Texture[0] = transform.Find("Texture_Select/BG_60RMB").gameObject;
        select_Texture[1] = transform.Find("Texture_Select/BG_198RMB").gameObject;
        select_Texture[2] = transform.Find("Texture_Select/BG_388RMB").gameObject;

        CurRechargeType = RechargeType.Second;

        for (int i = 0; i < select_Btns.Length; i++)
        {
            // All three buttons share one handler; ChangePanl tells them apart by GameObject name.
            UIEventListener.Get(select_Btns[i].gameObject).onClick = ChangePanl;
        }

    }

    public void RefreshTitleRedPoint()
    {
        // Each red dot is set from its own ToolHelper check, whatever tier is selected.
        redPoints[0].SetActive(Singleton<ToolHelper>.Instance.IsHaveNorSmallRecharge());
        redPoints[1].SetActive(Singleton<ToolHelper>.Instance.IsHaveNormalRecharge());
        redPoints[2].SetActive(Singleton<ToolHelper>.Instance.IsHaveBigRecharge());
    }
    public void ChangePanl(GameObject go)
    {
        // Matching is by name; any object whose name matches neither of the first two buttons
        // selects Third.
        if (go.name == select_Btns[0].name)
            CurRechargeType = RechargeType.First;
        else if (go.name == select_Btns[1].name)
            CurRechargeType = RechargeType.Second;
        else
            CurRechargeType = RechargeType.Third;

        // Exactly one background ends up active: the one that matches the new tier.
        select_Texture[0].SetActive(CurRechargeType == RechargeType.First);
        select_Texture[1].SetActive(CurRechargeType == RechargeType.Second);
        select_Texture[2].SetActive(CurRechargeType == RechargeType.Third);

        select_Brights[0].Set(CurRechargeType == RechargeType.First, true);
        select_Brights[1].Set(CurRechargeType == RechargeType.Second, true);
        select_Brights[2].Set(CurRechargeType == RechargeType.Third, true);
        CreateRewardItem(CurRechargeType);
    }

    /// <summary>
    /// Puts the toggles and backgrounds in the Second layout; OnEnable pairs this with
    /// CurRechargeType = Second so the visuals and the state agree.
    /// </summary>
    public void SetDefault()
    {

        select_Brights[0].Set(false, true);
        select_Brights[1].Set(true, true);
        select_Brights[2].Set(false, true);
        select_Texture[0].SetActive(false);
        select_Texture[1].SetActive(true);
        select_Texture[2].SetActive(false);
    }

    public void OnEnable()
    {
        InitComponent();
        SetDefault();
        RefreshTitleRedPoint();
        CurRechargeType = RechargeType.Second;
        CreateRewardItem(CurRechargeType);

        // Registered here and removed in OnDisable, so UpdateMsg runs only while the panel is
        // enabled.
        MiracleEventCenter.Instance.Register<MiracleChargeTakeGrowAwardEvt>(UpdateMsg);
    }

    public void OnBack()
    {
    }
    public void OnDisable()
    {

        MiracleEventCenter.Instance.Unregister<MiracleChargeTakeGrowAwardEvt>(UpdateMsg);
    }
    public void OnMoveOut()
    {
    }

    public void Start()
    {
        // ReChargeBtn is already set at this point, because Unity runs OnEnable, which calls
        // InitComponent, before Start on an enabled object.
        UIEventListener.Get(ReChargeBtn).onClick = ReChargeBtnClick;
    }

    public void ReChargeBtnClick(GameObject go)
    {
        Singleton<MiracleShopData>.Instance.ReCharfeGrowAward((int)CurRechargeType);
    }

    public void UpdateMsg(object o, MiracleChargeTakeGrowAwardEvt evt)
    {
        if (CurRechargeType == RechargeType.First)
        {
            // The buy button stays visible only while the selected tier's buy-time field is 0;
            // Third reads element 0 of growBuyTime3n.
            ReChargeBtn.SetActive(Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime2 == 0);
            redPoints[0].SetActive(Singleton<ToolHelper>.Instance.IsHaveNorSmallRecharge());
        }
        else if (CurRechargeType == RechargeType.Second)
        {
            ReChargeBtn.SetActive(Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime == 0);
            redPoints[1].SetActive(Singleton<ToolHelper>.Instance.IsHaveNormalRecharge());

        }
        else
        {
            ReChargeBtn.SetActive(Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime3n[0] == 0);
            redPoints[2].SetActive(Singleton<ToolHelper>.Instance.IsHaveBigRecharge());
        }
        // Re-sorts so that newly claimed awards move after the unclaimed ones. It then pushes the
        // new order into the existing rows by index instead of instantiating new ones, so a row
        // may end up showing a different award than before.
        SetAwardQueue((int)CurRechargeType);
        for (int i = 0; i < RechargeGrowAwardInfolists.Count; ++i)
        {
                MiracleRechargegiftItemlists[i].SetData(RechargeGrowAwardInfolists[i]);
        }

        m_grid.Reposition();
        m_scrollView.ResetPosition();
    }

    public void CreateRewardItem(RechargeType type)
    {
        InitComponent();

        // Old rows and their references are dropped before the load so that the list never mixes
        // tiers.
        NGUITools.DestroyChildren(m_grid.transform);
        MiracleRechargegiftItemlists.Clear();
        // Example: switching to First and then to Third in quick succession gives versions 1 and
        // 2; when the first load's callback runs it sees 1 != 2 and adds nothing.
        int version = ++loadVersion;

        switch (type)
        {
            case RechargeType.First:
                ReChargeBtn.SetActive(Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime2 == 0);
                break;
            case RechargeType.Second:
                ReChargeBtn.SetActive(Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime == 0);
                break;
            case RechargeType.Third:
                ReChargeBtn.SetActive(Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime3n[0] == 0);
                break;
        }
        SetAwardQueue((int)type);
        MiracleResourceManager.Instance.LoadUIAssetBundle("UIGrowthFundItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), asset =>
        {
            if (version != loadVersion) return;
            GameObject go = (GameObject)asset;
            for (int i = 0; i < RechargeGrowAwardInfolists.Count; ++i)
            {
                GameObject newgo = Instantiate(go) as GameObject;
                newgo.transform.parent = m_grid.transform;
                newgo.transform.localScale = Vector3.one;
                // Rows are named by their position in the sorted list, not by award id.
                newgo.name = i.ToString();
                newgo.transform.localEulerAngles = Vector3.zero;
                newgo.transform.localPosition = Vector3.zero;
                MiracleRechargegiftItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleRechargegiftItem>(newgo);
                MiracleRechargegiftItemlists.Add(item);
                item.SetData(RechargeGrowAwardInfolists[i]);
            }
            m_grid.Reposition();
            m_scrollView.ResetPosition();
        });
    }
    public void SetAwardQueue(int type)
    {
            // Builds the list for one award type with unclaimed entries first and claimed ones
            // after, each group keeping the order InfoDic.Values yields. Example: ids 41
            // (claimed), 42 and 43 (claimed) give 42, 41, 43. A type no entry has yields an empty
            // list.
            RechargeGrowAwardInfolists.Clear();
            List<RechargeGrowAwardInfo> tempinfolist = new List<RechargeGrowAwardInfo>();
            foreach (RechargeGrowAwardInfo info in InfoMgr<RechargeGrowAwardInfo>.Instance.InfoDic.Values)
            {
                if (info.type == type)
                {
                    if (!Singleton<MiracleShopData>.Instance.IsReceiveGrowAward(info.id))
                    {
                        RechargeGrowAwardInfolists.Add(info);
                    }
                    else
                    {
                        tempinfolist.Add(info);
                    }
                }
            }
            if (tempinfolist.Count > 0)
            {
                RechargeGrowAwardInfolists.AddRange(tempinfolist);
            }
    }
}
