using System;
using System.IO;

[Serializable]
public class MagicChapterSuitInfo : IInfo
{
	/// <summary>
    /// 套装编号
    /// </summary>
    public int id;
	
	///<summary>
	///需要极品章节数
	///</summary>
	public int ChapterNum;
	
	///<summary>
	///魔法书最低等级
	///</summary>
	public int ChapterMinLvl;
	
	///<summary>
	///魔法书最低品阶（法杖品阶用魔法书的品阶来提现）
	///</summary>
	public int ChapterMinGrad;
	
	///<summary>
	///套装属性
	///</summary>
	public int[] attrId;
	
	///<summary>
	///套装属性的值
	///</summary>
	public int[] attrValue;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		ChapterNum = reader.ReadInt32();
		ChapterMinLvl = reader.ReadInt32();
		ChapterMinGrad = reader.ReadInt32();
		// attrId and attrValue hold exactly three entries each. The file stores no count, so
		// changing either size misaligns what follows.
		attrId = new int[3];
		for(int i=0;i<3;i++)
		{
		    attrId[i] = reader.ReadInt32();

		}
		attrValue = new int[3];
		for(int i=0;i<3;i++)
		{
		    attrValue[i] = reader.ReadInt32();

		}
	}
	public int GetKey()
	{
		return id;
	}
}
