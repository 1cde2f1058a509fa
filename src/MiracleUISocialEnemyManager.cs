/*
 * Shows the hero's enemy list as a grid of rows and runs the revenge and delete actions for it.
 * Awake builds one row per entry of OnLineHeroRole.EnemyDatas, first loading the row prefab from
 * an asset bundle if none is assigned. Later enables and remove responses rebind the rows in
 * place. A revenge click sends a data request; its response opens a confirm box that may send a
 * transfer request, and the transfer response closes the social panel. The clicked entry is kept
 * in the static _EnemyData, which the confirm callbacks and network handlers read afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using Proto;
using Net;
using ProtoBuf;

public class MiracleUISocialEnemyManager : MonoBehaviour
{
    /// <summary>
    /// Row template; when it is unassigned at Awake it is loaded asynchronously and the list is
    /// built only after the load finishes.
    /// </summary>
    public GameObject prb_enemyItem;
    public GameObject Root;
    public UIGrid Grid;
    private Transform myTrans;
    /// <summary>
    /// After a sort, row i shows EnemyDatas[i]; rows past the end of the data are hidden and kept
    /// for reuse rather than destroyed.
    /// </summary>
    public List<MiracleUISocialEnemyItem> EnemyItems = new List<MiracleUISocialEnemyItem>();
    /// <summary>
    /// Static, so it is shared by every instance; Start adds this instance's handler and
    /// CmdEnemyRemoveRes invokes it after replacing the enemy data.
    /// </summary>
    public static System.Action DeleteEnemyCallBack;
    /// <summary>
    /// Static and overwritten on every revenge or delete click; confirm callbacks, TicketCheck and
    /// OnEnemyPosRes read it later, so they act on the most recently clicked enemy.
    /// </summary>
    static EnemyData _EnemyData = new EnemyData();
    /// <summary>
    /// The first OnEnable follows Awake, which has already built the list or started loading the
    /// prefab, so only later enables refresh.
    /// </summary>
    bool isFirst = true;                           //是否是第一次打开

    private UILabel noHaveChatTips;                  //没有任何仇人信息的提示文字

    public void Awake()
    {
        myTrans = transform;
        Root = myTrans.FindChild("Scroll View/Grid").gameObject;
        noHaveChatTips = myTrans.FindChild("Label").GetComponent<UILabel>();
        Grid = Root.GetComponent<UIGrid>();
        // With no prefab, InitEnemyList runs inside the load callback, so the grid stays empty
        // until the asset arrives.
        if (prb_enemyItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIEnemyItem", MiracleEnumType.TargetType.SOCITY, typeof(GameObject),
                (asset) =>
                {
                    prb_enemyItem = asset as GameObject;
                    InitEnemyList(MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Count);
                }
                );
        }
        else
        {
            InitEnemyList(MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Count);
        }
    }

    public void OnEnable()
    {
        if (isFirst)
        {
            isFirst = false;
        }
        else
        {
            RefreshEnemyItemData();
        }
    }

    public void Start()
    {
        // Handlers are added here and removed in OnDestroy; the static callback gains one handler
        // per Start call.
        DeleteEnemyCallBack += OnDeleteEnemyCallBack;
        EventDispatcher.Instance.AddEventListener((int)CmdEnemy.CmdEnemy_DataInfoRes, OnEnemyPosRes);
        EventDispatcher.Instance.AddEventListener((int)CmdEnemy.CmdEnemy_RemoveRes, CmdEnemyRemoveRes);
        EventDispatcher.Instance.AddEventListener((int)CmdEnemy.CmdEnemy_TransferRes, CmdEnemyTransferRes);
    }

    public void OnDeleteEnemyCallBack()
    {
        // If no rows were ever built, the refresh is skipped here even when new data exists.
        if (EnemyItems.Count > 0)
        {
            RefreshEnemyItemData();
            // Repositions at once and also sets repositionNow so UIGrid repositions again on its
            // next update, after hidden rows are accounted for.
            Grid.Reposition();
            Grid.repositionNow = true;
        }
    }

    /// <summary>
    /// Rebuilds every row from scratch; callers pass EnemyDatas.Count, and the empty-list tip shows
    /// when that is zero or less.
    /// </summary>
    public void InitEnemyList(int EnemyNum)
    {
        if (EnemyNum <= 0)
        {
            noHaveChatTips.gameObject.SetActive(true);
        }
        else
        {
            noHaveChatTips.gameObject.SetActive(false);
        }
        // Sorted before instantiating so that row i is bound to the i-th entry in display order.
        MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Sort(EnemyDataCompare);
        // Old rows are destroyed first so a rebuild never duplicates rows under the grid.
        ToolHelper.Instance.DestroyTransChilds(Root.transform);
        DebugUtil.Log("仇人列表");
        EnemyItems.Clear();
        for (int i = 0; i < EnemyNum; i++)
        {
            GameObject go = GameObject.Instantiate(prb_enemyItem) as GameObject;
            MiracleUISocialEnemyItem item = ToolHelper.Instance.GetComponentNeed<MiracleUISocialEnemyItem>(go);
            // The row is named after the roleId; both click handlers parse the button's parent
            // name to find the matching entry, so this name must stay the roleId.
            go.name = MiracleHero.Instance.OnLineHeroRole.EnemyDatas[i].roleId.ToString();
            go.transform.parent = Root.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            item.SetData(MiracleHero.Instance.OnLineHeroRole.EnemyDatas[i]);

            UIEventListener.Get(item.m_btnRevenge).onClick = OnRevenceClick;
            UIEventListener.Get(item.m_btnDelete).onClick = OnDeleteClick;

            EnemyItems.Add(item);
        }
        Grid.Reposition();
    }

    /// <summary>
    /// Rebinds existing rows when there are at least as many rows as entries; otherwise it does a
    /// full rebuild. Example: 5 rows and 3 entries rebind rows 0 to 2 and hide rows 3 and 4, while
    /// 6 entries rebuild all 6 rows.
    /// </summary>
    public void RefreshEnemyItemData()
    {
        DebugUtil.Log("刷新仇人列表数据");
        if (MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Count <= 0)
        {
            noHaveChatTips.gameObject.SetActive(true);
        }
        else
        {
            noHaveChatTips.gameObject.SetActive(false);
        }
        // More entries than rows means some entries have no row to reuse, so the full rebuild path
        // is taken.
        if (MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Count > EnemyItems.Count)
        {
            InitEnemyList(MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Count);
            return;
        }
        MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Sort(EnemyDataCompare);
        for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Count; i++ )
        {
            EnemyItems[i].gameObject.SetActive(true);
            EnemyItems[i].SetData(MiracleHero.Instance.OnLineHeroRole.EnemyDatas[i]);
        }
        for (int i = MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Count; i < EnemyItems.Count; i++)
        {
            EnemyItems[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sorts in descending order on three keys in turn: online first, then higher EnemyValue, then
    /// larger time. Example: two online entries with EnemyValue 10 and 20 put the 20 first; it
    /// returns 0 only when all three keys are equal.
    /// </summary>
    public int EnemyDataCompare(EnemyData data1, EnemyData data2)
    {
        int distance = 0;
        distance = data2.online.CompareTo(data1.online);    //先根据是否在线比较
        if (distance != 0)
        {
            return distance;
        }

        distance = data2.EnemyValue.CompareTo(data1.EnemyValue);   //再根据仇恨值进行比较
        if (distance != 0)
        {
            return distance;
        }

        //最后再根据时间排序
        distance = data2.time.CompareTo(data1.time);
        if (distance != 0)
        {
            return distance;
        }

        return distance;
    }


    public void OnRevenceClick(GameObject go)
    {
        // The button's parent is the row, whose name holds the roleId set in InitEnemyList.
        _EnemyData = MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Find((data) => data.roleId == ulong.Parse(go.transform.parent.name));
        DebugUtil.Log("Revence role：" + _EnemyData.roleId);

        // An online value of 0 stops the request and only shows an error tip.
        if(_EnemyData.online == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90000108), true, false);
            return;
        }

        if (MiracleHero.Instance.OnLineHeroRole.isInStory)              //故事线关卡无法进入
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(6049), true, false);
            return;
        }

        // The reply arrives in OnEnemyPosRes, which uses _EnemyData rather than this argument.
        CmdEnemyDataInfoReq(_EnemyData.roleId);
    }

    public void OnDeleteClick(GameObject go)
    {
        _EnemyData = MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Find((data) => data.roleId == ulong.Parse(go.transform.parent.name));
        DebugUtil.Log("delete role:" + _EnemyData.roleId);
        // The confirm action reads _EnemyData when the button is pressed, not when the box opens.
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
        {
            LanguageInfo language = InfoMgr<LanguageInfo>.Instance.GetInfo(5969);
            if (language != null)
            {
                string str = language.cn;
                box.ShowBox(string.Format(str), () =>
                {
                    EnemyRemoveReq(_EnemyData.roleId);
                });
            }
        }
       );
    }


    /// <summary>
    /// posInfo holds the map name in slot 0 and the line in slot 1; slot 2 is filled here. levData
    /// comes from const 374 split on '#', and levData[1] is the ticket threshold used in the text
    /// and in the checks. The key "MiracleUISocialEnemyItem" is passed to ShowBox; once it is in
    /// twiceTipsHashSet, the box is skipped and the check runs directly.
    /// </summary>
    public void PropConfirmBox(string[] posInfo, ulong roleId, bool canEnter = false)
    {
        string[] levData = InfoMgr<ConstData>.Instance.GetInfo(374).constdata.Split(new char[] { '#' });
        if (!MiracleData.Instance.twiceTipsHashSet.Contains("MiracleUISocialEnemyItem"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                LanguageInfo language = null;
                string strText = string.Empty;
                // A line of "0" uses text 6045 with the map name and the threshold; any other line
                // puts the threshold into slot 2 and formats text 5967 with the whole array.
                if (posInfo[1] == "0")
                {
                    language = InfoMgr<LanguageInfo>.Instance.GetInfo(6045);                 
                    if (language == null)
                    {
                        return;
                    }
                    strText = string.Format(language.cn, posInfo[0], levData[1]);
                }
                else
                {
                    posInfo[2] = levData[1];
                    language = InfoMgr<LanguageInfo>.Instance.GetInfo(5967);
                    if (language == null)
                    {
                        return;
                    }
                    strText = string.Format(language.cn, posInfo);
                }              
                box.ShowBox(strText, () =>
                                    {
                                        if (levData.Length > 0)
                                        {
                                            // Inside the box, a ticket count equal to the
                                            // threshold passes; a lower count goes to TicketCheck.
                                            if ((long)MiracleHero.Instance.OnLineHeroRole.ticket >= int.Parse(levData[1]))
                                            {
                                                // canEnter is false when the map's openLev is above
                                                // the hero's level, so only an error tip is shown.
                                                if (!canEnter)
                                                {
                                                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5968), true, false);
                                                    return;
                                                }
                                                CmdEnemyTransferReq(roleId);
                                            }
                                            else
                                                TicketCheck();
                                        }
                                    }, null, true, "MiracleUISocialEnemyItem");
            });
            return;
        }
        // On this direct path the ticket count must exceed the threshold; an equal or lower count
        // opens the shop.
        if ((long)MiracleHero.Instance.OnLineHeroRole.ticket > int.Parse(levData[1]))
        {
            if (!canEnter)
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5968), true, false);
                return;
            }
            CmdEnemyTransferReq(roleId);
        }
        else
            GoToCharge();
    }

    /// <summary>
    /// Re-sends the data request for _EnemyData when the ticket count exceeds the const 374
    /// threshold. Otherwise it shows the charge prompt once, keyed by "MiracleSocialEnemy2Charge",
    /// and opens the shop directly after that.
    /// </summary>
    public void TicketCheck()
    {
        string[] levData = InfoMgr<ConstData>.Instance.GetInfo(374).constdata.Split(new char[] { '#' });
        if (levData.Length > 0)
        {
            if ((long)MiracleHero.Instance.OnLineHeroRole.ticket > int.Parse(levData[1]))
            {
                CmdEnemyDataInfoReq(_EnemyData.roleId);
            }
            else
            {
                string strText = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(626).cn);
                if (!MiracleData.Instance.twiceTipsHashSet.Contains("MiracleSocialEnemy2Charge"))
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                    {
                        box.ShowBox(strText, () =>
                                            {
                                                GoToCharge();
                                            }, null, true, "MiracleSocialEnemy2Charge"
                                            );
                    });
                    return;
                }
                GoToCharge();
            }
        }
    }

    public void GoToCharge()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, (shopmanger) =>
        {
            shopmanger.ShowMainMail(3);
        }
        );
    }

    /// <summary>
    /// Serializes the request with message id 7001 through BaseMessage and sends it at once; the
    /// reply is handled by OnEnemyPosRes.
    /// </summary>
    public void CmdEnemyDataInfoReq(ulong roleid)
    {
        CmdEnemyDataInfoReq request = new CmdEnemyDataInfoReq();
        request.roleId = roleid;
        byte[] info = BaseMessage.Instance.GetData<CmdEnemyDataInfoReq>(request, 7001);
        NetClient.Instance.SendData(info, true);
    }

    public void OnEnemyPosRes(NetMsg msg)             //监听   (仇人位置请求  返回地图ID  和地图名 发送到传送窗口 )
    {
        // Slot 2 is left empty here and filled by PropConfirmBox when the line is not "0".
        string[] posNum = new string[3];            //地址
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdEnemyDataInfoRes response = Serializer.Deserialize<CmdEnemyDataInfoRes>(ms);

            BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo((int)response.mapid);
            // An unknown map id ends the flow with no box and no tip.
            if (bigMapInfo == null)
            {
                return;
            }
            posNum[0] = MiracleLanguageManager.Instance.GetText(bigMapInfo.nameLanID);
            posNum[1] = response.line.ToString();
            // Example: openLev 40 and hero level 35 give canEnter false; at level 40 or above,
            // canEnter is true.
            if (bigMapInfo.openLev > MiracleHero.Instance.OnLineHeroRole.level)
            {
                PropConfirmBox(posNum, _EnemyData.roleId);

            }
            else
            {
                PropConfirmBox(posNum, _EnemyData.roleId, true);
            }
        }
    }

    /// <summary>
    /// Message id 7003; the reply is handled by CmdEnemyTransferRes.
    /// </summary>
    public void CmdEnemyTransferReq(ulong roleID)        //传送请求
    {
        CmdEnemyTransferReq request = new CmdEnemyTransferReq();
        request.roleId = roleID;
        byte[] info = BaseMessage.Instance.GetData<CmdEnemyTransferReq>(request, 7003);
        NetClient.Instance.SendData(info, true);
    }

    /// <summary>
    /// The reply body is not read; any reply hides the UISociality panel.
    /// </summary>
    public void CmdEnemyTransferRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISociality);
            DebugUtil.Log("<color=red>传送OK</color>");
        }
    }

    /// <summary>
    /// Message id 7007; the reply is handled by CmdEnemyRemoveRes.
    /// </summary>
    public void EnemyRemoveReq(ulong roleid)           // 仇人删除发送
    {
        CmdEnemyRemoveReq request = new CmdEnemyRemoveReq();
        request.roleId = roleid;
        byte[] info = BaseMessage.Instance.GetData<CmdEnemyRemoveReq>(request, 7007);
        NetClient.Instance.SendData(info, true);
    }

    /// <summary>
    /// Replaces the whole local enemy list with the server's list and then fires
    /// DeleteEnemyCallBack, so every subscribed manager rebinds its rows.
    /// </summary>
    public void CmdEnemyRemoveRes(NetMsg msg)        //监听  
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdEnemyRemoveRes response = Serializer.Deserialize<CmdEnemyRemoveRes>(ms);
            MiracleHero.Instance.OnLineHeroRole.EnemyDatas.Clear();
            MiracleHero.Instance.OnLineHeroRole.EnemyDatas.AddRange(response.Data);
        }        
        if (DeleteEnemyCallBack != null)
        {
            DeleteEnemyCallBack();
        }
    }

    /// <summary>
    /// Only the list references are cleared; the row objects sit under Root and go with this
    /// object's hierarchy.
    /// </summary>
    public void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener((int)CmdEnemy.CmdEnemy_DataInfoRes, OnEnemyPosRes);
        EventDispatcher.Instance.RemoveEventListener((int)CmdEnemy.CmdEnemy_RemoveRes, CmdEnemyRemoveRes);
        EventDispatcher.Instance.RemoveEventListener((int)CmdEnemy.CmdEnemy_TransferRes, CmdEnemyTransferRes);
        EnemyItems.Clear();
    }
}
