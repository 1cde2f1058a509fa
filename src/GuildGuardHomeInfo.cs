/// <summary>
/// Reads one guild guard-home entry keyed by id. Load reads targetType, then exactly three ints
/// into a new targetParam array, then eight reward, participation and time ints.
/// </summary>
[System.Serializable]
public class GuildGuardHomeInfo : IInfo
{
	public int id;
	public int targetType;
	public int[] targetParam;
	public int guildMoney;
	public int guildPrestige;
	public int joinTimes;
	public int baseContri;
	public int joinContri;
	public int joinExpMul;
	public int time;
	public int totalProcess;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		targetType = reader.ReadInt32 ();
		// The length 3 is fixed in code, so the stream must hold 12 bytes here whatever targetType
		// is.
		targetParam = new int[3];
		for (int i = 0; i < 3; ++i) {
			targetParam [i] = reader.ReadInt32 ();
		}
		guildMoney = reader.ReadInt32 ();
		guildPrestige = reader.ReadInt32 ();
		joinTimes = reader.ReadInt32 ();
		baseContri = reader.ReadInt32 ();
		joinContri = reader.ReadInt32 ();
		joinExpMul = reader.ReadInt32 ();
		time = reader.ReadInt32 ();
		totalProcess = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return id;
	}
}
