/*
 * Request with two optional unsigned values, svrId and onlineNum, both encoded as varints. A
 * nullable backing field per value records whether it was set, so the Specified properties can
 * tell a report of zero apart from no report at all.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace WorldSvr
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdServerWorldUpOnlineNumReq")]
    public class CmdServerWorldUpOnlineNumReq : global::ProtoBuf.IExtensible
    {
        private uint? _svrId;
        private uint? _onlineNum;
        private global::ProtoBuf.IExtension extensionObject;

        public CmdServerWorldUpOnlineNumReq() { }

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
            // Only a change of state acts. True on an absent svrId stores 0, so it serializes as
            // an explicit zero; false on a present svrId clears it.
            set { if (value == (_svrId == null)) _svrId = value ? this.svrId : (uint?)null; }
        }
        private bool ShouldSerializesvrId() { return svrIdSpecified; }
        private void ResetsvrId() { svrIdSpecified = false; }

        /// <summary>
        /// An onlineNum explicitly set to 0 is still written as field 2, since
        /// ShouldSerializeonlineNum checks presence, not the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"onlineNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint onlineNum
        {
            get { return _onlineNum ?? default(uint); }
            set { _onlineNum = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool onlineNumSpecified
        {
            get { return _onlineNum != null; }
            set { if (value == (_onlineNum == null)) _onlineNum = value ? this.onlineNum : (uint?)null; }
        }
        private bool ShouldSerializeonlineNum() { return onlineNumSpecified; }
        private void ResetonlineNum() { onlineNumSpecified = false; }

        /// <summary>
        /// Creates the extension store on first request, or returns the existing one, so unknown
        /// fields are kept for round trips.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


}
