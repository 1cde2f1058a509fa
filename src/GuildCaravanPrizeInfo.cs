/// <summary>
/// Reads four ints for a caravan prize keyed by progress. GetKey returns the progress value itself,
/// not a row id.
/// </summary>
[System.Serializable]
public class GuildCaravanPrizeInfo : IInfo
{
	public int progress;
	public int contri;
	public int expBase;
	public int expMul;

	public void Load (System.IO.BinaryReader reader)
	{
		progress = reader.ReadInt32 ();
		contri = reader.ReadInt32 ();
		expBase = reader.ReadInt32 ();
		expMul = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return progress;
	}

}
