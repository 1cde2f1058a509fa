/*
 * Map NPC behaviour: finds the clickable body child, can build NavMesh obstacles, and tracks
 * whether the player is inside the NPC's circular or rectangular area. InitData looks up the NPC's
 * config and map entry and checks the area once. After that, FixedUpdate re-checks on every fifth
 * frame and runs the enter or exit handlers only when the state changes. Entering starts periodic
 * speech bubbles and registers horse, treasure-box or collection NPCs in the game manager's catch
 * lists and map buttons, and exiting or disabling undoes this. Collection-task NPCs also listen
 * for MiracleCollectionTaskNpc events to show or remove a particle kept in MiracleData, keyed by
 * id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Proto;
using WellFired;

/// <summary>
/// 寻路任务NPC.
/// </summary>
public class MiracleNpc : MonoBehaviour
{
	public Transform npcTrans;
	public bool isBox = false;

	bool isInArea = false;
	uint id;

	MiracleHudInfo m_hudInfo;
	public uint Id { get { return id; } }
	bool isCanClick = false;
	float lastTalkTime = 0;

	List<NavMeshObstacle> obstacles = new List<NavMeshObstacle>();
	string[] talkID = null;
	Transform m_Trans;
	public NpcInfo info;

	private NpcData npc;
	/// <summary>
	/// Takes the first direct child that has a Collider as the body and moves it onto the NpcHero
	/// layer. If no child has one, npcTrans is left as it was.
	/// </summary>
	private void FindNpcBody()
	{
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (null != child.GetComponent<Collider>()) {
				npcTrans = child;
				int layer = LayerMask.NameToLayer("NpcHero");
				if (npcTrans.gameObject.layer != layer) {
					npcTrans.gameObject.layer = layer;
				}
				break;
			}
		}
	}

	private Camera mcamera;

	/// <summary>
	/// Needs npcTrans already set by FindNpcBody to attach the click listener, which is why
	/// FindChildTransfrom calls the two in that order.
	/// </summary>
	void RegisterEvt()
	{
		m_Trans = MiracleGameManager.Instance.m_player;
		m_hudInfo = Singleton<ToolHelper>.Instance.GetComponent<MiracleHudInfo>(gameObject);

		if (null != npcTrans) {
			UIEventListener.Get(npcTrans.gameObject).onClick = OnClick;
		}

		if (null == mcamera) {
			mcamera = Camera.main; 
		}


	}

	BoxCollider boxCollider;
	public BoxCollider BoxCollider {
		get {
			return boxCollider;
		}
		set {
			boxCollider = value;
		}
	}
	/// <summary>
	/// Lays a row of carving obstacles along local X, centred on the NPC. Example: length 6 and
	/// radius 1 give spacing 1.5, num 4 and temp 2, so five obstacles at -3, -1.5, 0, 1.5 and 3. A
	/// length of 0 still yields one obstacle at the centre.
	/// </summary>
	public void CreateObstruct(float length, float radius)
	{
		float CircleLen = radius * 1.5f;				// 对于半径为m 的圆,如果要保证x 方向上该圆的宽度之和为它的直径大小, 则其圆心距就应该为 1.5 m
		int num = Mathf.RoundToInt(length / CircleLen);	// 小数点后面为0, 前面进行四舍五入
		int temp = (num + 1) / 2;						// 取大的向下一位

		// Empties the list without destroying the old objects, so call DeleteObstruct first to
		// remove a previous row.
		obstacles.Clear();
		for (int i = -temp; i <= temp; i++)
		{
			GameObject go = new GameObject("obstruct_" + i.ToString());
			NavMeshObstacle nmo = go.AddComponent<NavMeshObstacle>();
			nmo.transform.parent = transform;
			nmo.radius = radius;
			nmo.height = 0.2f;
			nmo.carving = true;
			nmo.transform.localPosition = new Vector3(i * CircleLen, 0, 0);
			obstacles.Add(nmo);
		}
	}

	public void DeleteObstruct()
	{
		if (obstacles.Count > 0)
		{
			while (obstacles.Count > 0)
			{
				// Destroys the obstacle's GameObject at once and drops it from the list, so the
				// list ends empty.
				DestroyImmediate(obstacles[0].gameObject);
				obstacles.RemoveAt(0);
			}
		}
	}

	public void DeleteBoxCollider()
	{
		if (null != boxCollider) {
			DestroyImmediate(boxCollider, true);
		}
	}

	public void FindChildTransfrom()
	{
		FindNpcBody();
		RegisterEvt();
	}

	public uint activityId;
	/// <summary>
	/// Treasure boxes get a bare NpcData carrying only the id instead of a map lookup. For other
	/// types the map entry may be missing, which leaves npc null and makes FixedUpdate skip the
	/// shelter check.
	/// </summary>
	public void InitData(uint id, uint confid, uint activityID = 0)
	{
		this.id = id;
		info = InfoMgr<NpcInfo>.Instance.GetInfo((int)confid);

		MapInfo mapInfo = InfoMgr<MapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);

		if (info.npcType == NpcType.TreasureBox) {	// 为了宝箱临时添加的代码
			NpcData npcData = new NpcData();
			npcData.id = (int)confid;
			npc = npcData;
		}
		else {
			npc = mapInfo.npcDatas.Find((data) => { return data.id == confid; });
		}


		activityId = activityID;

		if (info != null && info.npcType == NpcType.TaskCollection) {
			MiracleEventCenter.Instance.Register<MiracleCollectionTaskNpc>(UpdateNpcParticle);
			UpdateNpcParticle(null, null);

			// Guard keeps the id from being listed twice.
			if (MiracleGameManager.Instance.CanCollectNpcId.IndexOf(Id) == -1) {
				MiracleGameManager.Instance.CanCollectNpcId.Add(Id);
			}
		}

		if (null == m_Trans) {
			m_Trans = MiracleGameManager.Instance.m_player;
		}

		// Checks the area at once so the state is correct before the first periodic check.
		SetClick();
	}

	void UpdateObstacleCarve(bool state)
	{
		for (int i = 0; i < obstacles.Count; i++)
		{
			obstacles[i].carving = state;
		}
	}

	// 寻路任务currentState 为Done 的时候, Npc隐藏了,因此需要重新激活一次,以便显示, 
	void OnEnable() {

		// Resetting to outside means FixedUpdate runs the enter path if the player is already
		// inside when the NPC is reactivated.
		isCanClick = false;
		isInArea = false;
		if (info != null && info.npcType == NpcType.TaskCollection) {
			MiracleEventCenter.Instance.Register<MiracleCollectionTaskNpc>(UpdateNpcParticle);
			UpdateNpcParticle(null, null);
		}

	}

	void SetClick()
	{
		isInArea = DetectPlayerIsInNpcArea();
		if (isInArea) {
			OnEnterNpcArea(m_Trans);
		}
		else {
			OnExitNpcArea(m_Trans);
		}
	}

	/// <summary>
	/// 根据是否任务采集NPC 以及 目前是否在走 任务寻路 来显示或销毁Npc 身上的特效
	/// </summary>
	public void UpdateNpcParticle(object o, MiracleCollectionTaskNpc evt)
	{
		if (info != null && info.npcType == NpcType.TaskCollection) {
		if (MiracleTaskMoveControl.Instance.IsCollectionNpc(info.id)) {
				// A null placeholder is stored before the asynchronous load so that repeated
				// events do not start a second load. The callback then fills in the transform.
				if (!Singleton<MiracleData>.Instance.npcCollectionTaskParticle.ContainsKey(Id)) {
					Singleton<MiracleData>.Instance.npcCollectionTaskParticle.Add(Id, null);

					CollectionParticleInfo particle = InfoMgr<CollectionParticleInfo>.Instance.GetInfo(info.collectionTaskParticleID);
					if (null != particle) {
						MiracleResourceManager.Instance.LoadAssetBundle(particle.particleName, MiracleEnumType.TargetType.Effects, typeof(GameObject), asset => {
							if (asset == null) {
								DebugUtil.LogError("找不到采集特效：" + particle.particleName);
								return;
							}

							GameObject go = Instantiate(asset) as GameObject;
							if (null != go) {
								Singleton<MiracleData>.Instance.npcCollectionTaskParticle[Id] = go.transform;

								go.transform.parent = transform;
								go.transform.localPosition = Vector3.zero;
								go.transform.localEulerAngles = Vector3.one;
								// The config scale is in ten-thousandths: 15000 gives 1.5.
								float scale = particle.collectionTaskParticleScale / 10000f;
								go.transform.localScale = new Vector3(scale, scale, scale);
							}
						});
					}
				}
			}
			else {
				// When the NPC is not a current collection target, its particle and its catch
				// registration are removed.
				DestoryNpcParticle();
				RemoveHorseCanCatch();
			}
		}
	}

	void DestoryNpcParticle()
	{
		// Removes the entry even while it still holds the null placeholder.
		if (Singleton<MiracleData>.Instance.npcCollectionTaskParticle.ContainsKey(Id)) {
			if (null != Singleton<MiracleData>.Instance.npcCollectionTaskParticle[Id]) {
				Destroy(Singleton<MiracleData>.Instance.npcCollectionTaskParticle[Id].gameObject);
			}
			Singleton<MiracleData>.Instance.npcCollectionTaskParticle.Remove(Id);
		}
	}

	RaycastHit hit;
	void FixedUpdate()
	{
		string name = transform.name; // 打补丁的改动...

		// The work below runs only on frames whose count is a multiple of five.
		if (Time.frameCount % 5 != 0) {
			return;
		}

		if (null == m_Trans) {
			m_Trans = MiracleGameManager.Instance.m_player;
			if (null == m_Trans) {
				return;
			}
		}

		if (info == null) {
			return;
		}
		if (null == m_hudInfo && info.npcType != NpcType.TaskCollection) {
			return;
		}
		if (npc != null) {	// 为了宝箱临时添加的代码
			if (!npc.isOut) {	// 地图里的npc
				if (null == mcamera) {
					mcamera = MiracleGameManager.Instance.mainCamera;
					if (null == mcamera) {
						return;
					}
				}
				// Casts a line from the camera to the NPC against the Shelter layer. A hit shelter
				// whose MiracleShelterFade has disappeared lets the name show, and any other hit
				// hides it.
				if (null != m_hudInfo && Physics.Linecast(mcamera.transform.position, transform.position, out hit, 1 << LayerMask.NameToLayer("Shelter")) && null != hit.collider) {

					MiracleShelterFade fade = hit.collider.gameObject.GetComponent<MiracleShelterFade>();
					if (null != fade) {
						if (fade.Disappear) {
							m_hudInfo.HideName = false;
						}
						else {
							m_hudInfo.HideName = true;
						}
					}
					else {
						m_hudInfo.HideName = true;
					}
				}
			}
		}

		// The enter and exit handlers run only when the area state changes.
		if (isInArea == DetectPlayerIsInNpcArea()) {
			return;
		}

		SetClick();
	}

	/// <summary>
	/// info.length serves as the circle radius or as the rectangle length, and both sizes are in
	/// ten-thousandths of a unit.
	/// </summary>
	bool DetectPlayerIsInNpcArea()
	{

		if (isBox) {
			return PtInRectArea(m_Trans.position, info.length, info.width);
		}
		else {
			return PtInCircleArea(m_Trans.position, info.length);
		}
	}
	bool PtInCircleArea(Vector3 target, float distance)
	{
		// Measures horizontal distance only. A length of 30000 gives a 3-unit radius, and a point
		// on the boundary counts as inside.
		return Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(target.x, target.z)) <= distance / 10000.0f;
	}
	bool PtInRectArea(Vector3 target, float length, float width)
	{
		// Multiplying by 0.0005 halves and rescales to half-extents: length 40000 allows 2 units
		// either side along the NPC's right axis, and width works the same along forward. A point
		// exactly on an edge counts as outside.
		float t_length = length * 0.0005f;
		float t_width = width * 0.0005f;

		Vector3 right = new Vector3(transform.right.x, 0, transform.right.z);
		Vector3 forward = new Vector3(transform.forward.x, 0, transform.forward.z);
		Vector3 normal = new Vector3(target.x - transform.position.x, 0, target.z - transform.position.z);

		if (Mathf.Abs(Vector3.Dot(normal, right)) >= t_length) {
			return false;
		}
		else {
			float num = Vector3.Dot(normal, forward);
			if (Mathf.Abs(num) >= t_width) {
				return false;
			}
			return true;
		}
	}

	void OnEnterNpcArea(Transform trans)
	{
		if (trans.gameObject.CompareTag("Player") && gameObject.CompareTag("Npc")) {
			isCanClick = true;
			// Speaks after 0.1 s and then tries again every 10 s until CancelInvoke runs on exit.
			InvokeRepeating("NpcTalk", .1f, 10f);


			AddHorseCanCatch();
		}
	}

	/// <summary>
	/// Adds this NPC's id once to the manager's list for its type and refreshes the map catch
	/// button. A collection NPC also becomes the task move controller's current NPC. Does nothing
	/// until the game UI map exists.
	/// </summary>
	void AddHorseCanCatch()
	{
		if (info == null) {
			return;
		}
		if (null == MiracleGameManager.Instance) {
			return;
		}

		if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.m_UIMap) {

			if (info.npcType == NpcType.HorseRide) {
				if (MiracleGameManager.Instance.CanCatchHorseId.IndexOf(Id) == -1) {
					MiracleGameManager.Instance.CanCatchHorseId.Add(Id);
					MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(MiracleEnumType.CollectionType.Collection_Horse, info.id, false);
				}
			}
			else 
				if (info.npcType == NpcType.TreasureBox) {	// 宝箱
					if (MiracleGameManager.Instance.CanCatchTreasureBoxId.IndexOf(Id) == -1) {
						MiracleGameManager.Instance.CanCatchTreasureBoxId.Add(Id);
						MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(MiracleEnumType.CollectionType.Collection_TreasureBox, info.id, false);
					}
				}
				else 
					if (info.npcType == NpcType.TaskCollection) {
						if (MiracleGameManager.Instance.CanCollectNpcId.IndexOf(Id) == -1) {
							MiracleGameManager.Instance.CanCollectNpcId.Add(Id);
						}
						MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(MiracleEnumType.CollectionType.Collection_TaskItem, info.id, true);
						MiracleTaskMoveControl.Instance.miracleNpc = this;
					}
		}
	}

	/// <summary>
	/// Reverses AddHorseCanCatch, and clears the task controller's NPC only if that NPC is this
	/// one.
	/// </summary>
	void RemoveHorseCanCatch()
	{
		if (info == null) {
			return;
		}
		if (null == MiracleGameManager.Instance) {
			return;
		}

		if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.m_UIMap) {
			if (info.npcType == NpcType.HorseRide) {
				if (MiracleGameManager.Instance.CanCatchHorseId.IndexOf(Id) != -1) {
					MiracleGameManager.Instance.CanCatchHorseId.Remove(Id);
					MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(MiracleEnumType.CollectionType.Collection_Horse, info.id, false);
				}
			}
			else if (info.npcType == NpcType.TaskCollection) {
				if (MiracleGameManager.Instance.CanCollectNpcId.IndexOf(Id) != -1) {
					MiracleGameManager.Instance.CanCollectNpcId.Remove(Id);
				}
				MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(MiracleEnumType.CollectionType.Collection_TaskItem, info.id, false);
				if (MiracleTaskMoveControl.Instance.miracleNpc == this) {
					MiracleTaskMoveControl.Instance.miracleNpc = null;
				}
			}
			else if (info.npcType == NpcType.TreasureBox) {
				if (MiracleGameManager.Instance.CanCatchTreasureBoxId.IndexOf(Id) != -1) {
					MiracleGameManager.Instance.CanCatchTreasureBoxId.Remove(Id);
				}
				MiracleGameManager.Instance.GameUI.m_UIMap.UpdateCatchBtnState(MiracleEnumType.CollectionType.Collection_TreasureBox, info.id, false);
				if (MiracleTaskMoveControl.Instance.miracleNpc == this) {
					MiracleTaskMoveControl.Instance.miracleNpc = null;
				}
			}
		}
	}
	void OnExitNpcArea(Transform trans)
	{
		if (trans.gameObject.CompareTag("Player") && gameObject.CompareTag("Npc")) {
			isCanClick = false;
			// Zero marks the next NpcTalk as the first one, so it speaks without waiting.
			lastTalkTime = 0;
			CancelInvoke("NpcTalk");

			RemoveHorseCanCatch();
		}
	}

	void OnDisable()
	{
		if (info != null && info.npcType == NpcType.TaskCollection) {
			MiracleEventCenter.Instance.Unregister<MiracleCollectionTaskNpc>(UpdateNpcParticle);
			DestoryNpcParticle();
		}
		isCanClick = false;
		// Cancels every pending invoke, including the repeating talk and any scheduled NpcShut,
		// then closes any open bubble directly.
		CancelInvoke();
		NpcShut();
		// Cleared so the talks are split again the next time they are used.
		talkID = null;
		npcTrans = null;
		RemoveHorseCanCatch();
	}

	/// <summary>
	/// Inside the area, catchable types start the catch action (leaving hang mode first), other
	/// NPCs open dialogue when the task controller allows it, and the NPC's audio then plays.
	/// Outside the area, only catchable types react and no audio plays.
	/// </summary>
	void OnClick(GameObject go)
	{
		if (isCanClick) {
			if (info != null) {
				if (info.npcType == NpcType.HorseRide || info.npcType == NpcType.TaskCollection || info.npcType == NpcType.TreasureBox) {
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang) {
						MiracleGameManager.Instance.GameUI.UpdateHang(null);
					}
					Singleton<MiraclePlayerAutoDothing>.Instance.CatchHorse(id);
				}
				else if (MiracleTaskMoveControl.Instance.IsShowNPCDialogue(info)) {
					Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.ExitHang();
					MiracleUIManager.Instance.ShowPanel<MiracleNpcDialogueManager>(MiracleEnumType.UIType.UINPCDialogue, Vector3.zero, (npcDialogueManager) => {
						MiracleTaskMoveControl.Instance.npcDialogueManager = npcDialogueManager;
						MiracleTaskMoveControl.Instance.npcDialogueManager.Init();
						if (!MiracleTaskMoveControl.Instance.TaskPathFinding) {
							npcDialogueManager.ShowNpcChat(info, id);
						}
					});



				}

				MiracleAudioManager.Instance.PlayNpcAudio(info.audioId);

			}
		}
		else {
			if (info != null) {
				if (info.npcType == NpcType.HorseRide || info.npcType == NpcType.TaskCollection || info.npcType == NpcType.TreasureBox) {
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang) {
						MiracleGameManager.Instance.GameUI.UpdateHang(null);
					}
					Singleton<MiraclePlayerAutoDothing>.Instance.CatchHorse(id);
				}
			}
		}
	}

	void NpcTalk()
	{
		// Zero means the NPC has not spoken yet, and otherwise more than 10 s of real time must
		// have passed.
		if (lastTalkTime == 0 || Time.realtimeSinceStartup - lastTalkTime > 10.0f) {
			if (talkID == null) {
				// talks is a '-'-separated list of ids, and one entry is picked at random.
				talkID = info.talks.Split('-');

			}
			int random = UnityEngine.Random.Range(0, talkID.Length);
			int i = 0;
			// A non-numeric entry skips this talk and leaves lastTalkTime unchanged, so the next
			// call tries again.
			if (int.TryParse(talkID[random], out i)) {
				if (null != m_hudInfo) {
					m_hudInfo.Talk(id, i, info.bossID);
				}
				// The bubble closes after 3 seconds.
				Invoke("NpcShut", 3);
				lastTalkTime = Time.realtimeSinceStartup;
			}
		}
	}

	/// <summary>
	/// Clears the tip and returns this NPC's talk HUD to HUDRoot. The MiracleData entry is dropped
	/// even when HUDRoot is gone.
	/// </summary>
	void NpcShut()
	{
		if (null != m_hudInfo) {
			m_hudInfo.ResetTalkTip();
		}

		if (Singleton<MiracleData>.Instance.talkHud.ContainsKey(id)) {
			if (null != HUDRoot.Instance) {
				HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.talkHud[id], MiracleEnumType.TargetType.Talk);
			}
			Singleton<MiracleData>.Instance.talkHud.Remove(id);
		}
	}
}
