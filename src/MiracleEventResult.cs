/*
 * Shows the end-of-activity result panel and closes it after a countdown. Awake caches the child
 * widgets and wires the click handlers. ShowCopyResult then clears the reward grid, sets the win
 * or failure logo and the score, adds the exp, coin and star cells, merges the item list by id
 * into grid cells, and starts StartCountDown by name. When the countdown passes zero, or the get
 * button is clicked, GetReward stops that coroutine and closes the panel. Every cell is named
 * after its item id, which OnClick_Item parses to open the item info panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;

public class MiracleEventResult : MonoBehaviour
{
    public GameObject btn_GetReward;
    int RewardNum = 0;
    /// <summary>
    /// Grid that holds the reward cells; every cell is a clone of mItemTrans added as its child.
    /// </summary>
    UIGrid mItemGrid;
    /// <summary>
    /// Hidden template cell that each reward entry is cloned from.
    /// </summary>
    Transform mItemTrans;
    UILabel mIntegralLabel;
    UITexture mTexture_winlogo;
    UILabel m_Label_CountDown;

    /// <summary>
    /// Seconds left on the auto-close countdown, counted down by StartCountDown.
    /// </summary>
    private int iCountDownTime;

    Transform CloseBg;

    public void Awake()
    {
        InitComponet();
    }

    public void OnDisable()
    {
        // Stopping by string only reaches coroutines started with the same string, which is how
        // ShowCopyResult starts the countdown.
        StopCoroutine("StartCountDown");
    }

    public void InitComponet()
    {
        CloseBg = transform.FindChild("AccountBG/UI_MainBG");
        m_Label_CountDown = transform.FindChild("Label_CountDown").GetComponent<UILabel>();
        btn_GetReward = transform.FindChild("UI_Btn_Get").gameObject;
        mTexture_winlogo = transform.FindChild("AccountBG/AccountLogo").GetComponent<UITexture>();
        mItemGrid = transform.FindChild("RewardItem").GetComponent<UIGrid>();
        mItemTrans = mItemGrid.transform.Find("Item01");
        // The template stays inactive so it never shows as a cell; each clone is activated on its
        // own.
        NGUITools.SetActive(mItemTrans.gameObject, false);
        mIntegralLabel = transform.FindChild("Label_integral").GetComponent<UILabel>();

        // Clicking the background only hides the item info panel, not the result panel.
        UIEventListener.Get(CloseBg.gameObject).onClick = OnClose_Item;
        UIEventListener.Get(btn_GetReward).onClick = GetReward;
    }

    /// <summary>
    /// Counts down from the event's quitTime, or from 10 if the event has no info. With quitTime 3
    /// the label shows 3, 2, 1 and 0, one second apart, so the panel closes after about four
    /// seconds.
    /// </summary>
    public IEnumerator StartCountDown(int infoid)
    {
        MiracleEventInfo meinfo = InfoMgr<MiracleEventInfo>.Instance.GetInfo(infoid);
        if (meinfo == null)
        {
            this.iCountDownTime = 10;
        }
        else
        {
            this.iCountDownTime = meinfo.quitTime;
        }
        while (iCountDownTime >= 0)
        {
            m_Label_CountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, iCountDownTime);
            yield return new WaitForSeconds(1.0f);
            --iCountDownTime;
        }
        // Passing null is fine because GetReward ignores its argument.
        GetReward(null);
        // When the hero is in a story, leaving the panel also exits the instance.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == true)
        {
            MiracleGameManager.Instance.ExitInstance();
        }
    }

    public void ShowCopyResult(CmdActivityInstanceEndNtf ntf)
    {
        // Cells from an earlier result are destroyed so the grid only holds this result's rewards.
        List<Transform> childList = mItemGrid.GetChildList();
        foreach (var child in childList)
        {
            NGUITools.Destroy(child.gameObject);
        }

        // Hides any item info panel left open from clicking a cell earlier.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
        Dictionary<int, int> dic = new Dictionary<int, int>();

        SetWinLogo(ntf.winflag);
        mIntegralLabel.text = ntf.score.ToString();

        MiracleEventInfo cinfo = InfoMgr<MiracleEventInfo>.Instance.GetInfo(ntf.infoId);


        // The exp, coin and star cells are added before the item cells, and each one is added only
        // when its amount is above zero.
        AddExp(ntf.pannelShowExp);
        AddCoin(ntf.pannelShowCoin);
        AddIntegration(ntf.pannelShowStar);

        List<ActivityRewardItem> list = ntf.panelShowItem;
        for (int i = 0; i < list.Count; i++)
        {
            // A repeated infoId adds its count to the existing entry. The count is narrowed from
            // its message type to int.
            if (dic.ContainsKey(list[i].infoId))
            {
                dic[list[i].infoId] += (int)list[i].count;
            }
            else
            {
                dic.Add(list[i].infoId, (int)list[i].count);
            }
        }

        // Each merged id gets one cell. For example, entries {id 5, count 2} and {id 5, count 3}
        // become a single cell showing 5.
        foreach (var Item in dic)
        {
            GameObject preitem = NGUITools.AddChild(mItemGrid.gameObject, mItemTrans.gameObject);
            NGUITools.SetActive(preitem, true);
            UIEventListener.Get(preitem).onClick = OnClick_Item;
            UISprite itemicon = preitem.transform.FindChild("Icon").GetComponent<UISprite>();
            UISprite itemquality = preitem.transform.FindChild("Quality").GetComponent<UISprite>();
            UILabel itemcount = preitem.transform.FindChild("Label").GetComponent<UILabel>();
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(Item.Key);
            if (info != null && itemicon.transform.FindChild("UI_PetLock") != null)
            {
                itemicon.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1);
            }
            // An id with no item info still gets a cell named after the id, but it keeps the
            // template's icon and label.
            preitem.name = info != null ? info.itemId.ToString() : Item.Key.ToString();

            if (info != null)
            {
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, itemicon, 0);

                if (itemicon.transform.FindChild("UI_PetLock") != null)
                {
                    itemicon.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1);
                }
                itemicon.spriteName = info.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, itemquality, null);
                // The label text is built from the item id and the merged count.
                itemcount.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(info.itemId, Item.Value);
                Singleton<ToolHelper>.Instance.RefershSprite(itemicon);
            }
        }

        // Lays out all the cells that were just added.
        mItemGrid.Reposition();

        // Starting the coroutine by name lets OnDisable and GetReward stop it with
        // StopCoroutine("StartCountDown").
        StartCoroutine("StartCountDown", ntf.infoId);
    }

    /// <summary>
    /// Any nonzero isWin loads the winning logo; zero loads the failure logo.
    /// </summary>
    public void SetWinLogo(uint isWin)
    {
        // Clears the old logo so it does not show while the new bundle loads.
        mTexture_winlogo.mainTexture = null;
        if (isWin > 0)
        {
            MiracleResourceManager.Instance.LoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
            {
                // Unity's null check is true once the panel has been destroyed. If that happens
                // before the load finishes, the bundle is released instead of being applied.
                if (this != null)
                {
                    Texture tex = asset as Texture;
                    if (tex != null)
                    {
                        mTexture_winlogo.mainTexture = tex;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_WiningLogo.png");
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, false);
                }
            });
        }
        else
        {
            MiracleResourceManager.Instance.LoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
            {
                if (this != null)
                {
                    Texture tex = asset as Texture;
                    if (tex != null)
                    {
                        mTexture_winlogo.mainTexture = tex;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_FailureLogo");
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, false);
                }
            });
        }
    }

    /// <summary>
    /// Adds one cell for the coin amount, using a fixed item info for its name, icon and quality.
    /// The count text comes from ToolHelper's coin item id.
    /// </summary>
    public void AddCoin(int coin)
    {
        if (coin > 0)
        {
            GameObject preitem = NGUITools.AddChild(mItemGrid.gameObject, mItemTrans.gameObject);
            preitem.SetActive(true);
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(3);
            preitem.name = info.itemId.ToString();
            UIEventListener.Get(preitem).onClick = OnClick_Item;
            UISprite itemicon = preitem.transform.Find("Icon").GetComponent<UISprite>();
            itemicon.spriteName = info.icon;
            UILabel itemcount = preitem.transform.Find("Label").GetComponent<UILabel>();
            itemcount.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, coin);
            UISprite itemquality = preitem.transform.FindChild("Quality").GetComponent<UISprite>();
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, itemquality, null);
        }
        // Reposition runs even when no cell was added.
        mItemGrid.Reposition();
    }

    /// <summary>
    /// Same as AddCoin but for exp, with its own fixed item info and ToolHelper's exp item id.
    /// </summary>
    public void AddExp(int exp)
    {
        if (exp > 0)
        {
            GameObject preitem = NGUITools.AddChild(mItemGrid.gameObject, mItemTrans.gameObject);
            preitem.SetActive(true);
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(10);
            preitem.name = info.itemId.ToString();
            UIEventListener.Get(preitem).onClick = OnClick_Item;
            UISprite itemicon = preitem.transform.Find("Icon").GetComponent<UISprite>();
            itemicon.spriteName = info.icon;
            UILabel itemcount = preitem.transform.Find("Label").GetComponent<UILabel>();
            itemcount.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, exp);
            UISprite itemquality = preitem.transform.FindChild("Quality").GetComponent<UISprite>();
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, itemquality, null);
        }
        mItemGrid.Reposition();
    }

    /// <summary>
    /// Same pattern as AddCoin for the star amount, with its own fixed item info.
    /// </summary>
    public void AddIntegration(int integration)
    {
        if (integration > 0)
        {
            GameObject preitem = NGUITools.AddChild(mItemGrid.gameObject, mItemTrans.gameObject);
            preitem.SetActive(true);
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(4);
            preitem.name = info.itemId.ToString();
            UIEventListener.Get(preitem).onClick = OnClick_Item;
            UISprite itemicon = preitem.transform.Find("Icon").GetComponent<UISprite>();
            itemicon.spriteName = info.icon;
            UILabel itemcount = preitem.transform.Find("Label").GetComponent<UILabel>();
            itemcount.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, integration);
            UISprite itemquality = preitem.transform.FindChild("Quality").GetComponent<UISprite>();
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, itemquality, null);
        }
        mItemGrid.Reposition();
    }

    /// <summary>
    /// The cell's name must be an integer item id, as the Add methods and ShowCopyResult set it.
    /// The item info is looked up once the panel is ready, and the consume box is filled in there.
    /// </summary>
    public void OnClick_Item(GameObject go)
    {
        int itemId = int.Parse(go.name);
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>
        (
            MiracleEnumType.UIType.UIItemInfo,
             Vector3.zero,
             (m_BoxInfo) =>
             {
                 ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                 //设置子面板
                 m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
             }
        );
    }
    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }

    /// <summary>
    /// Called by the get button and at the end of the countdown. It stops the countdown first so
    /// the coroutine cannot call it again after the panel has closed.
    /// </summary>
    public void GetReward(GameObject go)
    {
        StopCoroutine("StartCountDown");
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.EventResult);
    }
}
