/*
 * Keeps one ring star-up row from a binary table, keyed by id.
 */
using System;
using System.IO;

[Serializable]
public class TransformerRingUpStarInfo : IInfo
{
    public int id;
    public int ringId;
    public int starNum;
    public int[] attrIds;
    public int[] attrVals;
    public int needItemIds;
    public int needItemNums;
    public int needComItemIds;
    public int needComItemNums;
    public int[] openPassivitySkills;
    public int[] isOpenSkills;
    public int score;
    /// <summary>
    /// Reads 22 Int32s, 88 bytes per record with no strings: id, ringId, starNum, three attribute
    /// ids and values, four single item fields, then four openPassivitySkills and four isOpenSkills
    /// read as separate blocks, and score.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        ringId = reader.ReadInt32();
        starNum = reader.ReadInt32();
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
        needItemIds = reader.ReadInt32();
        needItemNums = reader.ReadInt32();
        needComItemIds = reader.ReadInt32();
        needComItemNums = reader.ReadInt32();
        openPassivitySkills = new int[4];
        for (int i = 0; i < 4; i++)
        {
            openPassivitySkills[i] = reader.ReadInt32();
        }
        isOpenSkills = new int[4];
        for (int i = 0; i < 4; i++)
        {
            isOpenSkills[i] = reader.ReadInt32();
        }
        score = reader.ReadInt32();
    }
    /// <summary>
    /// Returns id, not ringId or starNum, as the record key.
    /// </summary>
    public int GetKey()
    {
        return id;
    }
}
