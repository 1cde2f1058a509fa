/*
 * Sets up the child alliance list once, then on every refresh calls its create-menu control with
 * null and reloads it with the current page's alliances.
 */
using UnityEngine;

public class MiracleUIAllienceManager : MonoBehaviour
{
    private bool haveInit;
    public MiracleUIAllienceListCreate m_Create;

    public void Init()
    {
        haveInit = true;

        m_Create = transform.Find("UIAllianceSub").GetComponent<MiracleUIAllienceListCreate>();
        m_Create.Init();
    }

    public void RefreshAllience()
    {
        // Init runs on the first refresh only, because it sets haveInit.
        if (!haveInit)
        {
            Init();
        }
        
        m_Create.ControlAllienceCreateMenu(null);
        m_Create.UpdateAllienceList(Singleton<MiracleAllienceData>.Instance.GetAllienceDataByCurPageIndex(), true);
    }

}
