/*
 * Defines a protobuf-net message with four optional fields at tags 1 to 4, three uint and one
 * ulong, each stored as a nullable so that absent and zero stay distinct. Reading an absent field
 * gives 0, and any write marks it present. Only present fields are serialized, through the
 * ShouldSerialize hooks, and extra tags from the wire are kept in extensionObject and written back
 * out.
 */
using Proto;
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"CmdEnhanceRefineReq")]
    public class CmdEnhanceRefineReq : IExtensible
    {
        private uint? _occupation;
        private uint? _pos;
        /// <summary>
        /// Holds a full 64-bit value; the getter returns 0 while it is unset, so callers that must
        /// tell 0 from absent check itemIdSpecified.
        /// </summary>
        private ulong? _itemId;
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
            // With _itemId null, setting true stores 0 and makes the field serializable; with a
            // stored value, setting false erases it, and setting true afterwards gives 0, not the
            // old value.
            set { if (value == (_itemId == null))_itemId = value ? this.itemId : (ulong?)null; }
        }
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name=@"isBodyItem", DataFormat = DataFormat.TwosComplement)]
        public uint isBodyItem
        {
            get { return _isBodyItem ?? default(uint); }
            set { _isBodyItem = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool isBodyItemSpecified
        {
            get { return _isBodyItem != null; }
            set
            {
                // Acts only on a change of presence, so assigning the same Specified value twice
                // has no further effect.
                if (value == (_isBodyItem == null))
                    _isBodyItem = value ? this.isBodyItem : (uint?)null;
            }
        }
        private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
        private void ResetisBodyItem() { isBodyItemSpecified = false; }
        #region IExtensible Members
        /// <summary>
        /// Creates the extension store lazily, only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
