/// <summary>
/// Reads six ints describing a guild class entry, keyed by id. sortID is only loaded, and Load does
/// no sorting by it.
/// </summary>
[System.Serializable]
public class GuildClassInfo : IInfo
{
	public int id;
	public int mainClassNameID;
	public int subClassNameID;
	public int mainClass;
	public int subClass;
	public int sortID;

	public void Load (System.IO.BinaryReader reader) 
	{
		id = reader.ReadInt32 ();
		mainClassNameID = reader.ReadInt32 ();
		subClassNameID = reader.ReadInt32 ();
		mainClass = reader.ReadInt32 ();
		subClass = reader.ReadInt32 ();
		sortID = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
