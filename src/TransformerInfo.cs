/*
 * Keeps one transformer config record read from a binary table and keyed by id.
 */
using System;
using System.IO;

[Serializable]
public class TransformerInfo : IInfo
{
    public int id;
    public int NameID;
    public int quality;
    public int sortID;
    public int ActiveItemId;
    public int ActiveItemNum;
    public string icon;
    public int defaultSkinId;
    public int actionstate;
    public int[] skills;
    public int recoverAngerValue;
    public int needAngerValue;
    /// <summary>
    /// Field order must match the table: six Int32s, the icon as an Int32 byte length plus UTF-8
    /// bytes, two Int32s, exactly five skill ids, then two Int32s. With an empty icon a record
    /// spans 64 bytes, and unused skill slots still take their four bytes.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        NameID = reader.ReadInt32();
        quality = reader.ReadInt32();
        sortID = reader.ReadInt32();
        ActiveItemId = reader.ReadInt32();
        ActiveItemNum = reader.ReadInt32();
        int strLenicon = reader.ReadInt32();
        icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenicon));
        defaultSkinId = reader.ReadInt32();
        actionstate = reader.ReadInt32();
        skills = new int[5];
        for (int i = 0; i < 5; i++)
        {
            skills[i] = reader.ReadInt32();
        }
        recoverAngerValue = reader.ReadInt32();
        needAngerValue = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
