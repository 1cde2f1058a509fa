/*
 * Server responses and notifications for runes, talents, a ranked dungeon, ring transforms, god
 * equipment and fashion are handled here, plus one local event handler. Each handler takes the raw
 * payload of a NetMsg, decodes it with protobuf-net into its matching Cmd type, and then writes
 * the decoded values into shared client state (mostly Singleton caches such as MiracleTalentData,
 * MiracleTransformerMessage and the online hero role). Most handlers then tell the UI through
 * MiracleEventCenter events or by calling open panels and controls directly. The cached state must
 * already hold what a handler edits, so list and info notifications have to be handled before the
 * change responses that update them.
 */
using System;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using System.IO;
using System.IO.Compression;
using ProtoBuf;
using Proto;
using Net;
using WellFired;
/// <summary>
/// 全局/u2d
/// </summary>
public partial class MiracleGlobal : MonoBehaviour
{
    #region 符文
    /// <summary>符文精修</summary>
    private void RuneStepUpRes(Net.NetMsg msg)
    {
        // The payload bytes are wrapped in a stream only for the deserializer; the using block
        // disposes it once the handler returns.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdRuneStepUpRes>(ms);
            // The refine animation only plays if the synthesis panel is active. If it isn't, the
            // response is decoded and otherwise ignored.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISynthesis))
            {
                var ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis);
                ui.advanceControl.runeStreControl.RefineSuc();
            }
            // The player info screen is refreshed only when its rune sub-panel is shown in the
            // hierarchy. The game UI tip state is updated in the same branch, so a hidden rune
            // panel leaves both untouched.
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPlayerInfo))
            {
                var ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (ui != null && ui.m_RuneControler.gameObject.activeInHierarchy)
                {
                    ui.RefreshState();
                    MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                }
            }
        }
    }
    #endregion

    #region 奇缘
    /// <summary>推送奇缘信息</summary>
    private void TalentInfoNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTalentInfoNtf>(ms);
            // The whole talent snapshot replaces the cached values. OccTalent can be set to null
            // here, and the handlers below check for that before they use it.
            Singleton<MiracleTalentData>.Instance.totalPoint = netData.totalpoint;
            Singleton<MiracleTalentData>.Instance.buyPoint = netData.buypoint;
            Singleton<MiracleTalentData>.Instance.OccTalent = netData.occtalent;
            if (netData.occtalent != null)
            {
                DebugUtil.Log("8900 totalpoint " + netData.totalpoint + " buypoint " + netData.buypoint + " curpage " + netData.occtalent.curpage + " openpage " + netData.occtalent.openpage);
            }
        }
    }

    /// <summary>开启奇缘方案</summary>
    private void TalentOpenPageRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTalentOpenPageRes>(ms);
            DebugUtil.Log("8902 " + netData.page);
            // The open page count goes up by one per response, and the page number from the reply
            // is only logged. Each response is therefore taken to open exactly one more page.
            Singleton<MiracleTalentData>.Instance.OccTalent.openpage += 1;
            // talentTreeControl is only set while the talent tree UI exists, so every call into it
            // is guarded by a null check.
            if (null != Singleton<MiracleTalentData>.Instance.talentTreeControl)
            {
                Singleton<MiracleTalentData>.Instance.talentTreeControl.UpdateLockBtn();
            }
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6942), true, false);
        }
    }

    /// <summary>变更奇缘方案</summary>
    private void TalentChangePageRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTalentChangePageRes>(ms);
            DebugUtil.Log("8904 " + netData.page);
            // The current page is set from the server's page number as is. TalentOperateRes reads
            // the same numbering as 1-based.
            Singleton<MiracleTalentData>.Instance.OccTalent.curpage = netData.page;
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6958), true, false);
            if (null != Singleton<MiracleTalentData>.Instance.talentTreeControl)
            {
                Singleton<MiracleTalentData>.Instance.talentTreeControl.UpdateLockBtn();
            }
        }
    }

    /// <summary>加点  加倍</summary>
    private void TalentOperateRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTalentOperateRes>(ms);
            DebugUtil.Log("8906 point " + netData.point + " talentclass " + netData.talentclass + " pointclass " + netData.pointclass + " talentid " + netData.unit.talentid + " talentlvl " + netData.unit.talentlvl + " page " + netData.page);
            // Page numbers from the server start at 1 and the talent list starts at 0. For
            // example, page 2 maps to talent[1]. talentclass is shifted the same way below, so
            // class 1 writes talentclass[0].
            int page = (int)netData.page - 1;
            if (null != Singleton<MiracleTalentData>.Instance.OccTalent && null != Singleton<MiracleTalentData>.Instance.OccTalent.talent[page])
            {
                Singleton<MiracleTalentData>.Instance.OccTalent.talent[page].point = netData.point;
                // The point total for the page and the points in the given talent class are
                // overwritten with the server's values, not added to.
                Singleton<MiracleTalentData>.Instance.OccTalent.talent[page].talentclass[(int)netData.talentclass - 1] = netData.pointclass;
                // Despite its name, isNeedAdd becomes true when a unit with the same talentid
                // already exists and its level is updated in place. Only when no match is found is
                // the server's unit appended, so this path never adds a second unit for one
                // talentid.
                bool isNeedAdd = false;
                for (int i = 0; i < Singleton<MiracleTalentData>.Instance.OccTalent.talent[page].unit.Count; i++)
                {
                    if (Singleton<MiracleTalentData>.Instance.OccTalent.talent[page].unit[i].talentid == netData.unit.talentid)
                    {
                        Singleton<MiracleTalentData>.Instance.OccTalent.talent[page].unit[i].talentlvl = netData.unit.talentlvl;
                        isNeedAdd = true;
                        break;
                    }
                }
                if (!isNeedAdd)
                {
                    Singleton<MiracleTalentData>.Instance.OccTalent.talent[page].unit.Add(netData.unit);
                }
            }
            if (null != Singleton<MiracleTalentData>.Instance.talentTreeControl)
            {
                // The tree selection is refreshed even when the OccTalent cache was null and
                // nothing was stored.
                Singleton<MiracleTalentData>.Instance.talentTreeControl.UpdateSelectState((int)netData.talentclass, (int)netData.unit.talentid, (int)netData.unit.talentlvl);
                // A level of 0 after the operation means the talent has no points left, so the
                // open talent detail item is closed.
                if (netData.unit.talentlvl == 0)
                {
                    Singleton<MiracleTalentData>.Instance.talentTreeControl.OnClickCloseTalentItem(null);
                }
            }
        }
    }

    /// <summary>重置点数</summary>
    private void TalentResetTalentPointRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The decoded reply carries nothing the client uses. The reset only closes the open
            // talent item and redraws the menu, and any point totals are expected to come from a
            // separate point notification.
            var netData = Serializer.Deserialize<CmdTalentResetTalentPointRes>(ms);
            DebugUtil.Log("8909 reset point");
            if (null != Singleton<MiracleTalentData>.Instance.talentTreeControl)
            {
                Singleton<MiracleTalentData>.Instance.talentTreeControl.OnClickCloseTalentItem(null);
                Singleton<MiracleTalentData>.Instance.talentTreeControl.ShowMenu();
            }
        }
    }

    /// <summary>点数变更</summary>
    private void TalentTalentPointNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTalentTalentPointNtf>(ms);
            DebugUtil.Log("8910  totalpoint " + netData.totalpoint + " buypoint " + netData.buypoint);
            Singleton<MiracleTalentData>.Instance.totalPoint = netData.totalpoint;
            Singleton<MiracleTalentData>.Instance.buyPoint = netData.buypoint;
            if (null != Singleton<MiracleTalentData>.Instance.talentTreeControl)
            {
                Singleton<MiracleTalentData>.Instance.talentTreeControl.UpadteDataInfo();
                // After the totals change, the tree refreshes its data and then reopens the
                // add-point view with a null argument.
                Singleton<MiracleTalentData>.Instance.talentTreeControl.OnClickOpenAddTalentPoint(null);
            }
            // ShowGetTalentTips is a one-shot flag. It is cleared before the tip opens, so one
            // setting of the flag gives at most one tip, however many point notifications follow.
            if (Singleton<MiracleTalentData>.Instance.ShowGetTalentTips)
            {
                Singleton<MiracleTalentData>.Instance.ShowGetTalentTips = false;
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(921, Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo(13).nameID), " *1 "), true, false);
            }
        }
    }

    /// <summary>角色经验变更</summary>
    private void TalentRoleExpUpdateNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTalentRoleExpUpdateNtf>(ms);
            DebugUtil.Log("exp " + netData.exp + " limitsaveexp " + netData.sealexp);
            // Both experience values on the local hero role are replaced with the server's
            // numbers.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.exp = netData.exp;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp = netData.sealexp;
        }
    }
    #endregion

    #region u9副本
    /// <summary> 神魔本 获取副本排名  </summary>
    private void DragonFightInsGetRankRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdDragonFightInsGetRankRes>(ms);

            // Rank data is not stored here. It is only passed on in an event with the decoded
            // message as payload.
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdDragonFightIns_GetRankResEvt(netData));
        }
    }

    /// <summary> 神魔本 进入副本返回  </summary>
    private void DragonFightInsEnterInsRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdDragonFightInsEnterInsRes netData = Serializer.Deserialize<CmdDragonFightInsEnterInsRes>(ms);
            // The instance type and story flags are set before the event is published, so handlers
            // of the enter event already see the player as inside this instance.
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.DragonHegemonyInstance;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = (int)netData.infoId;

            MiracleEventCenter.Instance.Publish(null, new MiracleCmdDragonFightIns_EnterInsResEvt(netData));

            MiracleUIGameUI mUIGameUI = MiracleGameManager.Instance.GameUI;
            // With no game UI yet, the handler stops after the state and event updates. The timer
            // event and panel load below are then skipped.
            if (null == mUIGameUI)
            {
                return;
            }

            //显示主UI
            if (!mUIGameUI.isShowPanel)
            {
                mUIGameUI.ShowUIFunction();
            }
            // The instance info strip is hidden and every open panel is closed before the dungeon
            // UI is shown.
            mUIGameUI.m_UIFunction.HideInstanceInfo();
            MiracleUIManager.Instance.CloseAllPanel();

            DragonFightInsInfo info = InfoMgr<DragonFightInsInfo>.Instance.GetInfo((int)netData.infoId);
            if (null == info)
            {
                return;
            }

            //发消息
            int endTime = info.preDuration - (int)(Singleton<MiracleTime>.Instance.CurServerTime - netData.createTime);
            int lastTime = endTime >= 0 ? info.lastDuration : info.lastDuration + endTime;
            MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance((int)info.id, true, endTime, lastTime));

            //加载副本UI
            if (null != mUIGameUI.UIDragonHegemony)
            {
                return;
            }

            // The asset bundle loads asynchronously, so the panel is created later in the callback
            // and not in this call.
            MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.DragonHegemonyInstance.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject), delegate (UnityEngine.Object asset)
            {
                // The null check runs again inside the callback, because the panel may have been
                // assigned between the request and the load finishing. This keeps a second panel
                // from being created.
                if (null == mUIGameUI.UIDragonHegemony)
                {
                    GameObject target = (GameObject)asset;
                    GameObject panelObject = (GameObject)UnityEngine.Object.Instantiate(target);
                    Transform transform = panelObject.transform;
                    // The clone is put under the game UI root, and its local position and scale
                    // are reset so it sits at the parent's origin at unit scale.
                    panelObject.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                    panelObject.transform.localPosition = UnityEngine.Vector3.zero;
                    panelObject.transform.localScale = UnityEngine.Vector3.one;
                    MiracleGameManager.Instance.GameUI.UIDragonHegemony = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIDragonHegemony>(panelObject);
                }
            });

        }
    }

    /// <summary>神魔本 副本结束返回统计返回  </summary>
    private void DragonFightInsInsResultNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdDragonFightInsInsResultNtf>(ms);

            // The instance is marked as passed before the result event is published, so listeners
            // see the flag already set.
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
            MiracleEventCenter.Instance.Publish(null, new MiracleCmdDragonFightIns_InsResultNtfEvt(netData));

            // The end timer uses the config entry with id 1, not an id from this message, and
            // sends a zero preparation time with the configured end duration as the remaining
            // time.
            DragonFightInsInfo info = InfoMgr<DragonFightInsInfo>.Instance.GetInfo(1);
            if (null == info)
            {
                return;
            }

            MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance((int)info.id, true, 0, info.endDuration));

            // An open prompt box is closed so it does not cover the result display.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);
            }
        }
    }

    /// <summary>神魔本 获取副本个人排行榜返回   </summary>
    private void DragonFightInsGetMyRankRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdDragonFightInsGetMyRankRes>(ms);

            MiracleEventCenter.Instance.Publish(null, new MiracleCmdDragonFightIns_GetMyRankResEvt(netData));
        }
    }

    /// <summary>神魔本 连斩刷新 通知 </summary>
    private void DragonFightInsConKillNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdDragonFightInsConKillNtf>(ms);
            // The kill streak count is cached before the event is sent, so listeners can read
            // either the event or the cache.
            Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.comKillCount = (int)netData.conkill;

            MiracleEventCenter.Instance.Publish(null, new MiracleCmdDragonFightIns_ConKillNtfEvt(netData));
        }
    }

    /// <summary>神魔本 设置集合点返回 </summary>
    private void DragonFightInsSetRendezvousRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The reply is decoded and thrown away. The meeting point itself arrives through the
            // rendezvous notification.
            Serializer.Deserialize<CmdDragonFightInsSetRendezvousRes>(ms);
        }
    }

    /// <summary>神魔本 推送集合点信息 </summary>
    private void DragonFightInsRendezvousNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdDragonFightInsRendezvousNtf>(ms);
            Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.isMassPoint = true;
            // Server coordinates are integers scaled by 100. For example, posx 1250 becomes x
            // 12.5, and z is always 0.
            Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.massPoint = new Vector3(netData.posx / 100f, netData.posy / 100f, 0);

            MiracleEventCenter.Instance.Publish(null, new MiracleCmdDragonFightIns_RendezvousNtfEvt(netData));
        }
    }
    #endregion

    #region 元素之心开关相关
    /// <summary>元素之心列表消息</summary>
    private void TransformersDataInfoNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTransformersDataInfoNtf>(ms);
            // The current ring id is set before the ring cache is cleared and rebuilt. The cache
            // clear does not reset it.
            Singleton<MiracleTransformerMessage>.Instance.UseRingId = (int)netData.curringid;
            // The ring cache is cleared first, so rings missing from this notification no longer
            // exist on the client.
            Singleton<MiracleTransformerMessage>.Instance.ClearTransformerRingData();
            for (int i = 0; i < netData.ring.Count; i++)
            {
                TransformersRing ring = netData.ring[i];
                if (null != ring)
                {
                    // UseRingSkinId is only updated if the current ring is in the list. If it
                    // isn't, the previous skin id stays.
                    if (ring.ringid == netData.curringid)
                    {
                        Singleton<MiracleTransformerMessage>.Instance.UseRingSkinId = (int)ring.curskin;
                    }

                    // Each non-null ring gets a new client-side data object, filled from the proto
                    // ring, and is then stored in the message cache.
                    TransformerRingData ringData = new TransformerRingData();
                    ringData.SetData(ring);

                    Singleton<MiracleTransformerMessage>.Instance.SetTransformersDataInfo(ringData);
                }
            }
        }
    }

    /// <summary>元素之心强化</summary>
    private void TransformersEnchanceRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTransformersEnchanceRes>(ms);
            TransformerRingData ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData((int)netData.ringid);
            // reBuildAttr is true only when the new level is above the cached one. For example, a
            // cached level 4 with reply level 5 gives refresh type 2. A failed or unchanged level
            // gives type 0, which only updates blessing and level.
            bool reBuildAttr = ringData.IntensifyLv < netData.lvl;

            Singleton<MiracleTransformerMessage>.Instance.SetRingIntensify((int)netData.ringid, (int)netData.lvl, (int)netData.blessvalue, null);

            MiracleEventCenter.Instance.Publish(null, new MiracleRefreshTransformerUIEvt() { m_RefreshType = reBuildAttr ? 2 : 0 });
        }
    }

    /// <summary>元素之心升星</summary>
    private void TransformersRingStarRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTransformersRingStarRes>(ms);

            // The star level is stored first, and then each passive skill level is set from the
            // reply.
            Singleton<MiracleTransformerMessage>.Instance.SetRingStar((int)netData.ringid, (int)netData.ringstar, null);

            //元素之心升星会大范围更新元素之心的被动技能，此时至服务器端已经升级完毕，请客户端直接将对应被动技能的等级数据更新为服务器端的数据。
            for (int i = 0; i < netData.passiveskill.Count; i++)
            {
                var psk = netData.passiveskill[i];
                // Null entries in the passive skill list are skipped.
                if (null != psk)
                {
                    Singleton<MiracleTransformerMessage>.Instance.SetRingSkill((int)netData.ringid, (int)psk.skillid, (int)psk.skilllvl, null);
                }
            }

            // Refresh type 4 is sent once after all skill updates, so listeners see the final star
            // and skill state.
            MiracleEventCenter.Instance.Publish(null, new MiracleRefreshTransformerUIEvt() { m_RefreshType = 4 });
        }
    }

    /// <summary>元素之心 切换(参数传0表示被动状态)</summary>
    private void TransformersRingChangeRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTransformersRingChangeRes>(ms);
            if (0 == netData.skinid)
            {
                Singleton<MiracleTransformerMessage>.Instance.SetUnuseRingSkin();
            }
            else
            {
                Singleton<MiracleTransformerMessage>.Instance.SetUseRingSkin((int)netData.skinid);
            }

            // The cast sets the event type for Publish while passing no payload, so this refresh
            // carries no refresh type.
            MiracleEventCenter.Instance.Publish(null, (MiracleRefreshTransformerUIEvt)null);
        }
    }

    /// <summary>元素之心 换装</summary>
    private void TransformersSkinChangeRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTransformersSkinChangeRes>(ms);
            // The equipped skin is updated on the stored ring if the cache holds it. A ring
            // missing from the cache is skipped, but the current-ring check below still runs.
            TransformerRingData ringData = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData((int)netData.ringid);
            if (null != ringData)
            {
                ringData.EquipSkinId = (int)netData.skinid;
                // Only the first active skin with a matching id gets the new end time, because the
                // loop stops at that match.
                for (int i = 0; i < ringData.ActivedSkinList.Count; i++)
                {
                    var skinData = ringData.ActivedSkinList[i];
                    if (null != skinData && skinData.SkinId == (int)netData.skinid)
                    {
                        skinData.DeadLine = netData.endtime;
                        break;
                    }
                }
            }

            // The skin in use is switched only when the changed ring is the one currently in use.
            // Changing a skin on another ring only updates that ring's data.
            if (netData.ringid == Singleton<MiracleTransformerMessage>.Instance.UseRingId)
            {
                Singleton<MiracleTransformerMessage>.Instance.SetUseRingSkin((int)netData.skinid);
            }

            MiracleEventCenter.Instance.Publish(null, (MiracleRefreshTransformerUIEvt)null);
        }
    }   
    #endregion 

    #region 元素之心 激活相关

    /// <summary>元素之心 激活</summary>
    private void TransformersRingActivationRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTransformersRingActivationRes>(ms);
            // Ring, skin and active skill data are passed together to the message cache, which
            // records the activation.
            Singleton<MiracleTransformerMessage>.Instance.RingActivationRes((int)netData.ringid, (int)netData.skiinid, netData.activeskill);

            // Each transformer response sends its own refresh type: 1 for activation, 3 for skill
            // level up, 5 for skin activation, and 2 or 0 for enhancement and 4 for star up above.
            MiracleEventCenter.Instance.Publish(null, new MiracleRefreshTransformerUIEvt() { m_RefreshType = 1 });
        }
    }

    /// <summary>元素之心 技能升级</summary>
    private void TransformersSkillLevelUpRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTransformersSkillLevelUpRes>(ms);
            // Only the one skill named in the reply is updated, unlike the star up reply, which
            // carries a whole list of skills.
            Singleton<MiracleTransformerMessage>.Instance.SetRingSkill((int)netData.ringid, (int)netData.skillId, (int)netData.skillLvl, null);
            MiracleEventCenter.Instance.Publish(null, new MiracleRefreshTransformerUIEvt() { m_RefreshType = 3 });
        }
    }

    /// <summary>元素之心 外观激活</summary>
    private void TransformersSkinActivationRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdTransformersSkinActivationRes>(ms);
            // The skin is recorded as active on its ring together with its end time from the
            // server.
            Singleton<MiracleTransformerMessage>.Instance.SetActivedRingSkin((int)netData.ringid, (int)netData.skinid, netData.endtime);
            MiracleEventCenter.Instance.Publish(null, new MiracleRefreshTransformerUIEvt() { m_RefreshType = 5 });
        }
    }

    #endregion

    ///<summary>神装状态</summary>
    private void GodEquipStatusCallBack(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdGodEquipStatusRes>(ms);
            DebugUtil.Log("8202 神装状态数据请求返回 " + netData.statusList.Count);
            // The status list is emptied first. If the server sends no entries, the hero is left
            // with an empty list.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipStatusList.Clear();
            if (netData != null)
            {
                if (netData.statusList.Count > 0)
                {
                    // A non-empty reply replaces the list object with the decoded one, so the hero
                    // keeps the deserialized list itself. The status event is published whether or
                    // not entries came back.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipStatusList = netData.statusList;
                }
                MiracleEventCenter.Instance.Publish(null, new GodEquipStatusEvt());
            }
        }
    }

    ///<summary>外部购买神装激活</summary>
    private void GodEquipActiveNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
        }
    }
    #region 时装相关
    ///<summary>变身结束</summary>
    void TransformerEnd(object o, MiracleSwitchModelEndInTransformerAndRoleEvt evT)
    {
        // This is a local event handler, not a network one. It runs when a model switch ends for a
        // role.
        DebugUtil.Log("变身结束" + evT.RoleId);
        // Switches that end in the transformer model are ignored. Only a return to the role model
        // reapplies clothing.
        if (evT.IsModelTransformer) return;
        // Only the local hero is handled here. Other roles' appearance ends up in
        // CmdFashionRoleAppearanceNtf instead.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == evT.RoleId)
        {
            // An appearance id of 0 means no fashion is worn, so normal equipment is restored. Any
            // other id reapplies that fashion, passing true where the fashion change reply passes
            // false.
            if (0 == Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId)
            {
                UnloadCharmDressRestoreNormals(true);
            }
            else
            {
                EquipCharmDressUnloadNormals((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId, true);
            }
        }
    }

    /// <summary>请求时装库时装列表</summary>
    private void FashionFashionListNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdFashionFashionListNtf>(ms);

            // The list from the reply is stored as the hero's fashion list, then filtered and
            // sorted in place.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems = netData.items;
            System.DateTime baseDataUtc = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc); //本来要用UTC，偏移一个时区8小时
            Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.RemoveAll(delegate (Proto.FashionItem it) { return it.createTime == -1; });//把非永久的删除了
            // Sorting uses SortList, so the list ends up in ascending quality and then ascending
            // config id.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Sort(SortList);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.charmValue = netData.charmValue;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId = netData.charmId;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.equipId = netData.equipid;
            // equipedFashionId and appearanceId are both set from the same appearance field of the
            // reply.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedFashionId = (int)netData.appearanceid;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId = netData.appearanceid;
        }
    }

    /// <summary>换装</summary>
    private void CmdFashionRoleAppearanceNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdFashionRoleAppearanceNtf>(ms);
            MiracleNetRole netRole;
            // The fashion change applies only to roles already known on the client. Unknown role
            // ids are logged as errors.
            if (Singleton<MiracleData>.Instance.roles.TryGetValue(netData.roleId, out netRole))
            {
                netRole.equipedFashionId = (int)netData.fashionId;
                var target = Singleton<MiracleData>.Instance.rolesModel[netData.roleId];
                MiracleCharacterCustomization mMiracleCharacterCustomization = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(target.gameObject);
                OccupationInfo mOccupationInfo = InfoMgr<OccupationInfo>.Instance.GetInfo((int)netRole.occupation);
                if (null != mMiracleCharacterCustomization)
                {
                    // The character model is rebuilt with the role's body equipment, wing data,
                    // occupation and new fashion id. The safe-zone and mount flags are combined
                    // into one argument, and the completion callback is empty.
                    mMiracleCharacterCustomization.CreateNetCharacter(netRole, delegate () { }, netRole.mapRoleBodyEquips, netRole.mapWingData, mOccupationInfo, netRole.equipedFashionId, netRole.isHeroSafe || netRole.Mount, true, false);
                }
                else
                {
                    Debug.LogError("没有找到该玩家MiracleCharacterCustomization roleid是：" + netData.roleId);
                }
            }
            else
            {
                Debug.LogError("没有找到该玩家roleid是：" + netData.roleId);
            }
        }
    }

    /// <summary>时装排序</summary>
    private int SortList(Proto.FashionItem one, Proto.FashionItem two)
    {
        // Quality is looked up from fashion config by cfgId for both items.
        int iQuality1 = InfoMgr<FashionDress>.Instance.GetInfo((int)one.cfgId).quality;
        int iQuality2 = InfoMgr<FashionDress>.Instance.GetInfo((int)two.cfgId).quality;
        // Lower quality sorts first. For example, quality 3 against quality 5 returns -1, so the
        // first item comes before the second.
        if (iQuality1 > iQuality2)
            return 1;
        else if (iQuality1 < iQuality2)
            return -1;
        else
        {
            // Items of equal quality are ordered by ascending cfgId. Only identical cfgIds compare
            // as equal.
            if (one.cfgId > two.cfgId)
                return 1;
            else if (one.cfgId < two.cfgId)
                return -1;
            else
                return 0;
        }
    }

    /// <summary>时装库更换时装返回</summary>
    private void CmdFashionAppearanceChangeRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The reply body is decoded with the request type CmdFashionAppearanceChangeReq, and
            // only its fashionId is read.
            var netData = Serializer.Deserialize<CmdFashionAppearanceChangeReq>(ms);
            // appearanceId is set before the fashion UI refreshes, so the panel redraws with the
            // new appearance.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId = netData.fashionId;
            if (MiracleUIFashion.Instance != null)
            {
                MiracleUIFashion.Instance.SetData(true);
            }
            if (0 == netData.fashionId)
            {
                // 卸下时装恢复普通装备 
                UnloadCharmDressRestoreNormals(false);
            }
            else
            {
                //装备时装，卸下普通装备
                EquipCharmDressUnloadNormals((int)netData.fashionId, false);
            }
        }
    }

    ///<summary>时装库装备</summary>
    private void CmdFashionEquipRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var netData = Serializer.Deserialize<CmdFashionEquipRes>(ms);
            // The equip reply sets equipedFashionId and equipId but leaves appearanceId as it is.
            // The appearance change reply above works the other way round.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedFashionId = (int)netData.fashionId;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.equipId = netData.fashionId;
            if (MiracleUIFashion.Instance != null)
            {
                MiracleUIFashion.Instance.SetData(true);
            }
        }
    }

    /// <summary>时装库激活</summary>
    private void CmdFashionActiveRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // The reply is decoded and discarded. No client state changes here.
            Serializer.Deserialize<CmdFashionActiveRes>(ms);
        }
    }
    #endregion
}
