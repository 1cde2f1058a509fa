/*
 * Holds one row of id, type, an icon string and an integer name. Load reads them in that order,
 * with the string as an Int32 byte count plus UTF-8 bytes, and GetKey returns id.
 */
using System;
using System.IO;
using System.Text;

    [System.Serializable]
    public class PandoraInfo : IInfo
    {
        public int id;
        public int type;
        public string icon;
        public int name;
        public void Load(BinaryReader reader)
        {
            id = reader.ReadInt32();
            type = reader.ReadInt32();
            icon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
            name = reader.ReadInt32();
        }

        public int GetKey()
        {
            return id;
        }
    }
