/*
 * Defines a protobuf-net request with two optional fields: a ulong tagRoleId at tag 1 and a bool
 * isAccept at tag 2. Both keep presence in nullable backing fields. An omitted flag therefore
 * differs from an explicit false, even though the getter returns false for both.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRequestJoinAckReq")]
    public class CmdGuildRequestJoinAckReq : global::ProtoBuf.IExtensible
    {
        public CmdGuildRequestJoinAckReq() {}
        
        private ulong? _tagRoleId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"tagRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong tagRoleId
        {
            get { return _tagRoleId ?? default(ulong); }
            set { _tagRoleId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tagRoleIdSpecified
        {
            get { return _tagRoleId != null; }
            set { if (value == (_tagRoleId == null)) _tagRoleId = value ? this.tagRoleId : (ulong?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its naming convention and calls it to decide whether
        /// tag 1 is written.
        /// </summary>
        private bool ShouldSerializetagRoleId() { return tagRoleIdSpecified; }
        private void ResettagRoleId() { tagRoleIdSpecified = false; }
        
        /// <summary>
        /// isAccept reads false when absent; use isAcceptSpecified to tell whether a false was
        /// actually sent.
        /// </summary>
        private bool? _isAccept;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"isAccept", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAccept
        {
            get { return _isAccept ?? default(bool); }
            set { _isAccept = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isAcceptSpecified
        {
            get { return _isAccept != null; }
            // True on an absent flag stores false and marks it present, so an explicit false is
            // then serialized; false clears it.
            set { if (value == (_isAccept == null)) _isAccept = value ? this.isAccept : (bool?)null; }
        }
        private bool ShouldSerializeisAccept() { return isAcceptSpecified; }
        private void ResetisAccept() { isAcceptSpecified = false; }
        /// <summary>
        /// Lazily allocated store for unrecognised fields, preserved on re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
