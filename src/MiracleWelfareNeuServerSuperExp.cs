/*
 * Shows the double experience page. Init caches six labels once, and Show calls Init before
 * filling them from the comment and its first actItems entry. No role data is read, so the page
 * shows only the activity's configured values. SetSelfActive also calls Init first, so calling it
 * before Show is harmless.
 */
using UnityEngine;

/// <summary>
/// Double experience page of the activity panel (template 20, SuperExpBallEntry): description,
/// times, and the experience rate with the level rule it applies under (the average level and the
/// level gap).
/// </summary>
public class MiracleWelfareNeuServerSuperExp : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    private UILabel desLabel;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;
    private UILabel rateLabel;
    private UILabel avgLevelLabel;
    private UILabel levelGapLabel;
    private bool isInit;

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        Transform self = transform;
        desLabel = self.FindChild("Label/Label_Info").GetComponent<UILabel>();
        startTimeLabel = self.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = self.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        rateLabel = self.FindChild("Label_Rate").GetComponent<UILabel>();
        avgLevelLabel = self.FindChild("Label_AvgLevel").GetComponent<UILabel>();
        levelGapLabel = self.FindChild("Label_LevelGap").GetComponent<UILabel>();
        isInit = true;
    }

    public void Show(Proto.ActivityComment comment, bool isChangePage)
    {
        Init();
        desLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn);
        startTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin);
        endTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end);
        // If actItems is empty, entry is null: the rate and level labels go blank, while the
        // description and times are still set.
        Proto.SuperExpBallEntry entry = comment.actItems.Count > 0 ? comment.actItems[0].superExpBallEntry : null;
        // The values are shown as raw numbers through ToString, with no scaling or units.
        rateLabel.text = null == entry ? "" : entry.expRate.ToString();
        avgLevelLabel.text = null == entry ? "" : entry.avgLvl.ToString();
        levelGapLabel.text = null == entry ? "" : entry.lvlGap.ToString();
    }

    public void SetSelfActive(bool bState)
    {
        Init();
        // The object is toggled only when its state has to change.
        if (gameObject.activeSelf != bState)
        {
            gameObject.SetActive(bState);
        }
    }
}
