/*
 * A request and response pair: the request carries no fields, and the response carries one
 * optional unsigned value, openTime. Presence is tracked by a nullable backing field, so a reader
 * can tell an unset openTime from an explicit zero through openTimeSpecified, even though the
 * getter returns 0 in both cases.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace WorldSvr
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldGetOpenTimeReq")]
    public class CmdServerWorldGetOpenTimeReq : global::ProtoBuf.IExtensible
    {
        public CmdServerWorldGetOpenTimeReq() { }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldGetOpenTimeRes")]
    public class CmdServerWorldGetOpenTimeRes : global::ProtoBuf.IExtensible
    {
        public CmdServerWorldGetOpenTimeRes() { }
        private uint? _openTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"openTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint openTime
        {
            get { return _openTime ?? default(uint); }
            set { _openTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool openTimeSpecified
        {
            get { return _openTime != null; }
            // State changes only when asked to flip it. True on an absent field stores 0, the
            // getter's default. False on a present field clears it. A request that matches the
            // current state leaves the value alone.
            set { if (value == (_openTime == null)) _openTime = value ? this.openTime : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset by name, so openTime is written only when
        /// it is set, and resetting marks it absent.
        /// </summary>
        private bool ShouldSerializeopenTime() { return openTimeSpecified; }
        private void ResetopenTime() { openTimeSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
