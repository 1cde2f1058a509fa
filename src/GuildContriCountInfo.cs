/// <summary>
/// Reads three ints keyed by count, giving the conCyanite and conDimond values tied to that count.
/// </summary>
[System.Serializable]
public class GuildContriCountInfo : IInfo
{
	public int count;
	public int conCyanite;
	public int conDimond;

	public void Load (System.IO.BinaryReader reader)
	{
		count = reader.ReadInt32 ();
		conCyanite = reader.ReadInt32 ();
		conDimond = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return count;
	}
}
