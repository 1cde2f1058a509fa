/*
 * Defines a protobuf-net request of three optional fields: a ulong guildUid at tag 1, a bool
 * isAccept at tag 2 and a ulong invitorId at tag 3. Each field has a nullable backing field and a
 * getter that falls back to the type default. Its Specified, ShouldSerialize and Reset members let
 * protobuf-net skip the field while it is absent. The tag numbers, not the declaration order, fix
 * the wire layout.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildResponseInviteToGuildReq")]
    public class CmdGuildResponseInviteToGuildReq : global::ProtoBuf.IExtensible
    {
        public CmdGuildResponseInviteToGuildReq() {}
        
        private ulong? _guildUid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong guildUid
        {
            get { return _guildUid ?? default(ulong); }
            set { _guildUid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildUidSpecified
        {
            get { return _guildUid != null; }
            set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : (ulong?)null; }
        }
        private bool ShouldSerializeguildUid() { return guildUidSpecified; }
        private void ResetguildUid() { guildUidSpecified = false; }
        
        private bool? _isAccept;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"isAccept", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAccept
        {
            // Returns false both for an absent flag and for an explicit false; isAcceptSpecified
            // separates the two cases.
            get { return _isAccept ?? default(bool); }
            set { _isAccept = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isAcceptSpecified
        {
            get { return _isAccept != null; }
            // Example: on a fresh instance, setting isAcceptSpecified to true stores false, so tag
            // 2 is written as false; setting it back to false nulls the field again.
            set { if (value == (_isAccept == null)) _isAccept = value ? this.isAccept : (bool?)null; }
        }
        private bool ShouldSerializeisAccept() { return isAcceptSpecified; }
        private void ResetisAccept() { isAcceptSpecified = false; }
        
        private ulong? _invitorId;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"invitorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong invitorId
        {
            get { return _invitorId ?? default(ulong); }
            set { _invitorId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool invitorIdSpecified
        {
            get { return _invitorId != null; }
            set { if (value == (_invitorId == null)) _invitorId = value ? this.invitorId : (ulong?)null; }
        }
        private bool ShouldSerializeinvitorId() { return invitorIdSpecified; }
        /// <summary>
        /// Reset clears presence through the Specified setter, which leaves the field null so tag 3
        /// is omitted.
        /// </summary>
        private void ResetinvitorId() { invitorIdSpecified = false; }
        /// <summary>
        /// Extension store for unknown tags, allocated only when protobuf-net asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
