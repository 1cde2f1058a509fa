/*
 * Holds one level's row. Load reads level and then needExp as two Int32 values, 8 bytes per row,
 * and GetKey returns level.
 */
using System.IO;

/// <summary>
/// 宠物每级经验
/// </summary>
[System.Serializable]
public class PetExpInfo : IInfo
{
    // 宠物等级
    public int level;
    // 宠物升级所需经验
    public int needExp;

    public void Load(BinaryReader reader)
    {
        level = reader.ReadInt32();
        needExp = reader.ReadInt32();
    }

    public int GetKey()
    {
        return level;
    }
}
