/*
 * Defines a protobuf-net message with one optional ulong, delId, at tag 1. The id is tracked
 * through a nullable field, so an unset id is omitted rather than sent as 0.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildMemberDelNtf")]
    public class CmdGuildMemberDelNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildMemberDelNtf() {}
        
        private ulong? _delId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"delId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong delId
        {
            get { return _delId ?? default(ulong); }
            set { _delId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool delIdSpecified
        {
            get { return _delId != null; }
            // Toggling presence keeps any stored value: true on an unset id stores 0, false clears
            // it to null, and a request that matches the current state does nothing.
            set { if (value == (_delId == null)) _delId = value ? this.delId : (ulong?)null; }
        }
        private bool ShouldSerializedelId() { return delIdSpecified; }
        private void ResetdelId() { delIdSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
