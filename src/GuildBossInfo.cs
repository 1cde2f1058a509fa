/// <summary>
/// Reads one guild-boss monster entry. It reads nine ints, then a length-prefixed UTF-8 icon
/// string, then nameID. GetKey returns monId, not bossId or actId, so only monId has to be unique
/// per key.
/// </summary>
[System.Serializable]
public class GuildBossInfo : IInfo
{
	public int monId;
	public int actId;
	public int prestige;
	public int money;
	public int coin;
	public int contri;
	public int expBase;
	public int expMul;
	public int bossId;
	public string icon;
	public int nameID;

	public void Load (System.IO.BinaryReader reader)
	{
		monId = reader.ReadInt32 ();
		actId = reader.ReadInt32 ();
		prestige = reader.ReadInt32 ();
		money = reader.ReadInt32 ();
		coin = reader.ReadInt32 ();
		contri = reader.ReadInt32 ();
		expBase = reader.ReadInt32 ();
		expMul = reader.ReadInt32 ();
		bossId = reader.ReadInt32 ();
		int iconLen = reader.ReadInt32 ();
		icon = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (iconLen));
		nameID = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return monId;
	}
}
