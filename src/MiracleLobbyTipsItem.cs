/*
 * Shows one lobby tips button. Awake finds the EventReward child and its spr_target sprite.
 * SetData stores the bound ButtonSortInfo and shows its icon. OnItemClick only logs the bound
 * info's fields.
 */
using UnityEngine;

//游大厅Tips界面按钮
public class MiracleLobbyTipsItem : MonoBehaviour
{
    //按键组
    public UnityEngine.GameObject reward;
    //按钮图片
    public UISprite spr_icon;

    //按钮绑定的数据
    public ButtonSortInfo buttonInfo;

    public void Awake()
    {
        reward = transform.FindChild("EventReward").gameObject;

        spr_icon = transform.FindChild("EventReward/spr_target").GetComponent<UISprite>();
    }

    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <param name="info"></param>
    public void SetData(ButtonSortInfo  info)
    {
        buttonInfo = info;

        spr_icon.spriteName = info.icon;

        // Tells NGUI to redraw the sprite after the name change, then resizes it to the new
        // sprite's native size.
        spr_icon.MarkAsChanged();
        spr_icon.MakePixelPerfect();
    }

    private void OnItemClick(GameObject go = null)
    {
        DebugUtil.Log(string.Format("<color=red>id:{0} 对应界面模块:{1} 对应页签:{2} 优先级：{3} 类型:{4}</color>", buttonInfo.ID, buttonInfo.jumpLinkUI, buttonInfo.jumpUIToggle, buttonInfo.SortID, buttonInfo.stayType));
    }
}
