/*
 * Reads one row made of two integers, a model string, a type integer, and four more strings, every
 * string stored as a 32-bit byte count and UTF-8 bytes, keyed by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CutSenceMonsterInfo : IInfo
{
	public int id;
	public int cutsenceID;
	public string model;
	public int type;
	public string anim;
	public string pos;
	public string name;
	public string rotation;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		cutsenceID = reader.ReadInt32();
		int len_model = reader.ReadInt32();
		model = Encoding.UTF8.GetString(reader.ReadBytes(len_model));
		type = reader.ReadInt32();
		int len_anim = reader.ReadInt32();
		anim = Encoding.UTF8.GetString(reader.ReadBytes(len_anim));
		// pos and rotation are kept as raw text; they are not converted to numbers here.
		int len_pos = reader.ReadInt32();
		pos = Encoding.UTF8.GetString(reader.ReadBytes(len_pos));
		int len_name = reader.ReadInt32();
		name = Encoding.UTF8.GetString(reader.ReadBytes(len_name));
		int len_rotation = reader.ReadInt32();
		rotation = Encoding.UTF8.GetString(reader.ReadBytes(len_rotation));
	}

	public int GetKey()
	{
		return id;
	}
}
