/*
 * Builds the end-of-match result panel for this PvP mode and closes it on a timer. SetView is the
 * entry point: it loads a win or loss logo, sorts the shared role list in
 * MiraclePVPInstanceMessage in place by kills, fills the top three rows and the player's rank, and
 * shows the score change. It then rebuilds the reward items and activates the panel. Activation
 * runs OnEnable, which starts the StartCountDown coroutine by name. When the countdown runs out,
 * or the continue button is clicked, OnClick_Continue stops it, hides the panel and closes the
 * item info panel that clicking a reward opens.
 */
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary> 幻影神殿 对局结算 /// </summary>
public class MiracleUIPhantomTampleAccount : MonoBehaviour
{
    #region ComponentParse

    /// <summary> 游戏结果 /// </summary>
    private UITexture texture_Result;
    /// <summary> 倒计时 /// </summary>
    private UILabel label_CountDown;
    /// <summary> 标题text /// </summary>
    private UILabel label_Title;
    /// <summary> RewardItem /// </summary>
    private GameObject go_RewardItem;
    /// <summary> Grid传送门 /// </summary>
    private UIGrid grid_Reward;
    /// <summary> 名次 /// </summary>
    private UILabel label_MyRank;
    /// <summary> Item列表 /// </summary>
    List<GameObject> lst_RewardItem = new List<GameObject>();
    private GameObject go_ScoreNode;
    /// <summary>0号对应积分赛排名第一</summary>
    private GameObject[] arr_RankItem = new GameObject[3];
    private UILabel label_MyScore;
    private UILabel label_ScoreChange;
    private UISprite sprite_ScoreChange;
    #endregion

    #region UnityFunc

    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        // Started by name so that the string-based StopCoroutine calls in OnDisable and
        // OnClick_Continue can stop it; Unity only stops coroutines that way if they were started
        // by name.
        StartCoroutine("StartCountDown");
    }
    public void OnDisable()
    {
        StopCoroutine("StartCountDown");
    }

    #endregion
    private int iCountDownTime;

    #region notUnityFunc

    /// <summary> 查找组件 /// </summary>
    public void OnParseComponent()
    {
        texture_Result = transform.FindChild("AccountBG/AccountLogo").GetComponent<UITexture>();
        label_CountDown = transform.FindChild("Label_CountDown").GetComponent<UILabel>();
        label_Title = transform.FindChild("Label_Title").GetComponent<UILabel>();
        grid_Reward = transform.FindChild("RewardItem").GetComponent<UIGrid>();
        go_RewardItem = transform.FindChild("RewardItem/Item01").gameObject;
        // The template stays hidden; SetView clones it into the grid once per reward, and SetItem
        // then activates or hides each clone.
        go_RewardItem.SetActive(false);
        for (int i = 0, iMax = arr_RankItem.Length; i < iMax; i++)
        {
            arr_RankItem[i] = transform.FindChild(string.Format("CumulativeFractionItem/CumulativeFraction{0}", i + 1)).gameObject;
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
        // Destroys only the reward clones made by earlier SetView calls, never the template, so
        // the panel can be filled again for a new match.
        lst_RewardItem.ForEach(x =>
        {
            if (null != x)
            {
                UnityEngine.Object.Destroy(x);
            }
        });
        lst_RewardItem.Clear();
    }

    public void SetView(MiracleCmdPVPInstance_EndNtfEvt evt)
    {
        // Cleared first so the previous match's logo is not shown while the asynchronous load
        // runs.
        texture_Result.mainTexture = null;
        int camp = MiraclePVPInstanceMessage.Instance.GetRoleCamp(MiracleHero.Instance.onLineRoleID);
        // The player has won when their camp equals the result field of the notice.
        string resource = (camp == evt.ntf.result) ? "ui_wininglogo" : "ui_failurelogo";
        MiracleResourceManager.Instance.LoadAssetBundle(resource, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
        {
            if (asset != null)
            {
                Texture texture = asset as Texture;
                if (texture != null)
                {
                    texture_Result.mainTexture = texture;
                }
                else
                {
                    Debug.LogError("cant find npc icon in Resources/Texture/" + resource);
                }
            }
            else
            {
                // A null asset means the load failed, so the bundle entry is released.
                MiracleResourceManager.Instance.RemoveLoadAssetBundle(resource, MiracleEnumType.TargetType.TEXTURE, false);
            }
        });
        // Must run before roleInfos is read: the top-three rows and myIdx both depend on the list
        // order, and the sort also reorders the shared list for every other reader.
        SortByKill();
        List<Proto.PVPRoleInfo> roleInfoList = MiraclePVPInstanceMessage.Instance.roleInfos;
        for (int i = 0; i < arr_RankItem.Length; i++)
        {
            arr_RankItem[i].gameObject.SetActive(i < roleInfoList.Count);
            if (i < roleInfoList.Count)
            {
                SetRankItem(arr_RankItem[i].transform, roleInfoList[i]);
            }
        }
        int myIdx = MiraclePVPInstanceMessage.Instance.roleInfos.FindIndex(x => x.roleId == MiracleHero.Instance.onLineRoleID);
        // FindIndex is zero-based, so index 0 shows rank "1"; a player missing from the list gets
        // an empty label.
        label_MyRank.text = myIdx < 0 ? string.Empty : (myIdx + 1).ToString();
        go_ScoreNode.SetActive(!evt.ntf.bgrading);
        // Shows the score after the change. For example, an old score of 1200 with a change of -15
        // shows 1185, with a red "-15" and a down arrow. A positive change is shown without a plus
        // sign.
        label_MyScore.text = (evt.ntf.oldEloValue + evt.ntf.changeElo).ToString();
        if (evt.ntf.changeElo < 0)
        {
            sprite_ScoreChange.spriteName = "UI_EquipDownArrow";
            // [RRGGBB]...[-] is NGUI color markup around the change value.
            label_ScoreChange.text = string.Format("[AF3339]{0}[-]", evt.ntf.changeElo);
        }
        else if (evt.ntf.changeElo == 0)
        {
            sprite_ScoreChange.spriteName = string.Empty;
            label_ScoreChange.text = string.Empty;
        }
        else
        {
            sprite_ScoreChange.spriteName = "UI_EquipUpArrow";
            label_ScoreChange.text = string.Format("[11BA74]{0}[-]", evt.ntf.changeElo);
        }
        label_Title.text = MiracleLanguageManager.Instance.GetSurfaceText(camp == evt.ntf.result ? 709 : 5082);
        ClearItemList();
        List<PVPItemInfo> itemList = GetItemList(evt.ntf);
        GameObject go = null;
        for (int i = 0; i < itemList.Count; i++)
        {
            // Cloned under the grid from the hidden template. SetItem later names the clone after
            // its item id, and OnOpen_Item parses that name back on click.
            go = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
            UIEventListener.Get(go).onClick = OnOpen_Item;
            lst_RewardItem.Add(go);
            SetItem(go.transform, (int)itemList[i].infoId, (int)itemList[i].num);
        }
        // Makes the grid lay out the newly added children.
        grid_Reward.repositionNow = true;
        // If the panel was inactive, this triggers OnEnable and starts the countdown; if it was
        // already active, the running countdown is not restarted.
        gameObject.SetActive(true);
    }

    public IEnumerator StartCountDown()
    {
        PVPInstanceInfo info = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(2);
        // Falls back to 10 seconds when the config entry is missing. The loop shows every value
        // from the start down to 0 and waits one second after each. A start of 10 therefore gives
        // 11 labels and about 11 seconds before the panel closes.
        iCountDownTime = info == null ? 10 : info.quitTime;
        while (iCountDownTime >= 0)
        {
            label_CountDown.text = MiracleLanguageManager.Instance.GetText(729, iCountDownTime);

            yield return new WaitForSeconds(1.0f);
            iCountDownTime = iCountDownTime - 1;
        }
        OnClick_Continue(null);
    }

    /// <summary> 设置Item /// </summary>
    public void SetItem(Transform tr, int ItemId, int ItemNum)
    {
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(ItemId);
        if (info == null)
        {
            // Items unknown to the item table are hidden rather than shown with empty content.
            tr.gameObject.SetActive(false);
            return;
        }
        else
        {
            tr.gameObject.SetActive(true);
        }
        // OnOpen_Item reads this id back from the name when the item is clicked.
        tr.name = ItemId.ToString();
        UISprite quality = tr.FindChild("Quality").GetComponent<UISprite>();
        UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
        UILabel label = tr.FindChild("Label").GetComponent<UILabel>();
        string atlasName = string.Empty;
        // atlasType values 0 to 3 pick a specific atlas; any other value falls back to ICONAtlas,
        // the same as 0.
        switch (info.atlasType)
        {
            case 0:
                atlasName = "ICONAtlas";
                break;
            case 1:
                atlasName = "PetsUIAtlas";
                break;
            case 2:
                atlasName = "EquipICONAtlas";
                break;
            case 3:
                atlasName = "MagicChapterAtlas";
                break;
            default:
                atlasName = "ICONAtlas";
                break;
        }
        ToolHelper.Instance.SetAtlasAndIconByIconType(info, sprite_Icon, 0);
        // The callback assigns the chosen atlas and the item's icon name to the icon sprite.
        MiracleAtlas.Instance.GetUIAtlas(atlasName, (atlas) =>
        {
            sprite_Icon.atlas = atlas;
            sprite_Icon.spriteName = info.icon;
        });
        label.text = ToolHelper.Instance.ComMaxCoinExp(ItemId, ItemNum);
        ToolHelper.Instance.SetItemStaticQulity(info.color, quality, null);
    }

    public void SetRankItem(Transform tr, Proto.PVPRoleInfo info)
    {
        // The role name arrives as bytes and is decoded as UTF-8.
        tr.FindChild("Label_Name").GetComponent<UILabel>().text = Encoding.UTF8.GetString(info.name);
        tr.FindChild("Label_KillerNum").GetComponent<UILabel>().text = info.killCount.ToString();
    }
    #endregion

    public void OnClick_Continue(GameObject go)
    {
        // Also reached from StartCountDown when the time runs out.
        StopCoroutine("StartCountDown");
        gameObject.SetActive(false);
        OnClose_Item(null);
    }

    public void OnOpen_Item(GameObject go)
    {
        int itemId = 0;
        // Only clones named by SetItem parse as numbers; any other name is ignored.
        if (!int.TryParse(go.name, out itemId))
        {
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, new Action<MiracleUIItemBoxInfo>(delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
        }));
    }

    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }

    public List<PVPItemInfo> GetItemList(CmdPVPInstanceEndNtf ntf)
    {
        // Builds the list in this order: experience, money, items, then rank items. Zero exp or
        // money is skipped, and entries are not merged. For example, exp 500, money 0 and one item
        // give two entries: id 10 with 500, then the item.
        List<PVPItemInfo> lstRet = new List<PVPItemInfo>();
        if (ntf.exp > 0)
        {
            PVPItemInfo item1 = new PVPItemInfo();
            item1.infoId = 10;
            item1.num = ntf.exp;
            lstRet.Add(item1);
        }
        if (ntf.money > 0)
        {
            PVPItemInfo item2 = new PVPItemInfo();
            item2.infoId = 3;
            item2.num = ntf.money;
            lstRet.Add(item2);
        }
        if (ntf.items.Count > 0)
        {
            lstRet.AddRange(ntf.items);
        }
        if (ntf.rankItems.Count > 0)
        {
            lstRet.AddRange(ntf.rankItems);
        }
        return lstRet;
    }

    /// <summary>
    /// Sorts the shared roleInfos list in place: more kills first, then higher maxComKillCount,
    /// then higher roleId. For example, A (5 kills, max 2, id 7), B (5 kills, max 3, id 4) and C (8
    /// kills) end up ordered C, B, A. MiracleUIPhantomTampleRanking uses the same comparison.
    /// </summary>
    public void SortByKill()
    {
        List<PVPRoleInfo> record = MiraclePVPInstanceMessage.Instance.roleInfos;
        if (record != null && record.Count > 0)
        {
            record.Sort((p1, p2) =>
                    {
                        if (p1.killCount < p2.killCount)
                            return 1;
                        else if (p1.killCount > p2.killCount)
                            return -1;
                        else
                        {
                            return p1.maxComKillCount > p2.maxComKillCount ? -1
                                 : p1.maxComKillCount < p2.maxComKillCount ? 1
                                 : p1.roleId > p2.roleId ? -1
                                 : p1.roleId < p2.roleId ? 1
                                 : 0;
                        }
                    });
        }
    }
}
