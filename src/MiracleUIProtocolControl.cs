/*
 * Shows an agreement panel whose toggle starts in the agreed state. OK saves "ConfirmPro" as 1 in
 * PlayerPrefs and hides the panel only while the toggle is on; otherwise it shows an error tip.
 */
using UnityEngine;

public class MiracleUIProtocolControl : MonoBehaviour
{
    GameObject confirmObj;
    bool isConfirm = true;

    public void ShowProtocol()
    {
        // The null check means the objects are looked up and click handlers bound on the first
        // show only.
        if (null == confirmObj)
        {
            confirmObj = transform.Find("Label_Locking/Switch_Locking/UI_Slide").gameObject;
            UIEventListener.Get(transform.Find("Label_Locking/Switch_Locking").gameObject).onClick = OnClickChangeConfirm;
            UIEventListener.Get(transform.Find("Btn_OK").gameObject).onClick = OnClickConfirm;
        }
        this.gameObject.SetActive(true);
    }

    public void OnClickChangeConfirm(GameObject go)
    {
        isConfirm = !isConfirm;
        confirmObj.SetActive(isConfirm);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClickConfirm(GameObject go)
    {
        if (isConfirm)
        {
            PlayerPrefs.SetInt("ConfirmPro", 1);
            Close();
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5773), true, false);
        }
    }
}
