/*
 * Displays one announcement row: Init caches its icon sprite and two labels once, and Show
 * converts the comment entry's picture id, name and text from bytes to strings and writes them to
 * the sprite and labels.
 */
using UnityEngine;

public class MiracleWelfareNeuServerAnnItem : MiracleWelfareNeuServerItemBase
{
    private UISprite icon;
    private UILabel nameLabel;
    private UILabel desLabel;

    public override void Init()
    {
        if (this.m_isInit)
        {
            return;
        }
        this.icon = this.transform.FindChild("TaskNameBG").GetComponent<UISprite>();
        this.nameLabel = this.transform.FindChild("Label_Name").GetComponent<UILabel>();
        this.desLabel = this.transform.FindChild("Label_Ach").GetComponent<UILabel>();
        this.m_isInit = true;
    }

    /// <summary>
    /// Only the comment entry is used; the activity id and index are ignored, and Init must have
    /// run first because the fields are set there.
    /// </summary>
    public override void Show(Proto.ActivityItems items, uint activityId, int index)
    {
        Proto.CommentEntry entry = items.commentEntry;
        this.SetIcon(Singleton<ToolHelper>.Instance.ConvertByteToString(entry.picId));
        this.SetName(Singleton<ToolHelper>.Instance.ConvertByteToString(entry.name));
        this.SetDes(Singleton<ToolHelper>.Instance.ConvertByteToString(entry.coment));

    }

    public void SetIcon(string spriteName)
    {
        this.icon.spriteName = spriteName;
    }

    public void SetName(string name)
    {
        this.nameLabel.text = name;
    }

    public void SetDes(string des)
    {
        this.desLabel.text = des;
    }
}
