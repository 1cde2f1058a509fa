/*
 * Moves the local player to an NPC and runs its collection for horses, task collection and
 * treasure boxes. CatchHorse resolves the NPC by id and stores it in miracleNpc. GotoTargetPoint
 * then either starts collecting at once or hands BeginCatch to the hang controller's GoToTarget as
 * its callback. BeginCatch checks the treasure-box limits and then starts collection through
 * MiracleTaskMoveControl. CatchOning opens the progress bar for whichever role is collecting, and
 * SuccessCatch closes the bar and finishes the collection. These methods share miracleNpc and
 * roleid.
 */
using System;
using Proto;
using UnityEngine;

public class MiraclePlayerAutoDothing : Singleton<MiraclePlayerAutoDothing>
{
	/// <summary>
	/// Filled lazily by Init from the game manager; GotoTargetPoint calls Init before using any of
	/// them.
	/// </summary>
	MiraclePlayerMoveController m_movecontroller;

	MiraclePlayerJoystickController m_joystickcontroller;

	MiraclePlayerHangController m_hangcontroller;

	/// <summary>
	/// Current collection target, set by CatchHorse or CatchOning and read by BeginCatch,
	/// SuccessCatch and GetHorseNpcId.
	/// </summary>
	MiracleNpc miracleNpc;

	/// <summary>
	/// Role id recorded by CatchOning for the local hero; SuccessCatch passes it when closing the
	/// progress bar.
	/// </summary>
	ulong roleid;

	private bool findpath;

	/// <summary>
	/// True after GotoTargetPoint delegated movement to the hang controller, false when collection
	/// started on the spot.
	/// </summary>
	public bool FindPath
	{
		get
		{
			return findpath;
		}

		set
		{
			if (findpath != value)
			{
				findpath = value;
			}
		}
	}

	/// <summary>
	/// Each controller is fetched only while its field is null, so repeated calls keep the first
	/// references.
	/// </summary>
	void Init()
	{
		if (null == m_movecontroller)
		{
			m_movecontroller = MiracleGameManager.Instance.MainPlayerMoveController;
		}
		if (null == m_joystickcontroller)
		{
			m_joystickcontroller = MiracleGameManager.Instance.MainPlayerJoystickController;
		}
		if (null == m_hangcontroller)
		{
			m_hangcontroller = MiracleGameManager.Instance.MainPlayerHangController;
		}
	}


	// 计算两点间的水平距离
	private float CalculateDistance(Vector3 v1, Vector3 v2)
	{
		// Height is ignored: (0,5,0) and (3,0,4) are 5 apart.
		return Vector2.Distance(new Vector2(v1.x, v1.z), new Vector2(v2.x, v2.z));
	}

	/// <summary>
	/// 点击采集马匹
	/// </summary>
	/// <param name="id"></param>
	public void CatchHorse(uint id)
	{
		// id == npcid
		if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(id))
		{
			Transform t = Singleton<MiracleData>.Instance.npcsModel[id];
			// The new target replaces the old one before moving; an id missing from npcsModel
			// leaves the previous target and does not move.
			miracleNpc = t.GetComponent<MiracleNpc>();
			GotoTargetPoint(t.position);
		}
	}

	/// <summary>
	/// 获取collect马匹 id
	/// </summary>
	/// <returns></returns>
	public uint GetHorseNpcId()
	{
		if (null != miracleNpc)
		{
			return miracleNpc.Id;
		}
		// Zero means no target has been resolved yet.
		return 0;
	}

	public void GotoTargetPoint(Vector3 pos)
	{
		Init();

		m_hangcontroller.StopHang();

		float dis = CalculateDistance(MiracleGameManager.Instance.m_player.transform.position, pos);
		// The table stores the threshold as an integer scaled by 10000, so "25000" gives 2.5
		// units; a non-integer entry makes int.Parse throw.
		float pathDis = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(187).constdata) * 0.0001f;  // 寻路参考距离

		// The comparison is strict, so a player exactly at the threshold takes the pathfinding
		// branch.
		if (dis < pathDis)
		{
			FindPath = false;
			BeginCatch(pos);
		}
		else
		{
			// Facing and collection start only when GoToTarget invokes the BeginCatch callback.
			m_hangcontroller.GoToTarget(pos, BeginCatch);
			FindPath = true;
		}
	}

	public void BeginCatch(Vector3 target)
	{
		SetPlayerForward(target);
		BeginCatch();
	}

	/// <summary>
	/// set Player forward to where target
	/// </summary>
	/// <param name="target"></param>
	public void SetPlayerForward(Vector3 target)
	{
		// The direction keeps the height difference; an identical position gives a zero vector,
		// which is skipped rather than assigned as forward.
		Vector3 tmp = target - MiracleGameManager.Instance.m_player.position;
		if (tmp != Vector3.zero)
		{
			MiracleGameManager.Instance.m_player.forward = tmp;  // 看向目标点
		}
	}

	/// <summary>
	/// For the local hero, resolves the target from npcId, stores the role and opens a bar typed by
	/// NPC kind with SuccessCatch as its callback. Other roles get a horse-type bar with no
	/// callback.
	/// </summary>
	public void CatchOning(ulong roleId, uint npcId, float left, float time)
	{
		if (roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			if (null == miracleNpc)
			{
				if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(npcId))
				{
					Transform t = Singleton<MiracleData>.Instance.npcsModel[npcId];
					miracleNpc = t.GetComponent<MiracleNpc>();
				}
			}
			else
			{
				// If npcId is not in npcsModel, the older target stays.
				if (npcId != miracleNpc.Id)   // 采集目标与当前目标不符，重新找目标
				{
					if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(npcId))
					{
						Transform t = Singleton<MiracleData>.Instance.npcsModel[npcId];
						miracleNpc = t.GetComponent<MiracleNpc>();
					}
				}
			}
			roleid = roleId;
			if (null == miracleNpc)
			{
				// An unresolved target opens no bar, though roleid has already been stored.
				return;
			}

			// NPC types other than these three open nothing.
			if (miracleNpc.info.npcType == NpcType.HorseRide)
			{
                MiracleUIManager.Instance.OpenHorseLoading(roleId, miracleNpc.info.id, SuccessCatch, left, time, ProgressInteractType.ProgressInteractType_CollectHorse);
			}
			else if (miracleNpc.info.npcType == NpcType.TaskCollection)
			{
				MiracleUIManager.Instance.OpenHorseLoading(roleId, miracleNpc.info.id, SuccessCatch, left, time, ProgressInteractType.ProgressInteractType_CollectTask);
			}
			else if (miracleNpc.info.npcType == NpcType.TreasureBox)
			{
				MiracleUIManager.Instance.OpenHorseLoading(roleId, miracleNpc.info.id, SuccessCatch, left, time, ProgressInteractType.ProgressInteractType_TreasureBox);
			}
		}
		else
		{
			// Stays 0 when the NPC model or its info is missing.
			int npcid = 0;
			if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(npcId))
			{
				MiracleNpc npc = Singleton<MiracleData>.Instance.npcsModel[npcId].GetComponent<MiracleNpc>();
				if (null != npc && npc.info != null)
					npcid = npc.info.id;
			}
			MiracleUIManager.Instance.OpenHorseLoading(roleId, npcid, null, left, time, ProgressInteractType.ProgressInteractType_CollectHorse);
		}
	}

	/// <summary>
	/// The local hero uses the main animator, other roles are looked up in rolesModel, and an
	/// unknown role changes nothing.
	/// </summary>
	public void UpdateCollectAnimator(ulong roleId, bool isCollect)
	{
		MiraclePlayerAnimatorController animator = null;

		if (roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			animator = MiracleGameManager.Instance.MainPlayerAnimatorController;
		}
		else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleId))
		{
			Transform t = Singleton<MiracleData>.Instance.rolesModel[roleId];
			animator = t.GetComponent<MiraclePlayerAnimatorController>();
		}

		if (null != animator)
		{
			animator.Collect = isCollect;
		}
	}

	/// <summary>
	/// Runs as the progress bar's completion callback, closing the bar for the stored role and then
	/// finishing collection with the NPC's progress id and instance id.
	/// </summary>
	void SuccessCatch()
	{
		if (null != miracleNpc)
		{
			int npcid = 0;
			if (miracleNpc.info != null)
				npcid = miracleNpc.info.id;
			MiracleUIManager.Instance.StopCollectionHorseLoading(roleid, npcid, false);
			MiracleTaskMoveControl.Instance.FinishCollection(miracleNpc.info.progressId, miracleNpc.Id);
		}
	}

	/// <summary>
	/// 采集辅助事件
	/// </summary>
	void BeginCatch()
	{
		// Horses start collecting directly. Treasure boxes must first pass the count, bag-space
		// and key checks, and task-collection NPCs are handed to the task move control.
		if (null != miracleNpc)
		{
			if (miracleNpc.info.npcType == NpcType.HorseRide || miracleNpc.info.npcType == NpcType.TreasureBox)
			{
				if (miracleNpc.info.npcType == NpcType.TreasureBox)
				{
					uint actid = miracleNpc.activityId;
					RoleActivityItemsData data = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(actid, 0);
					ActivityComment actComment = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityComment(actid);
					uint count = 0;

					Singleton<MiracleWelfareNeuServerData>.Instance.NeedActivityDailyReset(actid);
					if (data != null)
					{
						count = data.treasureBoxData.takeTimes;
					}

					// With a maximum of 3 and 3 takes already used, collection is refused with a
					// tip.
					if (actComment.actItems[0].treasureBoxEntry.maxCollectCount <= count)
					{
						string s = Singleton<MiracleLanguageManager>.Instance.GetText(7536, data.treasureBoxData.takeTimes, actComment.actItems[0].treasureBoxEntry.maxCollectCount);
						MiracleUIManager.Instance.OpenErrorTips(s);
						return;
					}

					uint freeCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount;
					// Free slots must cover every entry in showList, so 2 free slots against 3
					// listed items refuses.
					if (freeCount < actComment.actItems[0].treasureBoxEntry.showList.Count)
					{
						DebugUtil.Log("//背包格子不够");
						Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(7534));
						return;
					}

					// Stays 0 when no box entry matches the NPC's info id.
					int keyid = 0;
					foreach (TreasureBoxInfo box in actComment.actItems[0].treasureBoxEntry.treasureBox)
					{
						if (box.npcId == miracleNpc.info.id)
						{
							keyid = box.keyId;
							break;
						}
					}

					int num = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(InfoMgr<ItemInfo>.Instance.GetInfo(keyid).itemId);
					// Any positive key count lets collection proceed; the key's name is shown only
					// when none is held.
					if (num == 0)
					{
						int key = InfoMgr<ItemInfo>.Instance.GetInfo(keyid).nameID;
						string s = Singleton<MiracleLanguageManager>.Instance.GetText(7533, Singleton<MiracleLanguageManager>.Instance.GetText(key));
						MiracleUIManager.Instance.OpenErrorTips(s);
						return;
					}

				}

				// Reached by horses directly and by treasure boxes that passed all three checks.
				MiracleTaskMoveControl.Instance.StartCollection(miracleNpc.info.progressId, miracleNpc.Id);
			}
			else if (miracleNpc.info.npcType == NpcType.TaskCollection)
			{
				if (MiracleTaskMoveControl.Instance.IsCollectionNpc(miracleNpc.info.id))
				{
					// Element 1 of GetCollectionNpcID becomes the task id, and the NPC is handed
					// over before StopTaskMove(true).
					var collectNPC = MiracleTaskMoveControl.Instance.GetCollectionNpcID;
					MiracleTaskMoveControl.Instance.taskID = collectNPC[1];
					MiracleTaskMoveControl.Instance.miracleNpc = this.miracleNpc;
					MiracleTaskMoveControl.Instance.StopTaskMove(true);
				}
			}
		}
	}
}
