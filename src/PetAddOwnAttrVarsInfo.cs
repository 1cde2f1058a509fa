using System.IO;

/// <summary>
/// this struct used for self compute & interact with python & config.
/// </summary>
[System.Serializable]
public class PetAddOwnAttrVarsInfo : IInfo
{
    // base attr
    public int baseAttr;
    // add attr hp variable.
    public int hpVar;
    // add attr attack variable
    public int atkVar;
    // add atte phsical defend variable
    public int phyDefVar;
    // add atte magical defend variable
    public int magDefVar;

    /// <summary>
    /// Five ints are read in declaration order. There is no separate id column.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        baseAttr = reader.ReadInt32();
        hpVar = reader.ReadInt32();
        atkVar = reader.ReadInt32();
        phyDefVar = reader.ReadInt32();
        magDefVar = reader.ReadInt32();
    }

    /// <summary>
    /// The lookup key is the baseAttr value itself.
    /// </summary>
    public int GetKey()
    {
        return baseAttr;
    }
}
