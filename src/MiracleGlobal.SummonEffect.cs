/*
 * Handles server notifications that update the online hero's fashion items and charm, plus an
 * activity box prompt, and turns summon and bullet skill effects into scene objects after a delay.
 * Each notification handler deserializes a protobuf payload from NetMsg.data, writes into
 * MiracleHero's OnLineHeroRole, and then refreshes whichever fashion windows are open. The two
 * SummonEffect coroutines wait out the effect's showTime and convert the server position to a
 * ground point. They then upsert a data record in a MiracleData dictionary keyed by summonId,
 * reuse or spawn a Transform kept in a second dictionary under the same key, and finally configure
 * its trigger component. Comparers for mail and ranking lists, a delayed-action helper,
 * scene-bundle loading, and save and cleanup hooks for focus loss and quit complete the partial
 * class.
 */
using System;
using Proto;
using Net;
using ProtoBuf;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using WellFired;
using Random = UnityEngine.Random;

/// <summary>
/// 主要用于游戏全局  用于挂载一些不会自动销毁的脚本
///  其他操作  暂时 不用
/// </summary>
public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Fixed tag strings; lastTag is the only mutable one and starts equal to LoginTag.
    /// </summary>
    public readonly string Lobby_All = "lobby";
    public readonly string DarkKnight = "DarkKnight_Tag";
    public readonly string LoginTag = "mu_login_01";
    public readonly string ShowTag = "mu_show_01";
    public readonly string RegTag = "mu_show_02";
    public string lastTag = "mu_login_01";

    //NGUI背景变化参数
    private Hashtable shaderParams = new Hashtable();

    List<MapRole> mapRoles = new List<MapRole>();
    List<MapMonster> mapMonsters = new List<MapMonster>();
    List<MapNpc> mapNpcs = new List<MapNpc>();

    private List<LootItem> lootItems = new List<LootItem>();               //掉落物列表

    private float timeOut = 120.0f;
    private float pinginterval = 10.0f;

    public bool isNotKickedByServer = true;           // 是否被服务器踢下线

    void CmdFashionFashionUpdateNtf(NetMsg msg)
    {
        using (MemoryStream data = new MemoryStream(msg.data))
        {
            CmdFashionFashionUpdateNtf ntf = Serializer.Deserialize<CmdFashionFashionUpdateNtf>(data);
            if (ntf.actType == (uint)FashionType.FashionType_Delete)
            {
                // Delete removes every entry with this fashionid, so duplicates are cleared too.
                // If the equipped fashion or the current appearance points at the removed id, it
                // is reset to 0.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.RemoveAll(item => { return item.fashionid == ntf.item.fashionid; });
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedFashionId == (int)ntf.item.fashionid)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedFashionId = 0;
                }
                // appearanceId is a ulong, so the id is cast to int and then to ulong before
                // comparing; for example, fashionid 1005 compares as 1005UL.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId == (ulong)(int)ntf.item.fashionid)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.appearanceId = 0;
                }
            }
            else if (ntf.actType == (uint)FashionType.FashionType_Add || ntf.actType == (uint)FashionType.FashionType_Renew)
            {
                // Removing and then adding keeps a single entry per fashionid. Renewing 1005 drops
                // the old entry and appends the new data at the end of the list. Any other actType
                // changes nothing, but the window below is still refreshed.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.RemoveAll(item => { return item.fashionid == ntf.item.fashionid; });
                Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Add(ntf.item);
            }
            // The window refreshes only if it is open; SetData(true) rebuilds it from the role
            // that was just updated.
            if(MiracleUIFashion.Instance != null)
            {
                MiracleUIFashion.Instance.SetData(true);
            }
        }
    }

    /// <summary>
    /// 时装魅力等级升级返回
    /// </summary>
    void CmdFashionCharmLvlUpRes(NetMsg msg)
    {
        using (MemoryStream data = new MemoryStream(msg.data))
        {
            CmdFashionCharmLvlUpRes ntf = Serializer.Deserialize<CmdFashionCharmLvlUpRes>(data);
            // A level-up sets only charmId; charmValue is left as it was, unlike the value
            // notification below, which sets both.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId = ntf.nowCharmId;
            if (MiracleUIFashion.Instance != null)
            {
                MiracleUIFashion.Instance.SetData(true);
            }

            // The fashion and charm windows are checked separately because either one may be
            // closed.
            if (MiracleUIFashionCharm.Instance != null)
            {
                MiracleUIFashionCharm.Instance.SetData();
            }
        }
    }
    
    /// <summary>
    /// 时装魅力值改变返回
    /// </summary>
    void CmdFashionCharmValueNtf(NetMsg msg)
    {
        using (MemoryStream data = new MemoryStream(msg.data))
        {
            CmdFashionCharmValueNtf ntf = Serializer.Deserialize<CmdFashionCharmValueNtf>(data);
            // The charm id and value are written together so the charm window never shows a level
            // that does not match the value.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId = ntf.nowId;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.charmValue = ntf.value;
            if (MiracleUIFashion.Instance != null)
            {
                MiracleUIFashion.Instance.SetData(true);
            }

            if (MiracleUIFashionCharm.Instance != null)
            {
                MiracleUIFashionCharm.Instance.SetData();
            }
        }
    }
    
    /// <summary>
    /// 进入活动开始确认框礼包界面
    /// </summary>
    public void CmdActivityTreasureBoxBeginNtf(NetMsg msg)
    {
        using (MemoryStream data = new MemoryStream(msg.data))
        {
            CmdActivityTreasureBoxBeginNtf ntf = Serializer.Deserialize<CmdActivityTreasureBoxBeginNtf>(data);
            if(ntf != null)
            {
                // Passes the activity id and flag to the welfare data singleton, which opens the
                // start confirmation box.
                Singleton<MiracleWelfareNeuServerData>.Instance.OpenActivityBeginConfirmBoxSkyBox(ntf.actId, ntf.actFlag);
            }
        }
    }

    /// <summary>
    /// 保存聊天记录
    /// </summary>
    /// <param name="focus"></param>
    void OnApplicationFocus(bool focus)
    {
        // Runs when Unity reports focus loss, for example when the app goes to the background on
        // mobile. Mails, assistant chats, friend chats and the session id are saved; regaining
        // focus does nothing.
        if (!focus)
        {
            Singleton<MiracleSaveManager>.Instance.SaveMails();
            Singleton<MiracleSaveManager>.Instance.SaveAssistantChats();
            Singleton<MiracleSaveManager>.Instance.SaveFriendChats();
            Singleton<MiracleSaveManager>.Instance.SaveNewSeesionId();
        }
    }

    /// <summary>
    /// Orders mails newest first: a later createTime sorts earlier. For createTime 200 against 100,
    /// the result is -1, so 200 comes first.
    /// </summary>
    private static int CompareMailsNewestFirst(MyMailData data1, MyMailData data2)
    {
        if (data1.createTime <= data2.createTime)
        {
            return 1;
        }
        else
        {
            return -1;
        }        
    }

    /// <summary>
    /// Ranking order: higher score first, then smaller roleId first, and 0 only when both match.
    /// For (score 50, id 7) against (50, 3), the result is 1, so id 3 ranks ahead.
    /// </summary>
    private static int CompareByScoreThenRoleId(Proto.ActivityRoleInfo x, Proto.ActivityRoleInfo y)
    {
        if (x.score < y.score)
        {
            return 1;
        }
        else if (x.score > y.score)
        {
            return -1;
        }
        else if (x.roleId > y.roleId)
        {
            return 1;
		}
		else if (x.roleId < y.roleId)
		{
			return -1;
		}
		else
		{
			return 0;
		}
    }

    /// <summary>
    /// Key selector that returns roleId, for APIs that take a delegate rather than a comparer.
    /// </summary>
    private static ulong GetRoleId(Proto.ActivityRoleInfo x)
    {
        return x.roleId;
    }

    /// <summary>
    /// Higher score first; on equal scores, the earlier scoreTime ranks higher, then the smaller
    /// roleId. With both at score 80, scoreTime 1000 against 900 returns 1, so the role that
    /// reached 80 at 900 is placed first.
    /// </summary>
    private static int CompareByScoreThenScoreTime(Proto.ActivityRoleInfo x, Proto.ActivityRoleInfo y)
    {
		if (x.score < y.score)
		{
			return 1;
		}
		else if (x.score > y.score)
		{
			return -1;
		}
		else if (x.scoreTime > y.scoreTime)
		{
			return 1;
		}
		else if (x.scoreTime < y.scoreTime)
		{
			return -1;
		}
		else if (x.roleId > y.roleId)
		{
			return 1;
		}
		else if (x.roleId < y.roleId)
		{
			return -1;
		}
		else
		{
			return 0;
		}
    }

    public void WaitAndDo(float waitTime, System.Action action)
    {
        // The coroutine runs on this MonoBehaviour, so the action is lost if the object is
        // destroyed or deactivated before the wait ends.
        StartCoroutine(WaitAndDoAction(waitTime, action));
    }

    private IEnumerator WaitAndDoAction(float waitTime, System.Action action)
    {
        // WaitForSeconds uses scaled time, so Time.timeScale stretches or shrinks the delay. A
        // null action is allowed and just ends the wait.
        yield return new WaitForSeconds(waitTime);
        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// 加载下一个场景
    /// </summary>
    /// <param name="nextScene">场景名称</param>
    private IEnumerator LoadNextScene(string nextScene)
    {
        // Nothing happens if the requested scene is already loaded.
        if (Application.loadedLevelName != nextScene)
        {
            // A copy under savepath is preferred; otherwise the bundle comes from datapath. For
            // "Main", the path is savepath + "main.unity.a".
            string path = FileHelper.Instance.savepath + nextScene.ToLower() + ".unity.a";
            string url = "";
            if (FileHelper.Instance.Exists(path))
            {
                url = "file:///" + path;
            }
            else
            {
                url = FileHelper.Instance.datapath + nextScene.ToLower() + ".unity.a";
            }
            using (WWW www = new WWW(url))
            {
                yield return www;
                // On a download error the scene load is abandoned after logging.
                if (www.error != null)
                {
                    DebugUtil.LogError(www.error);
                }
                else
                {
                    // The bundle must be loaded before LoadLevelAsync so the scene can be found by
                    // name. Unload(false) after the load releases the bundle but keeps the objects
                    // already loaded into the scene.
                    AssetBundle bundle = www.assetBundle;
                    yield return Application.LoadLevelAsync(nextScene);

                    bundle.Unload(false);
                }
            }
        }
    }

    /// <summary>
    /// 退出游戏时执行此函数
    /// </summary>
    void OnApplicationQuit()
    {
        // Chat messages and game state are cleared before the network client closes.
        Singleton<MiracleChatManager>.Instance.ClearMsg();
        Clear(true);
        NetClient.Instance.Close(false);
    }

    public List<List<MiracleIpPortData>> serverList = new List<List<MiracleIpPortData>>();

    private string reConnectKillerName = "";

    List<Transform> targetlists = new List<Transform>();
    List<float> teleportDelay = new List<float>();

    private bool isshowhp = true;

    List<Transform> _petTargetList = new List<Transform>();

    private bool m_isFirstNextRewardShow = true;

    /// <summary>
    /// 召唤技能表现
    /// </summary>
    /// <param name="effect"></param>
    /// <param name="ownID"></param>
    /// <returns></returns>
    IEnumerator SummonEffect(PetSkillSummonEffect effect, ulong ownID)
    {
        if (effect != null) {
            // showTime is in milliseconds; 1500 becomes a 1.5-second delay before anything is
            // created.
            yield return new WaitForSeconds(effect.showTime * 0.001f);
            MonsterInfo MonsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo((int)effect.confId);
            // Only monster type 4 is handled here; the SummonInfo row shares the monster's confId.
            if (MonsterInfo.type == 4)
            {
                SummonInfo summonInfo = InfoMgr<SummonInfo>.Instance.GetInfo((int)effect.confId);
                // The server's 2D position becomes a client x/z point at y 0, which is then
                // snapped onto the navmesh.
                Vector2 vec2 = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(effect.summonPosX, effect.summonPosY));
                Vector3 pos = new Vector3(vec2.x, 0.0f, vec2.y);
                pos = Singleton<ToolHelper>.Instance.NavMeshHitPosition(pos);
                MiracleSummon summon;
                // An existing record is reused, so fields not set below keep their old values.
                // hasTouch is set to true here but never back to false.
                if (Singleton<MiracleData>.Instance.summons.ContainsKey(effect.summonId))
                {
                    summon = Singleton<MiracleData>.Instance.summons[effect.summonId];
                }
                else
                {
                    summon = new MiracleSummon();
                }
                summon.monsterId = effect.summonId;
                summon.confId = (int)effect.confId;
                summon.postion = pos;
                summon.rotationY = effect.summonAngle;
                summon.ownId = ownID;
                // touchTime and lastTime restart at zero each time this effect arrives for the id.
                summon.touchTime = 0.0f;
                summon.lastTime = 0;
                if (summonInfo.strikeType == SummonStrikeType.SumonnStrikeType_Instant)
                {
                    summon.hasTouch = true;
                }

                // Index assignment stores the record whether it is new or reused.
                Singleton<MiracleData>.Instance.summons[effect.summonId] = summon;

                // Scale is in ten-thousandths: scaleLength 20000 gives 2.0 on x, and y stays 1.
                Vector3 scale = new Vector3(summonInfo.scaleLength * 0.0001f, 1, summonInfo.scaleWidth * 0.0001f);
                Transform temp = null;
                // A known id moves and reshapes the existing container instead of spawning
                // another.
                if (Singleton<MiracleData>.Instance.summonsModel.ContainsKey(effect.summonId))
                {
                    temp = Singleton<MiracleData>.Instance.summonsModel[effect.summonId];
                    temp.position = pos;
                    temp.rotation = Quaternion.Euler(new Vector3(0.0f, effect.summonAngle, 0.0f));
                    temp.localScale = scale;
                }
                else
                {
                    // A new container is spawned at the ground point. If spawning fails, the
                    // coroutine ends, but the data record stored above remains.
                    temp = MiracleSpawnerSummonGameObj.Instance.SpawSummonGameObj(pos);
                    if (null == temp)
                    {
                        DebugUtil.LogError("Config error:" + MonsterInfo.avatar);
                        yield break;
                    }
                    temp.localScale = scale;
                    temp.rotation = Quaternion.Euler(new Vector3(0.0f, effect.summonAngle, 0.0f));
                    temp.name = effect.summonId.ToString();
                    // The container is registered before the model loads, so later effects with
                    // the same id take the reuse branch.
                    Singleton<MiracleData>.Instance.summonsModel.Add(effect.summonId, temp);
                    bool active = true;
                    // The hero's own summons are always visible. Another owner's summons are
                    // visible only if rolesRenderIsActive says so, and a missing entry means
                    // hidden.
                    if (summon.ownId != Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        if (Singleton<MiracleData>.Instance.rolesRenderIsActive.ContainsKey(summon.ownId))
                        {
                            active = Singleton<MiracleData>.Instance.rolesRenderIsActive[summon.ownId];
                        }
                        else
                        {
                            active = false;
                        }
                    }
                    // The model is spawned only while the total effect count is below the map
                    // limit; otherwise the container stays empty. Quality setting 0 selects the
                    // low-detail avatar.
                    if (active && MiracleGameManager.Instance.TotalEffectNum < MiracleGameManager.Instance.mapLimitEffectNum)
                    {
                        string avatar = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality == 0 ? MonsterInfo.avatarLow : MonsterInfo.avatar;
                        MiracleSpawnerSummon.Instance.SpawnerSummon(avatar, temp, (trans) =>
                        {
                            if (trans != null)
                            {
                                // The loaded model is placed at the container's origin so it
                                // inherits the container's position and rotation.
                                trans.localPosition = new Vector3(0, 0, 0);
                            }
                        });
                    }
                    DebugUtil.LogWarning("添加召唤物 id = " + effect.summonId.ToString());
                }
                if (temp != null)
                {
                    MiracleSummonTrigger trigger = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSummonTrigger>(temp.gameObject);
                    if (trigger != null)
                    {
                        // The trigger gets the summon id so it can refer back to the record;
                        // instant strike types fire immediately.
                        trigger.id = effect.summonId;
                        if (summon.hasTouch)
                        {
                            trigger.TriggerEvent();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 召唤技能效果下发
    /// </summary>
    /// <param name="effect"></param>
    /// <param name="ownID"></param>
    /// <returns></returns>
    IEnumerator SummonEffect(DtoSkillSummonEffect effect, ulong ownID, SkillInfo skill)
    {
        // Skill-effect variant: type 4 follows the same summon steps as the pet overload, but it
        // also checks for missing config and adds type 5 bullets. skill is used only for bullets.
        if (effect != null)
        {
            yield return new WaitForSeconds((float)effect.showTime * 0.001f);
            MonsterInfo MonsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo((int)effect.confId);
            // An unknown confId is logged and nothing is created.
            if (MonsterInfo == null)
            {
                DebugUtil.LogError("effect config id : " + effect.confId.ToString() + " is null");
                yield break;
            }
            if (MonsterInfo.type == 4)
            {
                SummonInfo summonInfo = InfoMgr<SummonInfo>.Instance.GetInfo((int)effect.confId);
                Vector2 vec2 = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(effect.summonPosX, effect.summonPosY));
                Vector3 pos = new Vector3(vec2.x, 0.0f, vec2.y);
                pos = Singleton<ToolHelper>.Instance.NavMeshHitPosition(pos);
                MiracleSummon summon;
                if (Singleton<MiracleData>.Instance.summons.ContainsKey(effect.summonId))
                {
                    summon = Singleton<MiracleData>.Instance.summons[effect.summonId];
                }
                else
                {
                    summon = new MiracleSummon();
                }
                summon.monsterId = effect.summonId;
                summon.confId = (int)effect.confId;
                summon.postion = pos;
                summon.rotationY = effect.summonAngle;
                summon.ownId = ownID;
                summon.touchTime = 0.0f;
                summon.lastTime = 0;
                if (summonInfo.strikeType == SummonStrikeType.SumonnStrikeType_Instant)
                {
                    summon.hasTouch = true;
                }

                Singleton<MiracleData>.Instance.summons[effect.summonId] = summon;

                Vector3 scale = new Vector3(summonInfo.scaleLength * 0.0001f, 1, summonInfo.scaleWidth * 0.0001f);
                Transform temp = null;
                if (Singleton<MiracleData>.Instance.summonsModel.ContainsKey(effect.summonId))
                {
                    temp = Singleton<MiracleData>.Instance.summonsModel[effect.summonId];
                    temp.position = pos;
                    temp.rotation = Quaternion.Euler(new Vector3(0.0f, effect.summonAngle, 0.0f));
                    temp.localScale = scale;
                }
                else
                {
                    temp = MiracleSpawnerSummonGameObj.Instance.SpawSummonGameObj(pos);
                    if (null == temp)
                    {
                        DebugUtil.LogError("配置表错误:" + MonsterInfo.avatar);
                        yield break;
                    }
                    temp.localScale = scale;
                    temp.rotation = Quaternion.Euler(new Vector3(0.0f, effect.summonAngle, 0.0f));
                    temp.name = effect.summonId.ToString();
                    Singleton<MiracleData>.Instance.summonsModel.Add(effect.summonId, temp);
                    // The same visibility rule applies: the hero's own summons are shown, and
                    // other owners' summons follow rolesRenderIsActive.
                    bool active = true;
                    if (summon.ownId != Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        if (Singleton<MiracleData>.Instance.rolesRenderIsActive.ContainsKey(summon.ownId))
                        {
                            active = Singleton<MiracleData>.Instance.rolesRenderIsActive[summon.ownId];
                        }
                        else
                        {
                            active = false;
                        }
                    }
                    if (active && MiracleGameManager.Instance.TotalEffectNum < MiracleGameManager.Instance.mapLimitEffectNum)
                    {
                        string avatar = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality == 0 ? MonsterInfo.avatarLow : MonsterInfo.avatar;
                        MiracleSpawnerSummon.Instance.SpawnerSummon(avatar, temp, (trans) =>
                        {
                            if (trans != null)
                            {
                                trans.localPosition = new Vector3(0, 0, 0);
                            }
                        });
                    }
                }
                if (null != temp)
                {
                    MiracleSummonTrigger trigger = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSummonTrigger>(temp.gameObject);
                    if (null != trigger)
                    {
                        trigger.id = effect.summonId;
                        if (summon.hasTouch)
                        {
                            trigger.TriggerEvent();
                        }
                    }
                }
            }
            else if(MonsterInfo.type == 5)
            {
				// Type 5 is a bullet; BulletInfo is read with the same confId, and the records go
				// into the bullets and bulletModel dictionaries.
				Transform temp = null;
                BulletInfo bulletInfo = InfoMgr<BulletInfo>.Instance.GetInfo((int)effect.confId);
                Vector2 vec2 = Singleton<ToolHelper>.Instance.Server2ClientLocation(new Vector2(effect.summonPosX, effect.summonPosY));
                Vector3 pos = new Vector3(vec2.x, 0.0f, vec2.y);
                pos = Singleton<ToolHelper>.Instance.NavMeshHitPosition(pos);
                MiracleBullet bullet;
                if (Singleton<MiracleData>.Instance.bullets.ContainsKey(effect.summonId))
                {
                    bullet = Singleton<MiracleData>.Instance.bullets[effect.summonId];
                }
                else
                {
                    bullet = new MiracleBullet();
                }
                bullet.monsterId = effect.summonId;
                bullet.confId = (int)effect.confId;
                bullet.postion = pos;
                bullet.rotationY = effect.summonAngle;
                // Bullet records carry no touch state, so reused ones only get new position, angle
                // and owner.
                bullet.ownId = ownID;

                Singleton<MiracleData>.Instance.bullets[effect.summonId] = bullet;

                // effectScale is applied to both x and z; 15000 gives 1.5 × 1 × 1.5.
                Vector3 scale = new Vector3(bulletInfo.effectScale * 0.0001f, 1, bulletInfo.effectScale * 0.0001f);
                if (Singleton<MiracleData>.Instance.bulletModel.ContainsKey(effect.summonId))
                {
                    temp = Singleton<MiracleData>.Instance.bulletModel[effect.summonId];
                    temp.position = pos;
                    temp.rotation = Quaternion.Euler(new Vector3(0.0f, effect.summonAngle, 0.0f));
                    temp.localScale = scale;
                }
                else
                {
                    // The spawner receives the bullet record rather than a position. Spawn failure
                    // aborts, just as it does for summons.
                    temp = MiracleSpawnerBulletGameObj.Instance.SpawBulletGameObj(bullet);
                    if (temp == null)
                    {
                        DebugUtil.LogError("配置表错误：" + MonsterInfo.avatar);
                        yield break;
                    }
                    temp.localScale = scale;
                    temp.name = effect.summonId.ToString();
                    temp.rotation = Quaternion.Euler(new Vector3(0.0f, effect.summonAngle, 0.0f));
                    // During story mode on map 203, a new bullet starts at the player's local
                    // position instead of the server position.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId == 203)
                    {
                        temp.position = MiracleGameManager.Instance.m_player.localPosition;
                    }
                    Singleton<MiracleData>.Instance.bulletModel.Add(effect.summonId, temp);
                    // The visibility rule and effect limit match the summon branch.
                    bool active = true;
                    if (bullet.ownId != Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        if (Singleton<MiracleData>.Instance.rolesRenderIsActive.ContainsKey(bullet.ownId))
                        {
                            active = Singleton<MiracleData>.Instance.rolesRenderIsActive[bullet.ownId];
                        }
                        else
                        {
                            active = false;
                        }
                    }
                    if (active && MiracleGameManager.Instance.TotalEffectNum < MiracleGameManager.Instance.mapLimitEffectNum)
                    {
                        string avatar = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality == 0 ? MonsterInfo.avatarLow : MonsterInfo.avatar;
						MiracleSpawnerBullet.Instance.SpawnerBullet(avatar, temp, (trans) =>
                        {
                            if (trans != null)
                            {
                                trans.localPosition = new Vector3(0, 0, 0);
                                // The bullet model's own scale is reset to 1 so only the
                                // container's effectScale applies.
                                trans.localScale = new Vector3(1, 1, 1);
                            }
                        });
                    }
                }
                if(temp != null)
                {
                    // The trigger is reconfigured on every arrival, including reuse.
                    MiracleBulletTrigger trigger = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBulletTrigger>(temp.gameObject);
                    if(trigger != null)
                    {
                        trigger.id = effect.summonId;
                        trigger.skill = skill;
                        // Speeds are stored in ten-thousandths and times in milliseconds: speed1
                        // 50000 becomes 5.0, timeSplite 800 becomes 0.8 s, and hitInternal 500
                        // becomes 0.5 s.
                        trigger.speed1 = bulletInfo.speed1 * 0.0001f;
                        trigger.speed2 = bulletInfo.speed2 * 0.0001f;
                        trigger.splitTime = bulletInfo.timeSplite * 0.001f;
                        trigger.startColliderTime = bulletInfo.startTime * 0.001f;
                        trigger.skillId = bulletInfo.triggerSkill;
                        trigger.hitInternal = bulletInfo.hitInternal * 0.001f;
                    }
                }
            }
        }
    }
}
