/*
 * Protobuf-net contract with two optional uint fields, pos and occ, at tags 1 and 2. Values live
 * in nullable fields so absence stays distinct from 0. Getters return 0 when unset and setters
 * mark the field present. The Specified flags, with their ShouldSerialize and Reset methods,
 * control which tags are written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemReplaceSuitItemReq")]
    public class CmdItemReplaceSuitItemReq : IExtensible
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
                // A true flag on an unset pos stores 0 so the tag is sent; a false flag nulls the
                // value.
                if (value == (_pos == null))
                    _pos = value ? pos : (uint?) null;
            }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }

        private uint? _occ = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"occ", DataFormat = DataFormat.TwosComplement)]
        public uint occ
        {
            get { return _occ ?? default(uint); }
            set { _occ = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool occSpecified
        {
            get { return _occ != null; }
            set
            {
                if (value == (_occ == null))
                    _occ = value ? occ : (uint?) null;
            }
        }
        private bool ShouldSerializeocc() { return occSpecified; }
        private void Resetocc() { occSpecified = false; }

        private IExtension extensionObject;

        /// <summary>
        /// Creates the extension store on demand when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
