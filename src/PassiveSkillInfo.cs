/*
 * Holds one passive skill row, and GetKey returns id. Load reads id, name as a length-prefixed
 * UTF-8 string, maxLevel, an Int32 cast to PassiveSkillUnlockType, exactly two unlockParam
 * integers and an Int32 cast to PassiveSkillType. Neither cast rejects out-of-range values; they
 * are kept as they are.
 */
using System;
using System.IO;
using System.Text;

    [System.Serializable]
    public class PassiveSkillInfo : IInfo
    {
        public int id;
        public string name;
        public int maxLevel;
        public PassiveSkillUnlockType unlockType;
        public int[] unlockParam;
        public PassiveSkillType type;

        public void Load(BinaryReader reader)
        {
            id = reader.ReadInt32();
            name = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
            maxLevel = reader.ReadInt32();
            unlockType = (PassiveSkillUnlockType)reader.ReadInt32();
            unlockParam = new int[2];
            for (int i = 0; i < 2; i++)
            {
                unlockParam[i] = reader.ReadInt32();
            }
            type = (PassiveSkillType)reader.ReadInt32();
        }

        public int GetKey()
        {
            return id;
        }
    }
