/*
 * Reads a weapon model row keyed by ID: path and prefix, then seven sufix strings and seven flows
 * strings. Every string is an Int32 byte length followed by UTF-8 bytes.
 */
using System;
using System.IO;

[Serializable]
public class EnhanceWeaponModelInfo : IInfo
{
	public int ID;
	public string path;
	public string prefix;
	public string[] sufix;
    public string[] flows;

	public void Load(BinaryReader reader)
	{
		ID = reader.ReadInt32();
        int len;
        len = reader.ReadInt32();
		path = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        len = reader.ReadInt32();
		prefix = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		sufix = new string[7];
		for(int i = 0;i < 7;i++)
		{
            len = reader.ReadInt32();
			sufix[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		}
        // flows is read only after all seven sufix entries, so sufix[i] and flows[i] pair by index
        // and are not adjacent in the stream.
        flows= new string[7];
        for (int i = 0; i < 7; i++)
        {
            len = reader.ReadInt32();
            flows[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        }
    }

	public int GetKey()
	{
		return ID;
	}
}
