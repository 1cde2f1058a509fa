/*
 * Fills one entry in a list of buildable equipment items. On each call it caches any child widgets
 * not yet found, decides whether the item can be built by comparing a building level to a minimum,
 * and looks up item data by the first item id to set the icon and name. Buildable items get a
 * normal background and the given state text; others get a gray background and an unlock
 * requirement. The select highlight starts hidden, and callers reach it through OnClickSelect.
 */
using UnityEngine;
using Proto;

public class MiracleUIAllienceEquipBuildItem : MonoBehaviour {
    //图标
    private UISprite iconSpr;
    //背景
    private UISprite bgSpr;
    //选中
    private UISprite selectBgSpr;

    //名字
    private UILabel nameLab;
    //状态
    private UILabel stateLab;
    //解锁条件
    private UILabel unlockLab;

    //能不能建造
    [HideInInspector]
    public bool canBuild;

    /// <summary>
    /// Each child lookup by name runs only while its field is null, so repeat calls reuse the
    /// cached widgets.
    /// </summary>
    public void InitInfo(GuildEquipMakingInfo info, int buildLv, int minLv, string stateDes)
    {
        Transform parentTrans = transform;

        if (null == iconSpr)
        {
            iconSpr = parentTrans.Find("Sprite_WeaponsIcon").GetComponent<UISprite>();
        }

        if (null == bgSpr)
        {
            bgSpr = parentTrans.Find("Sprite_WeaponsBG").GetComponent<UISprite>();
        }

        if (null == selectBgSpr)
        {
            selectBgSpr = parentTrans.Find("Sprite_WeaponsBright").GetComponent<UISprite>();
            // Hidden only when first cached, so a highlight the caller turned on stays on across
            // later InitInfo calls.
            selectBgSpr.enabled = false;
        }

        if (null == nameLab)
        {
            nameLab = parentTrans.Find("Label_WeaponsName").GetComponent<UILabel>();
        }

        if (null == stateLab)
        {
            stateLab = parentTrans.Find("Label_State").GetComponent<UILabel>();
        }

        if (null == unlockLab)
        {
            unlockLab = parentTrans.Find("Label_Prompt").GetComponent<UILabel>();
        }

        //判断建造
        if (buildLv >= minLv)
        {
            canBuild = true;
        }
        else
        {
            canBuild = false;
        }

        // Only the first itemid entry is used; canBuild is already set, so the early return below
        // keeps that flag while the labels keep their earlier text.
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.itemid[0]);
        if (null == itemInfo)
        {
            DebugUtil.LogError("cant find item id " + info.itemid[0]);
            return;
        }

        ToolHelper.Instance.SetAtlasAndIconByIconType(itemInfo, iconSpr, 0);
        iconSpr.spriteName = itemInfo.icon;
        // The name text id depends on the item type: type 1 subtracts 100000 from nameID, type 11
        // adds 1060000 to itemId, and any other type leaves the name label unchanged.
        if (itemInfo.type == 1)
        {
            nameLab.text = MiracleLanguageManager.Instance.GetText(itemInfo.nameID - 100000); 
        }
        else if (itemInfo.type == 11)
        {
            nameLab.text = MiracleLanguageManager.Instance.GetText(itemInfo.itemId + 1060000); 
        }

        if (canBuild)
        {
            bgSpr.atlas = ToolHelper.Instance.ReplaceAtlasNormal(bgSpr.atlas);
            stateLab.text = stateDes;
            unlockLab.text = string.Empty;
        }
        else
        {
            stateLab.text = string.Empty;
            bgSpr.atlas = ToolHelper.Instance.ReplaceAtlasGray(bgSpr.atlas);
            
            // Text 845 is filled with the building's name and the required building level.
            GuildBuildingInfo buidlingInfo = InfoMgr<GuildBuildingInfo>.Instance.GetInfo(info.buildingId);
            unlockLab.text = MiracleLanguageManager.Instance.GetText(845,
                MiracleLanguageManager.Instance.GetSurfaceText(buidlingInfo.nameid),
                info.openBuildingLevel.ToString());
        }
    }

    /// <summary>
    /// Returns the highlight sprite without changing it; the caller sets its visibility.
    /// </summary>
    public UISprite OnClickSelect()
    {
        return selectBgSpr;
    }
}
