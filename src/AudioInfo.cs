/*
 * Reads an id, a length-prefixed UTF-8 string and two integers from a binary stream, and keys the
 * record by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AudioInfo : IInfo
{
	public int id;
	public string audio;
	public int probability;
	public int time;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		int len_audio = reader.ReadInt32();
		audio = Encoding.UTF8.GetString(reader.ReadBytes(len_audio));
		probability = reader.ReadInt32();
		time = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
