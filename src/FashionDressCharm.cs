/// <summary>
/// Reads one charm-level record. Load reads id, rank, charmStar and upgradeNeedCharm as ints, then
/// the length-prefixed UTF-8 upgradeNeed string. It then reads six attrType/attrValue pairs and
/// four perType/perValue pairs, with the type before the value in each pair. GetKey returns id.
/// </summary>
[System.Serializable]
public class FashionDressCharm : IInfo
{
	public int id;
	public int rank;
	public int charmStar;
	public int upgradeNeedCharm;
	public string upgradeNeed;
	public int attrType1;
	public int attrValue1;
	public int attrType2;
	public int attrValue2;
	public int attrType3;
	public int attrValue3;
	public int attrType4;
	public int attrValue4;
	public int attrType5;
	public int attrValue5;
	public int attrType6;
	public int attrValue6;
	public int perType1;
	public int perValue1;
	public int perType2;
	public int perValue2;
	public int perType3;
	public int perValue3;
	public int perType4;
	public int perValue4;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		rank = reader.ReadInt32 ();
		charmStar = reader.ReadInt32 ();
		upgradeNeedCharm = reader.ReadInt32 ();
		// This is the record's only string, and its 4-byte prefix plus the bytes it counts come
		// before all the pairs. For example, a prefix of 6 means attrType1 starts 10 bytes after
		// upgradeNeedCharm.
		int upgradeNeedLen = reader.ReadInt32 ();
		upgradeNeed = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (upgradeNeedLen));
		attrType1 = reader.ReadInt32 ();
		attrValue1 = reader.ReadInt32 ();
		attrType2 = reader.ReadInt32 ();
		attrValue2 = reader.ReadInt32 ();
		attrType3 = reader.ReadInt32 ();
		attrValue3 = reader.ReadInt32 ();
		attrType4 = reader.ReadInt32 ();
		attrValue4 = reader.ReadInt32 ();
		attrType5 = reader.ReadInt32 ();
		attrValue5 = reader.ReadInt32 ();
		attrType6 = reader.ReadInt32 ();
		attrValue6 = reader.ReadInt32 ();
		perType1 = reader.ReadInt32 ();
		perValue1 = reader.ReadInt32 ();
		perType2 = reader.ReadInt32 ();
		perValue2 = reader.ReadInt32 ();
		perType3 = reader.ReadInt32 ();
		perValue3 = reader.ReadInt32 ();
		perType4 = reader.ReadInt32 ();
		perValue4 = reader.ReadInt32 ();
	}
	
	public int  GetKey ()
	{
		return id;
	}
}
