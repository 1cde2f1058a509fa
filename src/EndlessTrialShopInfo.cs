/*
 * Reads a shop row keyed by id: id and name as Int32s, icon as an Int32 byte length plus UTF-8
 * bytes, then seven Int32s from cost to tips.
 */
using System;
using System.IO;

[Serializable]
public class EndlessTrialShopInfo : IInfo
{
	public int id; 
	/// <summary>
	/// name is read as an Int32 here, not as text.
	/// </summary>
	public int name;
    public string icon;
	public int cost;
    public int type;
    public int parameter;
    public int duration;
    public int timesLimit;
    public int explain;
    public int tips;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		name = reader.ReadInt32();
        int len = reader.ReadInt32();
        icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        cost = reader.ReadInt32();
        type = reader.ReadInt32();
        parameter = reader.ReadInt32();
        duration = reader.ReadInt32();
        timesLimit = reader.ReadInt32();
        explain = reader.ReadInt32();
        tips = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
