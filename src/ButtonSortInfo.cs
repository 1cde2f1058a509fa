/*
 * Reads one button ordering row: three integers, an icon string given as a UTF-8 byte count and
 * its bytes, then two more integers; the key is ID, not SortID.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ButtonSortInfo : IInfo
{
	public int ID;
	public int SortID;
	public int stayType;
	public string icon;
	public int jumpLinkUI;
	public int jumpUIToggle;

	public void Load(BinaryReader reader)
	{
		ID = reader.ReadInt32();
		SortID = reader.ReadInt32();
		stayType = reader.ReadInt32();
		int len_icon = reader.ReadInt32();
		icon = Encoding.UTF8.GetString(reader.ReadBytes(len_icon));
		jumpLinkUI = reader.ReadInt32();
		jumpUIToggle = reader.ReadInt32();
	}

	public int GetKey()
	{
		return ID;
	}
}
