/*
 * Shows a returning-player activity page with description and time labels, and a button that opens
 * the team panel. Init has no run-once flag and SetSelfActive calls it each time, so the widgets
 * are looked up again and the button handler is reassigned on each call. Show needs Init to have
 * run first.
 */
using UnityEngine;

public class MiracleWelfareNeuServerWarriorReturn : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    private UILabel desLabel;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;

    public void Init()
    {
       Transform transform = this.transform;
        this.desLabel = transform.FindChild("UI_Mark02/Label_Info").GetComponent<UILabel>();        
        this.endTimeLabel = transform.FindChild("UI_Mark01/Label_Info1").GetComponent<UILabel>();
        this.startTimeLabel = transform.FindChild("UI_Mark01/Label_Info").GetComponent<UILabel>();
        GameObject btnObj = transform.FindChild("Btn_Go").gameObject;
        UIEventListener.Get(btnObj).onClick = OnClick_Btn_Go;
    }

    public void Show(Proto.ActivityComment comment, bool isChangePage = false)
    {
        this.desLabel.text = ToolHelper.Instance.ConvertByteToString(comment.commtn);
        this.startTimeLabel.text = ToolHelper.Instance.ConverToUtctime(comment.begin);
        this.endTimeLabel.text = ToolHelper.Instance.ConverToUtctime(comment.end);
    }

    public void SetSelfActive(bool bState)
    {
        this.Init();
        if(this.gameObject.activeSelf!=bState)
        {
            this.gameObject.SetActive(bState);
        }
    }

    private void OnClick_Btn_Go(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate(MiracleUITeam team) 
        {
            // Opens the team panel on page 0 when the player already has a team, and on page 1
            // otherwise.
            team.OpenPanel(Singleton<MiracleTeamMessage>.Instance.IsHaveTeam ? 0 : 1, 0);
        });
    }
}
