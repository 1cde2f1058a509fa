/*
 * Each frame, compares a role's XZ position against the static lists of safe, audio and transport
 * areas. On a change it updates the safe state: speed, animator flag, skill permission, HUD
 * offset, and the hero or network-role flag. It also plays area audio on entry and sends a
 * transport request while the role stands in a transport area. The same component serves the local
 * player (tag "Player") and network roles, which branch inside EnterSecurity and ExitSecurity. The
 * checks run only when the position differs from lastx/lasty, and resetting those to -9999 forces
 * a recheck.
 */
using UnityEngine;

public class MiraclePlayerDectSecurityArea : MonoBehaviour
{
	MiracleNetPlayerSyncPosition sync;
	MiraclePlayerAnimatorController animal;
	MiraclePlayerSkillController skillController;

	/// <summary>
	/// Base config plus a per-mode offset, scaled by 0.0001: 50000 + 10000 gives 6.0.
	/// </summary>
	private float walkspeed, flyspeed;

	/// <summary>
	/// Compared with the fresh result in RefreshSafeCheck to detect entering or leaving.
	/// </summary>
	public bool isInSecurityArea;

	private bool isEnterAudioTemp;   // 上次查询是否在音效区
	MiracleAudioArea m_audioArea;

	/// <summary>
	/// Set together with the animator's Safe flag and returned by IsSafe.
	/// </summary>
	private bool isSafe;

	void Awake()
	{
		ConstData data = InfoMgr<ConstData>.Instance.GetInfo(208);
		float basespeed = int.Parse(data.constdata);

		ConstData data1 = InfoMgr<ConstData>.Instance.GetInfo(209);
		walkspeed = (basespeed + int.Parse(data1.constdata))*0.0001f;


		ConstData data3 = InfoMgr<ConstData>.Instance.GetInfo(210);
		flyspeed = (basespeed + int.Parse(data3.constdata))*0.0001f;
	}

	void Start()
	{
		InitComponent();
	}

	Transform myTrans;
	/// <summary>
	/// Start at -9999 so the first check after enabling or a reset differs from the current
	/// position.
	/// </summary>
	float lastx = -9999, lasty = -9999;
	Vector2 v = Vector2.zero;
	/// <summary>
	/// Does nothing until the hero has entered the game. The force flag reapplies enter or exit
	/// even when the stored state already matches.
	/// </summary>
	public void RefreshSafeCheck(bool force = false)
	{
		if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame)
		{
			v.Set(myTrans.position.x, myTrans.position.z);
			// The exact float comparison means any movement triggers a full scan, while standing
			// still costs nothing.
			if (v.x != lastx || v.y != lasty)
			{
				lastx = v.x;
				lasty = v.y;

				bool inSafe = PlayerIsInSecurity(v); // 检测是否在安全区
				bool isTransport = PlayerIsInTransport(v); // 检测是否在传送阵
				bool isInAudio = PlayerIsInAudioArea(v, ref m_audioArea); // 检测是否在背景音地区

				if (isInSecurityArea != inSafe || force)   // 登录时设置一次
				{
					if (inSafe)
						EnterSecurity();                             // 进入安全区
					else
						ExitSecurity();                              // 离开安全区
				}

				// Audio reacts only on the entry edge; leaving just clears the flag.
				if (isInAudio != isEnterAudioTemp)
				{
					isEnterAudioTemp = isInAudio;
					if (isInAudio)
					{
						EnterAudioArea();
					}
				}

				// The request is sent on every frame that the role moves while inside a transport
				// area.
				if (isTransport)
				{
					StartTransport(v);
				}
			}
		}
	}

	void Update()
	{
		RefreshSafeCheck();
	}

    /// <summary>
    /// Clears the cached state and forces a synchronous recheck, so the result reflects the current
    /// position, or is false before the hero enters the game.
    /// </summary>
    public bool IsSafe()
    {
        ResetDetect();
        RefreshSafeCheck(true);
        return isSafe;
    }

	void OnEnable()
	{
		// Cached here because RefreshSafeCheck reads it every frame.
		myTrans = transform;
	}

	void OnDisable()
	{
		// Clears all detection state and the network role's safe flag, so re-enabling starts fresh
		// and the next EnterSecurity passes its !isHeroSafe check.
		lastx = -9999;
		lasty = -9999;
		v = Vector2.zero;
		isInSecurityArea = false;
		isEnterAudioTemp = false;
		m_audioArea = null;
        isSafe = false;
		if (sync != null && Singleton<MiracleData>.Instance.roles.ContainsKey(sync.id))
		{
			MiracleNetRole role = Singleton<MiracleData>.Instance.roles[sync.id];
			if (role != null)
				role.isHeroSafe = false;
		}
		sync = null;
		animal = null;
	}

	void InitComponent()
	{
		if (null == sync)
		{
			sync = Singleton<ToolHelper>.Instance.GetComponent<MiracleNetPlayerSyncPosition>(gameObject);
		}
		if (null == animal)
		{
			animal = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerAnimatorController>(gameObject);
		}

		if(null == skillController)
		{
			skillController = Singleton<ToolHelper>.Instance.GetComponent<MiraclePlayerSkillController>(gameObject);
		}
	}

	/// <summary>
	/// 进入音效区
	/// </summary>
	void EnterAudioArea()
	{
		if (null != m_audioArea)
		{
			MiracleAudioManager.Instance.PlayAudio(m_audioArea.audioId);
			// With playModel 1 the area's object is destroyed after one play; other modes only
			// drop the reference.
			if (m_audioArea.playModel == 1)
			{
				GameObject.Destroy(m_audioArea.gameObject);
				return;
			}
			m_audioArea = null;
		}
	}

	/// <summary>
	/// 进入安全区
	/// </summary>
	void EnterSecurity()
	{
		InitComponent();

		// The "Player" tag selects the local hero path; the other branch updates the
		// MiracleNetRole stored under sync.id.
		if (gameObject.CompareTag("Player"))
		{
			// The full entry runs if either the hero flag or the local isSafe is off; otherwise
			// only the animator flag is resynced.
			if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe || !isSafe)
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
				Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe = true;
				if (null != MiracleGameManager.Instance.GameUI)
				{
					MiracleGameManager.Instance.GameUI.UpdateSafeState(true);
				}
				sync.Speed = walkspeed;
				animal.Safe = true;
				isSafe = true;
				isInSecurityArea = true;
				skillController.isAllowCastSkill = false;
				animal.Walk = false;

				OccupationInfo occ_info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
				MiracleHudInfo hudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;
				if (null != hudInfo)
				{
					hudInfo.SetFlyOffsetY(Singleton<MiracleHero>.Instance.onLineRoleID);
				}
			}
			else
			{
				if (!animal.Safe)
				{
					animal.Safe = true;
                    isSafe = true;
				}
			}
		}
		else
		{
			// NetRole
			if (Singleton<MiracleData>.Instance.roles.ContainsKey(sync.id))
			{
				MiracleNetRole role = Singleton<MiracleData>.Instance.roles[sync.id];
				if (!role.isHeroSafe)
				{
					role.isHeroSafe = true;
					sync.Speed = walkspeed;
					animal.Safe = true;
					isSafe = true;
					isInSecurityArea = true;
					skillController.isAllowCastSkill = false;

					// hide fly mount
					Transform tranRole = Singleton<MiracleData>.Instance.rolesModel[sync.id];
					MiracleHudInfo hudInfo1 = tranRole.gameObject.GetComponent<MiracleHudInfo>();
					if (null != hudInfo1)
					{
						hudInfo1.SetFlyOffsetY(sync.id);
					}
				}
				else
				{
					if (!animal.Safe)
					{
						animal.Safe = true;
                        isSafe = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// 离开安全区
	/// </summary>
	void ExitSecurity()
	{
		InitComponent();

		if (gameObject.CompareTag("Player"))
		{
			if (null == Singleton<MiracleHero>.Instance.OnLineHeroRole)
			{
				return;
			}

			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe)
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe = false;
				if (null != MiracleGameManager.Instance.GameUI)
				{
					MiracleGameManager.Instance.GameUI.UpdateSafeState(false);
				}
				// Outside a safe area the role moves at flyspeed and may cast skills again.
				sync.Speed = flyspeed;
				animal.Safe = false;
                isSafe = false;
				isInSecurityArea = false;
				skillController.isAllowCastSkill = true;

				MiracleHudInfo hudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;
				if (null != hudInfo)
				{
					hudInfo.SetFlyOffsetY(Singleton<MiracleHero>.Instance.onLineRoleID);
				}
			}
		}
		else
		{
			// NetRole
			if (Singleton<MiracleData>.Instance.roles.ContainsKey(sync.id))
			{
				MiracleNetRole role = Singleton<MiracleData>.Instance.roles[sync.id];
				if (role.isHeroSafe)
				{
					role.isHeroSafe = false;
					sync.Speed = flyspeed;
					animal.Safe = false;
	                isSafe = false;
					isInSecurityArea = false;
					skillController.isAllowCastSkill = true;

					// show fly mount
					Transform tranRole = Singleton<MiracleData>.Instance.rolesModel[sync.id];
					MiracleHudInfo hudInfo1 = tranRole.gameObject.GetComponent<MiracleHudInfo>();
					if (null != hudInfo1)
					{
						// On exit, unlike on entry, the HUD offset is given TargetType.ROLE.
						hudInfo1.SetFlyOffsetY(sync.id, MiracleEnumType.TargetType.ROLE);
					}
				}
			}
		}
	}

	/// <summary>
	/// 自动进入传送阵
	/// </summary>
	void StartTransport(Vector2 pos)
	{
		// The id comes from the first transport area that contains the position.
		MapTransportInfo info = InfoMgr<MapTransportInfo>.Instance.GetInfo(PlayerTransportMapid(pos));

		// 增加传送需要满足的条件,加入等级限制判断
		BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(info.mapId);// 大地图表现
		// The level gate means openLev 30 with hero level 25 shows a tip and sends nothing.
		if (bigMapInfo.openLev > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
		{
			// curtime is shared by every transport, so at most one tip appears per 5 seconds of
			// unscaled real time.
			if (Time.realtimeSinceStartup - curtime > 5f)  // 地图传送阵多个，但所有传送阵会同时检测，间隔时间防止过快连续飘字
			{
				curtime = Time.realtimeSinceStartup;
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(550, bigMapInfo.openLev));
			}
			return;
		}

		Proto.CmdMapRegionTransportReq req = new Proto.CmdMapRegionTransportReq();
		req.transId = (uint)(PlayerTransportMapid(pos));
		byte[] value = Message<TransportMapMessage>.Instance.GetData<Proto.CmdMapRegionTransportReq>(req);
		Net.NetClient.Instance.SendData(value, true);
	}

	float curtime = 0;

	/// <summary>
	/// 人物当前的安全区
	/// </summary>
	public void InitSecurityInfo()
	{
		// Stores the position as the last one checked, so the next Update skips it; entry or exit
		// is applied unconditionally and audio is not checked.
		v.Set(transform.position.x, transform.position.z);
		lastx = v.x;
		lasty = v.y;
		bool b1 = PlayerIsInSecurity(v);
		bool b2 = PlayerIsInTransport(v);
		if (b1)
		{
			EnterSecurity();
		}
		else
		{
			ExitSecurity();
		}
		if (b2)
		{
			StartTransport(v);
		}
	}

	/// <summary>
	/// 重置检测状态
	/// </summary>
	public void ResetDetect()
	{
		// Forces the next RefreshSafeCheck to run; m_audioArea is kept here, unlike in OnDisable.
		lastx = -9999;
		lasty = -9999;
		isInSecurityArea = false;
		isEnterAudioTemp = false;
        isSafe = false;
		InitComponent();

		if (sync != null && Singleton<MiracleData>.Instance.roles.ContainsKey(sync.id))
		{
			MiracleNetRole role = Singleton<MiracleData>.Instance.roles[sync.id];
			if (role != null)
				role.isHeroSafe = false;
		}
	}

	/// <summary>
	/// 主角 是否在音效区
	/// </summary>
	/// <param name="pos">主角位置信息</param>
    bool PlayerIsInAudioArea(Vector2 pos, ref MiracleAudioArea audio)
	{
		// The first matching area in list order wins and is written to audio, and audio is cleared
		// when none matches.
		bool b = false;
		for (int i = 0; i < MiracleAudioArea.audioarea.Count; i++)
		{
			MiracleAudioArea security = MiracleAudioArea.audioarea[i];

			if (security.isBox)
			{
				b = PtInRectArea(security.transform, security.width, security.height); // 检测是否在矩形内
			}
			else
			{
				// For circular areas, width serves as the radius.
				b = PtInCircleArea(new Vector2(security.transform.position.x, security.transform.position.z), pos, security.width);
			}

			if (b)
			{
				audio = security;

				return true;
			}
		}

		if(null != audio)
		{
			audio = null;
		}

		return false;
	}

	/// <summary>
	/// 主角 是否在安全区
	/// </summary>
	/// <param name="pos">主角位置信息</param>
	bool PlayerIsInSecurity(Vector2 pos)
	{
		bool b = false;
		for (int i = 0; i < MiracleSecurity.Securitys.Count; i++)
		{
			MiracleSecurity security = MiracleSecurity.Securitys[i];

			if (security.isBox)
			{
				b = PtInRectArea(security.transform, security.width, security.height); // 检测是否在矩形内
			}
			else
			{
				b = PtInCircleArea(new Vector2(security.transform.position.x, security.transform.position.z), pos, security.width);
			}

			if (b)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 主角 是否在传送阵内
	/// </summary>
	/// <param name="pos">主角位置信息</param>
	bool PlayerIsInTransport(Vector2 pos)
	{
		bool b = false;
		for (int i = 0; i < MiracleTransport.Transports.Count; i++)
		{
			MiracleTransport transport = MiracleTransport.Transports[i];

			if (transport.isBox)
			{
				b = PtInRectArea(transport.transform, transport.width, transport.height); // 检测是否在矩形内
			}
			else
			{
				b = PtInCircleArea(new Vector2(transport.transform.position.x, transport.transform.position.z), pos, transport.width);
			}

			if (b)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 主角所在传送阵的id
	/// </summary>
	/// <param name="pos">主角位置信息</param>
	int PlayerTransportMapid(Vector2 pos)
	{
		// Scans the same list as PlayerIsInTransport and returns the first containing area's id,
		// or 0 when none.
		bool b = false;
		for (int i = 0; i < MiracleTransport.Transports.Count; i++)
		{
			MiracleTransport transport = MiracleTransport.Transports[i];
			if (transport.isBox)
			{
				b = PtInRectArea(transport.transform, transport.width, transport.height); // 检测是否在矩形内
			}
			else
			{
				b = PtInCircleArea(new Vector2(transport.transform.position.x, transport.transform.position.z), pos, transport.width);
			}

			if (b)
			{
				return transport.id;
			}
		}

		return 0;
	}

	// 检查点是否在圆形内
	// width 圆半径
	bool PtInCircleArea(Vector2 position, Vector2 target, float r)
	{
		// Squared distances avoid a square root, and the edge counts as inside: r=2 with offset
		// (1.2,1.6) gives 4 ≤ 4.
		return Vector2.SqrMagnitude(position - target) <= r * r;
	}

	// 检查点是否在矩形内
	// 区域朝向
	// 长宽
	bool PtInRectArea(Transform security, float width, float height)
	{
		// Projects this component's own position onto the area's right and forward axes with Y
		// dropped, against strict half-extents: for width 4 and height 2, offsets of 1.5 and 0.5
		// are inside.
		var right = security.transform.right;
		right = new Vector3(right.x, 0, right.z);

		var forward = security.transform.forward;
		forward = new Vector3(forward.x, 0, forward.z);
		Vector3 vec = transform.position - security.transform.position;

		if ( (Mathf.Abs(Vector3.Dot(vec, right)) < width * 0.5f) &&
			(Mathf.Abs(Vector3.Dot(vec, forward)) < height * 0.5f) )
		{
			return true;
		}

		return false;
	}
}
