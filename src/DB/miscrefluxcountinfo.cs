/*
 * Carries one optional integer count as a protobuf-net message; a null backing field marks it
 * unset, so it reads as 0 and is left off the wire.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
    [Serializable, ProtoContract(Name=@"MiscRefluxCountInfo")]
    public class MiscRefluxCountInfo : ProtoBuf.IExtensible
    {
        public MiscRefluxCountInfo() {}

        private int? _refluxRoleCount;
        [ProtoMember(1, IsRequired = false, Name=@"refluxRoleCount", DataFormat = DataFormat.TwosComplement)]
        public int refluxRoleCount
        {
            get { return _refluxRoleCount ?? default(int); }
            set { _refluxRoleCount = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool refluxRoleCountSpecified
        {
            get { return _refluxRoleCount != null; }
            // Setting true on an unset count stores 0 and makes it present, setting false clears
            // it, and a value equal to the current state changes nothing.
            set { if (value == (_refluxRoleCount == null)) _refluxRoleCount = value ? this.refluxRoleCount : (int?)null; }
        }
        private bool ShouldSerializerefluxRoleCount() { return refluxRoleCountSpecified; }
        private void ResetrefluxRoleCount() { refluxRoleCountSpecified = false; }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
