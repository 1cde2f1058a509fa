/*
 * Defines a protobuf-net message with three optional scalars at tags 1 to 3, three repeated uint
 * lists at tags 4, 5 and 7, and one more optional scalar at tag 6. The scalars use nullable
 * backing fields: they read as 0 when absent and become present once assigned. The lists are
 * created with the object and exposed only by getter, so the serializer fills them in place when
 * reading. Unknown tags are saved in extensionObject.
 */
using Proto;
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"CmdEnhanceExtAttrRefineRes")]
    public class CmdEnhanceExtAttrRefineRes : IExtensible
    {
        private uint? _occupation;
        private uint? _pos;
        private ulong? _itemId;
        /// <summary>
        /// Readonly and created up front, so attrId is never null and callers add or clear items
        /// rather than replace the list; an empty list writes nothing.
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
        /// Not marked packed, so each element goes out with its own tag 4 key; three ids, for
        /// example, cost three keys plus three varints.
        /// </summary>
        [ProtoMember(4, Name=@"attrId", DataFormat = DataFormat.TwosComplement)]
        public List<uint> attrId { get { return _attrId; } }

        /// <summary>
        /// No code here keeps attrId, attrValue and attrAddValue the same length; any pairing of
        /// them by index rests on the code that fills them.
        /// </summary>
        [ProtoMember(5, Name=@"attrValue", DataFormat = DataFormat.TwosComplement)]
        public List<uint> attrValue { get { return _attrValue; } }

        /// <summary>
        /// Tag 7 sits before tag 6 in the source; only the numbers in ProtoMember fix the wire
        /// layout, so reordering members is harmless but renumbering breaks existing peers.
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
            // Same presence toggle as the other scalars: it stores 0 when switched on from absent,
            // and nulls the field when switched off.
            set { if (value == (_isBodyItem == null))_isBodyItem = value ? this.isBodyItem : (uint?)null; }
        }
        private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
        private void ResetisBodyItem() { isBodyItemSpecified = false; }
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
