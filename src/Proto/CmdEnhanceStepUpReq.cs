/*
 * Defines a protobuf-net message with six optional unsigned fields: pos and itemId at tags 2 and
 * 3, then two cost pairs at tags 5 to 8. Tags 1 and 4 are not declared, so if they arrive on the
 * wire they go to the extension object rather than to a property. Each field keeps a nullable
 * backing value, and its public property reads 0 when unset. A Specified property and its
 * ShouldSerialize method decide whether each tag is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, ProtoContract(Name = @"CmdEnhanceStepUpReq")]
    public class CmdEnhanceStepUpReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A new instance has every field unset, so serializing it straight away writes none of the
        /// declared tags.
        /// </summary>
        public CmdEnhanceStepUpReq() {}
        
        /// <summary>
        /// Null means absent. Assigning pos = 0 fills the backing value and makes tag 2 appear on
        /// the wire with 0.
        /// </summary>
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
                // Flips presence only on a real change: true on an unset field stores 0, false on
                // a set field drops its value, and any other call does nothing.
                if (value == (_pos == null))
                {
                    _pos = value
                        ? this.pos
                        : (uint?)null;
                }
            }
        }
        /// <summary>
        /// protobuf-net finds this method by name and skips tag 2 when it returns false.
        /// </summary>
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }
        
        /// <summary>
        /// 64-bit storage for tag 3; like the uint fields, its getter falls back to 0 when unset.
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
        
        private uint? _costPos1;
        /// <summary>
        /// Tag 5 opens the first cost pair, with its item id at tag 6. The pair's fields are
        /// independent, so setting costPos1 does not mark costItemId1 present.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"costPos1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint costPos1
        {
            get { return _costPos1 ?? default(uint); }
            set { _costPos1 = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool costPos1Specified
        {
            get { return _costPos1 != null; }
            set 
            { 
                if (value == (_costPos1 == null))
                {
                    _costPos1 = value
                        ? this.costPos1
                        : (uint?)null;
                }
            }
        }
        private bool ShouldSerializecostPos1() { return costPos1Specified; }
        private void ResetcostPos1() { costPos1Specified = false; }
        
        private ulong? _costItemId1;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"costItemId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong costItemId1
        {
            get { return _costItemId1 ?? default(ulong); }
            set { _costItemId1 = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool costItemId1Specified
        {
            get { return _costItemId1 != null; }
            set 
            { 
                if (value == (_costItemId1 == null))
                {
                    _costItemId1 = value
                        ? this.costItemId1
                        : (ulong?)null;
                }
            }
        }
        private bool ShouldSerializecostItemId1() { return costItemId1Specified; }
        private void ResetcostItemId1() { costItemId1Specified = false; }
        
        private uint? _costPos2;
        /// <summary>
        /// Tag 7 begins the second cost pair, with costItemId2 at tag 8, under the same presence
        /// rules.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"costPos2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint costPos2
        {
            get { return _costPos2 ?? default(uint); }
            set { _costPos2 = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool costPos2Specified
        {
            get { return _costPos2 != null; }
            set 
            { 
                if (value == (_costPos2 == null))
                {
                    _costPos2 = value
                        ? this.costPos2
                        : (uint?)null;
                }
            }
        }
        private bool ShouldSerializecostPos2() { return costPos2Specified; }
        /// <summary>
        /// Reset goes through the Specified setter, leaving costPos2 absent so that it reads 0.
        /// </summary>
        private void ResetcostPos2() { costPos2Specified = false; }
        
        private ulong? _costItemId2;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"costItemId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong costItemId2
        {
            get { return _costItemId2 ?? default(ulong); }
            set { _costItemId2 = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool costItemId2Specified
        {
            get { return _costItemId2 != null; }
            set 
            { 
                if (value == (_costItemId2 == null))
                {
                    _costItemId2 = value
                        ? this.costItemId2
                        : (ulong?)null;
                }
            }
        }
        private bool ShouldSerializecostItemId2() { return costItemId2Specified; }
        private void ResetcostItemId2() { costItemId2Specified = false; }
        
        /// <summary>
        /// Holds fields read from the wire with undeclared tags, such as 1 or 4, so they are
        /// written back out. It is null until first requested.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net's helper receives the field by reference and creates the object only when
        /// createIfMissing is true.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
