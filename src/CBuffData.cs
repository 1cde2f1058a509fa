using Proto;
using UnityEngine;

/// <summary>
/// One buff on an actor, as the server sends it (a list, an add or a skill's buff effect): its
/// instance id, its row of the buff table and when it ends.
/// </summary>
public class CBuffData
{
	/// <summary>
	/// buff实例ID
	/// </summary>
	public ulong insId;
	/// <summary>
	/// buff表ID
	/// </summary>
	public int buffId;
	/// <summary>
	/// 持续时间（毫秒）；0为常驻
	/// </summary>
	public uint time;
	/// <summary>
	/// 结束时间（Time.realtimeSinceStartup）
	/// </summary>
	public float endTime;
	/// <summary>
	/// 常驻（没有结束时间）
	/// </summary>
	public bool constant;

	public CBuffData(DtoBuff buff)
	{
		this.Set(buff.insId, buff.buffId, buff.time);
	}

	public CBuffData(BuffData buff)
	{
		this.Set(buff.insId, (int)buff.buffId, buff.time);
	}

	public CBuffData(DtoSkillAddBuffEffect buff)
	{
		this.Set(buff.insId, (int)buff.buffId, buff.time);
	}

	public CBuffData(PetSkillAddBuffEffect buff)
	{
		this.Set(buff.insId, (int)buff.buffId, buff.time);
	}

	private void Set(ulong insId, int buffId, uint time)
	{
		this.insId = insId;
		this.buffId = buffId;
		this.time = time;
		this.constant = time == 0;
		this.endTime = Time.realtimeSinceStartup + time * 0.001f;
	}
}
