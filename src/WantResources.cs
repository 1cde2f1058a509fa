/*
 * Reads one record of an id, a targetTypeId and four text fields from a binary table, keyed by id;
 * unlike its sibling info classes it carries no [Serializable] attribute.
 */
using System.IO;

public class WantResources : IInfo
{
    public int id;
    public string remark;
    public int targetTypeId;
    public string playType;
    public string name;
    public string descTxt;
    /// <summary>
    /// remark, playType, name and descTxt each come as an Int32 byte count then UTF-8 bytes.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        int strLenremark = reader.ReadInt32();
        remark = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenremark));
        targetTypeId = reader.ReadInt32();
        int strLenplayType = reader.ReadInt32();
        playType = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenplayType));
        int strLenname = reader.ReadInt32();
        name = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenname));
       int strLendescTxt = reader.ReadInt32();
       descTxt = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLendescTxt));
    }
    public int GetKey()
    {
        return id;
    }
}
