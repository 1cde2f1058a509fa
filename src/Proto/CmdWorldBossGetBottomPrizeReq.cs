/*
 * Request message carrying one optional signed info id; the nullable backing field decides whether
 * field 1 is sent at all.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "CmdWorldBossGetBottomPrizeReq")]
public class CmdWorldBossGetBottomPrizeReq : IExtensible
{
    /// <summary>
    /// If infoId is never set, the message is empty; reading it back gives 0 with infoIdSpecified
    /// false, which is how it differs from an explicit 0.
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

    /// <summary>
    /// Named so that protobuf-net pairs it with infoId. It and ResetinfoId both go through the
    /// Specified flag, so they always agree with the property.
    /// </summary>
    private bool ShouldSerializeinfoId()
    {
        return infoIdSpecified;
    }

    private void ResetinfoId()
    {
        infoIdSpecified = false;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
