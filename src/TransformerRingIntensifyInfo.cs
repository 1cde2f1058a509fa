/*
 * Keeps one ring intensify level row read from a binary table and keyed by id, with ringId and
 * level as plain fields.
 */
using System;
using System.IO;

[Serializable]
public class TransformerRingIntensifyInfo : IInfo
{
    public int id;
    public int ringId;
    public int level;
    public int needRoleLv;
    public int successRate;
    public int failAddSucRate;
    public int failAddBlessRate;
    public int[] attrIds;
    public int[] attrVals;
    public int upAttrIds;
    public int upAttrVals;
    public int[] needItemIds;
    public int[] needItemNums;
    public int score;
    /// <summary>
    /// Reads 22 Int32s and no strings, so every record is exactly 88 bytes: seven scalars, three
    /// attribute ids then three values, the single upAttrIds and upAttrVals ints, three item ids
    /// then three counts, and score. The id and value arrays are read as separate equal-length
    /// blocks, aligned only by index.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        ringId = reader.ReadInt32();
        level = reader.ReadInt32();
        needRoleLv = reader.ReadInt32();
        successRate = reader.ReadInt32();
        failAddSucRate = reader.ReadInt32();
        failAddBlessRate = reader.ReadInt32();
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
        upAttrIds = reader.ReadInt32();
        upAttrVals = reader.ReadInt32();
        needItemIds = new int[3];
        for (int i = 0; i < 3; i++)
        {
            needItemIds[i] = reader.ReadInt32();
        }
        needItemNums = new int[3];
        for (int i = 0; i < 3; i++)
        {
            needItemNums[i] = reader.ReadInt32();
        }
        score = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
