/// <summary>
/// Reads one guild contribution option keyed by conID. Load reads conType, then conItem as raw
/// length-prefixed UTF-8 text, then dailyCount and finally the money, prestige, bonus and
/// contribution amounts as ints, in that order.
/// </summary>
[System.Serializable]
public class GuildContribution : IInfo
{
	public int conID;
	public int conType;
	public string conItem;
	public int dailyCount;
	public int addMoney;
	public int addPrestige;
	public int addBonus;
	public int gainContribution;

	public void Load (System.IO.BinaryReader reader)
	{
		conID = reader.ReadInt32 ();
		conType = reader.ReadInt32 ();
		int conItemLen = reader.ReadInt32 ();
		conItem = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (conItemLen));
		dailyCount = reader.ReadInt32 ();
		addMoney = reader.ReadInt32 ();
		addPrestige = reader.ReadInt32 ();
		addBonus = reader.ReadInt32 ();
		gainContribution = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return conID;
	}

}
