/*
 * Shows a recharge-offer activity page: a title texture, time and description labels, and a
 * scrollable grid of offer items built from the activity's item list. Init looks up the widgets
 * once and hides the template item, which SetItemList clones and reuses across calls. Each item
 * reports its button click to ClickCall, which either claims a reward from the server or starts a
 * recharge purchase. SetBGTexture loads the title texture asynchronously and releases textures it
 * replaces, and OnDestroy releases the current one. Show does not call Init, so Init must run
 * before Show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareNeuServerValueCharge : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    private UITexture bgTexture;
    /// <summary>
    /// Name of the most recent texture asked for; load callbacks compare against it so that a late
    /// load for an older name is released instead of shown.
    /// </summary>
    private string requestedTextureName;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;
    private UILabel desLabel;

    private UIPanel scrollViewPanel;
    private UIScrollView scrollView;
    private UIGrid grid;
    private MiracleWelfareNeuServerValueChargeItem valueChargePrefab;

    /// <summary>
    /// Pool of cloned offer items; it only grows, and entries beyond the current item count are
    /// hidden rather than destroyed.
    /// </summary>
    private List<MiracleWelfareNeuServerValueChargeItem> valueChargeList = new List<MiracleWelfareNeuServerValueChargeItem>();

    private bool isInit = false;

    public void Init()
    {
        if (isInit)
        {
            return;
        }

        Transform transform = this.transform;

        startTimeLabel = transform.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = transform.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        desLabel = transform.FindChild("Label/Label_Info").GetComponent<UILabel>();
        bgTexture = transform.FindChild("Texture_Title").GetComponent<UITexture>();

        this.scrollView = transform.FindChild("List").GetComponent<UIScrollView>();
        this.scrollViewPanel = scrollView.GetComponent<UIPanel>();
        this.grid = transform.FindChild("List/Grid").GetComponent<UIGrid>();
        this.valueChargePrefab = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerValueChargeItem>(transform.FindChild("List/Grid/MiracleNeuServerSpecialOfferItem").gameObject);

        // The template stays inactive so it never shows as an offer; clones start inactive as well
        // until SetItemList activates them.
        if (this.valueChargePrefab.gameObject.activeSelf)
            this.valueChargePrefab.gameObject.SetActive(false);
        isInit = true;
    }

    /// <summary>
    /// 展示方法
    /// </summary>
    /// <param name="comment"></param>
    /// <param name="isChangePage"></param>
    public void Show(Proto.ActivityComment comment, bool isChangePage = false)
    {
        this.SetBGTexture(ToolHelper.Instance.ConvertByteToString(comment.picId));
        this.desLabel.text = ToolHelper.Instance.ConvertByteToString(comment.commtn);
        this.startTimeLabel.text = ToolHelper.Instance.ConverToUtctime(comment.begin);
        this.endTimeLabel.text = ToolHelper.Instance.ConverToUtctime(comment.end);
        this.SetItemList(comment.actItems, comment.id, isChangePage);
    }
    /// <summary>
    /// 设置BG贴图
    /// </summary>
    /// <param name="textureName"></param>
    public void SetBGTexture(string textureName)
    {
        // A null or empty name keeps the current texture and leaves requestedTextureName
        // unchanged.
        if (string.IsNullOrEmpty(textureName))
        {
            return;
        }
        requestedTextureName = textureName;
        // A different texture is released at once, so the title stays blank while the new bundle
        // loads.
        if (bgTexture.mainTexture != null && !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
        {
            DestoryTexture(bgTexture);
        }
        // Nothing is loaded when the same texture is already set; e.g. asking for A twice in a row
        // loads A once.
        if (bgTexture.mainTexture == null || !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
        {
            MiracleResourceManager.Instance.LoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
            {
                Texture texture = asset as Texture;
                // If another name was requested during this load, e.g. A then B with A finishing
                // last, the A bundle is released and the texture is left for the B load to set.
                if (!textureName.Equals(requestedTextureName, StringComparison.Ordinal))
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, false);
                    return;
                }
                // Checked again because the shown texture may have changed while the bundle was
                // loading.
                if (bgTexture.mainTexture != null && !bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
                {
                    DestoryTexture(bgTexture);
                }
                bgTexture.mainTexture = texture;
                
                bgTexture.Update();
            });
        }
    }

    public void SetItemList(List<Proto.ActivityItems> items, uint activityId, bool isChangePage = false)
    {

        // Creates clones only for the shortfall: with 3 pooled items and 5 offers two are added,
        // with 5 pooled and 3 offers none are.
        for (int i = valueChargeList.Count, j = items.Count; i < j; ++i)
        {
            MiracleWelfareNeuServerValueChargeItem comp = UnityEngine.Object.Instantiate(this.valueChargePrefab) as MiracleWelfareNeuServerValueChargeItem;
            comp.transform.parent = this.grid.transform;
            comp.transform.localPosition = Vector3.zero;
            comp.transform.localScale = Vector3.one;
            comp.Init();
            valueChargeList.Add(comp);
        }

        for (int i = 0, j = valueChargeList.Count; i < j; ++i)
        {
            if (i < items.Count)
            {
                // The list position i is passed as the item's index, which later comes back in the
                // claim request.
                valueChargeList[i].Show(items[i], activityId, i);
                valueChargeList[i].SetCallBack(ClickCall);
                valueChargeList[i].gameObject.SetActive(true);
            }
            else
            {
                // Pooled entries past the offer count are hidden so that old offers from an
                // earlier Show do not remain visible.
                valueChargeList[i].gameObject.SetActive(false);
            }
        }
        // On a page change the scroll view's spring is stopped and its position and clip offset
        // are set back to zero; otherwise the scroll position is kept.
        if (isChangePage)
        {
            this.scrollView.DisableSpring();
            this.scrollView.transform.localPosition = Vector3.zero;
            this.scrollViewPanel.clipOffset = Vector2.zero;
        }
        // Asks the grid to lay out its children again on its next update.
        this.grid.repositionNow = true;
    }

    /// <summary>
    /// 领取方法
    /// </summary>
    /// <param name="paramArr"></param>
    public void ClickCall(uint[] paramArr)
    {
        // paramArr must hold at least five values, in the order the item's ClickButton builds:
        // activity id, index, take count, charge count, charge id.
        uint actId = paramArr[0];
        uint index = paramArr[1];
        uint takeTimes = paramArr[2];
        uint chargeTimes = paramArr[3];
        uint chargeId = paramArr[4];

        // A reward is claimed only when charges exceed takes: 2 charges and 1 take sends a claim
        // for this index, while 1 and 1 starts a purchase of chargeId instead.
        if (chargeTimes > takeTimes)
        {
            SendCmdActivityTakeAwardReq(actId, index);
        }
        else
        {
            MiracleShopData.Instance.SendBuyRechargeShopItem((int)chargeId);
        }
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        Proto.CmdActivityTakeAwardReq req = new Proto.CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;
        byte[] data = BaseMessage.Instance.GetData<Proto.CmdActivityTakeAwardReq>(req, (int)SectionID.CmdActivityTakeAwardReq);
        Net.NetClient.Instance.SendData(data, true);
    }


    /// <summary>
    /// Releases the bundle by the texture's name, so that name must match the name the bundle was
    /// loaded under; a null widget or texture does nothing.
    /// </summary>
    public void DestoryTexture(UITexture uiTexture)
    {
        if (uiTexture != null && uiTexture.mainTexture != null)
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(uiTexture.mainTexture.name, MiracleEnumType.TargetType.TEXTURE, false);
            uiTexture.mainTexture = null;
        }
    }

    void OnDestroy()
    {
        DestoryTexture(bgTexture);
    }

    public void SetSelfActive(bool bState)
    {
        if (this.gameObject.activeSelf != bState)
        {
            this.gameObject.SetActive(bState);
        }
    }

}
