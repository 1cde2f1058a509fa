/*
 * A shop entry view that, in Awake, finds its icon, name and price labels, quality mark and
 * highlight object under fixed child paths. It stores them in public fields for other code to
 * fill.
 */
using UnityEngine;

public class MiracleUIShopItem : MonoBehaviour {
    public int id;
    public UILabel itemName;
    public UILabel itemPrice;
    public UISprite icon;
    public UISprite Sprite_Quality;
    public GameObject UI_Bright;


    public void Awake()
    {
        // A missing child path makes FindChild return null, and the next call then throws.
        Transform trans = this.transform;
        icon = trans.FindChild("UI_IconFrame/UI_Icon").gameObject.GetComponent<UISprite>();
        itemName = trans.FindChild("Label_ItemName").gameObject.GetComponent<UILabel>();
        itemPrice = trans.FindChild("Num_Price").gameObject.GetComponent<UILabel>();
        UI_Bright = trans.FindChild("UI_IconFrame/Sprite").gameObject;
        Sprite_Quality = trans.FindChild("UI_IconFrame/UI_Mark").gameObject.GetComponent<UISprite>();
    }
}
