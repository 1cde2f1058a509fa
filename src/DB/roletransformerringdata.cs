/*
 * Wraps all of a role's transformer rings in one protobuf-net message: a repeated list of ring
 * messages at tag 2 and an optional current ring id at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{

    [Serializable, ProtoContract(Name=@"RoleTransformerRingData")]
    public class RoleTransformerRingData : ProtoBuf.IExtensible
    {
        public RoleTransformerRingData() {}

        private readonly List<RoleTransformerRing> _ring = new List<RoleTransformerRing>();
        [ProtoMember(2, Name=@"ring", DataFormat = DataFormat.Default)]
        public List<RoleTransformerRing> ring
        {
            // Never null and not replaceable; deserialization appends ring messages to it in the
            // order they are read.
            get { return _ring; }
        }

        private uint? _curringid;
        [ProtoMember(1, IsRequired = false, Name=@"curringid", DataFormat = DataFormat.TwosComplement)]
        public uint curringid
        {
            get { return _curringid ?? default(uint); }
            set { _curringid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool curringidSpecified
        {
            get { return _curringid != null; }
            // Nothing here checks that curringid names a ring in the list, and an unset id reads
            // as 0.
            set { if (value == (_curringid == null)) _curringid = value ? this.curringid : (uint?)null; }
        }
        private bool ShouldSerializecurringid() { return curringidSpecified; }
        private void Resetcurringid() { curringidSpecified = false; }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
