/*
 * Protobuf-net contract with three optional uint fields, occ, pos and attrId, tagged 1, 2 and 3.
 * Each is kept in a nullable field so that presence survives a round trip: reading an unset field
 * yields 0, while the Specified flag and ShouldSerialize method show whether it will be written.
 * XmlIgnore and Browsable(false) keep the flags out of XML output and property grids. Unrecognized
 * tags are stored through IExtensible.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemEquipLockAttrReq")]
    public class CmdItemEquipLockAttrReq : IExtensible
    {
        /// <summary>
        /// Tag numbers, not declaration order, fix the wire layout; renumbering breaks
        /// compatibility with peers using the current numbers.
        /// </summary>
        private uint? _occ = default(uint?);

        [ProtoMember(1, IsRequired = false, Name = @"occ", DataFormat = DataFormat.TwosComplement)]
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

        private uint? _pos = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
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
                // Same-state assignments are ignored, so posSpecified = true on a pos that holds 7
                // leaves 7 in place.
                if (value == (_pos == null))
                    _pos = value ? pos : (uint?) null;
            }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }

        private uint? _attrId = default(uint?);

        [ProtoMember(3, IsRequired = false, Name = @"attrId", DataFormat = DataFormat.TwosComplement)]
        public uint attrId
        {
            get { return _attrId ?? default(uint); }
            set { _attrId = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool attrIdSpecified
        {
            get { return _attrId != null; }
            set
            {
                if (value == (_attrId == null))
                    _attrId = value ? attrId : (uint?) null;
            }
        }
        /// <summary>
        /// Protobuf-net finds this method by its name pattern, ShouldSerialize followed by the
        /// member name.
        /// </summary>
        private bool ShouldSerializeattrId() { return attrIdSpecified; }
        private void ResetattrId() { attrIdSpecified = false; }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
