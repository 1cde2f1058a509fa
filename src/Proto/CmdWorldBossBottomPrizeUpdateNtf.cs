/*
 * Notification message wrapping one optional bottom-prize record as a nested message.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto;

[Serializable]
[ProtoContract(Name = "CmdWorldBossBottomPrizeUpdateNtf")]
public class CmdWorldBossBottomPrizeUpdateNtf : IExtensible
{
    /// <summary>
    /// The reference itself marks presence: null, the declared default, writes no field 1. Any
    /// assigned object is written length-delimited and is held by reference, not copied.
    /// </summary>
    private WorldBossBottomPrize _prize;
    private IExtension extensionObject;

    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name = "prize", DataFormat = DataFormat.Default)]
    public WorldBossBottomPrize prize
    {
        get
        {
            return _prize;
        }
        set
        {
            _prize = value;
        }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
