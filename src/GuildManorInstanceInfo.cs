/// <summary>
/// Reads one manor instance keyed by id. Load reads four ints, then three raw length-prefixed UTF-8
/// strings (mapId, camp, relivePoint), then four keyMon strings into a fixed array, and finally
/// declearWarCount. mapId is kept as text rather than an int, because Load does no conversion.
/// </summary>
[System.Serializable]
public class GuildManorInstanceInfo : IInfo
{
	public int	id;
	public int	nameId;
	public int	manorType;
	public int	upManorId;

	public string mapId;
	public string camp;
	public string relivePoint;
	public string[] keyMon;
	public int declearWarCount;
	
	public void Load(System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32();
		nameId = reader.ReadInt32();
		manorType = reader.ReadInt32();
		upManorId = reader.ReadInt32();

		int mapIdLen = reader.ReadInt32 ();
		mapId = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (mapIdLen));
		int campLen = reader.ReadInt32 ();
		camp = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (campLen));
		int relivePointLen = reader.ReadInt32 ();
		relivePoint = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (relivePointLen));
		
		// The array always has four entries, each read with its own prefix. A zero prefix leaves
		// that entry as an empty string, not null.
		keyMon = new string[4];
		for (int i=0; i<4; ++i) {
			int nameLen = reader.ReadInt32 ();
			 keyMon [i] = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (nameLen));
		}
		declearWarCount = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return id;
	}
}
