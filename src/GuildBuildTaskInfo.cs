/// <summary>
/// Reads four ints for a guild build task, keyed by id, so each record takes a fixed 16 bytes.
/// </summary>
[System.Serializable]
public class GuildBuildTaskInfo : IInfo
{
	public int id;
	public int expParam;
	public int contriParam;
	public int loot;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		expParam = reader.ReadInt32 ();
		contriParam = reader.ReadInt32 ();
		loot = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return id;
	}
}
