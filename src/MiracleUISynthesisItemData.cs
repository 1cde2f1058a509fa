/*
 * Holds one synthesis item slot's data together with its icon and count label.
 */
using UnityEngine;

public class MiracleUISynthesisItemData :MonoBehaviour {

    public int Item;
    public int ItemType;
    public UILabel label_num;
    public UISprite sprite_icon;
    public int curTotal;
    public int needTotal;
    
    // Use this for initialization
    public void Init () {

        sprite_icon = GetComponent<UISprite>();
        label_num = transform.FindChild("Label").GetComponent<UILabel>();
    }

    /// <summary>
    /// Clears the counts, hides this slot, shows the parent's Lock child and hides the quality
    /// frame.
    /// </summary>
    public void ResetData()
    {
        Item = 0;
        curTotal = 0;
        needTotal = 0;
        this.gameObject.SetActive(false);
        label_num.color = Color.white;
        label_num.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, 0, 0);
        transform.parent.FindChild("Lock").gameObject.SetActive(true);

        UISprite _sprite = transform.FindChild("UI_Quality").GetComponent<UISprite>();
        _sprite.gameObject.SetActive(false);
    }
}
