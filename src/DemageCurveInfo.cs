/*
 * Reads a curve row keyed by ID: ID, type and curveID as Int32s, then exactly four length-prefixed
 * UTF-8 strings into attrValue.
 */
using System;
using System.IO;


[Serializable]
public class DemageCurveInfo : IInfo
{
	public int ID;
	public int type;
	public int curveID;
    public string[] attrValue;

    
	public void Load(BinaryReader reader)
	{
        ID = reader.ReadInt32();
        type = reader.ReadInt32();
        curveID = reader.ReadInt32();
        attrValue = new string[4];
        // The loop count is fixed at four, because the stream carries no element count.
        for(int i = 0; i < 4; i++)
        {
            int len = reader.ReadInt32();
            attrValue[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        }
	}

	public int GetKey()
	{
		return ID;
	}
}
