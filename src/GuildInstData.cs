/// <summary>
/// Reads a guild instance's display data keyed by insId: a name id, a length-prefixed UTF-8 icon
/// string and a waitTime int.
/// </summary>
[System.Serializable]
public class GuildInstData :IInfo
{
	public int	insId;
	public int nameid;
	public string icon;
	public int waitTime;

	public void Load (System.IO.BinaryReader reader)
	{
		insId = reader.ReadInt32 ();
		nameid = reader.ReadInt32 ();
		int iconLen = reader.ReadInt32 ();
		icon = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (iconLen));
		waitTime = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return insId;
	}
}
