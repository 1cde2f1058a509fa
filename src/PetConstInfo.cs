/*
 * Holds one row of pet formula constants for a level range. Load reads nine Int32 values in
 * declaration order, from id and the minLevel/maxLevel bounds to scoreConst, and GetKey returns
 * id. The class only stores the constants, and no formula here uses them.
 */
using System.IO;

[System.Serializable]
public class PetConstInfo : IInfo
{
    public int id;
    // 等级下限
    public int minLevel;
    // 等级上限
    public int maxLevel;

    // 计算派系力量的常数
    public int propertyConst;
    // 计算宠物攻击力的常数
    public int atkConst;
    // 计算物防的常数
    public int phyDefConst;
    // 计算HP常数
    public int hpConst;
    // 计算魔防常数
    public int magDefConst;
    // 计算宠物战力常数
    public int scoreConst;

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        minLevel = reader.ReadInt32();
        maxLevel = reader.ReadInt32();
        propertyConst = reader.ReadInt32();
        atkConst = reader.ReadInt32();
        phyDefConst = reader.ReadInt32();
        hpConst = reader.ReadInt32();
        magDefConst = reader.ReadInt32();
        scoreConst = reader.ReadInt32();
    }

    public int GetKey()
    {
        return id;
    }
}
