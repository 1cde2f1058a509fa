/*
 * Hides its object on click, then runs the shared static callback if set.
 */
using UnityEngine;

public class MiracleUIHideOnClick : MonoBehaviour
{
    public static System.Action hideOnCallBack;
    public void OnClick()
    {
        gameObject.SetActive(false);
        if (hideOnCallBack != null)
        {
            hideOnCallBack();
        }
    }
}
