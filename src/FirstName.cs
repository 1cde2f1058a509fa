/// <summary>
/// Reads one name entry, an int id followed by a length-prefixed UTF-8 string, and keys it by id.
/// </summary>
[System.Serializable]
public class FirstName : IInfo
{
	public int id;
	public string firstName;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		int firstNameLen = reader.ReadInt32 ();
		firstName = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (firstNameLen));
	}

	public int  GetKey ()
	{
		return id;
	}

}
