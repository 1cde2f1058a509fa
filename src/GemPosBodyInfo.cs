/// <summary>
/// Reads a body position int and a length-prefixed UTF-8 genType string, keyed by bodyPos. The
/// string is kept unparsed.
/// </summary>
[System.Serializable]
public class GemPosBodyInfo : IInfo
{
	public int bodyPos;
	public string genType;

	public void Load (System.IO.BinaryReader reader)
	{
		bodyPos = reader.ReadInt32 ();
		int genTypeLen = reader.ReadInt32 ();
		genType = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (genTypeLen));
	}
	
	public int GetKey ()
	{
		return bodyPos;
	}
}
