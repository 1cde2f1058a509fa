/*
 * Protobuf-net contract with two optional uint fields, pos at tag 1 and occ at tag 2. Presence is
 * held in nullable backing fields. The public getters return 0 for missing values, the Specified
 * flags report presence, and ShouldSerialize and Reset methods let the serializer skip or clear
 * each field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemIdentifySuitItemReq")]
    public class CmdItemIdentifySuitItemReq : IExtensible
    {
        /// <summary>
        /// Assigning pos, even 0, makes it present and sent; posSpecified = false or Resetpos
        /// returns it to absent.
        /// </summary>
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
        /// Unknown fields from incoming data land here and are written back out when the message is
        /// serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
