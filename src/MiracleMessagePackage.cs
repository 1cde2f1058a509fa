/*
 * A popup panel that lists pending event messages held by the game UI's event-tips object, with
 * one row per entry built from a row prefab that is loaded on first use. CreateItem makes sure the
 * prefab is loaded, then CreateItemCallBack rebuilds the grid from three sources: the open-event
 * list, the id-to-int dictionary (with optional text from a second dictionary), and the
 * not-started dictionary. Clearing records each visible row in the tips object's removal
 * dictionary, empties the three sources, hides every row and closes the panel. Closing calls the
 * tips object's SetActive only when no live row and no source entry remain.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;

public class MiracleMessagePackage : MonoBehaviour
{
    private GameObject ClearBtn;
    private GameObject CloseBtn;
    private UIScrollView m_scrollView;
    private UIGrid m_Grid;
    private GameObject EventPrefeb;
    public List<MiracleMessagePackageItem> messageItems = new List<MiracleMessagePackageItem>();

    private bool init = false;
    /// <summary>
    /// Finds child objects by fixed paths. The init flag makes this run only once, so CreateItem
    /// can call it safely even before Awake has run.
    /// </summary>
    public void InitCompoment()
    {
        if (init)
            return;
        init = true;
        Transform tf = transform;
        ClearBtn= tf.Find("Btn_Clear").gameObject;
        CloseBtn = tf.Find("UI_PopupBG/UI_BtnClosed").gameObject;
        m_scrollView = tf.Find("ScrollView").GetComponent<UIScrollView>();
        m_Grid = tf.Find("ScrollView/Grid").GetComponent<UIGrid>();
    }

    public void Awake()
    {
        InitCompoment();
    }

    public void Start()
    {
        // Listeners are attached in Start, after Awake has already found both buttons.
        UIEventListener.Get(ClearBtn).onClick = MessageClickClear;
        UIEventListener.Get(CloseBtn).onClick = CloseClick;
    }

    public void MessageClickClear(GameObject go)
    {
        // The sources are emptied before rows are recorded. Each row keeps its own id and info, so
        // the recording loop below still has what it needs.
        MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Clear();
        MiracleGameManager.Instance.GameUI.m_EventTips.openItemList.Clear();
        MiracleGameManager.Instance.GameUI.m_EventTips.nostarttimeEventLists.Clear();

        try
        {
            for (int i = 0; i < messageItems.Count; i++)
            {
                // Only rows still shown are recorded. The ContainsKey check stops Add from
                // throwing on an id that is already in the dictionary.
                if (messageItems[i] != null && messageItems[i].gameObject != null && messageItems[i].gameObject.activeSelf)
                {
                    if (!MiracleGameManager.Instance.GameUI.m_EventTips.RemoveIdsList.ContainsKey(messageItems[i].curID))
                    {
                        MiracleGameManager.Instance.GameUI.m_EventTips.RemoveIdsList.Add(messageItems[i].curID, messageItems[i].curItemInfo);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Exception : " + e.Message);
        }

        // Hides every row, so that HasMessage, called through CloseClick, counts none of them as
        // live.
        for (int i = 0; i < messageItems.Count; i++)
        {
            messageItems[i].gameObject.SetActive(false);
        }
        // With the sources empty and the rows hidden, both checks in CloseClick pass, so the tips
        // object's SetActive is called before the panel hides. The lines after this then hide the
        // tips objects and set countNum to -1.
        CloseClick(null);
        MiracleGameManager.Instance.GameUI.m_EventTips.go.SetActive(false);
        MiracleGameManager.Instance.GameUI.m_EventTips.Tips.SetActive(false);
        MiracleGameManager.Instance.GameUI.m_EventTips.tisobjframe.SetActive(false);
        MiracleGameManager.Instance.GameUI.m_EventTips.countNum = -1;
    }

    public void CloseClick(GameObject go)
    {
        // Both conditions must hold. For example, one open event plus two dictionary entries gives
        // a total of 3, so SetActive is skipped and only the panel hides.
        if (!HasMessage() && (MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Count + MiracleGameManager.Instance.GameUI.m_EventTips.openItemList.Count + MiracleGameManager.Instance.GameUI.m_EventTips.nostarttimeEventLists.Count) == 0)
        {
            MiracleGameManager.Instance.GameUI.m_EventTips.SetActive();
        }
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UI_MessagePackage);
    }

    /// <summary>
    /// Walks every row. A timed-out or hidden row gets Removeobj, and any other row sets the flag
    /// to true. An exception is logged, and the method returns the flag as it stood at that point.
    /// </summary>
    public bool HasMessage()
    {
        bool bFlag = false;
        try
        {
            for (int i = 0; i < messageItems.Count; i++)
            {
                if (messageItems[i].istimeout || !messageItems[i].gameObject.activeSelf)
                {
                    messageItems[i].Removeobj();
                }
                else
                {
                    bFlag = true;
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Exception : " + e.Message);
        }
        
        return bFlag;
    }

    public void CreateItem()
    {
        InitCompoment();
        // On the first call the prefab loads through a callback, and the rows are built inside it.
        // Later calls reuse the stored prefab.
        if (EventPrefeb == null)
        {

            MiracleResourceManager.Instance.LoadUIAssetBundle("MessagePackage_Event", MiracleEnumType.TargetType.LEVEL_ALL, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                EventPrefeb = (GameObject)asset;
                CreateItemCallBack();
            });
        }
        else
        {
            CreateItemCallBack();
        }
    }

    public void CreateItemCallBack()
    {
        // Empties the list and destroys the grid's children, so a rebuild does not add duplicate
        // rows.
        messageItems.Clear();
        NGUITools.DestroyChildren(m_Grid.transform);
        List<EventItemInfo> openlist = MiracleGameManager.Instance.GameUI.m_EventTips.openItemList;
        Dictionary<ulong, int> dlist = MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance;
        Dictionary<ulong, string> dlist_time = MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInfoDic;
        Dictionary<int, EventStartInfo> notStartlist = MiracleGameManager.Instance.GameUI.m_EventTips.nostarttimeEventLists;

        for (int i = 0; i < openlist.Count; i++)
        {
            GameObject go = GameObject.Instantiate(EventPrefeb) as GameObject;
            go.transform.parent = m_Grid.transform;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            MiracleMessagePackageItem Item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMessagePackageItem>(go);
            Item.SetData(openlist[i].id, true, openlist[i]);
            Item.SetParent(this);
            messageItems.Add(Item);
        }

        foreach (ulong key in dlist.Keys)
        {
            GameObject go = GameObject.Instantiate(EventPrefeb) as GameObject;
            go.transform.parent = m_Grid.transform;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            MiracleMessagePackageItem Item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMessagePackageItem>(go);
            // When the second dictionary has no text for a key, the row gets an empty string.
            Item.SetData(key, dlist[key], dlist_time.ContainsKey(key) ? dlist_time[key] : "");
            Item.SetParent(this);
            messageItems.Add(Item);
        }

        foreach(int _index in notStartlist.Keys)
        {
            GameObject go = GameObject.Instantiate(EventPrefeb) as GameObject;
            go.transform.parent = m_Grid.transform;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            MiracleMessagePackageItem Item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMessagePackageItem>(go);
            // Not-started rows get only their key, with false and null info.
            Item.SetData(_index, false, null);
            Item.SetParent(this);
            messageItems.Add(Item);
        }

        // Repositions the grid only after all rows are added, then resets the scroll view to fit
        // the new content.
        ResetPoss();
    }
    public void ResetPoss()
    {
        m_Grid.Reposition();
        m_scrollView.ResetPosition();
    }
}
