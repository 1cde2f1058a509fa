/*
 * Reads one material-property row: an Int32 id used as the key, then name, property and typevalue
 * strings, each stored as an Int32 byte count and UTF-8 bytes.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class MaterialProperties : IInfo
{
	///<summary>
	///材质ID
	///</summary>
	public int id;
	
	///<summary>
	///材质名字
	///</summary>
	public string Name;
	
	///<summary>
	///属性的ID
	///</summary>
	public string Property;
	
	///<summary>
	///属性值
	///</summary>
	public string typevalue;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		
		int len_Name = reader.ReadInt32();
		Name = Encoding.UTF8.GetString(reader.ReadBytes(len_Name));

		
		// The order matters, because each length prefix starts right after the previous string's
		// bytes.
		int len_Property = reader.ReadInt32();
		Property = Encoding.UTF8.GetString(reader.ReadBytes(len_Property));

		
		int len_typevalue = reader.ReadInt32();
		typevalue = Encoding.UTF8.GetString(reader.ReadBytes(len_typevalue));

	}
	public int GetKey()
	{
		return id;
	}
}
