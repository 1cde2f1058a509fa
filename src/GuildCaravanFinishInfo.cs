/// <summary>
/// Reads a caravan finish entry keyed by count. Load reads three ints, then exactly ten
/// length-prefixed UTF-8 strings into a new 10-element progress array.
/// </summary>
[System.Serializable]
public class GuildCaravanFinishInfo : IInfo
{
	public int count;
	public int minLevel;
	public int maxLevel;
	public string[] progress;

	public void Load (System.IO.BinaryReader reader)
	{
		count = reader.ReadInt32 ();
		minLevel = reader.ReadInt32 ();
		maxLevel = reader.ReadInt32 ();
		progress = new string[10];
		for (int i = 0; i < 10; ++i) {
			int progressLen = reader.ReadInt32 ();
			progress [i] = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (progressLen));
		}
	}
	
	public int GetKey ()
	{
		return count;
	}
}
