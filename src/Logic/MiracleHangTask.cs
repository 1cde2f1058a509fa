/*
 * Holds one hang task's serializable state, set either field by field or all at once through the
 * full constructor.
 */
using System;
using UnityEngine;
using ProtoBuf;


namespace Logic
{
[System.Serializable]
public class MiracleHangTask
{
	public int hangId;
	public bool[] isAccept;
	public bool isFinish;
	public uint lasFinishTime;
	public int sortId;
	public string dataValus;
	public int functionPushID;
	public uint limitTime;
	public uint startTime;

	public MiracleHangTask()
	{
	}

	/// <summary>
	/// Leaves startTime and lasFinishTime at zero and keeps the caller's isAccept array itself, so
	/// later changes to that array show here.
	/// </summary>
	public MiracleHangTask(int id, bool isfinish, int sortId, bool[] isAccept
		, int functionPushID, uint limitTime)
	{
		hangId = id;
		isFinish = isfinish;
		this.sortId = sortId;
		dataValus = string.Empty;
		this.isAccept = isAccept;
		this.functionPushID = functionPushID;
		this.limitTime = limitTime;
	}
}
}
