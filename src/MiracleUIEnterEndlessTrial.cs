/*
 * Shows the server and personal record layers for an endless trial and offers two start buttons,
 * one at layer 1 and one derived from the personal record. Awake caches the widgets and attaches
 * the click handlers. Each enable refreshes the text from MiracleEventMessage. Entering closes the
 * panel, checks the daily attempt count, asks for confirmation, and may ask a team member to leave
 * the team temporarily before the enter request is sent for event 50.
 */
using UnityEngine;

public class MiracleUIEnterEndlessTrial : MonoBehaviour
{
    private UILabel label_ServerRecord;
    private UILabel label_MyRecord;
    private UILabel label_Level1;
    private UILabel label_LevelX;
    private GameObject go_Level1;
    private GameObject go_LevelX;

    public void Awake()
    {
        this.OnParseComponent();
    }

    public void OnEnable()
    {
        this.RefreshView();
    }

    public void OnDisable()
    {
    }

    public void OnParseComponent()
    {
        label_ServerRecord = transform.FindChild("RecordTips/Record01/Num").GetComponent<UILabel>();
        label_MyRecord = transform.FindChild("RecordTips/Record02/Num").GetComponent<UILabel>();
        label_Level1 = transform.FindChild("LevelGo/Btn_Level1/Label").GetComponent<UILabel>();
        label_LevelX = transform.FindChild("LevelGo/Btn_Level2/Label").GetComponent<UILabel>();
        go_Level1 = transform.FindChild("LevelGo/Btn_Level1").gameObject;
        go_LevelX = transform.FindChild("LevelGo/Btn_Level2").gameObject;
        UIEventListener.Get(go_Level1).onClick = OnClick_Enter;
        UIEventListener.Get(go_LevelX).onClick = OnClick_Enter;
        UIEventListener.Get(transform.FindChild("UI_Btn_Close").gameObject).onClick = OnClick_Close;
    }

    public void RefreshView()
    {
        // The integer division rounds the record down to a multiple of ten before 9 is subtracted:
        // mylayer 37 gives 30 - 9 = 21, mylayer 15 gives 1, and mylayer 9 gives -9.
        int startLayer = (int)Singleton<MiracleEventMessage>.Instance.mylayer / 10 * 10 - 9;
        label_ServerRecord.text = Singleton<MiracleLanguageManager>.Instance.GetText(6432, new object[] { Singleton<MiracleEventMessage>.Instance.serverlayer });
        label_MyRecord.text = Singleton<MiracleLanguageManager>.Instance.GetText(6432, new object[] { Singleton<MiracleEventMessage>.Instance.mylayer });
        label_Level1.text = Singleton<MiracleLanguageManager>.Instance.GetText(6433, new object[] { 1 });
        label_LevelX.text = Singleton<MiracleLanguageManager>.Instance.GetText(6433, new object[] { startLayer });
        // startLayer is above 1 only when mylayer is 20 or more, for example 20 - 9 = 11.
        // Otherwise only the layer 1 button is shown.
        go_LevelX.SetActive(startLayer > 1);
    }

    public void OnClick_Enter(GameObject go)
    {
        // -1 acts as a "no layer" marker: a button with any other name leaves it negative, and the
        // method returns before doing anything.
        int layer = -1;
        string name = go.name;
        if (name != null)
        {
            if (!(name == "Btn_Level1"))
            {
                if (name == "Btn_Level2")
                {
                    // This must match the formula in RefreshView, or the button would enter a
                    // different layer from the one its label shows.
                    layer = (int)Singleton<MiracleEventMessage>.Instance.mylayer / 10 * 10 - 9;
                }
            }
            else
            {
                layer = 1;
            }
        }
        if (layer < 0)
        {
            return;
        }
        // The panel closes before the attempt checks, so it stays closed even when entry is
        // refused below.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIEndlessTrial);
        // Without info 33 the attempt limit cannot be checked, so entry stops silently.
        DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(33);
        if (info == null)
        {
            return;
        }
        int activityCurTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(info);
        int activityMaxTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(info);
        // When the used attempts equal or exceed the maximum, an error tip is shown in place of
        // the confirmation.
        if (activityCurTimes >= activityMaxTimes)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(819, new object[0]), true, false);
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox box)
        {
            string surfaceText = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(10169, new object[]
            {
                layer
            });
            box.ShowBox(surfaceText, delegate ()
            {
                // A player who is in a team and has not temporarily left it gets a second prompt
                // before entering.
                if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UITeamPromptBox, Vector3.zero, delegate (MiracleConfirmBox xbox)
                    {
                        MiracleEventInfo eventInfo = InfoMgr<MiracleEventInfo>.Instance.GetInfo(50);
                        // If event 50 has no info, the prompt is formatted with an empty activity
                        // name.
                        string activityName = (eventInfo == null) ? string.Empty : Singleton<MiracleLanguageManager>.Instance.GetText(eventInfo.nameId, new object[0]);
                        string leavePrompt = Singleton<MiracleLanguageManager>.Instance.GetText(777, new object[]
                        {
                            activityName
                        });
                        xbox.ShowBox(leavePrompt, delegate()
                        {
                            // The temporary-leave request is sent before the enter request.
                            Singleton<MiracleTeamMessage>.Instance.SendCmdTeamTmpLeaveReq();
                            Singleton<MiracleActivityTrainInstanceMessage>.Instance.SendCmdActivityInstanceEnterReq(50, layer);
                        }, null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
                    });
                    return;
                }
                // A player with no team, or one already temporarily away from it, enters directly
                // after the first confirmation.
                Singleton<MiracleActivityTrainInstanceMessage>.Instance.SendCmdActivityInstanceEnterReq(50, layer);
            }, null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
        });
    }

    public void OnClick_Close(GameObject go)
    {
        // Uses the same panel type that OnClick_Enter closes.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIEndlessTrial);
    }
}
