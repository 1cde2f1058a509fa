/*
 * Shows the end-of-match results panel. SetView, given the end notification, picks a win or loss
 * logo and title by comparing the player's camp with the result. It sorts the shared role list by
 * kills to fill the top three rows and the player's rank, shows the score change, and rebuilds the
 * reward grid from clones of a template. Enabling the panel starts a countdown that closes it when
 * it runs out, and Continue closes it early; both paths also hide any open item tip. Each reward
 * clone carries its item id in its name, which the click handler parses to open that item's tip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using System.Text;



public class MiracleUIArena2V2Account : MonoBehaviour
{
    private UITexture texture_Result;

    private UILabel label_CountDown;

    private UILabel label_Title;
    private GameObject go_RewardItem;
    private UIGrid grid_Reward;

    private UILabel label_MyRank;

    private GameObject go_ScoreNode;
    private UILabel label_MyScore;
    private UILabel label_ScoreChange;//积分变化;
    private UISprite sprite_ScoreChange;//积分箭头;
    /// <summary>
    /// Three fixed top-rank rows; SetView fills one per role up to three and hides the rest.
    /// </summary>
    private GameObject[] arr_RankItem = new GameObject[3];

    /// <summary>
    /// Clones of the reward template created by SetView; ClearItemList destroys them before each
    /// rebuild.
    /// </summary>
    private List<GameObject> lst_RewardItem = new List<GameObject>();

    private int iCountDownTime = 0;

    #region Function

    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        // The coroutine is started by name so that StopCoroutine with the same string can end it
        // here and in OnClick_Continue.
        StartCoroutine("StartCountDown");
    }

    public void OnDisable()
    {
        StopCoroutine("StartCountDown");
    }

    public void OnParseComponent()
    {
        texture_Result = transform.FindChild("AccountBG/AccountLogo").GetComponent<UITexture>();

        label_CountDown = transform.FindChild("Label_CountDown").GetComponent<UILabel>();
        label_Title = transform.FindChild("Label_Title").GetComponent<UILabel>();
        grid_Reward = transform.FindChild("RewardItem").GetComponent<UIGrid>();
        // Item01 is a hidden template; each reward is a clone of it added under the grid.
        go_RewardItem = transform.FindChild("RewardItem/Item01").gameObject;
        go_RewardItem.SetActive(false);

        // Rows are looked up as CumulativeFraction1 to CumulativeFraction3, one per slot of
        // arr_RankItem.
        for (int i = 0, length = arr_RankItem.Length; i < length; i++)
        {
            arr_RankItem[i] = transform.FindChild(
                string.Format("CumulativeFractionItem/CumulativeFraction{0}", i + 1)).gameObject;
        }

        label_MyRank = transform.FindChild("Label_MyRank/Label").GetComponent<UILabel>();
        go_ScoreNode = transform.FindChild("Score").gameObject;
        label_MyScore = transform.FindChild("Score/Label_Value").GetComponent<UILabel>();
        label_ScoreChange = transform.FindChild("Score/Label_Change").GetComponent<UILabel>();
        sprite_ScoreChange = transform.FindChild("Score/Sprite_Change").GetComponent<UISprite>();

        UIEventListener.Get(transform.FindChild("UI_Btn_Get").gameObject).onClick = OnClick_Continue;
        UIEventListener.Get(transform.FindChild("Shelter").gameObject).onClick = OnClose_Item;
    }

    public void ClearItemList()
    {
        lst_RewardItem.ForEach(x =>
        {
            // Entries already destroyed compare equal to null in Unity and are skipped.
            if (null != x)
            {
                Destroy(x);
            }
        });

        lst_RewardItem.Clear();
    }

    public void SetView(MiracleCmdPVPInstance_EndNtfEvt evt)
    {
        // Clearing first keeps the previous logo from showing while the new one loads through the
        // callback.
        texture_Result.mainTexture = null;

        int iRoleCamp = Singleton<MiraclePVPInstanceMessage>.Instance.GetRoleCamp(Singleton<MiracleHero>.Instance.onLineRoleID);

        // A win is when the player's camp equals the result value in the notification; the same
        // test picks the title text below.
        string resName = iRoleCamp == evt.ntf.result ? "ui_wininglogo" : "ui_failurelogo";
        MiracleResourceManager.Instance.LoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (Object asset) =>
        {
            if (asset != null)
            {
                Texture texTemp = asset as Texture;

                if (texTemp != null)
                {
                    texture_Result.mainTexture = texTemp;
                }
                else
                {
                    Debug.LogError("cant find npc icon in Resources/Texture/" + resName);
                }
            }
            else
            {
                // When loading yields no asset, the load entry for this name is removed.
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE, false);
            }
        });

        // Sorting is done in place on the shared roleInfos list, so the rows and the rank lookup
        // below both use kill order.
        SortByKill();

        List<PVPRoleInfo> lst_roleInfo = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos;

        for (int i = 0; i < arr_RankItem.Length; i++)
        {
            // With two roles, for example, rows 0 and 1 are filled and row 2 is hidden.
            arr_RankItem[i].gameObject.SetActive(i < lst_roleInfo.Count);

            if (i < lst_roleInfo.Count)
            {
                SetRankItem(arr_RankItem[i].transform, lst_roleInfo[i]);
            }
        }

        int iMyRank = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.FindIndex(x => x.roleId == Singleton<MiracleHero>.Instance.onLineRoleID);

        // Rank is the sorted index plus one, so index 0 shows 1; a player missing from the list
        // gets a blank label.
        label_MyRank.text = iMyRank < 0 ? string.Empty : (iMyRank + 1).ToString();

        go_ScoreNode.SetActive(!evt.ntf.bgrading);

        // The new score is shown: old 1200 with change -15 shows 1185, beside a down arrow and the
        // coloured text -15.
        label_MyScore.text = (evt.ntf.oldEloValue + evt.ntf.changeElo).ToString();

        if (evt.ntf.changeElo < 0)
        {
            sprite_ScoreChange.spriteName = "UI_EquipDownArrow";
            label_ScoreChange.text = string.Format("[AF3339]{0}[-]", evt.ntf.changeElo);
        }
        else if (evt.ntf.changeElo == 0)
        {
            // No change clears both the arrow and the text.
            sprite_ScoreChange.spriteName = string.Empty;
            label_ScoreChange.text = string.Empty;
        }
        else
        {
            sprite_ScoreChange.spriteName = "UI_EquipUpArrow";
            label_ScoreChange.text = string.Format("[11BA74]{0}[-]", evt.ntf.changeElo);
        }

        label_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(iRoleCamp == evt.ntf.result ? 709 : 5082);

        // Old clones are destroyed before new ones are added, so repeated calls do not stack
        // rewards.
        ClearItemList();

        List<PVPItemInfo> lst_Item = GetItemList(evt.ntf);

        GameObject goItem = null;

        for (int i = 0; i < lst_Item.Count; i++)
        {
            goItem = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
            UIEventListener.Get(goItem).onClick = OnOpen_Item;
            lst_RewardItem.Add(goItem);

            // The uint id and count are cast to int for SetItem.
            SetItem(goItem.transform, (int)lst_Item[i].infoId, (int)lst_Item[i].num);
        }

        // Asks the grid to lay out the newly added children.
        grid_Reward.repositionNow = true;

        gameObject.SetActive(true);
    }

    public System.Collections.IEnumerator StartCountDown()
    {
        // Quit time comes from the PVP instance info with id 2; if that info is missing the
        // countdown uses 10.
        PVPInstanceInfo pvpInfo = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(2);

        iCountDownTime = pvpInfo == null ? 10 : (int)pvpInfo.quitTime;

        // The loop runs down to 0 inclusive. A quit time of 10 shows 10, 9 and so on down to 0,
        // waiting one second after each, so about 11 seconds pass before the panel closes itself.
        while (iCountDownTime >= 0)
        {
            label_CountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, iCountDownTime);
            yield return new WaitForSeconds(1.0f);

            iCountDownTime--;
        }

        // Passing null works because OnClick_Continue does not use its argument.
        OnClick_Continue(null);
    }

    public void SetItem(Transform tr, int ItemId, int ItemNum)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(ItemId);

        // Missing item info hides the slot instead of showing an empty icon.
        if (itemInfo == null)
        {
            tr.gameObject.SetActive(false);
            return;
        }

        tr.gameObject.SetActive(true);
        // Naming the clone after the item id is what lets OnOpen_Item find the item for its tip.
        tr.name = ItemId.ToString();

        UISprite quality = tr.FindChild("Quality").GetComponent<UISprite>();
        UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
        UILabel labelNumber = tr.FindChild("Label").GetComponent<UILabel>();
        string atlasName = string.Empty;
        // atlasType 0 to 3 select specific atlases; any other value falls back to ICONAtlas.
        switch (itemInfo.atlasType)
        {
            case 0:
                {
                    atlasName = "ICONAtlas";
                    break;
                }
            case 1:
                {
                    atlasName = "PetsUIAtlas";
                    break;
                }
            case 2:
                {
                    atlasName = "EquipICONAtlas";
                    break;
                }
            case 3:
                {
                    atlasName = "MagicChapterAtlas";
                    break;
                }
            default:
                {
                    atlasName = "ICONAtlas";
                    break;
                }
        }

        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, sprite_Icon);

        // The atlas arrives through a callback, which then assigns both the atlas and the sprite
        // name to the icon.
        Singleton<MiracleAtlas>.Instance.GetUIAtlas(atlasName, (atlas) =>
        {
            sprite_Icon.atlas = atlas;
            sprite_Icon.spriteName = itemInfo.icon;
        });

        labelNumber.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(ItemId, ItemNum);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, quality, null);
    }

    public void SetRankItem(Transform tr, PVPRoleInfo info)
    {
        // Role names arrive as bytes and are decoded as UTF-8.
        tr.FindChild("Label_Name").GetComponent<UILabel>().text = Encoding.UTF8.GetString(info.name);
        tr.FindChild("Label_KillerNum").GetComponent<UILabel>().text = info.killCount.ToString();
    }

    public void OnClick_Continue(GameObject go)
    {
        // Stops the countdown explicitly, then hides the panel and any item tip opened from it.
        StopCoroutine("StartCountDown");
        gameObject.SetActive(false);

        OnClose_Item(null);
    }
    //打开tips;
    public void OnOpen_Item(GameObject go)
    {
        int itemId = 0;

        // The clone's name holds the item id set by SetItem; a name that does not parse as a
        // number makes the click do nothing.
        if (!int.TryParse(go.name, out itemId))
        {
            return;
        }

        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
            (MiracleUIItemBoxInfo m_BoxInfo) =>
            {
                // The item info is looked up inside the callback, once the tip panel has been
                // shown.
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
            });
    }

    //关闭tips;
    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }
    
    /// <summary>
    /// Builds the rewards in a fixed order: first an entry with id 10 holding exp, then one with id
    /// 3 holding money, each added only when above zero. The notification's items and rank items
    /// follow as given. For example, exp 50, money 0 and one item give a list of two entries.
    /// </summary>
    public List<Proto.PVPItemInfo> GetItemList(CmdPVPInstanceEndNtf ntf)
    {
        List<PVPItemInfo> lst_Item = new List<PVPItemInfo>();

        if (ntf.exp > 0)
        {
            PVPItemInfo itemInfo = new PVPItemInfo();
            itemInfo.infoId = 10u;
            itemInfo.num = ntf.exp;

            lst_Item.Add(itemInfo);
        }

        if (ntf.money > 0)
        {
            PVPItemInfo itemInfo = new PVPItemInfo();
            itemInfo.infoId = 3u;
            itemInfo.num = ntf.money;

            lst_Item.Add(itemInfo);
        }

        if (ntf.items.Count > 0)
        {
            lst_Item.AddRange(ntf.items);
        }

        if (ntf.rankItems.Count > 0)
        {
            lst_Item.AddRange(ntf.rankItems);
        }

        return lst_Item;
    }

    /// <summary>
    /// Orders roles by kill count descending, then by max combo kills descending, then by role id
    /// ascending, so the order is fully determined unless ids repeat. For example, A with 5 kills,
    /// max 2, id 9 and B with 5 kills, max 3, id 4 sort as B, A.
    /// </summary>
    public void SortByKill()
    {
        List<PVPRoleInfo> lstRoleInfo = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos;

        // A null or empty list is left unchanged.
        if (lstRoleInfo != null && lstRoleInfo.Count > 0)
        {
            lstRoleInfo.Sort((PVPRoleInfo p1, PVPRoleInfo p2) =>
            {
                if (p1.killCount > p2.killCount)
                {
                    return -1;
                }
                else if (p1.killCount < p2.killCount)
                {
                    return 1;
                }

                //击杀数相等，最大连杀数大的排前面;
                if (p1.maxComKillCount > p2.maxComKillCount)
                {
                    return -1;
                }
                else if (p1.maxComKillCount < p2.maxComKillCount)
                {
                    return 1;
                }

                if (p1.roleId < p2.roleId)
                {
                    return -1;
                }
                else if (p1.roleId > p2.roleId)
                {
                    return 1;
                }

                return 0;
            });
        }
    }

    #endregion

}
