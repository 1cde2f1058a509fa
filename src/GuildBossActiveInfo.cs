/// <summary>
/// Reads one guild-boss activity entry keyed by actId. openTime stays as raw length-prefixed UTF-8
/// text, while lastTime and the three reward amounts are plain ints.
/// </summary>
[System.Serializable]
public class GuildBossActiveInfo : IInfo
{
	public int actId;
	public string openTime;
	public int lastTime;
	public int guildCoin;
	public int coin;
	public int contri;

	public void Load (System.IO.BinaryReader reader)
	{
		actId = reader.ReadInt32 ();
		int openTimeLen = reader.ReadInt32 ();
		openTime = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (openTimeLen));
		lastTime = reader.ReadInt32 ();
		guildCoin = reader.ReadInt32 ();
		coin = reader.ReadInt32 ();
		contri = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return actId;
	}
}
