/*
 * Represents one buff as a protobuf-net message with four optional unsigned fields, each kept in a
 * nullable backing store so that an absent value differs from 0. Getters map absence to 0 and
 * setters mark the field present. The Specified flag, ShouldSerialize and Reset members all read
 * or clear that same store, so the nullables alone decide which fields are written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "BuffData")]
public class BuffData : IExtensible
{
    /// <summary>
    /// Null means insId was never set or has been cleared. Assigning 0 still makes it present and
    /// written, although the getter returns 0 in both cases.
    /// </summary>
    private ulong? _insId;
    private uint? _buffId;
    private uint? _level;
    private uint? _time;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name = "insId", DataFormat = DataFormat.TwosComplement)]
    public ulong insId
    {
        get
        {
            ulong? num = _insId;
            return num.GetValueOrDefault();
        }
        set
        {
            _insId = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool insIdSpecified
    {
        get
        {
            return _insId.HasValue;
        }
        set
        {
            // Acts only when the state changes: true on an absent field stores the getter's 0, and
            // false on a present one drops the value. Repeating the current state does nothing.
            if (value == !_insId.HasValue)
            {
                _insId = (value ? new ulong?(insId) : ((ulong?)null));
            }
        }
    }

    /// <summary>
    /// protobuf-net pairs this with insId by name, so field 1 is written only while the backing
    /// value is present.
    /// </summary>
    private bool ShouldSerializeinsId()
    {
        return insIdSpecified;
    }

    private void ResetinsId()
    {
        insIdSpecified = false;
    }

    [ProtoMember(2, IsRequired = false, Name = "buffId", DataFormat = DataFormat.TwosComplement)]
    public uint buffId
    {
        get
        {
            uint? num = _buffId;
            return num.GetValueOrDefault();
        }
        set
        {
            _buffId = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool buffIdSpecified
    {
        get
        {
            return _buffId.HasValue;
        }
        set
        {
            if (value == !_buffId.HasValue)
            {
                _buffId = (value ? new uint?(buffId) : ((uint?)null));
            }
        }
    }

    private bool ShouldSerializebuffId()
    {
        return buffIdSpecified;
    }

    private void ResetbuffId()
    {
        buffIdSpecified = false;
    }

    [ProtoMember(3, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
    public uint level
    {
        get
        {
            uint? num = _level;
            return num.GetValueOrDefault();
        }
        set
        {
            _level = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
        get
        {
            return _level.HasValue;
        }
        set
        {
            if (value == !_level.HasValue)
            {
                _level = (value ? new uint?(level) : ((uint?)null));
            }
        }
    }

    private bool ShouldSerializelevel()
    {
        return levelSpecified;
    }

    private void Resetlevel()
    {
        levelSpecified = false;
    }

    /// <summary>
    /// Unsigned values are written as a plain varint: a time of 300 becomes the two bytes AC 02
    /// after the tag, and an absent time adds no bytes.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = "time", DataFormat = DataFormat.TwosComplement)]
    public uint time
    {
        get
        {
            uint? num = _time;
            return num.GetValueOrDefault();
        }
        set
        {
            _time = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
        get
        {
            return _time.HasValue;
        }
        set
        {
            if (value == !_time.HasValue)
            {
                _time = (value ? new uint?(time) : ((uint?)null));
            }
        }
    }

    private bool ShouldSerializetime()
    {
        return timeSpecified;
    }

    private void Resettime()
    {
        timeSpecified = false;
    }

    /// <summary>
    /// Hands protobuf-net a store, created on demand, for fields this class does not declare, so
    /// those fields survive a read and a later write.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
