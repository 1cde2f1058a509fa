/*
 * Protobuf-net contract with two optional uint fields, pos (tag 1) and suitid (tag 2), each varint
 * encoded. Each field has a nullable store and a getter yielding 0 when unset. A Specified flag
 * tells an explicit 0 from absence, and ShouldSerialize and Reset hooks are used by the
 * serializer. Unknown tags are preserved through extensionObject.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemIdentifySuitItemRes")]
    public class CmdItemIdentifySuitItemRes : IExtensible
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
        /// Decoding a message without tag 2 leaves this null, so suitid reads 0 and suitidSpecified
        /// reads false.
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
                // Only a change of state acts: true on an empty field stores 0, and false on a set
                // field clears it.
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
