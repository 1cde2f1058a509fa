/*
 * Keeps one title record read from a binary table: attribute and worn-attribute id/value pairs,
 * text ids and four color or scale strings, keyed by id.
 */
using System;
using System.IO;

[Serializable]
public class TitleInfo : IInfo
{
    public int id;
    public int[] attrID;
    public int[] attrValue;
    public int[] wearAttrID;
    public int[] wearAttrValue;
    public int nameID;
    public int desID;
    public int getDesID;
    public string fxColor;
    public string fxScale;
    public string nameColor;
    public string nameOutLineColor;
    /// <summary>
    /// Reads fields in exactly the declared order, which must match the table layout: four arrays
    /// of five Int32s, three Int32s, then four strings each stored as an Int32 byte count followed
    /// by that many UTF-8 bytes. A record with all strings empty takes 4 + 80 + 12 + 16 = 112
    /// bytes; a negative count makes ReadBytes throw.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        attrID = new int[5];
        for (int i = 0; i < 5; i++)
        {
            attrID[i] = reader.ReadInt32();
        }
        attrValue = new int[5];
        for (int i = 0; i < 5; i++)
        {
            attrValue[i] = reader.ReadInt32();
        }
        wearAttrID = new int[5];
        for (int i = 0; i < 5; i++)
        {
            wearAttrID[i] = reader.ReadInt32();
        }
        wearAttrValue = new int[5];
        for (int i = 0; i < 5; i++)
        {
            wearAttrValue[i] = reader.ReadInt32();
        }
        nameID = reader.ReadInt32();
        desID = reader.ReadInt32();
        getDesID = reader.ReadInt32();
        int strLenfxColor = reader.ReadInt32();
        fxColor = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenfxColor));
        int strLenfxScale = reader.ReadInt32();
        fxScale = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenfxScale));
        int strLennameColor = reader.ReadInt32();
        nameColor = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLennameColor));
        int strLennameOutLineColor = reader.ReadInt32();
        nameOutLineColor = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLennameOutLineColor));
    }
    public int GetKey()
    {
        return id;
    }
}
