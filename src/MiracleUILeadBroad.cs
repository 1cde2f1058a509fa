/*
 * Drives a leaderboard panel with fourteen page toggles, each tied to one world ranking type.
 * Clicking a page sets up the header, records the current rank type and asks the server for that
 * ranking; a list cached from an earlier visit is shown at once while the request is out. Server
 * replies come back through SetData, which stores the list in a shared cache singleton. It updates
 * the screen only when the reply's type matches the page on show, then builds a 3D model of the
 * selected entry and fills one of two recycled scroll lists. A canclick flag blocks page switching
 * from the moment a ranking is requested until the model callback or an empty reply sets it back.
 */
using System;
using System.Collections.Generic;
using Net;
using Proto;
using UnityEngine;

public class MiracleUILeadBroad : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged, and GetRank pushes
    /// cached data through it.
    /// </summary>
    public static MiracleUILeadBroad Instance;
    /// <summary>
    /// Filled by Init with fourteen toggles in page order, so a toggle's position in the list is
    /// the page index used by ShowLeadBroad.
    /// </summary>
    public List<UIToggle> m_BtnPages = new List<UIToggle>();
    private GameObject m_CurrentLead;
    private UIScrollView m_ScrollView;
    private UIScrollView m_ScrollView_1;
    private UIWrapContent m_Grid;
    private UIWrapContent m_Grid_1;
    private UITexture texture;
    private GameObject m_WorshipBtn;
    private GameObject m_WorshipBtnTips;
    private UILabel m_WorshipCount;
    private GameObject m_BtnClose;
    private UILabel m_SelfLeader;
    private UILabel m_selfWorship;
    private GameObject m_CheckBtn;
    private UILabel m_Title;
    private UILabel ShowPlayObj;
    private UILabel m_petawner;
    /// <summary>
    /// Index of the page on show, or -1 when none is. OnDisable resets it so the next click on any
    /// page rebuilds that page.
    /// </summary>
    private int lastIdx = -1;
    /// <summary>
    /// Rows of the ranking on show. Row items and the worship, pet and horse requests all read it
    /// through currentSlect.
    /// </summary>
    private List<WorldRankData> itemdata = new List<WorldRankData>();
    /// <summary>
    /// Rank type id to last received list. OnEnable and SetData point it at the cache singleton's
    /// dictionary, so the data outlives this component.
    /// </summary>
    private Dictionary<uint, List<WorldRankData>> itemDataBuffer = new Dictionary<uint, List<WorldRankData>>();
    /// <summary>
    /// Seconds passed to Invoke before SetRequestNewRankData runs after each rank request.
    /// </summary>
    private int delayForRequestNewRankData = 2;
    /// <summary>
    /// False while a ranking is being loaded. ClickPageEvt then rejects page changes and snaps the
    /// toggles back to lastIdx.
    /// </summary>
    private bool canclick = true;
    private BoxCollider worshipBtnCollider;
    private UISprite worshipBtnSprite;
    private GameObject lightAni;
    private bool init;
    [SerializeField]
    private MiracleEnumType.UIType m_FromUIType;
    /// <summary>
    /// Rank type of the page on show. SetData ignores replies of any other type except to cache
    /// them.
    /// </summary>
    private WorldRankType mcurrenttype = WorldRankType.WorldRankType_RolePower;
    private bool IsCanrequestNewRankData;
    private bool reOpen;
    /// <summary>
    /// Index into itemdata of the highlighted entry whose model, worship count and detail requests
    /// are shown.
    /// </summary>
    public int currentSlect;

    public MiracleEnumType.UIType FromUIType
    {
        get
        {
            return this.m_FromUIType;
        }
        set
        {
            this.m_FromUIType = value;
        }
    }

    public void Awake()
    {
        // Only the first instance takes the static slot. Init runs on every instance, so fields
        // are resolved before Start or any other handler.
        if (Instance == null)
        {
            Instance = this;
        }
        Init();
    }

    public void Start()
    {
        this.BindClickFun();
        // Start runs after Awake, so Init has already found the avatar texture that shows the
        // model manager's render output.
        this.texture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
    }

    public void BindClickFun()
    {
        using (List<UIToggle>.Enumerator enumerator = this.m_BtnPages.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UIEventListener.Get(enumerator.Current.gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickPageEvt);
            }
        }
        UIEventListener.Get(this.m_BtnClose).onClick = new UIEventListener.VoidDelegate(this.CloseClick);
        UIEventListener.Get(this.m_WorshipBtn).onClick = new UIEventListener.VoidDelegate(this.WorshipClick);
        UIEventListener.Get(this.m_CheckBtn).onClick = new UIEventListener.VoidDelegate(this.CheckClick);
        // Dragging on the avatar texture sends the drag delta to the model manager, which turns
        // the shown model.
        UIEventListener.Get(this.texture.gameObject).onDrag = new UIEventListener.VectorDelegate(this.DragAvatar);
        // Init finds this label only if its child path exists, so the binding is skipped when it
        // is absent.
        if (this.ShowPlayObj != null)
        {
            UIEventListener.Get(this.ShowPlayObj.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShowInfo);
        }
    }

    public void CheckClick(GameObject go)
    {
    }

    public void ClickPageEvt(GameObject go)
    {
        // Safe to repeat, since Init does its work only once, and page clicks may come before
        // Awake has run.
        Init();
        // A load is still in progress. Every toggle is forced back to lastIdx, with its child 0
        // marker on, and the click is dropped.
        if (!this.canclick)
        {
            int pageIdx;
            for (pageIdx = 0; pageIdx < this.m_BtnPages.Count; pageIdx++)
            {
                if (pageIdx == this.lastIdx)
                {
                    this.m_BtnPages[pageIdx].transform.GetChild(0).gameObject.SetActive(true);
                    this.m_BtnPages[pageIdx].Set(true, true);
                    continue;
                }
                this.m_BtnPages[pageIdx].transform.GetChild(0).gameObject.SetActive(false);
                this.m_BtnPages[pageIdx].Set(false, true);
            }
            return;
        }
        UIToggle toggle = go.GetComponent<UIToggle>();
        toggle.Set(true, true);
        int idx = -1;
        // When the clicked object's toggle is not in the list, the fallback below matches by
        // object name. If nothing matches, idx stays -1.
        idx = this.m_BtnPages.IndexOf(toggle);
        if (idx < 0)
        {
            using (List<UIToggle>.Enumerator enumerator = this.m_BtnPages.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UIToggle pageToggle = enumerator.Current;
                    if (pageToggle.transform.name == go.name)
                    {
                        idx = this.m_BtnPages.IndexOf(pageToggle);
                    }
                }
            }
        }
        // Clicking the page already on show does not reload. It only resets the detail label's
        // visibility.
        if (this.lastIdx == idx)
        {
            // Page 4 never shows the label. On page 5 it is shown only if currentSlect is inside
            // itemdata and that entry's rankKey is non-zero.
            this.ShowPlayObj.gameObject.SetActive(idx != 4);
            if (idx == 5)
            {
                this.ShowPlayObj.gameObject.SetActive(this.currentSlect < this.itemdata.Count && this.itemdata[this.currentSlect].rankKey != 0L);
            }
        }
        else
        {
            // Switching pages puts both scroll views back at their start, hides both grids and the
            // model texture, and drops the old rows. SetData shows them again when data arrives.
            this.m_ScrollView.ResetPosition();
            this.m_ScrollView_1.ResetPosition();
            this.lastIdx = idx;
            this.ResetScroll();
            this.m_Grid.gameObject.SetActive(false);
            this.m_Grid_1.gameObject.SetActive(false);
            this.texture.gameObject.SetActive(false);
            // A new list is assigned here, not cleared in place, so the cached list that itemdata
            // pointed to stays intact.
            this.itemdata = new List<WorldRankData>();
            this.ShowLeadBroad(idx);
            {
                // Turns on child 0 of the chosen toggle and turns it off on every other toggle.
                int pageIdx;
                for (pageIdx = 0; pageIdx < this.m_BtnPages.Count; pageIdx++)
                {
                    if (pageIdx == idx)
                    {
                        this.m_BtnPages[pageIdx].transform.GetChild(0).gameObject.SetActive(true);
                    }
                    else
                    {
                        this.m_BtnPages[pageIdx].transform.GetChild(0).gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void CloseClick(GameObject go)
    {
        // Clears the light animation that SendGetOtherInfo may have set, and removes the rank
        // model before the panel closes.
        MiracleUIManager.Instance.SetLightAnim(null);
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UILeaderboard);
        // Opened from the arena: the origin is cleared, then an arena list request goes out for
        // each ArenaInfo whose lvMin is at or below the hero's level. The method returns here.
        if (this.FromUIType == MiracleEnumType.UIType.UIArena)
        {
            this.FromUIType = MiracleEnumType.UIType.UINone;
            using (Dictionary<int, ArenaInfo>.ValueCollection.Enumerator enumerator = InfoMgr<ArenaInfo>.Instance.InfoDic.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ArenaInfo info = enumerator.Current;
                    if (info.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                    {
                        this.SendGetArenaList(info);
                    }
                }
                return;
            }
        }
        // Opened from GameUI: only the origin is cleared. For any other origin, an open arena
        // panel gets its avatar shown again.
        if (this.FromUIType == MiracleEnumType.UIType.GameUI)
        {
            this.FromUIType = MiracleEnumType.UIType.UINone;
        }
        else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIArena))
        {
            MiracleArenaManager uIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleArenaManager>(MiracleEnumType.UIType.UIArena);
            if (uIRoot != null)
            {
                uIRoot.SetAvatar(true);
            }
        }
    }

    /// <summary>
    /// Sets up the main list after its rows exist. With at least as many entries as rows,
    /// UIWrapContent recycles the rows over indices 0..Count-1. For example, 50 entries over 12
    /// rows gives maxIndex 49, and OnMove rewraps on each clip move.
    /// </summary>
    public void CreateAction()
    {
        // The same position and clip offset that ResetScroll applies, so the list starts at its
        // top.
        m_ScrollView.transform.localPosition = new Vector3(44f, 331f, 0f);
        m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(19f, 0f);
        if (this.itemdata.Count >= m_Grid.transform.childCount)
        {
            // The wrapper is disabled while minIndex, maxIndex and the callback change, then
            // enabled again before the sort and wrap that place the rows.
            m_Grid.enabled = false;
            m_Grid.minIndex = 0;
            m_Grid.maxIndex = this.itemdata.Count - 1;
            m_Grid.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnUpdataItem);
            m_Grid.enabled = true;
            m_Grid.SortBasedOnScrollMovement();
            m_Grid.WrapContent();
            m_ScrollView.GetComponent<UIPanel>().onClipMove = new UIPanel.OnClippingMoved(this.OnMove);
        }
        else
        {
            // Fewer entries than rows: recycling and the clip callback are switched off, and
            // SetItemPos lays out the rows as a fixed list.
            m_ScrollView.GetComponent<UIPanel>().onClipMove = null;
            m_ScrollView.disableDragIfFits = true;
            m_Grid.enabled = false;
            m_Grid.onInitializeItem = null;
            m_ScrollView.ResetPosition();
            this.SetItemPos(this.m_Grid.transform);
        }
    }

    /// <summary>
    /// Same as CreateAction but for the alternate scroll view and grid, which use their own start
    /// position and OnMove_1.
    /// </summary>
    public void CreateAction_1()
    {
        m_ScrollView_1.transform.localPosition = new Vector3(58f, 369f, 0f);
        m_ScrollView_1.GetComponent<UIPanel>().clipOffset = new Vector2(19f, 0f);
        if (this.itemdata.Count >= m_Grid_1.transform.childCount)
        {
            m_Grid_1.enabled = false;
            m_Grid_1.minIndex = 0;
            m_Grid_1.maxIndex = this.itemdata.Count - 1;
            m_Grid_1.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnUpdataItem);
            m_Grid_1.enabled = true;
            m_Grid_1.SortBasedOnScrollMovement();
            m_Grid_1.WrapContent();
            m_ScrollView_1.GetComponent<UIPanel>().onClipMove = new UIPanel.OnClippingMoved(this.OnMove_1);
        }
        else
        {
            m_ScrollView_1.GetComponent<UIPanel>().onClipMove = null;
            m_ScrollView_1.disableDragIfFits = true;
            m_Grid_1.enabled = false;
            m_Grid_1.onInitializeItem = null;
            m_ScrollView_1.ResetPosition();
            this.SetItemPos(this.m_Grid_1.transform);
        }
    }

    /// <summary>
    /// Loads the row prefab asynchronously. All row creation and the action run inside the load
    /// callback, so callers must put later steps in action and not after this call.
    /// </summary>
    public void CreatItem(Action action = null)
    {
        GameObject original = null;
        MiracleResourceManager.Instance.LoadUIAssetBundle("ListEvenItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate (UnityEngine.Object asset)
		{
            original = (GameObject)asset;
            // Twelve rows are made when the main scroll view is active and thirteen when the
            // alternate one is. New rows go under the active view's grid.
            int rowCount = !m_ScrollView.gameObject.activeSelf ? 13 : 12;
            for (int i = 0; i < rowCount; i++)
            {
                GameObject row = UnityEngine.Object.Instantiate(original) as GameObject;
                if (m_ScrollView.gameObject.activeSelf)
                {
                    row.transform.parent = m_Grid.transform;
                }
                else
                {
                    row.transform.parent = m_Grid_1.transform;
                }
                row.transform.localScale = Vector3.one;
                row.name = i.ToString();
                row.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
                // Rows sit 54 units apart along x, so row 3 is at x = 162. They are turned 90
                // degrees about z.
                row.transform.localPosition = new Vector3(54 * i, 0f);
                // Rows past the end of itemdata are made but left inactive. Only active rows get
                // data.
                row.SetActive(i < itemdata.Count);
                if (row.activeSelf)
                {
                    MiracleLeadListItem listItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLeadListItem>(row);
                    listItem.SetData(itemdata, i, mcurrenttype);
                }
                // restrictWithinPanel is set on the active view once any row holds data.
                if ((i < itemdata.Count) && m_ScrollView.gameObject.activeSelf)
                {
                    m_ScrollView.restrictWithinPanel = true;
                }
                else if ((i < itemdata.Count) && m_ScrollView_1.gameObject.activeSelf)
                {
                    m_ScrollView_1.restrictWithinPanel = true;
                }
            }
            if (action != null)
            {
                action();
            }
        });
    }

    public void DragAvatar(GameObject go, Vector2 v)
    {
        Miracle3DUIModelManager.Instance.OnDrag(v);
    }

    /// <summary>
    /// Blocks page clicks until data is shown. With no cached list, the request goes out and
    /// canclick waits for SetData.
    /// </summary>
    public void GetRank(uint ranktype)
    {
        this.canclick = false;
        List<WorldRankData> cachedList;
        if (!this.itemDataBuffer.TryGetValue(ranktype, out cachedList))
        {
            this.SendGetRank(ranktype);
        }
        else
        {
            // A cached list still triggers a fresh request, but clicks are allowed again and the
            // cached list is shown at once. SetData later replaces it with the server's reply.
            this.SendGetRank(ranktype);
            this.canclick = true;
            if (cachedList != null)
            {
                Instance.SetData((WorldRankType)ranktype, this.itemDataBuffer[ranktype], 0, false);
            }
        }
    }

    /// <summary>
    /// Resolves every child reference once, guarded by init. The paths are fixed, so a missing
    /// child makes Find return null and a later call on it fails. The detail label is the only
    /// optional one.
    /// </summary>
    public void Init()
    {
        if (!this.init)
        {
            this.init = true;
            this.m_BtnPages.Clear();
            Transform transform = base.transform;
            // i runs from 1 to 14 and is formatted "D2", giving BtnNum01_Dark through
            // BtnNum14_Dark. These map to pages 0 to 13.
            for (int i = 1; i < 15; i++)
            {
                this.m_BtnPages.Add(transform.FindChild(string.Format("PagingBtn/Grid/BtnNum{0}_Dark", i.ToString("D2"))).GetComponent<UIToggle>());
            }
            this.m_CurrentLead = transform.Find("PersonalInfoBG").gameObject;
            this.m_ScrollView = transform.Find("List/ScrollView").GetComponent<UIScrollView>();
            this.m_ScrollView_1 = transform.Find("List/ScrollView_1").GetComponent<UIScrollView>();
            this.m_Grid = transform.Find("List/ScrollView/Grid").GetComponent<UIWrapContent>();
            this.m_Grid_1 = transform.Find("List/ScrollView_1/Grid").GetComponent<UIWrapContent>();
            this.texture = transform.Find("UIAvatar/Texture/AvatarTexture").GetComponent<UITexture>();
            this.m_WorshipBtn = transform.Find("UIAvatar/Texture/UI_Btn").gameObject;
            this.m_WorshipBtnTips = transform.Find("UIAvatar/Texture/UI_Btn/GameObject").gameObject;
            // Runs before the worship count label is looked up. It uses only the tips object found
            // on the line above.
            this.UpdateWorshipBtnTips();
            this.m_WorshipCount = transform.Find("UIAvatar/Texture/UI_Btn/count").GetComponent<UILabel>();
            this.m_BtnClose = transform.Find("UILeaderboard_MainBG/BtnClose").gameObject;
            this.m_SelfLeader = transform.Find("PersonalInfoBG/Label_Ranking02").GetComponent<UILabel>();
            this.m_selfWorship = transform.Find("PersonalInfoBG/Label_Times").GetComponent<UILabel>();
            this.m_CheckBtn = transform.Find("PersonalInfoBG/UICheckBtn").gameObject;
            // The check button is always hidden, and its click handler does nothing.
            this.m_CheckBtn.SetActive(false);
            this.m_Title = transform.Find("UILeaderboard_MainBG/Label").GetComponent<UILabel>();
            this.lightAni = transform.Find("Anim").gameObject;
            if (transform.Find("UIAvatar/Texture/Label") != null)
            {
                this.ShowPlayObj = transform.Find("UIAvatar/Texture/Label").GetComponent<UILabel>();
                this.ShowPlayObj.gameObject.SetActive(false);
            }
            this.m_petawner = transform.Find("UIAvatar/Texture/petawner").GetComponent<UILabel>();
            this.worshipBtnCollider = this.m_WorshipBtn.GetComponent<BoxCollider>();
            this.worshipBtnSprite = this.m_WorshipBtn.GetComponent<UISprite>();
            this.IsCanrequestNewRankData = true;
            this.reOpen = true;
        }
    }

    public void OnDisable()
    {
        // Clearing lastIdx makes the first page click after the panel reopens do a full reload,
        // even on the same index.
        this.OnMoveOut();
        // Guarded because the model manager may already be gone when this object is disabled
        // during teardown.
        if (Miracle3DUIModelManager.Instance)
        {
            Miracle3DUIModelManager.Instance.Destroy3DModel();
        }
        this.reOpen = false;
    }

    public void OnEnable()
    {
        this.Init();
        // Uses the singleton's dictionary, so rankings received while the panel was closed are
        // available as cache.
        this.itemDataBuffer = Singleton<MiracleUILeadBroadCacheData>.Instance.ItemDataCacheBuffer;
    }

    protected virtual void OnMove(UIPanel panel)
    {
        m_Grid.WrapContent();
    }

    protected virtual void OnMove_1(UIPanel panel)
    {
        m_Grid_1.WrapContent();
    }

    public void OnMoveOut()
    {
        this.lastIdx = -1;
    }

    /// <summary>
    /// Callback from UIWrapContent. realindex is the data index of the wrapped row; when it is
    /// negative, the row's own index is used.
    /// </summary>
    public void OnUpdataItem(GameObject go, int index, int realindex)
    {
        MiracleLeadListItem listItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLeadListItem>(go);
        listItem.SetData(this.itemdata, (realindex < 0) ? index : realindex, this.mcurrenttype);
    }

    /// <summary>
    /// Puts both scroll views back at their start positions and clip offsets. CreateAction and
    /// CreateAction_1 use the same values.
    /// </summary>
    public void ResetScroll()
    {
        m_ScrollView.transform.localPosition = new Vector3(44f, 331f, 0f);
        m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(19f, 0f);
        m_ScrollView_1.transform.localPosition = new Vector3(58f, 369f, 0f);
        m_ScrollView_1.GetComponent<UIPanel>().clipOffset = new Vector2(19f, 0f);
    }

    public void SendGetArenaList(ArenaInfo info)
    {
        CmdArenaInstanceListReq message = new CmdArenaInstanceListReq();
        message.infoId = info.id;
        // The request is serialized through the arena message handler and sent with the flag set
        // to true. The reply is handled outside this class.
        byte[] sendMessage = Message<ArenaMessage>.Instance.GetData<CmdArenaInstanceListReq>(message);
        NetClient.Instance.SendData(sendMessage, true);
    }

    public void SendGetOtherInfo()
    {
        CmdMapOtherInfoReq message = new CmdMapOtherInfoReq();
        // Guild rankings key rows by guild, so the lookup uses the guild leader's id. All other
        // pages use the row's rankKey as the role id.
        if (this.mcurrenttype == WorldRankType.WorldRankType_GuildPower)
        {
            message.roleId = this.itemdata[this.currentSlect].guildInfo.leaderId;
        }
        else
        {
            message.roleId = this.itemdata[this.currentSlect].rankKey;
        }
        byte[] sendMessage = Message<MapOtherInfoMessage>.Instance.GetData<CmdMapOtherInfoReq>(message);
        NetClient.Instance.SendData(sendMessage, true);
        // Gives the light animation object to the UI manager while the lookup is pending.
        // CloseClick clears it with null.
        MiracleUIManager.Instance.SetLightAnim(this.lightAni);
    }

    public void SendGetRank(uint ranktype)
    {
        CmdWorldRankRankListReq message = new CmdWorldRankRankListReq();
        message.rankType = ranktype;
        byte[] sendMessage = Message<RankMessage>.Instance.GetData<CmdWorldRankRankListReq>(message);
        NetClient.Instance.SendData(sendMessage, true);
        // Stores the requested type on the cache singleton, then clears IsCanrequestNewRankData.
        // CancelInvoke restarts the delay so that only the latest request's timer sets the flag
        // again.
        Singleton<MiracleUILeadBroadCacheData>.Instance.lastClickType = (int)ranktype;
        this.IsCanrequestNewRankData = false;
        this.CancelInvoke("SetRequestNewRankData");
        this.Invoke("SetRequestNewRankData", this.delayForRequestNewRankData);
    }

    public void SenGetHorseScore()
    {
        CmdHorseLookupReq message = new CmdHorseLookupReq();
        // Horse and pet lookups send the owning role's rankKey together with the row's subKey,
        // cast to uint, as the horse or pet id.
        message.roleId = this.itemdata[this.currentSlect].rankKey;
        message.horseId = (uint)this.itemdata[this.currentSlect].subKey;
        byte[] sendMessage = Message<HorseInfoShow>.Instance.GetData<CmdHorseLookupReq>(message);
        NetClient.Instance.SendData(sendMessage, true);
    }

    public void SendGetPetScore()
    {
        CmdPetLookupReq message = new CmdPetLookupReq();
        message.roleId = this.itemdata[this.currentSlect].rankKey;
        message.petId = (uint)this.itemdata[this.currentSlect].subKey;
        byte[] sendMessage = Message<PetInfoShow>.Instance.GetData<CmdPetLookupReq>(message);
        NetClient.Instance.SendData(sendMessage, true);
    }

    public void SetRequestNewRankData()
    {
        this.IsCanrequestNewRankData = true;
    }

    public void SetCanClick()
    {
        this.canclick = true;
    }

    /// <summary>
    /// Entry point for ranking data, from server replies or from GetRank's cache. i is the entry to
    /// select. isitemclick true means a list row was picked, so the list is not rebuilt.
    /// </summary>
    public void SetData(WorldRankType type, List<WorldRankData> rankdata, int i = 0, bool isitemclick = false)
    {
        GodWingInfo info;
        List<GodWingInfo> wingInfos;
        Init();
        // Every reply is cached under its type, including replies for pages not on show, so later
        // page visits can show it at once.
        if (Singleton<MiracleUILeadBroadCacheData>.Instance.ItemDataCacheBuffer.ContainsKey((uint)type))
        {
            Singleton<MiracleUILeadBroadCacheData>.Instance.ItemDataCacheBuffer[(uint)type] = rankdata;
        }
        else
        {
            Singleton<MiracleUILeadBroadCacheData>.Instance.ItemDataCacheBuffer.Add((uint)type, rankdata);
        }
        this.itemDataBuffer = Singleton<MiracleUILeadBroadCacheData>.Instance.ItemDataCacheBuffer;
        // Replies for another type stop here once cached, so switching pages quickly cannot paint
        // old data over the current page.
        if (type == this.mcurrenttype)
        {
            // An empty list or negative index hides the detail label and worship button, and frees
            // clicks because no model callback will run.
            if ((rankdata.Count <= 0) || (i < 0) || (this.mcurrenttype != type))
            {
                this.ShowPlayObj.gameObject.SetActive(false);
                this.m_WorshipBtn.SetActive(false);
                this.canclick = true;
            }
            else
            {
                this.currentSlect = i;
                this.itemdata = rankdata;
                // Both grids are shown again after ClickPageEvt hid them. Only the grid whose
                // scroll view is active can be seen.
                this.m_Grid.gameObject.SetActive(true);
                this.m_Grid_1.gameObject.SetActive(true);
                this.SetSelect();
                // The own-worship label is first filled with "0". It gets the real count below
                // only when the personal info panel is shown.
                this.m_selfWorship.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x45b, new object[] { "0" });
                if (this.m_CurrentLead.activeSelf)
                {
                    int j;
                    // Looks for the player's own row to show its rank number. For guild power it
                    // compares against the current alliance uid, and it skips that check when the
                    // hero has no alliance. If no row matches, the label keeps the text
                    // ShowLeadBroad set.
                    for (j = 0; j < rankdata.Count; j++)
                    {
                        if (type != WorldRankType.WorldRankType_GuildPower)
                        {
                            if (rankdata[j].rankKey != Singleton<MiracleHero>.Instance.onLineRoleID)
                            {
                                continue;
                            }
                            this.m_SelfLeader.text = rankdata[j].number.ToString();
                            break;
                        }
                        if ((((Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence != null) && (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo != null)) && (rankdata[j].rankKey == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid)))
                        {
                            this.m_SelfLeader.text = rankdata[j].number.ToString();
                            break;
                        }
                    }
                    this.m_selfWorship.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x45b, new object[] { Singleton<MiracleHero>.Instance.OnLineHeroRole.myWorshipCount.ToString() });
                }
                switch (type)
                {
                    case WorldRankType.WorldRankType_RoleLevel:
                    case WorldRankType.WorldRankType_RolePower:
                    case WorldRankType.WorldRankType_RoleHonor:
                    case WorldRankType.WorldRankType_RoleAchievement:
                    case WorldRankType.WorldRankType_RoleClimbTower:
                    case WorldRankType.WorldRankType_RoleEloRank:
                    case WorldRankType.WorldRankType_HolyVessel:
                    case WorldRankType.WorldRankType_RoleCharm:
                    case WorldRankType.WorldRankType_RoleTrainLayer:
                    case WorldRankType.WorldRankType_ArenaRank:
                        // Role-based rankings build the row's role model. The callback that shows
                        // the texture and frees clicks runs when the model is ready.
                        Miracle3DUIModelManager.Instance.CreateRankRole3DModel(rankdata[i].roleInfo, delegate {
                            texture.gameObject.SetActive(true);
                            canclick = true;
                        });
                        // A rankKey of 0 hides the worship button; any other value shows it.
                        if (rankdata[i].rankKey != 0L)
                        {
                            this.m_WorshipBtn.SetActive(true);
                        }
                        else
                        {
                            this.m_WorshipBtn.SetActive(false);
                        }
                        this.m_WorshipCount.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x2bb, new object[] { rankdata[i].roleInfo.worshipCount });
                        break;

                    case WorldRankType.WorldRankType_PetScore:
                        // Pet, guild, wing and horse pages all hide the worship button inside
                        // their model callbacks, so it stays hidden even if it was shown earlier.
                        Miracle3DUIModelManager.Instance.CreatePet3DModel((int)rankdata[i].petInfo.infoId, delegate {
                            m_WorshipBtn.SetActive(false);
                            texture.gameObject.SetActive(true);
                            canclick = true;
                        }, 0x2d);
                        this.m_petawner.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x2cf, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].petInfo.roleName) });
                        break;

                    case WorldRankType.WorldRankType_GuildPower:
                        Miracle3DUIModelManager.Instance.CreateRankRole3DModel(rankdata[i].roleInfo, delegate {
                            m_WorshipBtn.SetActive(false);
                            texture.gameObject.SetActive(true);
                            canclick = true;
                        });
                        break;

                    case WorldRankType.WorldRankType_WingLevel:
                        Miracle3DUIModelManager.Instance.Create3DModel(rankdata[i].wingInfo.wingId, delegate {
                            m_WorshipBtn.SetActive(false);
                            texture.gameObject.SetActive(true);
                            canclick = true;
                            });
                        // The wing label comes from the GodWingInfo for the row's godWingLevel.
                        // When no entry exists and the level is non-zero, the last entry in the
                        // dictionary's value order is used. When the level is 0, the label is left
                        // as it was.
                        info = InfoMgr<GodWingInfo>.Instance.GetInfo(rankdata[i].wingInfo.godWingLevel);
                        if (info == null)
                        {
                            if (rankdata[i].wingInfo.godWingLevel != 0)
                            {
                                wingInfos = new List<GodWingInfo>();
                                using (Dictionary<int, GodWingInfo>.ValueCollection.Enumerator enumerator = InfoMgr<GodWingInfo>.Instance.InfoDic.Values.GetEnumerator())
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        GodWingInfo godWing = enumerator.Current;
                                        wingInfos.Add(godWing);
                                    }
                                }
                                this.m_petawner.text = Singleton<MiracleLanguageManager>.Instance.GetText(wingInfos[wingInfos.Count - 1].levelstepname, new object[0]);
                            }
                        }
                        else
                        {
                            this.m_petawner.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.levelstepname, new object[0]);
                        }
                        break;

                    case WorldRankType.WorldRankType_HorseScore:
                        Miracle3DUIModelManager.Instance.CreateHorse3DModel(InfoMgr<HorseInfo>.Instance.GetInfo((int)rankdata[i].horseInfo.infoId), delegate {
                            m_WorshipBtn.SetActive(false);
                            texture.gameObject.SetActive(true);
                            canclick = true;
                        }, false);
                        this.m_petawner.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x2cf, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].horseInfo.roleName) });
                        break;
                }
                // On the arena page the detail label is visible only for a row with a non-zero
                // rankKey.
                if (type == WorldRankType.WorldRankType_ArenaRank)
                {
                    this.ShowPlayObj.gameObject.SetActive(rankdata[i].rankKey != 0L);
                }
                if (!isitemclick)
                {
                    this.SetDataList();
                }
                // The worship button is grey and unclickable when the selected role is already in
                // the hero's worshipTargetsList, and white and clickable when it is not.
                if (this.m_WorshipBtn.activeSelf)
                {
                    bool canWorship = !Singleton<MiracleHero>.Instance.OnLineHeroRole.worshipTargetsList.Contains(this.itemdata[this.currentSlect].rankKey);
                    this.worshipBtnSprite.color = canWorship ? Color.white : Color.gray;
                    this.worshipBtnCollider.enabled = canWorship;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds whichever list's scroll view is active. The first time, rows are created by the
    /// async CreatItem and set up in its callback. Later, the existing rows are refilled and set up
    /// at once.
    /// </summary>
    public void SetDataList()
    {
        Init();
        if (m_ScrollView.gameObject.activeSelf)
        {
            if (m_Grid.transform.childCount == 0)
            {
                this.CreatItem(delegate {
                    CreateAction();
                });
            }
            else
            {
                this.SetShowItem(this.m_Grid.transform);
                this.CreateAction();
            }
        }
        else if (m_Grid_1.transform.childCount == 0)
        {
            this.CreatItem(delegate {
                CreateAction_1();
            });
        }
        else
        {
            this.SetShowItem(this.m_Grid_1.transform);
            this.CreateAction_1();
        }
    }

    /// <summary>
    /// Puts active rows side by side with no gaps, whatever their child index. For example, with
    /// children 0 and 2 active, they land at x 0 and x 54, and each is given its own child index as
    /// data index.
    /// </summary>
    public void SetItemPos(Transform parent)
    {
        int slot = 0;
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).gameObject.activeSelf)
            {
                MiracleLeadListItem listItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLeadListItem>(parent.GetChild(i).gameObject);
                listItem.transform.localPosition = new Vector3(54 * slot, 0f);
                listItem.SetData(this.itemdata, i, this.mcurrenttype);
                slot++;
            }
        }
    }

    /// <summary>
    /// Calls Init on every row, clears every highlight, then lights only the active row whose idx
    /// equals currentSlect.
    /// </summary>
    public void SetSelect()
    {
        Transform grid = null;
        if (m_ScrollView.gameObject.activeSelf)
        {
            grid = this.m_Grid.transform;
        }
        else
        {
            grid = this.m_Grid_1.transform;
        }
        for (int i = 0; i < grid.childCount; i++)
        {
            MiracleLeadListItem listItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLeadListItem>(grid.GetChild(i).gameObject);
            listItem.Init();
            listItem.m_Select.SetActive(false);
            if (grid.GetChild(i).gameObject.activeSelf)
            {
                listItem.m_Select.SetActive(listItem.idx == this.currentSlect);
            }
        }
    }

    /// <summary>
    /// true shows the personal panel and main list, hides the alternate list and hides the worship
    /// button until SetData shows it again. false does the reverse.
    /// </summary>
    public void SetShow(bool isshow)
    {
        this.m_CurrentLead.SetActive(isshow);
        this.m_ScrollView.gameObject.SetActive(isshow);
        this.m_ScrollView_1.gameObject.SetActive(!isshow);
        this.m_WorshipBtn.SetActive(!isshow);
    }

    /// <summary>
    /// Places every row at 54 times its index, turns on only the rows that have data, and refills
    /// those rows.
    /// </summary>
    public void SetShowItem(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            MiracleLeadListItem listItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLeadListItem>(parent.GetChild(i).gameObject);
            listItem.transform.localPosition = new Vector3(54 * i, 0f);
            parent.GetChild(i).gameObject.SetActive(i < this.itemdata.Count);
            if (parent.GetChild(i).gameObject.activeSelf)
            {
                listItem.SetData(this.itemdata, i, this.mcurrenttype);
            }
        }
    }

    /// <summary>
    /// Called with a role id and its new worship count. When the role is the selected entry, the
    /// label, the row and the matching index in the hero's RankDataDic list are updated, and the
    /// button state is checked again.
    /// </summary>
    public void SetWorshipCount(ulong id, int count)
    {
        if (this.itemdata[this.currentSlect].rankKey == id)
        {
            this.m_WorshipCount.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x2bb, new object[] { count.ToString() });
            this.itemdata[this.currentSlect].roleInfo.worshipCount = count;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.RankDataDic.ContainsKey(this.mcurrenttype))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.RankDataDic[this.mcurrenttype][this.currentSlect].roleInfo.worshipCount = count;
            }
            if (this.m_WorshipBtn.activeSelf)
            {
                bool canWorship = !Singleton<MiracleHero>.Instance.OnLineHeroRole.worshipTargetsList.Contains(this.itemdata[this.currentSlect].rankKey);
                this.worshipBtnSprite.color = canWorship ? Color.white : Color.gray;
                this.worshipBtnCollider.enabled = canWorship;
            }
        }
        // When the id is the player's own, the personal worship label is updated as well,
        // whichever entry is selected.
        if (id == Singleton<MiracleHero>.Instance.onLineRoleID)
        {
            this.m_selfWorship.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x45b, new object[] { count.ToString() });
        }
        this.UpdateWorshipBtnTips();
    }

    /// <summary>
    /// The detail label opens the pet lookup on the pet page, the horse lookup on the horse page,
    /// and the role lookup on every other page.
    /// </summary>
    public void ShowInfo(GameObject go)
    {
        if (this.mcurrenttype == WorldRankType.WorldRankType_PetScore)
        {
            this.SendGetPetScore();
        }
        else if (this.mcurrenttype == WorldRankType.WorldRankType_HorseScore)
        {
            this.SenGetHorseScore();
        }
        else
        {
            this.SendGetOtherInfo();
        }
    }

    /// <summary>
    /// Sets up page idx. Each case sets mcurrenttype before GetRank, because GetRank may call
    /// SetData at once with cached data, and SetData drops any type that does not match.
    /// </summary>
    public void ShowLeadBroad(int idx)
    {
        if (this.m_CurrentLead.activeSelf)
        {
            // Puts placeholder text in the own-rank label. SetData overwrites it when the player's
            // row is found.
            this.m_SelfLeader.text = Singleton<MiracleLanguageManager>.Instance.GetText(700, new object[0]);
        }
        // Removes the old page's model right away. SetData builds the new one.
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        this.SetShow(true);
        switch (idx)
        {
            case 0:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0xa6, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_RolePower;
                this.GetRank(2);
                break;

            case 1:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x21a, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_RoleLevel;
                this.GetRank(1);
                break;

            case 2:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x162, new object[0]);
                this.m_petawner.gameObject.SetActive(true);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x222, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_PetScore;
                this.GetRank(0x65);
                break;

            case 3:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(590, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_GuildPower;
                this.GetRank(0xc9);
                break;

            // The wing page hides the detail label and clears the wing step text, which SetData
            // fills in.
            case 4:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x251, new object[0]);
                this.m_petawner.gameObject.SetActive(true);
                this.m_petawner.text = "";
                this.ShowPlayObj.gameObject.SetActive(false);
                this.mcurrenttype = WorldRankType.WorldRankType_WingLevel;
                this.GetRank(0x191);
                break;

            case 5:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x241, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_ArenaRank;
                this.GetRank(0x12d);
                break;

            case 6:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x444, new object[0]);
                this.m_petawner.gameObject.SetActive(true);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x14b3, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_HorseScore;
                this.GetRank(0x1f5);
                break;

            case 7:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x378, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_RoleAchievement;
                this.GetRank(4);
                break;

            case 8:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x379, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_RoleHonor;
                this.GetRank(3);
                break;

            case 9:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x2b7, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_RoleClimbTower;
                this.GetRank(5);
                break;

            case 10:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x29d, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_RoleEloRank;
                this.GetRank(6);
                break;

            case 11:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x1654, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_HolyVessel;
                this.GetRank(7);
                break;

            case 12:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x1a8b, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_RoleTrainLayer;
                this.GetRank(9);
                break;
            case 13:
                this.m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x1a8b, new object[0]);
                this.m_petawner.gameObject.SetActive(false);
                this.ShowPlayObj.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x20e, new object[0]);
                this.ShowPlayObj.gameObject.SetActive(true);
                this.mcurrenttype = WorldRankType.WorldRankType_RoleCharm;
                this.GetRank(8);
                break;
        }
    }

    /// <summary>
    /// The tips marker is shown while the alliance data's WorshipCount is 0. An event is then
    /// published to other listeners.
    /// </summary>
    public void UpdateWorshipBtnTips()
    {
        this.m_WorshipBtnTips.SetActive(Singleton<MiracleAllienceData>.Instance.WorshipCount == 0);
        MiracleEventCenter.Instance.Publish<MiracleFunctionRankEvt>(null, null);
    }

    public void WorshipClick(GameObject go)
    {
        // Sends a request only when there are rows and currentSlect is not past the last one. The
        // selected row's rankKey is sent as the role id, and the reply is expected to come back
        // through SetWorshipCount.
        if (this.itemdata.Count != 0 && this.currentSlect <= (itemdata.Count - 1))
        {
            CmdWorldRankWorshipReq message = new CmdWorldRankWorshipReq();
            message.roleId = this.itemdata[this.currentSlect].rankKey;
            byte[] sendMessage = Message<RankWorshipMessage>.Instance.GetData<CmdWorldRankWorshipReq>(message);
            NetClient.Instance.SendData(sendMessage, true);
        }
    }

    public MiracleUILeadBroad()
    {
    }
}
