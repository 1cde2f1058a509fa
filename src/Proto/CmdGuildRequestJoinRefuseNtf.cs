/*
 * Defines a protobuf-net message with one optional byte array, guildname, at tag 1, sent as raw
 * bytes and omitted while null.
 */
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRequestJoinRefuseNtf")]
    public class CmdGuildRequestJoinRefuseNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildRequestJoinRefuseNtf() {}
        
        private byte[] _guildname;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] guildname
        {
            get { return _guildname ?? default(byte[]); }
            set { _guildname = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildnameSpecified
        {
            get { return _guildname != null; }
            // Because the getter returns null when the field is unset, setting this to true keeps
            // the field absent; only assigning an array marks it present, and false clears it.
            set { if (value == (_guildname == null)) _guildname = value ? this.guildname : (byte[])null; }
        }
        private bool ShouldSerializeguildname() { return guildnameSpecified; }
        private void Resetguildname() { guildnameSpecified = false; }
        /// <summary>
        /// Holds unrecognised fields across a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
