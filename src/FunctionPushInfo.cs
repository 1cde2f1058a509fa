/// <summary>
/// Reads one function-push record from a binary stream and keys it by id.
/// </summary>
[System.Serializable]
public class FunctionPushInfo:IInfo
{
	public int id;
	public int funcType;
	public int level;
	public int task;
	public ButtonDealType dealType;
	public string aimGuide;
	public string guideid;
	public int funcNameId;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		funcType = reader.ReadInt32 ();
		level = reader.ReadInt32 ();
		task = reader.ReadInt32 ();
		// The raw int is cast straight to ButtonDealType with no range check. An int with no
		// matching enum member is stored unchanged.
		dealType = (ButtonDealType)reader.ReadInt32 ();
		int aimGuideLen = reader.ReadInt32 ();
		aimGuide = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (aimGuideLen));
		int guideidLen = reader.ReadInt32 ();
		guideid = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (guideidLen));
		funcNameId = reader.ReadInt32 ();
	}

	public int GetKey()
	{
		return id;
	}
}
