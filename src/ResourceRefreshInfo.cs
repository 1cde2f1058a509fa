/*
 * Reads one row keyed by id: an Int32 id, then refreshTime as a length-prefixed UTF-8 string, then
 * four Int32 values.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class ResourceRefreshInfo : IInfo
{
	public int id;
	public string refreshTime;
	public int liveTime;
	public int posx;
	public int posy;
	public int vipTransfer;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			refreshTime = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		// These four integers start after refreshTime's bytes. With an empty refreshTime, liveTime
		// is at byte 8.
		liveTime = reader.ReadInt32();
		posx = reader.ReadInt32();
		posy = reader.ReadInt32();
		vipTransfer = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
