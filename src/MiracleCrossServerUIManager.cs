/*
 * Greys out a set of HUD sprites while the hero is on a cross-server map and restores them
 * afterwards. Start collects five fixed sprites by path, then every child of the function list
 * whose name contains "Btn_" and that has a UISprite. OnLevelWasLoaded reacts only when the scene
 * name changes: it records the hero's map id and calls SetUIState. SetUIState swaps each sprite's
 * atlas through ToolHelper and closes all panels on a cross-server map. The isGray flag makes the
 * restore run only after a grey-out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleCrossServerUIManager : MonoBehaviour
{
    private string lastLevelName = string.Empty;

    public List<UISprite> SpriteList = new List<UISprite>();

    /// <summary>
    /// Keeps its previous value when a scene loads with no hero online, so SetUIState then judges
    /// the old map.
    /// </summary>
    private int lastMapId = 0;

    /// <summary>
    /// True only between a grey-out and the next restore, so normal maps don't swap atlases that
    /// were never greyed.
    /// </summary>
    private bool isGray = false;

    // Use this for initialization
    public void Start()
    {
        SpriteList.Add(transform.FindChild("lefttop/UIHeadShow/HeadShowDeco01/UI_VipFrame/UI_VipLevel").GetComponent<UISprite>());

        SpriteList.Add(transform.FindChild("lefttop/UIHeadShow/HeadShowDeco01/UIHeadShowBG").GetComponent<UISprite>());

        SpriteList.Add(transform.FindChild("rbottom/UI_BottomWindow/HotKey_ItemBag/spr_target").GetComponent<UISprite>());

        SpriteList.Add(transform.FindChild("rbottom/UI_BottomWindow/HotKey_Sociality/spr_target").GetComponent<UISprite>());

        SpriteList.Add(transform.FindChild("rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_10_Magic").GetComponent<UISprite>());

        Transform tf = transform.FindChild("rtop/UI_LobbyMap/TopRight2Table/FunctionList");
        UISprite sprite = null;
        foreach (Transform node in tf)
        {
            if (node.name.Contains("Btn_"))
            {
                sprite = node.GetComponent<UISprite>();
                if (null != sprite)
                {
                    SpriteList.Add(sprite);
                }
            }
        }
    }

    public void OnDestroy()
    {
        SpriteList.Clear();       
    }

    public void OnLevelWasLoaded()
    {
        // Reloading the same scene name does nothing, so a map change inside one scene is not seen
        // here.
        if (Application.loadedLevelName != lastLevelName)
        {
            lastLevelName = Application.loadedLevelName;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                this.lastMapId = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
            }
            SetUIState();
        }
    }

    public void SetUIState()
    {
        // A map id with no BigMapInfo entry, including the initial 0, leaves the sprites as they
        // are.
        BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(this.lastMapId);
        if (bigMapInfo == null)
        {
            return;
        }
        if (Convert.ToBoolean(bigMapInfo.IsCrossServer) == true)
        {
            foreach (var item in SpriteList)
            {
                // Null entries are skipped, which covers sprites destroyed since Start.
                if (null != item)
                {
                    item.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(item.atlas);
                }
            }
            this.isGray = true;
            // Every open panel is closed on entering a cross-server map, not just the greyed HUD
            // entries.
            MiracleUIManager.Instance.CloseAllPanel();
        }
        else
        {
            if (this.isGray)
            {
                foreach (var item in SpriteList)
                {
                    if (null != item)
                    {
                        item.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(item.atlas);
                    }
                }
                this.isGray = false;
            }
        }
    }
}
