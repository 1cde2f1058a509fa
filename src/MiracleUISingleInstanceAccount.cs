/*
 * Shows the end-of-instance result screen: a win or failure logo, a grade of up to three rating
 * sprites, three condition stars for story maps, and a grid of reward entries cloned from a hidden
 * template. For each result, one of three fill methods runs (story, team, or team reward). Each
 * sets the instance type and the absolute server times in m_QuitTime and m_OpenCardTime, then
 * turns on m_IsUpdate. Update then polls server time each frame: it opens the draw-card panel once
 * m_OpenCardTime is reached, or shows a countdown and closes at m_QuitTime. Clicking the label
 * ends the screen early, and clicking a reward entry opens its item info panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUISingleInstanceAccount : MonoBehaviour
{
    /// <summary>
    /// Depth and starting render queue are read from the panel in Init and written back in
    /// OnDisable, so the panel returns to these values whenever it is disabled.
    /// </summary>
    int defaultDepth;
    int defaultRenderQ;
    public UIPanel panel;

    /// <summary>
    /// Set by the first Init call, so later calls from Awake or the two team fill methods return at
    /// once.
    /// </summary>
    bool m_IsInit = false;
    /// <summary>
    /// Gates the per-frame countdown in Update. Close, OnDisable and SetUIReset clear it, and each
    /// fill method sets it as its last step.
    /// </summary>
    bool m_IsUpdate = false;
    /// <summary>
    /// Absolute server time at which Update closes the screen and sends the reward request;
    /// SetUIReset sets it to 0.
    /// </summary>
    uint m_QuitTime;
    /// <summary>
    /// Absolute server time at which Update switches to the draw-card panel. 0 means no draw is
    /// pending, so the countdown to m_QuitTime runs instead.
    /// </summary>
    uint m_OpenCardTime;
    uint m_ShelterTime;

    /// <summary>
    /// Receives either the win or the failure texture from SetWinLogo; SetUIReset sets it to null.
    /// </summary>
    UITexture mTexture_winlogo;
    /// <summary>
    /// Init fills it from the children of ScoreGrid in child order. SetScoreValue indexes 0 to 2,
    /// so the grid needs at least three children.
    /// </summary>
    List<UISprite> mSprite_ScoreList = new List<UISprite>();
    string UI_Rate_A = "UI_PetType_A";
    string UI_Rate_S = "UI_PetType_S";

    UILabel Condition_Dark01Text;
    UILabel Condition_Dark02Text;
    UILabel Condition_Dark03Text;
    /// <summary>
    /// Bright star overlays inside each Condition_Dark node. SetSingleMapResult shows each one by
    /// its own condition, and SetUIReset hides them.
    /// </summary>
    Transform ConditionStar1;
    Transform ConditionStar2;
    Transform ConditionStar3;

    UILabel m_Label_CountDown;
    UILabel m_Label_Click;
    /// <summary>
    /// Decides what OnClick_m_Label_Click does after closing; SetUIReset sets it to
    /// InstanceType_None.
    /// </summary>
    Proto.InstanceType M_InstanceType;
    /// <summary>
    /// Of the methods here, only SetTeamMapRewardResult sets it, and SendTeamInstanceGetRewardReq
    /// sends nothing while it is null.
    /// </summary>
    public Proto.TeamInstance m_TeamInstance;
    /// <summary>
    /// Kept from SetTeamMapResult and passed to the draw-card panel together with m_QuitTime.
    /// </summary>
    public Proto.CmdTeamInstanceEndNtf m_TeamInstanceEndNtf;

    UIGrid mGridItem;
    /// <summary>
    /// Hidden template for reward entries; every entry is a clone added to mGridItem and then
    /// activated.
    /// </summary>
    Transform mItemTrans;
    Transform mGridScore;
    Transform CloseBg;

    /// <summary>
    /// Runs Init so the cached children exist before Start wires up the click label.
    /// </summary>
    public void Awake()
    {
        Init();
    }

    public void Start()
    {
        // The collider goes on the Sprite child, so that object receives the click, not the label
        // itself.
        NGUITools.AddWidgetCollider(m_Label_Click.transform.FindChild("Sprite").gameObject);
        UIEventListener.Get(m_Label_Click.transform.FindChild("Sprite").gameObject).onClick = OnClick_m_Label_Click;
    }

    /// <summary>
    /// Stops the countdown, restores the panel's original depth and render queue, and hides any
    /// open item info panel. It also releases both logo bundles, whichever one was actually loaded.
    /// </summary>
    public void OnDisable()
    {
        m_IsUpdate = false;
        panel.depth = defaultDepth;
        panel.startingRenderQueue = defaultRenderQ;
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE);
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE);
    }

    public void Update() // 评分奖励界面
    {
        // 更新界面倒计时
        if (m_IsUpdate == true)
        {
            // 翻牌计时
            if (m_OpenCardTime != 0 && m_OpenCardTime <= Singleton<MiracleTime>.Instance.CurServerTime)
            {
                // Close clears m_IsUpdate before the draw-card panel opens, so this branch fires
                // only once.
                Close();
                MiracleUIManager.Instance.ShowPanel<MiracleUIDrawCard>(MiracleEnumType.UIType.UIDrawCard, Vector3.zero, (MiracleUIDrawCard instance) =>
                {
                    instance.SetData(m_TeamInstanceEndNtf, m_QuitTime); // add success result
                });
            }
            else
            {
                // Both times are absolute server times, and this check keeps the unsigned
                // subtraction below from wrapping. For example, m_QuitTime 1000 at server time 970
                // shows text 729 filled with 30.
                if (Singleton<MiracleTime>.Instance.CurServerTime < m_QuitTime)
                {
                    m_Label_CountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, new object[] { (m_QuitTime - Singleton<MiracleTime>.Instance.CurServerTime).ToString() });
                }
                else
                {
                    // Timeout: closes, then requests the team reward. The request is sent only
                    // when m_TeamInstance is set, so a story result just closes.
                    Close();
                    SendTeamInstanceGetRewardReq();
                }
            }
        }
    }

    /// <summary>
    /// Caches panel values and child references by fixed hierarchy paths, and each path must exist
    /// in the prefab for the GetComponent calls to succeed. The guard lets the team fill methods
    /// call it again in case Awake has not yet run.
    /// </summary>
    public void Init()
    {
        if (m_IsInit == true)
        {
            return;
        }
        m_IsInit = true;

        panel = GetComponent<UIPanel>();
        defaultDepth = panel.depth;
        defaultRenderQ = panel.startingRenderQueue;

        Transform trans = this.transform;

        CloseBg = trans.FindChild("MainBG");
        // Clicking the background only hides the item info panel; it does not close this screen.
        UIEventListener.Get(CloseBg.gameObject).onClick = OnClose_Item;

        mTexture_winlogo = trans.FindChild("AccountLogo").GetComponent<UITexture>();

        Transform Record = trans.FindChild("Record");

        mGridScore = Record.FindChild("ScoreGrid");
        // Children are taken in hierarchy order, which fixes which sprite each index in
        // SetScoreValue addresses.
        for (int i = 0; i < mGridScore.childCount; ++i)
        {
            mSprite_ScoreList.Add(mGridScore.GetChild(i).GetComponent<UISprite>());
        }

        ConditionStar1 = Record.FindChild("Condition_Dark01/Condition_Bright01");
        ConditionStar2 = Record.FindChild("Condition_Dark02/Condition_Bright02");
        ConditionStar3 = Record.FindChild("Condition_Dark03/Condition_Bright03");

        Condition_Dark01Text = Record.FindChild("Condition_Dark01/Label").GetComponent<UILabel>();
        Condition_Dark02Text = Record.FindChild("Condition_Dark02/Label").GetComponent<UILabel>();
        Condition_Dark03Text = Record.FindChild("Condition_Dark03/Label").GetComponent<UILabel>();

        m_Label_CountDown = trans.FindChild("Label_CountDown").GetComponent<UILabel>();
        m_Label_Click = trans.FindChild("Label_Click").GetComponent<UILabel>();

        mGridItem = transform.FindChild("RewardItem").GetComponent<UIGrid>();
        mItemTrans = mGridItem.transform.Find("Item");
        // The template stays hidden, and each clone is activated as it is added.
        mItemTrans.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clearing m_IsUpdate first stops Update from repeating the close or redirect on a later
    /// frame.
    /// </summary>
    public void Close()
    {
        m_IsUpdate = false;
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UISingleInstanceAccount);
    }

    /// <summary>
    /// Ends the screen early, and it always closes first. A story result then returns to the
    /// default view. A team result either opens the draw-card panel at once, when a draw is still
    /// pending, or returns to the default view, and then sends the reward request. Activity and
    /// other types only close.
    /// </summary>
    public void OnClick_m_Label_Click(GameObject go)
    {
        Close();

        switch (M_InstanceType)
        {
            case Proto.InstanceType.InstanceType_Story:
                {
                    MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINone);
                }
                break;
            case Proto.InstanceType.InstanceType_Team:
                {
                    // m_OpenCardTime above zero means SetTeamMapResult scheduled a draw, so the
                    // click skips the rest of the wait rather than dropping the draw.
                    if (m_TeamInstanceEndNtf != null && m_OpenCardTime > 0)
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleUIDrawCard>(MiracleEnumType.UIType.UIDrawCard, Vector3.zero, (MiracleUIDrawCard instance) =>
                        {
                            instance.SetData(m_TeamInstanceEndNtf, m_QuitTime); // add success result
                        });
                    }
                    else
                    {
                        MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINone);
                    }
                    // Runs for every team click, but it sends nothing unless m_TeamInstance was
                    // set by SetTeamMapRewardResult.
                    SendTeamInstanceGetRewardReq();
                }
                break;
            case Proto.InstanceType.InstanceType_Activity:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Serializes a request carrying the stored instance's insInfoId and hands the bytes to the
    /// network client; with no stored instance, nothing is sent.
    /// </summary>
    public void SendTeamInstanceGetRewardReq()
    {
        if (m_TeamInstance != null)
        {
            Proto.CmdTeamInstanceGetRewardReq param = new Proto.CmdTeamInstanceGetRewardReq();
            param.insInfoId = m_TeamInstance.insInfoId;
            byte[] TeamInstanceGetReward = Message<TeamInstanceGetRewardReq>.Instance.GetData<Proto.CmdTeamInstanceGetRewardReq>(param);
            Net.NetClient.Instance.SendData(TeamInstanceGetReward, true);
        }
    }

    /// <summary>
    /// Clears all result state and visuals before a new result is shown. Timers go to 0, which also
    /// turns off the draw branch in Update; stars are hidden, grade sprite names emptied and grid
    /// entries destroyed. Both team fill methods call it, while SetSingleMapResult clears the grid
    /// itself instead.
    /// </summary>
    public void SetUIReset()
    {
        m_TeamInstance = null;
        m_TeamInstanceEndNtf = null;
        m_IsUpdate = false;
        m_QuitTime = 0;
        m_ShelterTime = 0;
        m_OpenCardTime = 0;
        M_InstanceType = Proto.InstanceType.InstanceType_None;
        mTexture_winlogo.mainTexture = null;
        ConditionStar1.gameObject.SetActive(false);
        ConditionStar2.gameObject.SetActive(false);
        ConditionStar3.gameObject.SetActive(false);

        foreach (UISprite sprite in mSprite_ScoreList)
        {
            sprite.spriteName = string.Empty;
        }
        m_Label_CountDown.text = string.Empty;

        List<Transform> mList = mGridItem.GetChildList();
        foreach (Transform trans in mList)
        {
            NGUITools.Destroy(trans);
        }
    }

    // 通关胜利或失败logo
    public void SetWinLogo(bool isWin)
    {
        // Loads the texture asynchronously, so the callback may arrive after this component is
        // destroyed. Unity's overloaded == then reports this as null, and the bundle is released
        // instead of used.
        if (isWin)
        {
            MiracleResourceManager.Instance.LoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (UnityEngine.Object asset) =>
            {
                if (this != null)
                {
                    Texture texture = (Texture)asset;
                    if (texture != null)
                    {
                        mTexture_winlogo.mainTexture = texture;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_WiningLogo.png");
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE);
                }
            });
        }
        else
        {
            // Same flow as the win branch, using the failure bundle.
            MiracleResourceManager.Instance.LoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (UnityEngine.Object asset) =>
            {
                if (this != null)
                {
                    Texture texture = (Texture)asset;
                    if (texture != null)
                    {
                        mTexture_winlogo.mainTexture = texture;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_FailureLogo");
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE);
                }
            });
        }
    }
    // 设置评分
    public void SetScoreValue(uint score)
    {
        // The raw score is cast to the pass-result enum. A value that matches no case, such as the
        // 0 passed by SetTeamMapRewardResult, leaves the sprites untouched, which after SetUIReset
        // means empty sprite names.
        Proto.StoryInstancePassResult result = (Proto.StoryInstancePassResult)score;
        // Sprites fill from index 2 downward: A shows one A sprite at index 2, S shows one S
        // sprite, SS shows indices 2 and 1, and SSS shows all three.
        switch (result)
        {
            case Proto.StoryInstancePassResult.StoryInstancePassResult_A:
                {
                    if (mSprite_ScoreList != null)
                    {
                        mSprite_ScoreList[2].gameObject.SetActive(true);
                        mSprite_ScoreList[2].spriteName = UI_Rate_A;

                        mSprite_ScoreList[1].gameObject.SetActive(false);
                        mSprite_ScoreList[0].gameObject.SetActive(false);
                    }
                }
                break;
            case Proto.StoryInstancePassResult.StoryInstancePassResult_S:
                {
                    if (mSprite_ScoreList != null)
                    {
                        mSprite_ScoreList[2].gameObject.SetActive(true);
                        mSprite_ScoreList[2].spriteName = UI_Rate_S;

                        mSprite_ScoreList[1].gameObject.SetActive(false);
                        mSprite_ScoreList[0].gameObject.SetActive(false);
                    }
                }
                break;
            case Proto.StoryInstancePassResult.StoryInstancePassResult_SS:
                {
                    if (mSprite_ScoreList != null)
                    {
                        mSprite_ScoreList[2].gameObject.SetActive(true);
                        mSprite_ScoreList[2].spriteName = UI_Rate_S;
                        mSprite_ScoreList[1].gameObject.SetActive(true);
                        mSprite_ScoreList[1].spriteName = UI_Rate_S;

                        mSprite_ScoreList[0].gameObject.SetActive(false);
                    }
                }
                break;
            case Proto.StoryInstancePassResult.StoryInstancePassResult_SSS:
                {
                    if (mSprite_ScoreList != null)
                    {
                        mSprite_ScoreList[2].gameObject.SetActive(true);
                        mSprite_ScoreList[2].spriteName = UI_Rate_S;

                        mSprite_ScoreList[1].gameObject.SetActive(true);
                        mSprite_ScoreList[1].spriteName = UI_Rate_S;

                        mSprite_ScoreList[0].gameObject.SetActive(true);
                        mSprite_ScoreList[0].spriteName = UI_Rate_S;
                    }
                }
                break;
        }
    }

    // 单地图结果
    public void SetSingleMapResult(Proto.CmdInstanceEndStoryNtf ntf, uint quitTime)
    {
        // Unlike the team methods, this does not call Init or SetUIReset, so the references must
        // already be cached by Awake.
        M_InstanceType = Proto.InstanceType.InstanceType_Story;
        // A passResult above 1 counts as a pass, both for the logo and for the third star.
        SetWinLogo(ntf.passResult > 1 ? true : false);

        int insInfoId = ntf.insInfoId;
        // The time and death limits come from the story instance table entry for this map.
        StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(insInfoId);
        int needTime = info.needTime;
        int needDieNum = info.needDieNum;

        // Each star shows on its own condition. For example, needTime 120 with passTime 95 lights
        // star 1, while killedTimes 4 against needDieNum 3 leaves star 2 dark.
        ConditionStar1.gameObject.SetActive(ntf.passTime <= needTime ? true : false);
        ConditionStar2.gameObject.SetActive(ntf.killedTimes <= needDieNum ? true : false);
        ConditionStar3.gameObject.SetActive(ntf.passResult > 1 ? true : false);

        Condition_Dark01Text.text = Singleton<MiracleLanguageManager>.Instance.GetText(1022, new object[] { needTime });// 通关时间限制：
        Condition_Dark02Text.text = Singleton<MiracleLanguageManager>.Instance.GetText(999, new object[] { needDieNum }); // 死亡次数不能超过：
        Condition_Dark03Text.text = Singleton<MiracleLanguageManager>.Instance.GetText(435, new object[0]);               // 通关

        SetScoreValue(ntf.passResult);

        // Old entries are destroyed first; exp, coin and rewards are then appended in that order.
        List<Transform> mList = mGridItem.GetChildList();
        foreach (Transform trans in mList)
        {
            NGUITools.Destroy(trans);
        }

        AddExp(ntf.exp);
        AddCoin(ntf.coin);

        {
            if (ntf.reward != null && ntf.reward.Count > 0)
            {
                // Unlike the team methods, every reward entry is shown. An entry whose item is
                // missing from the table is still added with a click handler, but its name, icon
                // and label are not set.
                for (int i = 0; i < ntf.reward.Count; i++)
                {
                    GameObject item = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
                    item.SetActive(true);
                    UIEventListener.Get(item).onClick = OnClick_Item;

                    UISprite mQuality = item.transform.FindChild("Quality").GetComponent<UISprite>();
                    UILabel mName = item.transform.FindChild("Label").GetComponent<UILabel>();
                    UISprite mIcon = item.transform.FindChild("Icon").GetComponent<UISprite>();

                    ItemInfo mItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(ntf.reward[i].itemId);

                    if (mItemInfo != null)
                    {
                        // The object name carries the item id that OnClick_Item parses back.
                        item.name = mItemInfo.itemId.ToString();
                        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(mItemInfo, mIcon);
                        mIcon.spriteName = mItemInfo.icon;

                        Singleton<ToolHelper>.Instance.SetItemStaticQulity(mItemInfo.color, mQuality);
                        mName.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(mItemInfo.itemId, ntf.reward[i].num);

                        Singleton<ToolHelper>.Instance.RefershSprite(mIcon);
                    }
                }
            }

            mGridItem.Reposition();

            // Story results have no draw phase and no stored team instance, so the countdown ends
            // in a plain close.
            m_QuitTime = quitTime;
            m_OpenCardTime = 0;
            m_TeamInstance = null;
            m_TeamInstanceEndNtf = null;
            // The countdown starts only after the grid is filled. With m_OpenCardTime cleared,
            // Update counts down to m_QuitTime.
            m_ShelterTime = Singleton<MiracleTime>.Instance.CurServerTime + 5;
            m_IsUpdate = true;
        }
    }

    /// <summary>
    /// Adds a coin entry only for a positive amount, but repositions the grid either way. The entry
    /// is named after the item table entry with id 3, so OnClick_Item opens that entry.
    /// </summary>
    public void AddCoin(uint coin)
    {
        if (coin > 0)
        {
            GameObject coinobj = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            coinobj.SetActive(true);
            coinobj.name = InfoMgr<ItemInfo>.Instance.GetInfo(3).itemId.ToString();
            UIEventListener.Get(coinobj).onClick = OnClick_Item;

            UISprite mIcon = coinobj.transform.Find("Icon").GetComponent<UISprite>();
            UILabel mCoin = coinobj.transform.Find("Label").GetComponent<UILabel>();
            UISprite mQuality = coinobj.transform.Find("Quality").GetComponent<UISprite>();

            mIcon.spriteName = "UI_CoinIcon";
            mCoin.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, coin);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(1, mQuality);
        }
        mGridItem.Reposition();
    }

    /// <summary>
    /// Same pattern as AddCoin, using the exp icon and the item table entry with id 10. The fill
    /// methods call it before AddCoin, so the exp entry is added ahead of the coin entry.
    /// </summary>
    public void AddExp(uint exp)
    {
        if (exp > 0)
        {
            GameObject expobj = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            expobj.SetActive(true);
            expobj.name = InfoMgr<ItemInfo>.Instance.GetInfo(10).itemId.ToString();
            UIEventListener.Get(expobj).onClick = OnClick_Item;

            UISprite mIcon = expobj.transform.Find("Icon").GetComponent<UISprite>();
            UILabel mExp = expobj.transform.Find("Label").GetComponent<UILabel>();
            UISprite mQuality = expobj.transform.Find("Quality").GetComponent<UISprite>();

            mIcon.spriteName = "UI_ExpIcon";
            mExp.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, exp);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(1, mQuality);
        }
        mGridItem.Reposition();
    }

    // 组队副本结算
    public void SetTeamMapResult(Proto.CmdTeamInstanceEndNtf ntf, uint quitTime)
    {
        // Init runs first in case Awake has not yet cached the references. SetUIReset then clears
        // the previous result, including m_TeamInstance.
        Init();
        SetUIReset();

        m_TeamInstanceEndNtf = ntf;
        M_InstanceType = Proto.InstanceType.InstanceType_Team;
        SetWinLogo(ntf.passResult > 1 ? true : false);//通关
        SetScoreValue((uint)ntf.passResult);

        AddExp(ntf.exp);
        AddCoin(ntf.coin);

        // Only the first fixed item is shown, even if several are sent.
        if (ntf != null && ntf.fixedItem.Count > 0)
        {
            GameObject item = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            item.SetActive(true);
            UIEventListener.Get(item).onClick = OnClick_Item;

            UISprite mQuality = item.transform.FindChild("Quality").GetComponent<UISprite>();
            UILabel mName = item.transform.FindChild("Label").GetComponent<UILabel>();
            UISprite mIcon = item.transform.FindChild("Icon").GetComponent<UISprite>();

            ItemInfo mItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(ntf.fixedItem[0].infoId);

            if (mItemInfo != null)
            {
                item.name = mItemInfo.itemId.ToString();
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(mItemInfo, mIcon);
                mIcon.spriteName = mItemInfo.icon;

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(mItemInfo.color, mQuality);
                mName.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(mItemInfo.itemId, ntf.fixedItem[0].count);

                Singleton<ToolHelper>.Instance.RefershSprite(mIcon);
            }
        }

        mGridItem.Reposition();

        TeamInstanceInfo instanceinfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(ntf.insInfoId);

        // Here the quit time comes from the caller, unlike SetTeamMapRewardResult, which derives
        // it from the table.
        m_QuitTime = quitTime;
        m_ShelterTime = Singleton<MiracleTime>.Instance.CurServerTime + 5;

        // A draw is scheduled only when the result lists item ids and the team instance table has
        // an entry. It falls at half the table's quitTime after now, using integer division:
        // quitTime 21 at server time 1000 gives 1010.
        if (ntf.itemInfoId != null && ntf.itemInfoId.Count > 0 && instanceinfo != null)
        {
            m_OpenCardTime = (uint)(instanceinfo.quitTime / 2 + Singleton<MiracleTime>.Instance.CurServerTime);
            m_ShelterTime = m_OpenCardTime + 5;
        }
        m_IsUpdate = true;
    }

    // 组队副本与活动副本奖励结算
    public void SetTeamMapRewardResult(Proto.TeamInstance evt)
    {
        // Always shows the failure logo and no grade. It stores evt so that the timeout or a label
        // click sends the reward request for its insInfoId.
        Init();
        SetUIReset();
        M_InstanceType = Proto.InstanceType.InstanceType_Team;

        m_TeamInstance = evt;

        SetWinLogo(false);
        SetScoreValue(0);

        AddExp(evt.exp);
        AddCoin(evt.money);

        // Only the first item is shown, and this entry gets no click handler and no item-id name.
        if (evt != null && evt.item.Count > 0)
        {
            GameObject item = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            item.SetActive(true);

            UISprite mQuality = item.transform.FindChild("Quality").GetComponent<UISprite>();
            UILabel mName = item.transform.FindChild("Label").GetComponent<UILabel>();
            UISprite mIcon = item.transform.FindChild("Icon").GetComponent<UISprite>();

            ItemInfo mItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(evt.item[0].infoId);

            if (mItemInfo != null)
            {
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(mItemInfo, mIcon);
                mIcon.spriteName = mItemInfo.icon;

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(mItemInfo.color, mQuality);
                mName.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(mItemInfo.itemId, evt.item[0].count);

                Singleton<ToolHelper>.Instance.RefershSprite(mIcon);
            }
        }

        mGridItem.Reposition();

        TeamInstanceInfo instanceinfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(evt.insInfoId);
        // The quit time is the table's quitTime after now, so 15 at server time 2000 gives 2015.
        // Without a table entry, it falls back to now plus 30.
        if (instanceinfo != null)
        {
            m_QuitTime = (uint)(instanceinfo.quitTime + Singleton<MiracleTime>.Instance.CurServerTime);
        }
        else
        {
            m_QuitTime = Singleton<MiracleTime>.Instance.CurServerTime + 30;
        }
        m_ShelterTime = Singleton<MiracleTime>.Instance.CurServerTime + 5;
        // There is no draw phase here, so Update only counts down, then closes and sends the
        // request.
        m_OpenCardTime = 0;
        m_IsUpdate = true;
    }

    /// <summary>
    /// go.name must parse as an integer, or int.Parse throws; the fill methods set it to the item
    /// id. The id is captured so the info panel can look up the item once it is shown.
    /// </summary>
    public void OnClick_Item(GameObject go)
    {
        int itemId = int.Parse(go.name);
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }

    /// <summary>
    /// Bound to MainBG in Init.
    /// </summary>
    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }
}
