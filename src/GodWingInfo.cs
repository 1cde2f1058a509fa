/// <summary>
/// Reads one wing-level record keyed by level. Load reads ints, one length-prefixed UTF-8
/// levelname, three item id/count pairs, ticketcost, winggrad, the two enhance values, and finally
/// a fixed block of five ints into Value.
/// </summary>
[System.Serializable]
public class GodWingInfo : IInfo
{
	public int level;
	public int levelstep;
	public int levelstepname;
	public string levelname;
	public int itemid;
	public int itemnum;
	public int itemid2;
	public int itemnum2;
	public int itemid3;
	public int itemnum3;
	public int ticketcost;
	public int winggrad;
	public int EnhanceValue;
	public int MaxEnhanceValue;
	public int[] Value;

	public void Load (System.IO.BinaryReader reader)
	{
		level = reader.ReadInt32 ();
		levelstep = reader.ReadInt32 ();
		levelstepname = reader.ReadInt32 ();
		int levelnameLen = reader.ReadInt32 ();
		levelname = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (levelnameLen));
		itemid = reader.ReadInt32 (); 
		itemnum = reader.ReadInt32 (); 
		itemid2 = reader.ReadInt32 ();
		itemnum2 = reader.ReadInt32 ();
		itemid3 = reader.ReadInt32 ();
		itemnum3 = reader.ReadInt32 ();
		ticketcost = reader.ReadInt32 ();
		winggrad = reader.ReadInt32 ();
		EnhanceValue = reader.ReadInt32 ();
		MaxEnhanceValue = reader.ReadInt32 ();

		// Value is always a new 5-element array whose size comes from code, not from the stream.
		// The layout must therefore hold exactly 5 ints, 20 bytes, at this point.
		Value = new int[5];
		for (int i = 0; i < 5; ++i) {
			Value [i] = reader.ReadInt32 ();
		}
	}
	
	public int GetKey ()
	{
		return level;
	}
}
