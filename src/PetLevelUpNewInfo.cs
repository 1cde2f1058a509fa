/*
 * Holds one pet level row. Load reads id, petId and level as Int32 values and exp as an 8-byte
 * Int64, 20 bytes per row. GetKey returns id rather than petId or level.
 */
using System.IO;

[System.Serializable]
public class PetLevelUpNewInfo : IInfo
{
    public int id;
    public int petId;
    public int level;
    public long exp;

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        petId = reader.ReadInt32();
        level = reader.ReadInt32();
        exp = reader.ReadInt64();
    }

    public int GetKey()
    {
        return id;
    }
}
