/*
 * Defines the protobuf-net message contracts for attribute traffic: request and response pairs,
 * plus notifications that carry base and PK attribute objects, hit and mana points, level and
 * occupation. Each scalar field sits in a nullable backing field, so a message can tell "not sent"
 * apart from "sent as zero". The public property hides that distinction by returning the type's
 * default, while a companion Specified property, a ShouldSerialize method and a Reset method
 * expose and clear the presence state. Every class implements IExtensible and keeps a lazily
 * created extension object, so fields with unknown tag numbers survive a read and rewrite. The
 * classes hold no logic beyond this, so wire behaviour depends entirely on the tag numbers and
 * data formats in the ProtoMember attributes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    /// <summary>
    /// The Name given to ProtoContract is the message name protobuf-net uses for its schema. The C#
    /// class name could change without affecting the binary encoding, but the tag numbers cannot.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdAttrBaseNtf")]
    public class CmdAttrBaseNtf : IExtensible
    {
        /// <summary>
        /// Reference-typed field where null means the field is absent, so no Specified flag is
        /// needed. On write a null attr is skipped, and on read a missing tag leaves it null.
        /// </summary>
        private DtoBaseAttr _attr = default(DtoBaseAttr);

        /// <summary>
        /// Tag 1 identifies this field on the wire, and changing it breaks compatibility with peers
        /// built from the same schema. DefaultValue(null) matches the initializer, so a freshly
        /// constructed message and an empty payload end up in the same state.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"attr", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public DtoBaseAttr attr
        {
            get { return _attr; }
            set { _attr = value; }
        }

        /// <summary>
        /// The explicit interface implementation keeps this method off the public surface;
        /// protobuf-net calls it to stash or retrieve unknown fields. With createIfMissing false it
        /// can return null when no unknown data was read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can create the extension and store it in
            // place when createIfMissing is true.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Holds the extension storage and stays null until protobuf-net needs it, so messages
        /// without unknown fields carry no extra allocation.
        /// </summary>
        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrPkNtf")]
    public class CmdAttrPkNtf : IExtensible
    {
        /// <summary>
        /// Same null-means-absent rule as the base attribute field, here for a different DTO type
        /// under the same tag 1.
        /// </summary>
        private DtoPkAttr _attr = default(DtoPkAttr);

        [ProtoMember(1, IsRequired = false, Name = @"attr", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public DtoPkAttr attr
        {
            get { return _attr; }
            set { _attr = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrAutoAssignPointsReq")]
    public class CmdAttrAutoAssignPointsReq : IExtensible
    {
        /// <summary>
        /// Null marks "not received or never set". Any assignment through isOpen, even 0, makes the
        /// field present and therefore serialized.
        /// </summary>
        private uint? _isOpen = default(uint?);

        /// <summary>
        /// TwosComplement selects plain varint encoding, so small values take one byte. A value of
        /// 0 that was set explicitly is still written, because presence, not value, decides.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"isOpen", DataFormat = DataFormat.TwosComplement)]
        public uint isOpen
        {
            // Reading an absent field yields 0, so this getter alone cannot tell "absent" from
            // "zero"; use isOpenSpecified for that.
            get { return _isOpen ?? default(uint); }
            set { _isOpen = value; }
        }

        /// <summary>
        /// XmlIgnore and Browsable(false) keep the presence flag out of XmlSerializer output and
        /// property grids, leaving only the value property visible there.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool isOpenSpecified
        {
            get { return _isOpen != null; }
            set
            {
                // The condition is true only when the requested state differs from the current
                // one, so setting true on a present field, or false on an absent one, does
                // nothing. Example: _isOpen is null and true is assigned; (null == null) equals
                // true, so _isOpen becomes isOpen, which reads 0, and the field is now present
                // with value 0. Assigning false afterwards sets it back to null.
                if (value == (_isOpen == null))
                    _isOpen = value ? isOpen : (uint?)null;
            }
        }

        /// <summary>
        /// protobuf-net finds this private method by its ShouldSerialize-plus-property-name pattern
        /// and skips the field when it returns false. Renaming the property without renaming this
        /// method silently changes what gets written.
        /// </summary>
        private bool ShouldSerializeisOpen()
        {
            return isOpenSpecified;
        }

        /// <summary>
        /// Found by the Reset-plus-property-name pattern. It clears presence by routing through the
        /// Specified setter, which nulls the backing field.
        /// </summary>
        private void ResetisOpen()
        {
            isOpenSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// Response mirror of the request: the same single isOpen field at tag 1 with identical
    /// presence handling, so a returned value keeps its zero-versus-absent distinction.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdAttrAutoAssignPointsRes")]
    public class CmdAttrAutoAssignPointsRes : IExtensible
    {
        private uint? _isOpen = default(uint?);

        [ProtoMember(1, IsRequired = false, Name = @"isOpen", DataFormat = DataFormat.TwosComplement)]
        public uint isOpen
        {
            get { return _isOpen ?? default(uint); }
            set { _isOpen = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool isOpenSpecified
        {
            get { return _isOpen != null; }
            set
            {
                if (value == (_isOpen == null))
                    _isOpen = value ? isOpen : (uint?)null;
            }
        }

        private bool ShouldSerializeisOpen()
        {
            return isOpenSpecified;
        }

        private void ResetisOpen()
        {
            isOpenSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrAllocPointReq")]
    public class CmdAttrAllocPointReq : IExtensible
    {
        /// <summary>
        /// Four independent optional fields follow, each with its own nullable backing store, so a
        /// request may carry any subset. An unset field is omitted entirely rather than sent as 0.
        /// </summary>
        private uint? _stre = default(uint?);

        [ProtoMember(1, IsRequired = false, Name = @"stre", DataFormat = DataFormat.TwosComplement)]
        public uint stre
        {
            get { return _stre ?? default(uint); }
            set { _stre = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool streSpecified
        {
            get { return _stre != null; }
            set
            {
                if (value == (_stre == null))
                    _stre = value ? stre : (uint?)null;
            }
        }

        private bool ShouldSerializestre()
        {
            return streSpecified;
        }

        private void Resetstre()
        {
            streSpecified = false;
        }

        /// <summary>
        /// Tags 1 to 4 for the four fields must stay distinct, since protobuf-net matches incoming
        /// values by tag, not by position in the class.
        /// </summary>
        private uint? _dext = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"dext", DataFormat = DataFormat.TwosComplement)]
        public uint dext
        {
            get { return _dext ?? default(uint); }
            set { _dext = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool dextSpecified
        {
            get { return _dext != null; }
            set
            {
                // Same toggle rule as the other Specified setters: marking dext present when it is
                // absent stores 0 rather than leaving it null.
                if (value == (_dext == null))
                    _dext = value ? dext : (uint?)null;
            }
        }

        private bool ShouldSerializedext()
        {
            return dextSpecified;
        }

        private void Resetdext()
        {
            dextSpecified = false;
        }

        private uint? _cons = default(uint?);

        [ProtoMember(3, IsRequired = false, Name = @"cons", DataFormat = DataFormat.TwosComplement)]
        public uint cons
        {
            get { return _cons ?? default(uint); }
            set { _cons = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool consSpecified
        {
            get { return _cons != null; }
            set
            {
                if (value == (_cons == null))
                    _cons = value ? cons : (uint?)null;
            }
        }

        private bool ShouldSerializecons()
        {
            return consSpecified;
        }

        private void Resetcons()
        {
            consSpecified = false;
        }

        private uint? _inte = default(uint?);

        [ProtoMember(4, IsRequired = false, Name = @"inte", DataFormat = DataFormat.TwosComplement)]
        public uint inte
        {
            get { return _inte ?? default(uint); }
            set { _inte = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool inteSpecified
        {
            get { return _inte != null; }
            set
            {
                if (value == (_inte == null))
                    _inte = value ? inte : (uint?)null;
            }
        }

        private bool ShouldSerializeinte()
        {
            return inteSpecified;
        }

        private void Resetinte()
        {
            inteSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// Carries no fields, so the message type alone conveys the reply. Unknown fields received from
    /// a peer are still kept in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdAttrAllocPointRes")]
    public class CmdAttrAllocPointRes : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrRoleHpNtf")]
    public class CmdAttrRoleHpNtf : IExtensible
    {
        /// <summary>
        /// roleId is a ulong, so its varint can need up to ten bytes for large values. Absence is
        /// tracked separately from 0.
        /// </summary>
        private ulong? _roleId = default(ulong?);

        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set
            {
                if (value == (_roleId == null))
                    _roleId = value ? roleId : (ulong?)null;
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

        /// <summary>
        /// curHp and maxHp are independent optional fields. Nothing here keeps curHp at or below
        /// maxHp, and either one may arrive without the other.
        /// </summary>
        private uint? _curHp = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"curHp", DataFormat = DataFormat.TwosComplement)]
        public uint curHp
        {
            get { return _curHp ?? default(uint); }
            set { _curHp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool curHpSpecified
        {
            get { return _curHp != null; }
            set
            {
                if (value == (_curHp == null))
                    _curHp = value ? curHp : (uint?)null;
            }
        }

        private bool ShouldSerializecurHp()
        {
            return curHpSpecified;
        }

        private void ResetcurHp()
        {
            curHpSpecified = false;
        }

        private uint? _maxHp = default(uint?);

        [ProtoMember(3, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
        public uint maxHp
        {
            get { return _maxHp ?? default(uint); }
            set { _maxHp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool maxHpSpecified
        {
            get { return _maxHp != null; }
            set
            {
                if (value == (_maxHp == null))
                    _maxHp = value ? maxHp : (uint?)null;
            }
        }

        private bool ShouldSerializemaxHp()
        {
            return maxHpSpecified;
        }

        private void ResetmaxHp()
        {
            maxHpSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrMonsterHpNtf")]
    public class CmdAttrMonsterHpNtf : IExtensible
    {
        /// <summary>
        /// Unlike the role messages, the identifier here is a uint rather than a ulong, still at
        /// tag 1.
        /// </summary>
        private uint? _monsterId = default(uint?);

        [ProtoMember(1, IsRequired = false, Name = @"monsterId", DataFormat = DataFormat.TwosComplement)]
        public uint monsterId
        {
            get { return _monsterId ?? default(uint); }
            set { _monsterId = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool monsterIdSpecified
        {
            get { return _monsterId != null; }
            set
            {
                if (value == (_monsterId == null))
                    _monsterId = value ? monsterId : (uint?)null;
            }
        }

        private bool ShouldSerializemonsterId()
        {
            return monsterIdSpecified;
        }

        private void ResetmonsterId()
        {
            monsterIdSpecified = false;
        }

        private uint? _curHp = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"curHp", DataFormat = DataFormat.TwosComplement)]
        public uint curHp
        {
            get { return _curHp ?? default(uint); }
            set { _curHp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool curHpSpecified
        {
            get { return _curHp != null; }
            set
            {
                if (value == (_curHp == null))
                    _curHp = value ? curHp : (uint?)null;
            }
        }

        private bool ShouldSerializecurHp()
        {
            return curHpSpecified;
        }

        private void ResetcurHp()
        {
            curHpSpecified = false;
        }

        private uint? _maxHp = default(uint?);

        [ProtoMember(3, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
        public uint maxHp
        {
            get { return _maxHp ?? default(uint); }
            set { _maxHp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool maxHpSpecified
        {
            get { return _maxHp != null; }
            set
            {
                if (value == (_maxHp == null))
                    _maxHp = value ? maxHp : (uint?)null;
            }
        }

        private bool ShouldSerializemaxHp()
        {
            return maxHpSpecified;
        }

        private void ResetmaxHp()
        {
            maxHpSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrRoleLevelNtf")]
    public class CmdAttrRoleLevelNtf : IExtensible
    {
        private ulong? _roleId = default(ulong?);

        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set
            {
                if (value == (_roleId == null))
                    _roleId = value ? roleId : (ulong?)null;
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

        /// <summary>
        /// Level is optional like the other scalars: a notice with levelSpecified false reads back
        /// level as 0.
        /// </summary>
        private uint? _level = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level ?? default(uint); }
            set { _level = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set
            {
                if (value == (_level == null))
                    _level = value ? level : (uint?)null;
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrChangeOccupationReq")]
    public class CmdAttrChangeOccupationReq : IExtensible
    {
        /// <summary>
        /// Signed int with TwosComplement, so a negative occupation is sign-extended to 64 bits and
        /// encoded as a ten-byte varint. Zero and positive values stay short.
        /// </summary>
        private int? _occupation = default(int?);

        [ProtoMember(1, IsRequired = false, Name = @"occupation", DataFormat = DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation ?? default(int); }
            set { _occupation = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool occupationSpecified
        {
            get { return _occupation != null; }
            set
            {
                if (value == (_occupation == null))
                    _occupation = value ? occupation : (int?)null;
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrChangeOccupationNtf")]
    public class CmdAttrChangeOccupationNtf : IExtensible
    {
        /// <summary>
        /// roleId is declared first but uses tag 2, while occupation below uses tag 1. The tags,
        /// not declaration order, define the layout, so these numbers must not be swapped to match
        /// the source order.
        /// </summary>
        private ulong? _roleId = default(ulong?);

        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set
            {
                if (value == (_roleId == null))
                    _roleId = value ? roleId : (ulong?)null;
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

        private int? _occupation = default(int?);

        /// <summary>
        /// Tag 1 matches the tag occupation uses in the change request, so the same value has the
        /// same field number in both messages.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"occupation", DataFormat = DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation ?? default(int); }
            set { _occupation = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool occupationSpecified
        {
            get { return _occupation != null; }
            set
            {
                if (value == (_occupation == null))
                    _occupation = value ? occupation : (int?)null;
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrRoleMpNtf")]
    public class CmdAttrRoleMpNtf : IExtensible
    {
        /// <summary>
        /// This message carries no role identifier, only current and maximum mana, each optional on
        /// its own.
        /// </summary>
        private uint? _curMp = default(uint?);

        [ProtoMember(1, IsRequired = false, Name = @"curMp", DataFormat = DataFormat.TwosComplement)]
        public uint curMp
        {
            get { return _curMp ?? default(uint); }
            set { _curMp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool curMpSpecified
        {
            get { return _curMp != null; }
            set
            {
                if (value == (_curMp == null))
                    _curMp = value ? curMp : (uint?)null;
            }
        }

        private bool ShouldSerializecurMp()
        {
            return curMpSpecified;
        }

        private void ResetcurMp()
        {
            curMpSpecified = false;
        }

        private uint? _maxMp = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"maxMp", DataFormat = DataFormat.TwosComplement)]
        public uint maxMp
        {
            get { return _maxMp ?? default(uint); }
            set { _maxMp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool maxMpSpecified
        {
            get { return _maxMp != null; }
            set
            {
                if (value == (_maxMp == null))
                    _maxMp = value ? maxMp : (uint?)null;
            }
        }

        private bool ShouldSerializemaxMp()
        {
            return maxMpSpecified;
        }

        private void ResetmaxMp()
        {
            maxMpSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// The request and response for resetting points are both empty; as with the allocation
    /// response, the message type is the whole payload.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdAttrResetPointReq")]
    public class CmdAttrResetPointReq : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"CmdAttrResetPointRes")]
    public class CmdAttrResetPointRes : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// As in every class here, the extension field is private and reached only through the
        /// IExtensible method, so unknown data round-trips without being exposed as a property.
        /// </summary>
        private IExtension extensionObject;
    }
}
