/*
 * Notification message whose only field is a repeated list of bottom-prize records.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "CmdWorldBossBottomPrizeListNtf")]
public class CmdWorldBossBottomPrizeListNtf : IExtensible
{
    /// <summary>
    /// Readonly and getter-only, so the list is never null; reading appends into it, and an empty
    /// list writes no field 1.
    /// </summary>
    private readonly List<WorldBossBottomPrize> _prizeList = new List<WorldBossBottomPrize>();
    private IExtension extensionObject;

    [ProtoMember(1, Name = "prizeList", DataFormat = DataFormat.Default)]
    public List<WorldBossBottomPrize> prizeList => _prizeList;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
