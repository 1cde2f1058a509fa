/*
 * Shows an activity page for extra loot: a background texture, title sprite, description and start
 * and end times from the activity comment, plus a grid of item cells. Init caches widgets and
 * hides the bottom area and the template cell. Show fills everything, and SetItemList clones the
 * template as needed. Background textures load asynchronously and are released when replaced or on
 * destroy; pendingTextureName and isDestroyed let a late load callback discard its result.
 * Clicking a cell opens item info, and clicking the background closes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiralceWelfareNeuServerDoubleLoot : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    /// <summary>
    /// Cloned cells; the pool grows to the largest item count seen and never shrinks.
    /// </summary>
    private List<MiracleWelfareNeuServerDoubleLootItem> itemPrefabList = new List<MiracleWelfareNeuServerDoubleLootItem>();

    private UITexture textureBg;

    private UISprite textureTitle;

    private UILabel activityCommentTimeLabel;

    private UILabel activityCommentTimeEndLabel;

    private UILabel activityCommentDesLabel;

    private GameObject doubleLootRoot;

    private UIGrid grid;

    private MiracleWelfareNeuServerDoubleLootItem itemPrefab;

    private bool isInit;

    /// <summary>
    /// Name of the latest background request; a load callback with a different name has been
    /// superseded.
    /// </summary>
    private string pendingTextureName;

    private bool isDestroyed;

    public void Init()
    {
        if (!isInit)
        {
            Transform transform = base.transform;
            textureBg = transform.FindChild("Texture_Title").GetComponent<UITexture>();
            textureTitle = transform.FindChild("Texture_Title/Sprite01").GetComponent<UISprite>();
            activityCommentTimeLabel = transform.FindChild("UI_Mark01/Label_Info").GetComponent<UILabel>();
            activityCommentTimeEndLabel = transform.FindChild("UI_Mark01/Label_Info1").GetComponent<UILabel>();
            activityCommentDesLabel = transform.FindChild("UI_Mark02/Label_Info").GetComponent<UILabel>();
            doubleLootRoot = transform.FindChild("Bottom").gameObject;
            if (doubleLootRoot.activeSelf)
            {
                doubleLootRoot.SetActive(false);
            }
            grid = transform.FindChild("Bottom/Grid").GetComponent<UIGrid>();
            // Item01 is kept hidden and used only as the template that SetItemList clones.
            itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerDoubleLootItem>(transform.FindChild("Bottom/Grid/Item01").gameObject);
            if (itemPrefab.gameObject.activeSelf)
            {
                itemPrefab.gameObject.SetActive(false);
            }
            UIEventListener.Get(textureBg.gameObject).onClick = ClickNull;
            isInit = true;
        }
    }

    public void Show(Proto.ActivityComment comment, bool isChangePage = false)
    {
        SetBGTexture(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.picId));
        SetTitleTexture(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.picTile));
        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin), Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));
        // The bottom area appears only when the first actItems entry has an extraLootEntry with at
        // least one item id; later entries are not read.
        if (comment.actItems != null && comment.actItems.Count > 0)
        {
            if (comment.actItems[0].extraLootEntry != null && comment.actItems[0].extraLootEntry.itemIds.Count > 0)
            {
                doubleLootRoot.SetActive(true);
                SetItemList(comment.actItems[0].extraLootEntry.itemIds, comment.id);
            }
            else
            {
                doubleLootRoot.SetActive(false);
            }
        }
        else
        {
            doubleLootRoot.SetActive(false);
        }
    }

    public void SetTitleTexture(string textureName)
    {
        if (!string.IsNullOrEmpty(textureName))
        {
            textureTitle.spriteName = textureName;
        }
    }

    public void SetBGTexture(string textureName)
    {
        if (!string.IsNullOrEmpty(textureName))
        {
            // A texture with a different name is released before loading the new one; a texture
            // that already has the requested name is kept and nothing loads.
            if (textureBg.mainTexture != null && !textureBg.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
            {
                DestoryTexture(textureBg);
            }
            // After a release mainTexture is null, so this branch also covers the replacement
            // case.
            if (textureBg.mainTexture == null || !textureBg.mainTexture.name.Equals(textureName, StringComparison.Ordinal))
            {
                pendingTextureName = textureName;
                MiracleResourceManager.Instance.LoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
                {
                    // If the page was destroyed or a newer request changed pendingTextureName, the
                    // loaded bundle is released instead of applied. Example: request A, then B; A
                    // arrives late, the names differ, and A is released so it cannot cover B.
                    if (isDestroyed || !textureName.Equals(pendingTextureName, StringComparison.Ordinal))
                    {
                        MiracleResourceManager.Instance.RemoveLoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, false);
                        return;
                    }
                    Texture mainTexture = (Texture)asset;
                    textureBg.mainTexture = mainTexture;
                    textureBg.Update();
                });
            }
        }
    }

    private void SetDesLabel(string des)
    {
        activityCommentDesLabel.text = des;
    }

    private void SetTimeLabel(string time, string timeEnd)
    {
        activityCommentTimeLabel.text = time;
        activityCommentTimeEndLabel.text = timeEnd;
    }

    public void SetItemList(List<uint> itemIds, uint activityId)
    {
        if (itemIds != null)
        {
            // Clones the template until the pool matches the id count, e.g. 2 cells and 5 ids make
            // 3 clones; 5 cells and 3 ids make none, and the last two are hidden below.
            int num = itemPrefabList.Count;
            int count = itemIds.Count;
            while (num < count)
            {
                MiracleWelfareNeuServerDoubleLootItem miracleWelfareNeuServerDoubleLootItem = UnityEngine.Object.Instantiate(itemPrefab) as MiracleWelfareNeuServerDoubleLootItem;
                // Clones are parented to the grid with position and scale reset; the grid
                // reposition below lays them out.
                miracleWelfareNeuServerDoubleLootItem.transform.parent = grid.transform;
                miracleWelfareNeuServerDoubleLootItem.transform.localPosition = Vector3.zero;
                miracleWelfareNeuServerDoubleLootItem.transform.localScale = Vector3.one;
                miracleWelfareNeuServerDoubleLootItem.Init();
                itemPrefabList.Add(miracleWelfareNeuServerDoubleLootItem);
                num++;
            }
            int i = 0;
            for (int count2 = itemPrefabList.Count; i < count2; i++)
            {
                if (i < itemIds.Count)
                {
                    itemPrefabList[i].Show(itemIds[i], activityId, i);
                    itemPrefabList[i].SetCallBack(ClickItemCall);
                    itemPrefabList[i].gameObject.SetActive(true);
                }
                else
                {
                    itemPrefabList[i].gameObject.SetActive(false);
                }
            }
        }
        // Requested even when itemIds is null.
        grid.repositionNow = true;
    }

    public void ClickItemCall(uint[] param)
    {
        // The first element is treated as an item id, and zero opens nothing. The panel is
        // activated if needed and told to close other boxes before showing the consumable view.
        if (param[0] > 0)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)param[0]);
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
            {
                if (!m_BoxInfo.gameObject.activeInHierarchy)
                {
                    m_BoxInfo.gameObject.SetActive(true);
                }
                m_BoxInfo.ShowItemCloseOthers();
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
            });
        }
    }

    public void SetSelfActive(bool bState)
    {
        if (base.gameObject.activeSelf != bState)
        {
            base.gameObject.SetActive(bState);
        }
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Releases the bundle under the texture's name and clears the widget; does nothing when no
    /// texture is set.
    /// </summary>
    public void DestoryTexture(UITexture uiTexture)
    {
        if (uiTexture != null && uiTexture.mainTexture != null)
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(uiTexture.mainTexture.name, MiracleEnumType.TargetType.TEXTURE, false);
            uiTexture.mainTexture = null;
        }
    }

    private void OnDestroy()
    {
        // Set before the release so any load still pending discards its asset.
        isDestroyed = true;
        DestoryTexture(textureBg);
    }
}
