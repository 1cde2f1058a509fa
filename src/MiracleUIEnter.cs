/*
 * Runs the character-select screen. It fills four role slots from the hero's stored roles, shows a
 * 3D model of the selected role, and sends the player on to enter the game, create a role, delete
 * a role or go back to the account screen. The role list is rebuilt on the next Update whenever
 * flag is set, and again when the server confirms a removal. ShowRoleList sorts roles by most
 * recent login and selects slot 0, which sets onLineRoleID and loads that role's model
 * asynchronously under the "Content/Center" node of the shown background. An empty slot, or having
 * no roles, clears onLineRoleID, so EnterGame opens the role-creation panel instead of sending an
 * enter request.
 */
using Net;
using ProtoBuf;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class MiracleUIEnter : MonoBehaviour
{

    public GameObject m_EnterBtn;
    public GameObject m_BackBtn;
    private GameObject m_delBtn;

    /// <summary>
    /// Cached "Content/Center" node under the object named by ShowTag; role models are parented
    /// here, and it is looked up lazily by CreatePlayer and DestroyAllModel.
    /// </summary>
    private Transform target;
    /// <summary>
    /// Sorted copy of the hero's roles, where slot i shows roles[i]; it stays null until
    /// ShowRoleList finds at least one role, and ChangeChara reads its Count.
    /// </summary>
    private List<MiracleHeroRole> roles;

    private GameObject m_Drag;

    private MiracleUIRole[] charas;

    public void Awake()
    {
        InitComponent();
    }

    /// <summary>
    /// Guards InitComponent so repeat calls do not add slot components or click handlers a second
    /// time.
    /// </summary>
    private bool init = false;
    public void InitComponent()
    {
        if (init)
            return;
        init = true;

        Transform self = this.transform;
        m_delBtn = self.FindChild("UI_BtnDeleteRole").gameObject;
        m_EnterBtn = self.FindChild("RightBottom/UI_BtnEnterGame").gameObject;

        m_BackBtn = self.FindChild("UI_BtnComeBack").gameObject;

        m_Drag = self.FindChild("UIWidge").gameObject;

        // The delete and back buttons are hidden when the SDK mode is on.
        m_delBtn.SetActive(!SDKController.Instance.UseSDKModle);

        m_BackBtn.SetActive(!SDKController.Instance.UseSDKModle);

        // Exactly four slots, bound to children Chara1 to Chara4 under "Charas"; for example, i =
        // 0 finds "Charas/Chara1".
        charas = new MiracleUIRole[4];
        for (int i = 0; i < charas.Length; i++)
        {
            charas[i] = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIRole>(self.FindChild("Charas/Chara" + (i + 1)).gameObject);
            UIEventListener.Get(charas[i].gameObject).onClick = ChangeChara;
        }

        MiracleUIManager.Instance.DeteteGameUI();

        #region IphoneX ConfigView

        // With an iphonexOffset of 30, Charas gets anchors -20 and 80, and RightBottom gets -31
        // and 20.
        if (MiracleGameManager.Instance.isIphoneX)
        {
            UIWidget chars = base.transform.FindChild("Charas").GetComponent<UIWidget>();
            if (chars != null)
            {
                chars.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + -50;
                chars.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 50;
            }

            UIWidget rightBottom = base.transform.FindChild("RightBottom").GetComponent<UIWidget>();
            if (rightBottom != null)
            {
                rightBottom.leftAnchor.absolute = -1 - MiracleGameManager.Instance.iphonexOffset;
                rightBottom.rightAnchor.absolute = 50 - MiracleGameManager.Instance.iphonexOffset;
            }
        }

        #endregion
    }

    /// <summary>
    /// Handlers are bound here, after Awake has found the button objects.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(m_EnterBtn).onClick = this.EnterGame;
        UIEventListener.Get(m_BackBtn).onClick = this.BackServerLobby;
        UIEventListener.Get(m_delBtn).onClick = this.DeleteCharator;

        UIEventListener.Get(m_Drag).onDrag = OnDragBase;
    }
    /// <summary>
    /// While true, the next Update rebuilds the role list; it starts true so the list appears on
    /// the first frame.
    /// </summary>
    private bool flag = true;
    public void OnEnable()
    {
        // The removal response is handled only while the panel is enabled; OnDisable removes the
        // same listener.
        Net.EventDispatcher.Instance.AddEventListener((int)CmdRole.CmdRole_RemoveRes, RemoveRoleListener);
        flag = true;
    }

    public void OnDisable()
    {
        Net.EventDispatcher.Instance.RemoveEventListener((int)CmdRole.CmdRole_RemoveRes, RemoveRoleListener);
        DestroyAllModel();
    }

    public void OnBack()
    {
        flag = true;
    }

    public void OnMoveOut()
    {
        DestroyAllModel();
    }

    public void Reset()
    {
        flag = true;
    }

    /// <summary>
    /// Slot click handler. Clicking the already selected slot does nothing. An empty slot (index at
    /// or past roles.Count), or an object that is not a slot, clears onLineRoleID and goes to
    /// EnterGame, which opens role creation.
    /// </summary>
    public void ChangeChara(GameObject go)
    {
        int m_index = Array.IndexOf(charas, go.GetComponent<MiracleUIRole>());
        if (m_index != -1)
        {
            if (m_index == curidx) return;
            // curidx of -1 means no slot is selected yet.
            if (curidx != -1 && curidx < charas.Length)
                charas[curidx].SetSelectState(false);
            curidx = m_index;
            charas[curidx].SetSelectState(true);

            if (m_index < roles.Count)
            {
                CreatePlayer(roles[m_index]);
            }
            else
            {
                Singleton<MiracleHero>.Instance.onLineRoleID = 0;
                EnterGame(null);
            }
        }
        else
        {
            Singleton<MiracleHero>.Instance.onLineRoleID = 0;
            EnterGame(null);
        }
    }

    /// <summary>
    /// Removes the deleted role by its ID, clears the online role and rebuilds the list; if no
    /// roles remain, ShowRoleList falls through to role creation.
    /// </summary>
    public void RemoveRoleListener(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            var res = Serializer.Deserialize<CmdRoleRemoveRes>(stream);

            Singleton<MiracleHero>.Instance.roles.Remove(res.roleId);
            Singleton<MiracleHero>.Instance.onLineRoleID = 0;

            ShowRoleList();
        }
    }

    public void Update()
    {
        if (flag)
        {
            flag = false;
            ShowRoleList();
        }
    }
    /// <summary>
    /// Clears any shown model and then either selects the newest role or, with no roles, goes to
    /// role creation.
    /// </summary>
    public void ShowRoleList()
    {
        DestroyAllModel();
        if (Singleton<MiracleHero>.Instance.roles.Count > 0)
        {
            roles = new List<MiracleHeroRole>(Singleton<MiracleHero>.Instance.roles.Values);
            // Sorts descending: login times 100, 300, 200 become 300, 200, 100, so slot 0 holds
            // the most recently played role.
            roles.Sort((r1, r2) => r2.lastLoginTime.CompareTo(r1.lastLoginTime));
            // Resetting curidx keeps ChangeChara from ignoring slot 0 as an unchanged selection.
            curidx = -1;
            SetDetailInfo(roles);

            ChangeChara(charas[0].gameObject);
        }
        else
        {
            EnterGame(null);
        }
    }

    /// <summary>
    /// Slots past the role count get null; with two roles, slots 2 and 3 are cleared.
    /// </summary>
    public void SetDetailInfo(List<MiracleHeroRole> m_roles)
    {
        for (int i = 0; i < charas.Length; i++)
        {
            if (i < m_roles.Count)
            {
                charas[i].SetRoleInfo(m_roles[i]);
            }
            else
            {
                charas[i].SetRoleInfo(null);
            }
        }
    }

    private List<Animator> animators = new List<Animator>();
    private List<Animator> winganimators = new List<Animator>();

    /// <summary>
    /// Index of the selected slot, or -1 when none is selected.
    /// </summary>
    private int curidx = -1;

    public void CreatePlayer(MiracleHeroRole role)
    {
        UpdateCharatorBg(MiracleGlobal.Instance.lastTag, MiracleGlobal.Instance.ShowTag);

        if (null == target)
        {
            GameObject showTag = GameObject.Find(MiracleGlobal.Instance.ShowTag);
            target = showTag.transform.FindChild("Content/Center");
        }

        OccupationInfo baseInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);

        // Set before the load starts, so the callback can see whether a later pick has replaced
        // this role.
        Singleton<MiracleHero>.Instance.onLineRoleID = role.roleID;
        MiracleResourceManager.Instance.LoadAssetBundle(baseInfo.dirName, MiracleEnumType.TargetType.ROLE, typeof(GameObject), asset =>
        {
            // The load can finish after a scene change, so the model is built only while the lobby
            // scene is loaded.
            if (!Application.loadedLevelName.Equals("lobby", StringComparison.OrdinalIgnoreCase)) return;
            // A later pick, or a closed panel, makes this load out of date.
            if (this == null || !gameObject.activeInHierarchy || Singleton<MiracleHero>.Instance.onLineRoleID != role.roleID) return;

            GameObject chara = UnityEngine.Object.Instantiate(asset) as GameObject;

            // Clears earlier models just before attaching, so at most one model sits under target.
            DestroyAllModel();
            chara.transform.parent = target;
            // Parked far off-screen while customization builds the character; the first callback
            // moves it to the origin.
            chara.transform.localPosition = new Vector3(10000, 10000, 0);
            // Remembered so that dragging rotates this model.
            m_chara = chara;
            MiracleCharacterCustomization customize = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCharacterCustomization>(chara);
            customize.animator = chara.GetComponentInChildren<Animator>();

            customize.CreateCharacter
            (
                baseInfo, role.bodyEquipDatas,
                () => {
                    if (customize != null)
                    {
                        customize.animator.SetBool("Choose", true);
                        customize.animator.SetBool("HasWing", customize.HasWing());
                        chara.transform.localPosition = Vector3.zero;
                    }
                },
                () => {
                    if (customize != null)
                    {
                        customize.wingAnim.Play("ShowIdel");
                    }
                },
                true
            );
        });

    }

    /// <summary>
    /// Plays "Show" on the wing animator at index and "ShowIdel" on every other non-null one.
    /// </summary>
    public void ResetWingAnim(int index)
    {
        for (int i = 0; i < winganimators.Count; i++)
        {
            if (winganimators[i] != null)
            {
                if (i != index)
                {
                    winganimators[i].Play("ShowIdel");
                }
                else
                {
                    winganimators[i].Play("Show");
                }
            }
        }
    }

    /// <summary>
    /// Sets Choose true only at index; HasWing gets the same value on every animator.
    /// </summary>
    public void ResetAnim(int index, bool haswing)
    {
        for (int i = 0; i < animators.Count; i++)
        {
            if (animators[i] != null)
            {
                animators[i].SetBool("Choose", i == index);
                animators[i].SetBool("HasWing", haswing);
            }
        }
    }

    /// <summary>
    /// Coroutine that does nothing in the Lobby_All scene. Otherwise it loads "&lt;scene in lower
    /// case&gt;.unity.a" from readOnlyPath as a file URL if that file exists, or else from
    /// datapath, and then loads the level asynchronously; for example, "Lobby" becomes
    /// "lobby.unity.a".
    /// </summary>
    public IEnumerator LoadCharactorScene(string nextScene)
    {
        if (Application.loadedLevelName != MiracleGlobal.Instance.Lobby_All)
        {
            string path = FileHelper.Instance.readOnlyPath + nextScene.ToLower() + ".unity.a";

            string url = ""; ;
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

                // On a download error it logs and stops without loading the scene.
                if (www.error != null)
                {
                    DebugUtil.LogError(www.error);
                    yield break;
                }
                AssetBundle bundle = www.assetBundle;
                AsyncOperation asyncOperation = Application.LoadLevelAsync(nextScene);
                yield return asyncOperation;
                // Unload(false) frees the bundle but keeps objects already loaded from it.
                bundle.Unload(false);
            }
        }
    }

    /// <summary>
    /// Switches backgrounds by turning on "Content" under the showTag object and turning it off
    /// under the hideTag object; equal tags return at once.
    /// </summary>
    public void UpdateCharatorBg(string hideTag, string showTag)
    {
        if (hideTag == showTag) return;

        GameObject ohter = GameObject.Find(showTag);

        if (null != ohter)
        {

            Transform otherChildTrans = ohter.transform.FindChild("Content");
            if (!otherChildTrans.gameObject.activeSelf)
                otherChildTrans.gameObject.SetActive(true);
        }

        GameObject hideObj = GameObject.Find(hideTag);

        if (null != hideObj)
        {
            Transform otherChildTrans = hideObj.transform.FindChild("Content");
            if (otherChildTrans.gameObject.activeSelf)
                otherChildTrans.gameObject.SetActive(false);
        }

        // lastTag is recorded even if neither object was found.
        MiracleGlobal.Instance.lastTag = showTag;
    }

    private GameObject m_chara;

    /// <summary>
    /// If the model reference was lost, it takes target's first child. Rotation is -0.5 degrees per
    /// pixel of horizontal drag, so delta.x = 20 turns the model by -10 degrees about target's up
    /// axis.
    /// </summary>
    public void OnDragBase(GameObject go, Vector2 delta)
    {
        if (null == m_chara && target.childCount > 0)
        {
            m_chara = target.GetChild(0).gameObject;
        }

        if (null != m_chara)
        {
            m_chara.transform.Rotate(target.transform.up, -0.5f * delta.x);
        }
    }

    /// <summary>
    /// Unlike CreatePlayer, this tolerates a missing ShowTag object and returns without destroying
    /// anything.
    /// </summary>
    private void DestroyAllModel()
    {
        if (null == target)
        {
            GameObject showTag = GameObject.Find(MiracleGlobal.Instance.ShowTag);
            if (null != showTag)
            {
                target = showTag.transform.FindChild("Content/Center");
            }
        }

        if (null == target) return;

        DestoryModelMeshAndMaterial(target);
    }

    /// <summary>
    /// Destroying GameObjects does not destroy their shared meshes or materials, so ones named
    /// "CombineMesh" or "CombineMaterial" are destroyed explicitly before the children are removed.
    /// </summary>
    public void DestoryModelMeshAndMaterial(Transform parent)
    {
        if (parent != null)
        {
            SkinnedMeshRenderer[] render = parent.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            if (render.Length > 0)
            {
                for (int i = 0; i < render.Length; i++)
                {
                    if (render[i] == null) continue;
                    if (render[i].sharedMesh != null && render[i].sharedMesh.name.Contains("CombineMesh"))
                    {
                        UnityEngine.Object.DestroyImmediate(render[i].sharedMesh);
                    }
                    for (int j = 0; j < render[i].sharedMaterials.Length; j++)
                    {
                        if (render[i].sharedMaterials[j] != null && render[i].sharedMaterials[j].name.Contains("CombineMaterial"))
                        {
                            UnityEngine.Object.DestroyImmediate(render[i].sharedMaterials[j]);
                        }
                    }
                }
            }
            Singleton<ToolHelper>.Instance.DestroyTransChilds(parent);
        }
    }

    /// <summary>
    /// Clears per-session message and data state first, then branches: an onLineRoleID of 0 opens
    /// role creation, and any other ID plays the start sound and requests entry with that role.
    /// </summary>
    public void EnterGame(GameObject go)
    {
        Singleton<MiracleTeamMessage>.Instance.ResetData();
        Singleton<MiracleEventMessage>.Instance.ResetData();
        Singleton<MiracleWelfareMessage>.Instance.ResetData();
        Singleton<MiraclePVPInstanceMessage>.Instance.ResetData();
        Singleton<MiracleMeleeInstanceMessage>.Instance.ResetData();
        Singleton<MiracleBattleInstanceMessage>.Instance.ResetData();

        Singleton<MiracleData>.Instance.securitys.Clear();
        Singleton<MiracleData>.Instance.transport.Clear();

        Singleton<MiracleData>.Instance.audios.Clear();
        curidx = -1;
        if (Singleton<MiracleHero>.Instance.onLineRoleID == 0)
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIChooseCharactor);
            MiracleUIManager.Instance.ShowPanel<MiracleUIRegister>(MiracleEnumType.UIType.UICreateNewCharactor, Vector3.zero, (register) =>
            {
                register.UpdateSecene();
            });
        }
        else
        {
            MiracleAudioManager.Instance.PlayAudio(MiracleEnumType.AudioEvent.Audio_StartGame);
            SendRoleEnterGameReq();
        }
    }

    /// <summary>
    /// Builds the enter-game request for the current onLineRoleID and sends it through NetClient.
    /// </summary>
    public void SendRoleEnterGameReq()
    {
        CmdRoleEnterGameReq req = new CmdRoleEnterGameReq();
        req.roleId = Singleton<MiracleHero>.Instance.onLineRoleID;
        byte[] buffer = Message<EnterGameMessage>.Instance.GetData<CmdRoleEnterGameReq>(req);
        NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// Opens a confirmation panel filled with the name, occupation and level of the role currently
    /// online; confirming calls ConfirmDelete.
    /// </summary>
    public void DeleteCharator(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIDelCharator>(MiracleEnumType.UIType.UI_DeleteRole, Vector3.zero, (confirm) =>
        {
            MiracleHeroRole temp = Singleton<MiracleHero>.Instance.roles[Singleton<MiracleHero>.Instance.onLineRoleID];
            confirm.DelRoleConfirm(temp.name, temp.occupation, temp.level, () =>
            {
                ConfirmDelete();
            });
        });
    }

    /// <summary>
    /// Only sends the request; the list changes when the removal response reaches
    /// RemoveRoleListener.
    /// </summary>
    public void ConfirmDelete()
    {
        CmdRoleRemoveReq req = new CmdRoleRemoveReq();
        req.roleId = Singleton<MiracleHero>.Instance.onLineRoleID;

        byte[] buffer = Message<DeleteRoleMessage>.Instance.GetData<CmdRoleRemoveReq>(req);

        NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// Switches to the login background, clears hero data and closes the connection before showing
    /// the account panel in its Start state.
    /// </summary>
    public void BackServerLobby(GameObject go)
    {
        UpdateCharatorBg(MiracleGlobal.Instance.lastTag, MiracleGlobal.Instance.LoginTag);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIChooseCharactor);

        Singleton<MiracleHero>.Instance.Clear();

        NetClient.Instance.Close(false);

        MiracleUIManager.Instance.ShowPanel<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, Vector3.zero, manager =>
        {
            manager.UpdateState(MiracleEnumType.AccountUIPanel.Start);
            MiracleUIStart start = manager.m_startPanel.GetComponent<MiracleUIStart>();
            start.SetDataInfo();
        });
    }
}
