/*
 * Describes one entry of the temporary bag as protobuf fields 1 to 4: an item id, a count, a bound
 * flag and a position. Its first three fields match ItemBase in number and type, so those fields
 * encode identically, and it adds pos as field 4. Each field keeps a nullable backing value so the
 * serializer writes only assigned fields, while getters give 0 or false for missing ones.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TempItemBag")]
    public class TempItemBag : global::ProtoBuf.IExtensible
    {
        private int? _infoId;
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
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (int?)null;
            }
        }
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;

        /// <summary>
        /// count is unsigned, so it never goes below 0; an absent count also reads as 0, which
        /// countSpecified tells apart.
        /// </summary>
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
                // With _bound null, boundSpecified = true stores false and the flag is then sent;
                // boundSpecified = false clears it so it is omitted.
                if (value == (_bound == null))
                    _bound = value ? this.bound : (bool?)null;
            }
        }
        private bool ShouldSerializebound() => boundSpecified;
        private void Resetbound() => boundSpecified = false;

        private uint? _pos;
        /// <summary>
        /// pos is field 4; an absent pos reads as 0, so check posSpecified before treating 0 as a
        /// real position.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// Keeps fields not declared here, such as numbers above 4, so a reader built against these
        /// four fields passes them through when re-serializing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
