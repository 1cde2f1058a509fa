/*
 * Defines protobuf-net contracts for a turntable draw history. MisTurntableDrawHistroyData is one
 * entry carrying a raw byte-array role name, an item id, an item count and a time, all optional.
 * MisTurntableDrawHistroyInfo holds a list of those entries along with an optional index. The uint
 * fields use nullable backing storage so presence and value are tracked apart, and each field's
 * Specified, ShouldSerialize and Reset members act on that storage. The list is owned by its
 * parent and is filled in place when a message is read.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;
using ProtoBuf;



namespace DB
{
    [global::ProtoBuf.ProtoContractAttribute(Name = "MisTurntableDrawHistroyData")]
    [System.Serializable]
    public partial class MisTurntableDrawHistroyData : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// Stored as raw bytes rather than a string, so no text encoding is applied on write or
        /// read. The setter keeps the caller's array reference.
        /// </summary>
        private byte[] _RoleName;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "RoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] RoleName
        {
            get { return _RoleName ?? null; }
            set { _RoleName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool RoleNameSpecified
        {
            // Unlike the uint fields, presence here is exactly non-null, since the getter
            // substitutes no default. An empty array still counts as present and is written as a
            // zero-length field.
            get { return _RoleName != null; }
            set
            {
                if (value == (_RoleName == null))
                    _RoleName = value ? this.RoleName : (byte[])null;
            }
        }
        private bool ShouldSerializeRoleName() { return RoleNameSpecified; }
        private void ResetRoleName() { RoleNameSpecified = false; }

        private uint? _ItemId;
        /// <summary>
        /// Fixed32 encoding, so the item id always takes four bytes on the wire whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "ItemId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint ItemId
        {
            get { return _ItemId ?? default(uint); }
            set { _ItemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ItemIdSpecified
        {
            get { return _ItemId != null; }
            set
            {
                // Example: on an unset field, ItemIdSpecified = true leaves ItemId present with 0.
                // Afterwards, ItemIdSpecified = false returns it to null, so it is no longer
                // written.
                if (value == (_ItemId == null))
                    _ItemId = value ? this.ItemId : (uint?)null;
            }
        }
        private bool ShouldSerializeItemId() { return ItemIdSpecified; }
        private void ResetItemId() { ItemIdSpecified = false; }

        private uint? _ItemNum;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "ItemNum", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint ItemNum
        {
            get { return _ItemNum ?? default(uint); }
            set { _ItemNum = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ItemNumSpecified
        {
            get { return _ItemNum != null; }
            set
            {
                if (value == (_ItemNum == null))
                    _ItemNum = value ? this.ItemNum : (uint?)null;
            }
        }
        private bool ShouldSerializeItemNum() { return ItemNumSpecified; }
        private void ResetItemNum() { ItemNumSpecified = false; }

        /// <summary>
        /// The lowercase name is part of the contract: the property name feeds both the wire Name
        /// and the by-name lookup of ShouldSerializetime and Resettime.
        /// </summary>
        private uint? _time;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint time
        {
            get { return _time ?? default(uint); }
            set { _time = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool timeSpecified
        {
            get { return _time != null; }
            set
            {
                if (value == (_time == null))
                    _time = value ? this.time : (uint?)null;
            }
        }
        /// <summary>
        /// Must match the property name exactly, including case, to be picked up. Renaming time
        /// requires renaming both this method and Resettime.
        /// </summary>
        private bool ShouldSerializetime() { return timeSpecified; }
        private void Resettime() { timeSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [global::ProtoBuf.ProtoContractAttribute(Name = "MisTurntableDrawHistroyInfo")]
    [System.Serializable]
    public partial class MisTurntableDrawHistroyInfo : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// Entries keep the order in which they were added and are written as a sequence of
        /// embedded messages under tag 1. The list is never null.
        /// </summary>
        private readonly System.Collections.Generic.List<MisTurntableDrawHistroyData> _Data = new System.Collections.Generic.List<MisTurntableDrawHistroyData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MisTurntableDrawHistroyData> Data
        {
            get { return _Data; }
        }
        /// <summary>
        /// Reads as 0 both when unset and when explicitly 0, so use indexSpecified to tell the two
        /// apart.
        /// </summary>
        private uint? _index;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "index", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint index
        {
            get { return _index ?? default(uint); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            set
            {
                // Setting indexSpecified = true on an unset field stores 0 and marks it present.
                // Setting it false on a present field discards the stored value.
                if (value == (_index == null))
                    _index = value ? this.index : (uint?)null;
            }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }

        /// <summary>
        /// Keeps unrecognized fields from incoming data, so writing the object back out does not
        /// drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
