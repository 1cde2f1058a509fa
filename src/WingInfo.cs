/*
 * Keeps one wing config row from a binary table, keyed by id, covering rank links, per-part
 * material and attribute strings, model and animation names, scale and position numbers and three
 * five-slot attribute arrays.
 */
using System;
using System.IO;

[Serializable]
public class WingInfo : IInfo
{
    public int id;
    public int wingname;
    public int occucation;
    public int rank;
    public int nextRank;
    public int upRank;
    public string[] partMaterial;
    public string[] partAttr;
    public int advanceCoin;
    public string model;
    public string createModelIdelAnim;
    public string createModelShowAnim;
    public string loginAnim;
    public string atkAnim;
    public string idleAnim;
    public int flyspeed;
    public string flyAnim;
    public string wingicon;
    public string partName;
    public string partIcon;
    public int baseAdd;
    public int partAdd;
    public int streAdd;
    public int scaleX;
    public int scaleY;
    public int posY;
    public int[] attrId;
    public int[] attrValue;
    public int[] attrGrow;
    /// <summary>
    /// Reads 29 Int32s and 20 strings in declared order; every string is an Int32 byte count
    /// followed by UTF-8 bytes, so a row with all strings empty is 29*4 + 20*4 = 196 bytes. Any
    /// mismatch in order shifts all later fields.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        wingname = reader.ReadInt32();
        occucation = reader.ReadInt32();
        rank = reader.ReadInt32();
        nextRank = reader.ReadInt32();
        upRank = reader.ReadInt32();
        // partMaterial and partAttr are read as two separate blocks of five strings, each element
        // with its own length prefix, not interleaved per part.
        partMaterial = new string[5];
        for (int i = 0; i < 5; i++)
        {
            int strLenpartMaterial = reader.ReadInt32();
            partMaterial[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenpartMaterial));
        }
        partAttr = new string[5];
        for (int i = 0; i < 5; i++)
        {
            int strLenpartAttr = reader.ReadInt32();
            partAttr[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenpartAttr));
        }
        advanceCoin = reader.ReadInt32();
        // Six strings in a row follow: model and five animation names, each read the same
        // length-prefixed way.
        int strLenmodel = reader.ReadInt32();
        model = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenmodel));
        int strLencreateModelIdelAnim = reader.ReadInt32();
        createModelIdelAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLencreateModelIdelAnim));
        int strLencreateModelShowAnim = reader.ReadInt32();
        createModelShowAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLencreateModelShowAnim));
        int strLenloginAnim = reader.ReadInt32();
        loginAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenloginAnim));
        int strLenatkAnim = reader.ReadInt32();
        atkAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenatkAnim));
        int strLenidleAnim = reader.ReadInt32();
        idleAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenidleAnim));
        // flyspeed is the only Int32 between the animation strings and the four strings flyAnim,
        // wingicon, partName and partIcon.
        flyspeed = reader.ReadInt32();
        int strLenflyAnim = reader.ReadInt32();
        flyAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenflyAnim));
        int strLenwingicon = reader.ReadInt32();
        wingicon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenwingicon));
        int strLenpartName = reader.ReadInt32();
        partName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenpartName));
        int strLenpartIcon = reader.ReadInt32();
        partIcon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenpartIcon));
        baseAdd = reader.ReadInt32();
        partAdd = reader.ReadInt32();
        streAdd = reader.ReadInt32();
        scaleX = reader.ReadInt32();
        scaleY = reader.ReadInt32();
        posY = reader.ReadInt32();
        // attrId, attrValue and attrGrow are read as three consecutive blocks of five, so slot i
        // of each array lines up only by index.
        attrId = new int[5];
        for (int i = 0; i < 5; i++)
        {
            attrId[i] = reader.ReadInt32();
        }
        attrValue = new int[5];
        for (int i = 0; i < 5; i++)
        {
            attrValue[i] = reader.ReadInt32();
        }
        attrGrow = new int[5];
        for (int i = 0; i < 5; i++)
        {
            attrGrow[i] = reader.ReadInt32();
        }
    }
    /// <summary>
    /// Returns id; rank and nextRank are not part of the key.
    /// </summary>
    public int GetKey()
    {
        return id;
    }
}
