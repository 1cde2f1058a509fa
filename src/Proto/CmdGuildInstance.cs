/*
 * Defines protobuf-net message contracts for guild-instance data: two carry GuildInstanceInfo, one
 * as a repeated list and one as a single nested message, and two carry scalar fields only. Every
 * scalar field keeps a nullable backing value, so it is written only after something assigns it.
 * Each class keeps an extension object, so tags it does not declare survive a read-then-write
 * round trip. No state is shared between the classes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdGuildInstanceDataNtf")]
    public class CmdGuildInstanceDataNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net fills it by adding to it.
        /// Deserializing into an already-filled instance appends to the existing entries instead of
        /// replacing them. An empty list writes nothing for tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GuildInstanceInfo> _instance = new global::System.Collections.Generic.List<GuildInstanceInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"instance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GuildInstanceInfo> instance { get { return _instance; } }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passing the field by ref lets Extensible create the unknown-field store only when
        /// createIfMissing is true and keep it in place, so later calls return the same object. The
        /// explicit implementation keeps this off the public surface.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdGuildInstanceDataUpdateNtf")]
    public class CmdGuildInstanceDataUpdateNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A null reference means the nested message is absent, and protobuf-net then writes no tag
        /// 1. The DefaultValue attribute records null as that default.
        /// </summary>
        private GuildInstanceInfo _instance;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"instance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public GuildInstanceInfo instance
        {
            get { return _instance; }
            set { _instance = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = (@"CmdGuildInstanceEnterReq"))]
    public class CmdGuildInstanceEnterReq : global::ProtoBuf.IExtensible
    {
        private int? _actId;
        /// <summary>
        /// TwosComplement here is a plain varint, so 300 costs two bytes while any negative actId,
        /// such as -1, costs ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int actId
        {
            get { return this._actId ?? default(int); }
            set { this._actId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool actIdSpecified
        {
            get { return this._actId != null; }
            set
            {
                // The branch runs only when the requested presence differs from the current one.
                // With true on a null field, actId reads 0, so the field becomes present as 0.
                // With false on a stored 5, it becomes null. With true on a stored 5, it keeps 5.
                if (value == (this._actId == null))
                {
                    this._actId = value ? this.actId : (int?)null;
                }
            }
        }
        /// <summary>
        /// protobuf-net finds this by naming convention and emits tag 1 only when it returns true.
        /// The Reset method below unsets the field through the same Specified setter.
        /// </summary>
        private bool ShouldSerializeactId() { return this.actIdSpecified; }
        private void ResetactId() { this.actIdSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = (@"CmdGuildInstanceEnterNtf"))]
    public class CmdGuildInstanceEnterNtf : global::ProtoBuf.IExtensible
    {
        private int? _insInfoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int insInfoId
        {
            get { return this._insInfoId ?? default(int); }
            set { this._insInfoId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool insInfoIdSpecified
        {
            get { return this._insInfoId != null; }
            set
            {
                if (value == (this._insInfoId == null))
                {
                    this._insInfoId = value ? this.insInfoId : (int?)null;
                }
            }
        }
        private bool ShouldSerializeinsInfoId() { return this.insInfoIdSpecified; }
        private void ResetinsInfoId() { this.insInfoIdSpecified = false; }

        private uint? _createTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint createTime
        {
            get { return this._createTime ?? default(uint); }
            set { this._createTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool createTimeSpecified
        {
            get { return this._createTime != null; }
            set
            {
                if (value == (this._createTime == null))
                {
                    this._createTime = value ? this.createTime : (uint?)null;
                }
            }
        }
        private bool ShouldSerializecreateTime() { return this.createTimeSpecified; }
        private void ResetcreateTime() { this.createTimeSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
