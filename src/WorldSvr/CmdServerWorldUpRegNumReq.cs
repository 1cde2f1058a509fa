/*
 * Defines a request with optional svrId, regCount and chanelId numbers, an optional userId byte
 * array and an optional embedded RegRoleData. It also defines RegRoleData itself, which holds two
 * repeated lists, roleId and roleName. The scalar and byte fields use nullable or reference
 * backing values with Specified properties, so only set fields go on the wire. RegRoleData is also
 * embedded by the role-list response and the role registration request, so any change to its
 * members affects all three messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace WorldSvr
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldUpRegNumReq")]
    public class CmdServerWorldUpRegNumReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All five fields start unset, so a fresh request serializes to zero bytes until at least
        /// one is assigned.
        /// </summary>
        private uint? _svrId;
        private uint? _regCount;
        private uint? _chanelId;
        private byte[] _userId;
        private RegRoleData _roles;
        private global::ProtoBuf.IExtension extensionObject;
        public CmdServerWorldUpRegNumReq() { }

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"svrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint svrId
        {
            get { return _svrId ?? default(uint); }
            set { _svrId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool svrIdSpecified
        {
            get { return _svrId != null; }
            set { if (value == (_svrId == null)) _svrId = value ? this.svrId : (uint?)null; }
        }
        private bool ShouldSerializesvrId() { return svrIdSpecified; }
        private void ResetsvrId() { svrIdSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"regCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint regCount
        {
            get { return _regCount ?? default(uint); }
            set { _regCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool regCountSpecified
        {
            get { return _regCount != null; }
            // The regCount getter gives 0 when absent. To send an explicit zero as field 2, assign
            // it or set regCountSpecified to true.
            set { if (value == (_regCount == null)) _regCount = value ? this.regCount : (uint?)null; }
        }
        private bool ShouldSerializeregCount() { return regCountSpecified; }
        private void ResetregCount() { regCountSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"chanelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint chanelId
        {
            get { return _chanelId ?? default(uint); }
            set { _chanelId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool chanelIdSpecified
        {
            get { return _chanelId != null; }
            set { if (value == (_chanelId == null)) _chanelId = value ? this.chanelId : (uint?)null; }
        }
        private bool ShouldSerializechanelId() { return chanelIdSpecified; }
        private void ResetchanelId() { chanelIdSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] userId
        {
            // Reads back null when absent. An assigned empty array counts as present and is
            // written as an empty field 4.
            get { return _userId ?? null; }
            set { _userId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool userIdSpecified
        {
            get { return _userId != null; }
            set { if (value == (_userId == null)) _userId = value ? this.userId : (byte[])null; }
        }
        private bool ShouldSerializeuserId() { return userIdSpecified; }
        private void ResetuserId() { userIdSpecified = false; }

        /// <summary>
        /// roles has no Specified flag: presence is simply non-null, and a null roles leaves field
        /// 5 out.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RegRoleData roles
        {
            get { return _roles; }
            set { _roles = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Embedded message of two repeated fields. It has no constructor of its own, so the compiler's
    /// default one runs the list initialisers, and both lists are never null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RegRoleData")]
    public class RegRoleData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// roleId values are 64-bit unsigned varints written one record per element, since the
        /// member is not marked packed. For example, two ids give two field 1 entries.
        /// </summary>
        private readonly List<ulong> _roleId = new List<ulong>();
        [global::ProtoBuf.ProtoMember(1, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<ulong> roleId
        {
            get { return _roleId; }
        }

        /// <summary>
        /// roleName is a separate list from roleId, and nothing in this class keeps their lengths
        /// equal or pairs their entries by index.
        /// </summary>
        private readonly List<string> _roleName = new List<string>();
        [global::ProtoBuf.ProtoMember(2, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> roleName
        {
            get { return _roleName; }
        }
        /// <summary>
        /// Each embedded RegRoleData has its own extension store for unknown fields, separate from
        /// the store of the message that contains it.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
