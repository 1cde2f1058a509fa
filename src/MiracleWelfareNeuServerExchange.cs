/*
 * Runs an exchange activity page. Init caches widgets once; Show fills the description and time
 * labels, loads the title background and lays out one row per activity item, with no occupation
 * filter. A row click sends the take-award request straight away with the row's activity id and
 * index. The background loads asynchronously by name: requestedTextureName remembers the latest
 * name, so a slower earlier load is released instead of shown. OnDestroy releases the texture
 * still in use.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MiracleWelfareNeuServerExchange : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    protected UIPanel scrollViewPanel;
    protected UIScrollView scrollView;
    protected bool isInit = false;
    protected UILabel startTimeLabel;
    protected UILabel endTimeLabel;
    protected UILabel desLabel;
    protected UITexture bgTexture;
    protected UIGrid itemTable;
    protected MiracleWelfareNeuServerExchangeItem itemPrefab;
    protected List<MiracleWelfareNeuServerExchangeItem> itemList = new List<MiracleWelfareNeuServerExchangeItem>();
    /// <summary>
    /// Name of the most recent background request; load callbacks compare against it.
    /// </summary>
    private string requestedTextureName;

    public void Init()
    {
        if (isInit) return;
        var T_Trans = transform;
        scrollView = T_Trans.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();
        startTimeLabel = T_Trans.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = T_Trans.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        desLabel = T_Trans.FindChild("Label/Label_Info").GetComponent<UILabel>();
        bgTexture = T_Trans.FindChild("Texture_Title").GetComponent<UITexture>();
        itemTable = T_Trans.FindChild("List/Grid").GetComponent<UIGrid>();
        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerExchangeItem>(T_Trans.FindChild("List/Grid/MiracleNeuServerExchangeItem").gameObject);
        if (itemPrefab.gameObject.activeSelf)
        {
            itemPrefab.gameObject.SetActive(false);
        }
        isInit = true;
    }
    public void Show(Proto.ActivityComment comment,bool isChangePage = false)
    {
        desLabel.text =Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn);
        startTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin);
        endTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end);
        SetBGTexture(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.picId));
        SetItemList(comment.actItems,comment.id,isChangePage);
    }
    public void SetBGTexture(string textureName)
    {
		// An empty name leaves the current background as it is.
		if (string.IsNullOrEmpty (textureName))
			return;
        requestedTextureName = textureName;
        // A texture with a different name is released before the new load starts, so the old
        // bundle is not held while waiting.
        if (bgTexture.mainTexture != null && !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
        {
            DestoryTexture(bgTexture);
        }

        if (bgTexture.mainTexture == null || !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
        {
            MiracleResourceManager.Instance.LoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (UnityEngine.Object asset) =>
            {
                Texture tx = (Texture)asset;
                // A load that finishes after a newer name was requested is released and dropped:
                // e.g. A is requested, then B, then A arrives; A's bundle is removed and B's
                // callback sets the texture.
                if (!textureName.Equals(requestedTextureName, StringComparison.Ordinal))
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, false);
                    return;
                }
                // Checked again because another load may have set a texture while this one was
                // pending.
                if (bgTexture.mainTexture != null && !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
                {
                    DestoryTexture(bgTexture);
                }
                bgTexture.mainTexture = tx;
                // Forces the widget to refresh with the new texture.
                bgTexture.Update();
            });
        }
    }

    public void SetItemList(List<Proto.ActivityItems> items,uint activityId, bool isChangePage = false)
    {
        int loopRoot = itemList.Count;
        for (int i = loopRoot; i < items.Count; i++)
        {
            MiracleWelfareNeuServerExchangeItem item = Instantiate(itemPrefab) as MiracleWelfareNeuServerExchangeItem;
            item.transform.parent = itemTable.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            this.itemList.Add(item);
        }
        for (int i = 0,max = itemList.Count; i < max ; i++)
        {
            if (i < items.Count)
            {
                // Rows are initialised here rather than at creation, so Init is also reached on
                // every later layout of a reused row.
                itemList[i].Init();
                itemList[i].Show(items[i], activityId, i);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        if (isChangePage)
        {
            scrollView.DisableSpring();
            
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
       
        itemTable.repositionNow = true;
    }
    public void SetSelfActive(bool bState)
    {
        if (this.gameObject.activeSelf != bState)
        {
            this.gameObject.SetActive(bState);
        }
    }

    /// <summary>
    /// Uses only the activity id and index from the row's array; no count is set on the request.
    /// </summary>
    public void ClickCall(uint[] paramArr)
    {
        Proto.CmdActivityTakeAwardReq req = new Proto.CmdActivityTakeAwardReq();
        req.actId = paramArr[0];
        req.index = paramArr[1];
        byte[] data = BaseMessage.Instance.GetData(req, (int)Proto.MsgID.ECmdActivityTakeAwardReq);
        Net.NetClient.Instance.SendData(data, true);
    }
    public void DestoryTexture(UITexture uiTexture)
    {
        if (uiTexture != null && uiTexture.mainTexture != null)
        {
            // The bundle is released under the texture's name, so that name must equal the name it
            // was loaded by; clearing mainTexture lets the next SetBGTexture see no texture.
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(uiTexture.mainTexture.name, MiracleEnumType.TargetType.TEXTURE, false);
            uiTexture.mainTexture = null;
        }
    }
    /// <summary>
    /// Releases the background bundle when the page is destroyed.
    /// </summary>
    void OnDestroy()
    {
        DestoryTexture(bgTexture);
    }
}
