/*
 * Places a wing item at its shown local position and can tween its local rotation to zero. When
 * the tween ends, the wing control panel is looked up once, cached, and told to refresh.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class MiracleUIWingItem : MonoBehaviour
{
    private Vector3 hidenPos = new Vector3(0f,0.4f,0f);

    private Vector3 showPos = new Vector3(0f,0.1f,-0.1f);

    private MiracleUIWingControl wingControl;

    public void ShowThisItem(bool isShow)
    {
        // Position is applied even when isShow is false; only the tween is skipped.
        transform.localPosition = showPos;
        if (isShow)
        {
            ItweenShow();
        }
    }
    public void ItweenShow()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "time", 0.8f, "delay", 0, "oncomplete", "ItweenStop", "islocal", true));
    }

    public void ItweenStop()
    {
        transform.localEulerAngles = Vector3.zero;
        if (null == wingControl)
        {
            wingControl = MiracleUIManager.Instance.GetUIRoot<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing);
        }
        if (null != wingControl)
        {
            wingControl.FreshOk();
        }
    }
}
