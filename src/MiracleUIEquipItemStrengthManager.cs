/*
 * Runs a two-page panel: page 1 shows the Synthesis object and page 2 the advance control, and two
 * toggles switch between them. Init looks up the child objects once, hides both pages and wires
 * the click handlers. InitData runs on enable and on back; it calls Init when needed and refreshes
 * the toggles from function-push state. OnClickChangePage turns a click into a page number, checks
 * canOperate and the advance unlock, then UpdateByPage shows the matching page.
 */
using UnityEngine;
public class MiracleUIEquipItemStrengthManager : MonoBehaviour
{

    /// <summary>
    /// Page 2 is the advance page. Values 1 and 2 index toggleStr as curPage - 1.
    /// </summary>
    private int curPage = 2;
    
    /// <summary>
    /// Set at the end of Init, so InitData and UpdateByPage do the child lookups only once.
    /// </summary>
    private bool haveInit;
    [HideInInspector]
    public bool canOperate = true;
    [HideInInspector]
    public MiracleUIEquipStreAdvance advanceControl;
    [HideInInspector]
    public GameObject SynthesisControl;
    private UIToggle[] toggleStr;
    public int CurPage { get { return this.curPage; } set { this.curPage = value; } }
    private Color normalCol;
    /// <summary>
    /// The label color is captured on the first InitData, before any gray color is applied, so it
    /// can be restored later.
    /// </summary>
    private bool haveNormalCol;
    public void Init()
    {
        Transform t = this.transform;
        advanceControl = t.Find("JinJie").GetComponent<MiracleUIEquipStreAdvance>();
        advanceControl.Init();
        // Both pages start hidden until UpdateByPage shows one.
        ControlShowObj(advanceControl.gameObject,false);
		
		SynthesisControl = t.Find("Synthesis").gameObject;
        ControlShowObj(SynthesisControl,false);

        toggleStr = new UIToggle[2];
        for (int i = 0; i < toggleStr.Length; i++)
        {
            // Toggle objects are named "1" and "2", and OnClickChangePage parses that name as the
            // page number.
            toggleStr[i] = t.Find("PagingBtn/" + (i + 1).ToString()).GetComponent<UIToggle>();
            UIEventListener.Get(toggleStr[i].gameObject).onClick = OnClickChangePage;
        }
        UIEventListener.Get(t.Find("UISynthesisBG/" + "BtnClose").gameObject).onClick = OnClickHiden;
        haveInit = true;
    }
    public void OnEnable()
    {
        InitData();
    }
    public void OnBack()
    {
        InitData();
    }
    public void InitData()
    {
        if (!haveInit)
        {
            Init();
        }
        canOperate = true;
        toggleStr[0].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Compount));
        UISprite sp = toggleStr[1].GetComponent<UISprite>();
        UILabel label = sp.transform.Find("Label").GetComponent<UILabel>();
        if (!haveNormalCol)
        {
            normalCol = label.color;
            haveNormalCol = true;
        }
        // When advance is locked, its toggle is grayed but still shown, so a click reaches the
        // unlock-condition tip.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Advance))
        {
            sp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sp.atlas);
            label.color = normalCol;
        }
        else
        {

            sp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sp.atlas);
            label.color = Singleton<ToolHelper>.Instance.label_GrayColor;
        }

    }

    public void OnClickChangePage(GameObject go)
    {
      
        if (!canOperate) { DebugUtil.Log("特效播放中 不让操作"); return; }
        int selectIndex = int.Parse(go.name);

        // During a guide step, clicking the current page still refreshes it. Outside a guide step
        // it does nothing.
        if (MiracleNewGuidelManerger.Instance.IsInStep()&& selectIndex == curPage)
        {
            UpdateByPage();
        }

        if (selectIndex == curPage) return;

        if (selectIndex == 2)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Advance))
            {
                // The tip shows the unlock condition, and the current page's toggle is set back on
                // so the selection does not stay on the locked page.
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Advance)
                    , true, false);
                // 不能修改这个toggle的状态
                toggleStr[curPage - 1].Set(true,true);
                return;
            }
        }
        curPage = selectIndex;
        UpdateByPage();
    }
    public void ControlShowObj(GameObject go, bool isShow)
    {
        // activeInHierarchy also reflects parents, so an object hidden only through a parent still
        // gets SetActive.
        if (go.activeInHierarchy != isShow)
        {
            go.SetActive(isShow);
        }
    }
    /// <summary>
    /// On page 2, index picks the btnStr entry passed to OnClickSelectPage. Page 1 ignores it.
    /// </summary>
    public void UpdateByPage(int index = 0)
    {
        if (!haveInit)
        {
            Init();
        }
        // Re-selects the toggle so it matches curPage even when the call did not come from a
        // click.
        toggleStr[curPage - 1].Set(true, true);
        switch (curPage)
        {
            case 1:
                ControlShowObj(advanceControl.gameObject, false);
                ControlShowObj(SynthesisControl, true);
                break;
            case 2:
                ControlShowObj(advanceControl.gameObject, true);
                ControlShowObj(SynthesisControl, false);
                advanceControl.OnClickSelectPage(advanceControl.btnStr[index]);
                break;
        }
    }

    public void OnClickHiden(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UISynthesis);
    }
    /// <param name="marcketCdTime">cd时间戳</param>
    /// <returns>还有多久结束 若返回0 则 已经过时间了</returns>
    public uint GetLastMarketCDTime(uint marcketCdTime)
    {
        // Returns 0 rather than subtracting once the time has passed, which keeps the uint from
        // wrapping. For example, 100 against 40 gives 60, and 100 against 120 gives 0.
        if(marcketCdTime> Singleton<MiracleTime>.Instance.CurServerTime)
        {
            return marcketCdTime- Singleton<MiracleTime>.Instance.CurServerTime;
        }
        return 0;
    }
}
