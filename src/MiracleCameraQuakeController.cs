/*
 * Drives a timed camera shake whose settings come from QuakeInfo table entries. PlayCameraQuake
 * loads an entry, converts its integer fields into seconds and units, and starts the shake. Update
 * then advances time each frame and computes the offset `at` with a fade-in, steady or fade-out
 * sine formula. GetQuakeOffsetVector rotates that offset into player, camera or world space for a
 * caller to apply, and returns zero when no shake is running.
 */
using System;
using System.Collections;
using ProtoBuf;
using UnityEngine;

public class MiracleCameraQuakeController : MonoBehaviour
{
	public static MiracleCameraQuakeController Instance;

	private void Awake()
	{
		// Each Awake overwrites Instance, so the last controller to wake is the one reachable.
		MiracleCameraQuakeController.Instance = this;
		this.cam = base.transform.GetComponent<Camera>();
	}

	private void Update()
	{
		if (this.hasCameraQuake)
		{
			this.curTime += Time.deltaTime;
			this.periodTime += Time.deltaTime;
			if (this.curTime >= this.totalTime)
			{
				this.hasCameraQuake = false;
			}
			else
			{
				// Amplitude and period jitter are re-rolled once per base period t. Subtracting t
				// rather than resetting keeps the leftover time.
				if (this.periodTime >= this.t)
				{
					this.periodTime -= this.t;
					this.aran = this.GetAran();
					this.tran = this.GetTran();
				}
				// Fade-in is tested first, so if the fade-in and fade-out windows overlap, fade-in
				// wins.
				if (this.curTime < this.fadeInTime)
				{
					this.FadeinCameraQuake(this.curTime);
				}
				else if (this.curTime > this.totalTime - this.fadeOutTime)
				{
					this.FadeOutCameraQuake(this.curTime);
				}
				else
				{
					this.NormalCameraQuake(this.curTime);
				}
			}
		}
	}

	public void PlayCameraQuake(float waitTime, int quakeInfoId)
	{
		base.StartCoroutine(this.WaitAndDoAction(waitTime, quakeInfoId));
	}

	private IEnumerator WaitAndDoAction(float waitTime, int quakeInfoId)
	{
		yield return new WaitForSeconds(waitTime);
		this.PlayCameraQuake(quakeInfoId);
		yield break;
	}

	public void PlayCameraQuake(int quakeInfoId)
	{
		QuakeInfo info = InfoMgr<QuakeInfo>.Instance.GetInfo(quakeInfoId);
		if (info == null)
		{
			return;
		}
		if (this.quakeInfo != null && this.hasCameraQuake)
		{
			// A larger priority number is rejected while a quake runs. An equal or smaller number
			// replaces it.
			if (this.quakeInfo.priority < info.priority)
			{
				return;
			}
			this.hasCameraQuake = false;
		}
		this.quakeInfo = info;
		if (this.quakeInfo.direction == DirectionType.Direction_Pos)
		{
			this.direction = 1f;
		}
		else
		{
			this.direction = -1f;
		}
		// Amplitudes and c are in ten-thousandths, so 500 becomes 0.05. Period and totalTime are
		// in milliseconds, so 250 becomes 0.25 s. The fade values are ten-thousandths of
		// totalTime, so totalTime 2000 with fadeInTime 2500 gives 2 s × 0.25 = 0.5 s.
		this.a0 = new Vector3((float)this.quakeInfo.amplitudeXAsis * 0.0001f, (float)this.quakeInfo.amplitudeYAsis * 0.0001f, (float)this.quakeInfo.amplitudeZAsis * 0.0001f);
		this.t = (float)this.quakeInfo.period * 0.001f;
		this.c = (float)this.quakeInfo.constantC * 0.0001f;
		this.totalTime = (float)this.quakeInfo.totalTime * 0.001f;
		this.fadeInTime = this.totalTime * (float)this.quakeInfo.fadeInTime * 0.0001f;
		this.fadeOutTime = this.totalTime * (float)this.quakeInfo.fadeOutTime * 0.0001f;
		this.curTime = 0f;
		this.periodTime = 0f;
		this.aran = this.GetAran();
		this.tran = this.GetTran();
		this.hasCameraQuake = true;
	}

	private Vector3 GetAran()
	{
		if (this.quakeInfo == null)
		{
			return Vector3.zero;
		}
		float a = UnityEngine.Random.Range((float)(-(float)this.quakeInfo.amplitudeRandomNum) * 0.0001f, (float)this.quakeInfo.amplitudeRandomNum * 0.0001f);
		// One random value is shared by all axes, then zeroed on any axis whose base amplitude is
		// zero, so jitter never moves an axis the entry leaves still.
		Vector3 result = new Vector3(a, a, a);
		if (this.quakeInfo.amplitudeXAsis == 0)
		{
			result.x = 0f;
		}
		if (this.quakeInfo.amplitudeYAsis == 0)
		{
			result.y = 0f;
		}
		if (this.quakeInfo.amplitudeZAsis == 0)
		{
			result.z = 0f;
		}
		return result;
	}

	private float GetTran()
	{
		if (this.quakeInfo == null)
		{
			return 0f;
		}
		return UnityEngine.Random.Range((float)(-(float)this.quakeInfo.periodRandomNum) * 0.001f, (float)this.quakeInfo.periodRandomNum * 0.001f);
	}

	private void FadeinCameraQuake(float time)
	{
		// The envelope rises from exp(-c) at time 0 to 1 when fade-in ends. For c = 2 that is
		// 0.135 to 1.
		this.at = this.direction * Mathf.Exp(this.c * (time - this.fadeInTime) / this.fadeInTime) * (this.a0 + this.aran) * Mathf.Sin(6.28318548f / (this.t + this.tran) * time);
	}

	private void NormalCameraQuake(float time)
	{
		this.at = this.direction * (this.a0 + this.aran) * Mathf.Sin(6.28318548f / (this.t + this.tran) * time);
	}

	private void FadeOutCameraQuake(float time)
	{
		// This mirrors fade-in: the exponent goes from 0 when fade-out starts to -c at totalTime.
		this.at = this.direction * Mathf.Exp(-this.c * (time + this.fadeOutTime - this.totalTime) / this.fadeOutTime) * (this.a0 + this.aran) * Mathf.Sin(6.28318548f / (this.t + this.tran) * time);
	}

	public Vector3 GetQuakeOffsetVector()
	{
		if (this.hasCameraQuake)
		{
			Vector3 result = Vector3.zero;
			switch (this.quakeInfo.coord)
			{
			case CoordType.CoordType_Self:
				// Needs MiracleGameManager.Instance.m_player to be set.
				result = MiracleGameManager.Instance.m_player.rotation * this.at;
				break;
			case CoordType.CoordTyoe_Camera:
				result = this.cam.transform.rotation * this.at;
				break;
			case CoordType.CoordType_World:
				result = this.at;
				break;
			}
			return result;
		}
		return Vector3.zero;
	}

	private Vector3 aran;

	private float tran;

	private float direction;

	private float t;

	private float c;

	private float fadeInTime;

	private float fadeOutTime;

	private float totalTime;

	private float curTime;

	private float periodTime;

	private Camera cam;

	private QuakeInfo quakeInfo;

	private Vector3 a0;

	/// <summary>
	/// Keeps its last value after the shake ends, which is why GetQuakeOffsetVector checks
	/// hasCameraQuake.
	/// </summary>
	private Vector3 at;

	private bool hasCameraQuake;
}
