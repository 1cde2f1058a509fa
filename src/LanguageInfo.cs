using System;
using System.IO;
using System.Text;

[Serializable]
public class LanguageInfo : IInfo
{
	/// <summary>
    /// ID
    /// </summary>
    public int id;
	
	///<summary>
	///简体中文
	///</summary>
	public string cn;
	
	///<summary>
	///悬浮提示信息位置 -1显示tip，0不显示tip
	///</summary>
	public int pos;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		
		// cn is length-prefixed UTF-8, and pos is read only after its bytes are consumed.
		int len_cn = reader.ReadInt32();
		cn = Encoding.UTF8.GetString(reader.ReadBytes(len_cn));

		pos = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
