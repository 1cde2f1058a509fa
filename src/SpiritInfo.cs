/*
 * Reads one spirit row: id, three strings, nameId, the icon string, animatorId, four effect IDs,
 * four effect parameters and ten more Int32 settings, all in declaration order and keyed by id.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SpiritInfo : IInfo
{
    public int id; //怪物ID 
    public string model; //模型 
    /// <summary>
    /// itemid is a string, not an Int32, so it is read as a byte count plus UTF-8 bytes like model
    /// and name.
    /// </summary>
    public string itemid; //掉落物Itemid 
    public string name; //原名字 
    public int nameId; //名称 
    public string icon; //图标 
    public int animatorId; //动作组 
    public int[] effect = new int[4]; //挂点特效 
    public int[] effectParam1 = new int[4]; //挂点特效参数 
    public int modelOffset; //模型偏移 
    public int modelScale; //模型缩放比例 
    public int uiscale; //UI缩放值 
    public int rotateY; //模型朝向 
    /// <summary>
    /// towardsPlayer is an Int32 flag, stored as given.
    /// </summary>
    public int towardsPlayer; //是否朝向主角 
    public int nameOffsetY; //头顶文字高度 
    public int moveStyle; //移动方式 
    public int parameter1; //参数1 
    public int parameter2; //参数2 
    public int parameter3; //参数3 
    
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        { int len = reader.ReadInt32(); model = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); itemid = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); name = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        nameId = reader.ReadInt32();
        { int len = reader.ReadInt32(); icon = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        animatorId = reader.ReadInt32();
        // All four effect values are read before any effectParam1 value, so effect[i] pairs with
        // effectParam1[i] only by index; the arrays must keep length 4 to match the loop bounds.
        for (int i = 0; i < 4; i++)
        {
            effect[i] = reader.ReadInt32();
        }
        for (int i = 0; i < 4; i++)
        {
            effectParam1[i] = reader.ReadInt32();
        }
        modelOffset = reader.ReadInt32();
        modelScale = reader.ReadInt32();
        uiscale = reader.ReadInt32();
        rotateY = reader.ReadInt32();
        towardsPlayer = reader.ReadInt32();
        nameOffsetY = reader.ReadInt32();
        moveStyle = reader.ReadInt32();
        parameter1 = reader.ReadInt32();
        parameter2 = reader.ReadInt32();
        parameter3 = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
