/*
 * Reads one special attribute row of four Int32 values: id, type and the two slots of param, in
 * that order; keyed by specialAttrId.
 */
using System;
using System.IO;
[Serializable]
public class SpecialAttrInfo : IInfo
{
    public int specialAttrId; //特殊属性ID 
    public int specialAttrType; //特殊属性类型 
    public int[] param = new int[2]; //参数 
    
    public void Load(BinaryReader reader)
    {
        specialAttrId = reader.ReadInt32();
        specialAttrType = reader.ReadInt32();
        for (int i = 0; i < 2; i++)
        {
            param[i] = reader.ReadInt32();
        }
    }
    public int GetKey()
    {
        return specialAttrId;
    }
}
