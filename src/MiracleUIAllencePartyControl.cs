/*
 * Runs the alliance feast panel. Init caches three mutually exclusive buttons and the background
 * texture, and wires the go button. ShowMenu reads the activity state and shows only the go, tips
 * or finished button, then loads the background texture asynchronously. OnClickStartInstance stops
 * auto play, refuses while the current map forbids leaving, and otherwise requests entry to the
 * feast scene and hides two alliance panels.
 */
using System;
using UnityEngine;
/// <summary>
/// 盟宴界面管理
/// </summary>
public class MiracleUIAllencePartyControl : MonoBehaviour
{
    private UITexture m_BgTexture;
    /// <summary>
    /// Name of the texture bundle last shown, used to decide whether the previous one is released.
    /// </summary>
    string lastBossIconName;
    private GameObject m_GoBtn;
    private GameObject m_TipsBtn;
    private GameObject m_FinishBtn;

    public void Init()
    {
        Transform keyTrans = this.transform;
        m_BgTexture = transform.transform.Find("Texture").GetComponent<UITexture>();
        m_GoBtn = keyTrans.Find("Btn_Go").gameObject;
        m_TipsBtn = keyTrans.Find("Btn_Tips").gameObject;
        // The tips label is built from a language entry with the fixed time "19:30" as its
        // argument.
        m_TipsBtn.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_DaWeiDu_worldtime, "19:30");
        m_FinishBtn = keyTrans.Find("Btn_Finish").gameObject;
        UIEventListener.Get(m_GoBtn).onClick = OnClickStartInstance;
    }

    public void ShowMenu()
    {
        //一、判断是否可报名
        DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(12);
        MiracleDailyActiveData.ActiveState state = MiracleDailyActiveData.ActiveState.OnGoing;
        UInt32 SecondsToEnd = 0;
        UInt32 SecondsToHold = 0;
        Singleton<MiracleDailyActiveData>.Instance.GetActiveTimeInfo(info, ref SecondsToHold, ref SecondsToEnd);
        // The state comes from the value GetActiveTimeInfo writes into SecondsToHold, cast to
        // ActiveState.
        state = (MiracleDailyActiveData.ActiveState)SecondsToHold;

        if (state == MiracleDailyActiveData.ActiveState.OnGoing)
        {
            m_GoBtn.SetActive(true);
            m_TipsBtn.SetActive(false);
            m_FinishBtn.SetActive(false);
        }
        else if (state == MiracleDailyActiveData.ActiveState.HaveFinish)
        {
            m_GoBtn.SetActive(false);
            m_TipsBtn.SetActive(false);
            m_FinishBtn.SetActive(true);
        }
        else
        {
            // Any state other than ongoing or finished shows only the tips button.
            m_GoBtn.SetActive(false);
            m_TipsBtn.SetActive(true);
            m_FinishBtn.SetActive(false);
        }
        //二、显示界面    

        MiracleResourceManager.Instance.LoadAssetBundle("Kundum", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
        {
            Texture t = asset as Texture;
            if (t != null)
            {
                // The old bundle is released only when a different texture was shown and its
                // recorded name is set and differs, so reloading the same one never unloads it.
                if (m_BgTexture.mainTexture != null && m_BgTexture.mainTexture != t &&
                            !string.IsNullOrEmpty(lastBossIconName) && lastBossIconName != "Kundum")
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(lastBossIconName, MiracleEnumType.TargetType.TEXTURE, false);
                m_BgTexture.mainTexture = t;
                lastBossIconName = "Kundum";
            }
            else
            {
                Debug.LogError("cant find npc icon in Resources/Texture Kundum");
            }
        });
    }

    public void OnClickStartInstance(GameObject go)
    {
        // Auto play is stopped before the map check, even when entry is then refused.
        MiracleHangerControl.Instance.EndHang(false);
        if (MiracleGameManager.Instance.CheckMapIsPlayingNoquit())
        {
            // While the current map cannot be left, an error tip is shown and the panels stay
            // open.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_DailyTxt_7003_2), true, false);
            return;
        }
        else
        {
            Singleton<MiracleAllienceData>.Instance.SendEnterSceneReqMsg();
        }
        // The info and event panels are hidden only after the entry request is sent.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Info);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Event);
    }
}
