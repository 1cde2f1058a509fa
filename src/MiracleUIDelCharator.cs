/*
 * Confirmation dialog for deleting a role or a pet. It shows a random four-digit code and runs the
 * stored callback only after the player types that number on a numeric keyboard that is loaded on
 * demand. DelRoleConfirm and DelPetConfirm build the view through Init, draw a fresh code and
 * store the callback. Confirm compares the typed value with the code, and any wrong or unreadable
 * entry draws a new code.
 */
using UnityEngine;

/// <summary>
/// 删除角色，确认
/// </summary>
public class MiracleUIDelCharator : MonoBehaviour
{
    UILabel m_ramLab;
    UILabel m_inLab;
    GameObject m_cancel;
    GameObject m_confirm;
    GameObject m_Input;
    MiraclePressKeyGetValue getKeyValue = null;
    Transform m_role;
    bool init = false;
    System.Action act;
    /// <summary>
    /// The code the player must type; it is -1 until RadomInt first runs.
    /// </summary>
    int rodom = -1;
    UILabel m_roleNameLab;
    UILabel m_roleOccLab;
    UILabel m_roleLevelLab;
    /// <summary>
    /// Runs once: finds the code, input and role labels and binds Cancel, Confirm and CallKeyBoard.
    /// </summary>
    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;

        m_ramLab = transform.FindChild("UI/UI_InputBG/UI_CodeBG/Label_Code").GetComponent<UILabel>();
        m_Input = transform.FindChild("UI/UI_InputBG/UI_InputFrame").gameObject;
        m_cancel = transform.FindChild("UI/BlackBG/Btn_Cancel").gameObject;
        m_confirm = transform.FindChild("UI/BlackBG/Btn_OK").gameObject;
        m_inLab = transform.FindChild("UI/UI_InputBG/UI_InputFrame/Label").GetComponent<UILabel>();

        m_role = transform.FindChild("Lab_Role");
        m_roleNameLab = m_role.FindChild("Role_Name").GetComponent<UILabel>();
        m_roleOccLab = m_role.FindChild("Role_Career").GetComponent<UILabel>();
        m_roleLevelLab = m_role.FindChild("Role_Level").GetComponent<UILabel>();

        UIEventListener.Get(m_cancel).onClick = Cancel;
        UIEventListener.Get(m_confirm).onClick = Confirm;
        UIEventListener.Get(m_Input).onClick = CallKeyBoard;
    }
    public void OnDisable()
    {
        // Clears the typed number so the dialog reopens with an empty input.
        m_inLab.text = "";
    }
    public void Cancel(GameObject go)
    {
        gameObject.SetActive(false);
    }

    public void CallKeyBoard(GameObject go)
    {
        // The keyboard asset is loaded and instantiated only on the first tap; later taps reuse
        // the same MiraclePressKeyGetValue and only call Init again.
        if (null == getKeyValue)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.UiTargetTransferGateScene, typeof(GameObject), (Object asset) =>
            {
                GameObject value = (GameObject)asset;
                GameObject keyBoard = (GameObject)Instantiate(value);
                keyBoard.name = "KeyBoard";
                keyBoard.transform.parent = transform;
                keyBoard.transform.localScale = Vector3.one;
                keyBoard.transform.localPosition = new Vector3(0, 180, 0);
                getKeyValue = keyBoard.AddComponent<MiraclePressKeyGetValue>();

                // Keyboard depth and Bg offset are fixed here, then GetKeyPressValue is passed as
                // the callback that fills the input label.
                keyBoard.GetComponent<UIPanel>().depth = 15;
                keyBoard.transform.Find("Bg").localPosition = new Vector3(350, 0, 0);
                getKeyValue.Init(1, 9999, GetKeyPressValue, null);
            });
        }
        else
        {
            getKeyValue.Init(1, 9999, GetKeyPressValue, null);
        }
    }

    public void GetKeyPressValue(int number)
    {
        m_inLab.text = number.ToString();
    }

    public void Confirm(GameObject go)
    {
        // Example: with code 4821, typing 4821 runs act and hides the dialog. Typing 4812 clears
        // the input, shows tip 5118 and draws a new code. Empty text fails TryParse and shows tip
        // 5119.
        int input = -1;
        if (int.TryParse(m_inLab.text, out input))
        {
            if (input == rodom)
            {
                // With no stored callback, a matching code does nothing and the dialog stays open.
                if (act != null)
                {
                    act();//释放回调
                    gameObject.SetActive(false);
                }
            }
            else
            {
                m_inLab.text = "";
                string errorInfo = Singleton<MiracleLanguageManager>.Instance.GetText(5118);
                errorInfo = "[FF0000]" + errorInfo + "[-]";
                MiracleUIManager.Instance.OpenErrorTips(errorInfo, true, false);
                RadomInt();
            }
        }
        else
        {
            string errorInfo = Singleton<MiracleLanguageManager>.Instance.GetText(5119);
            MiracleUIManager.Instance.OpenErrorTips(errorInfo,true,false);
            RadomInt();
        }
    }

    public void RadomInt()
    {
        // Range's int upper bound is exclusive, so codes run from 1000 to 9998, always four
        // digits.
        rodom = Random.Range(1000, 9999);
        m_ramLab.text = rodom.ToString();
    }
    /// <summary>
    /// 角色删除
    /// </summary>
    /// <param name="name"></param>
    /// <param name="occ"></param>
    /// <param name="level"></param>
    /// <param name="action"></param>
    public void DelRoleConfirm(string name, int occ, uint level, System.Action action)
    {
        Init();
        RadomInt();
        // Role details are shown here and hidden by DelPetConfirm, so one dialog serves both
        // cases.
        if (!m_role.gameObject.activeInHierarchy)
        {
            m_role.gameObject.SetActive(true);
        }

        m_roleNameLab.text = name;
        // The occupation id is looked up in the OccupationInfo table, and its nameId becomes
        // localized text.
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(occ);
        m_roleOccLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        m_roleLevelLab.text = level.ToString();
        act = action;
    }
    /// <summary>
    /// 残灵删除
    /// </summary>
    /// <param name="name"></param>
    /// <param name="occ"></param>
    /// <param name="level"></param>
    /// <param name="action"></param>
    public void DelPetConfirm(string name, string occ, uint level, System.Action action)
    {
        Init();
        RadomInt();
        if (m_role.gameObject.activeInHierarchy)
        {
            m_role.gameObject.SetActive(false);
        }
        act = action;
    }

}
