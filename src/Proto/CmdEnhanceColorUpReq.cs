/*
 * Defines a protobuf-net message with six optional unsigned fields at tags 1 to 6 that remembers
 * which fields were actually set. Each field keeps a nullable backing value, and its public
 * property reads 0 while the field is unset. A Specified property and a ShouldSerialize method
 * report presence to the serializer, and a Reset method clears the field again. Fields read from
 * the wire with tags this class does not declare are kept in the extension object.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, ProtoContract(Name = @"CmdEnhanceColorUpReq")]
    public class CmdEnhanceColorUpReq : global::ProtoBuf.IExtensible
    {
        public CmdEnhanceColorUpReq() { }
        
        /// <summary>
        /// Null marks field 1 as absent, while a stored 0 is a real value; this is how an explicit
        /// zero is told apart from a missing one.
        /// </summary>
        private uint? _occupation;
        /// <summary>
        /// Tag 1 names this field on the wire and must match the peer's schema. TwosComplement
        /// encodes the unsigned value as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint occupation
        {
            // Returns 0 while unset, so a caller that cares about presence has to ask
            // occupationSpecified instead of comparing the value.
            get { return _occupation ?? default(uint); }
            set { _occupation = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool occupationSpecified
        {
            get { return _occupation != null; }
            set 
            { 
                // Changes state only when asked for the opposite of the current one. On a fresh
                // object, true stores the getter's 0, so tag 1 is then written as 0. False drops
                // any value, and true on a field holding 7 leaves the 7 alone.
                if (value == (_occupation == null))
                {
                    _occupation = value
                        ? this.occupation
                        : (uint?)null;
                }
            }
        }
        /// <summary>
        /// protobuf-net finds this method by its name and calls it before writing tag 1, so an
        /// unset field is left off the wire rather than sent as 0.
        /// </summary>
        private bool ShouldSerializeoccupation() { return occupationSpecified; }
        private void Resetoccupation() { occupationSpecified = false; }
        
        private uint? _pos;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set 
            { 
                if (value == (_pos == null))
                {
                    _pos = value
                        ? this.pos
                        : (uint?)null;
                }
            }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }
        
        /// <summary>
        /// Backed by a 64-bit nullable, so itemId takes values beyond the uint range; tag 3 can
        /// then need up to ten varint bytes.
        /// </summary>
        private ulong? _itemId;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong itemId
        {
            get { return _itemId ?? default(ulong); }
            set { _itemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemIdSpecified
        {
            get { return _itemId != null; }
            set 
            { 
                if (value == (_itemId == null))
                {
                    _itemId = value
                        ? this.itemId
                        : (ulong?)null;
                }
            }
        }
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }
        
        private uint? _isBodyItem;
        /// <summary>
        /// Tag 4 is a uint despite its name, so any number, not only 0 or 1, is stored and sent
        /// unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"isBodyItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isBodyItem
        {
            get { return _isBodyItem ?? default(uint); }
            set { _isBodyItem = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool isBodyItemSpecified
        {
            get { return _isBodyItem != null; }
            set 
            { 
                if (value == (_isBodyItem == null))
                {
                    _isBodyItem = value
                        ? this.isBodyItem
                        : (uint?)null;
                }
            }
        }
        private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
        private void ResetisBodyItem() { isBodyItemSpecified = false; }
        
        private uint? _costPos;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"costPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint costPos
        {
            get { return _costPos ?? default(uint); }
            set { _costPos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool costPosSpecified
        {
            get { return _costPos != null; }
            set 
            { 
                if (value == (_costPos == null))
                {
                    _costPos = value
                        ? this.costPos
                        : (uint?)null;
                }
            }
        }
        private bool ShouldSerializecostPos() { return costPosSpecified; }
        private void ResetcostPos() { costPosSpecified = false; }
        
        /// <summary>
        /// Tag 6 is 64-bit like itemId. The two cost fields are set and sent independently, so
        /// setting one never marks the other present.
        /// </summary>
        private ulong? _costItemId;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"costItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong costItemId
        {
            get { return _costItemId ?? default(ulong); }
            set { _costItemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool costItemIdSpecified
        {
            get { return _costItemId != null; }
            set 
            { 
                if (value == (_costItemId == null))
                {
                    _costItemId = value
                        ? this.costItemId
                        : (ulong?)null;
                }
            }
        }
        private bool ShouldSerializecostItemId() { return costItemIdSpecified; }
        private void ResetcostItemId() { costItemIdSpecified = false; }
        
        /// <summary>
        /// Keeps fields read from the wire whose tags this class does not declare, so reading and
        /// rewriting a message preserves them. It stays null until protobuf-net first asks for it
        /// with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
