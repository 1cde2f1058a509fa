/// <summary>
/// Reads eight ints for a guild-boss rank reward, keyed by id. The max rank bound is read before
/// the min rank bound, while the server levels are read min first, then max.
/// </summary>
[System.Serializable]
public class GuildBossAward : IInfo
{
	public int id;
	public int maxRankNum;
	public int minRankNum;
	public int prestigeMul;
	public int moneyMul;
	public int minServerLv;
	public int maxServerLv;
	public int money;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		maxRankNum = reader.ReadInt32 ();
		minRankNum = reader.ReadInt32 ();
		prestigeMul = reader.ReadInt32 ();
		moneyMul = reader.ReadInt32 ();
		minServerLv = reader.ReadInt32 ();
		maxServerLv = reader.ReadInt32 ();
		money = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return id;
	}
}
