/*
 * Response message pairing an optional info id with a repeated list of item records. The id
 * follows the nullable-presence pattern, and the list is always allocated.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "CmdWorldBossGetBottomPrizeRes")]
public class CmdWorldBossGetBottomPrizeRes : IExtensible
{
    private int? _infoId;
    /// <summary>
    /// Allocated once and exposed without a setter, so callers add to this instance and
    /// deserialization appends into it. Merging a second read into the same object adds to the
    /// existing items.
    /// </summary>
    private readonly List<WorldBossItemInfo> _prizeItems = new List<WorldBossItemInfo>();
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name = "infoId", DataFormat = DataFormat.TwosComplement)]
    public int infoId
    {
        get
        {
            int? infoId = _infoId;
            return infoId.GetValueOrDefault();
        }
        set
        {
            _infoId = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified
    {
        get
        {
            return _infoId.HasValue;
        }
        set
        {
            // Only a change of state has an effect: true on an absent id stores 0, and false on a
            // present one clears it.
            if (value == !_infoId.HasValue)
            {
                _infoId = (value ? new int?(infoId) : ((int?)null));
            }
        }
    }

    private bool ShouldSerializeinfoId()
    {
        return infoIdSpecified;
    }

    private void ResetinfoId()
    {
        infoIdSpecified = false;
    }

    [ProtoMember(2, Name = "prizeItems", DataFormat = DataFormat.Default)]
    public List<WorldBossItemInfo> prizeItems => _prizeItems;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
