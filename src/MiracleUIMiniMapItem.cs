/*
 * Builds and drives one point on the minimap. IniMiniInfo caches the label, the point sprite and
 * the fly-boot child the first time, fills the name from NPC or monster data, stores the entry,
 * lets UpdatePointer pick the sprite from showfly, then places and activates the item.
 * ShowFlyBoots toggles the boot for showfly 1 and 4 entries. A click on the boot runs
 * ClickFlyBoot, which checks free transport or VIP rights and then calls DelayToGo. DelayToGo
 * retries through Invoke while task movement is blocked, then sends a fly transport request for
 * the stored entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 小地图的每个item.
/// </summary>
public class MiracleUIMiniMapItem : MonoBehaviour
{
    /// <summary>
    /// Destination sent to the server in DelayToGo, in map units after dividing the entry's posX
    /// and posY by 10000.
    /// </summary>
    private Vector2 targetPos;
    /// <summary>
    /// Cached from the game manager the first time DelayToGo gets past the movement check.
    /// </summary>
    private MiraclePlayerMoveController pointMove;

    [HideInInspector]
    public MiniMapInfo mapItemInfo;
    [HideInInspector]
    public GameObject flyBoot;

    UILabel nameLab;
    UISprite pointSpr;
    MapInfo mapInfo;

    /// <summary>
    /// 初始化地图小点信息
    /// </summary>
    /// <param name="info">MiniMapInfo</param>
    public void IniMiniInfo(MiniMapInfo info, MapInfo mapsInfo)
    {
        Transform childTrans = transform;
        // Components are looked up only on the first call, so an item set up again by later
        // IniMiniInfo calls keeps its references, and the click listener is attached once together
        // with the boot lookup.
        if (null == this.nameLab)
        {
            this.nameLab = childTrans.Find("Label").GetComponent<UILabel>();
        }
        if (null == this.pointSpr)
        {
            this.pointSpr = gameObject.GetComponent<UISprite>();
        }
        if (null == this.flyBoot)
        {
            this.flyBoot = childTrans.Find("FlyBoot").gameObject;
            UIEventListener.Get(this.flyBoot).onClick = ClickFlyBoot;
        }

        if (info.NPCType == 1)
        {
            mapsInfo.npcDatas.Find(delegate(NpcData data)
            {
                return data.id == info.NPCID;
            });
            // When showName is 0 or less the label is cleared, and the point sprite is left to
            // UpdatePointer.
            if (info.showName > 0)
            {
                this.nameLab.text = MiracleLanguageManager.Instance.GetText(InfoMgr<NpcInfo>.Instance.GetInfo(info.NPCID).nameLanID);
            }
            else
            {
                this.nameLab.text = string.Empty;
            }
        }
        else if (info.NPCType == 2)
        {
            MonsterInfo monster = InfoMgr<MonsterInfo>.Instance.GetInfo(info.NPCID);
            if (info.showName > 0)
            {
                // For monsters showName also drives the point sprite: shown with the name, hidden
                // without it, though UpdatePointer below may enable it again.
                if (this.pointSpr.enabled == false)
                {
                    this.pointSpr.enabled = true;
                }

                int level = monster.level;
                // A positive worldLv replaces the table level with the one matching the current
                // server level; if no range matches, GetWlEffectMonsterInfoLV gives 0 and the
                // label shows level 0.
                if (monster.worldLv > 0)
                {
                    level = GetWlEffectMonsterInfoLV(info.NPCID);
                }

                this.nameLab.text = MiracleLanguageManager.Instance.GetText(998, MiracleLanguageManager.Instance.GetText(monster.nameLanID), level.ToString());
            }
            else
            {
                if (this.pointSpr.enabled == true)
                {
                    this.pointSpr.enabled = false;
                }

                this.nameLab.text = string.Empty;
            }
        }

        // mapItemInfo must be set before UpdatePointer, which reads showfly and NPCType from it.
        this.mapItemInfo = info;

        UpdatePointer();

        this.mapInfo = mapsInfo;

        // Pos holds local x and y in the minimap's space; z stays 0.
        transform.localPosition = new Vector3(info.Pos[0], info.Pos[1], 0);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 更新是否显示飞行, 飞行图标
    /// </summary>
    public void UpdatePointer()
    {
        // showfly codes as handled here: 1 and 4 show the boot with the quick-move mark, 2 shows
        // an NPC or monster point by NPCType, 0 hides the sprite, 3 shows the high-exp mark; any
        // other value leaves the sprite as it was.
        bool isShowFlyboot = mapItemInfo.showfly == 1 || mapItemInfo.showfly == 4;
        this.flyBoot.SetActive(isShowFlyboot);

        if (isShowFlyboot)
        {
            if (this.pointSpr.enabled == false)
            {
                this.pointSpr.enabled = true;
            }
            // The name comparison skips MakePixelPerfect when the sprite is already right, so
            // repeated calls don't resize it again.
            if (!pointSpr.spriteName.Equals("UI_QuicklyMoveMark", System.StringComparison.Ordinal))
            {
                this.pointSpr.spriteName = "UI_QuicklyMoveMark";
                this.pointSpr.MakePixelPerfect();
            }
        }
        else if (mapItemInfo.showfly == 2)
        {
            if (this.pointSpr.enabled == false)
            {
                this.pointSpr.enabled = true;
            }
            // An NPCType other than 1 or 2 keeps the current sprite name while still enabling the
            // sprite.
            if (mapItemInfo.NPCType == 1)
            {
                if (!pointSpr.spriteName.Equals("UI_NPCPoint", System.StringComparison.Ordinal))
                {
                    this.pointSpr.spriteName = "UI_NPCPoint";
                    this.pointSpr.MakePixelPerfect();
                }
            }
            else if (mapItemInfo.NPCType == 2)
            {
                if (!pointSpr.spriteName.Equals("UI_MonsterPoint", System.StringComparison.Ordinal))
                {
                    this.pointSpr.spriteName = "UI_MonsterPoint";
                    this.pointSpr.MakePixelPerfect();
                }
            }
        }
        else if (mapItemInfo.showfly == 0)   // 不显示图标
        {
            if (this.pointSpr.enabled == true)
            {
                this.pointSpr.enabled = false;
            }
        }
        else if (mapItemInfo.showfly == 3)  // 高倍经验
        {
            if (this.pointSpr.enabled == false)
            {
                this.pointSpr.enabled = true;
            }
            // Unlike the other cases, this one reassigns and resizes the sprite on every call.
            this.pointSpr.spriteName = "HighExpMark";
            this.pointSpr.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 通过服务器给的怪物id信息 获取 燃灭 影响后的 实际怪物等级
    /// </summary>
    /// <param name="monsterID"></param>
    public int GetWlEffectMonsterInfoLV(int monsterID)
    {
        int level = 0;
        // Returns the level of the first entry, in dictionary enumeration order, whose monsterId
        // matches and whose inclusive server-level range contains the hero's ServerLevel; for
        // example ServerLevel 55 matches an entry with minSlevel 50 and maxSlevel 60. With no
        // match the result is 0.
        foreach (KeyValuePair<int, WlEffectMonsterInfo> keyValuePair in InfoMgr<WlEffectMonsterInfo>.Instance.InfoDic)
        {
            if (keyValuePair.Value.monsterId == monsterID)
            {
                  if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= keyValuePair.Value.minSlevel
                      && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= keyValuePair.Value.maxSlevel)
                  {
                    level = keyValuePair.Value.level;
                    break;
                  }
            }
        }
        return level;
    }

    /// <summary>
    /// 显示或隐藏飞鞋
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowFlyBoots(bool isShow)
    {
        // Entries with any other showfly value ignore the call entirely.
        if (mapItemInfo.showfly == 1 || mapItemInfo.showfly == 4)
        {
            flyBoot.SetActive(isShow);
            if (isShow)
            {
                if (!pointSpr.spriteName.Equals("UI_QuicklyMoveMark", System.StringComparison.Ordinal))
                {
                    this.pointSpr.spriteName = "UI_QuicklyMoveMark";
                    this.pointSpr.MakePixelPerfect();
                }
            }
            else
            {
                // When the boot is hidden, a showfly 1 item falls back to the monster point and a
                // showfly 4 item to the high-exp mark.
                if (mapItemInfo.showfly == 1 && !pointSpr.spriteName.Equals("UI_MonsterPoint", System.StringComparison.Ordinal))
                {
                    this.pointSpr.spriteName = "UI_MonsterPoint";
                    this.pointSpr.MakePixelPerfect();
                }
                else if (this.mapItemInfo.showfly == 4 && !this.pointSpr.spriteName.Equals("HighExpMark", System.StringComparison.Ordinal))
                {
                    this.pointSpr.spriteName = "HighExpMark";
                    this.pointSpr.MakePixelPerfect();
                }
            }
        }
    }

    /// <summary>
    /// 点击飞鞋按钮
    /// </summary>
    /// <param name="go"></param>
    public void ClickFlyBoot(GameObject go)
    {
        // && binds tighter than ||, so this reads: transport is free, or the hero has VIP info
        // granting map transport.
        if (mapItemInfo.transFree == 0 ||
            Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.mapTrans > 0)
        {
            // The main map is closed right after the transport attempt starts, even when DelayToGo
            // has only scheduled retries.
            this.DelayToGo();
            MiracleUIMainMap mainMap = MiracleUIManager.Instance.GetUIRoot<MiracleUIMainMap>(MiracleEnumType.UIType.UIMap);
            if (null != mainMap)
            {
                mainMap.CloseMainMap(null);
            }
        }
        else
        {
            // 获得 最小等级 能够飞行 的 VIP
            int vipLevel = 0;
            // Picks an entry granting map transport so its id can be named in the tip; the first
            // one found in enumeration order wins, and 0 is shown if none grants it.
            foreach (KeyValuePair<int, VipPrivilegeInfo> keyValuePair in InfoMgr<VipPrivilegeInfo>.Instance.InfoDic)
            {
                if (keyValuePair.Value.mapTrans > 0)
                {
                    vipLevel = keyValuePair.Value.id;
                    break;
                }
            }
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5702, vipLevel.ToString()), true, false);
        }
    }

    /// <summary>
    /// Delays to go.
    /// </summary>
    public void DelayToGo()
    {
        // PrepareToTransport runs on every attempt, each retry included, before TaskCanMove is
        // asked.
        MiracleTaskMoveControl.Instance.PrepareToTransport(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
        if (MiracleTaskMoveControl.Instance.TaskCanMove() == false)
        {
            // While movement is blocked, three retries are scheduled, so delayTimes needs at least
            // three entries. A retry that is still blocked, with none pending, schedules three more.
            if (this.IsInvoking("DelayToGo"))
                return;
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[0]);
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[1]);
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[2]);
            return;
        }

        // Once movement is allowed, any leftover retries are cancelled, so this attempt sends the
        // request only once.
        if (IsInvoking("DelayToGo"))
        {
            CancelInvoke("DelayToGo");
        }

        if (null == pointMove)
        {
            pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        // The controller is enabled before Stop, then left enabled only when the joystick is not
        // in use; the player's NavMeshAgent is switched off before the request goes out.
        if (pointMove.enabled == false)
        {
            pointMove.enabled = true;
        }

        pointMove.Stop();
        pointMove.enabled = !MiracleGameManager.Instance.IsUseJoyStick;
        MiracleGameManager.Instance.m_player.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;

        if (mapItemInfo.showfly == 1 || mapItemInfo.showfly == 4) // 如果是怪物的小地图点, 传送到该怪物位置
        {
            // Entry coordinates are stored scaled by 10000, so posX 1250000 becomes 125.0.
            targetPos = new Vector2(mapItemInfo.posX / 10000f, mapItemInfo.posY / 10000f);
        }
        DebugUtil.Log("use fly boot " + targetPos.ToString());
        // Records whether this transport targets a monster (NPCType 2), for the move control to
        // read.
        MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = (mapItemInfo.NPCType == 2) ? true : false;
        MiracleUIManager.Instance.OpenFlower();

        Proto.RoleTransportType canwang = Proto.RoleTransportType.RoleTransportType_Fly;
        // The request carries the hero's current map id, the entry ID and the Fly transport type
        // along with the target position.
        MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(targetPos, (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId, mapItemInfo.ID, canwang);
    }
}
