/*
 * Keeps the online hero's backpack and body equipment in step with server item messages, then
 * refreshes UI and models and publishes events. Each handler deserializes a protobuf payload from
 * msg.data with ProtoBuf's Serializer and changes the shared BackPack collections on
 * Singleton<MiracleHero>: BagItemsDic, OccBodyItemDic and AllItemsList. ItemUpdateNtf is the main
 * path. It applies each changed bag slot, totals gains per infoId, and calls ShowNewItemUseTips
 * and FlyItemOnUI to queue wear tips and flying icons before summarizing gains. ShowNewItemUseTips
 * uses CalculateEquipPos to find the body slot a new equipment would fill. AllItemsList serves as
 * the set of item ids already seen, which decides whether a bag entry counts as newly obtained.
 */
using System;
using Net;
using System.IO;
using UnityEngine;
using Proto;
using System.Collections.Generic;
using ProtoBuf;

public partial class MiracleGlobal : MonoBehaviour 
{
    /// <summary>
    /// Rebuilds one occupation's body-equipment map from a server snapshot, and ignores occupation
    /// 0. If a map already exists it is cleared and refilled in place, so slots missing from the
    /// snapshot are dropped while the same dictionary instance stays registered. Otherwise a new
    /// map is built and added. Items are keyed by pos, so two snapshot entries with the same pos
    /// leave the later one. Each item id is added to AllItemsList once, so ItemUpdateNtf will not
    /// treat it as newly obtained later.
    /// </summary>
    private void AddEquipToHero(BodyEquipData bodyEquipData)
    {
        if (bodyEquipData.occupation == 0)
            return;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic.ContainsKey((int)bodyEquipData.occupation))
        {
            Dictionary<uint, MiracleItemInfo> bodyItems = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic[(int)bodyEquipData.occupation];
            bodyItems.Clear();
            for (int i = 0; i < bodyEquipData.items.Count; i++)
            {
                MiracleItemInfo info = new MiracleItemInfo();
                info.Data2ItemData(bodyEquipData.items[i]);
                if (bodyItems.ContainsKey(bodyEquipData.items[i].pos))
                    bodyItems[bodyEquipData.items[i].pos] = info;
                else
                    bodyItems.Add(bodyEquipData.items[i].pos, info);
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Contains(info.itemId))
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Add(info.itemId);
            }
        }
        else
        {
            Dictionary<uint, MiracleItemInfo> bodyItems = new Dictionary<uint, MiracleItemInfo>();
            for (int i = 0; i < bodyEquipData.items.Count; i++)
            {
                MiracleItemInfo info = new MiracleItemInfo();
                info.Data2ItemData(bodyEquipData.items[i]);
                if (bodyItems.ContainsKey(bodyEquipData.items[i].pos))
                    bodyItems[bodyEquipData.items[i].pos] = info;
                else
                    bodyItems.Add(bodyEquipData.items[i].pos, info);
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Contains(info.itemId))
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Add(info.itemId);
            }
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic.Add((int)bodyEquipData.occupation, bodyItems);
        }
    }
    #region 道具信息
    /// <summary>
    /// Applies the server's confirmation that slot pos of occupation occ was emptied. Role data
    /// changes first, then that occupation's equip panel is refreshed. The player model is redrawn
    /// only when occ is the occupation currently played. UpdatePlayerModel gets null in place of an
    /// item, plus a flag that is true while the hero is safe or mounted. The item box is closed
    /// last.
    /// </summary>
    private void ItemUnEquipRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdItemUnEquipRes itemunequeipres = Serializer.Deserialize<CmdItemUnEquipRes>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.UnEquipBodyItem((int)itemunequeipres.occ, (BodyPosition)itemunequeipres.pos);
            UpdateEquipPanelInfo((int)itemunequeipres.occ, true);
            if (itemunequeipres.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                OccupationInfo occinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                UpdatePlayerModel((BodyPosition)itemunequeipres.pos, null, occinfo, (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe || Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount));
            }
            MiracleUIManager.Instance.CloseItemBox();
        }
    }

    /// <summary>
    /// Applies a confirmed equip. The item is taken from bag slot bagPos, given the server's bind
    /// flag, and placed in body slot bodyPos of occupation occ. As in ItemUnEquipRes, the model is
    /// redrawn only for the occupation currently played. If bagPos is not a key of BagItemsDic, the
    /// indexer throws KeyNotFoundException and nothing after it runs.
    /// </summary>
    private void ItemEquipRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdItemEquipRes itemequeipres = Serializer.Deserialize<CmdItemEquipRes>(stream);
            // GetCurEquip is read before equipping so it can be compared with its value
            // afterwards. A change to a nonzero value triggers the suit tips at the end.
            int equipStartbase = Singleton<ToolHelper>.Instance.GetCurEquip();
            MiracleItemInfo iteminfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[itemequeipres.bagPos];
            iteminfo.isBind = itemequeipres.bind;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.EquipBodyItem((int)itemequeipres.occ, (BodyPosition)itemequeipres.bodyPos, iteminfo);
            UpdateEquipPanelInfo((int)itemequeipres.occ, true);
            if (itemequeipres.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                OccupationInfo occinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                UpdatePlayerModel((BodyPosition)itemequeipres.bodyPos, iteminfo, occinfo, (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe || Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount));
            }

            // The item's pos switches from the bag slot to the body slot only after EquipBodyItem
            // and UpdatePlayerModel have run, so those calls still see the bag position on the
            // item.
            iteminfo.pos = itemequeipres.bodyPos;
            MiracleUIManager.Instance.CloseItemBox();

            // Example: GetCurEquip returns 0 before and 3 after, so EquipSuitInfo 3 is shown. If
            // it returns 3 both times, or 0 afterwards, nothing is shown.
            if (Singleton<ToolHelper>.Instance.GetCurEquip() != 0 && equipStartbase != Singleton<ToolHelper>.Instance.GetCurEquip())
            {
                EquipSuitInfo suitinfo = InfoMgr<EquipSuitInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurEquip());
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5861,suitinfo.equipLevel.ToString(), suitinfo.equipStart.ToString()));
                for (int i = 0; i < suitinfo.attrId.Length; i++)
                {
                    // One tip is shown per suit attribute. attrId, attrValue and attrShow are read
                    // at the same index, so attrValue and attrShow must be at least as long as
                    // attrId. The label text id is attrId plus 1000. An attrShow of 2 passes true
                    // as GetShowAttr's second argument.
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(suitinfo.attrId[i] + 1000) + Singleton<ToolHelper>.Instance.GetShowAttr(suitinfo.attrValue[i], suitinfo.attrShow[i] == 2));
                }
            }
        }
    }

    /// <summary>
    /// Updates another visible role's appearance when its equipment changes. It acts only when the
    /// role id is in both MiracleData.rolesModel and MiracleData.roles; otherwise the message is
    /// dropped. The matching body entry gets the new pos and infoId, and the role model's
    /// MiracleCharacterCustomization, if GetComponentNeed finds one, replaces that piece.
    /// </summary>
    private void ItemEquipNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdItemEquipNtf cmditemequipntf = Serializer.Deserialize<CmdItemEquipNtf>(stream);
            if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(cmditemequipntf.roleId) && Singleton<MiracleData>.Instance.roles.ContainsKey(cmditemequipntf.roleId))
            {
                MiracleNetRole miraclenetrole = Singleton<MiracleData>.Instance.roles[cmditemequipntf.roleId];
                List<MapRoleBody> tempbodyequipments = miraclenetrole.mapRoleBodyEquips;
                // Find returns the first entry whose pos equals the message's pos. Its pos and
                // infoId are then overwritten from the message before it is passed to Replace.
                MapRoleBody roleeuquip = tempbodyequipments.Find(temp => temp.pos == cmditemequipntf.pos);
                roleeuquip.pos = (uint)cmditemequipntf.pos;
                roleeuquip.infoId = (int)cmditemequipntf.infoId;
                Transform characterdata = Singleton<MiracleData>.Instance.rolesModel[cmditemequipntf.roleId];
                MiracleCharacterCustomization charactercustomization = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(characterdata.gameObject);
                if(null != charactercustomization)
                {
                    charactercustomization.Replace(roleeuquip, miraclenetrole);
                }
            }
        }
    }

    /// <summary>
    /// Decides whether a newly gained item is queued in m_EquipWearTips through AddNewItemInfo. An
    /// EXP1 or EXP2 medicine whose useLevel the hero has reached is queued and the method returns.
    /// Otherwise the item needs a useTip above 0, and its type picks the rules. Equipment must be
    /// wearable and beat what is worn. Several other types only need IsItemCanUse. Medicine, jewel
    /// and gem types get no tip. An infoId with no ItemInfo config does nothing.
    /// </summary>
    public void ShowNewItemUseTips(MiracleItemInfo newInfo, uint addCount)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(newInfo.infoId);
        //经验丹判断
        if (itemInfo != null)
        {
            if (itemInfo.type == (int)MiracleEnumType.itemType.Medicine)
            {
                if((itemInfo.useType == (int)MiracleEnumType.ItemUseType.EXP1 || itemInfo.useType == (int)MiracleEnumType.ItemUseType.EXP2) && 
                    itemInfo.useLevel <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    if (null != MiracleGameManager.Instance.GameUI)
                        MiracleGameManager.Instance.GameUI.m_EquipWearTips.AddNewItemInfo(newInfo.itemId, 1);
                    return;
                }
            }
        }

        //判断提示
        if (itemInfo != null && itemInfo.useTip > 0)
        {
            switch (itemInfo.type)
            {
                case (int)MiracleEnumType.itemType.Equip:               //装备
                    // Equipment goes through two stages: first whether the hero can wear it
                    // (level, occupation, attribute needs), then whether it beats the item already
                    // worn. Failing either stage breaks out of the switch with no tip.
                    EquipBaseInfo equipbaseinfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(newInfo.infoId);
                    bool showtip = true;
                    if(Singleton<MiracleHero>.Instance.OnLineHeroRole.level < itemInfo.useLevel)
                    {
                        showtip = false;
                    }
                    
                    // occpu lists allowed occupations separated by '#' and is matched against the
                    // hero's occupation as a string; for example "1#3" allows occupations 1 and 3.
                    // An empty occpu skips both the occupation and attribute checks, only logs,
                    // and leaves showtip as the level check set it.
                    if(!string.IsNullOrEmpty(equipbaseinfo.occpu))
                    {
                        string[] occpus = equipbaseinfo.occpu.Split('#');
                        if(-1 == Array.IndexOf(occpus, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()))
                        {
                            showtip = false;
                        }
                        else
                        {
                            // needpoint sums how far each nonzero requirement exceeds the hero's
                            // matching stat. Example: intelNed 50 with inte 40, and physNed 30
                            // with phys 35, gives needpoint 10, since the physical need is already
                            // met.
                            int needpoint = 0;
                            if (equipbaseinfo.intelNed != 0 && equipbaseinfo.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte)
                            {
                                needpoint += equipbaseinfo.intelNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.inte;
                                showtip = false;
                            }
                            if (equipbaseinfo.physNed != 0 && equipbaseinfo.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys)
                            {
                                needpoint += equipbaseinfo.physNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.phys;
                                showtip = false;
                            }
                            if (equipbaseinfo.powerNed != 0 && equipbaseinfo.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
                            {
                                needpoint += equipbaseinfo.powerNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.stre;
                                showtip = false;
                            }
                            if (equipbaseinfo.aligNed != 0 && equipbaseinfo.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile)
                            {
                                needpoint += equipbaseinfo.aligNed - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.agile;
                                showtip = false;
                            }
                            // If any check above cleared showtip, it is set back to true when the
                            // summed deficit needpoint is no more than the hero's point value. In
                            // the example above, point 10 or more restores the tip.
                            if (!showtip)
                            {
                                if (needpoint <= Singleton<MiracleHero>.Instance.OnLineHeroRole.point)
                                    showtip = true;
                            }
                        }
                    }
                    else
                    {
                        DebugUtil.Log("职业不匹配");
                    }
                    if (showtip == false)
                        break;
                    //判断品质及战力
                    bool showTip = false;
                    // showTip (capital T) holds the second-stage result and starts false. An empty
                    // target slot gives a tip. An occupied one needs the new item's color to be at
                    // least the worn item's color and its score to be strictly higher.
                    int curOcc = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
                    // Rings can fill either of two slots. An empty right slot, then an empty left
                    // slot, gives a tip. With both filled, the new ring is compared with the right
                    // ring first, then with the left. Example: right ring color 3 score 500, left
                    // color 2 score 300, new ring color 2 score 400. It fails against the right on
                    // color and passes against the left, so the tip is shown.
                    if (equipbaseinfo.position == (int)EquipPos.EquipPos_Ring)
                    {
                        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc).ContainsKey((int)BodyPosition.BodyPosition_RingRight))
                        {
                            showTip = true;
                        }
                        else if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc).ContainsKey((int)BodyPosition.BodyPosition_RingLeft))
                        {
                            showTip = true;
                        }
                        else
                        {
                            MiracleItemInfo oldRightItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc)[(uint)BodyPosition.BodyPosition_RingRight];
                            ItemInfo oldRightInfo = InfoMgr<ItemInfo>.Instance.GetInfo(oldRightItem.infoId);
                            if (itemInfo.color >= oldRightInfo.color && newInfo.score > oldRightItem.score)
                            {
                                showTip = true;
                            }
                            else
                            {
                                MiracleItemInfo oldLeftItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc)[(uint)BodyPosition.BodyPosition_RingLeft];
                                ItemInfo oldLeftInfo = InfoMgr<ItemInfo>.Instance.GetInfo(oldLeftItem.infoId);
                                if (itemInfo.color >= oldLeftInfo.color && newInfo.score > oldLeftItem.score)
                                {
                                    showTip = true;
                                }
                            }
                        }
                    }
                    else if (equipbaseinfo.position == (int)EquipPos.EquipPos_HandAll)
                    {
                        // Dual-weapon items follow the same two-slot rule, using the right and
                        // left weapon slots.
                        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc).ContainsKey((int)BodyPosition.BodyPosition_WeaponRight))
                        {
                            showTip = true;
                        }
                        else if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc).ContainsKey((int)BodyPosition.BodyPosition_WeaponLeft))
                        {
                            showTip = true;
                        }
                        else
                        {
                            MiracleItemInfo oldRightItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc)[(uint)BodyPosition.BodyPosition_WeaponRight];
                            ItemInfo oldRightInfo = InfoMgr<ItemInfo>.Instance.GetInfo(oldRightItem.infoId);
                            if (itemInfo.color >= oldRightInfo.color && newInfo.score > oldRightItem.score)
                            {
                                showTip = true;
                            }
                            else
                            {
                                MiracleItemInfo oldLeftItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc)[(uint)BodyPosition.BodyPosition_WeaponLeft];
                                ItemInfo oldLeftInfo = InfoMgr<ItemInfo>.Instance.GetInfo(oldLeftItem.infoId);
                                if (itemInfo.color >= oldLeftInfo.color && newInfo.score > oldLeftItem.score)
                                {
                                    showTip = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Other equipment maps to exactly one body slot through CalculateEquipPos.
                        // For rings and dual weapons that method's own slot choice is not used,
                        // because those cases are handled above.
                        uint uipos = CalculateEquipPos(curOcc, equipbaseinfo.position);
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(curOcc).ContainsKey(uipos))
                        {
                            MiracleItemInfo oldItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)[uipos];
                            ItemInfo oldInfo = InfoMgr<ItemInfo>.Instance.GetInfo(oldItemInfo.infoId);
                            if (itemInfo.color >= oldInfo.color && newInfo.score > oldItemInfo.score)
                            {
                                showTip = true;
                            }
                            else
                            {
                                DebugUtil.Log("新品质>=老品质  战力高的提示");
                            }
                        }
                        else
                        {
                            showTip = true;
                        }
                    }
                    if (showTip == false)
                        break;

                    // Reached only when both stages passed. The tip is queued with the full
                    // addCount and the method returns.
                    MiracleGameManager.Instance.GameUI.m_EquipWearTips.AddNewItemInfo(newInfo.itemId, addCount);
                    return;
                case (int)MiracleEnumType.itemType.Jewelry:               //宝石
                case (int)MiracleEnumType.itemType.Macx:                //神装
                case (int)MiracleEnumType.itemType.Story:              //剧情
                case (int)MiracleEnumType.itemType.Gift:              //礼包
                case (int)MiracleEnumType.itemType.Fuction:              //功能
                    // For these types a tip is queued only when the backpack reports the item
                    // usable and its useType is not SuitGet. SuitGet items break out with no tip.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsItemCanUse(itemInfo))
                    {
                        if (itemInfo.useType == (int)MiracleEnumType.ItemUseType.SuitGet)
                            break;
                        MiracleGameManager.Instance.GameUI.m_EquipWearTips.AddNewItemInfo(newInfo.itemId, addCount);
                    }
                    break;
                // Medicine not caught by the EXP check at the top, and the jewel and gem types,
                // never produce a tip.
                case (int)MiracleEnumType.itemType.Medicine:               //药品
                case (int)MiracleEnumType.itemType.Jewel:              //宝珠
                case (int)MiracleEnumType.itemType.Gem:              //宝玉
                    break;
            }
        }
    }
    /// <summary>
    /// Maps an equipment position from item config to the body slot it would fill for occupation
    /// occp, and returns the BodyPosition value cast to uint. Single-slot positions map directly.
    /// Rings and dual weapons take the first free slot, right before left, and fall back to the
    /// right slot when both are taken. Example: RingRight worn and RingLeft empty gives RingLeft;
    /// both worn gives RingRight.
    /// </summary>
    private uint CalculateEquipPos(int occp, int pos)
    {
        // Any pos that matches no case below returns the Armor slot.
        BodyPosition bodyPos = BodyPosition.BodyPosition_Armor;
        switch ((EquipPos)pos)
        {
            case EquipPos.EquipPos_HandLeft:                //左手
                bodyPos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRight:               //右手
                bodyPos = BodyPosition.BodyPosition_WeaponRight;
                break;
            // Two-handed weapons map to the right weapon slot, the same as right-hand weapons.
            case EquipPos.EquipPos_HandDouble:              //双手
                bodyPos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_Head:                    //头
                bodyPos = BodyPosition.BodyPosition_Head;
                break;
            case EquipPos.EquipPos_Armor:                   //衣
                bodyPos = BodyPosition.BodyPosition_Armor;
                break;
            case EquipPos.EquipPos_Leg:                     //裤
                bodyPos = BodyPosition.BodyPosition_Leg;
                break;
            case EquipPos.EquipPos_Gauntlets:               //手
                bodyPos = BodyPosition.BodyPosition_Hand;
                break;
            case EquipPos.EquipPos_Shoot:                   //脚
                bodyPos = BodyPosition.BodyPosition_Boot;
                break;
            case EquipPos.EquipPos_Neck:                    //项链
                bodyPos = BodyPosition.BodyPosition_Neck;
                break;
            case EquipPos.EquipPos_Ring:                    //戒指
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((int)BodyPosition.BodyPosition_RingRight))
                {
                    bodyPos = BodyPosition.BodyPosition_RingRight;
                }
                else
                {
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((int)BodyPosition.BodyPosition_RingLeft))
                    {
                        bodyPos = BodyPosition.BodyPosition_RingLeft;
                    }
                    else
                    {
                        bodyPos = BodyPosition.BodyPosition_RingRight;     
                    }
                }
                break;
            case EquipPos.EquipPos_HandAll:                //双武
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((int)BodyPosition.BodyPosition_WeaponRight))
                {
                    bodyPos = BodyPosition.BodyPosition_WeaponRight;
                }
                else
                {
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((int)BodyPosition.BodyPosition_WeaponLeft))
                    {
                        bodyPos = BodyPosition.BodyPosition_WeaponLeft;
                    }
                    else
                    {
                        bodyPos = BodyPosition.BodyPosition_WeaponRight;
                    }
                }
                break;
            // The two swap positions map to the hand named first: LeftToRight to the left weapon
            // slot and RightToLeft to the right weapon slot.
            case EquipPos.EquipPos_HandLeftToRight:                //武器左手替换右手
                bodyPos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRightToLeft:                //武器右手替换左手
                bodyPos = BodyPosition.BodyPosition_WeaponRight;
                break;
        }
        return (uint)bodyPos;
    }

    /// <summary>
    /// 物品信息
    /// </summary>
    /// <param name="msg"></param>
    private void ItemUpdateNtf(Net.NetMsg msg)
    {
        // Applies a batch of bag slot changes keyed by bag pos. An existing slot with count 0 is
        // removed, an existing slot with another count is overwritten, and an unknown pos becomes
        // a new slot. Gains are totalled per infoId for the summary after the loop, which runs
        // only when newGet is set. The window-dependent events at the end run for every message.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdItemUpdateNtf cmditemUpdatertf = Serializer.Deserialize<CmdItemUpdateNtf>(stream);
            // itemls maps infoId to the total count gained in this message. Example: slot A grows
            // from 3 to 5, and new slot B of the same infoId arrives with count 4, so
            // itemls[infoId] is 6.
            Dictionary<int, uint> itemls = new Dictionary<int, uint>();
            //cmditemUpdatertf.newGet 道具是否取得道具
            HashSet<int> labelItemls = new HashSet<int>();
            List<FlyItem> flyitemls = null;
            // Holds the itemId of the last entry in the batch that was absent from AllItemsList.
            // It stays 0 if there is none and is sent with MiracleBagAddNewItemEvt.
            ulong newItemID = 0;
            // flyitemls is created on the first gained item and collects every gained item, so
            // OpenSysItem receives them all.
            bool showfly = cmditemUpdatertf.newGet && Singleton<ToolHelper>.Instance.CanFly(cmditemUpdatertf.actionReason);
            // Set when any touched entry has infoId 1006 (removed or updated) or config itemId
            // 1006. It leads to a single MiracleMedicineInfo publish after the loop.
            bool isMedicine = false;
            for (int i = 0; i < cmditemUpdatertf.item.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(cmditemUpdatertf.item[i].pos))
                {
                    if (cmditemUpdatertf.item[i].count == 0)//移除道具
                    {
                        // If the removed item's itemId is still among the current occupation's
                        // body equipment, its id stays in AllItemsList and the message entry's
                        // score is set to 99999999. Only ids not found there are dropped from
                        // AllItemsList.
                        bool canremove = false;
                        MiracleItemInfo tempstorage = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[cmditemUpdatertf.item[i].pos];
                        Dictionary<uint, MiracleItemInfo> tempdic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                        foreach (KeyValuePair<uint, MiracleItemInfo> tempequip in tempdic)
                        {
                            if (tempequip.Value.itemId == tempstorage.itemId)
                            {
                                canremove = true;
                                break;
                            }
                        }
                        if (!canremove)
                        {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Remove(cmditemUpdatertf.item[i].itemId);
                        }
                        else
                        {
                            // This entry belongs to the same item list later sent in
                            // MiracleBagItemEvt, so listeners see this score.
                            cmditemUpdatertf.item[i].score = 99999999;
                        }
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Remove(cmditemUpdatertf.item[i].pos);
                        if (null != MiracleGameManager.Instance && null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.m_EquipWearTips)
                        {
                            // The slot's whole previous count is withdrawn from pending wear tips.
                            MiracleGameManager.Instance.GameUI.m_EquipWearTips.RemoveNewItemInfo(cmditemUpdatertf.item[i].itemId, tempstorage.count);
                        }

                        if (tempstorage.infoId == 1006)      //经验丹
                        {
                            if(!isMedicine)
                                isMedicine = true;
                        }
                    }
                    else
                    {
                        MiracleItemInfo tempstorage = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[cmditemUpdatertf.item[i].pos];
                        // The count grew, so the difference is the gain. Example: stored 3 and
                        // update 5 give changecount 2. That goes into itemls, a gain sound plays,
                        // a tip is considered, and a flying icon for 2 is queued.
                        if (tempstorage.count < cmditemUpdatertf.item[i].count)
                        {
                            uint changecount = cmditemUpdatertf.item[i].count - tempstorage.count;
                            if (itemls.ContainsKey(cmditemUpdatertf.item[i].infoId))
                                itemls[cmditemUpdatertf.item[i].infoId] += changecount;
                            else
                                itemls.Add(cmditemUpdatertf.item[i].infoId, changecount);
                            if (cmditemUpdatertf.item[i].rate > 1 && !labelItemls.Contains(cmditemUpdatertf.item[i].infoId))
                            {
                                labelItemls.Add(cmditemUpdatertf.item[i].infoId);
                            }
                            MiracleAudioManager.Instance.PlayAudio(MiracleEnumType.AudioEvent.Audio_Gain);

                            // Called before Data2ItemData below refreshes tempstorage, so
                            // ShowNewItemUseTips reads the entry's previous fields, including its
                            // old score.
                            ShowNewItemUseTips(tempstorage, changecount);
                            if (flyitemls == null)
                                flyitemls = new List<FlyItem>();
                            FlyItemOnUI(flyitemls, changecount, showfly, cmditemUpdatertf.item[i].infoId);
                        }
                        else
                        {
                            // The count fell or stayed equal. The difference, 0 when equal, is
                            // withdrawn from pending tips. The comparison above means this uint
                            // subtraction cannot wrap.
                            uint changecount = tempstorage.count - cmditemUpdatertf.item[i].count;
                            if (null != MiracleGameManager.Instance && null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.m_EquipWearTips)
                            {
                                MiracleGameManager.Instance.GameUI.m_EquipWearTips.RemoveNewItemInfo(cmditemUpdatertf.item[i].itemId, changecount);
                            }
                        }
                        // Both branches overwrite the stored entry in place with the server's
                        // data.
                        tempstorage.Data2ItemData(cmditemUpdatertf.item[i]);
                        if (tempstorage.infoId == 1006)//经验丹
                        {
                            if (!isMedicine)
                                isMedicine = true;
                        }

                    }
                }
                else
                {
                    // Unknown pos means a new slot, and its whole count counts as the gain.
                    if (flyitemls == null)
                        flyitemls = new List<FlyItem>();
                    FlyItemOnUI(flyitemls, cmditemUpdatertf.item[i].count, showfly, cmditemUpdatertf.item[i].infoId);
                    MiracleItemInfo tempstorage = new MiracleItemInfo();
                    tempstorage.Data2ItemData(cmditemUpdatertf.item[i]);
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Add(cmditemUpdatertf.item[i].pos, tempstorage);
                    if (itemls.ContainsKey(cmditemUpdatertf.item[i].infoId))
                        itemls[cmditemUpdatertf.item[i].infoId] += cmditemUpdatertf.item[i].count;
                    else
                        itemls.Add(cmditemUpdatertf.item[i].infoId, cmditemUpdatertf.item[i].count);
                    if (cmditemUpdatertf.item[i].rate > 1 && !labelItemls.Contains(cmditemUpdatertf.item[i].infoId))
                    {
                        labelItemls.Add(cmditemUpdatertf.item[i].infoId);
                    }

                    // An itemId absent from AllItemsList counts as newly obtained: it gets a tip,
                    // is registered, plays a sound and becomes newItemID. A known itemId in a new
                    // slot is only recorded as unEquipItemGridID, with no tip or sound.
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Contains(tempstorage.itemId))
                    {
                        ShowNewItemUseTips(tempstorage, cmditemUpdatertf.item[i].count);

                        Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.AllItemsList.Add(tempstorage.itemId);
                        MiracleAudioManager.Instance.PlayAudio(MiracleEnumType.AudioEvent.Audio_Gain);
                        newItemID = tempstorage.itemId;
                    }
                    else
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID = cmditemUpdatertf.item[i].itemId;
                    }
                }
                // These config-driven follow-ups run for every entry, removals included.
                ItemInfo tempiteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(cmditemUpdatertf.item[i].infoId);
                if (tempiteminfo != null)
                {
                    if (tempiteminfo.type == (int)MiracleEnumType.itemType.Gem)
                    {
                        // Gem entries publish their own update event, carrying itemId and infoId.
                        MiracleEventCenter.Instance.Publish<MiracleGemItemUpdate>(null, new MiracleGemItemUpdate(cmditemUpdatertf.item[i].itemId, cmditemUpdatertf.item[i].infoId));
                    }
                    else if (tempiteminfo.itemId == 1006)      //经验丹
                    {
                        if (!isMedicine)
                            isMedicine = true;
                    }
                    else if (tempiteminfo.itemId == 1013 || tempiteminfo.itemId == 1014 || tempiteminfo.itemId == 1015 || tempiteminfo.itemId == 1016)     //一键挂机道具
                    {
                        // Config itemIds 1013 to 1016 publish a role-level event and refresh the
                        // player info tips state.
                        MiracleEventCenter.Instance.Publish<MiracleRoleLevelEvt>(null, new MiracleRoleLevelEvt());
                        MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                    }

                    // itemRedPointType lists red-point function ids separated by '#', and each
                    // known id refreshes one UI indicator. int.Parse throws on a non-numeric
                    // token, and that stops the rest of this handler for the message.
                    if (!string.IsNullOrEmpty(tempiteminfo.itemRedPointType))
                    {
                        string[] idlist = tempiteminfo.itemRedPointType.Split('#');
                        foreach (string _id in idlist)
                        {
                            int funcId = int.Parse(_id);
                            // Inside the switch, continue moves to the next id in idlist. Ids that
                            // match no case also leave the switch and the loop goes on. Cases that
                            // use GameUI, or m_UIFunction for Donate, skip the refresh when it is
                            // null.
                            switch(funcId)
                            {
                                case (int)MiracleItemRedPointManager.RedPointType.Wing:          // 羽灵
                                    if (null == MiracleGameManager.Instance.GameUI) continue;
                                    MiracleGameManager.Instance.GameUI.UpdateWingPointState();   continue;
                                case (int)MiracleItemRedPointManager.RedPointType.Horse:        // 坐骑
                                case (int)MiracleItemRedPointManager.RedPointType.Pet:          // 灵兽
                                    if (null == MiracleGameManager.Instance.GameUI) continue;
                                    MiracleGameManager.Instance.GameUI.UpdateHorsePointState();  continue;
                                case (int)MiracleItemRedPointManager.RedPointType.MonsterAltas: // 怪物图鉴
                                    if (null == MiracleGameManager.Instance.GameUI) continue;
                                    MiracleGameManager.Instance.GameUI.UpdateMonsterAltasPointState(2); continue;
                                case (int)MiracleItemRedPointManager.RedPointType.Donate:       // 同盟捐赠
                                    if (null == MiracleGameManager.Instance.GameUI || null == MiracleGameManager.Instance.GameUI.m_UIFunction) continue;
                                    MiracleGameManager.Instance.GameUI.m_UIFunction.SetServerNeuServerPointActive();
                                    MiracleGameManager.Instance.GameUI.m_UIFunction.SetMarketPointActive();
                                    continue;
                                case (int)MiracleItemRedPointManager.RedPointType.Hallow:       // 定时活动
                                    if (null == MiracleGameManager.Instance.GameUI) continue;
                                    MiracleGameManager.Instance.GameUI.UpdateHallowPointState();   continue;
                                case (int)MiracleItemRedPointManager.RedPointType.LottoTimes:  //抢滚玩法  次数变更
                                    // LottoTimes calls a static callback when one is registered
                                    // and does not depend on GameUI.
                                    if (MiracleUIFunction.OnLottoRedPointChanged != null)
                                    {
                                        MiracleUIFunction.OnLottoRedPointChanged();
                                    }
                                    continue;
                                case (int)MiracleItemRedPointManager.RedPointType.Transformer:  // 炼金术
                                    if (null == MiracleGameManager.Instance.GameUI) continue;
                                    MiracleGameManager.Instance.GameUI.UpdateTransformerPointState();  continue;
                            }
                        }
                    }
                }
            }
            // Summary per gained infoId, only for messages flagged newGet. Removals and decreases
            // never appear here, because itemls holds only increases.
            if (cmditemUpdatertf.newGet)
            {
                foreach (int itemid in itemls.Keys)
                {
                    ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);
                    MiracleMessage tempmessage = new MiracleMessage();
                    if (cmditemUpdatertf.sysTipNtf)
                    {
                        string tempstr = "";
                        // The item name is coloured by its config color. Popups and a chat notice
                        // are produced only when showfly is false and the reason is not
                        // DropOneTeam. Otherwise tempstr stays empty and no notice is added.
                        string nameStr = Singleton<ToolHelper>.Instance.CombineHexColor(iteminfo.color, Singleton<MiracleLanguageManager>.Instance.GetText(iteminfo.nameID));
                        if (!showfly && cmditemUpdatertf.actionReason != (uint)MiracleEnumType.itemGetReason.DropOneTeam)
                        {
                            string tempNum = string.Empty;
                            if (labelItemls.Contains(itemid))
                            {
                                // Example: 3 of a labelled item give tempNum "*3"; a single one
                                // leaves the suffix empty.
                                if (itemls[itemid] > 1)
                                {
                                    tempNum = "*" + itemls[itemid];
                                }
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(20037, nameStr, tempNum));
                                // The same text is built twice, once for the popup and once for
                                // the chat notice.
                                tempstr = Singleton<MiracleLanguageManager>.Instance.GetText(20037, nameStr, tempNum);
                            }
                            else
                            {
                                string tempStr = string.Empty;
                                // Unlabelled gains of more than one use text 20003 with the count.
                                // A single one uses language entry 921 formatted with just the
                                // name.
                                if (itemls[itemid] > 1)
                                {
                                    tempStr = Singleton<MiracleLanguageManager>.Instance.GetText(20003, nameStr, itemls[itemid]);
                                    MiracleUIManager.Instance.OpenErrorTips(tempStr);
                                }
                                else
                                {
                                    tempStr = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(921).cn, nameStr);
                                    MiracleUIManager.Instance.OpenErrorTips(tempStr);
                                }
                                tempstr = tempStr;
                            }
                        }
                        if (!string.IsNullOrEmpty(tempstr))
                        {
                            // A non-empty text becomes a notice. It is added to NoticeChatMsg and
                            // the combined chat list, and m_changeType is set to Notice.
                            tempmessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, 0, null, 0, null, tempstr, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                            Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(tempmessage);
                            Singleton<MiracleChatManager>.Instance.AddAllChatMessage(tempmessage);
                            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                        }

                        // Whenever sysTipNtf is set and MiracleHangerControl reports hanging,
                        // equipment of Purple color or above is added to its record list with the
                        // current time, whether or not showfly is set.
                        if (MiracleHangerControl.Instance.IsHanging && iteminfo.type == (int)MiracleEnumType.itemType.Equip && iteminfo.color >= (int)MiracleEnumType.ColorType.Purple)
                        {
                            string mystr = Singleton<MiracleLanguageManager>.Instance.GetText(1338, MiracleHangerControl.Instance.CurTime(), nameStr);
                            MiracleHangerControl.Instance.AddRecordList(mystr);
                        }
                    }
                    // Published once per gained infoId, not once per message.
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                    if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_ArmorStore)
                        || MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_WeaponStore)
                        || MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_RuneStore))
                    {
                        // newItemID does not change inside this loop, so an open alliance store
                        // gets the same event once per gained infoId. The id is 0 when no entry
                        // was new.
                        MiracleEventCenter.Instance.Publish<MiracleBagAddNewItemEvt>(null, new MiracleBagAddNewItemEvt(newItemID));
                    }
                }
                // OpenSysItem runs whenever any entry gained items and the announcement instance
                // exists. The list can be empty when showfly was false or FlyItemOnUI found no
                // config.
                if (null != MiracleUIAmouncement.Instance && null != flyitemls)//flyitemls !null的话，可飞走的道具数量大于0
                {
                    MiracleUIAmouncement.Instance.OpenSysItem(flyitemls);
                }
            }
            // These refreshes run for every message, newGet or not, and depend only on which
            // windows are open. The warehouse event carries the message's raw item list, including
            // entries changed above.
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIWareHouse))
            {
                MiracleEventCenter.Instance.Publish<MiracleBagItemEvt>(null, new MiracleBagItemEvt(cmditemUpdatertf.item));
            }              
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPet) || MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Donate))
            {
                MiracleEventCenter.Instance.Publish<MiracleUpdateCurrentHorseAdvRefItem>(null, new MiracleUpdateCurrentHorseAdvRefItem());    //灵兽信息载 道具飘字 道具变动
                if (null != MiracleUIPetPropertyPanel.OnPetExpItemCallBack)
                {
                    MiracleUIPetPropertyPanel.OnPetExpItemCallBack();
                }
                if (null != MiracleUIPetQualificationPanel.OnResetStoneGetCallBack)
                {
                    MiracleUIPetQualificationPanel.OnResetStoneGetCallBack();
                }
            }

            // At most one medicine event is published per message, however many entries matched.
            if (isMedicine)
            {
                 MiracleEventCenter.Instance.Publish<MiracleMedicineInfo>(null, null);
            }
            
            //羽灵是否达标红点
            MiracleEventCenter.Instance.Publish<MiracleWingLevelUp>(null, null);//羽灵飘字

            // Sent only while the UIMagicBook window is not active.
            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook))
            {
                MiracleEventCenter.Instance.Publish<MiracleMeiLanBookSucEvt>(null, null);//魔法表信息达标
            }

            // Either window being enabled publishes the same item update event.
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UI_MonsterAltas) || MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UITransformer))   //怪物图鉴、炼金术
            {
                MiracleEventCenter.Instance.Publish<MiracleItemUpdateEvt>(null, null);
            }
        }
    }

    /// <summary>
    /// Appends one FlyItem to list for a gain of count of infoId, taking its icon, color, fly
    /// position and atlas type from config. Nothing is added when canFly is false, count is 0 or
    /// infoId has no ItemInfo. The uint count is cast to int for FlyItem, so a count above
    /// int.MaxValue would become negative.
    /// </summary>
    private void FlyItemOnUI(List<FlyItem> list, uint count, bool canFly, int infoId)
    {
        if (canFly && count > 0)
        {
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
            if (itemInfo != null)
            {
                FlyItem flyitem = new FlyItem((int)count, itemInfo.icon, itemInfo.color, itemInfo.flyPos, itemInfo.atlasType, infoId);
                list.Add(flyitem);
            }
        }
    }
    #endregion
}
