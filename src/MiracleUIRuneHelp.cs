/*
 * Hides its own panel when the close button at BG01/CloseBtn is clicked; the listener is wired
 * once, on Awake or an earlier Init call.
 */
using UnityEngine;

public class MiracleUIRuneHelp : MonoBehaviour 
{
    public GameObject m_close;
    private bool isInit = false;

    public void Init()
    {
        if (isInit) return;
        isInit = true;
        m_close = transform.FindChild("BG01/CloseBtn").gameObject;
        UIEventListener.Get(m_close).onClick = OnCloseClick;
    }

    void Awake()
    {
        Init();
    }

    public void OnCloseClick(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
