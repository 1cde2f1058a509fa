/*
 * Keeps one persistent MonoBehaviour that plays the server's part for the guided opening story and
 * hands client messages and monster AI attacks to a MiracleClientMapServer on the same GameObject.
 * StartGuideScene seeds that map server with bare event messages. OnGuideStoryOver marks the guide
 * done, clears the map server, then after a short delay tears down hero, team, chat, UI and
 * network state and loads the lobby scene. ProtoMsg turns any protobuf object and message id into
 * a packet.
 */
using UnityEngine;
using System.Collections;
using Net;
using Proto;
using System.Collections.Generic;
using ClientServer;

namespace ClientServer
{
    /// <summary>
    /// Serializes the object into a memory stream and lets MakePacket combine those bytes with the
    /// given message id; the skill server builds its notifications with it.
    /// </summary>
    internal class ProtoMsg
    {
        public byte[] GetData<T>(T role, ushort msgId)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(ms, role);

                byte[] protoData = ms.ToArray();

                byte[] data = Net.MessageHelper.Instance.MakePacket(msgId, protoData);
                ms.Close();
                return data;
            }
        }
    }

    /// <summary>
    /// mono控制类 负责初始化 分配各个逻辑组件
    /// </summary>
    public class MiracleClientServer : MonoBehaviour
    {
        //单例模式标准代码
        private static MiracleClientServer m_Instance;

        /// <summary>
        /// Returns whichever instance ran Awake first and is null until then, so callers need this
        /// object alive in the scene.
        /// </summary>
        public static MiracleClientServer Instance
        {
            get
            {
                return m_Instance;
            }
        }

        private MiracleClientMapServer m_mapServer;
        void Awake()
        {
            // Only the first instance registers; a later copy still survives scene loads but
            // Instance keeps pointing at the first.
            if (null == m_Instance)
            {
                m_Instance = this;
            }
            //挂载之前检查是否已经挂载了相应的脚本 防止下次循环中重复挂载
            DontDestroyOnLoad(this.gameObject);
            // Every forwarding method dereferences m_mapServer, so it must be set here before any
            // of them runs or they throw.
            m_mapServer = gameObject.GetComponent<MiracleClientMapServer>();
            if (null == m_mapServer)
            {
                m_mapServer = gameObject.AddComponent<MiracleClientMapServer>();
            }
        }


        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Five messages carrying only an event id go to the map server one after another in this
        /// fixed order.
        /// </summary>
        public void StartGuideScene()
        {
            NetMsg end = new NetMsg();
            end.evtId = 106;
            m_mapServer.RevClientMsg(end);

            NetMsg end1 = new NetMsg();
            end1.evtId = 705;
            m_mapServer.RevClientMsg(end1);

            NetMsg end2 = new NetMsg();
            end2.evtId = 310;
            m_mapServer.RevClientMsg(end2);

            NetMsg end3 = new NetMsg();
            end3.evtId = 601;
            m_mapServer.RevClientMsg(end3);

            NetMsg end4 = new NetMsg();
            end4.evtId = 640;
            m_mapServer.RevClientMsg(end4);

        }

        public void RevClientMsg(NetMsg msg)
        {
            m_mapServer.RevClientMsg(msg);
        }

        public void RevClientMonsterAIAttack(uint monsterId, int skillId)
        {
            m_mapServer.ClientMonsterAttack(monsterId, skillId);
        }

        /// <summary>
        /// The ClientServer key in PlayerPrefs is set to 1 so the finished state outlives the
        /// session; map server states clear now, the rest waits in the coroutine.
        /// </summary>
        public void OnGuideStoryOver()
        {
            SDKController.Instance.IsGuideStoryOpen = false;
            PlayerPrefs.SetInt("ClientServer", 1);
            m_mapServer.ClearAllStates();
            StartCoroutine(OnBackToLogin());

        }

        IEnumerator OnBackToLogin()
        {
            yield return new WaitForSeconds(0.2f);
            // The first exception skips every later cleanup step and is logged, and the finally
            // block still loads the lobby scene.
            try
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.dataInit = false;
                Singleton<MiracleHero>.Instance.Clear();
                MiracleGlobal.Instance.Clear(true);

                Singleton<MiracleTeamMessage>.Instance.ClearTeamInfo();

                if(MiracleGameManager.Instance.GameUI!=null)
                {
                    MiracleGameManager.Instance.GameUI.gameObject.SetActive(false);
                    // The login comes next, not the server list that removes the HUD: it goes here, and its timers with it.
                    MiracleUIManager.Instance.DeteteGameUI();
                }
                
                MiracleGameManager.Instance.Clear();
                Singleton<MiracleChatManager>.Instance.ClearMsg();
                MiracleUISpawnPool.Instance.ClearPrefeb();
                Singleton<MiracleChatManager>.Instance.m_chatType = MiracleEnumType.ChatState.Chat_World;
                Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
                NetClient.Instance.Close(false);
                MiracleNewGuidelManerger.Instance.mNewGuideInfoLists.Clear();
                MiracleNewGuidelManerger.Instance.StopAllCoroutines();
                MiracleNewGuidelManerger.Instance.Stop();

                if (MiracleUIAmouncement.Instance != null)
                {
                    MiracleUIAmouncement.Instance.ClearData();
                }

                MiracleUISpawnPool.Instance.DespawnerEquipAll();
            }
            catch (System.Exception e)
            {
                Debug.LogError("Exception:" + e.Message);
            }
            finally
            {
                MiracleFirst.instance.LoadLobbyScene();
            }
            yield break;
        }
    }
}
