/*
 * Reads a gift row keyed by id that holds mostly strings, each stored as an Int32 byte length
 * followed by UTF-8 bytes. The stream order is id, showIcon, bgShowIcon, lanId, three occupation
 * strings, three Reward strings, scale, then posros.
 */
using System;
using System.IO;

[Serializable]
public class Day7GiftInfo : IInfo
{
	public int id;
    public string showIcon;
    public string bgShowIcon;
    public int lanId;
    public string[] occupation;
    public string[] Reward;
    public int scale;
    public string posros;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
        int len = reader.ReadInt32();
        showIcon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        int len2 = reader.ReadInt32();
        bgShowIcon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len2));
        lanId = reader.ReadInt32();
        // Each of the three entries has its own length prefix, so entries may differ in size. An
        // empty entry is a zero length with no bytes after it.
        occupation = new string[3];
        for (int i = 0; i < 3; i++)
        {
            int len3 = reader.ReadInt32();
            occupation[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len3));
        }
        // Reward is read only after all three occupation entries, so occupation[i] and Reward[i]
        // pair by index.
        Reward = new string[3];
        for (int i = 0; i < 3; i++)
        {
            int len4 = reader.ReadInt32();
            Reward[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len4));
        }
        scale = reader.ReadInt32();
        int len5 = reader.ReadInt32();
        posros = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len5));
	}

	public int GetKey()
	{
		return id;
	}
}
