/*
 * Request and response shapes. The request carries an optional channelId, a raw openId byte array
 * and an optional gsId; the response carries one optional embedded RegRoleData. Each request field
 * is written only when set, as tracked through its Specified property, and the response's roles is
 * left out while it is null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace WorldSvr
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldTXRoleListReq")]
    public class CmdServerWorldTXRoleListReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nullable backing fields: null means the field was not received or has not been set. The
        /// Specified properties and ShouldSerialize methods read this.
        /// </summary>
        private uint? _channelId;
        private byte[] _openId;
        private uint? _gsId;
        private global::ProtoBuf.IExtension extensionObject;
        public CmdServerWorldTXRoleListReq() { }

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"channelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint channelId
        {
            get { return _channelId ?? default(uint); }
            set { _channelId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool channelIdSpecified
        {
            get { return _channelId != null; }
            set { if (value == (_channelId == null)) _channelId = value ? this.channelId : (uint?)null; }
        }
        private bool ShouldSerializechannelId() { return channelIdSpecified; }
        private void ResetchannelId() { channelIdSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"openId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] openId
        {
            // Coalescing with null returns the field unchanged, so openId reads as null when
            // absent. An empty array, by contrast, counts as present and is written as a
            // zero-length field 2.
            get { return _openId ?? null; }
            set { _openId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool openIdSpecified
        {
            get { return _openId != null; }
            // Setting openIdSpecified to true on an absent openId keeps it null, because the
            // getter also yields null. Only false has an effect: it clears an array that was set.
            set { if (value == (_openId == null)) _openId = value ? this.openId : (byte[])null; }
        }
        private bool ShouldSerializeopenId() { return openIdSpecified; }
        private void ResetopenId() { openIdSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"gsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gsId
        {
            get { return _gsId ?? default(uint); }
            set { _gsId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool gsIdSpecified
        {
            get { return _gsId != null; }
            set { if (value == (_gsId == null)) _gsId = value ? this.gsId : (uint?)null; }
        }
        private bool ShouldSerializegsId() { return gsIdSpecified; }
        private void ResetgsId() { gsIdSpecified = false; }
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldTXRoleListRes")]
    public class CmdServerWorldTXRoleListRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The embedded RegRoleData is held by reference, and the getter hands out that same
        /// instance, so changes to its lists show in this response.
        /// </summary>
        private RegRoleData _roles;
        private global::ProtoBuf.IExtension extensionObject;
        public CmdServerWorldTXRoleListRes() { }

        /// <summary>
        /// DefaultValue(null) matches the field's starting value, so a response whose roles is
        /// never assigned serializes with no field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RegRoleData roles
        {
            get { return _roles; }
            set { _roles = value; }
        }
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
