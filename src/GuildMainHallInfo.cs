/// <summary>
/// Reads two ints, a hall level and its member cap, keyed by level.
/// </summary>
[System.Serializable]
public class GuildMainHallInfo  : IInfo
{
	public int level;
	public int maxMemNum;
	
	public void Load(System.IO.BinaryReader reader)
	{
		level = reader.ReadInt32();
		maxMemNum = reader.ReadInt32();
	}
	
	public int GetKey ()
	{
		return level;
	}
}
