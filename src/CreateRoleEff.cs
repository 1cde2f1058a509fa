/*
 * Reads an id, an occ integer, and two length-prefixed UTF-8 strings, effName then parent, keyed
 * by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CreateRoleEff : IInfo
{
	public int id;
	public int occ;
	public string effName;
	public string parent;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		occ = reader.ReadInt32();
		int len_effName = reader.ReadInt32();
		effName = Encoding.UTF8.GetString(reader.ReadBytes(len_effName));
		int len_parent = reader.ReadInt32();
		parent = Encoding.UTF8.GetString(reader.ReadBytes(len_parent));
	}

	public int GetKey()
	{
		return id;
	}
}
