/*
 * Request message holding one optional signed info id, with a nullable backing field and a
 * Specified flag and ShouldSerialize/Reset pair over it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "CmdWorldBossLastDmgRankReq")]
public class CmdWorldBossLastDmgRankReq : IExtensible
{
    /// <summary>
    /// Assigning infoId makes it present even when the value is 0. Only infoIdSpecified = false or
    /// ResetinfoId returns it to null and drops field 1 from the output.
    /// </summary>
    private int? _infoId;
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

    /// <summary>
    /// Returns the lazily created store of unknown fields, so protobuf-net can carry them through a
    /// read and a rewrite.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
