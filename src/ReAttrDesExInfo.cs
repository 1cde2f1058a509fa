/*
 * Reads one attribute description row keyed by id: five Int32 values, then a length-prefixed UTF-8
 * string, then two more Int32 values.
 */
using UnityEngine;
using System;
using System.IO;

[System.Serializable]
public class ReAttrDesExInfo : IInfo 
{
	public int id;
	public int attrId;
	public int attrValue;
	public int attrNameLanID;
	public int attrDesLanID;
	public string attrNameColorStr;
	public int formulaType;
	public int reScore;

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		attrId = reader.ReadInt32 ();
		attrValue = reader.ReadInt32 ();
		attrNameLanID = reader.ReadInt32 ();
		attrDesLanID = reader.ReadInt32 ();
		{
			int count = reader.ReadInt32 ();
			// formulaType and reScore follow the string bytes, so their offsets depend on the
			// length of attrNameColorStr. With an empty string, formulaType starts at byte 24.
			attrNameColorStr = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		formulaType = reader.ReadInt32 ();
		reScore = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
