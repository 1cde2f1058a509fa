using System.Collections.Generic;
using Proto;

/// <summary>
/// One wing of the hero: its table id, enhance level and the parts activated on it.
/// </summary>
public class MiracleWingInfo
{
	/// <summary>
	/// 翅膀表ID
	/// </summary>
	public int id;
	/// <summary>
	/// 强化等级（0..10）
	/// </summary>
	public uint level;
	/// <summary>
	/// 阶（翅膀表的rank）
	/// </summary>
	public int rank;
	/// <summary>
	/// 已激活的部件序号
	/// </summary>
	public List<int> part = new List<int>();

	public void Data2WingInfo(WingData data)
	{
		this.id = (int)data.id;
		this.level = data.level;
		this.part = new List<int>(data.part);
		WingInfo info = InfoMgr<WingInfo>.Instance.GetInfo(this.id);
		this.rank = info != null ? info.rank : 0;
	}

	/// <summary>
	/// 属性值：基础值 + 每级成长 × 强化等级 + 已激活部件的加成（partAttr 每个部件一串以'#'分隔、与 attrId 同序的值）
	/// </summary>
	public int GetAttrValueByAttrID(int attrId)
	{
		WingInfo info = InfoMgr<WingInfo>.Instance.GetInfo(this.id);
		return GetAttrValue(info, attrId, this.level, this.part);
	}

	/// <summary>
	/// 战斗力：baseAdd + 强化等级 × streAdd + 已激活部件数 × partAdd
	/// </summary>
	public int CalCulateEquipPower(WingInfo info)
	{
		return GetPower(info, this.level, this.part.Count);
	}

	public static int GetAttrValue(WingInfo info, int attrId, uint level, List<int> parts)
	{
		if (info == null)
		{
			return 0;
		}
		int index = System.Array.IndexOf(info.attrId, attrId);
		if (index < 0)
		{
			return 0;
		}
		int value = info.attrValue[index] + info.attrGrow[index] * (int)level;
		if (parts != null)
		{
			for (int i = 0; i < parts.Count; i++)
			{
				if (string.IsNullOrEmpty(info.partAttr[parts[i]]))
				{
					continue;
				}
				string[] values = info.partAttr[parts[i]].Split('#');
				if (index < values.Length)
				{
					value += int.Parse(values[index]);
				}
			}
		}
		return value;
	}

	public static int GetPower(WingInfo info, uint level, int partCount)
	{
		if (info == null)
		{
			return 0;
		}
		return info.baseAdd + info.streAdd * (int)level + info.partAdd * partCount;
	}
}
