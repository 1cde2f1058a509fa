/*
 * Runs a popup for using several units of one bag item at once. Init wires the buttons once and
 * records the live component in the static Instance. ShowUseMoreBox fills the item display, sets
 * the range to 1 through the stack count and moves the popup on screen. The count changes through
 * plus, minus, max or a lazily loaded number keyboard, and confirm checks a few item-type
 * conditions before sending a CmdItemUseReq with the chosen count. Closing clears the item
 * references and hides the popup and the keyboard.
 */
using Logic;
using Proto;
using UnityEngine;

public class MiracleUIEquipUseMoreTips : MonoBehaviour
{
    /// <summary>
    /// Set by the first Init call so other code can reach the popup.
    /// </summary>
    public static MiracleUIEquipUseMoreTips Instance;

    private int curCount = 0;
    private int maxCount = 0;
    private UILabel countLab;

    private GameObject isBindObj;
    private UISprite iconSpr;
    private UISprite itemBgSpr;
    private UILabel itemNameLab;

    private bool haveInit = false;

    private MiracleItemInfo itemInfo;

    private ItemInfo item;

    private MiraclePressKeyGetValue getKeyValue;

    private bool keyBoardLoading = false;

    /// <summary>
    /// Parks the popup far above the view, wires it, then hides it until ShowUseMoreBox moves it
    /// back to the origin.
    /// </summary>
    public void Start()
    {
        transform.localPosition = new Vector3(0, 2000f, 0);
        Init();

        OnClickClose(null);
    }

    public void Init()
    {
        // Repeat calls return early, so listeners are added only once even though ShowUseMoreBox
        // calls Init every time.
        if (haveInit)
            return;
        else
        {
            Instance = this;
        }

        var tran = transform;

        countLab = tran.Find("UI_SelectItem/Btn_Count").GetComponent<UILabel>();
        UIEventListener.Get(countLab.gameObject).onClick = OpenNumberKeyBoard;

        iconSpr = tran.Find("Item/UI_ICON").GetComponent<UISprite>();
        itemBgSpr = tran.Find("Item/UI_Quality").GetComponent<UISprite>();
        itemNameLab = tran.Find("Item/Label_ItemName").GetComponent<UILabel>();
        isBindObj = tran.Find("Item/UI_BindingMark").gameObject;

        UIEventListener.Get(tran.Find("UI_CloseBtn").gameObject).onClick = OnClickClose;

        UIEventListener.Get(tran.Find("UI_SelectItem/Btn_add").gameObject).onClick = OnClickAddItems;
        // Plus and minus share one handler, which tells them apart by the clicked object's name.
        UIEventListener.Get(tran.Find("UI_SelectItem/Btn_minus").gameObject).onClick = OnClickAddItems;
        UIEventListener.Get(tran.Find("UI_SelectItem/Btn_Large").gameObject).onClick = OnClickMaxItems;

        UIEventListener.Get(tran.Find("UI_Btn").gameObject).onClick = OnClickConfirmUse;
        haveInit = true;
    }

    /// <summary>
    /// 谁调我谁过来初始化
    /// </summary>
    public void ShowUseMoreBox(MiracleItemInfo info, ItemInfo itemData)
    {
        Init();

        item = itemData;

        itemInfo = info;
        maxCount = (int)info.count;
        curCount = 1;

        iconSpr.spriteName = itemData.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemData.color, itemBgSpr);

        itemNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemData.color);
        itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemData.nameID);

        isBindObj.SetActive(info.isBind);

        gameObject.SetActive(true);
        transform.localPosition = Vector3.zero;
        UpdateCountLab();
    }


    public void UpdateCountLab()
    {
        countLab.text = curCount.ToString();
    }

    /// <summary>
    /// Keeps the count between 1 and maxCount. With maxCount 3 and curCount 3, Btn_add leaves it at
    /// 3, and with curCount 1, minus leaves it at 1.
    /// </summary>
    public void OnClickAddItems(GameObject go)
    {
        var addNum = go.name.Equals("Btn_add");
        if (addNum)
        {
            if (curCount < maxCount)
            {
                curCount += 1;
            }
        }
        else
        {
            if (curCount > 1)
            {
                curCount -= 1;
            }
        }

        UpdateCountLab();
    }


    public void OnClickMaxItems(GameObject go)
    {
        curCount = maxCount;
        UpdateCountLab();
    }

    /// <summary>
    /// Callback for the number keyboard. It stores the number as given, and the range reaches the
    /// keyboard through its Init call.
    /// </summary>
    public void GetKeyPressValue(int number)
    {
        curCount = number;
        UpdateCountLab();
    }

    /// <summary>
    /// Does nothing when either count is zero. The first call loads the keyboard asset bundle and
    /// returns, and the load callback builds and initialises the keyboard. Until then the loading
    /// flag drops further clicks, and later calls reuse the cached keyboard.
    /// </summary>
    public void OpenNumberKeyBoard(GameObject go)
    {
        if (curCount == 0 || maxCount == 0)
            return;

        if (null == getKeyValue)
        {
            if (keyBoardLoading)
                return;
            keyBoardLoading = true;
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.NGUI, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                keyBoardLoading = false;
                var obj = (GameObject)GameObject.Instantiate(asset);
                obj.name = "KeyBoard";
                obj.transform.parent = transform.parent.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(400f, 60f, 0f);
                getKeyValue = obj.AddComponent<MiraclePressKeyGetValue>();
                // The keyboard panel is drawn one depth above the panel that contains this popup,
                // or at depth 16 when none is found.
                UIPanel panel = NGUITools.FindInParents<UIPanel>(this.gameObject);
                if (null != panel)
                {
                    obj.GetComponent<UIPanel>().depth = panel.depth + 1;
                }
                else
                {
                    obj.GetComponent<UIPanel>().depth = 16;
                }
                getKeyValue.Init(curCount, maxCount, GetKeyPressValue);
            });
            return;
        }

        getKeyValue.Init(curCount, maxCount, GetKeyPressValue);
    }


    /// <summary>
    /// Checks by item type before sending. The pet-summon type is refused when that function is not
    /// open or when the hero already has 10 or more pets, and type 17 is refused when its function
    /// is not open. Both refusals close the popup without sending.
    /// </summary>
    public void OnClickConfirmUse(GameObject go)
    {
        bool hpIsMax = false;
        bool mpIsMax = false;

        //召唤宠物的情况下不让其过来    然后还有 召唤物品是否开启

        // usetype == 14 召唤宠物
        if (item.useType == 14)
        {
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count >= 10)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002203), true);
                    OnClickClose(null);
                    return;
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true); //未开放
                OnClickClose(null);
                return;
            }
        }
        else if (item.useType == 17) // 琉璃
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true); //未开放
                OnClickClose(null);
                return;
            }
        }
        else if (item.itemId == 1001 && Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(3).constdata))
        {
            hpIsMax = true;
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002405), true);
        }
        else if (item.itemId == 1002 && Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(4).constdata))
        {
            mpIsMax = true;
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002406), true);
        }
        // For ids 1001 and 1002, a pool at or above its configured constant shows an error and
        // skips the send, but the popup still closes below.
        if (hpIsMax == false && mpIsMax == false)
        {
            SendMessage();
        }

        OnClickClose(null);
    }

    public void SendMessage()
    {
        // The request carries the item's slot position, its id and the chosen count.
        CmdItemUseReq req = new CmdItemUseReq();
        req.pos = itemInfo.pos;
        req.itemId = itemInfo.itemId;
        req.count = (uint)curCount;

        var data = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Also serves as the close button handler and runs after every confirm. The item references
    /// are nulled, so ShowUseMoreBox must run again before the next confirm.
    /// </summary>
    public void OnClickClose(GameObject go)
    {
        itemInfo = null;
        item = null;

        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }

        if (null != getKeyValue)
        {
            getKeyValue.gameObject.SetActive(false);
        }

    }

}
