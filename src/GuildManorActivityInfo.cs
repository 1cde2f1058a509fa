[System.Serializable]
public partial class GuildManorActivityInfo : IInfo
{
	public int id;
	public string weekDay;
	public string openTime;
	public string newSrvOpenDay;
	public string declarWarTime;
	/// <summary>
	/// readyTime, quitTime and lastTime are whole ints, and the stream places joinLevel between
	/// quitTime and lastTime.
	/// </summary>
	public int readyTime;
	public int quitTime;
	public int joinLevel;
	public int lastTime;
	public int beKilledScore;
	public int killScore;
	public int belongScore;
	public int auctActId;
	
	/// <summary>
	/// Reads id, then four length-prefixed UTF-8 strings (weekDay, openTime, newSrvOpenDay,
	/// declarWarTime) kept as raw text, then eight ints through auctActId. The order of reads here
	/// is the stream layout, and GetKey returns the loaded id.
	/// </summary>
	public void Load(System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		int weekDayLen = reader.ReadInt32 ();
		weekDay = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (weekDayLen));
		int openTimeLen = reader.ReadInt32();
		openTime = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (openTimeLen));
		int newSrvOpenDayLen = reader.ReadInt32();
		newSrvOpenDay = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (newSrvOpenDayLen));
		int declarWarTimeLen = reader.ReadInt32 ();
		declarWarTime = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (declarWarTimeLen));
		readyTime = reader.ReadInt32();
		quitTime = reader.ReadInt32();
		joinLevel = reader.ReadInt32 ();
		lastTime = reader.ReadInt32();
		beKilledScore = reader.ReadInt32 ();
		killScore = reader.ReadInt32();
		belongScore = reader.ReadInt32 ();
		auctActId = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return id;
	}
}
