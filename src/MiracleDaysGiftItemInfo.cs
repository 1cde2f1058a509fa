/*
 * Caches the icon sprite, quality-mark sprite and count label of a gift item by looking up fixed
 * child names once, when the component awakes.
 */
using UnityEngine;

public class MiracleDaysGiftItemInfo : MonoBehaviour
{
    public UISprite spt_Icon;
    public UILabel lab_Num;
    public UISprite spt_Quality;
    public void Awake()
    {
        spt_Icon = transform.FindChild("UI_ICON").gameObject.GetComponent<UISprite>();
        spt_Quality = transform.FindChild("UI_QualityMark").gameObject.GetComponent<UISprite>();
        lab_Num = transform.FindChild("Label").gameObject.GetComponent<UILabel>();
    }
}
