/*
 * End-of-battle account panel for the dragon hegemony. SetView shows a win or loss logo loaded as
 * an asset bundle, the winning guild, the player's guild rank and own rank, and one cloned item
 * widget per reward. While the panel is enabled, a countdown coroutine ticks once a second and
 * then closes the panel through OnClick_Continue, the same path as the continue button. Tapping a
 * reward opens the shared item info panel for that item, and closing hides it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleUIDragonHegemonyAccount : MonoBehaviour
{
    private UITexture texture_Result;               // 副本状态图片
    private UILabel label_CountDown;                // 倒计时
    private UILabel label_WinAlliance;              // 胜利联盟
    private UILabel label_MyAlliance;               // 我的联盟
    private UILabel label_MyRank;                   // 我的排名

    private GameObject go_RewardItem;               // 物品模板
    private UIGrid grid_Reward;                     // 物品容器
    /// <summary>
    /// Clones made from go_RewardItem for the current result, destroyed by ClearItemList before
    /// each new SetView.
    /// </summary>
    private List<GameObject> lst_RewardItem = new List<GameObject>();              // 物品表

    private int iCountDownTime = 0;
    /// <summary>
    /// A single WaitForSeconds is reused for every tick, instead of a new one each second.
    /// </summary>
    WaitForSeconds oneSecond = new WaitForSeconds(1);

    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        // The coroutine is started by name so that StopCoroutine with the same string can stop it.
        // Because it runs on each enable, the count restarts every time the panel is shown.
        StartCoroutine("StartCountDown");
    }

    public void OnDisable()
    {
        StopCoroutine("StartCountDown");
    }

    public void OnParseComponent()
    {
        texture_Result      = transform.FindChild("AccountBG/AccountLogo").GetComponent<UITexture>();
        label_CountDown     = transform.FindChild("Label_CountDown").GetComponent<UILabel>();
        label_WinAlliance   = transform.FindChild("Label_WinAlliance/Label").GetComponent<UILabel>();
        label_MyAlliance    = transform.FindChild("Label_MyAlliance/Label").GetComponent<UILabel>();
        label_MyRank        = transform.FindChild("Label_MyRank/Label").GetComponent<UILabel>();
        grid_Reward         = transform.FindChild("RewardItem").GetComponent<UIGrid>();
        go_RewardItem       = transform.FindChild("RewardItem/Item01").gameObject;

        // The template stays inactive; SetItem activates each clone that has a valid item.
        go_RewardItem.SetActive(false);

        UIEventListener.Get(transform.FindChild("UI_Btn_Get").gameObject).onClick = OnClick_Continue;
        UIEventListener.Get(transform.FindChild("Shelter").gameObject).onClick = OnClose_Item;
    }

    public void ClearItemList()
    {
        lst_RewardItem.ForEach(x =>
        {
            if(null != x)
            {
                Destroy(x);
            }
        });

        lst_RewardItem.Clear();
    }

    public void SetView(MiracleCmdDragonFightIns_InsResultNtfEvt evt)
    {
        texture_Result.mainTexture = null;
        // Only guild rank 1 shows the winning logo; every other rank shows the failure logo. The
        // texture is cleared first, so the old logo is gone while the new one loads.
        var resName = evt.ntf.myGuildRank == 1 ? "ui_wininglogo" : "ui_failurelogo";
        MiracleResourceManager.Instance.LoadAssetBundle(resName,MiracleEnumType.TargetType.TEXTURE,typeof(Texture),
        (asset)=>
        {
            if(asset!=null)
            {
                var resT = (Texture)((UnityEngine.Object)asset);
                if(resT!=null)
                {
                    texture_Result.mainTexture = resT;
                }
                else
                {
                    Debug.LogError("cant find npc icon in Resources/Texture/" + resName);
                }
            }
            else
            {
                // A null asset drops the load entry for this name from the resource manager.
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(resName,MiracleEnumType.TargetType.TEXTURE,false);
            }
        });

        // The winning guild's name arrives as raw bytes and is decoded as UTF-8.
        label_WinAlliance.text = System.Text.Encoding.UTF8.GetString(evt.ntf.firstGuild);
        label_MyAlliance.text = evt.ntf.myGuildRank.ToString();
        label_MyRank.text = evt.ntf.myRank.ToString();

        ClearItemList();

        var lst_Obj = evt.ntf.items;
        GameObject go_Item = null;

        for (int i = 0; i < lst_Obj.Count; i++)
        {
            go_Item = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
            SetItem(go_Item.transform, lst_Obj[i].id, lst_Obj[i].count);
            lst_RewardItem.Add(go_Item);
            UIEventListener.Get(go_Item).onClick = OnOpen_Item;
        }

        // repositionNow makes the grid lay out the new clones on its next update instead of at
        // once.
        grid_Reward.repositionNow = true;
        // This has no effect when the panel is already active, so the countdown is not restarted
        // in that case.
        gameObject.SetActive(true);
    }
    
    public IEnumerator StartCountDown()
    {
        var dragonInfo = InfoMgr<DragonFightInsInfo>.Instance.GetInfo(1);
        // Falls back to 10 seconds when DragonFightInsInfo entry 1 is missing.
        iCountDownTime = dragonInfo == null ? 10 : dragonInfo.endDuration;

        // The loop runs for every value from the start down to 0 inclusive. A start of 10 shows 11
        // values and waits about 11 seconds before closing.
        while (iCountDownTime >= 0)
        {
            label_CountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, iCountDownTime);
            yield return oneSecond;
            iCountDownTime--;
        }

        OnClick_Continue(null);
    }

    public void SetItem(Transform tr, uint ItemId, uint ItemNum)
    {
        var info = InfoMgr<ItemInfo>.Instance.GetInfo((int)ItemId);

        if(info == null)
        {
            // A reward id with no ItemInfo entry leaves its clone hidden but still in the list.
            tr.gameObject.SetActive(false);
            return;
        }

        tr.gameObject.SetActive(true);
        // The clone is named with the item id, and OnOpen_Item parses that name back to find what
        // was tapped.
        tr.name = ItemId.ToString();
        var mUISprite_Quality = tr.FindChild("Quality").GetComponent<UISprite>();
        var sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
        var label_ItemNum = tr.FindChild("Label").GetComponent<UILabel>();
        var atlasKey = string.Empty;
        // atlasType 0 to 3 picks an atlas; any other value uses ICONAtlas.
        switch (info.atlasType)
        {
            case 0:
                atlasKey = "ICONAtlas";
                break;
            case 1:
                atlasKey = "PetsUIAtlas";
                break;
            case 2:
                atlasKey = "EquipICONAtlas";
                break;
            case 3:
                atlasKey = "MagicChapterAtlas";
                break;
            default:
                atlasKey = "ICONAtlas";
                break;
        }
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, sprite_Icon, 0);
        // The atlas loads asynchronously. When it arrives it overrides the atlas and sprite set by
        // the line above with info.icon from the chosen atlas.
        Singleton<MiracleAtlas>.Instance.GetUIAtlas(atlasKey, (atlas) =>
        {
            sprite_Icon.atlas = atlas;
            sprite_Icon.spriteName = info.icon;
        });

        label_ItemNum.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp((int)ItemId, ItemNum);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, mUISprite_Quality, null);
    }

    public void OnClick_Continue(GameObject go)
    {
        // Stopped explicitly because this also runs as the button handler while the countdown is
        // still going. Deactivating the object then runs OnDisable as well.
        StopCoroutine("StartCountDown");
        gameObject.SetActive(false);

        OnClose_Item(null);
    }

    public void OnOpen_Item(GameObject go)
    {
        var itemId = 0;
        // Names that do not parse as an int, such as the template's own name, open nothing.
        if (!int.TryParse(go.name, out itemId))
        {
            return;
        }

        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
            (m_BoxInfo) =>
            {
                var info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
            });
    }

    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }
}
