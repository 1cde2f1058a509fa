/*
 * Handles server messages for PVP instances, spirits, the Pandora box feature, map data and mount
 * changes inside the MiracleGlobal MonoBehaviour. Each handler wraps the NetMsg payload in a
 * MemoryStream and deserializes its protobuf-net command type. It then writes the result into
 * shared singletons, such as the online hero role, MiraclePVPInstanceMessage, MiracleShopData and
 * GameUI fields, before refreshing panels or publishing events through MiracleEventCenter.
 * PandoraNormalStartRes can reply to the server by sending a CmdPandoraNormalUseReq for a wand in
 * the backpack. Panels are loaded or shown through callbacks, so fields those callbacks assign may
 * still be null when a handler returns.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using ProtoBuf;
using Proto;
using Net;
using System.Collections.Generic;
using WellFired;
using System;
using Float = System.Single;
using Boolean = System.Boolean;
using String = System.String;
using ArrayList = System.Collections.ArrayList;
using Object = System.Object;
using Math = System.Math;
using MathF = UnityEngine.Mathf;
using Int32 = System.Int32;
using Char = System.Char;
using Array = System.Array;
using Random = UnityEngine.Random;
using Enum = System.Enum;
using Attribute = System.Attribute;
using Convert = System.Convert;
using DateTime = System.DateTime;
using TimeSpan = System.TimeSpan;

public partial class MiracleGlobal : MonoBehaviour
{

    #region 协议主函数

    #region 副本相关
    /// <summary>
    /// Enters a PVP instance. It resets match and instance state, stores the new instance data on
    /// the singletons, picks a UI panel by the configured map, and then publishes the enter events
    /// with the remaining ready time.
    /// </summary>
    private void OnCmdPVPInstance_EnterNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // OnEnterInstance is called before the payload is read, so it runs even if
            // deserialization then throws.
            MiracleGameManager.Instance.OnEnterInstance();
            CmdPVPInstanceEnterNtf info = Serializer.Deserialize<CmdPVPInstanceEnterNtf>(stream);          
            Singleton<MiraclePVPInstanceMessage>.Instance.SetDataNtf(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, info.pvpIns);

            //副本界面相关设置
            MiracleInstanceTarget target = MiracleGameManager.Instance.GameUI.m_CopyTarget;
            if (target != null)
            {
                target.Clear();
            }
            // 如果处于匹配中,有副本信息时退出匹配            
            Singleton<MiracleMatchMessage>.Instance.MatchConfirmExit(false);
            // Clear runs before the fields below are assigned, so whatever it resets, the new
            // insInfoId, createTime and roleInfos survive it.
            Singleton<MiraclePVPInstanceMessage>.Instance.Clear();
            // 设置当前信息
            Singleton<MiraclePVPInstanceMessage>.Instance.isPkInstanceing = true;
            Singleton<MiraclePVPInstanceMessage>.Instance.insInfoId = info.pvpIns.insInfoId;
            Singleton<MiraclePVPInstanceMessage>.Instance.createTime = info.createTime;
            Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos = info.roleInfos;
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.PVPInstance;

            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = info.pvpIns.insInfoId;
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;   
            PVPInstanceInfo pvpInfo = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(info.pvpIns.insInfoId);
            // With no PVPInstanceInfo for this insInfoId, the handler stops here. The hero is
            // already flagged as in story and the instance fields are set, but no panel is loaded
            // and neither enter event is published.
            if (pvpInfo == null)
            {
                return;
            }
            MiracleUIGameUI gameui = MiracleGameManager.Instance.GameUI;

            if (gameui != null)
            {
                // The map id picks the panel. Maps 326 and 340 only create their panel, and any
                // other map uses the ImprisonedIsland panel and also opens page 0 of it.
                switch (pvpInfo.mapId)
                {
                    case 326:
                        // The outer null check avoids starting a load when the panel already
                        // exists. The inner check inside the callback covers a load that finishes
                        // after another notification has already created the panel.
                        if (null == MiracleGameManager.Instance.GameUI.PhantomTample)
                        {

                            MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIPhantomTample.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject), (UnityEngine.Object asset) =>
                            {
                                if (null == MiracleGameManager.Instance.GameUI.PhantomTample)
                                {
                                    GameObject resGameObject = asset as GameObject;
                                    GameObject tempGo = GameObject.Instantiate(resGameObject) as GameObject;
                                    Transform _transform = tempGo.transform;
                                    // Parenting under GameUI.MyTran and then resetting local
                                    // position and scale puts the panel at the parent's origin at
                                    // unit scale, whatever transform the prefab carried.
                                    tempGo.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                                    tempGo.transform.localPosition = Vector3.zero;
                                    tempGo.transform.localScale = Vector3.one;
                                    MiracleGameManager.Instance.GameUI.PhantomTample = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPhantomTample>(tempGo);

                                }
                            });
                        }
                        break;

                    case 340:
                        if (null == MiracleGameManager.Instance.GameUI.Arena2V2)
                        {

                            MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIArena_2v2.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject), (UnityEngine.Object asset) =>
                            {
                                if (null == MiracleGameManager.Instance.GameUI.Arena2V2)
                                {
                                    GameObject resGameObject = asset as GameObject;
                                    GameObject tempGo = GameObject.Instantiate(resGameObject) as GameObject;
                                    _ = tempGo.transform;
                                    // 规范化 一下UI
                                    tempGo.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                                    tempGo.transform.localPosition = Vector3.zero;
                                    tempGo.transform.localScale = Vector3.one;

                                    MiracleGameManager.Instance.GameUI.Arena2V2 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIArena2V2>(tempGo);
                                }
                                
                            });
                        }
                        break;

                    default:
                        // When the panel already exists, page 0 is opened directly in the else
                        // branch. When it does not, page 0 is opened in the load callback only
                        // after the component is assigned.
                        if (null == MiracleGameManager.Instance.GameUI.ImprisonedIsland)
                        {
                            MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.ImprisonedIsland.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject), (UnityEngine.Object asset) =>
                            {
                                if (null == MiracleGameManager.Instance.GameUI.ImprisonedIsland)
                                {
                                    GameObject resGameObject = asset as GameObject;
                                    GameObject tempGo = GameObject.Instantiate(resGameObject) as GameObject;

                                    Transform _transform = tempGo.transform;
                                    // 规范化 一下UI
                                    tempGo.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                                    tempGo.transform.localPosition = Vector3.zero;
                                    tempGo.transform.localScale = Vector3.one;
                                    MiracleGameManager.Instance.GameUI.ImprisonedIsland = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIImprisonedIsland>(tempGo);
                                    MiracleGameManager.Instance.GameUI.ImprisonedIsland.OpenPanel(0);
                                }
                            });
                        }
                        else
                        {
                            MiracleGameManager.Instance.GameUI.ImprisonedIsland.OpenPanel(0);
                        }
                        break;
                }
                // ShowUIFunction is called only when the function panel is hidden.
                // HideInstanceInfo then runs in both cases.
                if (!gameui.isShowPanel)
                {
                    gameui.ShowUIFunction();
                }

                gameui.m_UIFunction.HideInstanceInfo();
            }
            //剩余时间取整
            int time = pvpInfo.readyTime - (int)(Singleton<MiracleTime>.Instance.CurServerTime - info.createTime);
            //通知进入副本!!
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(pvpInfo.id, true, time, pvpInfo.stayTime){ isResetIndex = true});
            MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstanceEnterNtfEvt>(null, new MiracleCmdPVPInstanceEnterNtfEvt());
            // Role HUD info is refreshed last, after both enter events have been published.
            Singleton<MiraclePVPInstanceMessage>.Instance.UpdateRoleHudInfo();

        }
    }

    /// <summary>
    /// Applies resource-area updates. The first notification, received when the stored list is
    /// empty, becomes the stored list as a whole. Later ones are merged by resAreaId. Every stored
    /// area is then republished, followed by one camp event per area listed in this message.
    /// </summary>
    private void OnCmdPVPInstance_ResAreaInfoNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPVPInstanceResAreaInfoNtf info = Serializer.Deserialize<CmdPVPInstanceResAreaInfoNtf>(stream);
            List<PVPInsResAreaInfo> list = Singleton<MiraclePVPInstanceMessage>.Instance.resAreaInfolist;        
            List<uint> camplist = new List<uint>();
            // The received list itself becomes the stored list, so areaMonsterId and every other
            // field come from this message.
            if (list.Count <= 0)
            {
                list = info.infos;
                list.ForEach(x =>
                {
                    camplist.Add(x.areaMonsterId);
                });
            }
            else
            {
                // Merge case: each incoming area is looked up by resAreaId, and ids not already
                // stored are skipped. For example, with stored ids 1, 2 and 3 and an incoming 2
                // and 9, only entry 2 changes and 9 is dropped.
                for (int i = 0; i < info.infos.Count; i++)
                {
                    int index = 0;
                    var id = info.infos[i].resAreaId;
                    index = list.FindIndex(x => x.resAreaId == id);
                    if (index >= 0)
                    {
                        // Only the progress and ownership fields are copied. areaMonsterId keeps
                        // its stored value and is what goes into camplist.
                        list[index].resAreaId = info.infos[i].resAreaId;
                        list[index].belongCamp = info.infos[i].belongCamp;
                        list[index].processCamp = info.infos[i].processCamp;
                        list[index].curProcess = info.infos[i].curProcess;
                        list[index].totalProcess = info.infos[i].totalProcess;
                        list[index].isBreak = info.infos[i].isBreak;
                        camplist.Add(list[index].areaMonsterId);
                    }
                }
            }
            Singleton<MiraclePVPInstanceMessage>.Instance.resAreaInfolist = list;
            // Every stored area is published, including ones this message did not touch. Camp
            // events follow, only for the monsters of areas found in this message. In the 1, 2, 3
            // example that gives three area events and one camp event.
            for(int i = 0; i < list.Count; i++)
            {
                MiracleEventCenter.Instance.Publish<PVPInsResAreaInfo>(null, list[i]);
            }
            for(int k = 0; k < camplist.Count; k++)
            {
                MiracleEventCenter.Instance.Publish<MiracleCmdPVPInstance_UpdateResAreaCampNtf>(null, new MiracleCmdPVPInstance_UpdateResAreaCampNtf((int)camplist[k]));
            }
        }
    }

    /// <summary>
    /// Chooses camera parameters by the hero's camp. Camp 5 uses the A values, camp 6 uses the B
    /// values, and any other camp leaves the camera unchanged.
    /// </summary>
    private void RotateCamera(PVPInstanceInfo info)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == 5)
        {
            MiracleGameManager.Instance.SetCameraParam(info.campAX, info.campARY);
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == 6)
        {
            MiracleGameManager.Instance.SetCameraParam(info.campBX, info.campBRY);
        }
    }
    #endregion

    #region 精灵相关
    /// <summary>
    /// Rebuilds the hero's spirit table of id to activation end time. Every configured spirit is
    /// seeded with 0, then the ids and end times in the message are applied, and the equipped and
    /// last ids are stored.
    /// </summary>
    private void SpiritInfoNtf(NetMsg msg)
    {
        // The table is cleared before the payload is read, so a failed deserialization leaves it
        // empty.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.Clear();
        
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdSpiritInfoNtf ntf = Serializer.Deserialize<CmdSpiritInfoNtf>(stream);
            DebugUtil.Log(string.Format("<color=yellow>当前精灵索引:{0}  精灵个数:{1} lastId:{2} </color>", ntf.currId, ntf.ids.Count, ntf.lastId));
            Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId = ntf.currId;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.lastEquipSpriteId = ntf.lastId;

            Dictionary<int, SpiritInfo> itemDic = InfoMgr<SpiritInfo>.Instance.InfoDic;
            if (itemDic != null)
            {
                foreach (var item in itemDic)
                {
                    //未激活的精灵  默认激活时间为0
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.ContainsKey((uint)item.Key))
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.Add((uint)item.Key, 0);

                }
            }
            // ntf.endTime is read at the same index as ntf.ids, so the two lists must be parallel
            // and endTime at least as long. Id 0 is skipped.
            for (int i = 0; i < ntf.ids.Count; i++)
            {
                if (ntf.ids[i] != 0)
                {
                    // A known id is overwritten only by a future end time, and an expired time
                    // leaves the earlier value. An id missing from config is added with whatever
                    // time arrives. For example, configured ids 1 and 2 with a message of ids [2,
                    // 7] and end times [now+100, now-5] give 1 -> 0, 2 -> now+100 and 7 -> now-5.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.ContainsKey(ntf.ids[i]))
                    {
                        //数据是按时间顺序下发 所以只显示最新的激活时间的精灵
                        if (ntf.endTime[i] > Singleton<MiracleTime>.Instance.CurServerTime)
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[ntf.ids[i]] = ntf.endTime[i];
                    }
                    else
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.Add(ntf.ids[i], ntf.endTime[i]);

                    // hasActiveSprite is only ever set true here, never cleared. One future end
                    // time among the entries is enough.
                    if (ntf.endTime[i] > Singleton<MiracleTime>.Instance.CurServerTime)
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveSprite = true;

                }     
            }

            if (MiracleOfflineRewardPanel.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId!=0)
            {
                MiracleOfflineRewardPanel.Instance.ShowSpriteEffect();
            }
        }
    }

    /// <summary>
    /// Stores the equip result and tells SpiritManager. A currIndex of 0 passes true to
    /// EquipSpirtCallBack. Any other value passes false and also refreshes the offline property
    /// display and sprite effect.
    /// </summary>
    private void SpiritEquipOnOffRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdSpiritEquipOnOffRes res = Serializer.Deserialize<CmdSpiritEquipOnOffRes>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId = res.currIndex;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.lastEquipSpriteId = res.lastId;
            if (res.currIndex == 0)
            {
                // SpiritManager.Instance and OfflineControler.Instance are tested through
                // UnityEngine.Object's bool conversion, which is false for a destroyed object as
                // well as for null.
                if (SpiritManager.Instance)
                    SpiritManager.Instance.EquipSpirtCallBack(res.currIndex, true);
            }
            else {

                if (SpiritManager.Instance)
                    SpiritManager.Instance.EquipSpirtCallBack(res.currIndex, false);
                if (OfflineControler.Instance)
                { 
                    OfflineControler.Instance.ShowSpriteAddProperty();
                }
                if (MiracleOfflineRewardPanel.Instance != null)
                {
                    MiracleOfflineRewardPanel.Instance.ShowSpriteEffect();
                }
            }
            
            // The pet panel's elf tip is hidden and partner red points are refreshed on both
            // branches, after the equip state is stored.
            MiracleUIPet panelPet = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            if (panelPet != null)
            {
                panelPet.ElfTips.SetActive(false);
            }
            if (null != MiracleGameManager.Instance.GameUI)
            {
                MiracleGameManager.Instance.GameUI.UpdateParterRedPoint();
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0 && MiracleOfflineRewardPanel.Instance != null)
            {
                MiracleOfflineRewardPanel.Instance.ShowSpriteEffect();
            }
        }
    }

    /// <summary>
    /// Records a new activation end time for one spirit and shows a tip with the added days. The
    /// added time is measured from the later of the stored end time and now.
    /// </summary>
    private void SpiritActiveTimeNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdSpiritActiveTimeNtf ntf = Serializer.Deserialize<CmdSpiritActiveTimeNtf>(stream);
            DebugUtil.Log(string.Format("<color=yellow>精灵索引：{0}  激活截止时间：{1}</color>", ntf.id, Singleton<ToolHelper>.Instance.ConverToLocalTime(ntf.endTime)));

            Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveSprite = true;

            // _time is the base the extension is measured from: the stored end if it is still in
            // the future, otherwise now. With no entry for this id it stays 0, so the whole
            // endTime counts as added time.
            uint _time = 0;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.ContainsKey(ntf.id))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[ntf.id] > Singleton<MiracleTime>.Instance.CurServerTime)
                    _time = Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[ntf.id];
                else
                    _time = Singleton<MiracleTime>.Instance.CurServerTime;
            }
            // 3600 is added before the integer division into days. For example, stored end 5000,
            // now 4000 and new end 264100 give 259100 + 3600 = 262700, and 262700 / 86400 = 3
            // days. Without the addition it would show 2.
            int time = (int)(ntf.endTime - _time) + 3600;
            if (time > 0)
            {
                var ninfo = InfoMgr<SpiritInfo>.Instance.GetInfo((int)ntf.id);

                string name = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<SpiritInfo>.Instance.GetInfo((int)ntf.id).nameId);

                int day = time / 86400;

                var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)ntf.id);
                // When no ItemInfo has this id, only the tip is skipped. The new end time is still
                // stored and SpiritManager is still notified.
                if (itemInfo != null)
                {
                    // The LanguageInfo entry with id 900 is used as a format string, with the
                    // spirit name as {0} and the day count as {1}.
                    MiracleUIManager.Instance.OpenErrorTips(string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(900).cn, name, day), true, false);
                }
            }
            // The end time is stored whether or not a tip was shown, and overwrites any earlier
            // value.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[ntf.id] = ntf.endTime;

            if (SpiritManager.Instance)
            {
                SpiritManager.Instance.EndTimeUpdateCallBack(ntf.id);
            }
        }
    }

    #endregion

    #region 潘多拉星盒相关
    /// <summary>
    /// Moves the hero toward the point given in the normal-use result and turns hang mode on first.
    /// Server coordinates are divided by 20 before use.
    /// </summary>
    private void PandoraNormalUseRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraNormalUseRes res = Serializer.Deserialize<CmdPandoraNormalUseRes>(stream);
            //挂机
            MiracleGameManager.Instance.GameUI.PandoraHang(true);

            // Example: posX 400 and posY 600 become (20, 30), and Server2ClientLocation then maps
            // that to client x and z. The converted value is used only on the same map.
            Vector2 clientRes = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2((float)res.posX / 20f, (float)res.posY / 20f));
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId != res.mapId)
            {
                // For another map, the divided but unconverted position is passed, with y in the
                // second component, and false selects the normal rather than the special move.
                MiraclePandoraControlManager.Instance.ChangeToTargetMap((int)res.mapId, new Vector3((float)res.posX / 20f, (float)res.posY / 20f, 0), false);
            }
            else
            {
                // On the current map, the converted y becomes the world z axis and height is 0.
                MiraclePandoraControlManager.Instance.StartPandoraMove(new Vector3(clientRes.x, 0f, clientRes.y), false);
            }

        }
    }

    /// <summary>
    /// After a normal start result, the handler looks for a Pandora wand in the backpack and sends
    /// a use request for it. Hang mode stays on only if such a wand was found and sent. KindNone
    /// and KindPatrolKey events skip the search and turn hang off.
    /// </summary>
    private void PandoraNormalStartRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraNormalStartRes res = Serializer.Deserialize<CmdPandoraNormalStartRes>(stream);
            Boolean hasItem = false;

            if (res.eventId != (uint)MiracleEnumType.PandoraBoxType.KindNone && res.eventId != (uint)MiracleEnumType.PandoraBoxType.KindPatrolKey)
            {
                // The loop stops at the first matching item the dictionary enumeration yields, so
                // at most one request is sent per message. Both type PandoraWand and use type
                // UsePandora must match.
                foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
                {
                    ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
                    if (itemInfo.type == (int)MiracleEnumType.ItemType.PandoraWand && itemInfo.useType == (int)MiracleEnumType.ItemUseType.UsePandora)
                    {
                        hasItem = true;
                        MiracleGameManager.Instance.GameUI.PandoraHang(true);

                        CmdPandoraNormalUseReq req = new CmdPandoraNormalUseReq();
                        req.bagPos = item.pos;
                        // The request carries only the bag position of the chosen wand. The true
                        // argument is passed to SendData as it stands.
                        byte[] data = Message<PandoraMessage>.Instance.GetData<CmdPandoraNormalUseReq>(req);
                        NetClient.Instance.SendData(data, true);
                        break;
                    }
                }
            }

            if (!hasItem)
            {
                MiracleGameManager.Instance.GameUI.PandoraHang(false);
            }



        }
    }

    /// <summary>
    /// Same movement as the normal-use handler, but the special-find flag is set before moving and
    /// true selects the special move. Hang mode is not touched.
    /// </summary>
    private void PandoraSpecialUseRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraSpecialUseRes res = Serializer.Deserialize<CmdPandoraSpecialUseRes>(stream);
            Vector2 clientRes = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2((float)res.posX / 20f, (float)res.posY / 20f));
            MiraclePandoraControlManager.Instance.PnadoraSpecialStartFind = true;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId != res.mapId)
            {
                MiraclePandoraControlManager.Instance.ChangeToTargetMap((int)res.mapId, new Vector3((float)res.posX / 20f, (float)res.posY / 20f, 0), true);
            }
            else
            {
                MiraclePandoraControlManager.Instance.StartPandoraMove(new Vector3(clientRes.x, 0, clientRes.y), true);
            }

        }
    }

    /// <summary>
    /// Shows the reward panel for a special start. Task pathfinding and hang mode are stopped
    /// first, so neither keeps running under the panel.
    /// </summary>
    private void PandoraSpecialStartRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraSpecialStartRes res = Serializer.Deserialize<CmdPandoraSpecialStartRes>(stream);

            if (MiracleTaskMoveControl.Instance.TaskPathFinding)
            {
                MiracleTaskMoveControl.Instance.StopTask();
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
            {
                MiracleGameManager.Instance.GameUI.UpdateHang(null);
            }


            // The callback runs once the panel is available and captures res. endPos comes from
            // randRet and is set before the item prefabs are created.
            MiracleUIManager.Instance.ShowPanel<MiraclePandoraReward>(MiracleEnumType.UIType.UIPandoraReward, Vector3.zero, (MiraclePandoraReward reward) =>
            {
                reward.endPos = (int)res.randRet;
                reward.CreateItemPre(res.items);
                if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EquipWearTips != null)
                {
                    MiracleGameManager.Instance.GameUI.m_EquipWearTips.ClearData(true);
                }
            });
        }
    }

    /// <summary>
    /// Records a Pandora invite per inviting role. The map of role to instance holds at most ten
    /// entries, and role names are kept in PandoraInfoDic. Without GameUI or m_EventTips the invite
    /// is dropped.
    /// </summary>
    private void PandoraInstanceInviteNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraInstanceInviteNtf res = Serializer.Deserialize<CmdPandoraInstanceInviteNtf>(stream);

            if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
            {

                MiracleGameManager.Instance.GameUI.m_EventTips.HasSecretArea = true;
                // A repeat invite from the same role just replaces its instance id and evicts
                // nothing.
                if (MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.ContainsKey(res.roleId))
                {
                    MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance[res.roleId] = (int)res.instanceId;
                }
                else
                {
                    // Keys are copied to a list so the first one can be removed. With ten entries,
                    // a new role evicts whichever key Keys lists first and then is added, so the
                    // count stays at ten.
                    List<ulong> keyL = new List<ulong>(MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Keys);
                    if (MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Count >= 10)
                    {
                        MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Remove(keyL[0]);
                    }
                    MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Add(res.roleId, (int)res.instanceId);
                }




                if (MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInfoDic.ContainsKey(res.roleId))
                {
                    // Names are stored or overwritten per role with no cap, separately from the
                    // instance map above.
                    MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInfoDic[res.roleId] = Singleton<ToolHelper>.Instance.ConvertByteToString(res.name);
                }
                else
                {
                    MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInfoDic.Add(res.roleId, Singleton<ToolHelper>.Instance.ConvertByteToString(res.name));
                }
            }


        }
    }

    /// <summary>
    /// Enters the Pandora secret area. The hero is marked as in story with the instance id, and the
    /// area panel opens with the hero placed at slot 0.
    /// </summary>
    private void PandoraInstanceEnterNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraInstanceEnterNtf res = Serializer.Deserialize<CmdPandoraInstanceEnterNtf>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = (int)res.instanceId;

            MiracleUIManager.Instance.ShowPanel<MiraclePandoraSecretArea>(MiracleEnumType.UIType.UIPandoraPlace, Vector3.zero, (MiraclePandoraSecretArea place) =>
            {
                place.AddPlayer(0, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, Singleton<MiracleHero>.Instance.OnLineHeroRole.name, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
            });
            MiracleUIGameUI gameui = MiracleGameManager.Instance.GameUI;
            if (gameui != null && MiracleGameManager.Instance.GameUI.m_EquipWearTips != null)
            {
                gameui.m_EquipWearTips.ClearData(true);
            }
        }
    }

    /// <summary>
    /// Adds a guest at the slot index sent by the server, but only while the area panel exists and
    /// is active. Otherwise the notification is ignored.
    /// </summary>
    private void PandoraGuestEnterNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraGuestEnterNtf res = Serializer.Deserialize<CmdPandoraGuestEnterNtf>(stream);
            MiraclePandoraSecretArea place = MiracleUIManager.Instance.GetUIRoot<MiraclePandoraSecretArea>(MiracleEnumType.UIType.UIPandoraPlace);
            if (place != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPandoraPlace))
            {
                place.AddPlayer((int)res.index, (int)res.occ, Singleton<ToolHelper>.Instance.ConvertByteToString(res.name), (int)res.level);
            }
        }
    }

    /// <summary>
    /// Removes the pending invite after a response. Removal is keyed by m_EventTips.roleid, not by
    /// anything in the response.
    /// </summary>
    private void PandoraesponseInviteRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraResponseInviteRes res = Serializer.Deserialize<CmdPandoraResponseInviteRes>(stream);
            if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
            {
                if (MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.ContainsKey(MiracleGameManager.Instance.GameUI.m_EventTips.roleid))
                {
                    MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Remove(MiracleGameManager.Instance.GameUI.m_EventTips.roleid);
                }
            }



        }
    }

    /// <summary>
    /// Removes a player from the area panel by display name, only while the panel is active.
    /// </summary>
    private void PandoraRoleExitNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPandoraRoleExitNtf res = Serializer.Deserialize<CmdPandoraRoleExitNtf>(stream);
            MiraclePandoraSecretArea place = MiracleUIManager.Instance.GetUIRoot<MiraclePandoraSecretArea>(MiracleEnumType.UIType.UIPandoraPlace);
            if (place != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPandoraPlace))
            {
                place.RemovePlayer(Singleton<ToolHelper>.Instance.ConvertByteToString(res.name));
            }
        }
    }
    #endregion

    #region 地图相关
    /// <summary>
    /// Rebuilds the world boss list and the map team list, then refreshes at most one open map. The
    /// small-map flag is checked first, then the Kalima map, then the Loland city map.
    /// </summary>
    private void MapLiteMapDataRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdMapLiteMapDataRes res = Serializer.Deserialize<CmdMapLiteMapDataRes>(stream);
            Singleton<MiracleShopData>.Instance.WorldBossList.Clear();
            List<WorldBossData> alertList = new List<WorldBossData>();
            // Alive bosses come first and dead ones follow, each group keeping server order. For
            // example, [A dead, B alive, C dead] becomes [B, A, C].
            for (int i = 0; i < res.bossData.Count; i++)
            {
                if (res.bossData[i].alive == true)
                {
                    Singleton<MiracleShopData>.Instance.WorldBossList.Add(res.bossData[i]);
                }
                else
                {
                    alertList.Add(res.bossData[i]);
                }
            }

            for (int k = 0; k < alertList.Count; k++)
            {
                Singleton<MiracleShopData>.Instance.WorldBossList.Add(alertList[k]);
            }

            Singleton<MiracleShopData>.Instance.MapTeamList.Clear();
            // Team entries whose decoded name equals the hero's name are left out, so the hero is
            // not listed among the map teams.
            for (int m = 0; m < res.tmd.Count; m++)
            {
                string targetName = Singleton<ToolHelper>.Instance.ConvertByteToString(res.tmd[m].name);
                if (!targetName.Equals(Singleton<MiracleHero>.Instance.OnLineHeroRole.name))
                {
                    Singleton<MiracleShopData>.Instance.MapTeamList.Add(res.tmd[m]);
                }
            }
            if (Singleton<MiracleShopData>.Instance != null && Singleton<MiracleShopData>.Instance.m_isSmallMap)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIMainMap>(MiracleEnumType.UIType.UIMap, Vector3.zero, (MiracleUIMainMap map) =>
                {
                    map.GetWorldBossMsg();
                });
            }

            else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKalimaTempleMap) && null != Singleton<KalimaTempleData>.Instance.kalimaFightingMap)
            {
                Singleton<KalimaTempleData>.Instance.kalimaFightingMap.UpdateCurMapTeamInfo();
            }
            else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILolandCityMap) && null != Singleton<MiracleAllienceData>.Instance.luoLanFightingMap)
            {
                Singleton<MiracleAllienceData>.Instance.luoLanFightingMap.UpdateCurMapTeamInfo();
            }
        }
    }

    /// <summary>
    /// Publishes the dragon land list in a capture-mount refresh event.
    /// </summary>
    private void MapDragonLandInfoRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdMapDragonLandInfoRes res = Serializer.Deserialize<CmdMapDragonLandInfoRes>(stream);
            MiracleEventCenter.Instance.Publish<MiracleRefreshCaptureMountEvent>(null, new MiracleRefreshCaptureMountEvent()
            {
                DragonLandInfoList = res.infos
            });
        }
    }

    /// <summary>
    /// The payload is not read. Any task movement is stopped, and the territory map is closed if it
    /// is open.
    /// </summary>
    private void MapRegionTransportRes(NetMsg msg)
    {
        MiracleTaskMoveControl.Instance.StopTask();
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAllianceTerritoryMap))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAllianceTerritoryMap);
        }
    }
    #endregion
    #region 坐骑
    /// <summary>
    /// Passes the role id, horse info id and skin id from the notification to HorseChange.
    /// </summary>
    void HorseChangeNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdMapHorseChangeNtf res = Serializer.Deserialize<CmdMapHorseChangeNtf>(stream);

            HorseChange(res.roleId, res.horseInfoId, res.skinId);
        }
    }
    #endregion
    #endregion
}
