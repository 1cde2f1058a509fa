/*
 * Defines a protobuf-net message whose only payload is one nested GuildEventInfo under field tag
 * 1. A null eventInfo is left off the wire. The extension object keeps any unrecognised fields
 * read during deserialization so they are written back out.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildEventAddNtf")]
    public class CmdGuildEventAddNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildEventAddNtf() {}
        
        private global::Proto.GuildEventInfo _eventInfo;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"eventInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::Proto.GuildEventInfo eventInfo
        {
            get { return _eventInfo; }
            set { _eventInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
