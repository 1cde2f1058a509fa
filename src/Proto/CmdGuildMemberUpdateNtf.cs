/*
 * Defines a protobuf-net message that pairs a member id and an attribute id with two optional
 * value slots: an unsigned integer at tag 3 and a byte array at tag 4. Every field is optional and
 * tracked by its null state, so a sender can fill either value slot, both or neither. The code
 * does not tie which slot is used to attrId.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildMemberUpdateNtf")]
    public class CmdGuildMemberUpdateNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildMemberUpdateNtf() {}
        
        private ulong? _memId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"memId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong memId
        {
            get { return _memId ?? default(ulong); }
            set { _memId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool memIdSpecified
        {
            get { return _memId != null; }
            set { if (value == (_memId == null)) _memId = value ? this.memId : (ulong?)null; }
        }
        private bool ShouldSerializememId() { return memIdSpecified; }
        private void ResetmemId() { memIdSpecified = false; }
        
        /// <summary>
        /// attrId is signed and written as a plain two's-complement varint, so a negative value
        /// such as -1 is sign-extended to 64 bits and takes ten bytes on the wire.
        /// </summary>
        private int? _attrId;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attrId
        {
            get { return _attrId ?? default(int); }
            set { _attrId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attrIdSpecified
        {
            get { return _attrId != null; }
            // Setting true on an absent id stores 0 and marks it present; setting false drops it
            // back to null so it is omitted.
            set { if (value == (_attrId == null)) _attrId = value ? this.attrId : (int?)null; }
        }
        private bool ShouldSerializeattrId() { return attrIdSpecified; }
        private void ResetattrId() { attrIdSpecified = false; }
        
        /// <summary>
        /// Reads as 0 when absent, so check intValSpecified to tell a sent zero from a missing
        /// value.
        /// </summary>
        private ulong? _intVal;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"intVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong intVal
        {
            get { return _intVal ?? default(ulong); }
            set { _intVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool intValSpecified
        {
            get { return _intVal != null; }
            set { if (value == (_intVal == null)) _intVal = value ? this.intVal : (ulong?)null; }
        }
        private bool ShouldSerializeintVal() { return intValSpecified; }
        private void ResetintVal() { intValSpecified = false; }
        
        private byte[] _strVal;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"strVal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] strVal
        {
            get { return _strVal ?? default(byte[]); }
            set { _strVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool strValSpecified
        {
            get { return _strVal != null; }
            // Setting true while strVal is null has no effect because the getter returns null;
            // assign an array to mark it present.
            set { if (value == (_strVal == null)) _strVal = value ? this.strVal : (byte[])null; }
        }
        private bool ShouldSerializestrVal() { return strValSpecified; }
        private void ResetstrVal() { strValSpecified = false; }
        /// <summary>
        /// Holds fields with unknown tags read during deserialization so they are written back
        /// unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
