/*
 * Defines a protobuf-net request with one optional ulong, guildUid, at tag 1, encoded as a plain
 * varint and left off the wire until it is assigned.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRequestJoinReq")]
    public class CmdGuildRequestJoinReq : global::ProtoBuf.IExtensible
    {
        public CmdGuildRequestJoinReq() {}
        
        private ulong? _guildUid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong guildUid
        {
            // Returns 0 when unset; guildUidSpecified tells that case apart from an explicit 0.
            get { return _guildUid ?? default(ulong); }
            set { _guildUid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildUidSpecified
        {
            get { return _guildUid != null; }
            // Changes state only when asked for the opposite one: true on an unset field stores 0,
            // false sets null.
            set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : (ulong?)null; }
        }
        private bool ShouldSerializeguildUid() { return guildUidSpecified; }
        private void ResetguildUid() { guildUidSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
