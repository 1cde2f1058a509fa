/*
 * Marks one equipment slot as the current choice: a click makes its child highlight sprite visible
 * and opaque, then records this slot as the collection's selected god item, while Reset hides the
 * highlight by zeroing its alpha.
 */
using UnityEngine;

public class MiracleUIGodEquipItem : MonoBehaviour {

    //识别装备和当前选择装备的介质
    public UISprite Bright;

    /// <summary>
    /// Guard so Awake, a click and Reset can each call Init without subscribing OnItemClick twice.
    /// </summary>
    bool isInit = false;
    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Bright = transform.FindChild("Sprite/Bright").GetComponent<UISprite>();

        UIEventListener.Get(this.gameObject).onClick += OnItemClick;
    }

    public void OnItemClick(GameObject go)
    {
        Init();
        // Both steps are needed, because Reset only zeroes the alpha and leaves the sprite active.
        Bright.gameObject.SetActive(true);
        Bright.alpha = 1.0f;

        if (MircaleUIEquipCollection.Instance != null)
        {
            MircaleUIEquipCollection.Instance.godItemBtn = this;
        }
    }

    public void Reset()
    {
        Init();
        Bright.alpha = 0.0f;
    }

    public void OnDestroy()
    {
        // Unsubscribes so the listener stops calling into a destroyed component.
        UIEventListener.Get(this.gameObject).onClick -= OnItemClick;
    }
}
