/*
 * Load reads gridIndex, vip and level as three Int32 values, 12 bytes per row. GetKey returns
 * gridIndex, so the slot index is the row's key.
 */
using System.IO;

/// <summary>
/// 宠物辅助栏数量规则表
/// </summary>
[System.Serializable]
public class PetHelpGridInfo : IInfo
{
    // 栏位下标
    public int gridIndex;
    // 此阶数需要达到的VIP等级
    public int vip;
    // 此阶数需要达到的等级
    public int level;

    public void Load(BinaryReader reader)
    {
        gridIndex = reader.ReadInt32();
        vip = reader.ReadInt32();
        level = reader.ReadInt32();
    }

    public int GetKey()
    {
        return gridIndex;
    }
}
