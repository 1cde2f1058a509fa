/*
 * Defines a protobuf-net message that wraps one GuildRequestJoinInfo under tag 1. There is no
 * separate presence flag, so a null reqInfo is what marks the field absent.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRequestJoinAddNtf")]
    public class CmdGuildRequestJoinAddNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildRequestJoinAddNtf() {}
        
        private global::Proto.GuildRequestJoinInfo _reqInfo;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"reqInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::Proto.GuildRequestJoinInfo reqInfo
        {
            get { return _reqInfo; }
            set { _reqInfo = value; }
        }
        /// <summary>
        /// Keeps fields with undeclared tags across deserialize and serialize.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
