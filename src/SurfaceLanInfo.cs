/*
 * Reads one text row: an Int32 id, then cn as an Int32 byte count followed by that many UTF-8
 * bytes; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

[Serializable]
public class SurfaceLanInfo:IInfo
{
	#region 2
	public int id;

	public string cn;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		int cnLength = reader.ReadInt32 ();
		cn = Encoding.UTF8.GetString (reader.ReadBytes (cnLength));
	}

	public int GetKey ()
	{
		return id;
	}
}
