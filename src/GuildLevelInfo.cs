/// <summary>
/// Reads one guild level entry keyed by level. maxMemCount, growUpExp and growUpCost are ints, and
/// positionNum is raw length-prefixed UTF-8 text that Load does not split.
/// </summary>
[System.Serializable]
public class GuildLevelInfo : IInfo
{
	public int level;
	public int maxMemCount;
	public int growUpExp;
	public int growUpCost;
	public string positionNum;

	public void Load (System.IO.BinaryReader reader) 
	{
		level = reader.ReadInt32 ();
		maxMemCount = reader.ReadInt32 ();
		growUpExp = reader.ReadInt32 ();
		growUpCost = reader.ReadInt32 ();
		int positionNumLen = reader.ReadInt32 ();
		positionNum = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (positionNumLen));
	}

	public int GetKey()
	{
		return level;
	}
}
