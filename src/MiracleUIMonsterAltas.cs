/*
 * Runs a two-tab panel: one tab shows the monster atlas sub-view, the other the card collection
 * sub-view, which opens only once its function is unlocked. Init looks up child objects by path,
 * wires the click handlers, reads the click interval from config and links both sub-views back to
 * this panel. It runs once, guarded by _init, and SetData calls it before choosing a tab. While
 * enabled, the panel listens for role level and item update events to refresh the collection
 * button and the tip markers. Disabling it unregisters those events and moves both sub-views out.
 */
using UnityEngine;

public class MiracleUIMonsterAltas : MonoBehaviour
{
    public GameObject MonsterAltasCardPageBright;//图鉴机关亮的底图
    public GameObject CollectionCardPageBright;//卡片收集

    public GameObject MonsterAltasTipsGo;
    public GameObject CollectionCardTipsGo;



    public GameObject CollectionCardGo;

    /// <summary>
    /// Makes Init run only once; every field found by path stays unset until Init has run.
    /// </summary>
    bool _init = false;
    void OnDisable()
    {
        // Uses the sub-view references that Init assigns, so Init is expected to have run before
        // the panel is disabled.
        OnMoveOut();
    }
    void OnEnable()
    {
        // Registered on each enable and removed again in OnMoveOut, so the listeners follow the
        // panel's active state.
        MiracleEventCenter.Instance.Register<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Register<MiracleItemUpdateEvt>(RefreshItemEvt);
    }

    void OnBack()
    {
        // Re-adds the listeners that OnMoveOut removed, then reopens the atlas tab.
        OnEnable();
        SetData(1);
    }
    void OnMoveOut()
    {
        MiracleEventCenter.Instance.Unregister<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Unregister<MiracleItemUpdateEvt>(RefreshItemEvt);
        _miracleUIMonsterAltasCard.OnMoveOut();
        _miracleUICollectionCard.OnMoveOut();
    }
    void RefreshItemEvt(object o, MiracleItemUpdateEvt e)
    {
        // An item change rechecks only the atlas progress condition (type 2), not the soul item
        // condition, and then the collection tip.
        UpdateMonsterAltasTips(2);
        UpdateCollectionCardTips();
    }
    /// <summary>
    /// 收藏卡片的入口解锁
    /// </summary>
    void OnRoleLevelEvt(object sender, MiracleRoleLevelEvt evt)
    {
        // Recomputes the unlock flag on a level change, so the collection button's sprite and
        // label are updated as soon as the role levels up.
        Singleton<ToolHelper>.Instance.UpdateBtnState(
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CollectionCard), CollectionCardGo.GetComponent<UISprite>(), CollectionCardGo.transform.Find("Label").GetComponent<UILabel>());
    }
    /// <summary>
    /// 1：图鉴积累界面，2：卡片收集界面
    /// </summary>
    public void SetData(int linkId = 1, int colCardPerId = 0)
    {
        Init();
        // Any other linkId only runs Init and selects no tab. colCardPerId is passed on only for
        // linkId 2.
        if (linkId == 1)
        {
            MonsterAltasCard_Evt(null);
        }
        else if(linkId==2)
        {
            ClickCollectionCard(colCardPerId);
        }
    }

    public void Init()
    {
        if (_init)
            return;
        _init = true;
        Transform gt = transform;

        //图鉴卡片按钮
        MonsterAltasCardPageBright = gt.Find("Top_PagingBtn/1/BtnNum01_Bright").gameObject;
        CollectionCardPageBright = gt.Find("Top_PagingBtn/2/BtnNum01_Bright").gameObject;
        
        MonsterAltasTipsGo = gt.Find("Top_PagingBtn/1/Tips").gameObject;
        CollectionCardTipsGo = gt.Find("Top_PagingBtn/2/Tips").gameObject;

        GameObject MonsterAltasCard = gt.Find("Top_PagingBtn/1").gameObject;
        UIEventListener.Get(MonsterAltasCard).onClick = MonsterAltasCard_Evt;


        CollectionCardGo = gt.Find("Top_PagingBtn/2").gameObject;

        Singleton<ToolHelper>.Instance.UpdateBtnState(
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CollectionCard), CollectionCardGo.GetComponent<UISprite>(), CollectionCardGo.transform.Find("Label").GetComponent<UILabel>());
        UIEventListener.Get(CollectionCardGo).onClick = CollectionCardGo_Evt;
        //图鉴关闭按钮
        GameObject MonsterAltasCloseGo = gt.Find("MainBG/BtnClose").gameObject;
        UIEventListener.Get(MonsterAltasCloseGo).onClick = CloseBtnEvt;
        //关闭二级界面的遮罩
        GameObject shelterGo = gt.Find("MainBG/UIShelter").gameObject;
        UIEventListener.Get(shelterGo).onClick = go =>
        {
            MiracleUIManager.Instance.CloseItemBox();
        };
        //UI点击间隔时间
        _intervalTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(410).constdata) / 1000f;
        if (_intervalTime < 0.5f)
            _intervalTime = 0.5f;

        //二级界面
        _miracleUIMonsterAltasCard = gt.Find("UI_Monster").GetComponent<MiracleUIMonsterAltasCard>();
        _miracleUIMonsterAltasCard.SetMainUI(this);
        _miracleUICollectionCard = gt.Find("UI_CollectionCard").GetComponent<MiracleUICollectionCard>();
        _miracleUICollectionCard.SetMain(this);

        // Type 0 shows the tip if either the soul item condition or the progress condition holds.
        UpdateMonsterAltasTips(0);
        UpdateCollectionCardTips();
    }
    /// <summary>
    /// 点击图鉴卡片
    /// </summary>
    public void MonsterAltasCard_Evt(GameObject go)
    {
        MonsterAltasCardPageBright.SetActive(true);
        CollectionCardPageBright.SetActive(false);
        // Shows the atlas sub-view and moves the collection sub-view out, so only one tab is
        // active at a time.
        _miracleUIMonsterAltasCard.OnBack(true);
        _miracleUICollectionCard.OnMoveOut();
    }
    public void CollectionCardGo_Evt(GameObject go)
    {
        ClickCollectionCard();
    }
    public void ClickCollectionCard(int colCardPerId = 0)
    {
        // While locked, the unlock condition is shown as an error tip, and the current tab and
        // highlights stay as they are.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CollectionCard))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.CollectionCard), true);
            return;
        }
        MonsterAltasCardPageBright.SetActive(false);
        CollectionCardPageBright.SetActive(true);
        _miracleUIMonsterAltasCard.OnMoveOut();
        _miracleUICollectionCard.OnBack(colCardPerId);
    }

    /// <summary>
    /// 点击关闭界面
    /// </summary>
    public void CloseBtnEvt(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UI_MonsterAltas);
    }

    public void SetBtnState(GameObject btn, bool isActive)
    {
        UISprite sr = btn.GetComponent<UISprite>();
        UILabel label = btn.transform.Find("Label").GetComponent<UILabel>();
        // Both branches set the same three things, the button, its label and the sprite atlas, to
        // either the normal look or the grey look.
        if (isActive)
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(btn, true);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(label);
            sr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sr.atlas);
        }
        else
        {
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(btn, false);
            sr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sr.atlas);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(label);
        }
    }

    /// <summary>
    /// 界面点击间隔
    /// </summary>
    float _intervalTime = 0.5f;
    float _limitTime;
    public bool CanTurnMenuOrPage()
    {
        // Time.time is in seconds. With an interval of 0.5, a call at 10.0 passes and stores 10.0,
        // and a call at 10.3 fails because 10.5 is greater than 10.3. Only a passing call updates
        // the stamp, so rejected clicks do not extend the wait.
        if (_limitTime + _intervalTime <= Time.time)
        {
            _limitTime = Time.time;
            return true;
        }
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true);
        return false;
    }


    MiracleUIMonsterAltasCard _miracleUIMonsterAltasCard;
    MiracleUICollectionCard _miracleUICollectionCard;

    /// <summary>
    /// 0 checks both conditions, 1 checks only soul items, 2 checks only progress; any other value
    /// leaves the tip unchanged.
    /// </summary>
    public void UpdateMonsterAltasTips(int updateType = 0)
    {
        if (updateType == 0)
        {
            MonsterAltasTipsGo.SetActive(Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasHaveSoulItem(true) || Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasNeedProcess(0, true));
        }
        else if (updateType == 1)
        {
            MonsterAltasTipsGo.SetActive(Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasHaveSoulItem(true));
        }
        else if (updateType == 2)
        {
            MonsterAltasTipsGo.SetActive(Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasNeedProcess(0, true));
        }
    }
    public void UpdateCollectionCardTips()
    {
        // The collection tip is shown exactly when CanUpColCards(0, true) returns true.
        CollectionCardTipsGo.SetActive(Singleton<MiracleMonsterAltasMessage>.Instance.CanUpColCards(0, true));
    }

}
