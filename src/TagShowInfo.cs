/*
 * Reads one tag row: id and view as Int32, then icon as an Int32 byte count plus UTF-8 bytes,
 * where a count of 0 gives an empty string; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

//	标签管理
[Serializable]
public class TagShowInfo:IInfo
{
	#region 3
	public int id;

	public int view;

	public string icon;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		view = reader.ReadInt32 ();
		int iconLength = reader.ReadInt32 ();
		icon = Encoding.UTF8.GetString (reader.ReadBytes (iconLength));
	}

	public int GetKey ()
	{
		return id;
	}
}
