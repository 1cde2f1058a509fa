/*
 * Protobuf-net contract with two optional fields, a ulong itemId at tag 1 and a uint attrId at tag
 * 2, both varint encoded. Each getter turns an absent value into 0 and each setter marks the field
 * present. Callers that must tell a real 0 from a missing field check itemIdSpecified or
 * attrIdSpecified instead.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemEquipLockAttrRes")]
    public class CmdItemEquipLockAttrRes : IExtensible
    {
        /// <summary>
        /// A ulong field allows values above uint.MaxValue, encoded as a varint of up to ten bytes.
        /// </summary>
        private ulong? _itemId = default(ulong?);

        [ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
        public ulong itemId
        {
            get { return _itemId ?? default(ulong); }
            set { _itemId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool itemIdSpecified
        {
            get { return _itemId != null; }
            set
            {
                // With itemId unset, setting the flag true stores 0; setting it false drops any
                // stored id.
                if (value == (_itemId == null))
                    _itemId = value ? itemId : (ulong?) null;
            }
        }
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }

        private uint? _attrId = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"attrId", DataFormat = DataFormat.TwosComplement)]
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
        private bool ShouldSerializeattrId() { return attrIdSpecified; }
        private void ResetattrId() { attrIdSpecified = false; }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
