/// <summary>
/// Reads one guild instance configuration keyed by insId. First come twenty ints for mode, timing,
/// map ids, member and level limits, daily times, and success and failure rewards. Then come three
/// length-prefixed UTF-8 step strings, maxWave and maxCount, an icon string and a des int. Success
/// and failure rewards are separate int fields, while the step values are left as unparsed text.
/// </summary>
[System.Serializable]
public class GuildInstInfo :IInfo
{
	public int	insId;
	public int mode;
	public int	activityId;
	public int openLevel;
	public int preTime;
	public int lastTime;
	public int quitTime;
	public int enterMapId;
	public int mapId;
	public int	memberNum;
	public int minLevel;
	public int maxLevel;
	public int dayTimes;
	public int guildExp;
	public int succMoney;
	public int succExp;
	public int succContri;
	public int failMoney;
	public int failExp;
	public int failContri;

	public string stepMoney;
	public string stepExp;
	public string stepContri;

	public int maxWave;
	public int maxCount;
	public string icon;
	public int des;

	public void Load (System.IO.BinaryReader reader)
	{
		insId = reader.ReadInt32 ();
		mode = reader.ReadInt32 ();
		activityId = reader.ReadInt32 ();
		openLevel = reader.ReadInt32 ();
		preTime = reader.ReadInt32 ();
		lastTime = reader.ReadInt32 ();
		quitTime = reader.ReadInt32 ();
		enterMapId = reader.ReadInt32 ();
		mapId = reader.ReadInt32 ();
		memberNum = reader.ReadInt32 ();
		minLevel = reader.ReadInt32 ();
		maxLevel = reader.ReadInt32 ();
		dayTimes = reader.ReadInt32 ();
		guildExp = reader.ReadInt32 ();
		succMoney = reader.ReadInt32 ();
		succExp = reader.ReadInt32 ();
		succContri = reader.ReadInt32 ();
		failMoney = reader.ReadInt32 ();
		failExp = reader.ReadInt32 ();
		failContri = reader.ReadInt32 ();
		// These locals end in Read instead of Len but hold the same 4-byte byte count as every
		// other prefix. For example, a value of 0 leaves stepMoney empty, and the next 4 bytes are
		// stepExp's prefix.
		int stepMoneyRead = reader.ReadInt32 ();
		stepMoney = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (stepMoneyRead));
		int stepExpRead = reader.ReadInt32 ();
		stepExp = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (stepExpRead));
		int stepContriRead = reader.ReadInt32 ();
		stepContri =  System.Text.Encoding.UTF8.GetString (reader.ReadBytes (stepContriRead));
		maxWave = reader.ReadInt32 ();
		maxCount = reader.ReadInt32 ();
		int iconLen = reader.ReadInt32 ();
		icon =  System.Text.Encoding.UTF8.GetString (reader.ReadBytes (iconLen));
		des = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return insId;
	}
}
