/*
 * Holds one mount row. Load reads id and type as Int32 values, then model and three animation
 * names, each as an Int32 byte count followed by UTF-8 bytes, and GetKey returns id. The six reads
 * must stay in this order to match the stored row.
 */
using System.IO;
using System.Text;

    public class MountInfo : IInfo
    {
        public int id;
        public int type;
        public string model;
        public string idelAnim;
        public string runAnim;
        public string showAnim;
        
        public void Load(BinaryReader reader)
        {
            id = reader.ReadInt32();
            type = reader.ReadInt32();
            model = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
            idelAnim = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
            runAnim = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
            showAnim = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
            
        }

        public int GetKey()
        {
            return id;
        }
    }
