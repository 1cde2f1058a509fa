/*
 * Defines a protobuf-net message with optional scalars at tags 1, 2, 3 and 6 and three repeated
 * uint lists at tags 4, 5 and 7. Each scalar is a nullable with a getter defaulting to 0, a
 * Specified toggle, and ShouldSerialize and Reset hooks that read the same nullable. The lists are
 * readonly and filled in place on deserialization, and merging into an existing instance appends
 * to them rather than replacing them. Unknown tags round-trip through extensionObject.
 */
using Proto;
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"CmdEnhanceRefineRes")]
    public class CmdEnhanceRefineRes : IExtensible
    {
        private uint? _occupation;
        private uint? _pos;
        private ulong? _itemId;
        /// <summary>
        /// Because the list object is reused, reading into an instance that already holds items
        /// leaves the old items ahead of the new ones.
        /// </summary>
        private readonly List<uint> _attrId = new List<uint>();
        private readonly List<uint> _attrValue = new List<uint>();
        private readonly List<uint> _attrAddValue = new List<uint>();
        private uint? _isBodyItem;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = DataFormat.TwosComplement)]
        public uint occupation
        {
            get { return _occupation ?? default(uint); }
            set { _occupation = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool occupationSpecified
        {
            get { return _occupation != null; }
            set { if (value == (_occupation == null))_occupation = value ? this.occupation : (uint?)null; }
        }
        private bool ShouldSerializeoccupation() { return occupationSpecified; }
        private void Resetoccupation() { occupationSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set { if (value == (_pos == null))_pos = value ? this.pos : (uint?)null; }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
        public ulong itemId
        {
            get { return _itemId ?? default(ulong); }
            set { _itemId = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool itemIdSpecified
        {
            get { return _itemId != null; }
            set { if (value == (_itemId == null))_itemId = value ? this.itemId : (ulong?)null; }
        }
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }

        /// <summary>
        /// Repeated and unpacked, so an empty list writes no bytes and the receiver sees an empty
        /// list, not null.
        /// </summary>
        [ProtoMember(4, Name=@"attrId", DataFormat = DataFormat.TwosComplement)]
        public List<uint> attrId { get { return _attrId; } }

        [ProtoMember(5, Name=@"attrValue", DataFormat = DataFormat.TwosComplement)]
        public List<uint> attrValue { get { return _attrValue; } }

        /// <summary>
        /// Tag 7 is placed among the lists although tag 6 follows; wire order comes from tag
        /// numbers, not from source order.
        /// </summary>
        [ProtoMember(7, Name=@"attrAddValue", DataFormat = DataFormat.TwosComplement)]
        public List<uint> attrAddValue { get { return _attrAddValue; } }

        [ProtoMember(6, IsRequired = false, Name=@"isBodyItem", DataFormat = DataFormat.TwosComplement)]
        public uint isBodyItem
        {
            get { return _isBodyItem ?? default(uint); }
            set { _isBodyItem = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool isBodyItemSpecified
        {
            get { return _isBodyItem != null; }
            // If _isBodyItem holds 2, setting true does nothing because the field is already
            // present, while setting false nulls it, and the getter then returns 0.
            set { if (value == (_isBodyItem == null))_isBodyItem = value ? this.isBodyItem : (uint?)null; }
        }
        private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
        private void ResetisBodyItem() { isBodyItemSpecified = false; }
        #region IExtensible Members
        /// <summary>
        /// Returns the stored extension holder and creates it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
