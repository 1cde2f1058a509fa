/*
 * Reads one shield level row made only of Int32 values, keyed by shieldLv.
 */
using System;
using System.IO;
[Serializable]
public class ShieldInfo : IInfo
{
    public int shieldLv; //等级 
    public int[] attrID = new int[7]; //属性编号 
    public int[] attrValue = new int[7]; //属性数值 
    public int[] itemID = new int[3]; //消耗物品编号 
    public int[] itemValue = new int[3]; //消耗物品数值 
    public int passiveSkillID; //被动技能编号 
    public int passiveSkillLv; //被动技能等级 
    
    public void Load(BinaryReader reader)
    {
        shieldLv = reader.ReadInt32();
        // Arrays are filled block by block, not as pairs: all seven IDs come before any value, so
        // attrID[i] matches attrValue[i] only by index; a record is always 23 × 4 = 92 bytes.
        for (int i = 0; i < 7; i++)
        {
            attrID[i] = reader.ReadInt32();
        }
        for (int i = 0; i < 7; i++)
        {
            attrValue[i] = reader.ReadInt32();
        }
        for (int i = 0; i < 3; i++)
        {
            itemID[i] = reader.ReadInt32();
        }
        for (int i = 0; i < 3; i++)
        {
            itemValue[i] = reader.ReadInt32();
        }
        passiveSkillID = reader.ReadInt32();
        passiveSkillLv = reader.ReadInt32();
    }
    public int GetKey()
    {
        return shieldLv;
    }
}
