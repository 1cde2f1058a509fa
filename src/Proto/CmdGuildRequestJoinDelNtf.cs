/*
 * Defines a protobuf-net message holding one optional ulong, reqRoleId, at tag 1, with its
 * presence kept in a nullable field.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRequestJoinDelNtf")]
    public class CmdGuildRequestJoinDelNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildRequestJoinDelNtf() {}
        
        private ulong? _reqRoleId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"reqRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong reqRoleId
        {
            // An absent id reads as 0, so a 0 alone cannot tell a sent zero from a missing field.
            get { return _reqRoleId ?? default(ulong); }
            set { _reqRoleId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reqRoleIdSpecified
        {
            get { return _reqRoleId != null; }
            // Flips presence only when it changes: true on an absent id writes 0, false nulls it.
            set { if (value == (_reqRoleId == null)) _reqRoleId = value ? this.reqRoleId : (ulong?)null; }
        }
        private bool ShouldSerializereqRoleId() { return reqRoleIdSpecified; }
        private void ResetreqRoleId() { reqRoleIdSpecified = false; }
        /// <summary>
        /// Store for unknown tags, created on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
