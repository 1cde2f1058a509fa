/*
 * Reads an id, a mapID, and two path strings, cameraPath then cutsencePath, each as a 32-bit UTF-8
 * byte count and its bytes, keyed by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CutSenceInfo : IInfo
{
	public int id;
	public int mapID;
	public string cameraPath;
	public string cutsencePath;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		mapID = reader.ReadInt32();
		int len_cameraPath = reader.ReadInt32();
		cameraPath = Encoding.UTF8.GetString(reader.ReadBytes(len_cameraPath));
		int len_cutsencePath = reader.ReadInt32();
		cutsencePath = Encoding.UTF8.GetString(reader.ReadBytes(len_cutsencePath));
	}

	public int GetKey()
	{
		return id;
	}
}
