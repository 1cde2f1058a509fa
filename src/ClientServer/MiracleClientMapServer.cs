/*
 * Runs a scripted guide map on the client: RevClientMsg takes message ids from the logic side and
 * answers each by building a protobuf message, encoding it with ProtoMsg.GetData and passing the
 * bytes to NetClient.Instance.RevClientServer. Progress lives in m_GuideEventId, which three paths
 * advance: area triggers in m_ListEvents checked every Update against the hero's server-space
 * position, a 608 load report dispatched by OnMapLoadOK, and wave clears counted down by
 * OnMonsterDie. The first 608 waits for the hero on map 322 and then calls StartGuide. Later steps
 * branch on the current m_GuideEventId, so the order in which these handlers run decides what
 * happens next.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Proto;
using Net;
using ProtoBuf;

namespace ClientServer
{
    // 客户端本地地图服务器
    public class MiracleClientMapServer : MonoBehaviour 
    {

        // 行为事件定义
        private class GuideBaseEvent
        {
            /// <summary>
            /// Id carried by each trigger; nothing in this class reads it back, since steps are
            /// told apart by m_GuideEventId.
            /// </summary>
            public int eventId;
            /// <summary>
            /// Set before the action runs, so each event fires at most once; triggered events stay
            /// in the list until OnBossGuideOver clears it.
            /// </summary>
            public bool IsTrigger;
            /// <summary>
            /// May be null; Update then only marks the event as triggered.
            /// </summary>
            public Action action;

            /// <summary>
            /// The base shape covers the whole map, so a plain GuideBaseEvent fires on the first
            /// Update that has a player.
            /// </summary>
            public virtual bool IsContains(Vector2 pos)
            {
                return true;
            }
        }

        /// <summary>
        /// Trigger zone given as an axis-aligned rectangle in server map coordinates.
        /// </summary>
        private class GuideRectEvent : GuideBaseEvent
        {
            public Rect area;

            /// <summary>
            /// Rect.Contains includes the min edges and excludes the max edges, so a point exactly
            /// on xMax or yMax does not trigger.
            /// </summary>
            public override bool IsContains(Vector2 pos)
            {
                return area.Contains(pos);
            }
        }

        private class GuideCircleEvent : GuideBaseEvent
        {
            public Vector2 midPos;
            /// <summary>
            /// Radius in the same units as the server map positions; the boundary counts as inside.
            /// </summary>
            public float radis;

            public override bool IsContains(Vector2 pos)
            {
                return Vector2.Distance(midPos, pos) <= radis;
            }
        }

        /// <summary>
        /// Trigger zone given as a closed polygon; the last vertex joins back to the first.
        /// </summary>
        private class GuidePolygonEvent : GuideBaseEvent
        {
            /// <summary>
            /// Must not exceed posList.Count or the index throws; only the first pointNum points
            /// are used, and with zero the test always returns false.
            /// </summary>
            public int pointNum;
            public List<Vector2> posList = new List<Vector2>();

            /// <summary>
            /// Crossing-number test: a ray cast from pos toward +x flips flag each time it crosses
            /// an edge, so an odd count means inside. For the square (0,0),(0,1),(1,1),(1,0) and
            /// pos (0.5,0.5), the two horizontal edges are skipped, the left edge fails its side
            /// test, and only the right edge flips flag, which gives true.
            /// </summary>
            public override bool IsContains(Vector2 pos)
            {
                bool flag = false;

                // j starts at the last vertex, so the first edge checked is the closing edge from
                // the last point to the first.
                int i = 0, j = pointNum - 1;
                for(; i < pointNum; j = i++)
                {
                    Vector2 start = posList[i];
                    Vector2 end = posList[j];
                    // The edge rises from start to end across pos.y; the half-open span start.y <=
                    // pos.y < end.y keeps a shared vertex from being counted twice and skips
                    // horizontal edges.
                    if (pos.y < end.y)
                    {
                        if (start.y <= pos.y)
                        {
                            // A positive cross product of (end - start) and (pos - start) puts pos
                            // to the left of a rising edge, so the +x ray crosses it.
                            if ((pos.y - start.y) * (end.x - start.x) > (pos.x - start.x) * (end.y - start.y))
                            {
                                flag = !flag;
                            }
                        }
                    }
                    else if ( pos.y < start.y)
                    {
                        // Falling edge (end.y <= pos.y < start.y): the sign flips, and a negative
                        // cross product again means pos lies on the -x side of the edge.
                        if ((pos.y - start.y) * (end.x - start.x) < (pos.x - start.x) * (end.y - start.y))
                        {
                            flag = !flag;
                        }
                    }
                }

                return flag;
            }
        }


        /// <summary>
        /// Cast to uint, each value is the monsterId and uid of a guide or block monster; attack
        /// monsters use tag * 100 + index, so the two id ranges do not overlap.
        /// </summary>
        private enum StoryMonsterTag
        {
            MonsterTag01 = 1,
            MonsterTag02 = 2,
            MonsterTag03 = 3,
            BossTag01 = 4,
            BlockMonsterTag1 = 5,
            BlockMonsterTag2 = 6,
            BlockMonsterTag3 = 7,
            BlockMonsterTag4 = 8,
            MoveGuideMonster01 = 11,
            MoveGuideMonster02 = 12,
            MoveGuideMonster03 = 13,
            MoveGuideMonster04 = 14,
            MoveGuideMonster05 = 15,
            MoveGuideMonster06 = 16,
            MoveGuideMonster07 = 17,
            MoveGuideMonster08 = 18,
        }

        /// <summary>
        /// Area triggers in the order they were added; Update walks them every frame.
        /// </summary>
        private List<GuideBaseEvent> m_ListEvents = new List<GuideBaseEvent>();


        private MiracleClientGuideRole m_GuideRole;
        private MiracleClientSkillServer m_skillServer;

        /// <summary>
        /// Attack monsters that are spawned and not yet removed; ClientMonsterAttack looks them up
        /// by monsterId, and RemoveMonser drops each one 2.5 s after its death.
        /// </summary>
        public List<MapMonster> m_MapMonsters = new List<MapMonster>();

        /// <summary>
        /// Attack monsters still alive in the current wave; AddAtkMonster adds to it, OnMonsterDie
        /// subtracts, and every wave start clears it to zero first.
        /// </summary>
        public int m_MapMonsterCount = 0;

        /// <summary>
        /// False until the first 608 report, which goes to FirstMapLoadOK instead of the cut-scene
        /// dispatch.
        /// </summary>
        private bool m_FirstLoaed = false;
        /// <summary>
        /// Current guide step, 0 before StartGuide and 10 once the boss is spawned; OnMapLoadOK and
        /// OnMonsterDie choose their branch by this value.
        /// </summary>
        private int m_GuideEventId = 0;

        /// <summary>
        /// Makes OnBossGuideOver act only on its first call.
        /// </summary>
        private bool m_BossGuideOver = false;

        /// <summary>
        /// Reuses the guide-role and skill components on this GameObject or adds them, so both
        /// fields are non-null before any message arrives.
        /// </summary>
        private void Awake()
        {
            m_GuideRole = this.gameObject.GetComponent<MiracleClientGuideRole>();
            if (null == m_GuideRole)
            {
                m_GuideRole = this.gameObject.AddComponent<MiracleClientGuideRole>();
            }

            m_skillServer = this.gameObject.GetComponent<MiracleClientSkillServer>();
            if (null == m_skillServer)
            {
                m_skillServer = this.gameObject.AddComponent<MiracleClientSkillServer>();
            } 
        }

        void Start()
        {
        }

        /// <summary>
        /// Actions may add events while the loop runs; Count is read again on each pass, so a new
        /// event is checked in the same frame and fires at once if the hero already stands inside
        /// it.
        /// </summary>
        void Update()
        {
            for (int i = 0; i < m_ListEvents.Count; ++i)
            {
                GuideBaseEvent gEvent = m_ListEvents[i];
                // Already fired events are skipped but never removed here.
                if (gEvent.IsTrigger)
                {
                    continue;
                }

                // Without a player there is no position, so the rest of the list waits for a later
                // frame; this is reached only while some event is still untriggered.
                if (null == MiracleGameManager.Instance.m_player)
                {
                    return;
                }

                Vector2 pos = GetRoleServerPos();
                // Each event tests the same position through its own override of IsContains.
                if (gEvent.IsContains(pos))
                {
                    // The flag is set before the action, so an action that runs Update-side code
                    // again cannot fire the same event twice.
                    gEvent.IsTrigger = true;
                    if (gEvent.action != null)
                    {
                        gEvent.action();
                    }
                }
            }
        }

        /// <summary>
        /// Requires MiracleGameManager.Instance.m_player to be non-null; callers on the Update path
        /// check this first.
        /// </summary>
        private Vector2 GetRoleServerPos()
        {
            Vector3 player_loc = MiracleGameManager.Instance.m_player.position;
            // The ground-plane x and z of the world position become the 2D map x and y before
            // ToolHelper converts them to server coordinates.
            Vector2 pos = new Vector2(player_loc.x, player_loc.z);
            return ToolHelper.Instance.Client2ServerLocation(pos);
        }

        // 接收逻辑端信息
        public void RevClientMsg(NetMsg msg)
        {
            // Ids without a case fall through the switch and are ignored.
            ushort iMsgId = msg.evtId;
            
            // Each case replies by building its own outgoing messages, and several of them move
            // the guide on to a later step.
            switch (iMsgId)
            {
                // 交给指引角色处理
                case 106:
                // These three go to the guide role as a bare id; the message payload is not passed
                // on.
                case 705:
                case 310:
                {
                    m_GuideRole.RevClientMsg(iMsgId);
                    break;
                }

                // 主角进入游戏地图
                case 601:
                {
                    // The reply always places the hero on map 322; FirstMapLoadOK waits for that
                    // same map id.
                    SendMapRoleEnter();
                    break;
                }

                 // 主角上线，请求位置
                case 640:
                {
                    // Answers with a fixed position that lies close to the spawn used later in
                    // SendMapAddRole.
                    SendMapRolePosFixed();
                    break;
                }

                 // 客户端场景加载完成
                case 608:
                {
                    // The first report starts the guide; later ones end cut scenes according to
                    // m_GuideEventId.
                    OnMapLoadOK();
                    break;
                }

                // 进入攻击包
                case 703:
                {
                    // The payload is decoded as a skill request and resolved by the skill server.
                    RevRoleAttack(msg);
                    break;
                }

                // 进度条
                case 3801:
                {
                    // Progress-bar start and completion are answered in pairs; completion also
                    // plays cut scene 18.
                    RevProgressLoad(msg);
                    break;
                }

                // 完成进度条
                case 3803:
                {
                    RevProgressComplete(msg);
                    break;
                }

            }
       
        }

        // The first load report comes with the client's first scene, before the hero has entered the guide map: its
        // answers wait until the hero stands there, as a server's would after the trip.
        private IEnumerator FirstMapLoadOK()
        {
            // Polls once per frame; OnLineHeroRole may still be null, so it is checked before
            // mapId.
            while (Singleton<MiracleHero>.Instance.OnLineHeroRole == null || Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId != 322)
            {
                yield return null;
            }
            // The load acknowledgement goes out before the hero is added, and only then does
            // StartGuide create the triggers and markers.
            SendMapLoadOKRes();
            SendMapAddRole();

            // Sets m_GuideEventId to 1; from here on, Update starts checking the new area events.
            StartGuide();
        }

        // 地图加载完成
        private void OnMapLoadOK()
        {
            // 客户端主角加载完成
            if (!m_FirstLoaed)
            {
                // The flag is set before the coroutine starts, so a second 608 that arrives while
                // it is still waiting goes to the cut-scene switch instead.
                m_FirstLoaed = true;
                StartCoroutine(FirstMapLoadOK());
                return;
            }

            // The cut-scene handler depends on the step the guide has reached: step 5 follows cut
            // scene 17, 6 follows 18, 8 follows 14 and 9 follows 15. Any other step ignores the
            // report.
            switch (this.m_GuideEventId)
            {
                // 故事5触发
                case 5:
                {
                    CutScene17Over();
                    break;
                }

                // 播放boss出场动画
                case 6:
                {
                    CutScene18Over();
                    break;
                }

                // 移动到Boss
                case 8:
                {
                    CutScene14Over();
                    break;
                }

                // 移动结束
                case 9:
                {
                    CutScene15Over();
                    break;
                }
            }
        }

        // 怪物攻击
        public void ClientMonsterAttack(uint monsterId, int skillId)
        {
            // Linear search by monsterId; an id that is not tracked, including the id of a guide
            // marker, does nothing.
            MapMonster monster = null;

            foreach (MapMonster item in this.m_MapMonsters)
            {
                if (monsterId == item.monsterId)
                {
                    monster = item;
                    break;
                }
            }

            if (monster != null)
            {
                // Every monster skill is aimed at the guide role's map role.
                m_skillServer.SkillMonsterPrepare(monster, skillId, m_GuideRole.m_MapRole);
            }

        }

        //************************8 发送请求 **************************
       
        // 主角请求进入地图
        private void SendMapRoleEnter()
        {
            // Fixed entry data; the map id must match the 322 that FirstMapLoadOK waits for.
            CmdMapRoleEnterNtf data = new CmdMapRoleEnterNtf();
            data.mapId = 322;
            data.posX = 1.0f;
            data.posY = 2.0f;
            data.line = 0;
            data.maxLine = 8;
            data.logFlag = 0;
            ProtoMsg msgdata = new ProtoMsg();
            // The outgoing message id 601 is the same id as the request that triggers this reply.
            byte[] serverData = msgdata.GetData<CmdMapRoleEnterNtf>(data, 601);
            NetClient.Instance.RevClientServer(serverData);
        }

        // 主角请求定位
        private void SendMapRolePosFixed()
        {
            // Reuses the guide role's id, so the fix refers to the hero that the guide role
            // manages.
            CmdMapRolePosFixedNtf data = new CmdMapRolePosFixedNtf();
            data.roleId = m_GuideRole.m_RoleId;
            data.posX = 18.1f;
            data.posY = 13.9f;
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdMapRolePosFixedNtf>(data, 640);
            NetClient.Instance.RevClientServer(serverData);
        }

        // 请求加载完请求
        private void SendMapLoadOKRes()
        {
            // The message has no fields; only its id, 609, matters here.
            CmdMapLoadOkRes data = new CmdMapLoadOkRes();
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdMapLoadOkRes>(data, 609);
            NetClient.Instance.RevClientServer(serverData);
        }

        // 添加主角
        private void SendMapAddRole()
        {
            // Places the hero next to the position sent by SendMapRolePosFixed and gives it a buff
            // with a very long duration.
            m_GuideRole.SendMapRoleAdd(18.05f, 13.95f);
            m_GuideRole.AddRoleBuff(10108, 1, 99999999);
        }


        //************************节点设定开始**************************

        // 故事开始第一幕
        private void StartGuide()
        {
            // Opens UI guides 10 and 100; GuideMoveArea01Event later closes both with state 2.
            SendUIGuideState(10, 1);
            SendUIGuideState(100, 1);

            // The three polygons lie along a path, each with a marker monster inside it. Entering
            // one removes its marker and advances the step, from 1 to 2 to 3.
            GuidePolygonEvent poly01 = new GuidePolygonEvent();
            poly01.eventId = 1;
            poly01.pointNum = 4;
            poly01.posList.Add(new Vector2(17.009f, 12.667f));
            poly01.posList.Add(new Vector2(17.084f, 13.296f));
            poly01.posList.Add(new Vector2(18.672f, 12.969f));
            poly01.posList.Add(new Vector2(18.589f, 12.486f));
            // A method group stored as the action, so it runs on the first Update in which the
            // hero stands inside the polygon.
            poly01.action = GuideMoveArea01Event;

            m_ListEvents.Add(poly01);
            // Marker monsters use confId 99900 and block monsters 5100; neither goes into
            // m_MapMonsters, so they never count toward a wave.
            AddGuideMonster(99900, StoryMonsterTag.MoveGuideMonster01, new Vector2(17.98f, 12.98f), 0);
            AddGuideMonster(5100, StoryMonsterTag.BlockMonsterTag1, new Vector2(15.84f, 9.73f), 90f);
            AddGuideMonster(5100, StoryMonsterTag.BlockMonsterTag2, new Vector2(14.14f, 9.73f), 90f);
            AddGuideMonster(5100, StoryMonsterTag.BlockMonsterTag3, new Vector2(11.624f, 9.755f), 90f);

            GuidePolygonEvent poly02 = new GuidePolygonEvent();
            poly02.eventId = 2;
            poly02.pointNum = 4;
            poly02.posList.Add(new Vector2(17.337f, 12.61f));
            poly02.posList.Add(new Vector2(17.337f, 12.052f));
            poly02.posList.Add(new Vector2(18.341f, 11.542f));
            poly02.posList.Add(new Vector2(18.444f, 11.897f));
            poly02.action = GuideMoveArea02Event;

            m_ListEvents.Add(poly02);
            AddGuideMonster(99900, StoryMonsterTag.MoveGuideMonster02, new Vector2(17.881f, 11.811f), 0);
            
            GuidePolygonEvent poly03 = new GuidePolygonEvent();
            poly03.eventId = 3;
            poly03.pointNum = 4;
            poly03.posList.Add(new Vector2(16.884f, 10.409f));
            poly03.posList.Add(new Vector2(16.922f, 10.841f));
            poly03.posList.Add(new Vector2(18.455f, 10.642f));
            poly03.posList.Add(new Vector2(18.43f, 10.29f));
            poly03.action = GuideMoveArea03Event;

            m_ListEvents.Add(poly03);
            AddGuideMonster(99900, StoryMonsterTag.MoveGuideMonster03, new Vector2(17.783f, 10.578f), 0);

            // Zone around the NPC spot; it is live from the start, but its action shows UI 130 and
            // puts back block monster 2 whenever the hero first enters.
            GuideCircleEvent circle1 = new GuideCircleEvent();
            circle1.midPos = new Vector2(12.87f, 9.77f);
            circle1.radis = 1.2f;
            circle1.action = GuideNpcAreaEvent;
            m_ListEvents.Add(circle1);

            // Step 1: the first polygon is the next expected trigger.
            this.m_GuideEventId = 1;
        }

        // 区域结束
        private void GuideMoveArea01Event()
        {
            // Closes the two UI guides opened by StartGuide.
            SendUIGuideState(10, 2);
            SendUIGuideState(100, 2);

            RemoveGuideMonster(StoryMonsterTag.MoveGuideMonster01);
            m_GuideEventId = 2;
        }

        // 区域结束
        private void GuideMoveArea02Event()
        {
            // Step 3 is the value OnMonsterDie needs to treat the coming wave as the first wave.
            RemoveGuideMonster(StoryMonsterTag.MoveGuideMonster02);
            m_GuideEventId = 3;
        }

        //区域结束
        private void GuideMoveArea03Event()
        {
            RemoveGuideMonster(StoryMonsterTag.MoveGuideMonster03);
            // Tracking is reset before spawning so that the count equals this wave's size: 3 here,
            // and three deaths bring it to 0 and call GuideMonsterWave01Over.
            m_MapMonsters.Clear();
            m_MapMonsterCount = 0;
            uint[] confIds = new uint[] { 99010, 99010, 99010 };
            uint[] hpIds = new uint[] { 100, 100, 100 };
            Vector2[] positions = new Vector2[] { new Vector2(17.79f, 10.08f), new Vector2(17.64f, 9.93f), new Vector2(17.94f, 9.93f) };
            // The ids come out as 100, 101 and 102, from MonsterTag01 (1) * 100 + index.
            AddAtkMonster(confIds, hpIds, StoryMonsterTag.MonsterTag01, positions, 0);
           
            // UI guide 110 stays open until GuideMonsterWave01Over closes it.
            SendUIGuideState(110, 1);
        }

        // 区域结束
        private void GuideMonsterArea04Event()
        {
            // Reached from step 4 and moves to step 5, with a small circle at the next marker.
            RemoveGuideMonster(StoryMonsterTag.MoveGuideMonster04);

            AddGuideMonster(99900, StoryMonsterTag.MoveGuideMonster05, new Vector2(15.164f, 9.74f), 0);
            GuideCircleEvent circle = new GuideCircleEvent();
            circle.eventId = 5;
            circle.midPos = new Vector2(15.164f, 9.74f);
            circle.radis = 0.2f;
            circle.action = GuideMonsterArea05Event;
            m_ListEvents.Add(circle);

            // Step 5 serves two purposes: OnMapLoadOK then runs CutScene17Over, and OnMonsterDie
            // treats the next cleared wave as wave two.
            this.m_GuideEventId = 5;
        }

        // 区域结束
        private void GuideMonsterArea05Event()
        {
            RemoveGuideMonster(StoryMonsterTag.MoveGuideMonster05);

            // Asks for cut scene 17 with message 1022; the scene's units are spawned by
            // CutScene17Over on the next 608 report.
            CmdInstanceCutSceneNtf ntf = new CmdInstanceCutSceneNtf();
            ntf.cutSceneId = 17;
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdInstanceCutSceneNtf>(ntf, 1022);

            NetClient.Instance.RevClientServer(serverData);

            // UI guide 120 stays open until GuideMonsterWave02Over.
            SendUIGuideState(120, 1);
        }

        // 第一波结束
        private void GuideMonsterWave01Over()
        {
            // The first wave is cleared, so block monster 1 is removed and the path opens.
            RemoveGuideMonster(StoryMonsterTag.BlockMonsterTag1);

            // The marker and the circle share the same center, with a radius of 0.2, so the hero
            // must walk almost onto the marker.
            AddGuideMonster(99900, StoryMonsterTag.MoveGuideMonster04, new Vector2(16.907f, 9.733f), 0f);
            GuideCircleEvent circle = new GuideCircleEvent();
            circle.eventId = 4;
            circle.midPos = new Vector2(16.907f, 9.733f);
            circle.radis = 0.2f;
            circle.action = GuideMonsterArea04Event;
            m_ListEvents.Add(circle);
            
            SendUIGuideState(110, 2);

            // Step 4 matches no branch in OnMonsterDie, so a late death from the first wave does
            // not call this method again.
            this.m_GuideEventId = 4;
        }

        // 第二波结束
        private void GuideMonsterWave02Over()
        {
            // The second wave is cleared, so block monster 2 is removed.
            RemoveGuideMonster(StoryMonsterTag.BlockMonsterTag2);

            // NPC placed inside the zone of the circle trigger that StartGuide created around the
            // NPC spot.
            AddGuideNPC(2110, new Vector2(12.846f, 9.734f), 90f);
            AddGuideMonster(99900, StoryMonsterTag.MoveGuideMonster06, new Vector2(14.49f, 9.73f), 0f);
            GuideCircleEvent circle = new GuideCircleEvent();
            circle.eventId = 6;
            circle.midPos = new Vector2(14.49f, 9.73f);
            circle.radis = 0.2f;
            circle.action = GuideMonsterArea06Event;
            m_ListEvents.Add(circle);
          
            SendUIGuideState(120, 2);

            // Step 6 makes the next 608 report, sent after cut scene 18, run CutScene18Over.
            this.m_GuideEventId = 6;
        }

        // 区域结束
        private void GuideMonsterArea06Event()
        {
            // Only removes the marker; the step stays at 6 until CutScene18Over.
            RemoveGuideMonster(StoryMonsterTag.MoveGuideMonster06);
        }


        // 区域结束
        private void GuideNpcAreaEvent()
        {
            SendUIGuideState(130, 1);
            // Puts back the block monster that GuideMonsterWave02Over may already have removed,
            // using the same tag id.
            AddGuideMonster(5100, StoryMonsterTag.BlockMonsterTag2, new Vector2(14.14f, 9.73f), 90f);
        }


        // 第三波怪
        private void GuideMonsterWave03Over()
        {
            // The third wave is cleared, so UI guide 140 is closed.
            SendUIGuideState(140, 2);


            // Cut scene 15; with the step still at 9, the next 608 report runs CutScene15Over.
            CmdInstanceCutSceneNtf ntf = new CmdInstanceCutSceneNtf();
            ntf.cutSceneId = 15;
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdInstanceCutSceneNtf>(ntf, 1022);

            NetClient.Instance.RevClientServer(serverData);
        }



        // ******************* cut scene *******************

        // 地图 boss
        private void CutScene17Over()
        {
            // 加入角色
            Vector2 pos = GetRoleServerPos();
            // Adds the hero again at its current server position after the cut scene, then grants
            // it an extra skill.
            m_GuideRole.SendMapRoleAdd(pos.x, pos.y);
            m_GuideRole.AddRoleSkill(20301);

            // The wave count starts from zero again, so the six monsters below make up wave two.
            m_MapMonsters.Clear();
            m_MapMonsterCount = 0;
            uint[] confIds = new uint[] { 99011, 99011, 99011, 99011, 99011, 99011 };
            uint[] hpIds = new uint[] { 120, 120, 120, 120, 120, 120 };
            Vector2[] positions = new Vector2[] { 
                new Vector2(14.99f, 9.43f), 
                new Vector2(14.82f, 9.77f), 
                new Vector2(15.01f, 10.09f), 
                new Vector2(15.33f, 9.44f), 
                new Vector2(15.52f, 9.77f), 
                new Vector2(15.34f, 10.04f) 
            };

            // The ids come out as 200 to 205; with the step at 5, clearing all six calls
            // GuideMonsterWave02Over.
            AddAtkMonster(confIds, hpIds, StoryMonsterTag.MonsterTag02, positions, 90f);
            // Block monsters 2 and 3 are sent again at their StartGuide positions under the same
            // ids.
            AddGuideMonster(5100, StoryMonsterTag.BlockMonsterTag2, new Vector2(14.14f, 9.73f), 90f);
            AddGuideMonster(5100, StoryMonsterTag.BlockMonsterTag3, new Vector2(11.624f, 9.755f), 90f);
        }

        /// <summary>
        /// Called from RevProgressComplete; cut scene 18 ends with a 608 report that CutScene18Over
        /// handles while the step is 6.
        /// </summary>
        private void PlayCutScene18()
        {
            CmdInstanceCutSceneNtf ntf = new CmdInstanceCutSceneNtf();
            ntf.cutSceneId = 18;
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdInstanceCutSceneNtf>(ntf, 1022);
            NetClient.Instance.RevClientServer(serverData);

            // Closes UI guide 130, which GuideNpcAreaEvent opened.
            SendUIGuideState(130, 2);
        }

        /// <summary>
        /// Sets the hero's HP and attack, swaps its weapon and re-adds it with three more skills.
        /// It then places the next marker circle and applies a set of buffs. Two of the buffs have
        /// much shorter durations than the rest.
        /// </summary>
        private void CutScene18Over()
        {
            // 清理武器，加入角色
            m_GuideRole.SetRoleHPAtk(100000, 3600);
            // The weapon change is sent before the hero is re-added at its current position.
            m_GuideRole.SendChangeWeapon();

            Vector2 pos = GetRoleServerPos();
            m_GuideRole.SendMapRoleAdd(pos.x, pos.y);
            m_GuideRole.AddRoleSkill(20201);
            m_GuideRole.AddRoleSkill(20401);
            m_GuideRole.AddRoleSkill(20501);
            
            // 添加指引
            AddGuideMonster(99900, StoryMonsterTag.MoveGuideMonster07, new Vector2(11.74f, 9.75f), 0);
            // Entering this circle calls GuideMonsterArea07Event, which replaces it with a
            // rectangle trigger.
            GuideCircleEvent circle = new GuideCircleEvent();
            circle.eventId = 7;
            circle.midPos = new Vector2(11.74f, 9.75f);
            circle.radis = 0.2f;
            circle.action = GuideMonsterArea07Event;
            m_ListEvents.Add(circle);

            // Step 7 has no 608 case and no wave branch, so from here on only the area trigger
            // moves the guide forward.
            this.m_GuideEventId = 7;

            m_GuideRole.AddRoleBuff(10100, 1, 99999999);
            m_GuideRole.AddRoleBuff(10101, 1, 99999999);
            m_GuideRole.AddRoleBuff(10102, 1, 99999999);
            m_GuideRole.AddRoleBuff(10103, 1, 99999999);
            m_GuideRole.AddRoleBuff(10104, 1, 99999999);
            m_GuideRole.AddRoleBuff(10105, 1, 99999999);
            m_GuideRole.AddRoleBuff(10106, 1, 99999999);
            m_GuideRole.AddRoleBuff(10107, 1, 5000);
            m_GuideRole.AddRoleBuff(10108, 1, 99999999);
            m_GuideRole.AddRoleBuff(10109, 1, 1000);
        }


        // 区域结束
        private void GuideMonsterArea07Event()
        {
            // Moves the guide from step 7 to step 8.
            RemoveGuideMonster(StoryMonsterTag.MoveGuideMonster07);
            
            GuideRectEvent rect = new GuideRectEvent();
            rect.eventId = 8;
            // Covers x from 10.84 to 11.38 and y from 9.08 to 10.58, just past the step-7 marker
            // at 11.74.
            rect.area = new Rect(10.84f, 9.08f, 0.54f, 1.50f);
            rect.action = GuideMoveToBoss;
            m_ListEvents.Add(rect);
            // Step 8 makes the next 608 report, after cut scene 14, run CutScene14Over.
            this.m_GuideEventId = 8;
        }

        // 移动到boss
        private void GuideMoveToBoss()
        {
            // Cut scene 14; nothing changes here, and the step stays at 8.
            CmdInstanceCutSceneNtf ntf = new CmdInstanceCutSceneNtf();
            ntf.cutSceneId = 14;
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdInstanceCutSceneNtf>(ntf, 1022);
            NetClient.Instance.RevClientServer(serverData);
        }

        // 移动到boss完成
        private void CutScene14Over()
        {
            // The hero is placed at a fixed point rather than its current position, next to the
            // new marker.
            m_GuideRole.SendMapRoleAdd(3.042f, 9.83f);
            AddGuideMonster(99900, StoryMonsterTag.MoveGuideMonster08, new Vector2(2.12f, 9.83f), 0);

            // A radius of 0.6 makes this trigger wider than the 0.2 circles used earlier.
            GuideCircleEvent circle = new GuideCircleEvent();
            circle.eventId = 9;
            circle.midPos = new Vector2(2.12f, 9.83f);
            circle.radis = 0.6f;
            circle.action = GuideMonsterWave03;
            m_ListEvents.Add(circle);
            // Step 9 covers both the third wave in OnMonsterDie and the 608 report after cut scene
            // 15.
            this.m_GuideEventId = 9;
        }

        // boss出场
        private void CutScene15Over()
        {
            // Adds the hero again where it stands once the cut scene is over.
            Vector2 pos = GetRoleServerPos();
            m_GuideRole.SendMapRoleAdd(pos.x, pos.y);

            // The tracking is emptied, so the boss becomes the only tracked attack monster.
            m_MapMonsters.Clear();
            m_MapMonsterCount = 0;
            // Both tips run one after the other with one-second waits, so the boss spawns two
            // seconds after this call.
            StartCoroutine(GuideBossTips1());
        }

        private IEnumerator GuideBossTips1()
        {
            // StopAllCoroutines in ClearAllStates cancels this chain if it runs during the wait.
            yield return new WaitForSeconds(1f);
            SendUIGuideState(150, 1);
            StartCoroutine(GuideBossTips2());
        }

        private IEnumerator GuideBossTips2()
        {
            yield return new WaitForSeconds(1f);
            SendUIGuideState(150, 2);


            // A single boss with id 400, from BossTag01 (4) * 100 + 0.
            uint[] confId = new uint[] { 99200 };
            uint[] hpIds = new uint[] { 55000 };
            Vector2[] vcts = new Vector2[] { new Vector2(1.3f, 9.83f) };
            AddAtkMonster(confId, hpIds, StoryMonsterTag.BossTag01, vcts, 90f);
            // OnMonsterDie has no branch for step 10, so killing the boss does not advance the
            // guide here; the end is signalled through OnBossGuideOver.
            this.m_GuideEventId = 10;
        }


        // 第三批怪物
        private void GuideMonsterWave03()
        {
            // Runs when the hero enters the step-9 circle; the step stays at 9 for the wave-end
            // check.
            RemoveGuideMonster(StoryMonsterTag.MoveGuideMonster08);
            m_MapMonsters.Clear();
            m_MapMonsterCount = 0;

            // Three monsters of each of two configs, with ids 300 to 305.
            uint[] confIds = new uint[] { 99012, 99012, 99012, 99013, 99013, 99013 };
            uint[] hpIds = new uint[] { 11000, 11000, 11000, 11000, 11000, 11000 };
            Vector2[] positions = new Vector2[] { 
                new Vector2(1.93f, 9.89f), 
                new Vector2(1.94f, 9.58f), 
                new Vector2(1.94f, 10.20f), 
                new Vector2(1.63f, 10.26f), 
                new Vector2(1.64f, 9.52f), 
                new Vector2(1.56f, 9.87f) 
            };

            AddAtkMonster(confIds, hpIds, StoryMonsterTag.MonsterTag03, positions, 90f);
        }

        // *********** test api

        // 添加指引npc
        private void AddGuideNPC(uint confId, Vector2 pos, float angle)
        {
            // One NPC per message, using the same add id, 602, as the monster adds.
            CmdMapAddObjNtf ntf = new CmdMapAddObjNtf();

            MapNpc npc = new MapNpc();
            npc.confId = confId;
            // npcId equals confId, so RemoveGuideNPC(confId) targets the same NPC.
            npc.npcId = confId;
            npc.posX = pos.x;
            npc.posY = pos.y;
            npc.angle = angle;
            ntf.npc.Add(npc);

            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdMapAddObjNtf>(ntf, 602);

            NetClient.Instance.RevClientServer(serverData);
        }

        // 去除指引
        private void RemoveGuideNPC(uint npcId)
        {
            // Removes by npcId with message 603.
            CmdMapRemoveObjNtf ntf = new CmdMapRemoveObjNtf();

            ntf.npc.Add(npcId);

            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdMapRemoveObjNtf>(ntf, 603);

            NetClient.Instance.RevClientServer(serverData);
        }

        // 添加指引怪物
        private void AddGuideMonster(uint confId, StoryMonsterTag tag, Vector2 pos, float angle)
        {
            // Guide and block monsters are added only through a message and never reach
            // m_MapMonsters.
            CmdMapAddObjNtf ntf = new CmdMapAddObjNtf();

            MapMonster monster = new MapMonster();
            monster.confId = confId;
            // The tag supplies both ids, so adding the same tag again reuses the ids of the first
            // monster, and RemoveGuideMonster(tag) targets that id.
            monster.monsterId = (uint)tag;
            monster.uid = (uint)tag;
            monster.posX = pos.x;
            monster.posY = pos.y;
            monster.angle = angle;
            ntf.monster.Add(monster);
         
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdMapAddObjNtf>(ntf, 602);

            NetClient.Instance.RevClientServer(serverData);
        }

        // 去除指引怪物
        private void RemoveGuideMonster(StoryMonsterTag tag)
        {
            // Sends only the ids from the tag; it does not check whether that monster is present.
            CmdMapRemoveObjNtf ntf = new CmdMapRemoveObjNtf();
           
            MapMonsterHandle monster = new MapMonsterHandle();
            monster.monsterId = (uint)tag;
            monster.uid = (uint)tag;

            ntf.monsterHandle.Add(monster);

            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdMapRemoveObjNtf>(ntf, 603);

            NetClient.Instance.RevClientServer(serverData);
        }

        // 添加具有攻击属性的怪物
        private void AddAtkMonster(uint[] confIds, uint[] hpIds, StoryMonsterTag tag, Vector2[] vct, float angle)
        {
            // All monsters of one call go out in a single 602 message; confIds and hpIds must hold
            // at least vct.Length entries.
            CmdMapAddObjNtf ntf = new CmdMapAddObjNtf();

            // The count grows by vct.Length; callers clear the tracking first so that the count
            // matches the wave.
            for (int i = 0; i < vct.Length; ++i)
            {
                MapMonster monster = new MapMonster();
                monster.confId = confIds[i];
                // For example, MonsterTag03 with index 4 gives 304, and the uid below gets the
                // same value.
                monster.monsterId = 100 * (uint)tag + (uint)i;
                monster.uid = (uint)((int)tag * 100 + i); 
                monster.posX = vct[i].x;
                monster.posY = vct[i].y;
                monster.angle = angle;
                monster.currhp = hpIds[i];
                monster.maxHp = hpIds[i];
                // Camp 1 is set only on attack monsters; guide markers leave it at its default.
                monster.camp = 1;
                ntf.monster.Add(monster);
                // The same object goes into both the message and the tracking list, so
                // RemoveMonser can later find it by reference.
                m_MapMonsters.Add(monster);
                m_MapMonsterCount += 1;
            }

            // Encoded only after the loop, so one message announces the whole wave.
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdMapAddObjNtf>(ntf, 602);
            NetClient.Instance.RevClientServer(serverData);
        }

        // 怪物死怪
        public void OnMonsterDie(MapMonster monster)
        {
            // Decremented before the check, so the last death of a wave starts the next step in
            // the same call.
            m_MapMonsterCount -= 1;
            // With <= instead of ==, a count that has gone below zero still matches; the step
            // chooses between wave 1 (step 3), wave 2 (step 5) and wave 3 (step 9).
            if (m_MapMonsterCount <= 0)
            {
                if (this.m_GuideEventId == 3)
                {
                    GuideMonsterWave01Over();
                }
                else if (m_GuideEventId == 5)
                {
                    GuideMonsterWave02Over();
                }
                else if (m_GuideEventId == 9)
                {
                    GuideMonsterWave03Over();
                }
            }

            // The removal is delayed, so the dead monster stays in m_MapMonsters for 2.5 s.
            StartCoroutine(RemoveMonser(monster));
        }

        // 通知客户端怪物死亡
        private IEnumerator RemoveMonser(MapMonster monster)
        {
            // StopAllCoroutines in ClearAllStates cancels any removals that are still waiting.
            yield return new WaitForSeconds(2.5f);

            // Removal by reference; when a new wave has already cleared the list, List.Remove just
            // returns false.
            m_MapMonsters.Remove(monster);

            // The removal message uses the dead monster's own ids, so attack and guide ids stay
            // apart.
            CmdMapRemoveObjNtf data = new CmdMapRemoveObjNtf();
            MapMonsterHandle monsterHandle = new MapMonsterHandle();
            monsterHandle.monsterId = monster.monsterId;
            monsterHandle.uid = monster.uid;

            data.monsterHandle.Add(monsterHandle);
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdMapRemoveObjNtf>(data, 603);
            NetClient.Instance.RevClientServer(serverData);
        }

        /// <summary>
        /// One UI guide id per message with message 1026; state 1 opens a guide in this class and
        /// state 2 closes it.
        /// </summary>
        private void SendUIGuideState(int guidId, int state)
        {
            CmdInstanceUIGuideStateNtf ntf = new CmdInstanceUIGuideStateNtf();
            ntf.state = state;
            ntf.uiGuideId.Add(guidId);
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdInstanceUIGuideStateNtf>(ntf, 1026);

            NetClient.Instance.RevClientServer(serverData);
        }

        // 角色攻击
        private void RevRoleAttack(NetMsg msg)
        {
            // The stream wraps msg.data, and using disposes it even on the early return.
            using (MemoryStream stream = new MemoryStream(msg.data))
            {
                // Without a player the request is dropped before it is decoded.
                if (null == MiracleGameManager.Instance.m_player)
                {
                    return;
                }

                CmdSkillFightReq attack = Serializer.Deserialize<CmdSkillFightReq>(stream);
                // The attacker is always the guide role's map role; the decoded request supplies
                // the rest.
                m_skillServer.DealWithRoleAttack(m_GuideRole.m_MapRole, attack);
            }
        }

        // 进度条请求
        private void RevProgressLoad(NetMsg msg)
        {
            // Follows the same early-return pattern as RevRoleAttack.
            using (MemoryStream stream = new MemoryStream(msg.data))
            {
                if (null == MiracleGameManager.Instance.m_player)
                {
                    return; 
                }

                CmdProgressLoadReq loadReq = Serializer.Deserialize<CmdProgressLoadReq>(stream);

                CmdProgressLoadNtf data = new CmdProgressLoadNtf();
                // infoId and npcId are echoed from the request, so the reply matches the bar the
                // client opened.
                data.infoId = loadReq.infoId;
                data.npcId = loadReq.npcId;
                data.roleId = m_GuideRole.m_RoleId;
                // Both times are fixed at 2, so the bar always starts full and is the same length.
                data.totalTime = 2;
                data.leftTime = 2;
                ProtoMsg msgdata = new ProtoMsg();
                // Reply id 3802 follows request 3801, as 3804 follows 3803 below.
                byte[] serverData = msgdata.GetData<CmdProgressLoadNtf>(data, 3802);
                NetClient.Instance.RevClientServer(serverData);
            }
        }

        // 完成进度条
        private void RevProgressComplete(NetMsg msg)
        {
            // Completion sends its reply and then starts cut scene 18.
            using (MemoryStream stream = new MemoryStream(msg.data))
            {
                if (null == MiracleGameManager.Instance.m_player)
                {
                    return;
                }

                CmdProgressCompleteReq loadReq = Serializer.Deserialize<CmdProgressCompleteReq>(stream);
                CmdProgressCompleteNtf data = new CmdProgressCompleteNtf();
                data.infoId = loadReq.infoId;
                data.npcId = loadReq.npcId;
                // The role id is the guide role's id, not a value read from the request.
                data.roleId = m_GuideRole.m_RoleId;
                ProtoMsg msgdata = new ProtoMsg();
                byte[] serverData = msgdata.GetData<CmdProgressCompleteNtf>(data, 3804);
                NetClient.Instance.RevClientServer(serverData);

                // Step 6 must still be current when cut scene 18's 608 report arrives, so that
                // CutScene18Over runs.
                PlayCutScene18();
            }
        }

        // 指引完成
        public void OnBossGuideOver()
        {
            // Public entry for the end of the boss fight; repeated calls do nothing.
            if (!m_BossGuideOver)
            {
                // Clearing the events stops every area trigger, including ones that have not yet
                // fired.
                this.m_ListEvents.Clear();

                m_MapMonsters.Clear();
                m_MapMonsterCount = 0;
                m_BossGuideOver = true;
                SendUIGuideState(150, 2);
                
                // Cut scene 16 follows after one second.
                StartCoroutine(ChangeBossOverScene());
            }
        }

        // 切换boss故事
        private IEnumerator ChangeBossOverScene()
        {
            // ClearAllStates cancels this if it runs within that second.
            yield return new WaitForSeconds(1f);

            CmdInstanceCutSceneNtf data = new CmdInstanceCutSceneNtf();
            // The cut scene id is sent with message 1022, like every other cut scene request here.
            data.cutSceneId = 16;
            ProtoMsg msgdata = new ProtoMsg();
            byte[] serverData = msgdata.GetData<CmdInstanceCutSceneNtf>(data, 1022);
            NetClient.Instance.RevClientServer(serverData);
        }

        // 清理所有数据
        public void ClearAllStates()
        {
            // Sends a removal for each of the four block tags, whether or not that monster was
            // added.
            RemoveGuideMonster(StoryMonsterTag.BlockMonsterTag1);
            RemoveGuideMonster(StoryMonsterTag.BlockMonsterTag2);
            RemoveGuideMonster(StoryMonsterTag.BlockMonsterTag3);
            RemoveGuideMonster(StoryMonsterTag.BlockMonsterTag4);

            // Closes every UI guide id this class uses with state 2.
            SendUIGuideState(10, 2);
            SendUIGuideState(100, 2);
            SendUIGuideState(110, 2);
            SendUIGuideState(120, 2);
            SendUIGuideState(130, 2);
            SendUIGuideState(140, 2);
            SendUIGuideState(150, 2);

            // Stops the skill server's coroutines as well as this object's; fields, events and the
            // current step keep their values.
            m_skillServer.StopAllCoroutines();
            StopAllCoroutines();
        }
    }
}
