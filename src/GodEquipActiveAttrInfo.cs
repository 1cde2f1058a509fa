/// <summary>
/// Reads eight ints for one attribute entry, keyed by id. These include attrWeight and the min/max
/// pairs for normal and for advanced strengthening. Each pair is read min first, then max.
/// </summary>
[System.Serializable]
public class GodEquipActiveAttrInfo : IInfo
{
	public int id;
	public int attrID;
	public int attrType;
	public int attrWeight;
	public int minNormalStrengh;
	public int maxNormalStrengh;
	public int minAdvancedStrengh;
	public int maxAdvancedStrengh;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		attrID = reader.ReadInt32 ();
		attrType = reader.ReadInt32 ();
		attrWeight = reader.ReadInt32 ();
		minNormalStrengh = reader.ReadInt32 ();
		maxNormalStrengh = reader.ReadInt32 ();
		minAdvancedStrengh = reader.ReadInt32 ();
		maxAdvancedStrengh = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
