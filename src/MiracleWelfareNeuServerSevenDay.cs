/*
 * Shows a seven-day activity page: a background texture loaded by name, a description, dates, and
 * one row per activity item. Claim clicks from the rows are sent straight to the server as
 * take-award requests. Show and SetSelfActive do not call Init, so Init must run before Show. The
 * background texture's asset bundle is released when it is replaced and when the object is
 * destroyed.
 */
using Net;
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleWelfareNeuServerSevenDay : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    private UITexture bgTexture;
    /// <summary>
    /// Name of the most recently requested texture. Load callbacks compare against it, so a slow
    /// earlier load cannot overwrite a newer request.
    /// </summary>
    private string requestedTextureName;

    private UILabel startTimeLabel;
    private UILabel endTimeLabel;

    private UILabel desLabel;

    private UIPanel scrollViewPanel;
    private UIScrollView scrollView;

    private UIGrid grid;
    private bool isInit = false;
    private List<MiracleWelfareNeuServerSevenDayItem> SevenDayList = new List<MiracleWelfareNeuServerSevenDayItem>();
    private MiracleWelfareNeuServerSevenDayItem SevenDayPrefab;

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        var tran = this.transform;

        bgTexture = tran.FindChild("Texture_Title").GetComponent<UITexture>();

        startTimeLabel = tran.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = tran.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();

        desLabel = tran.FindChild("Label/Label_Info").GetComponent<UILabel>();
        scrollView = tran.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();
        grid = tran.FindChild("List/Grid").GetComponent<UIGrid>();

        SevenDayPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerSevenDayItem>(tran.FindChild("List/Grid/MiracleNeuServerSevenDayItem").gameObject);
        if (SevenDayPrefab.gameObject.activeSelf)
        {
            SevenDayPrefab.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Reads fields assigned by Init, which must already have run.
    /// </summary>
    public void Show(ActivityComment comment, bool isChangePage = false)
    {
        SetBGTexture(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.picId));
        desLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn);

        startTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin);
        endTimeLabel.text = Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end);
        SetItemList(comment.actItems, comment.id, isChangePage);
    }

    /// <summary>
    /// A null or empty name keeps the current texture. A different texture already shown is
    /// released first. A load starts only when no texture with this name is shown, so repeating the
    /// same name does nothing.
    /// </summary>
    public void SetBGTexture(string textureName)
    {
        if (string.IsNullOrEmpty(textureName))
        {
            return;
        }
        requestedTextureName = textureName;
        if (bgTexture.mainTexture != null && !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
        {
            DestoryTexture(bgTexture);
        }

        if (bgTexture.mainTexture == null || !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
        {
            MiracleResourceManager.Instance.LoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), asset =>
            {
                Texture texture = (Texture)asset;
                // A load that finishes after another name was requested releases its own bundle
                // and is dropped. For example, if A and then B are requested and A arrives late, A
                // is released.
                if (!textureName.Equals(requestedTextureName, StringComparison.Ordinal))
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, false);
                    return;
                }
                // Whatever texture is showing is released, since another one may have been set
                // while this load was pending.
                if (bgTexture.mainTexture != null && !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
                {
                    DestoryTexture(bgTexture);
                }
                bgTexture.mainTexture = texture;
                bgTexture.Update();
            });
        }
    }
    /// <summary>
    /// Releases the bundle by the texture's name and clears the reference. A null widget or a
    /// widget with no texture is ignored.
    /// </summary>
    public void DestoryTexture(UITexture uiTexture)
    {
        if (uiTexture != null && uiTexture.mainTexture != null)
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(uiTexture.mainTexture.name, MiracleEnumType.TargetType.TEXTURE, false);
            uiTexture.mainTexture = null;
        }
    }

    /// <summary>
    /// Destroying the page releases the background bundle.
    /// </summary>
    void OnDestroy()
    {
        DestoryTexture(bgTexture);
    }
    public void SetItemList(List<ActivityItems> items, uint activityId, bool isChangePage = false)
    {
        for (int i = SevenDayList.Count, count = items.Count; i < count; i++)
        {
            MiracleWelfareNeuServerSevenDayItem item = Instantiate(SevenDayPrefab) as MiracleWelfareNeuServerSevenDayItem;
            item.transform.parent = grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            // Rows are initialised once when created, not on each Show.
            item.Init();
            SevenDayList.Add(item);
        }


        for (int i = 0, max = SevenDayList.Count; i < max; i++)
        {
            if (i < items.Count)
            {
                SevenDayList[i].Show(items[i], activityId, i);
                SevenDayList[i].SetCallBack(ClickCall);
                SevenDayList[i].gameObject.SetActive(true);
            }
            else
            {
                SevenDayList[i].gameObject.SetActive(false);
            }
        }
        if (isChangePage)
        {
            scrollView.DisableSpring();
            
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// Sends at once with paramArr[0] as the activity id and paramArr[1] as the award index; there
    /// is no check on a third value.
    /// </summary>
    public void ClickCall(uint[] paramArr)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = paramArr[0];
        req.index = paramArr[1];
        byte[] data = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(req, 6505);
        NetClient.Instance.SendData(data, true);
    }
    /// <summary>
    /// Does not call Init, so Init must have run before the page is shown through here.
    /// </summary>
    public void SetSelfActive(bool bState)
    {
        if (this.gameObject.activeSelf != bState)
        {
            this.gameObject.SetActive(bState);
        }
    }
}
