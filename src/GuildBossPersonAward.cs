/// <summary>
/// Reads a personal guild-boss rank reward keyed by id. Load reads max rank then min rank, then
/// prizeItem as raw length-prefixed UTF-8 text. It finishes with an experience multiplier and a
/// min/max server level range.
/// </summary>
[System.Serializable]
public class GuildBossPersonAward : IInfo
{
	public int id;
	public int maxRankNum;
	public int minRankNum;
	public string prizeItem;
	public int expMul;
	public int minServerLv;
	public int maxServerLv;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		maxRankNum = reader.ReadInt32 ();
		minRankNum = reader.ReadInt32 ();
		int prizeItemLen = reader.ReadInt32 ();
		prizeItem = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (prizeItemLen));
		expMul = reader.ReadInt32 ();
		minServerLv = reader.ReadInt32 ();
		maxServerLv = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return id;
	}
}
