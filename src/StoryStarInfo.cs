/*
 * Reads one star row: id and targetStar as Int32, then icon and reward as Int32-length-prefixed
 * UTF-8 strings, in that order; GetKey returns id.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

[Serializable]
public class StoryStarInfo:IInfo
{
	#region 5
	public int id;

	public int targetStar;

	public string icon;

	public string reward;
	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		targetStar = reader.ReadInt32 ();
		int iconLength = reader.ReadInt32 ();
		icon = Encoding.UTF8.GetString (reader.ReadBytes (iconLength));
		int rewardLength = reader.ReadInt32 ();
		reward = Encoding.UTF8.GetString (reader.ReadBytes (rewardLength));
	}

	public int GetKey ()
	{
		return id;
	}
}
