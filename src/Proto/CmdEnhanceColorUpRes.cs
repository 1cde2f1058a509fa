/*
 * Defines a protobuf-net message with six optional unsigned fields at tags 1 to 6. The first four
 * share names, types and tags with those of CmdEnhanceColorUpReq, while tags 5 and 6 here carry
 * ret and luckyValue. Every field pairs a nullable backing value with a property that reads 0 when
 * unset. A Specified flag and a ShouldSerialize method tell the serializer whether to write each
 * field, and a Reset method clears it. Tags the class does not know are parked in the extension
 * object.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, ProtoContract(Name = @"CmdEnhanceColorUpRes")]
    public class CmdEnhanceColorUpRes : global::ProtoBuf.IExtensible
    {
        public CmdEnhanceColorUpRes() {}
        
        private uint? _occupation;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint occupation
        {
            get { return _occupation ?? default(uint); }
            set { _occupation = value; }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of XML output and Browsable(false) hides it from property
        /// grids; it exists only to read or toggle presence.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool occupationSpecified
        {
            get { return _occupation != null; }
            set 
            { 
                // True on an unset field stores 0, false on a set field clears it, and a request
                // matching the current state does nothing. An existing value therefore survives
                // setting true twice.
                if (value == (_occupation == null))
                {
                    _occupation = value
                        ? this.occupation
                        : (uint?)null;
                }
            }
        }
        /// <summary>
        /// Called by protobuf-net through its naming pattern; returning false leaves tag 1 out of
        /// the output.
        /// </summary>
        private bool ShouldSerializeoccupation() { return occupationSpecified; }
        /// <summary>
        /// Clears the field through the Specified setter, so a later read of occupation gives 0 and
        /// the field is no longer written.
        /// </summary>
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
        /// Uses ulong storage, so itemId values above the uint maximum, such as 2^32, are kept; the
        /// getter still falls back to 0 when unset.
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
        
        /// <summary>
        /// ret is absent until assigned. ret itself reads 0 in both cases, so a reader uses
        /// retSpecified to tell a missing ret from one explicitly sent as 0.
        /// </summary>
        private uint? _ret;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ret
        {
            get { return _ret ?? default(uint); }
            set { _ret = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool retSpecified
        {
            get { return _ret != null; }
            set 
            { 
                if (value == (_ret == null))
                {
                    _ret = value
                        ? this.ret
                        : (uint?)null;
                }
            }
        }
        private bool ShouldSerializeret() { return retSpecified; }
        private void Resetret() { retSpecified = false; }
        
        /// <summary>
        /// Tag 6 is independent of ret, so setting one leaves the other's presence unchanged.
        /// </summary>
        private uint? _luckyValue;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"luckyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint luckyValue
        {
            get { return _luckyValue ?? default(uint); }
            set { _luckyValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool luckyValueSpecified
        {
            get { return _luckyValue != null; }
            set 
            { 
                if (value == (_luckyValue == null))
                {
                    _luckyValue = value
                        ? this.luckyValue
                        : (uint?)null;
                }
            }
        }
        private bool ShouldSerializeluckyValue() { return luckyValueSpecified; }
        private void ResetluckyValue() { luckyValueSpecified = false; }
        
        /// <summary>
        /// Stores wire fields whose tags are not declared here, so they are kept when this message
        /// is read and written again. It is null until first requested.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Passes the field by reference to protobuf-net's helper, so a newly created extension
        /// object is stored here and reused.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
