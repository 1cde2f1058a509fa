/*
 * Item detail popup. InitCompoment finds the child widgets by path, and SteData fills them from an
 * ItemInfo row and the language table. Clicking the background hides the popup.
 */
using UnityEngine;

public class ItemDesc : MonoBehaviour {

	public Transform ui_icon;
	public Transform itemName;
	public Transform itemInfo;
    public Transform ui_quality;
    public Transform ui_UseLevel;
	public Transform ItemBg;
    private bool isInit;
    /// <summary>
    /// Set in Awake only when still null.
    /// </summary>
    public static ItemDesc Instance;
	// Use this for initialization
	public void InitCompoment () {
		ui_icon = transform.FindChild ("UI_IconFrame/UI_Icon");
        ui_quality = transform.FindChild("UI_IconFrame/UI_Quality");
		itemName = transform.FindChild("Label_ItemName");
		itemInfo = transform.FindChild ("Label_ItemInfo");
		ItemBg= transform.FindChild("UI_ItemInfoBG");
        ui_UseLevel = transform.FindChild("Label_UseLevel/Sprite/Label");
	}
    public void Awake()
    {
        if (!isInit)
        {
            InitCompoment();
            isInit = true;
        }
        if (Instance == null)
        {
            Instance = this;

        }
    }
	public void Start () {
		// ItemBg must already be found, which Awake's InitCompoment call ensures before Start.
		UIEventListener.Get(ItemBg.gameObject).onClick= OnBtnClose;
	}
	public void SteData(int itemId){
		gameObject.SetActive(true);
        // Alpha is forced back to 1 each time it is shown, whatever it was left at.
        gameObject.GetComponent<UIPanel>().alpha = 1;
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
		ui_icon.GetComponent<UISprite>().spriteName = info.icon;
		// The quality frame and the name share one color, picked by GetColor.
		ui_quality.GetComponent<UISprite>().color = GetColor(info.color);
        itemName.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
        itemName.GetComponent<UILabel>().color = GetColor(info.color);
        itemInfo.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des); //des只是description 而不是useless...
        ui_UseLevel.GetComponent<UILabel>().text = info.useLevel.ToString();
	}

    /// <summary>
    /// Maps 1 to white, 2 to green and 4 to (230/255, 0, 1); 3 and any other value give opaque
    /// black.
    /// </summary>
    public Color GetColor(int i)
    {
        Color color = new Color(0, 0, 0, 1);
        switch (i)
        {
            case 1:
                color = Color.white;
                break;
            case 2:
                color = Color.green;
                break;
            case 3:
                color = new Color(0, 0, 0, 1);
                break;
            case 4:
                color = new Color(230.0f/255.0f, 0, 1, 1);
                break;
            default:
                break;
        }
        return color;
    }
		
    public void OnBtnClose(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
