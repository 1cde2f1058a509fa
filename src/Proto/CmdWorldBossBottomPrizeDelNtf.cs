/*
 * Notification message carrying one optional signed boss id, stored as a nullable so that absence
 * differs from zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "CmdWorldBossBottomPrizeDelNtf")]
public class CmdWorldBossBottomPrizeDelNtf : IExtensible
{
    /// <summary>
    /// A negative bossId is sign-extended to 64 bits under TwosComplement, so -1 takes ten varint
    /// bytes rather than one. An absent id writes nothing.
    /// </summary>
    private int? _bossId;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name = "bossId", DataFormat = DataFormat.TwosComplement)]
    public int bossId
    {
        get
        {
            int? bossId = _bossId;
            return bossId.GetValueOrDefault();
        }
        set
        {
            _bossId = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool bossIdSpecified
    {
        get
        {
            return _bossId.HasValue;
        }
        set
        {
            // Setting true on an absent id stores 0 and makes it present; setting false clears it.
            if (value == !_bossId.HasValue)
            {
                _bossId = (value ? new int?(bossId) : ((int?)null));
            }
        }
    }

    private bool ShouldSerializebossId()
    {
        return bossIdSpecified;
    }

    private void ResetbossId()
    {
        bossIdSpecified = false;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
