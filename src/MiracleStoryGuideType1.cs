/*
 * Drives a dialog window whose background sprite and description label are found under its own
 * transform and cached once. Callers can then place the window and restyle both children. Enabling
 * the object fades it in over 0.2 seconds, and Hide fades it out and then deactivates it.
 */
using UnityEngine;


/// <summary>
/// 对话窗口
/// </summary>
public class MiracleStoryGuideType1 : MonoBehaviour {

    private Transform selfTrans;

    private UISprite bgSprite;
    private UILabel desLabel;

    private UIWidget rootWidget;

    private bool isInit;

    void Awake()
    {
        InitComponent();
    }

    public void InitComponent()
    {
        // The guard lets a caller run InitComponent before Awake, for example to configure a
        // window that is still inactive, without looking up the children twice.
        if (isInit)
            return;

        selfTrans = transform;

        rootWidget = selfTrans.GetComponent<UIWidget>();
        bgSprite = selfTrans.FindChild("BGSprite").GetComponent<UISprite>();
        desLabel = selfTrans.FindChild("DesLabel").GetComponent<UILabel>();
        
     
        isInit = true;
    }

    void OnEnable()
    {
        Show();
    }

    public void Show()
    {
        TweenAlpha ta= TweenAlpha.Begin(gameObject, 0.2f, 1);
        // This removes the deactivate callback that an earlier Hide may have left on the tweener,
        // so a Show that interrupts a fade-out does not end with the object switched off.
        ta.onFinished.Clear();
        ta.method = UITweener.Method.EaseIn;
        ta.style = UITweener.Style.Once;
    }

    public void SetPostion(Vector3 pos)
    {
        selfTrans.localPosition = pos;
    }

    public void SetBgSprite(string spriteName, Vector3 localRotaiton, Vector3 localScale)
    {
        bgSprite.spriteName = spriteName;

        Transform temp = bgSprite.transform;
        temp.localEulerAngles = localRotaiton;
        temp.localScale = localScale;
    }

    public void SetLabel(string desStr, int overFlowType, int alignmentType, int effectType, Color effectColor, Vector3 localScale, Vector3 localPostion)
    {
        desLabel.transform.localPosition = localPostion;
        desLabel.text = desStr;
        desLabel.transform.localScale = localScale;
        // The integers are cast directly to NGUI enums, so callers pass each enum's underlying
        // value.
        desLabel.overflowMethod = (UILabel.Overflow)overFlowType;
        desLabel.alignment = (NGUIText.Alignment)alignmentType;
        desLabel.effectStyle = (UILabel.Effect)effectType;

        if (desLabel.effectStyle != UILabel.Effect.None)
            desLabel.effectColor = effectColor;
    }

    public void Hide()
    {
        TweenAlpha ta = TweenAlpha.Begin(gameObject, 0.2f, 0);
        ta.method = UITweener.Method.EaseIn;
        ta.style = UITweener.Style.Once;
        ta.onFinished.Clear();
        ta.SetOnFinished(() =>
        {
            // Unity's null comparison makes the callback do nothing if the object was destroyed
            // before the fade finished.
            if (gameObject != null)
                gameObject.SetActive(false);
        });
    }
}
