/*
 * Shows one sweep reward as a name label and a value label. Init binds both labels and must run
 * before SetData. SetData makes the row visible only when the item id resolves in the item table,
 * and otherwise logs the id and hides the row.
 */
using UnityEngine;

/// <summary>
/// 魔物试炼扫荡面板的奖励类
/// </summary>
public class MiracleInstanceTrialRaidsRewardItem : MonoBehaviour
{
    public UILabel Label_Name;
    public UILabel Label_Value;

    public void ResetData() 
    {
        Label_Name.text = "";
        Label_Value.text = "";
    }
    public void SetData(int itemInfoId, uint count)
    {
        // Blanks both labels first, so a failed lookup never leaves the previous item's text
        // behind.
        ResetData();
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfoId);
        if (itemInfo != null)
        {
            Label_Name.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
            // A count of zero leaves the value label empty instead of formatting a number.
            Label_Value.text = count == 0 ? "" : Singleton<ToolHelper>.Instance.ComMaxCoinExp(itemInfo.itemId, count);
            gameObject.SetActive(true);
        }
        else
        {
            DebugUtil.LogError("没找到道具：" + itemInfoId);
            gameObject.SetActive(false);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Init()
    {
        UnityEngine.Transform tm = transform;
        Label_Name = tm.FindChild("Label_Name").GetComponent<UILabel>();
        Label_Value = tm.FindChild("Label_Name/Label_Value").GetComponent<UILabel>();
        ResetData();
    }
}
