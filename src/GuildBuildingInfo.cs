/// <summary>
/// Reads one guild building entry keyed by id. maxLevel is an int, and growUpNeedLevel and
/// growUpNeedMoney are raw length-prefixed UTF-8 text that Load does not split per level. These are
/// followed by nameid, the icon string and the des int.
/// </summary>
[System.Serializable]
public class GuildBuildingInfo : IInfo
{
	public int id;
	public int maxLevel;
	public string growUpNeedLevel;
	public string growUpNeedMoney;
	public int nameid;
	public string icon;
	public int des;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		maxLevel = reader.ReadInt32 ();
		int growUpNeedLevelLen = reader.ReadInt32 ();
		growUpNeedLevel = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (growUpNeedLevelLen));
		int growUpNeedMoneyLen = reader.ReadInt32 ();
		growUpNeedMoney = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (growUpNeedMoneyLen));
		nameid = reader.ReadInt32 ();
		int iconLen = reader.ReadInt32 ();
		icon = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (iconLen));
		des = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return id;
	}
}
