/*
 * Response message with an optional info id and a repeated list of damage-rank entries; each entry
 * is a nested message written length-delimited under field 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "CmdWorldBossLastDmgRankRes")]
public class CmdWorldBossLastDmgRankRes : IExtensible
{
    private int? _infoId;
    /// <summary>
    /// Never null and never replaced. Entries go on the wire in list order, and an empty list adds
    /// no bytes.
    /// </summary>
    private readonly List<WorldBossLastDmgRankEntry> _dmgRankList = new List<WorldBossLastDmgRankEntry>();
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
            // Compares the requested flag with absence: true on a missing id fills in 0, and false
            // on a present one clears it. Repeating the current state does nothing.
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

    [ProtoMember(2, Name = "dmgRankList", DataFormat = DataFormat.Default)]
    public List<WorldBossLastDmgRankEntry> dmgRankList => _dmgRankList;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
