/*
 * Describes one item as an optional signed id, an unsigned count and a bound flag, each written as
 * a numbered protobuf field only when present. Presence lives in the nullable backing fields. The
 * plain getters return 0 or false when a field is absent, so callers that must tell a missing
 * value from a real zero read the matching Specified property.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemBase")]
    public class ItemBase : global::ProtoBuf.IExtensible
    {
        private int? _infoId;
        /// <summary>
        /// TwosComplement writes an int as a plain varint, so a negative infoId takes ten bytes on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set
            {
                // Setting infoIdSpecified true on an unset field stores 0; setting it false drops
                // a stored value; a call matching the current state does nothing.
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (int?)null;
            }
        }
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;

        private uint? _count;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count
        {
            get { return _count ?? default(uint); }
            set { _count = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool countSpecified
        {
            get { return _count != null; }
            set
            {
                if (value == (_count == null))
                    _count = value ? this.count : (uint?)null;
            }
        }
        private bool ShouldSerializecount() => countSpecified;
        private void Resetcount() => countSpecified = false;

        private bool? _bound;
        /// <summary>
        /// The default format encodes bool as a varint 0 or 1; because presence is tracked, an
        /// explicitly assigned false is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"bound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bound
        {
            get { return _bound ?? default(bool); }
            set { _bound = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool boundSpecified
        {
            get { return _bound != null; }
            set
            {
                if (value == (_bound == null))
                    _bound = value ? this.bound : (bool?)null;
            }
        }
        private bool ShouldSerializebound() => boundSpecified;
        private void Resetbound() => boundSpecified = false;

        /// <summary>
        /// Created only when the serializer asks with createIfMissing true; it keeps unknown fields
        /// for round-tripping.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
