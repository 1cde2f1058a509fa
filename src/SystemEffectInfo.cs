/*
 * Reads one system-effect row: ID, then name as a length-prefixed UTF-8 string, then isParticle,
 * which therefore sits after the variable-length name rather than at a fixed offset; GetKey
 * returns ID.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

//系统特效配置表
[Serializable]
public class SystemEffectInfo:IInfo
{
	#region 3
	public int ID;

	public string name;

	public int isParticle;
	#endregion


	public void Load (BinaryReader reader)
	{
		ID = reader.ReadInt32 ();
		int nameLength = reader.ReadInt32 ();
		name = Encoding.UTF8.GetString (reader.ReadBytes (nameLength));
		isParticle = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return ID;
	}
}
