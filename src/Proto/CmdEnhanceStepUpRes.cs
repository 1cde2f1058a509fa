/*
 * Defines a protobuf-net message with two optional fields, pos as a uint at tag 2 and itemId as a
 * ulong at tag 3, with no tag 1 declared. Each field reads 0 while unset. Its Specified property
 * and ShouldSerialize method decide whether the tag is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, ProtoContract(Name = @"CmdEnhanceStepUpRes")]
    public class CmdEnhanceStepUpRes : global::ProtoBuf.IExtensible
    {
        public CmdEnhanceStepUpRes() {}
        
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
                // Acts only on a change of state: true on an unset pos stores 0, and false on a
                // set pos discards it.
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
        /// 64-bit storage. An explicit 0 is still sent, while an unset value is left out.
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
        
        /// <summary>
        /// Keeps undeclared tags read from the wire, such as tag 1, so they survive a later write.
        /// It is null until first requested.
        /// </summary>
        private IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
