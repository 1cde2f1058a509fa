/*
 * Drives the announcement page of the welfare panel: a title texture loaded from an asset bundle,
 * a caption label, and a scrolling grid of MiracleWelfareNeuServerAnnItem rows cloned from a
 * hidden template. Init must run before Show, because Show does not call it and relies on the
 * cached references. Show sets the title, the caption and the rows. Row objects are pooled across
 * calls, so later pages reuse earlier clones. The title texture's bundle is released when it is
 * replaced and again in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareNeuServerAnnouncement : MonoBehaviour , IMiracleWelfareNeuServerInterface {

    // Fields
    private UILabel commLabel;
    private UITexture titleTexture;
    private UIScrollView scrollView;
    private UIPanel scrollViewPanel;
    private UIGrid grid;
    private MiracleWelfareNeuServerAnnItem itemPrefab;
    /// <summary>
    /// Pool of cloned rows; it only grows, and rows beyond the current item count are hidden rather
    /// than destroyed.
    /// </summary>
    private List<MiracleWelfareNeuServerItemBase> itemList = new List<MiracleWelfareNeuServerItemBase>();
    private bool isInit = false;

    // Methods
   
    public void Init()
    {
        if (this.isInit)
        {
            return;
        }

        Transform self = base.transform;
        
        this.scrollView = self.FindChild("List").GetComponent<UIScrollView>();
        this.scrollViewPanel = scrollView.GetComponent<UIPanel>();
        this.commLabel = self.FindChild("Texture_Title/Label_Title01").GetComponent<UILabel>();
        this.titleTexture = self.FindChild("Texture_Title").GetComponent<UITexture>();
        this.grid = self.FindChild("List/Grid").GetComponent<UIGrid>();
        // The template row stays inactive and serves only as the source for Instantiate.
        this.itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerAnnItem>(self.FindChild("List/Grid/MiracleNeuServerAnnouncementItem").gameObject);
        if (this.itemPrefab.gameObject.activeSelf)
        {
            this.itemPrefab.gameObject.SetActive(false);
        }
        this.isInit = true;
    }

    public void Show(Proto.ActivityComment activityComment, bool isChangePage = false)
    {
        this.SetTitleTexture(Singleton<ToolHelper>.Instance.ConvertByteToString(activityComment.picId));
        this.SetNamelLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(activityComment.commtn));
        this.SetItemList(activityComment.actItems, activityComment.id, isChangePage);

    }

    public void SetNamelLabel(string name)
    {
        this.commLabel.text = name;
    }

    public void SetTitleTexture(string textureName)
    {
        // A loaded texture with a different name has its bundle released and is cleared first, so
        // this page holds at most one title bundle.
        if (this.titleTexture.mainTexture != null && !this.titleTexture.mainTexture.name.Equals(textureName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(this.titleTexture.mainTexture.name, MiracleEnumType.TargetType.TEXTURE);
            this.titleTexture.mainTexture = null;
        }
        // After the step above the texture is either null or already the requested one, so a load
        // starts only when it is null; the texture is assigned when the asynchronous load calls
        // back.
        if (this.titleTexture.mainTexture == null || !this.titleTexture.mainTexture.name.Equals(textureName))
        {
            MiracleResourceManager.Instance.LoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(Object asset)
            {
                Texture t = (Texture)asset;
                this.titleTexture.mainTexture = t;
                this.titleTexture.Update();
            });
        }
    }

    public void SetItemList(List<Proto.ActivityItems> items, uint activityId, bool isChangePage = false)
    {
        // The loop starts at the current pool size, so only the shortfall is cloned. For example,
        // with 3 pooled rows and 5 items, two new rows are created and initialised.
        for (int i = itemList.Count, max = items.Count; i < max; i++)
        {
            MiracleWelfareNeuServerAnnItem item = Instantiate(itemPrefab) as MiracleWelfareNeuServerAnnItem;
            item.transform.parent = this.grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.Init();
            this.itemList.Add(item);
        }

        for (int i = 0, max = this.itemList.Count; i < max; i++)
        {
            if (i < items.Count)
            {
                this.itemList[i].Show(items[i], activityId, i);
                this.itemList[i].gameObject.SetActive(true);
            }
            else
            {
                this.itemList[i].gameObject.SetActive(false);
            }
        }
        // On a page change the scroll view snaps back to its start: spring motion is stopped and
        // the position and clip offset are reset.
        if (isChangePage)
        {
            this.scrollView.DisableSpring();
            this.scrollView.transform.localPosition = Vector3.zero;
            this.scrollViewPanel.clipOffset = Vector2.zero;
        }
        // Asks the grid to lay out the rows again after rows were shown or hidden.
        this.grid.repositionNow = true;
    }

    public void SetSelfActive(bool bState)
    {
        if (gameObject.activeSelf != bState)
        {
            gameObject.SetActive(bState);
        }
    }

    private void OnDestroy()
    {
        // Releases the title bundle held by this page when the page is destroyed.
        if (this.titleTexture.mainTexture != null)
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(this.titleTexture.mainTexture.name, MiracleEnumType.TargetType.TEXTURE);
            this.titleTexture.mainTexture = null;
        }
    }
}
