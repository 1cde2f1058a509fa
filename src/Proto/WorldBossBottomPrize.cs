/*
 * Describes one bottom-prize record as a protobuf-net message with three optional numeric fields:
 * two signed ids and an unsigned time value. Each field lives in a nullable backing store; the
 * getter maps absence to 0 and the setter marks presence. The Specified, ShouldSerialize and Reset
 * members all read or clear that store, so the serializer writes only fields that were set.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "WorldBossBottomPrize")]
public class WorldBossBottomPrize : IExtensible
{
    /// <summary>
    /// Signed and TwosComplement-encoded: 5 takes one varint byte, while -5 is sign-extended and
    /// takes ten.
    /// </summary>
    private int? _bossId;
    private int? _bottomPrizeId;
    /// <summary>
    /// Unsigned, so values up to 4294967295 fit. An explicitly set 0 is still present and is
    /// written as a single zero byte after the tag.
    /// </summary>
    private uint? _lastGainPrizeTime;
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

    [ProtoMember(2, IsRequired = false, Name = "bottomPrizeId", DataFormat = DataFormat.TwosComplement)]
    public int bottomPrizeId
    {
        get
        {
            int? bottomPrizeId = _bottomPrizeId;
            return bottomPrizeId.GetValueOrDefault();
        }
        set
        {
            _bottomPrizeId = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool bottomPrizeIdSpecified
    {
        get
        {
            return _bottomPrizeId.HasValue;
        }
        set
        {
            // True while absent stores the current getter value, 0; false while present discards
            // the id.
            if (value == !_bottomPrizeId.HasValue)
            {
                _bottomPrizeId = (value ? new int?(bottomPrizeId) : ((int?)null));
            }
        }
    }

    private bool ShouldSerializebottomPrizeId()
    {
        return bottomPrizeIdSpecified;
    }

    private void ResetbottomPrizeId()
    {
        bottomPrizeIdSpecified = false;
    }

    [ProtoMember(3, IsRequired = false, Name = "lastGainPrizeTime", DataFormat = DataFormat.TwosComplement)]
    public uint lastGainPrizeTime
    {
        get
        {
            uint? num = _lastGainPrizeTime;
            return num.GetValueOrDefault();
        }
        set
        {
            _lastGainPrizeTime = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool lastGainPrizeTimeSpecified
    {
        get
        {
            return _lastGainPrizeTime.HasValue;
        }
        set
        {
            if (value == !_lastGainPrizeTime.HasValue)
            {
                _lastGainPrizeTime = (value ? new uint?(lastGainPrizeTime) : ((uint?)null));
            }
        }
    }

    /// <summary>
    /// protobuf-net matches this to lastGainPrizeTime by name, so an unset time is left out of the
    /// output.
    /// </summary>
    private bool ShouldSerializelastGainPrizeTime()
    {
        return lastGainPrizeTimeSpecified;
    }

    private void ResetlastGainPrizeTime()
    {
        lastGainPrizeTimeSpecified = false;
    }

    /// <summary>
    /// Gives protobuf-net the store for fields this class does not declare; the store is created
    /// only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
