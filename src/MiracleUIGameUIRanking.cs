/*
 * Shows an instance's damage ranking. While the object is enabled it asks the server every two
 * seconds for the damage list of the configured show type. Each reply is sorted by damage, summed,
 * and written into a fixed set of row items that Awake finds under "Grid". Rows beyond the reply's
 * length are hidden. The close button hides the panel and refreshes the exit instance check
 * button.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

using Proto;

/// <summary>
/// Miracle UI game UI ranking.
/// </summary>
public class MiracleUIGameUIRanking : MonoBehaviour
{
    /// <summary>
    /// Show type sent with each request. Zero means no request is sent, so SetShowType must set a
    /// nonzero value before polling does anything.
    /// </summary>
    public int rank_ShowType;
    public GameObject object_Btn_Closed;

    /// <summary>
    /// Rows in child order. The i-th entry of the sorted reply goes to the i-th row.
    /// </summary>
    public List<MiracleUIGameUIRankingItem> item_RankItemList = new List<MiracleUIGameUIRankingItem>();

    public void Awake()
    {
        Transform gridTrans = transform.FindChild("Grid");
        for (int i = 0; i < gridTrans.childCount; ++i)
        {
            // Each Grid child is looked up by a built name, not by its index. The third child, i =
            // 2, is found as "GameUIRankItem03". Every row starts hidden until a reply fills it.
            MiracleUIGameUIRankingItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIGameUIRankingItem>(gridTrans.FindChild("GameUIRankItem0" + (i + 1)).gameObject);
            item.gameObject.SetActive(false);
            item_RankItemList.Add(item);
        }

        object_Btn_Closed = transform.FindChild("Btn_Closed").gameObject;

        // A collider is added if none exists, so UIEventListener can receive clicks on the close
        // button; its touch area is 60 by 60.
        BoxCollider m_BoxCollider = object_Btn_Closed.GetComponent<BoxCollider>();
        if (null == m_BoxCollider)
        {
            m_BoxCollider = object_Btn_Closed.AddComponent<BoxCollider>();
        }
        m_BoxCollider.size = new Vector3(60, 60, 0);

        UIEventListener.Get(object_Btn_Closed).onClick = OnClick_object_Btn_Closed;
    }

    /// <summary>
    /// Called by name through InvokeRepeating and CancelInvoke, so renaming it breaks the polling
    /// set up in OnEnable.
    /// </summary>
    public void ReqRank()
    {
        if (rank_ShowType==0)
        {
			return;
        }
        CmdInstanceDamageListReq msgDamage = new CmdInstanceDamageListReq();
        msgDamage.showType = rank_ShowType;
        byte[] dataMsgDamage = Message<InstanceDamageListReq>.Instance.GetData(msgDamage);
        Net.NetClient.Instance.SendData(dataMsgDamage, true);
    }

    /// <summary>
    /// Builds and sends the same request as ReqRank, but the repeating timer does not call it.
    /// </summary>
    public void ReqTeamInstanceRank()
    {
        if (rank_ShowType == 0)
        {
            return;
        }
        CmdInstanceDamageListReq msgDamage = new CmdInstanceDamageListReq();
        msgDamage.showType = rank_ShowType;
        byte[] dataMsgDamage = Message<InstanceDamageListReq>.Instance.GetData(msgDamage);
        Net.NetClient.Instance.SendData(dataMsgDamage, true);
    }

	public void OnEnable()
    {
        Net.EventDispatcher.Instance.AddEventListener((int)CmdInstance.CmdInstance_DamageListRes, OnCmdInstance_DamageListRes);

        // The first request goes out after 0.1 s, then one every 2 s. OnDisable cancels this and
        // drops the listener, so a hidden panel neither polls nor handles replies.
        InvokeRepeating("ReqRank", 0.1f, 2f);
    }

	public void OnDisable()
    {
        Net.EventDispatcher.Instance.RemoveEventListener((int)CmdInstance.CmdInstance_DamageListRes, OnCmdInstance_DamageListRes);
        CancelInvoke("ReqRank");
    }

    public void OnCmdInstance_DamageListRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The reply list is sorted in place before the total is taken and the rows are filled.
            CmdInstanceDamageListRes res = Serializer.Deserialize<CmdInstanceDamageListRes>(ms);
            SortByDemage(res.dmgList);
            // The total covers every entry, not only the shown rows, so each row shows its share
            // of everyone's damage. Damages 600, 300 and 100 give a total of 1000 and rows of 60%,
            // 30% and 10%.
            ulong total=0;
            for (int i = 0; i < res.dmgList.Count; ++i)
            {
                total += (ulong)res.dmgList[i].damage;
            }
            for (int i = 0; i < item_RankItemList.Count; ++i)
            {
                if (i < res.dmgList.Count)
                {
                    InstanceDmg dmg = res.dmgList[i];
                    item_RankItemList[i].SetData(dmg, total);
                    item_RankItemList[i].gameObject.SetActive(true);
                }
                else
                {
                    item_RankItemList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void OnClick_object_Btn_Closed(GameObject go)
    {
        gameObject.SetActive(false);
        MiracleGameManager.Instance.GameUI.m_UIFunction.m_exitInstance.RefershCheckBtn();
    }

    public void SetShowType(int rank_ShowType)
    {
        this.rank_ShowType = rank_ShowType;
    }

    /// <summary>
    /// Exchange sort into descending damage order: after pass i, slot i holds the largest remaining
    /// damage. [100, 300, 200] becomes [300, 100, 200] at i = 0 and [300, 200, 100] at i = 1.
    /// </summary>
    public void SortByDemage(List<InstanceDmg> memInfos)
    {
        for (int i = 0; i < memInfos.Count; i++)
        {
            for (int j = i + 1; j < memInfos.Count; j++)
            {
                if (memInfos[j].damage > memInfos[i].damage)
                {
                    InstanceDmg k;
                    k = memInfos[j];
                    memInfos[j] = memInfos[i];
                    memInfos[i] = k;

                }
            }
        }
    }
}
