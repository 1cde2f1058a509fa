/*
 * A lazily created singleton that walks the main player to a target point for the Pandora flow,
 * swapping from joystick to point movement and back. StartPandoraMove stores the target, ends
 * auto-hang and hands the point to the point mover. StopPandoraMove and StopPandora re-enable
 * whichever controller IsUseJoyStick selects. ChangeToTargetMap stores a target, stops movement
 * and switches scenes; ChangeMapOkTimeToGo then converts that stored server location and restarts
 * the move, acting only once per ChangeToTargetMap because isTaskChangMap links the two. NoramlSuc
 * and SpecialSuc send the start requests.
 */
using Proto;
using UnityEngine;

public class MiraclePandoraControlManager
{
	private static MiraclePandoraControlManager _instance;

	/// <summary>
	/// Cached movement controllers; the property getters and Init fill them from MiracleGameManager
	/// only while they are null.
	/// </summary>
	private MiraclePlayerMoveController pointMove = null;

	private MiraclePlayerJoystickController joyStickMove = null;

	private bool pandoraPathFinding = false;

	private bool pandoraSpecialStartFind = false;

	/// <summary>
	/// The point actually passed to the point mover; targetPos below also holds the server-side
	/// target saved by ChangeToTargetMap.
	/// </summary>
	private Vector3 targetPosition;

	/// <summary>
	/// Set by ChangeToTargetMap and cleared by ChangeMapOkTimeToGo, so the post-switch restart
	/// happens once per map change.
	/// </summary>
	private bool isTaskChangMap = false;

	private Vector3 targetPos;

	public bool isspecial;

	public MiraclePlayerMoveController PointMove
	{
		get
		{
			if (null == pointMove)
			{
				pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
			}
			return pointMove;
		}
		set
		{
			pointMove = value;
		}
	}

	public MiraclePlayerJoystickController JoyStickMove
	{
		get
		{
			if (null == joyStickMove)
			{
				joyStickMove = MiracleGameManager.Instance.MainPlayerJoystickController;
			}
			return joyStickMove;
		}
		set
		{
			joyStickMove = value;
		}
	}

	public bool PandoraPathFinding
	{
		get
		{
			return pandoraPathFinding;
		}
		set
		{
			pandoraPathFinding = value;
		}
	}

	public bool PnadoraSpecialStartFind
	{
		get
		{
			return pandoraSpecialStartFind;
		}
		set
		{
			pandoraSpecialStartFind = value;
		}
	}

	public static MiraclePandoraControlManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MiraclePandoraControlManager();
			}
			return _instance;
		}
		private set
		{
			_instance = value;
		}
	}

	public Vector3 TargetPos
	{
		get
		{
			return targetPos;
		}
	}

	private MiraclePandoraControlManager()
	{
	}

	/// <summary>
	/// Only null fields are filled, so controllers assigned through the setters are kept.
	/// </summary>
	public void Init()
	{
		if (null == pointMove)
		{
			pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
		}
		if (null == joyStickMove)
		{
			joyStickMove = MiracleGameManager.Instance.MainPlayerJoystickController;
		}
	}

	public void StartPandoraMove(Vector3 pos, bool isSpecial)
	{
		targetPosition = pos;
		targetPos = pos;
		PandoraPathFinding = true;
		isspecial = isSpecial;
		Init();
		// A hanging player is taken off hang, with the flag and the UI text updated, before path
		// movement starts.
		MiraclePlayerHangController mainPlayerHangController = MiracleGameManager.Instance.MainPlayerHangController;
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
		{
			mainPlayerHangController.StopHang();
			Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
			MiracleGameManager.Instance.GameUI.UpdateHungText();
		}
		if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster)
		{
			MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
		}
		// In joystick mode the point mover is normally disabled, so the controllers are swapped
		// for the walk.
		if (MiracleGameManager.Instance.IsUseJoyStick)
		{
			joyStickMove.enabled = false;
			pointMove.enabled = true;
		}
		pointMove.SetTargetPos(targetPosition, true, isSpecial);
	}

	/// <summary>
	/// isGet chooses between the follow-up UI (special: use tip for the first bag item with infoId
	/// 106; normal: treasure loading that calls NoramlSuc) and, when false, removing tips for item
	/// 106.
	/// </summary>
	public void StopPandoraMove(bool isGet, bool isspecialpandora)
	{
		PandoraPathFinding = false;
		Init();
		// Restores the normal pairing: the joystick is enabled exactly when IsUseJoyStick is true,
		// and the point mover takes the opposite state.
		joyStickMove.enabled = MiracleGameManager.Instance.IsUseJoyStick;
		pointMove.StopMove(isspecialpandora);
		pointMove.enabled = !MiracleGameManager.Instance.IsUseJoyStick;
		if (isGet)
		{
			if (isspecialpandora)
			{
				foreach (MiracleItemInfo value in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
				{
					if (106 == value.infoId)
					{
						MiracleGlobal.Instance.ShowNewItemUseTips(value, 1u);
						break;
					}
				}
			}
			else
			{
				MiracleUIManager.Instance.OpenTreasureLoading(null, NoramlSuc);
			}
		}
		else
		{
			MiracleGameManager.Instance.GameUI.m_EquipWearTips.RemoveAllItemsByID(106);
		}
	}

	public void StopPandora()
	{
		// The flag is cleared even when there is no player, and controller changes are skipped in
		// that case.
		PandoraPathFinding = false;
		if (null == MiracleGameManager.Instance.m_player)
		{
			return;
		}
		Init();
		joyStickMove.enabled = MiracleGameManager.Instance.IsUseJoyStick;
		pointMove.Stop();
		pointMove.enabled = !MiracleGameManager.Instance.IsUseJoyStick;
	}

	/// <summary>
	/// target is in server coordinates, since ChangeMapOkTimeToGo converts it; the scene switches
	/// only when Pandora hang is active or the special flag is set, and otherwise nothing happens.
	/// </summary>
	public void ChangeToTargetMap(int mapId, Vector3 target = default(Vector3), bool isspecialpandora = false)
	{
		BigMapInfo info = InfoMgr<BigMapInfo>.Instance.GetInfo(mapId);
		if (info == null)
		{
			DebugUtil.LogError("cant find mapid " + mapId);
		}
		else if (info.openLev > (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(550, info.openLev), true, false);
		}
		else if (MiracleGameManager.Instance.GameUI.IsPandoraHang() || isspecialpandora)
		{
			isTaskChangMap = true;
			isspecial = isspecialpandora;
			targetPos = target;
			StopPandoraMove(false, isspecialpandora);
			MiracleGameManager.Instance.SwitchScenes((uint)mapId);
		}
	}

	public void ChangeMapOkTimeToGo()
	{
		if (isTaskChangMap)
		{
			isTaskChangMap = false;
			// The returned Vector2's y becomes the world z, with height set to 0.
			Vector2 vector = Singleton<ToolHelper>.Instance.Server2ClientLocation(targetPos);
			StartPandoraMove(new Vector3(vector.x, 0f, vector.y), isspecial);
		}
	}

	public void NoramlSuc()
	{
		CmdPandoraNormalStartReq msg = new CmdPandoraNormalStartReq();
		byte[] data = Message<PandoraStartMessage>.Instance.GetData(msg);
		Net.NetClient.Instance.SendData(data);
	}

	/// <summary>
	/// bagPos is passed unchanged into the request and defaults to 0.
	/// </summary>
	public void SpecialSuc(uint bagPos = 0u)
	{
		CmdPandoraSpecialStartReq cmdPandoraSpecialStartReq = new CmdPandoraSpecialStartReq();
		cmdPandoraSpecialStartReq.bagPos = bagPos;
		CmdPandoraSpecialStartReq msg = cmdPandoraSpecialStartReq;
		byte[] data = Message<PandoraSpecialStartMessage>.Instance.GetData(msg);
		Net.NetClient.Instance.SendData(data);
	}
}
