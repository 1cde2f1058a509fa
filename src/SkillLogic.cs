/*
 * Reads one skill logic row: skillId, the teleportDelay string, then two Int32 values into the
 * fixed two-slot delay array; keyed by skillId.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SkillLogic : IInfo
{
    public int skillId; //技能Id 
    public string teleportDelay; //闪现延迟 
    public int[] delay = new int[2]; //参数 
    
    public void Load(BinaryReader reader)
    {
        skillId = reader.ReadInt32();
        { int len = reader.ReadInt32(); teleportDelay = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        for (int i = 0; i < 2; i++)
        {
            delay[i] = reader.ReadInt32();
        }
    }
    public int GetKey()
    {
        return skillId;
    }
}
