/*
 * Shows one alliance event row, filling the time and detail labels from the event data.
 */
using UnityEngine;
using Proto;

public class MiracleUIAllienceEventItem : MonoBehaviour
{
    //是否已初始化
    private bool haveInit = false;
    private UILabel timeLab;
    private UILabel eventLab;
    
    private void Init()
    {
        Transform parentTrans = transform;
        timeLab = parentTrans.Find("Label_EventTime").GetComponent<UILabel>();
        eventLab = parentTrans.Find("Label_EventDetails").GetComponent<UILabel>();

        haveInit = true;
    }

    public void InitItem(GuildEventInfo data)
    {
        // Label lookups run once, on the first InitItem call.
        if (!haveInit) Init();

        timeLab.text = ToolHelper.Instance.ConverToLocalDateTime(data.createTime);
        eventLab.text = MiracleAllienceData.Instance.UpdateAllienceEventInfo(data);
    }
}
