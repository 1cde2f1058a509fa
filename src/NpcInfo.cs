/*
 * Holds one NPC row and fills it from a BinaryReader. Load reads id, then the four strings name,
 * model, icon and chaticon, then integers with the talks string and an NpcType value among them,
 * in declaration order. Each string is an Int32 byte count followed by that many UTF-8 bytes, and
 * GetKey returns id.
 */
using System;
using System.Text;
using System.IO;
[System.Serializable]
public class NpcInfo : IInfo
{
    public int id; // NPC表ID
    public string name;   // 名称
    public string model;// 模型
    public string icon; //头像
    public string chaticon; // 聊天头像名称
    public int isObstruct; // 占用格子
    public int isShowName; // 显示名称
    public int length; // 格子长
    public int width; // 格子宽
    public string talks; // 怪物对话
    public int btnText; // 按钮表的ID
    public NpcType npcType; // 类型
    public int animatorId; // 动画对应表
    public int progressId;
    public int missflag; // 任务标记ID
    public int nameOffsetY;
    public int audioId; // 音效ID
    public int npcHasShadow; // 是否有阴影
    public int collectionTaskParticleID; // 采集类任务的粒子资源ID

    // Boss NPC相关
    public int bossID;// 怪物ID

    // NPC UI偏移
    public int uiOffsetX;
    public int uiOffsetY;
    public int uiOffsetZ;
    public int uiRotateY;
    public int nameLanID; // 名字多语言ID

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        name = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        model = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        icon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        chaticon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        isObstruct = reader.ReadInt32();
        isShowName = reader.ReadInt32();
        length = reader.ReadInt32();
        width = reader.ReadInt32();
        // talks is stored as one undivided string, and Load does no splitting of it.
        talks = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        btnText = reader.ReadInt32();
        // The Int32 is cast to NpcType without a range check, so values outside the enum's members
        // pass through unchanged.
        npcType = (NpcType)reader.ReadInt32();
        animatorId = reader.ReadInt32();
        progressId = reader.ReadInt32();
        missflag = reader.ReadInt32();
        nameOffsetY = reader.ReadInt32();
        audioId = reader.ReadInt32();
        npcHasShadow = reader.ReadInt32();
        collectionTaskParticleID = reader.ReadInt32();
        bossID = reader.ReadInt32();
        uiOffsetX = reader.ReadInt32();
        uiOffsetY = reader.ReadInt32();
        uiOffsetZ = reader.ReadInt32();
        uiRotateY = reader.ReadInt32();
        nameLanID = reader.ReadInt32();
    }

    /// <summary>
    /// Returns id, which Load reads first.
    /// </summary>
    public int GetKey()
    {
        return id;
    }
}
