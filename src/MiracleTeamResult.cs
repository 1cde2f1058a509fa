/*
 * Drives the team-instance result panel. Init runs once, from Awake or from either Set method, and
 * caches the child widgets. SetTeamMapResult fills the panel from an end notification, and
 * SetTeamMapRewardResult fills it from a TeamInstance. Both clear the reward grid, refill it by
 * cloning a hidden template, and then arm Update. While m_IsUpdate is set, Update either opens the
 * draw-card panel once m_OpenCardTime is reached or counts down to m_QuitTime and then closes and
 * sends the reward request. Close and OnMoveOut clear m_IsUpdate, so each timed path fires at most
 * once per fill.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;


public class MiracleTeamResult : MonoBehaviour
{

    /// <summary>
    /// Set by the first Init call so that later calls from the Set methods return at once instead
    /// of caching the widgets and score sprites a second time.
    /// </summary>
    private bool m_IsInit = false;
    /// <summary>
    /// Gates all work in Update; the Set methods turn it on, and Close and OnMoveOut turn it off.
    /// </summary>
    private bool m_IsUpdate = false;
    /// <summary>
    /// Absolute server time, compared against MiracleTime.CurServerTime, at which the countdown
    /// ends and the panel closes.
    /// </summary>
    private uint m_QuitTime = 0;
    /// <summary>
    /// Server time at which the draw-card panel replaces this one; 0 means there is no draw-card
    /// phase.
    /// </summary>
    private uint m_OpenCardTime = 0;
    private uint m_ShelterTime = 0;


    private UITexture mTexture_winlogo;

    private UILabel Condition_Dark01Text;

    /// <summary>
    /// Filled from ScoreGrid in child order; SetScoreValue indexes entries 0 to 2, so the grid
    /// needs at least three children.
    /// </summary>
    private List<UISprite> mSprite_ScoreList = new List<UISprite>();

    private UILabel m_Label_CountDown;

    private string UI_Rate_A = "UI_PetType_A";

    private string UI_Rate_S = "UI_PetType_S";

    private Transform m_Btn_Continue;

    /// <summary>
    /// Assigned only by SetTeamMapRewardResult; while null, SendTeamInstanceGetRewardReq sends
    /// nothing.
    /// </summary>
    private TeamInstance m_TeamInstance;

    /// <summary>
    /// Handed to the draw-card panel together with m_QuitTime, from both Update and the continue
    /// button.
    /// </summary>
    private CmdTeamInstanceEndNtf m_TeamInstanceEndNtf;

    public MiracleTeamResult()
    {
    }

    public void Awake()
    {
        Init();
    }

    public void Start()
    {
        // Binding here relies on Init, called from Awake, having already found m_Btn_Continue.
        UIEventListener.Get(m_Btn_Continue.gameObject).onClick = OnClick_Continue;
    }

    public void OnDisable()
    {
        // Stops the countdown and hides any open item info popup, so a hidden panel doesn't later
        // close itself or send a request.
        OnMoveOut();
    }

    public void Update()
    {
        if (m_IsUpdate)
        {
            // The draw-card check comes first; until that time is reached, the else branch keeps
            // showing the countdown.
            if (m_OpenCardTime != 0 && m_OpenCardTime <= MiracleTime.Instance.CurServerTime)
            {
                // Close clears m_IsUpdate, so the draw-card panel is opened only once.
                Close();
                MiracleUIManager.Instance.ShowPanel<MiracleUIDrawCard>(MiracleEnumType.UIType.UIDrawCard, Vector3.zero, (instance) =>
                {
                    instance.SetData(m_TeamInstanceEndNtf,m_QuitTime);
                });
            }
            else
            {
                // The strict comparison keeps the uint subtraction below from wrapping. For
                // example, quit time 1050 at server time 1020 shows 30.
                if (MiracleTime.Instance.CurServerTime < m_QuitTime)
                {
                    m_Label_CountDown.text = MiracleLanguageManager.Instance.GetText(729,
                        (m_QuitTime - MiracleTime.Instance.CurServerTime).ToString());
                }
                else
                {
                    // Once the quit time has passed, the panel closes and claims the reward
                    // automatically, with no click needed.
                    Close();
                    SendTeamInstanceGetRewardReq();
                }
            }
            
        }
    }

    private Transform CloseBg;

    public void Init()
    {
        if (m_IsInit)
        {
            return;
        }
        // Set before the lookups run, so a failed lookup will not be retried on a later call.
        m_IsInit = true;
        CloseBg = transform.FindChild("Shelter");
        // Clicking the Shelter background hides the item info popup opened by OnClick_Item.
        UIEventListener.Get(CloseBg.gameObject).onClick = OnClose_Item;

        mTexture_winlogo = transform.FindChild("AccountBG/AccountLogo").GetComponent<UITexture>();

        Transform Record = transform.FindChild("Record");
        mGridScore = Record.FindChild("ScoreGrid");
        for (int i = 0; i < mGridScore.childCount; i++)
        {
            mSprite_ScoreList.Add(mGridScore.GetChild(i).GetComponent<UISprite>());
        }

        Condition_Dark01Text = Record.FindChild("Condition_Dark01/Label").GetComponent<UILabel>();
        m_Label_CountDown = transform.FindChild("Label_CountDown").GetComponent<UILabel>();
        m_Btn_Continue = transform.FindChild("Label_Click/Sprite");

        mGridItem = transform.FindChild("RewardItem").GetComponent<UIGrid>();
        mItemTrans = mGridItem.transform.Find("Item01");
        // The template stays hidden; AddCoin, AddExp and the Set methods clone it and activate
        // each clone.
        mItemTrans.gameObject.SetActive(false);

        label_NoGainsTips = transform.FindChild("Label_NoGains").GetComponent<UILabel>();
    }

    public void Close()
    {
        // Stopping updates first keeps Update from acting again on a panel that is being closed.
        m_IsUpdate = false;
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITeamResult);
    }

    public void OnMoveOut()
    {
        m_IsUpdate = false;
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }

    public void OnClick_Continue(GameObject go)
    {
        Close();
        // The draw-card panel opens only if an end notification was stored and it set an open-card
        // time; otherwise the UI moves on via UIShowTargetPanle.
        if (m_TeamInstanceEndNtf != null && m_OpenCardTime > 0)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIDrawCard>(MiracleEnumType.UIType.UIDrawCard, Vector3.zero,
                (instance) => { instance.SetData(m_TeamInstanceEndNtf,m_QuitTime); });
        }
        else
        {
            MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINone);
        }
        
        // Called on both branches, but it only sends when m_TeamInstance has been set.
        SendTeamInstanceGetRewardReq();
    }

    public void SendTeamInstanceGetRewardReq()
    {
        if (m_TeamInstance != null)
        {
            var req = new CmdTeamInstanceGetRewardReq();
            req.insInfoId = m_TeamInstance.insInfoId;
            byte[] sendBytes = Message<TeamInstanceGetRewardReq>.Instance.GetData(req);
            Net.NetClient.Instance.SendData(sendBytes);
        }
    }

    public void SetWinLogo(bool isWin)
    {
        // Cleared first so the previous logo isn't shown while the bundle loads.
        mTexture_winlogo.mainTexture = null;

        if (isWin)
        {
            MiracleResourceManager.Instance.LoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE,
                typeof(Texture), (asset) =>
                {
                    // Unity's overloaded null check is true once this component is destroyed. In
                    // that case the loaded bundle is released instead of being assigned.
                    if (this != null)
                    {
                        Texture icon = asset as Texture;
                        if (icon != null)
                        {
                            mTexture_winlogo.mainTexture = icon;
                        }
                        else
                        {
                            Debug.LogError("cant find npc icon in Resources/Texture/UI_WiningLogo.png");
                        }
                    }
                    else
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, false);
                    }
                });
        }
        else
        {
            MiracleResourceManager.Instance.LoadAssetBundle("ui_failurelogo",
                MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
                {
                    if (this != null)
                    {
                        Texture icon = asset as Texture;
                        if (icon != null)
                        {
                            mTexture_winlogo.mainTexture = icon;
                        }
                        else
                        {
                            Debug.LogError("cant find npc icon in Resources/Texture/UI_FailureLogo");
                        }
                    }
                    else
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, false);
                    }
                });
        }
    }

    public void SetScoreValue(uint score)
    {
        // The raw number is cast to the protocol enum. A value matching none of the four cases
        // falls to default, and the score sprites keep their previous state.
        TeamInstancePassResult result = (TeamInstancePassResult)score;
        switch (result)
        {
            // Rank A shows one sprite, index 2, with the A image and hides the other two.
            case TeamInstancePassResult.TeamInstancePassResult_A :
                if (mSprite_ScoreList != null)
                {
                    mSprite_ScoreList[2].gameObject.SetActive(true);
                    mSprite_ScoreList[2].spriteName = UI_Rate_A;
                    mSprite_ScoreList[1].gameObject.SetActive(false);
                    mSprite_ScoreList[0].gameObject.SetActive(false);
                }
                break;
            
            case TeamInstancePassResult.TeamInstancePassResult_S :
                if (mSprite_ScoreList != null)
                {
                    mSprite_ScoreList[2].gameObject.SetActive(true);
                    mSprite_ScoreList[2].spriteName = UI_Rate_S;
                    mSprite_ScoreList[1].gameObject.SetActive(false);
                    mSprite_ScoreList[0].gameObject.SetActive(false);
                }
                break;
            
            // SS lights indexes 2 and 1 with the S image, SSS lights all three, and S lights index
            // 2 alone.
            case TeamInstancePassResult.TeamInstancePassResult_SS :
                if (mSprite_ScoreList != null)
                {
                    mSprite_ScoreList[2].gameObject.SetActive(true);
                    mSprite_ScoreList[2].spriteName = UI_Rate_S;
                    mSprite_ScoreList[1].gameObject.SetActive(true);
                    mSprite_ScoreList[1].spriteName = UI_Rate_S;
                    mSprite_ScoreList[0].gameObject.SetActive(false);
                }
                break;
            
            case TeamInstancePassResult.TeamInstancePassResult_SSS :
                if (mSprite_ScoreList != null)
                {
                    mSprite_ScoreList[2].gameObject.SetActive(true);
                    mSprite_ScoreList[2].spriteName = UI_Rate_S;
                    mSprite_ScoreList[1].gameObject.SetActive(true);
                    mSprite_ScoreList[1].spriteName = UI_Rate_S;
                    mSprite_ScoreList[0].gameObject.SetActive(true);
                    mSprite_ScoreList[0].spriteName = UI_Rate_S;
                }
                break;
            default :
                break;
        }
    }

    public void SetUICondition1Text(string text)
    {
        Condition_Dark01Text.text = text;
    }


    private UIGrid mGridItem;
    private Transform mItemTrans;
    private Transform mGridScore;
    private UILabel label_NoGainsTips;

    public void AddCoin(uint coin)
    {
        // With zero coins no cell is added, but the grid is still repositioned below.
        if (coin > 0)
        {
            GameObject go = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            go.SetActive(true);
            // Coin and experience cells each use a fixed item config id to get their icon, colour
            // and name.
            ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(3);
            // The item id is stored as the object name so that OnClick_Item can parse it back.
            go.name = item.itemId.ToString();
            UIEventListener.Get(go).onClick = OnClick_Item;
            UISprite mSprite_Icon = go.transform.Find("Icon").GetComponent<UISprite>();
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, mSprite_Icon);
            // The lock overlay is optional in the template; when present, it is shown only for
            // items whose atlasType is 1.
            if (mSprite_Icon.transform.FindChild("UI_PetLock") != null)
            {
                mSprite_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1);
            }
            mSprite_Icon.spriteName = item.icon;
            UILabel itemCount = go.transform.Find("Label").GetComponent<UILabel>();
            itemCount.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, coin);
            UISprite mSprite_Quality = go.transform.Find("Quality").GetComponent<UISprite>();
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, mSprite_Quality);
        }

        // Repositioning runs even when nothing was added, so the grid lays itself out again after
        // the old cells are cleared.
        mGridItem.Reposition();
    }

    public void AddExp(uint exp)
    {
        // Same cell build as AddCoin, but with a different item config id and the exp amount.
        if (exp > 0)
        {
            GameObject go = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            go.SetActive(true);
            ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(10);
            go.name = item.itemId.ToString();
            UIEventListener.Get(go).onClick = OnClick_Item;
            UISprite mSprite_Icon = go.transform.Find("Icon").GetComponent<UISprite>();
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, mSprite_Icon);
            if (mSprite_Icon.transform.FindChild("UI_PetLock") != null)
            {
                mSprite_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1);
            }
            mSprite_Icon.spriteName = item.icon;
            UILabel itemCount = go.transform.Find("Label").GetComponent<UILabel>();
            itemCount.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, exp);
            UISprite mSprite_Quality = go.transform.Find("Quality").GetComponent<UISprite>();
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, mSprite_Quality);
        }

        mGridItem.Reposition();
    }

    public void SetTeamMapResult(CmdTeamInstanceEndNtf ntf,uint quitTime)
    {
        // Calling Init here lets this method run even before Awake has cached the widgets.
        Init();
        m_TeamInstanceEndNtf = ntf;
        // Old reward cells from an earlier result are destroyed before the new ones are added.
        List<Transform> itemList = mGridItem.GetChildList();

        foreach (Transform ent in itemList)
        {
            NGUITools.Destroy(ent);
        }

        SetWinLogo(ntf.pass);
        SetScoreValue((uint)ntf.passResult);
        // The condition line shows a localized label followed by the clear time in the format
        // ConvertToTimeMini returns.
        Condition_Dark01Text.text = MiracleLanguageManager.Instance.GetSurfaceText(59) + ": " + Singleton<ToolHelper>.Instance.ConvertToTimeMini(ntf.passTime);
        // Exp is added before coin, so the exp cell is created first.
        AddExp(ntf.exp);
        AddCoin(ntf.coin);
        if (ntf != null)
        {
            // Only the first fixed item gets a cell, even when the list holds more.
            if (ntf.fixedItem.Count > 0)
            {
                GameObject go = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
                go.SetActive(true);
                // Unlike the reward variant, this cell gets a click handler and a numeric name, so
                // it can open the item info popup.
                UIEventListener.Get(go).onClick = OnClick_Item;
                UISprite mSprite_Quality = go.transform.FindChild("Quality").GetComponent<UISprite>();
                UILabel itemCount = go.transform.FindChild("Label").GetComponent<UILabel>();
                UISprite mSprite_Icon = go.transform.FindChild("Icon").GetComponent<UISprite>();
                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(ntf.fixedItem[0].infoId);
                if (item != null)
                {
                    go.name = item.itemId.ToString();
                    Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, mSprite_Icon);
                    if (mSprite_Icon.transform.FindChild("UI_PetLock") != null)
                    {
                        mSprite_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1);
                    }
                    mSprite_Icon.spriteName = item.icon;
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, mSprite_Quality);
                    itemCount.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(item.itemId, ntf.fixedItem[0].count);
                    Singleton<ToolHelper>.Instance.RefershSprite(mSprite_Icon);
                }

            }

            mGridItem.Reposition();

            // The looked-up config is used below for the open-card delay and the entry-count
            // check.
            TeamInstanceInfo instanceInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(ntf.insInfoId);
            m_QuitTime = quitTime;
            m_ShelterTime = MiracleTime.Instance.CurServerTime + (uint)5;
            // A draw-card phase is scheduled only when the notification carries item ids. With a
            // config quitTime of 60 at server time 1000, cards open at 1030.
            if (ntf.itemInfoId != null && ntf.itemInfoId.Count > 0)
            {
                m_OpenCardTime = (uint)(instanceInfo.quitTime / 2 +
                                        (long)(ulong)MiracleTime.Instance.CurServerTime);
                m_ShelterTime = (uint)(m_OpenCardTime+5);
            }


            // The no-gains tip is shown only for team instances where HaveEnterInstanceTimes
            // returns false; in every other instance type it is hidden.
            if (MiracleEventMessage.Instance.instanceType == MiracleEnumType.InstanceType.TeamInstance)
            {
                bool isOverNum = !MiracleTeamMessage.Instance.HaveEnterInstanceTimes(instanceInfo);
                label_NoGainsTips.gameObject.SetActive(isOverNum);
            }
            else
            {
                label_NoGainsTips.gameObject.SetActive(false);
            }
            // Arming Update last means the countdown starts only after every field above is set.
            m_IsUpdate = true;
        }
    }

    public void SetTeamMapRewardResult(TeamInstance evt)
    {
        Init();
        // Storing the instance enables the reward request sent on close or timeout.
        m_TeamInstance = evt;
        List<Transform> itemList = mGridItem.GetChildList();

        foreach (Transform ent in itemList)
        {
            NGUITools.Destroy(ent);
        }

        // This variant always shows the failure logo. It passes score 0, which goes through
        // SetScoreValue's switch like any other value, and it blanks the condition line.
        SetWinLogo(false);

        SetScoreValue(0);
        SetUICondition1Text("");
        AddExp(evt.exp);
        AddCoin(evt.money);
        if (evt != null)
        {
            // This cell gets no click handler and keeps the template's name, since OnClick_Item is
            // never reached from it.
            if (evt.item.Count > 0)
            {
                GameObject go = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
                go.SetActive(true);
                UISprite mSprite_Quality = go.transform.FindChild("Quality").GetComponent<UISprite>();
                UILabel itemCount = go.transform.FindChild("Label").GetComponent<UILabel>();
                UISprite mSprite_Icon = go.transform.FindChild("Icon").GetComponent<UISprite>();
                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(evt.item[0].infoId);
                if (item != null)
                {
                    Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, mSprite_Icon);
                    if (mSprite_Icon.transform.FindChild("UI_PetLock") != null)
                    {
                        mSprite_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1);
                    }
                    mSprite_Icon.spriteName = item.icon;
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, mSprite_Quality);
                    itemCount.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(item.itemId, evt.item[0].count);
                    Singleton<ToolHelper>.Instance.RefershSprite(mSprite_Icon);
                }

            }

            mGridItem.Reposition();

            TeamInstanceInfo instanceInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(evt.insInfoId);
            // Without the instance config, the countdown falls back to 30 after the current server
            // time.
            if (instanceInfo != null)
            {
                m_QuitTime = (uint) instanceInfo.quitTime +
                             MiracleTime.Instance.CurServerTime;
            }
            else
            {
                m_QuitTime = MiracleTime.Instance.CurServerTime + 30;
            }
            m_ShelterTime = MiracleTime.Instance.CurServerTime + (uint)5;
            // Zero disables the draw-card branch in Update, so only the countdown-and-claim path
            // remains.
            m_OpenCardTime = 0;
            m_IsUpdate = true;
        }
    }

    public void OnClick_Item(GameObject go)
    {
        // int.Parse throws unless the cell name is numeric, so only cells whose name was set to an
        // item id should call this.
        int itemId = int.Parse(go.name);
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
            m_BoxInfo =>
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
            });
    }

    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }
}
