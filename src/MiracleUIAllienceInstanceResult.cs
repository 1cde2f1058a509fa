/*
 * Drives the settlement panel shown when an alliance instance ends. Init binds child widgets and
 * click handlers once, and ShowResultPanle calls it if needed. ShowResultPanle then sets the win
 * or lose logo, the wave text and up to seven reward slots from a CmdGuildInstanceEndNtf. The
 * check-rank button sends a rank request over the network, at most once every 2 seconds. OnRank
 * shows the ranking sub-panel and fills it from MiracleAllienceData.AllienceInstanceRankData. It
 * reuses row objects kept in randItemList and creates more from a prefab it loads. The close
 * handlers also close any open item info box.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 联盟副本结算
/// </summary>
public class MiracleUIAllienceInstanceResult : MonoBehaviour
{

    #region 面板数据

    private UITexture mTexture_win;         // 胜利还是失败
    private UILabel waveLab;                // 通过的波数
    private UIGrid mGridItem;               // 奖励的道具
    /// <summary>
    /// Holds the seven reward slots, children "1" to "7" of RewardItem, in order; ShowResultPanle
    /// fills them by index.
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();

    private GameObject rankObj;              // 排行面板
    private UIGrid itemParentTrans;         // item 父节点
    private GameObject itemRankItemPrefab;      // 排名 预制体
    /// <summary>
    /// Rank rows created so far. They are kept between openings and reused, and rows not needed are
    /// hidden rather than destroyed.
    /// </summary>
    private List<MiracleUIAllienceInstanceRankItem> randItemList = new List<MiracleUIAllienceInstanceRankItem>();         // 排名创建的itemList

    #endregion


    /// <summary>
    /// Set at the end of Init; ShowResultPanle checks it so that Init runs only once.
    /// </summary>
    private bool haveInit;

    /// <summary>
    /// Real time of the last rank request that was sent; the value 0 means a click in the first 2
    /// seconds after startup is also ignored.
    /// </summary>
    private float lastClickTime = 0f;               // 查看上次时间

    private Transform CloseBg;

    public void Init()
    {
        mTexture_win = transform.Find("AccountLogo").GetComponent<UITexture>();
        waveLab = transform.Find("Lab_Defense/Label").GetComponent<UILabel>();

        mGridItem = transform.FindChild("RewardItem").GetComponent<UIGrid>();

        itemList.Clear();
        // Every slot starts hidden. OnClick_Item later reads the slot's object name, which
        // ShowResultPanle replaces with an item id.
        for (int i = 0; i < 7; i++)
        {
            GameObject tGo = transform.Find("RewardItem/" + (i + 1).ToString()).gameObject;
            if (tGo.activeSelf == true)
            {
                tGo.SetActive(false);
            }
            UIEventListener.Get(tGo).onClick = OnClick_Item;

            itemList.Add(tGo);

        }

        // Clicking the MainBG background only closes an open item info box.
        CloseBg = transform.FindChild("MainBG");
        UIEventListener.Get(CloseBg.gameObject).onClick = OnClose_Item;


        // 点击退出按钮
        UIEventListener.Get(transform.Find("Btn_OK").gameObject).onClick = OnClickHidenPanle;

        // 点击查看排行按钮
        UIEventListener.Get(transform.Find("Btn_Check").gameObject).onClick = OnClickOpenRank;
        UIEventListener.Get(transform.Find("UI_Ranking/BG/Btn_Closed").gameObject).onClick = OnClickCloseRank;

        rankObj = transform.Find("UI_Ranking").gameObject;
        itemParentTrans = rankObj.transform.Find("UI_Ranking/Grid").GetComponent<UIGrid>();
        // The ranking sub-panel stays hidden until OnRank opens it.
        rankObj.SetActive(false);

        haveInit = true;

    }

    /// <summary>
    /// 显示结算面板
    /// </summary>
    /// <param name="ntf"></param>
    public void ShowResultPanle(Proto.CmdGuildInstanceEndNtf ntf)
    {
        Debug.Log("<color=yellow> ntf.gainExp" + ntf.gainExp + "  ntf.gainMoney=" + ntf.gainMoney + "  ntf.gainContri=" + ntf.gainContri+ "  ntf.param=" + ntf.param);

        if (!haveInit)
        {
            Init();
        }

        // Only result 1 counts as a win; any other value shows the failure logo.
        bool isWin = ntf.result == 1;       // 胜负结果
        // The logo texture is replaced only if at least one of the two textures loads; otherwise
        // the current texture stays.
        if (null != Resources.Load<Texture>("Texture/UI_WiningLogo") || null != Resources.Load<Texture>("Texture/UI_FailureLogo"))
        {
            mTexture_win.mainTexture = isWin ? Resources.Load<Texture>("Texture/UI_WiningLogo") : Resources.Load<Texture>("Texture/UI_FailureLogo"); // 设置赢还是输
        }

        // Language text 997 is formatted with ntf.param as the wave reached.
        waveLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(997, ntf.param);  // 第几波

        // 奖励
        List<ItemInfo> tListItemInfo = new List<ItemInfo>();
        List<uint> tListNum = new List<uint>();
        // Rewards go into two parallel lists, with the item and its amount at the same index. The
        // order is exp (item 10), money (item 3), contribution (item 6), and zero amounts are
        // skipped. For example, exp 0, money 500 and contribution 20 give slot 0 item 3 with 500
        // and slot 1 item 6 with 20.
        if (ntf.gainExp > 0)
        {
            tListItemInfo.Add(InfoMgr<ItemInfo>.Instance.GetInfo(10));
            tListNum.Add((uint)ntf.gainExp);
        }
        if (ntf.gainMoney > 0)
        {
            tListItemInfo.Add(InfoMgr<ItemInfo>.Instance.GetInfo(3));
            tListNum.Add(ntf.gainMoney);
        }
        if (ntf.gainContri > 0)
        {
            tListItemInfo.Add(InfoMgr<ItemInfo>.Instance.GetInfo(6));
            tListNum.Add(ntf.gainContri);
        }


        // 显示战利品面板
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i < tListItemInfo.Count)
            {
                if (itemList[i].activeSelf == false)
                {
                    itemList[i].SetActive(true);
                }

                // The slot is renamed to the item id so that OnClick_Item can parse it back.
                itemList[i].transform.name = tListItemInfo[i].itemId.ToString();
                UISprite itemIconSpr = itemList[i].transform.Find("Icon").GetComponent<UISprite>();

                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tListItemInfo[i], itemIconSpr, 0);
                // The lock child is shown only for icons with atlasType 1, and only if the child
                // exists.
                if (null != itemIconSpr.transform.FindChild("UI_PetLock"))
                {
                    itemIconSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(tListItemInfo[i].atlasType == 1 ? true : false);
                }

                itemIconSpr.spriteName = tListItemInfo[i].icon;


                UILabel itemCountLab = itemList[i].transform.Find("Label").GetComponent<UILabel>();
                itemCountLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, tListNum[i]);  // 是经验道具



                UISprite itemQualitySpr = itemList[i].transform.FindChild("Quality").GetComponent<UISprite>();

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(tListItemInfo[i].color, itemQualitySpr, null);




            }
        }

        // Slots past the reward count are hidden. With 7 slots and 2 rewards, offset is 5 and
        // indices 2 to 6 are hidden.
        int offset = itemList.Count - tListItemInfo.Count;

        if (offset > 0)
        {
            for (int i = tListItemInfo.Count; i < tListItemInfo.Count + offset; i++)
            {
                itemList[i].gameObject.SetActive(false);
            }
        }




        // The grid is laid out again after visibility changes, and the parent scroll view is moved
        // back to its start.
        mGridItem.repositionNow = true;
        mGridItem.Reposition();
        mGridItem.transform.parent.GetComponent<UIScrollView>().ResetPosition();

    }

    /// <summary>
    /// 打开查看排行
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOpenRank(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();

        // Clicks within 2 seconds of real time after the last sent request are ignored, but the
        // item box still closes first.
        if ((Time.realtimeSinceStartup - lastClickTime) < 2)
        {
            return;
        }

        lastClickTime = Time.realtimeSinceStartup;


        Proto.CmdGuildInstanceRankReq tCmd = new Proto.CmdGuildInstanceRankReq();
        // The request carries the current ActiveID from MiracleAllienceData.
        tCmd.actId = Singleton<MiracleAllienceData>.Instance.ActiveID;


        byte[] tBytes = Message<AllienceInstanceRankReq>.Instance.GetData(tCmd);




        Net.NetClient.Instance.SendData(tBytes, true);
    }

    /// <summary>
    /// 打开排行
    /// </summary>
    public void OnRank()
    {
        // The sub-panel is shown right away; its rows are filled only when the prefab load calls
        // back.
        if (false == rankObj.activeInHierarchy)
        {
            rankObj.SetActive(true);
        }

        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllienceRank", MiracleEnumType.TargetType.CELL, typeof(GameObject), (Object asset) =>
        {
            itemRankItemPrefab = (GameObject)asset;

            for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData.Count; i++)
            {
                // Existing rows are reused first. With 5 rows and 8 entries, rows 0 to 4 are
                // updated and 3 new rows are created and appended.
                if (i < randItemList.Count)
                {
                    randItemList[i].gameObject.SetActive(true);
                    randItemList[i].UpdateInfo(Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData[i].name), Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData[i].value);
                }
                else
                {
                    GameObject tObj = MiracleResourceManager.Instance.Instantiate(itemRankItemPrefab, "UI_AllienceRank");
                    tObj.transform.parent = itemParentTrans.transform;
                    // The scale is reset to one after the row is parented under the grid.
                    tObj.transform.localScale = Vector3.one;

                    MiracleUIAllienceInstanceRankItem tRankItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceInstanceRankItem>(tObj);
                    tRankItem.UpdateInfo(Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData[i].name), Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData[i].value);

                    randItemList.Add(tRankItem);
                }
            }

            // Rows past the entry count are hidden. With 8 rows and 3 entries, rows 3 to 7 are
            // hidden.
            int offset = randItemList.Count - Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData.Count;

            if (offset > 0)
            {
                for (int i = Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData.Count; i < Singleton<MiracleAllienceData>.Instance.AllienceInstanceRankData.Count + offset; i++)
                {
                    randItemList[i].gameObject.SetActive(false);
                }
            }

            itemParentTrans.repositionNow = true;
            itemParentTrans.Reposition();
            itemParentTrans.transform.parent.GetComponent<UIScrollView>().ResetPosition();


        });
    }

    // <summary>
    // 关闭排行面板
    // </summary>
    // <param name="go"></param>
    public void OnClickCloseRank(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();

        rankObj.SetActive(false);
    }

    // <summary>
    // 关闭面板
    // </summary>
    // <param name="go"></param>
    public void OnClickHidenPanle(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();

        // GameUI may be null, and the monster instance view is closed only when it exists.
        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseMonsterInvInstance();
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAllianceInstanceResult);

    }


    public void OnClick_Item(GameObject go)
    {
        // go.name is the item id that ShowResultPanle wrote to the slot. The id is looked up in
        // the callback that runs when the info panel is ready.
        int itemId = int.Parse(go.name);
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
        {
            ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(item, Vector3.zero);
        });
    }

    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }


}
