/*
 * Defines the protobuf-net message contracts for fashion lists, fashion updates, equip and
 * appearance-change requests and responses, role appearance notices, charm values and friend data.
 * Every optional scalar is kept in a nullable backing field, so a field that was never set can be
 * told apart from one set to zero. The public getter hides that difference by returning the type's
 * default. The matching Specified property reports presence, and protobuf-net calls the private
 * ShouldSerialize and Reset methods by naming convention to decide whether to write a field and
 * how to clear it. Each class keeps an extension object that carries fields the contract does not
 * declare.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{

    /// <summary>
    /// Holds a repeated FashionItem list as field 1 and four optional uint fields numbered 2 to 5,
    /// each following the same nullable presence pattern.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdFashionFashionListNtf")]
    public class CmdFashionFashionListNtf : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The list is readonly and created with the object, so items is never null.
        /// Deserialization must add to this instance because the property has no setter. An empty
        /// list writes no field-1 entries at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FashionItem> _items = new global::System.Collections.Generic.List<FashionItem>();

        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FashionItem> items => _items;

        /// <summary>
        /// Null means the field was absent on the wire or never assigned, which differs from an
        /// explicit 0.
        /// </summary>
        private uint? _charmValue;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"charmValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint charmValue
        {
            // An absent value reads as 0, so the getter alone cannot tell absence from zero; check
            // charmValueSpecified for that.
            get => _charmValue ?? default(uint);
            // Any assignment, including 0, makes the field present, so it will then be serialized.
            set => _charmValue = value;
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool charmValueSpecified
        {
            get => _charmValue != null;
            set
            {
                // The setter acts only when the requested state differs from the current one. For
                // example, with _charmValue null, setting true gives true == true, so it stores
                // this.charmValue, which is 0. With _charmValue 7, setting true compares true to
                // false and leaves 7 untouched. Setting false on a present value clears it to
                // null.
                if (value == (_charmValue == null))
                    _charmValue = value ? this.charmValue : (uint?)null;
            }
        }

        /// <summary>
        /// protobuf-net finds this method by its name and skips field 2 when it returns false.
        /// </summary>
        private bool ShouldSerializecharmValue() => charmValueSpecified;

        /// <summary>
        /// Called by the serializer's reset convention; it returns the field to the absent state
        /// rather than storing 0.
        /// </summary>
        private void ResetcharmValue() => charmValueSpecified = false;

        /// <summary>
        /// Field 3 follows the same nullable presence rules as charmValue.
        /// </summary>
        private uint? _charmId;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"charmId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint charmId
        {
            get => _charmId ?? default(uint);
            set => _charmId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool charmIdSpecified
        {
            get => _charmId != null;
            set
            {
                if (value == (_charmId == null))
                    _charmId = value ? this.charmId : (uint?)null;
            }
        }

        private bool ShouldSerializecharmId() => charmIdSpecified;

        private void ResetcharmId() => charmIdSpecified = false;

        /// <summary>
        /// Field 4 uses the same presence pattern, so reading equipid on an absent field yields 0.
        /// </summary>
        private uint? _equipid;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"equipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint equipid
        {
            get => _equipid ?? default(uint);
            set => _equipid = value;
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool equipidSpecified
        {
            get => _equipid != null;
            set
            {
                if (value == (_equipid == null))
                    _equipid = value ? this.equipid : (uint?)null;
            }
        }

        private bool ShouldSerializeequipid() => equipidSpecified;

        private void Resetequipid() => equipidSpecified = false;

        /// <summary>
        /// Field 5 is stored as nullable so that an explicit 0 still round-trips as present.
        /// </summary>
        private uint? _appearanceid;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"appearanceid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint appearanceid
        {
            get => _appearanceid ?? default(uint);
            set => _appearanceid = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool appearanceidSpecified
        {
            get => _appearanceid != null;
            set
            {
                if (value == (_appearanceid == null))
                    _appearanceid = value ? this.appearanceid : (uint?)null;
            }
        }

        private bool ShouldSerializeappearanceid() => appearanceidSpecified;

        private void Resetappearanceid() => appearanceidSpecified = false;

        /// <summary>
        /// Storage for unknown fields read from the wire. It stays null until something asks for
        /// it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to protobuf-net's helper, which allocates the extension storage through the
        /// ref field only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds an actType code as a plain uint together with an optional FashionItem reference.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdFashionFashionUpdateNtf")]
    public class CmdFashionFashionUpdateNtf : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Stored as uint rather than as the nested ActType enum, so values outside 1 to 3 pass
        /// through unchanged. Cast to ActType before comparing against its members.
        /// </summary>
        private uint? _actType;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"actType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actType
        {
            get => _actType ?? default(uint);
            set => _actType = value;
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool actTypeSpecified
        {
            get => _actType != null;
            set
            {
                if (value == (_actType == null))
                    _actType = value ? this.actType : (uint?)null;
            }
        }

        private bool ShouldSerializeactType() => actTypeSpecified;

        private void ResetactType() => actTypeSpecified = false;
        /// <summary>
        /// A message-typed field has no Specified flag. Presence is simply whether the reference is
        /// non-null.
        /// </summary>
        private FashionItem _item;

        /// <summary>
        /// DefaultValue(null) together with a null reference means field 2 is left out when item
        /// was never assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FashionItem item
        {
            get => _item;
            set => _item = value;
        }

        /// <summary>
        /// Numbering starts at 1 with no zero member, so the default actType of 0 matches none of
        /// these names.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ActType")]
        public enum ActType
        {
            [global::ProtoBuf.ProtoEnum(Name = @"Expired", Value = 1)]
            Expired = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"ConditionGet", Value = 2)]
            ConditionGet = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Active", Value = 3)]
            Active = 3,
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A request carrying one optional fashionId. An unset id reads as 0 but is not written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdFashionEquipReq")]
    public class CmdFashionEquipReq : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Nullable, so a deliberate 0 can still be sent by assigning it.
        /// </summary>
        private uint? _fashionId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fashionId
        {
            get => _fashionId ?? default(uint);
            set => _fashionId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool fashionIdSpecified
        {
            get => _fashionId != null;
            set
            {
                if (value == (_fashionId == null))
                    _fashionId = value ? this.fashionId : (uint?)null;
            }
        }

        private bool ShouldSerializefashionId() => fashionIdSpecified;

        private void ResetfashionId() => fashionIdSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same shape as CmdFashionEquipReq, with fashionId as field 1. A response that omits the field
    /// reads back as 0 with fashionIdSpecified false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdFashionEquipRes")]
    public class CmdFashionEquipRes : global::ProtoBuf.IExtensible
    {

        private uint? _fashionId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fashionId
        {
            get => _fashionId ?? default(uint);
            set => _fashionId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool fashionIdSpecified
        {
            get => _fashionId != null;
            set
            {
                if (value == (_fashionId == null))
                    _fashionId = value ? this.fashionId : (uint?)null;
            }
        }

        private bool ShouldSerializefashionId() => fashionIdSpecified;

        private void ResetfashionId() => fashionIdSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Another single-field message; its wire layout is the same as the equip request, and only the
    /// contract name differs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdFashionAppearanceChangeReq")]
    public class CmdFashionAppearanceChangeReq : global::ProtoBuf.IExtensible
    {

        private uint? _fashionId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fashionId
        {
            get => _fashionId ?? default(uint);
            set => _fashionId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool fashionIdSpecified
        {
            get => _fashionId != null;
            set
            {
                if (value == (_fashionId == null))
                    _fashionId = value ? this.fashionId : (uint?)null;
            }
        }

        private bool ShouldSerializefashionId() => fashionIdSpecified;

        private void ResetfashionId() => fashionIdSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Mirrors CmdFashionAppearanceChangeReq field for field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdFashionAppearanceChangeRes")]
    public class CmdFashionAppearanceChangeRes : global::ProtoBuf.IExtensible
    {

        private uint? _fashionId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fashionId
        {
            get => _fashionId ?? default(uint);
            set => _fashionId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool fashionIdSpecified
        {
            get => _fashionId != null;
            set
            {
                if (value == (_fashionId == null))
                    _fashionId = value ? this.fashionId : (uint?)null;
            }
        }

        private bool ShouldSerializefashionId() => fashionIdSpecified;

        private void ResetfashionId() => fashionIdSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a 64-bit roleId as field 1 with a 32-bit fashionId as field 2, both optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdFashionRoleAppearanceNtf")]
    public class CmdFashionRoleAppearanceNtf : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// ulong with TwosComplement is written as a plain varint, so large ids take up to ten
        /// bytes.
        /// </summary>
        private ulong? _roleId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong roleId
        {
            get => _roleId ?? default(ulong);
            set => _roleId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get => _roleId != null;
            set
            {
                // Same state-change rule as the other Specified setters, except the cast target is
                // ulong? to match the backing field.
                if (value == (_roleId == null))
                    _roleId = value ? this.roleId : (ulong?)null;
            }
        }

        private bool ShouldSerializeroleId() => roleIdSpecified;

        private void ResetroleId() => roleIdSpecified = false;

        private uint? _fashionId;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fashionId
        {
            get => _fashionId ?? default(uint);
            set => _fashionId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool fashionIdSpecified
        {
            get => _fashionId != null;
            set
            {
                if (value == (_fashionId == null))
                    _fashionId = value ? this.fashionId : (uint?)null;
            }
        }

        private bool ShouldSerializefashionId() => fashionIdSpecified;

        private void ResetfashionId() => fashionIdSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries two optional uint fields, value and nowId.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdFashionCharmValueNtf")]
    public class CmdFashionCharmValueNtf : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// This backing field shares its name with the property apart from the underscore; the
        /// property itself is named value, which collides with the setter keyword.
        /// </summary>
        private uint? _value;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint value
        {
            get => _value ?? default(uint);
            // Here value is the setter's implicit parameter, not the property, so this assigns the
            // incoming number.
            set => _value = value;
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool valueSpecified
        {
            get => _value != null;
            set
            {
                // Inside this setter value is the bool parameter, which is why the property has to
                // be read as this.value. Dropping this. would store the flag instead of the
                // number.
                if (value == (_value == null))
                    _value = value ? this.value : (uint?)null;
            }
        }

        private bool ShouldSerializevalue() => valueSpecified;

        /// <summary>
        /// Clears field 1 back to absent through the Specified setter, so it will not be
        /// serialized.
        /// </summary>
        private void Resetvalue() => valueSpecified = false;

        /// <summary>
        /// Field 2, optional, with the same nullable presence handling as value.
        /// </summary>
        private uint? _nowId;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nowId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint nowId
        {
            get => _nowId ?? default(uint);
            set => _nowId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool nowIdSpecified
        {
            get => _nowId != null;
            set
            {
                if (value == (_nowId == null))
                    _nowId = value ? this.nowId : (uint?)null;
            }
        }

        private bool ShouldSerializenowId() => nowIdSpecified;

        private void ResetnowId() => nowIdSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A record with nine optional fields numbered 1 to 9, mixing ulong, byte[], bool, uint and
    /// int.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendData")]
    public class FriendData : global::ProtoBuf.IExtensible
    {

        private ulong? _roleId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong roleId
        {
            get => _roleId ?? default(ulong);
            set => _roleId = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get => _roleId != null;
            set
            {
                if (value == (_roleId == null))
                    _roleId = value ? this.roleId : (ulong?)null;
            }
        }

        private bool ShouldSerializeroleId() => roleIdSpecified;

        private void ResetroleId() => roleIdSpecified = false;

        /// <summary>
        /// Kept as raw bytes; no text encoding or decoding is applied in this class.
        /// </summary>
        private byte[] _name;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            // default(byte[]) is null, so the getter returns the stored reference or null. Unlike
            // the numeric fields, it never substitutes a default value.
            get => _name ?? default(byte[]);
            set => _name = value;
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get => _name != null;
            set
            {
                // For byte[] fields, setting the flag true while _name is null stores this.name,
                // which is itself null, so the field stays absent. Presence comes only from
                // assigning a non-null array. An empty array does count as present and is written
                // as a zero-length field.
                if (value == (_name == null))
                    _name = value ? this.name : (byte[])null;
            }
        }

        private bool ShouldSerializename() => nameSpecified;

        private void Resetname() => nameSpecified = false;

        /// <summary>
        /// bool? keeps absent apart from false. On the wire the value is written as a varint 0 or
        /// 1.
        /// </summary>
        private bool? _online;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool online
        {
            // An absent online reads as false, the same as an explicit false.
            get => _online ?? default(bool);
            set => _online = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool onlineSpecified
        {
            get => _online != null;
            set
            {
                if (value == (_online == null))
                    _online = value ? this.online : (bool?)null;
            }
        }

        private bool ShouldSerializeonline() => onlineSpecified;

        private void Resetonline() => onlineSpecified = false;

        /// <summary>
        /// Field 4 follows the same byte[] presence rule as name: non-null means present, even when
        /// the array is empty.
        /// </summary>
        private byte[] _guildName;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] guildName
        {
            get => _guildName ?? default(byte[]);
            set => _guildName = value;
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildNameSpecified
        {
            get => _guildName != null;
            set
            {
                if (value == (_guildName == null))
                    _guildName = value ? this.guildName : (byte[])null;
            }
        }

        private bool ShouldSerializeguildName() => guildNameSpecified;

        private void ResetguildName() => guildNameSpecified = false;

        /// <summary>
        /// Field 5, a uint code stored as nullable so that 0 can be sent explicitly.
        /// </summary>
        private uint? _occupation;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint occupation
        {
            get => _occupation ?? default(uint);
            set => _occupation = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool occupationSpecified
        {
            get => _occupation != null;
            set
            {
                if (value == (_occupation == null))
                    _occupation = value ? this.occupation : (uint?)null;
            }
        }

        private bool ShouldSerializeoccupation() => occupationSpecified;

        private void Resetoccupation() => occupationSpecified = false;

        /// <summary>
        /// Field 6; an absent level reads as 0.
        /// </summary>
        private uint? _level;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get => _level ?? default(uint);
            set => _level = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
            get => _level != null;
            set
            {
                if (value == (_level == null))
                    _level = value ? this.level : (uint?)null;
            }
        }

        private bool ShouldSerializelevel() => levelSpecified;

        private void Resetlevel() => levelSpecified = false;

        /// <summary>
        /// Field 7, an optional uint with the standard presence pattern.
        /// </summary>
        private uint? _lastChat;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"lastChat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastChat
        {
            get => _lastChat ?? default(uint);
            set => _lastChat = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastChatSpecified
        {
            get => _lastChat != null;
            set
            {
                if (value == (_lastChat == null))
                    _lastChat = value ? this.lastChat : (uint?)null;
            }
        }

        private bool ShouldSerializelastChat() => lastChatSpecified;

        private void ResetlastChat() => lastChatSpecified = false;

        /// <summary>
        /// A signed int with TwosComplement. A negative value such as -1 is sign-extended and
        /// written as a ten-byte varint, while small positive values fit in one byte.
        /// </summary>
        private int? _headIcon;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int headIcon
        {
            get => _headIcon ?? default(int);
            set => _headIcon = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool headIconSpecified
        {
            get => _headIcon != null;
            set
            {
                // The cast to int? matches the signed backing field; otherwise the logic is the
                // same as the other presence setters.
                if (value == (_headIcon == null))
                    _headIcon = value ? this.headIcon : (int?)null;
            }
        }

        private bool ShouldSerializeheadIcon() => headIconSpecified;

        private void ResetheadIcon() => headIconSpecified = false;

        /// <summary>
        /// Field 9, a signed int encoded the same way as headIcon, so negative values also take ten
        /// bytes.
        /// </summary>
        private int? _viplevel;

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int viplevel
        {
            get => _viplevel ?? default(int);
            set => _viplevel = value;
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool viplevelSpecified
        {
            get => _viplevel != null;
            set
            {
                if (value == (_viplevel == null))
                    _viplevel = value ? this.viplevel : (int?)null;
            }
        }

        private bool ShouldSerializeviplevel() => viplevelSpecified;

        private void Resetviplevel() => viplevelSpecified = false;

        /// <summary>
        /// Holds unknown fields for FriendData, so data from a sender with extra fields is kept
        /// across a read and write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
