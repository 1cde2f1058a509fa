/*
 * Holds one row of a damage ranking as a protobuf-net message. Damage and role id are unsigned
 * 64-bit values, the name is raw bytes, occupation, level and head icon are numbers, and drop
 * items form a repeated list of item records. Numeric fields use nullable backing stores so that
 * absence differs from 0, the name uses null for absence, and the list is always allocated. The
 * Specified flags and the ShouldSerialize and Reset methods all act on those stores, so together
 * they decide which of the seven fields are written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto;

[Serializable]
[ProtoContract(Name = "WorldBossLastDmgRankEntry")]
public class WorldBossLastDmgRankEntry : IExtensible
{
    /// <summary>
    /// A ulong covers the full 64-bit range. A varint uses one byte per seven bits, so a damage of
    /// 1000000 takes three bytes and the largest value takes ten.
    /// </summary>
    private ulong? _dmg;
    private ulong? _roleId;
    /// <summary>
    /// Kept as bytes, so no text encoding is applied here. Null means absent, while an empty array
    /// is present and is written as a zero-length field.
    /// </summary>
    private byte[] _roleName;
    private uint? _occupation;
    private uint? _level;
    private readonly List<WorldBossItemInfo> _dropItems = new List<WorldBossItemInfo>();
    private int? _headIcon;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name = "dmg", DataFormat = DataFormat.TwosComplement)]
    public ulong dmg
    {
        get
        {
            ulong? num = _dmg;
            return num.GetValueOrDefault();
        }
        set
        {
            _dmg = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool dmgSpecified
    {
        get
        {
            return _dmg.HasValue;
        }
        set
        {
            if (value == !_dmg.HasValue)
            {
                _dmg = (value ? new ulong?(dmg) : ((ulong?)null));
            }
        }
    }

    private bool ShouldSerializedmg()
    {
        return dmgSpecified;
    }

    private void Resetdmg()
    {
        dmgSpecified = false;
    }

    [ProtoMember(2, IsRequired = false, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
    public ulong roleId
    {
        get
        {
            ulong? num = _roleId;
            return num.GetValueOrDefault();
        }
        set
        {
            _roleId = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
        get
        {
            return _roleId.HasValue;
        }
        set
        {
            if (value == !_roleId.HasValue)
            {
                _roleId = (value ? new ulong?(roleId) : ((ulong?)null));
            }
        }
    }

    private bool ShouldSerializeroleId()
    {
        return roleIdSpecified;
    }

    private void ResetroleId()
    {
        roleIdSpecified = false;
    }

    [ProtoMember(3, IsRequired = false, Name = "roleName", DataFormat = DataFormat.Default)]
    public byte[] roleName
    {
        get
        {
            return _roleName;
        }
        set
        {
            // Stores the caller's array reference, so later changes to that array show up in what
            // is serialized.
            _roleName = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool roleNameSpecified
    {
        get
        {
            return _roleName != null;
        }
        set
        {
            // An array has no default to fill in: setting true while null reassigns the same null,
            // so only assigning an array makes the name present. Setting false while set clears
            // it.
            if (value == (_roleName == null))
            {
                _roleName = (value ? roleName : ((byte[])null));
            }
        }
    }

    private bool ShouldSerializeroleName()
    {
        return roleNameSpecified;
    }

    private void ResetroleName()
    {
        roleNameSpecified = false;
    }

    [ProtoMember(4, IsRequired = false, Name = "occupation", DataFormat = DataFormat.TwosComplement)]
    public uint occupation
    {
        get
        {
            uint? num = _occupation;
            return num.GetValueOrDefault();
        }
        set
        {
            _occupation = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool occupationSpecified
    {
        get
        {
            return _occupation.HasValue;
        }
        set
        {
            if (value == !_occupation.HasValue)
            {
                _occupation = (value ? new uint?(occupation) : ((uint?)null));
            }
        }
    }

    private bool ShouldSerializeoccupation()
    {
        return occupationSpecified;
    }

    private void Resetoccupation()
    {
        occupationSpecified = false;
    }

    [ProtoMember(5, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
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
    /// Getter-only list of dropped items: it is never null, is filled by appending during reading,
    /// and is left out of the output when empty.
    /// </summary>
    [ProtoMember(6, Name = "dropItems", DataFormat = DataFormat.Default)]
    public List<WorldBossItemInfo> dropItems => _dropItems;

    /// <summary>
    /// Signed field 7; a negative icon value is sign-extended under TwosComplement and takes ten
    /// bytes.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = "headIcon", DataFormat = DataFormat.TwosComplement)]
    public int headIcon
    {
        get
        {
            int? num = _headIcon;
            return num.GetValueOrDefault();
        }
        set
        {
            _headIcon = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool headIconSpecified
    {
        get
        {
            return _headIcon.HasValue;
        }
        set
        {
            // Acts only on a change: true on an absent icon stores 0, and false on a present one
            // clears it.
            if (value == !_headIcon.HasValue)
            {
                _headIcon = (value ? new int?(headIcon) : ((int?)null));
            }
        }
    }

    private bool ShouldSerializeheadIcon()
    {
        return headIconSpecified;
    }

    private void ResetheadIcon()
    {
        headIconSpecified = false;
    }

    /// <summary>
    /// Exposes the lazily built store that keeps unknown fields across a read and a later write.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
