/// <summary>
/// Reads one god-equipment record: four ints (id, occucation, classes, openLevel) followed by
/// twenty-two length-prefixed UTF-8 strings, keyed by id. Every string field keeps the raw text
/// read from the stream, because Load does not split or convert any of them. The strings vary in
/// length, so where each one starts depends on every length prefix read before it.
/// </summary>
[System.Serializable]
public class GodEquipInfo : IInfo
{
	public int id;
	public int occucation;
	public int classes;
	public int openLevel;
	public string putAttr1;
	public string putAttr2;
	public string putAttr3;
	public string putAttr4;
	public string putAttr5;
	public string putAttr6;
	public string putAttr7;
	public string putAttr8;
	public string putAttr9;
	public string putAttr10;
	public string orangeEquipAttr;
	public string activeStuff;
	public string maxActiveStuff;
	public string normalStrenghStuff;
	public string normalStrenghAttrWeight;
	public string normalAttrSet;
	public string advancedStrenghStuff;
	public string advancedStrenghAttrWeight;
	public string advancedAttrSet;
	public string lockOneNeedStuff;
	public string lockTwoNeedStuff;
	public string lockThiredNeedStuff;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		occucation = reader.ReadInt32 ();
		classes = reader.ReadInt32 ();
		openLevel = reader.ReadInt32 ();
		// putAttr1 to putAttr10 are ten separate fields, each read with its own length prefix.
		// They are not an array, so code that wants them by number must name each field.
		int putAttr1Len = reader.ReadInt32 ();
		putAttr1 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr1Len));
		int putAttr2Len = reader.ReadInt32 ();
		putAttr2 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr2Len));
		int putAttr3Len = reader.ReadInt32 ();
		putAttr3 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr3Len));
		int putAttr4Len = reader.ReadInt32 ();
		putAttr4 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr4Len));
		int putAttr5Len = reader.ReadInt32 ();
		putAttr5 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr5Len));
		int putAttr6Len = reader.ReadInt32 ();
		putAttr6 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr6Len));
		int putAttr7Len = reader.ReadInt32 ();
		putAttr7 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr7Len));
		int putAttr8Len = reader.ReadInt32 ();
		putAttr8 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr8Len));
		int putAttr9Len = reader.ReadInt32 ();
		putAttr9 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr9Len));
		int putAttr10Len = reader.ReadInt32 ();
		putAttr10 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (putAttr10Len));
		// Twelve more strings follow in a fixed order. If one prefix is off, say 10 when only 8
		// bytes belong to the field, the next field's first 2 bytes are read as text and every
		// later prefix comes from the wrong offset.
		int orangeEquipAttrLen = reader.ReadInt32 ();
		orangeEquipAttr = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (orangeEquipAttrLen));
		int activeStuffLen = reader.ReadInt32 ();
		activeStuff = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (activeStuffLen));
		int maxActiveStuffLen = reader.ReadInt32 ();
		maxActiveStuff = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (maxActiveStuffLen));
		int normalStrenghStuffLen = reader.ReadInt32 ();
		normalStrenghStuff = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (normalStrenghStuffLen));
		int normalStrenghAttrWeightLen = reader.ReadInt32 ();
		normalStrenghAttrWeight = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (normalStrenghAttrWeightLen));
		int normalAttrSetLen = reader.ReadInt32 ();
		normalAttrSet = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (normalAttrSetLen));
		// The advanced strengthening strings follow the same order as the normal trio read just
		// before them: stuff, attribute weight, attribute set.
		int advancedStrenghStuffLen = reader.ReadInt32 ();
		advancedStrenghStuff = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (advancedStrenghStuffLen));
		int advancedStrenghAttrWeightLen = reader.ReadInt32 ();
		advancedStrenghAttrWeight = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (advancedStrenghAttrWeightLen));
		int advancedAttrSetLen = reader.ReadInt32 ();
		advancedAttrSet = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (advancedAttrSetLen));
		// The three lock costs are the last strings, and Load reads nothing after
		// lockThiredNeedStuff.
		int lockOneNeedStuffLen = reader.ReadInt32 ();
		lockOneNeedStuff = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (lockOneNeedStuffLen));
		int lockTwoNeedStuffLen = reader.ReadInt32 ();
		lockTwoNeedStuff = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (lockTwoNeedStuffLen));
		int lockThiredNeedStuffLen = reader.ReadInt32 ();
		lockThiredNeedStuff = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (lockThiredNeedStuffLen));
	}
	
	public int GetKey ()
	{
		return id;
	}
}
