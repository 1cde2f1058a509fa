/*
 * Reads one tip text row: an Int32 id, then cotents as an Int32 byte count followed by that many
 * UTF-8 bytes; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

[Serializable]
public class TipsText:IInfo
{
	#region 2
	public int id;

	public string cotents;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		int cotentsLength = reader.ReadInt32 ();
		cotents = Encoding.UTF8.GetString (reader.ReadBytes (cotentsLength));
	}

	public int GetKey ()
	{
		return id;
	}
}
