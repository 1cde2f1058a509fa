/*
 * Reads a magic attribute id, used as the key, then its score scale, as two consecutive Int32
 * values.
 */
using System;
using System.IO;

[Serializable]
public class MagicAttrScoreInfo : IInfo
{
	///<summary>
	///魔法属性ID
	///</summary>
	public int id;
	
	///<summary>
	///评分系数万分比
	///</summary>
	public int scoreScale;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		scoreScale = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
