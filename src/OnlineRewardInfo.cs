/*
 * Holds one online reward row. Load reads four Int32 values (ID, day, totalTime and LanguageID),
 * then the list string as an Int32 byte count plus UTF-8 bytes, kept unparsed. GetKey returns ID.
 */
using System;
using System.IO;
using System.Text;

    [System.Serializable]
    public class OnlineRewardInfo : IInfo
    {
        public int ID; //在线奖励出现天数
        public int day; //持续天数
        public int totalTime;//  在线总时长(单位:秒)
        public int LanguageID;
        public string list;//在线奖励列表道具

        public void Load(BinaryReader reader)
        {
            ID = reader.ReadInt32();
            day = reader.ReadInt32();
            totalTime = reader.ReadInt32();
            LanguageID = reader.ReadInt32();
            list = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        }

        public int GetKey()
        {
            return ID;
        }
    }
