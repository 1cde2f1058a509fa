/*
 * Load reads petStep and then stepScaler as two Int32 values, 8 bytes per row, and GetKey returns
 * petStep. The scaler is stored as read.
 */
using System.IO;

/// <summary>
/// 宠物辅助模式阶数提升属性比例表
/// </summary>
[System.Serializable]
public class PetHelpStepInfo : IInfo
{
    // 宠物技能栏阶数
    public int petStep;
    // 阶数加成比例
    public int stepScaler;

    public void Load(BinaryReader reader)
    {
        petStep = reader.ReadInt32();
        stepScaler = reader.ReadInt32();
    }

    public int GetKey()
    {
        return petStep;
    }
}
