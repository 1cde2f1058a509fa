/*
 * Defines a protobuf-net message of six optional fields at tags 1 to 6, four uint and two ulong,
 * each backed by a nullable field so presence survives a round trip. Getters return 0 for an
 * absent field and setters mark it present. The Specified, ShouldSerialize and Reset members all
 * read or clear that one nullable. Nothing in the class checks values or rules across fields, and
 * unrecognized tags go into extensionObject when parsed.
 */
using Proto;
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"CmdEnhanceExtAttrRefineReq")]
    public class CmdEnhanceExtAttrRefineReq : IExtensible
    {
        /// <summary>
        /// A null backing field means absent; the serializer skips it, so a receiver sees the field
        /// as missing rather than as 0.
        /// </summary>
        private uint? _occupation;
        private uint? _pos;
        private ulong? _itemId;
        private uint? _isBodyItem;
        private uint? _costPos;
        private ulong? _costItemId;
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement on an unsigned type gives the plain base-128 varint encoding, so a value
        /// such as 5 takes one byte and larger values take more, up to five for a uint.
        /// </summary>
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
            // Setting true on an absent field stores 0 through the getter, setting false drops any
            // stored value, and a request that matches the current state changes nothing.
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
        /// The field is a uint, not a bool, so any value, not just 0 or 1, passes through
        /// unchanged.
        /// </summary>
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
                // The test reads as "requested presence differs from current presence": with
                // _isBodyItem null and value true, true == true holds, so 0 is stored.
                if (value == (_isBodyItem == null))
                    _isBodyItem = value ? this.isBodyItem : (uint?)null;
            }
        }
        private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
        private void ResetisBodyItem() { isBodyItemSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name=@"costPos", DataFormat = DataFormat.TwosComplement)]
        public uint costPos
        {
            get { return _costPos ?? default(uint); }
            set { _costPos = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool costPosSpecified
        {
            get { return _costPos != null; }
            set
            {
                if (value == (_costPos == null))
                    _costPos = value ? this.costPos : (uint?)null;
            }
        }
        private bool ShouldSerializecostPos() { return costPosSpecified; }
        private void ResetcostPos() { costPosSpecified = false; }

        /// <summary>
        /// A ulong at tag 6 is also a varint, taking up to ten bytes for values near the top of its
        /// range.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name=@"costItemId", DataFormat = DataFormat.TwosComplement)]
        public ulong costItemId
        {
            get { return _costItemId ?? default(ulong); }
            set { _costItemId = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool costItemIdSpecified
        {
            get { return _costItemId != null; }
            set
            {
                if (value == (_costItemId == null))
                    _costItemId = value ? this.costItemId : (ulong?)null;
            }
        }
        private bool ShouldSerializecostItemId() { return costItemIdSpecified; }
        /// <summary>
        /// Follows the Reset naming pattern that component-model tooling uses to restore a
        /// property; here it only marks the field absent.
        /// </summary>
        private void ResetcostItemId() { costItemIdSpecified = false; }
        #region IExtensible Members
        /// <summary>
        /// Explicit implementation that protobuf-net calls to store or fetch fields it does not
        /// know; with createIfMissing false it returns null while nothing has been kept.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
