/*
 * A grid row with a mark sprite and a label that switches between a normal look and a greyed look.
 * SetState swaps the mark's atlas and recolours the label white or grey, but only when the state
 * actually changes.
 */
using UnityEngine;
using enum2int;
using WellFired;

public class MiracleUIExpDetailsGridItem : MonoBehaviour
{
    public int infoId;
    /// <summary>
    /// Starts true so the SetState(false) call in Init differs from it and really applies the grey
    /// look.
    /// </summary>
    public bool lastState = true;
    public UISprite Mark;
    public UILabel Label;
    public bool isOpen;

    public void Init()
    {
        Transform transform = base.transform;
        Mark = transform.FindChild("Mark").GetComponent<UISprite>();
        Label = transform.FindChild("Label").GetComponent<UILabel>();
        SetState(false);
    }

    public void SetState(bool state)
    {
        if (this.lastState != state)
        {
            this.lastState = state;
            if (this.lastState)
            {
                this.Mark.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.Mark.atlas);
                this.Label.color = Color.white;
            }
            else
            {
                this.Mark.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Mark.atlas);
                this.Label.color = Color.gray;
            }
        }
    }
}
