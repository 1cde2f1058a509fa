/*
 * Builds a scrollable list of event rows, one for each EventStartInfo whose isShow is 1, and sends
 * the player's ticked event ids to the server. Each time the object is enabled, CreatePre clears
 * the grid, loads the row prefab once through MiracleResourceManager, and then SetDataAction fills
 * the grid with MiracleUIMessageActItem1 rows kept in msgItems. A row calls SetSave whenever its
 * tick changes, so every request carries the whole ticked set, not one change.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using System;

public class MiracleUIMessageAct : MonoBehaviour 
{
    private UIScrollView scrollView;
    private UIGrid grid;
    private bool isinit = false;
    private GameObject preCell = null;
    /// <summary>
    /// Set while the prefab load is pending, so a second enable before the callback does not start
    /// another load; the pending callback still fills the freshly cleared grid.
    /// </summary>
    private bool isLoadingPre = false;

    private List<MiracleUIMessageActItem1> msgItems = new List<MiracleUIMessageActItem1>();

    public void InitCompont()
    {
        if (isinit == true)
            return;
        isinit = true;
        this.scrollView = this.transform.Find("ScrollView").GetComponent<UIScrollView>();
        this.grid = this.transform.Find("ScrollView/Grid_Event").GetComponent<UIGrid>();

        
    }

    void Awake() { this.InitCompont(); }
   
    public void OnEnable()
    {
        this.InitCompont();
        this.CreatePre();
    }

    public void CreatePre()
    {
        // Clearing both the grid children and msgItems first keeps SetSave from reading rows left
        // from an earlier fill.
        NGUITools.DestroyChildren(this.grid.transform);
        this.msgItems.Clear();
        if (this.preCell == null)
        {
            if (this.isLoadingPre)
                return;
            this.isLoadingPre = true;
            MiracleResourceManager.Instance.LoadUIAssetBundle("UISettingEvent", MiracleEnumType.TargetType.UI_MessagePrefab, typeof(GameObject), (obj) =>
            {
                this.isLoadingPre = false;
                this.preCell = (GameObject)obj;
                this.SetDataAction();
            });
        }
        else
        {
            this.SetDataAction();
        }
    }

    public void SetDataAction()
    {
        foreach (EventStartInfo s in InfoMgr<EventStartInfo>.Instance.InfoDic.Values)
        {
            if (s.isShow == 1)
            {
                GameObject go = UnityEngine.Object.Instantiate(this.preCell) as GameObject;
                go.transform.parent = this.grid.transform;
                go.transform.localScale = Vector3.one;
                MiracleUIMessageActItem1 item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMessageActItem1>(go);
                item.SetData(s, this);
                this.msgItems.Add(item);
            }
        }
        // Reposition runs once, after every row is parented, and then the scroll view returns to
        // its start.
        this.grid.Reposition();
        this.scrollView.ResetPosition();

    }

    /// <summary>
    /// 保存对应设置
    /// </summary>
    public void SetSave()
    {
        CmdSettingMsgPushSaveReq req = new CmdSettingMsgPushSaveReq();
        foreach (var v in msgItems)
        {
            if (v.isCheck == true)
            {
                SettingMsgPush p = new SettingMsgPush();
                p.id = v.infoid;
                req.msgPush.Add(p);
            }
        }
        byte[] data = Message<SettingMsgPushSaveMessage>.Instance.GetData<Proto.CmdSettingMsgPushSaveReq>(req);
        Net.NetClient.Instance.SendData(data, true);
    }

}
