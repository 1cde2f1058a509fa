/*
 * Defines a protobuf-net message with four optional fields: two ulong ids encoded as plain
 * varints, and two byte arrays carried as raw bytes. Each field has a nullable or reference
 * backing store whose null state means absent. The public property returns the type default when
 * the field is absent, and the Specified property reports and toggles presence. The private
 * ShouldSerialize and Reset methods let the serializer skip absent fields and clear them.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInviteMeToGuildNtf")]
    public class CmdGuildInviteMeToGuildNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildInviteMeToGuildNtf() {}
        
        /// <summary>
        /// Null means the field was never set or was cleared; any assigned value, including 0,
        /// counts as present and is serialized.
        /// </summary>
        private ulong? _invitorId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"invitorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            // Acts only when the requested state differs from the current one: true on an absent
            // field stores the getter's 0, so a zero is then written, and false stores null.
            set { if (value == (_invitorId == null)) _invitorId = value ? this.invitorId : (ulong?)null; }
        }
        private bool ShouldSerializeinvitorId() { return invitorIdSpecified; }
        private void ResetinvitorId() { invitorIdSpecified = false; }
        
        /// <summary>
        /// The setter keeps the array reference it is given.
        /// </summary>
        private byte[] _invitorName;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"invitorName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] invitorName
        {
            get { return _invitorName ?? default(byte[]); }
            set { _invitorName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool invitorNameSpecified
        {
            get { return _invitorName != null; }
            // Because the getter yields null when the field is absent, setting this to true on an
            // absent field leaves it null and still unspecified; only assigning a non-null array
            // makes it present.
            set { if (value == (_invitorName == null)) _invitorName = value ? this.invitorName : (byte[])null; }
        }
        private bool ShouldSerializeinvitorName() { return invitorNameSpecified; }
        private void ResetinvitorName() { invitorNameSpecified = false; }
        
        private ulong? _guildUid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        
        private byte[] _guildName;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] guildName
        {
            get { return _guildName ?? default(byte[]); }
            set { _guildName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildNameSpecified
        {
            get { return _guildName != null; }
            set { if (value == (_guildName == null)) _guildName = value ? this.guildName : (byte[])null; }
        }
        private bool ShouldSerializeguildName() { return guildNameSpecified; }
        private void ResetguildName() { guildNameSpecified = false; }
        /// <summary>
        /// Created lazily by protobuf-net to hold fields whose tags this class does not declare, so
        /// they survive a read-and-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
