/*
 * Declares four message contracts. One request carries occ, pos, reGemId and a repeated lockAttrs
 * list, and a second carries only occ and pos. A third request carries a list of positions and a
 * list of 64-bit item ids, and a response declares no fields. Scalars follow the nullable-backing
 * pattern, so absent and zero stay distinct, while repeated fields are getter-only lists that
 * deserialization fills in place. Each class keeps an extension object so fields not declared here
 * survive a read and a re-write.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemUseReGemReq")]
    public class CmdItemUseReGemReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three scalars of this request start null, so a freshly built instance writes no
        /// scalar fields until each property is assigned.
        /// </summary>
        private uint? _occ;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint occ
        {
            get { return _occ ?? default(uint); }
            set { _occ = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool occSpecified
        {
            get { return _occ != null; }
            set
            {
                // Example: with _occ null, occSpecified = true stores 0 and occ is then sent as 0;
                // occSpecified = false afterwards restores null and drops field 1.
                if (value == (_occ == null))
                    _occ = value ? this.occ : (uint?)null;
            }
        }
        /// <summary>
        /// protobuf-net finds these through their names to gate writing field 1 and to reset it;
        /// the occSpecified setter does the actual work.
        /// </summary>
        private bool ShouldSerializeocc() => occSpecified;
        private void Resetocc() => occSpecified = false;

        private uint? _pos;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set
            {
                if (value == (_pos == null))
                    _pos = value ? this.pos : (uint?)null;
            }
        }
        private bool ShouldSerializepos() => posSpecified;
        private void Resetpos() => posSpecified = false;

        /// <summary>
        /// reGemId is field 3; reading an absent field gives 0, so check reGemIdSpecified before
        /// treating 0 as a real value.
        /// </summary>
        private uint? _reGemId;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"reGemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reGemId
        {
            get { return _reGemId ?? default(uint); }
            set { _reGemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reGemIdSpecified
        {
            get { return _reGemId != null; }
            set
            {
                if (value == (_reGemId == null))
                    _reGemId = value ? this.reGemId : (uint?)null;
            }
        }
        private bool ShouldSerializereGemId() => reGemIdSpecified;
        private void ResetreGemId() => reGemIdSpecified = false;

        /// <summary>
        /// Field 4 repeats once per entry, in list order; the list is never null and has no setter,
        /// so callers add to it rather than assign a new one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _lockAttrs = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = @"lockAttrs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> lockAttrs
        {
            get { return _lockAttrs; }
        }

        /// <summary>
        /// Stays null until the serializer meets unknown fields or asks for it with createIfMissing
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Uses field numbers 1 and 2 for occ and pos with the same types as the request above, so both
    /// encode those values identically.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemReAttrConfirmReq")]
    public class CmdItemReAttrConfirmReq : global::ProtoBuf.IExtensible
    {
        private uint? _occ;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint occ
        {
            get { return _occ ?? default(uint); }
            set { _occ = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool occSpecified
        {
            get { return _occ != null; }
            set
            {
                if (value == (_occ == null))
                    _occ = value ? this.occ : (uint?)null;
            }
        }
        private bool ShouldSerializeocc() => occSpecified;
        private void Resetocc() => occSpecified = false;

        private uint? _pos;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set
            {
                if (value == (_pos == null))
                    _pos = value ? this.pos : (uint?)null;
            }
        }
        private bool ShouldSerializepos() => posSpecified;
        private void Resetpos() => posSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemArchangelEquipRecoverReq")]
    public class CmdItemArchangelEquipRecoverReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The two repeated fields are independent. The class does not check that poses and itemIds
        /// have equal lengths, so any pairing by index rests on the code that builds and reads the
        /// message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _poses = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"poses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> poses
        {
            get { return _poses; }
        }

        /// <summary>
        /// A ulong with TwosComplement is a plain varint, taking up to ten bytes for large ids.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _itemIds = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"itemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> itemIds
        {
            get { return _itemIds; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// No declared fields: a serialized instance is empty unless the extension object holds
    /// preserved unknown fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemArchangelEquipRecoverRes")]
    public class CmdItemArchangelEquipRecoverRes : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
