/*
 * Handles the server's item, equipment, suit, temporary-bag, in-instance loot, death, revival and
 * buff messages as methods of the MiracleGlobal MonoBehaviour. Each handler wraps the message
 * bytes in a MemoryStream and turns them into a protobuf command with Serializer.Deserialize. It
 * then writes the values into shared singletons, which are MiracleHero's online role and its
 * BackPack, and MiracleData's role, monster and item maps. Views are told afterwards, through
 * MiracleEventCenter events, static callbacks or direct panel calls, so listeners read the new
 * state. DeadNtf starts the DeathEvent coroutine by name and ReliveMsg stops it by that same name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;
using enum2int;
using Proto;
using WellFired;
using Newtonsoft.Json;

public partial class MiracleGlobal : MonoBehaviour
{
    #region 物品仓库相关协议
    
    //职业换装备通知
    private void OccChangeEquipNtf(Net.NetMsg msg)
    {
        // msg.data is the raw protobuf payload; the using block disposes the stream when the
        // handler leaves, including on the early returns below.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemOccChangeEquipNtf res = Serializer.Deserialize<CmdItemOccChangeEquipNtf>(ms);
            // Only roles already known to MiracleData are updated; a notice for an unknown role id
            // is dropped without any log.
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(res.roleId))
            {
                MiracleNetRole netRole = Singleton<MiracleData>.Instance.roles[res.roleId];
                // The loop walks the role's own equip slots, not the message. Slots the message
                // omits are reset, and message entries for slots the role lacks are ignored.
                for (int i = 0; i < netRole.mapRoleBodyEquips.Count; i++)
                {
                    uint pos = netRole.mapRoleBodyEquips[i].pos;
                    // res.pos and res.infoId are parallel lists, so the same index gives a slot
                    // and its item. For example, pos [3,5] with infoId [101,202]: the slot with
                    // pos 5 finds index 1 and takes 202.
                    int index = res.pos.IndexOf(pos); //消息传的数组是positon+值的。
                    if (index != -1)
                    {
                        uint value = res.infoId[index];
                        // The uint from the message is cast to int because infoId on the slot is
                        // an int.
                        netRole.mapRoleBodyEquips[i].infoId = (int) value;
                    } else
                    {
                        //默认值是0
                        netRole.mapRoleBodyEquips[i].infoId = 0;
                    }
                }
            }
        }

    }

    //增加背包格子数 假人不用该协议
    private void ItemBagSizeNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemAddItemBagSizeNtf res = Serializer.Deserialize<CmdItemAddItemBagSizeNtf>(ms);
            // unlocktimes and size are overwritten with the server's values, not incremented; size
            // takes the total reported in currSize.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unlocktimes = res.addBagSizeCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size = res.currSize;
            // Published after both BackPack fields are set, so subscribers read the new size; the
            // event carries the whole response.
            MiracleEventCenter.Instance.Publish<MiracleBagSizeNtf>(null, new MiracleBagSizeNtf(res));
        }
    }

    //使用物品 通知信息
    private void ItemUseRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemUseRes res = Serializer.Deserialize<CmdItemUseRes>(ms);
            // The item's config is looked up by the id in the response; an id with no config ends
            // the handler with no UI reaction.
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(res.infoId);
            if (info == null)
            {
                return;
            }
            // The config's useType picks the reaction; effect types not listed here do nothing.
            switch ((ItemEffectType)info.useType)
            {
                    case ItemEffectType.ItemEffectType_PVPInsAddJoinTimes:
                    case ItemEffectType.ItemEffectType_ActivityInsAddJoinTimes:
                    // Both join-times item types show the same tip, text 1162.
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1162),true);
                    // Each link is checked in turn because the game manager, its GameUI or the
                    // event tips panel can be absent, and the split-time refresh is skipped then.
                    if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
                    {
                        MiracleGameManager.Instance.GameUI.m_EventTips.NewSplitTime();
                    }
                    break;
                case ItemEffectType.ItemEffectType_AddHorseSkin:
                    MiracleEventCenter.Instance.Publish<MiracleRefreshHorseSkinEvent>(null, new MiracleRefreshHorseSkinEvent());
                    break;
                // LevelBreakThough is listed only to end with no action, like any unlisted type.
                case ItemEffectType.ItemEffectType_LevelBreakThough:
                    break;
            }
        }
    }

    //身上装备刷新通知
    private void UpdateEquipPanelInfo(int occupation, bool updatemodel)
    {
        //刷新装备清单面板
        MiracleEventCenter.Instance.Publish<MiracleBodyItemEvt>(null, new MiracleBodyItemEvt(occupation, updatemodel));
    }

    //刷新人物模型
    private void UpdatePlayerModel(Proto.BodyPosition bodyPos, MiracleItemInfo data, OccupationInfo info, bool safe)
    {
        // The main player's customization and animator are read with no null check, so the caller
        // needs the main player to exist.
        MiracleCharacterCustomization customization = MiracleGameManager.Instance.MainPlayerCharacterCustomization;
        customization.Replace(bodyPos, data, info, safe);
        MiraclePlayerAnimatorController animator = MiracleGameManager.Instance.MainPlayerAnimatorController;
        // The weapon position is reset with false first, then set from the current state. The
        // second value is (Swim and not Safe and Walk) or Safe. For example, Safe false, Swim
        // true, Walk true gives true, and Safe false, Swim true, Walk false gives false.
        animator.ResetWeaponPos(false);
        animator.ResetWeaponPos(animator.Swim && !animator.Safe && animator.Walk || animator.Safe);
    }

    //整理物品返回
    private void ItemSortRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemSortRes res = Serializer.Deserialize<CmdItemSortRes>(ms);
            // A new dictionary keyed by the new positions is built and swapped in afterwards, so
            // the old map can still be searched by old position during the loop.
            Dictionary<uint, MiracleItemInfo> dic = new Dictionary<uint, MiracleItemInfo>();
            // res.oldPos, res.itemId and res.num are parallel lists indexed by n; the loop length
            // comes from oldPos.
            int i = res.oldPos.Count;
            // pos is the next compact slot and rises only for kept items, so the sorted bag fills
            // slots 0, 1, 2 and so on without gaps.
            uint pos = 0;
            for (int n = 0; n < i; n++)
            {
                // An old position with no item on the client is skipped and uses no slot.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(res.oldPos[n]))
                {
                    // A count of zero removes the item, and it is not carried into the new
                    // dictionary.
                    if (res.num[n] == 0)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Remove(res.oldPos[n]);
                    }
                    else
                    {
                        // The existing MiracleItemInfo object is reused and relabelled, so any
                        // other holder of this reference sees the new id, count and pos. For
                        // example, oldPos [4,7,9] with num [2,0,5]: the item at 4 gets pos 0, the
                        // item at 7 is dropped, and the item at 9 gets pos 1.
                        MiracleItemInfo backitem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[res.oldPos[n]];
                        backitem.itemId = res.itemId[n];
                        backitem.count = res.num[n];
                        backitem.pos = pos;
                        dic.Add(backitem.pos, backitem);
                        ++pos;
                    }
                }
            }
            // Clear empties the old dictionary object before the reference is replaced, so anyone
            // still holding the old map sees it empty.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic = dic;

            // Only one view is refreshed: the warehouse backpack when it is active, otherwise the
            // lotto turntable backpack through its static callback.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
            {
                MiracleUIBackPack ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
                if (ui != null)
                {
                    ui.SortPackGrid();
                }
            }
            else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILotto))
            {
                if(MiracleUITurntableBackPack.OnPackBagTidy != null)
                {
                    MiracleUITurntableBackPack.OnPackBagTidy();//整理
                }
            }
        }
    }

    //点击显示装备勾选
    private void ItemSuitClickNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemSuitClickNtf res = Serializer.Deserialize<CmdItemSuitClickNtf>(ms);
            // The stored enhance, power-on and equip levels are all overwritten from the notice.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.enhanceLvl = res.enhanceLvl;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.poweronLvl = res.poweronLvl;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.equipLvl = res.equipLvl;
            // When the current strength computed by ToolHelper exceeds the stored enhance level,
            // the first-reach flag is set. This handler only ever sets it to true.
            if (Singleton<ToolHelper>.Instance.GetCurStrength(null) > Singleton<MiracleHero>.Instance.OnLineHeroRole.enhanceLvl)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstReach_enhancel = true;
            }
            // Same check for power-on, comparing GetCurEnhance with poweronLvl.
            if (Singleton<ToolHelper>.Instance.GetCurEnhance(null) > Singleton<MiracleHero>.Instance.OnLineHeroRole.poweronLvl)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstReach_poweron = true;
            }
        }
    }

    //战略战力装备阶级返回
    private void ItemSuitClickRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemSuitClickRes res = Serializer.Deserialize<CmdItemSuitClickRes>(ms);
            // res.type picks which level receives res.lvl: 1 is enhance, 2 is power-on, 3 is
            // equip. Any other value changes nothing.
            if (res.type == 1)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.enhanceLvl = res.lvl;
            }
            else if(res.type == 2)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.poweronLvl = res.lvl;
            }
            else if (res.type == 3)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.equipLvl = res.lvl;
            }
        }
    }

    //物品自动回收装备开关
    private void ItemEquipAutoRebackRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemSetAutoRecoverFlagRes res = Serializer.Deserialize<CmdItemSetAutoRecoverFlagRes>(ms);
            // This response and ItemEquipAutoRebackNtf both copy bOpen into isRebackEquip, so
            // whichever message arrives last decides the flag.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.isRebackEquip = res.bOpen;
        }
    }

    //物品自动回收装备开关通知
    private void ItemEquipAutoRebackNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemAutoRecoverGarbageNtf res = Serializer.Deserialize<CmdItemAutoRecoverGarbageNtf>(ms);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.isRebackEquip = res.bOpen;
        }
    }
    #endregion

    #region 套装相关协议

    //鉴定套装 协议回调
    public void OnItemIdentifyRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemIdentifySuitItemRes res = Serializer.Deserialize<CmdItemIdentifySuitItemRes>(ms);
            // The log text uses rich-text color tags; no client data is changed by this handler.
            DebugUtil.Log(string.Format("<color=yellow>OnItemIdentifyRes pos:{0} suitId：{1}</color>", res.pos, res.suitid));
            // All UI work happens only while the player info panel is active; otherwise the result
            // is only logged.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
            {
                if (MiracleUISuitManager.OnIdentitySuitCallback != null)
                {
                    // The static callback receives the slot position and the identified suit id.
                    MiracleUISuitManager.OnIdentitySuitCallback(res.pos, res.suitid);
                }
                //更新提示
                MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                //刷新红点,主要是处理更换穿戴装备的更新
                MiracleUIPlayerInfo tempUi = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                // GetUIRoot can return null, so the red-dot refresh is guarded.
                if (tempUi != null)
                {
                    tempUi.RefreshState();
                }
            }
        }
    }
    //替换套装 协议回调
    public void OnReplaceSuitRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemReplaceSuitItemRes res = Serializer.Deserialize<CmdItemReplaceSuitItemRes>(ms);
            DebugUtil.Log(string.Format("<color=yellow>OnReplaceCallBack->pos:{0} suitId:{1}</color>", res.pos, res.suitid));
            // Only the current occupation's body items are searched. That occupation needs an
            // entry in OccBodyItemDic, because the dictionary indexer throws KeyNotFoundException
            // otherwise.
            foreach (var keyValue in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation])
            {
                // Every body item whose pos matches gets the new suit id; this data update happens
                // whether or not the panel is open.
                if (keyValue.Value.pos == res.pos)
                {
                    keyValue.Value.suitId = res.suitid;
                }
            }
            // The panel callback runs only while the player info panel is active.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
            {
                if (MiracleUISuitManager.OnReplaceSuitCallback != null)
                {
                    MiracleUISuitManager.OnReplaceSuitCallback(res.pos, res.suitid);
                }
            }
        }
    }
    #endregion
    //附灵
    public void ItemEquipEnchanceRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemEquipEnchanceRes res = Serializer.Deserialize<CmdItemEquipEnchanceRes>(ms);
            Proto.BodyPositionData bodytemp = null;
            // TryGetValue leaves bodytemp null when the body position is missing, and the handler
            // then returns without publishing anything.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.TryGetValue(res.bodyPos, out bodytemp);
            if (bodytemp == null)
            {
                return;
            }
            // The enchant level and its end time are overwritten from the response.
            bodytemp.attrlvl = res.lvl;
            bodytemp.endtime = res.endtime;
            // BodyPositionData is a reference type, since it is assigned null, so the stored
            // object has already changed; this line stores it again under its own bodyPos key.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[bodytemp.bodyPos] = bodytemp;
            // The event is published for every successful update, before and apart from the panel
            // check below.
            MiracleEventCenter.Instance.Publish(null, new MiracleEquipEnchanceUpdateEvt());
            // The refresh needs the panel enabled and its suit manager object active in the
            // hierarchy; otherwise only the event above reports the change.
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
            {
                MiracleUIPlayerInfo playerInfoui = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (playerInfoui != null && playerInfoui.m_suitManager.gameObject.activeInHierarchy)
                {
                    playerInfoui.RefreshState();
                    MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();                    
                }
            }
        }
    }
    #region 时装相关协议
    //幻化时装装备（卸除一般装备即穿上幻化装备（底层数据处理））
    public void EquipCharmDressUnloadNormals(int dressId, bool noNeedCheck = false)
    {
        MiracleItemInfo CurCharmDress = new MiracleItemInfo();
        // The occupation config comes from the online role's current occupation and is passed on
        // to the customization.
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        MiracleCharacterCustomization cstm = MiracleGameManager.Instance.MainPlayerCharacterCustomization;
        // Without a main player customization, the method logs an error and does nothing.
        if (cstm == null)
        {
            Debug.LogError("没有找到主角的MainPlayerCharacterCustomization");
            return;
        }
        // The dress replaces the armor position. The flag passed is true when the hero is safe or
        // mounted, and noNeedCheck is forwarded unchanged.
        cstm.CharmDressReplaceEquips(BodyPosition.BodyPosition_Armor, dressId, info, Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe || Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount,
            noNeedCheck);
    }
    /// <summary>
    /// Restores the normal look by rebuilding the whole character from the current occupation's
    /// body items, using the same safe-or-mounted flag. It expects the customization and the
    /// occupation's OccBodyItemDic entry to exist.
    /// </summary>
    public void UnloadCharmDressRestoreNormals(bool noNeedCheck = false)
        {
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        MiracleCharacterCustomization cstm = MiracleGameManager.Instance.MainPlayerCharacterCustomization;
        var OccBodyItemDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
        cstm.CreateCharacter(OccBodyItemDic, info, Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe || Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount, null,
            noNeedCheck);
    }
    #endregion


    #region 临时背包相关协议

    /// <summary>
    /// 临时背包数据
    /// </summary>
    /// <param name="msg"></param>
    private void ItemTempBagNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemTempBagNtf res = Serializer.Deserialize<CmdItemTempBagNtf>(ms);
            // The static list is cleared and refilled, so it mirrors the server's latest temporary
            // bag; an empty TempBag leaves it empty.
            MiracleUILotto.TempItemBag.Clear();
            MiracleUILotto.TempItemBag.AddRange(res.TempBag);
            DebugUtil.Log("MiracleUILotto.TempItemBag:" + MiracleUILotto.TempItemBag.Count);
            if (MiracleUITurntableBackPack.OnItemTempBagNtfCallBack != null)
            {
                // The callback receives the shared static list itself, so a listener sees later
                // replacements of its contents.
                MiracleUITurntableBackPack.OnItemTempBagNtfCallBack(MiracleUILotto.TempItemBag);
            }

            // The lotto red point is refreshed after the list is replaced, so it reads the new
            // contents.
            if (MiracleUIFunction.OnLottoRedPointChanged != null)
            {
                MiracleUIFunction.OnLottoRedPointChanged();
            }
        }
    }


    /// <summary>
    /// 批量使用临时背包物品返回
    /// </summary>
    /// <param name="msg"></param>
    private void TempBagBatchItemRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The response is read but only the red point is refreshed. In this file
            // MiracleUILotto.TempItemBag is replaced only by ItemTempBagNtf and
            // ItemTempBagSortItemRes.
            CmdItemTempBagBatchItemRes res = Serializer.Deserialize<CmdItemTempBagBatchItemRes>(ms);
            if (MiracleUIFunction.OnLottoRedPointChanged != null)
            {
                MiracleUIFunction.OnLottoRedPointChanged();
            }
        }
    }

    /// <summary>
    /// 使用临时背包部分物品返回
    /// </summary>
    /// <param name="msg"></param>
    private void ItemTempBagSingleItemRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // As with the batch response, only the lotto red point is refreshed here.
            CmdItemTempBagSingleItemRes res = Serializer.Deserialize<CmdItemTempBagSingleItemRes>(ms);
            if (MiracleUIFunction.OnLottoRedPointChanged != null)
            {
                MiracleUIFunction.OnLottoRedPointChanged();
            }
        }
    }

    /// <summary>
    /// 整理临时背包返回
    /// </summary>
    /// <param name="msg"></param>
    private void ItemTempBagSortItemRes(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdItemTempBagSortItemRes res = Serializer.Deserialize<CmdItemTempBagSortItemRes>(ms);
            // The sorted contents replace the list before the tidy callback runs. Unlike
            // ItemTempBagNtf, no red-point refresh follows.
            MiracleUILotto.TempItemBag.Clear();
            MiracleUILotto.TempItemBag.AddRange(res.TempBag);
            if (MiracleUITurntableBackPack.OnTidyTempBagCallback != null)
            {
                MiracleUITurntableBackPack.OnTidyTempBagCallback();
            }
        }
    }



    #endregion


    #region 副本内拾取物品

    //拾取物品
    void PickItem(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdLootPickItemRes res = Serializer.Deserialize<CmdLootPickItemRes>(ms);
            // Each id in res.id is one picked item, handled in list order.
            for (int i = 0; i < res.id.Count; i++)
            {
                if (Singleton<MiracleData>.Instance.itemsModel.ContainsKey(res.id[i]))//不知道为什么有时候会找不到key
                {
                    MiracleItemTrigger trigger = null;
                    // A trigger already registered in MiracleData is reused; otherwise one is
                    // taken from the model's GameObject through GetComponentNeed.
                    if (Singleton<MiracleData>.Instance.itemTriggers.ContainsKey(res.id[i]))
                    {
                        trigger = Singleton<MiracleData>.Instance.itemTriggers[res.id[i]];
                    }
                    else
                    {
                        GameObject tempGo = Singleton<MiracleData>.Instance.itemsModel[res.id[i]].gameObject;
                        trigger = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemTrigger>(tempGo);
                    }
                    // FlytoPlayer is called on the trigger before the item's effect child is
                    // removed.
                    trigger.FlytoPlayer();//把之前飞的代码迁到这边
                    //如果获得的物品还有光效  就删除光效
                    if (Singleton<MiracleData>.Instance.itemsModel[res.id[i]].gameObject.transform.FindChild("effect") != null)
                    {
                        // Only the child named effect is destroyed here; the item model itself is
                        // left in place.
                        Singleton<ToolHelper>.Instance.DestroyGameObject(
                            Singleton<MiracleData>.Instance.itemsModel[res.id[i]].transform.FindChild("effect").gameObject, false);
                    }
                }
            }
            // After the picked items are handled, the ids in res.nullIDs are passed to
            // ItemRemoveInGame.
            ItemRemoveInGame(res.nullIDs);
        }
    }

    //物品改变拥有者的通知
    void UpdateItemOwnerNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdLootUpdateItemNtf res = Serializer.Deserialize<CmdLootUpdateItemNtf>(ms);
            // res.id and res.ownerId are parallel lists, so item i gets owner i. Items without a
            // registered trigger are skipped.
            for (int i = 0; i < res.id.Count; i++)
            {
                if (Singleton<MiracleData>.Instance.itemTriggers.ContainsKey(res.id[i]))
                {
                    MiracleItemTrigger trigger = Singleton<MiracleData>.Instance.itemTriggers[res.id[i]];
                    trigger.ownid = res.ownerId[i];
                }
            }
        }
    }
    #endregion


    #region 复活与死亡

    //复活
    void ReliveMsg(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdReliveRes res = Serializer.Deserialize<CmdReliveRes>(ms);
            // The own hero and other roles take separate paths; only the own hero's path touches
            // panels, tasks and the death coroutine.
            if (res.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTips);//关闭界面
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie = false;
                MiraclePlayerAnimatorController tempAnimator = MiracleGameManager.Instance.MainPlayerAnimatorController;
                // HP is set back to the role's MaxHp; the other two arguments are passed as zero.
                Singleton<MiracleData>.Instance.SetPlayerHp(res.roleId, (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp, 0, 0);
                tempAnimator.DeathClear();
                // StopCoroutine with a string stops the DeathEvent started by DeadNtf with
                // StartCoroutine("DeathEvent", ...) on this MonoBehaviour. Unity matches
                // string-started coroutines only by name.
                StopCoroutine("DeathEvent");
                // Relive is set after DeathClear so the animator leaves the death state first.
                tempAnimator.Relive = true;
                MiracleGameManager.Instance.isNewRelive = true;
                if (MiracleGameManager.Instance.GameUI != null)
                {
                    MiracleGameManager.Instance.GameUI.idleTime = 0;
                }
                // Any automatic task movement is stopped on revival.
                MiracleTaskMoveControl.Instance.StopTask();
                // An active Pandora hang is switched off in the UI and its manager is stopped.
                if (MiracleGameManager.Instance.GameUI.IsPandoraHang())
                {
                    MiracleGameManager.Instance.GameUI.PandoraHang(false);
                    MiraclePandoraControlManager.Instance.StopPandora();
                }
                //活动内死亡界面
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTipsInCopy);
                
                // The spirit object is shown again only when it exists and the hero is not in a
                // story.
                if (SpiritRotateAround.Instance && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
                {
                    SpiritRotateAround.Instance.gameObject.SetActive(true);
                }
                // Tip 20030 is shown, formatted with the ticket count, only when the revive used
                // tickets.
                if (res.useTicketNum > 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(20030, new object[] { res.useTicketNum }));
                }
            }
            else
            {
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(res.roleId))
                {
                    MiracleNetRole tempRole = Singleton<MiracleData>.Instance.roles[res.roleId];
                    tempRole.isHeroDie = false;
                    Transform tempTransform = null;
                    // The animator is reset only when the role has a model; otherwise
                    // tempTransform stays null.
                    if (Singleton<MiracleData>.Instance.rolesModel.TryGetValue(res.roleId, out tempTransform))
                    {
                        MiraclePlayerAnimatorController tempAnimator = tempTransform.GetComponent<MiraclePlayerAnimatorController>();
                        tempAnimator.DeathClear();
                        tempAnimator.Relive = true;
                    }
                    // HP is restored even when the role has no model.
                    Singleton<MiracleData>.Instance.SetPlayerHp(res.roleId, (uint)tempRole.MaxHp, 0, 0);
                    // The HUD is added again only when the model carries a MiracleHudInfo
                    // component.
                    MiracleHudInfo info = tempTransform != null ? tempTransform.gameObject.GetComponent<MiracleHudInfo>() : null;
                    if (null != info)
                    {
                        MiracleGameManager.Instance.AddPlayerHUD(tempRole, info);
                    }
                }
            }
        }
    }

    //死亡
    void DeadNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdReliveDeadNtf res = Serializer.Deserialize<CmdReliveDeadNtf>(ms);
            if (res.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie = true;

                // BloodBreath is given a callback that stops the breathing effect when it receives
                // a non-null object.
                MiracleGameManager.Instance.BloodBreath(x =>
                {
                    if(x != null)
                    {
                        x.StopPlayBreathing();
                    }
                });

                // Interaction UI is hidden at once for the own hero.
                MiracleEventSystem.RaiseImmediateHideInteractionUI();
            }
            else
            {
                // Other roles are marked dead and their head display hidden only when MiracleData
                // knows them.
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(res.roleId))
                {
                    MiracleNetRole tempRole = Singleton<MiracleData>.Instance.roles[res.roleId];
                    tempRole.isHeroDie = true;
                    MiracleEventSystem.RaiseHidePlayerHeadShow(res.roleId);
                }
            }
            // The coroutine is started for every notice, even for unknown roles, and DeathEvent
            // itself acts only for the own hero. Starting it by name lets ReliveMsg stop it.
            StartCoroutine("DeathEvent", res);
            // The delayed auto-hang is cancelled only for the own hero and only when GameUI
            // exists.
            if (res.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                if (MiracleGameManager.Instance.GameUI != null)
                    MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
            }
        }
    }

    private void OnCmdRelive_DataNtf(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdReliveDataNtf res = Serializer.Deserialize<CmdReliveDataNtf>(ms);
            // The revive counters are copied as given; DeathEvent reads freeReliveTimes from here.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.reliveTimes = res.reliveTimes;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.freeReliveTimes = res.freeReliveTimes;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.freeReliveTime = res.freeReliveTime;
        }
    }

    /// <summary>
    /// DeathEvent is an iterator so it can be started as a coroutine. It contains only yield break,
    /// so its work runs in the first step when StartCoroutine begins it.
    /// </summary>
    IEnumerator DeathEvent(CmdReliveDeadNtf ntf)
    {
        UInt32 roleId = ntf.roleId;
        // If loadAwakeCamp is null, the coroutine ends with no panel.
        if (fate2017_village_jingyu.game_mainui.loadAwakeCamp == null)
        {
            yield break;
        }
        // Only the own hero gets the death panel. It opens through ShowDeathTips, as at a reconnect, whose ShowBox gives it
        // its map's revive modes (BigMapInfo.reliveType), which its exit and countdown read; the dead notice names no killer.
        if (roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
        {
            // The map config comes from the hero's current mapId and is handed to ShowDeathTips.
            BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            // Both branches call ShowDeathTips with the same arguments, so the free revive count
            // does not change what is shown here.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.freeReliveTimes > 0)
            {//还有免费的复活次数
                ShowDeathTips(mapInfo, string.Empty);
                yield break;
            }
            else
            {
                ShowDeathTips(mapInfo, string.Empty);
            }
        }
    }
    #endregion


    #region Buff相关协议
    /// <summary>
    /// A buff notice can name a role, a monster or both; each non-zero id is handled on its own,
    /// with its own CBuffData.
    /// </summary>
    private void BuffAddMsg(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdBuffAddNtf res = Serializer.Deserialize<CmdBuffAddNtf>(ms);
            DtoBuff buff = res.buff;

            // A roleId of zero means no role is targeted.
            if (res.roleId != 0)
            {
                if (res.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    // A separate CBuffData is built for each target, so the game manager and the
                    // buff controller work on one shared object per target.
                    CBuffData data = new CBuffData(buff);
                    if (MiracleGameManager.Instance != null)
                    {
                        MiracleGameManager.Instance.BuffAddMsg(MiracleEnumType.ActorEnum.MainRole, res.roleId, data);
                    }
                    // The main player's buff controller gets the buff only when the player object
                    // and its controller exist.
                    if (MiracleGameManager.Instance.m_player != null)
                    {
                        MiracleBuffController tempBuff = MiracleGameManager.Instance.MainPlayerBuffController;
                        if (tempBuff != null)
                        {
                            tempBuff.AddBuff(0, data);
                        }
                    }
                    // Buff ids 10001 to 10004 show tips 6783 to 6786, each formatted with that
                    // buff config's param2. A missing config skips the tip, and other ids show
                    // nothing.
                    switch (data.buffId)
                    {
                        case 10001:
                            BuffInfo tempBuffInfo = InfoMgr<BuffInfo>.Instance.GetInfo(data.buffId);
                            if (tempBuffInfo == null) break;
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6783, new object[] { tempBuffInfo.param2 }));
                            break;
                        case 10002:
                            BuffInfo tempBuffInfo2 = InfoMgr<BuffInfo>.Instance.GetInfo(data.buffId);
                            if (tempBuffInfo2 == null) break;
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6784, new object[] { tempBuffInfo2.param2 }));
                            break;
                        case 10003:
                            BuffInfo tempBuffInfo3 = InfoMgr<BuffInfo>.Instance.GetInfo(data.buffId);
                            if (tempBuffInfo3 == null) break;
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6785, new object[] { tempBuffInfo3.param2 }));
                            break;
                        case 10004:
                            BuffInfo tempBuffInfo4 = InfoMgr<BuffInfo>.Instance.GetInfo(data.buffId);
                            if (tempBuffInfo4 == null) break;
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6786, new object[] { tempBuffInfo4.param2 }));
                            break;
                    }
                }
                else
                {
                    // For another role, an id unknown to MiracleData only logs an error.
                    if (Singleton<MiracleData>.Instance.roles.ContainsKey(res.roleId))
                    {
                        CBuffData data = new CBuffData(buff);
                        if (MiracleGameManager.Instance != null)
                        {
                            MiracleGameManager.Instance.BuffAddMsg(MiracleEnumType.ActorEnum.OtherRole, res.roleId, data);
                        }
                        Transform tempTransform = null;
                        // The role's model may be missing; the buff then reaches only the game
                        // manager.
                        Singleton<MiracleData>.Instance.rolesModel.TryGetValue(res.roleId, out tempTransform);
                        MiracleBuffController tempBuff = tempTransform != null ? tempTransform.GetComponent<MiracleBuffController>() : null;
                        if (tempBuff != null)
                        {
                            tempBuff.AddBuff(0, data);
                        }
                    }
                    else
                    {
                        DebugUtil.LogError("Can't find Role Id = " + res.roleId + " in MiracleData");
                    }
                }
            }
            // Monsters follow the same path as other roles, using the monsters and monstersModel
            // maps.
            if (res.monsterId != 0)
            {
                if (Singleton<MiracleData>.Instance.monsters.ContainsKey(res.monsterId))
                {
                    CBuffData data = new CBuffData(buff);
                    if (MiracleGameManager.Instance != null)
                    {
                        MiracleGameManager.Instance.BuffAddMsg(MiracleEnumType.ActorEnum.Monster, res.monsterId, data);
                    }
                    Transform tempTransform = null;
                    Singleton<MiracleData>.Instance.monstersModel.TryGetValue(res.monsterId, out tempTransform);
                    MiracleBuffController tempBuff = tempTransform != null ? tempTransform.GetComponent<MiracleBuffController>() : null;
                    if (tempBuff != null)
                    {
                        tempBuff.AddBuff(0, data);
                    }
                }
                else
                {
                    DebugUtil.LogError("Can't find Monster Id = " + res.monsterId + " in MiracleData");
                }
            }
        }
    }

    /// <summary>
    /// Replaces the main role's whole buff list from one notice. The list is always applied to
    /// OnLineHeroRole.roleID and tagged MainRole.
    /// </summary>
    private void BuffListMsg(Net.NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdBuffListNtf res = Serializer.Deserialize<CmdBuffListNtf>(ms);
            List<DtoBuff> buffs = res.buff;
            List<CBuffData> data = new List<CBuffData>();
            // Each DtoBuff is wrapped in a CBuffData in the same order; an empty list passes an
            // empty list on.
            for (int i = 0; i < buffs.Count; i++)
            {
                DtoBuff buff = res.buff[i];
                CBuffData customBuff = new CBuffData(buff);
                data.Add(customBuff);
            }
            if (MiracleGameManager.Instance != null)
            {
                MiracleGameManager.Instance.RefreshBuffList(MiracleEnumType.ActorEnum.MainRole, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, data);
            }
            if (MiracleGameManager.Instance.m_player != null)
            {
                MiracleBuffController tempBuff = MiracleGameManager.Instance.MainPlayerBuffController;
                if (tempBuff != null)
                {
                    // The controller receives the same list object that the game manager and the
                    // event below also get.
                    tempBuff.RefreshBuffList(data);
                }
            }
            // The event carries the converted list, the role id and MainRole, so subscribers need
            // not read the message.
            MiracleEventCenter.Instance.Publish<MiracleCmdBuffListNtfEvt>(null, new MiracleCmdBuffListNtfEvt(data, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, MiracleEnumType.ActorEnum.MainRole));
        }
    }
    #endregion


}
