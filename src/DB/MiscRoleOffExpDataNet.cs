/*
 * Defines protobuf-net contracts for per-role offline experience records. MiscRoleOffExpData pairs
 * a 64-bit role id with two uint time values and a bool flag, all optional, and
 * MiscRoleOffExpWholeData collects those records in one list. Each optional scalar keeps a
 * nullable backing field, which the Specified, ShouldSerialize and Reset members read or clear. An
 * unset field is skipped on write, while a field set to 0 or false is still written. Nothing here
 * checks for duplicate role ids in the list.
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
    [global::ProtoBuf.ProtoContractAttribute(Name = "MiscRoleOffExpData")]
    [System.Serializable]
    public partial class MiscRoleOffExpData : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// Null means absent. The getter returns 0 for an absent id, so 0 cannot be told from a
        /// missing id without roleIdSpecified.
        /// </summary>
        private ulong? _roleId;
        /// <summary>
        /// FixedSize on a ulong gives fixed64, always eight bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "roleId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set
            {
                // Example: with roleId unset, roleIdSpecified = true stores 0 and marks it
                // present. With roleId 42, setting true keeps 42 and setting false clears it.
                if (value == (_roleId == null))
                    _roleId = value ? this.roleId : (ulong?)null;
            }
        }
        private bool ShouldSerializeroleId() { return roleIdSpecified; }
        private void ResetroleId() { roleIdSpecified = false; }

        private uint? _offExpLimitTime;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "offExpLimitTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint offExpLimitTime
        {
            get { return _offExpLimitTime ?? default(uint); }
            set { _offExpLimitTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool offExpLimitTimeSpecified
        {
            get { return _offExpLimitTime != null; }
            set
            {
                if (value == (_offExpLimitTime == null))
                    _offExpLimitTime = value ? this.offExpLimitTime : (uint?)null;
            }
        }
        private bool ShouldSerializeoffExpLimitTime() { return offExpLimitTimeSpecified; }
        private void ResetoffExpLimitTime() { offExpLimitTimeSpecified = false; }

        private uint? _lastActiveTime;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "lastActiveTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint lastActiveTime
        {
            get { return _lastActiveTime ?? default(uint); }
            set { _lastActiveTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastActiveTimeSpecified
        {
            get { return _lastActiveTime != null; }
            set
            {
                if (value == (_lastActiveTime == null))
                    _lastActiveTime = value ? this.lastActiveTime : (uint?)null;
            }
        }
        private bool ShouldSerializelastActiveTime() { return lastActiveTimeSpecified; }
        private void ResetlastActiveTime() { lastActiveTimeSpecified = false; }

        /// <summary>
        /// Nullable so that an explicit false is kept apart from an absent value, although both
        /// read back as false through the property.
        /// </summary>
        private bool? _bOffHalfNote;
        /// <summary>
        /// DataFormat.Default writes the bool as a varint, one byte for true or false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "bOffHalfNote", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bOffHalfNote
        {
            get { return _bOffHalfNote ?? default(bool); }
            set { _bOffHalfNote = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool bOffHalfNoteSpecified
        {
            get { return _bOffHalfNote != null; }
            set
            {
                if (value == (_bOffHalfNote == null))
                    _bOffHalfNote = value ? this.bOffHalfNote : (bool?)null;
            }
        }
        /// <summary>
        /// Only null suppresses the field, so a present false is still written.
        /// </summary>
        private bool ShouldSerializebOffHalfNote() { return bOffHalfNoteSpecified; }
        private void ResetbOffHalfNote() { bOffHalfNoteSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [global::ProtoBuf.ProtoContractAttribute(Name = "MiscRoleOffExpWholeData")]
    [System.Serializable]
    public partial class MiscRoleOffExpWholeData : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// Never null and not replaceable; records are appended in place. Each record is written as
        /// an embedded message under tag 1, in list order.
        /// </summary>
        private readonly System.Collections.Generic.List<MiscRoleOffExpData> _roleOffExps = new System.Collections.Generic.List<MiscRoleOffExpData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "roleOffExps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MiscRoleOffExpData> roleOffExps
        {
            get { return _roleOffExps; }
        }
        /// <summary>
        /// Holds fields not declared here so they are preserved across a read and rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
