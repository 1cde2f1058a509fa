/*
 * Defines a protobuf-net message whose only payload is a repeated GuildEventInfo list under tag 1,
 * plus storage for unrecognised fields.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildEventListNtf")]
    public class CmdGuildEventListNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildEventListNtf() {}
        
        /// <summary>
        /// The list is created once and never replaced, so deserialization appends into it and
        /// callers fill it through the getter; an empty list writes nothing for tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::Proto.GuildEventInfo> _eventList = new global::System.Collections.Generic.List<global::Proto.GuildEventInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"eventList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Proto.GuildEventInfo> eventList
        {
            get { return _eventList; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
