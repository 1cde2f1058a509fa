/*
 * Defines a protobuf-net message carrying a repeated list of GuildRequestJoinInfo at tag 1 and
 * nothing else.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRequestJoinListNtf")]
    public class CmdGuildRequestJoinListNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildRequestJoinListNtf() {}
        
        /// <summary>
        /// Read-only and pre-allocated, so deserializing adds entries to this instance; callers add
        /// or clear items through the getter, and an empty list sends no tag-1 data.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::Proto.GuildRequestJoinInfo> _reqList = new global::System.Collections.Generic.List<global::Proto.GuildRequestJoinInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"reqList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Proto.GuildRequestJoinInfo> reqList
        {
            get { return _reqList; }
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
