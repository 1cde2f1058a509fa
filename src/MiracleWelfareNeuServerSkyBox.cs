/*
 * Shows the treasure box page. Init caches the labels and six item cells once. Show and
 * SetSelfActive both call Init first, so either one can be called first. Show reads the first
 * actItems entry and the role's stored record at index 0, then fills the text, the opened count
 * and the item cells.
 */
using UnityEngine;

/// <summary>
/// Treasure box page of the activity panel (template 15, TreasureBoxEntry): description, times,
/// how many boxes the hero has opened of the most allowed (TreasureBoxData.takeTimes against
/// maxCollectCount), and the items the boxes may give (showList).
/// </summary>
public class MiracleWelfareNeuServerSkyBox : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    private UILabel desLabel;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;
    private UILabel countLabel;
    private MiracleItemInfoComponent[] showItems;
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
        countLabel = self.FindChild("Label_Count").GetComponent<UILabel>();
        // Six cells, Item01 to Item06. showList entries past the sixth are not shown.
        showItems = new MiracleItemInfoComponent[6];
        for (int i = 0; i < showItems.Length; i++)
        {
            showItems[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(self.FindChild("ShowItems/Item0" + (i + 1)).gameObject);
        }
        isInit = true;
    }

    public void Show(Proto.ActivityComment comment, bool isChangePage)
    {
        Init();
        desLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn);
        startTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin);
        endTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end);
        // If actItems is empty, entry is null: the count label is blank and every cell is hidden.
        Proto.TreasureBoxEntry entry = comment.actItems.Count > 0 ? comment.actItems[0].treasureBoxEntry : null;
        Proto.RoleActivityItemsData roleData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(comment.id, 0);
        // With no stored record the taken count is 0. For example, takeTimes 2 and maxCollectCount
        // 5 show "2/5".
        uint taken = (roleData != null && roleData.treasureBoxData != null) ? roleData.treasureBoxData.takeTimes : 0;
        countLabel.text = null == entry ? "" : taken + "/" + entry.maxCollectCount;
        for (int i = 0; i < showItems.Length; i++)
        {
            if (null != entry && i < entry.showList.Count)
            {
                showItems[i].gameObject.SetActive(true);
                // Each showList value is used as an item id and shown with count 1.
                showItems[i].SetDataItem((int)entry.showList[i], 1, false);
            }
            else
            {
                // Cells past the end of the list are hidden, so cells from an earlier Show do not
                // linger.
                showItems[i].gameObject.SetActive(false);
            }
        }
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
