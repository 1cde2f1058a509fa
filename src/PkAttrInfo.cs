/*
 * Reads one row keyed by occpId, followed by four length-prefixed UTF-8 strings, and keeps each
 * string exactly as read without parsing it.
 */
using UnityEngine;
using System;
using System.IO;

[System.Serializable]
public class PkAttrInfo : IInfo 
{
	public int occpId;
	public string stre;
	public string agile;
	public string physic;
	public string intelli;

	public void Load (BinaryReader reader)
	{
		occpId = reader.ReadInt32 ();
		{
			// Each prefix is a byte count, not a character count, so a string holding multibyte
			// UTF-8 characters has a count larger than its string length.
			int count = reader.ReadInt32 ();
			stre = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			agile = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			physic = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			intelli = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
	}

	public int GetKey ()
	{
		return occpId;
	}
}
