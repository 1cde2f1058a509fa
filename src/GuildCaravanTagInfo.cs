/// <summary>
/// Reads eight ints for a caravan tag keyed by tagId. param1 to param3 are stored as read, and Load
/// gives them no meaning based on tagType.
/// </summary>
[System.Serializable]
public class GuildCaravanTagInfo : IInfo
{
	public int tagId;
	public int tagType;
	public int param1;
	public int param2;
	public int param3;
	public int progress;
	public int expBase;
	public int spendTicket;

	public void Load (System.IO.BinaryReader reader)
	{
		tagId = reader.ReadInt32 ();
		tagType = reader.ReadInt32 ();
		param1 = reader.ReadInt32 ();
		param2 = reader.ReadInt32 ();
		param3 = reader.ReadInt32 ();
		progress = reader.ReadInt32 ();
		expBase = reader.ReadInt32 ();
		spendTicket = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return tagId;
	}
}
