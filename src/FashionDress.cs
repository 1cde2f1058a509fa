/// <summary>
/// Holds one fashion-dress record read from a binary stream. Load fills every field in declaration
/// order. Each int is a little-endian 32-bit value, and each string is a 32-bit byte count followed
/// by that many UTF-8 bytes. GetKey returns id as the record's key. The read order is the stream
/// layout, so moving, adding or removing a read shifts every later field.
/// </summary>
[System.Serializable]
public class FashionDress:IInfo
{
	public int id;
	public int faionDressId;
	public int nameId;
	public int quality;
	public string icon;
	public string mesh;
	public string visibledOccuption;
	public string usedOccuption;
	public int dressType;
	public int dressTypeTime;
	public int activityType;
	public string argv;
	public int conditionDes;
	public int mark;
	public int activityAttr;
	public int attrType1;
	public int attrValue1;
	public int attrType2;
	public int attrValue2;
	public int attrType3;
	public int attrValue3;
	public int attrType4;
	public int attrValue4;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		faionDressId = reader.ReadInt32 ();
		nameId = reader.ReadInt32 ();
		quality = reader.ReadInt32 ();
		// A length of 0 gives an empty string, and a negative length makes ReadBytes throw. A
		// stream that ends early gives a shorter array instead of an error, so later ReadInt32
		// calls read from the wrong place or hit end of stream.
		int iconLen = reader.ReadInt32 ();
		icon = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (iconLen));
		int meshLen = reader.ReadInt32 ();
		mesh = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (meshLen));
		int visibledOccuptionLen = reader.ReadInt32 ();
		visibledOccuption = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (visibledOccuptionLen));
		int usedOccuptionLen = reader.ReadInt32 ();
		usedOccuption = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (usedOccuptionLen));
		dressType = reader.ReadInt32 ();
		dressTypeTime = reader.ReadInt32 ();
		activityType = reader.ReadInt32 ();
		int argvLen = reader.ReadInt32 ();
		argv = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (argvLen));
		conditionDes = reader.ReadInt32 ();
		mark = reader.ReadInt32 ();
		activityAttr = reader.ReadInt32 ();
		attrType1 = reader.ReadInt32 ();
		attrValue1 = reader.ReadInt32 ();
		attrType2 = reader.ReadInt32 ();
		attrValue2 = reader.ReadInt32 ();
		attrType3 = reader.ReadInt32 ();
		attrValue3 = reader.ReadInt32 ();
		attrType4 = reader.ReadInt32 ();
		attrValue4 = reader.ReadInt32 ();
	}
	
	public int  GetKey ()
	{
		return id;
	}
}
