/*
 * Keeps one ring skin record from a binary table; GetKey returns skinId, not ringId, so ringId is
 * just a plain field here.
 */
using System;
using System.IO;

[Serializable]
public class TransformerRingSkinInfo : IInfo
{
    public int skinId;
    public int ringId;
    public string model;
    public int scale;
    public int rotate;
    public int yDis;
    public int nameDis;
    public string skinIcon;
    public int quality;
    public int activeType;
    public int[] activeParms;
    public int time;
    public int[] attrIds;
    public int[] attrVals;
    public int skinDes;
    public int score;
    /// <summary>
    /// Order is two Int32s, the model string, four Int32s, the skinIcon string, quality and
    /// activeType, two activeParms, time, three attribute ids then three values, skinDes and score.
    /// Each string is an Int32 byte count then UTF-8 bytes, so with both strings empty a record is
    /// 19 Int32s plus two prefixes, 84 bytes.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        skinId = reader.ReadInt32();
        ringId = reader.ReadInt32();
        int strLenmodel = reader.ReadInt32();
        model = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenmodel));
        scale = reader.ReadInt32();
        rotate = reader.ReadInt32();
        yDis = reader.ReadInt32();
        nameDis = reader.ReadInt32();
        int strLenskinIcon = reader.ReadInt32();
        skinIcon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenskinIcon));
        quality = reader.ReadInt32();
        activeType = reader.ReadInt32();
        activeParms = new int[2];
        for (int i = 0; i < 2; i++)
        {
            activeParms[i] = reader.ReadInt32();
        }
        time = reader.ReadInt32();
        attrIds = new int[3];
        for (int i = 0; i < 3; i++)
        {
            attrIds[i] = reader.ReadInt32();
        }
        attrVals = new int[3];
        for (int i = 0; i < 3; i++)
        {
            attrVals[i] = reader.ReadInt32();
        }
        skinDes = reader.ReadInt32();
        score = reader.ReadInt32();
    }
    public int GetKey()
    {
        return skinId;
    }
}
