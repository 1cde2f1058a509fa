/*
 * Runs the transformer panel. Init refreshes the red-dot state on every call, but it wires button
 * clicks and looks up child objects only once, guarded by _init. SetData and Link both call Init
 * before they hand off to the ring sub-panel, because the handlers use fields that Init fills.
 * AllowClickBtnInTime is a shared half-second click throttle.
 */
using UnityEngine;
using Proto;

public class MiracleUITransformer : MonoBehaviour
{
    private float _limitTime;
    /// <summary>
    /// 变形菜单按钮点亮动效
    /// </summary>
    public GameObject ChangeMenuBtnBright;
    /// <summary>
    ///变形戒指界面
    /// </summary>
    public MiracleUITransformerRing UITransformerRing;
    public GameObject RedTipsGo;    //红点提示

    private bool _init;
    public void SetData()
    {
        Init();
        ChangeMenuBtn_Event(null);
    }
    public void Init()
    {
        //设置小红点
        if (MiracleGameManager.Instance.GameUI != null)
            MiracleGameManager.Instance.GameUI.UpdateTransformerPointState();
        // The red-dot refresh runs before this guard, so calling Init again still updates it.
        if (_init)
            return;
        _init = true;
        Transform t_trans = this.transform;
        UIEventListener.Get(t_trans.Find("BG/MainBG/UIShelter").gameObject).onClick = delegate(GameObject go)
        {
            MiracleUIManager.Instance.CloseItemBox();
        };

        UIEventListener.Get(t_trans.Find("BG/PagingBtns/Change").gameObject).onClick = ChangeMenuBtn_Event;
        // Replaces any value assigned in the inspector. If this path is missing, Find returns null
        // and the .gameObject access throws.
        ChangeMenuBtnBright = t_trans.Find("BG/PagingBtns/Change/BtnNum01_Bright").gameObject;

        UIEventListener.Get(t_trans.Find("BG/MainBG/BtnClose").gameObject).onClick = Close_Event;

        RedTipsGo = t_trans.Find("BG/PagingBtns/Change/Sprite").gameObject;
        //变形菜单
        UITransformerRing = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransformerRing>(t_trans.Find("Change").gameObject);
    }
    /// <summary>
    /// 变形菜单按钮
    /// </summary>
    /// <param name="go"></param>
    public void ChangeMenuBtn_Event(GameObject go)
    {
        ChangeMenuBtnBright.SetActive(true);
        // Opens the ring view for the ring id that the message singleton currently holds.
        UITransformerRing.SetData(this, Singleton<MiracleTransformerMessage>.Instance.UseRingId); //设置变形戒指数据
    }


    /// <summary>
    /// 关闭按钮
    /// </summary>
    /// <param name="go"></param>
    public void Close_Event(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITransformer);
    }

    float _intervalTime = 0.5f;
    /// <summary>
    /// 按钮点击间隔限制
    /// </summary>
    /// <returns></returns>
    public bool AllowClickBtnInTime()
    {
        // _limitTime starts at 0 and changes only when a click is accepted, so rejected clicks
        // don't extend the wait. For example, after a click accepted at 10.0, a click at 10.3 is
        // refused with a tip, and one at 10.5 passes.
        if (_limitTime + _intervalTime <= Time.time)
        {
            _limitTime = Time.time;
            return true;
        }
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true);
        return false;
    }

    /// <summary>
    /// 点击连接跳转
    /// </summary>
    /// <param name="param"></param>
    public void Link(ItemLinKType type, int param)
    {
        Init();
        UITransformerRing.Link(this, type, param);
    }
}
