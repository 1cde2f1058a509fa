/*
 * Reads one record, an id, a length-prefixed UTF-8 string and three integers, from a binary stream
 * and keys it by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AnimInfo : IInfo
{
	public int id;
	public string outputAnim;
	public int startFrame;
	public int endFrame;
	public int isHard;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		// A negative length makes ReadBytes throw.
		int len_outputAnim = reader.ReadInt32();
		outputAnim = Encoding.UTF8.GetString(reader.ReadBytes(len_outputAnim));
		startFrame = reader.ReadInt32();
		endFrame = reader.ReadInt32();
		isHard = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
