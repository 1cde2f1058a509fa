/*
 * Protobuf-net contract with optional uint pos at tag 1 and optional uint suitid at tag 2. Each
 * value is a nullable field read through a getter that substitutes 0, so a receiver checks
 * posSpecified or suitidSpecified to learn whether the sender included it. ShouldSerialize methods
 * keep absent fields off the wire, and Reset methods clear them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemReplaceSuitItemRes")]
    public class CmdItemReplaceSuitItemRes : IExtensible
    {
        private uint? _pos = default(uint?);

        [ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set
            {
                if (value == (_pos == null))
                    _pos = value ? pos : (uint?) null;
            }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }

        /// <summary>
        /// Setting suitid = 0 is not the same as leaving it unset: the first sends tag 2 with value
        /// 0, the second sends nothing.
        /// </summary>
        private uint? _suitid = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"suitid", DataFormat = DataFormat.TwosComplement)]
        public uint suitid
        {
            get { return _suitid ?? default(uint); }
            set { _suitid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool suitidSpecified
        {
            get { return _suitid != null; }
            set
            {
                if (value == (_suitid == null))
                    _suitid = value ? suitid : (uint?) null;
            }
        }
        private bool ShouldSerializesuitid() { return suitidSpecified; }
        private void Resetsuitid() { suitidSpecified = false; }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
