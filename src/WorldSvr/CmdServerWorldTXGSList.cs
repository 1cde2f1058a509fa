/*
 * Declares a request with no fields and a response returning a repeated list of TXGSData entries,
 * each with optional svrId, svrName and type. Every scalar field keeps a nullable or reference
 * backing value so presence survives a round trip, while the getters hide absence behind 0 or an
 * empty string. The response list is created once and exposed without a setter, so callers and the
 * deserializer fill the same instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace WorldSvr
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldTXGSListReq")]
    public class CmdServerWorldTXGSListReq : global::ProtoBuf.IExtensible
    {
        public CmdServerWorldTXGSListReq() { }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"TXGSData")]
    public class TXGSData : global::ProtoBuf.IExtensible
    {
        public TXGSData() { }
        private uint? _svrId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"svrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint svrId
        {
            get { return _svrId ?? default(uint); }
            set { _svrId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool svrIdSpecified
        {
            get { return _svrId != null; }
            set { if (value == (_svrId == null)) _svrId = value ? this.svrId : (uint?)null; }
        }
        private bool ShouldSerializesvrId() { return svrIdSpecified; }
        private void ResetsvrId() { svrIdSpecified = false; }

        private string _svrName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"svrName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string svrName
        {
            // Absent and empty names both read as ""; use svrNameSpecified to tell them apart. For
            // example, a message without field 2 gives svrName "" and svrNameSpecified false.
            get { return _svrName ?? ""; }
            set { _svrName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool svrNameSpecified
        {
            get { return _svrName != null; }
            // Setting svrNameSpecified to true on an absent name stores "", so field 2 will be
            // written as an empty string. Setting it to false drops whatever name was set.
            set { if (value == (_svrName == null)) _svrName = value ? this.svrName : (string)null; }
        }
        private bool ShouldSerializesvrName() { return svrNameSpecified; }
        private void ResetsvrName() { svrNameSpecified = false; }

        /// <summary>
        /// type is a plain varint: a value of 300 takes two bytes on the wire, while an absent type
        /// takes none.
        /// </summary>
        private uint? _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type ?? default(uint); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            set { if (value == (_type == null)) _type = value ? this.type : (uint?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }
        /// <summary>
        /// Holds wire fields that this class has no member for. It is created on demand when
        /// protobuf-net asks with createIfMissing true, so those fields are written back out on
        /// reserialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldTXGSListRes")]
    public class CmdServerWorldTXGSListRes : global::ProtoBuf.IExtensible
    {
        public CmdServerWorldTXGSListRes() { }
        
        /// <summary>
        /// Readonly and initialised here, so gslist is never null. Deserialization appends each
        /// entry it reads to this list rather than replacing the list, and an empty list writes no
        /// field 1 bytes at all.
        /// </summary>
        private readonly List<TXGSData> _gslist = new List<TXGSData>();
        /// <summary>
        /// Repeated embedded message: each TXGSData in gslist is written as its own
        /// length-delimited field 1 record, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name= @"gslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TXGSData> gslist
        {
            get { return _gslist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
