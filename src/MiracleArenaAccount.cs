/*
 * Shows the arena result panel. RefreshPanel takes the end notification and switches between a win
 * layout (rank text plus an optional record tip) and a loss layout (the second tip only). It then
 * loads the matching logo texture asynchronously into the one texture widget. After that it clears
 * the reward grid except for the hidden template row, adds an experience row and adds one cloned
 * row per reward item. Awake must run before any refresh, because it caches the child widgets and
 * hides the template that every row is cloned from. The button closes the panel and then asks the
 * game UI's exit helper to confirm leaving, and OnDisable releases both logo bundles.
 */
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class MiracleArenaAccount : MonoBehaviour
{
    // 胜利或者失败背景
    private UITexture WinTexture;
    private UILabel rank;
    private UILabel tips;
    private UILabel tips2;

    private GameObject btnObj;

    private UIGrid mGridItem;
    private Transform mItemTrans;
    private Transform CloseBg;

    public void Awake()
    {
        // A click on the background sprite only hides the item info panel; it does not close this
        // result panel.
        CloseBg = transform.FindChild("Sprite");
        UIEventListener.Get(CloseBg.gameObject).onClick = OnClose_Item;

        WinTexture = transform.FindChild("WinTexture").GetComponent<UITexture>();

        rank = transform.FindChild("Label_Rank").GetComponent<UILabel>();
        tips = transform.FindChild("Label_Tips").GetComponent<UILabel>();
        tips2 = transform.FindChild("Label_Tips02").GetComponent<UILabel>();

        btnObj = transform.FindChild("Btn").gameObject;
        mGridItem = (transform.FindChild("RewardItem")).GetComponent<UIGrid>();
        // Item01 is the template row. It stays in the grid deactivated, and it is the one child
        // skipped when the grid is cleared.
        mItemTrans = (mGridItem).transform.FindChild("Item01");

        NGUITools.SetActive(mItemTrans.gameObject, false);
    }

    public void Start()
    {
        UIEventListener.Get(btnObj).onClick = OnClickCloseBtn;
    }

    public void OnClickCloseBtn(GameObject go)
    {
        // The panel closes first. The exit confirmation is skipped when the game UI, its function
        // block or its exit helper is null.
        ClosePanel();

        MiracleUIGameUI tGameUi = MiracleGameManager.Instance.GameUI;
        if (tGameUi != null && tGameUi.m_UIFunction != null && tGameUi.m_UIFunction.m_exitInstance != null)
        {
            tGameUi.m_UIFunction.m_exitInstance.ConfirmExit();
        }
    }

    public void ClosePanel()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.ArenaAccount);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIItemInfo);
    }

    /// <summary>
    /// Unity calls this after a scene load, so the result panel and the item info panel do not stay
    /// open across scenes.
    /// </summary>
    public void OnLevelWasLoaded()
    {
        ClosePanel();
    }

    public void RefreshPanel(CmdArenaInstanceEndNtf ntf)
    {
        //背景图
        if (ntf.result)
        {
            rank.gameObject.SetActive(true);
            tips2.gameObject.SetActive(false);
            //最高记录
            if (ntf.updateHistory)
            {
                tips.gameObject.SetActive(true);
                tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(709);
            }
            else
            {
                tips.gameObject.SetActive(false);
            }

            rank.text = Singleton<MiracleLanguageManager>.Instance.GetText(708, ntf.rank);
            MiracleResourceManager.Instance.LoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture),
           (asset) =>
           {
               // The load callback can fire after this component was destroyed. Unity's overloaded
               // null check then fails, so the bundle is released instead of writing to a dead
               // widget.
               if (this != null)
               {
                   Texture m_Texture = (Texture)asset;
                   if (m_Texture != null)
                   {
                       WinTexture.mainTexture = m_Texture;
                   }
                   else
                   {
                       Debug.LogError("cant find npc icon in Resources/Texture/UI_WiningLogo.png");
                   }
               }
               else
                   MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, false);
               });
        }
        else
        {
            rank.gameObject.SetActive(false);
            tips.gameObject.SetActive(false);
            tips2.gameObject.SetActive(true);
            MiracleResourceManager.Instance.LoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture),
            (asset) =>
            {
                if (this != null)
                {
                    Texture m_Texture = (Texture)asset;
                    if (m_Texture != null)
                    {
                        WinTexture.mainTexture = m_Texture;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_FailureLogo");
                    }
                }
                else
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, false);
            });
        }
        //itemList
        List<Transform> childList = mGridItem.GetChildList();
        // Clearing has to happen before AddExp and the item loop, or the new rows would be
        // destroyed along with the old ones.
        foreach (Transform childItem in childList)
        {
            if (childItem != mItemTrans)
                NGUITools.Destroy(childItem.gameObject);
        }

        //exp
        this.AddExp(ntf.exp);

        //item
        foreach (ArenaInstanceRewardItem dItem in ntf.items)
        {
            // Clones are activated because the template is inactive. For example, exp 50 with two
            // items gives three rows: experience first, then the items in notification order.
            GameObject itemobj = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            NGUITools.SetActive(itemobj, true);
            MiracleItemInfoComponent itemTools = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(itemobj);
            itemTools.Init();
            itemTools.SetDataItem(dItem.infoId, dItem.count, true);
        }        
    }

    /// <summary>
    /// Adds a coin row the same way AddExp adds an experience row. A zero amount adds no row, but
    /// the grid is still repositioned.
    /// </summary>
    public void AddCoin(uint coin)
    {
        if (coin > 0)
        {
            GameObject itemobj = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            itemobj.SetActive(true);
            MiracleItemInfoComponent itemTools = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(itemobj);
            itemTools.Init();
            itemTools.SetDataCoin(coin);
        }
        mGridItem.Reposition();
    }

    /// <summary>
    /// A zero amount adds no row, but Reposition still runs, so the grid is laid out even when no
    /// experience was earned.
    /// </summary>
    public void AddExp(uint exp)
    {
        if (exp > 0)
        {
            GameObject itemobj = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            itemobj.SetActive(true);
            MiracleItemInfoComponent itemTools = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(itemobj);
            itemTools.Init();
            itemTools.SetDataExp(exp);
        }
        mGridItem.Reposition();
    }

    public void OnClick_Item(GameObject go)
    {
        // The clicked object's name must be a numeric item id, because int.Parse throws otherwise.
        // The id is looked up only inside the callback, once the info panel is shown.
        int itemId = int.Parse(go.name);
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            ItemInfo mItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(mItemInfo, Vector3.zero);
        });
    }

    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }

    public void OnDisable()
    {
        // Both bundles are released, since the panel may have loaded either logo.
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, false);
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, false);
    }
}
