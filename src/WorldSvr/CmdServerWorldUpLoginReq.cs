/*
 * Request carrying three optional fields: an unsigned chanelId, a raw userId byte array and a
 * signed svrId. Each sits in a nullable or reference backing field. Its Specified property and its
 * ShouldSerialize and Reset methods let protobuf-net skip fields that were never set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace WorldSvr
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldUpLoginReq")]
    public class CmdServerWorldUpLoginReq : global::ProtoBuf.IExtensible
    {
        public CmdServerWorldUpLoginReq() { }
        /// <summary>
        /// Null until set. chanelId reads 0 when absent, so a 0 from the getter does not mean field
        /// 1 was sent.
        /// </summary>
        private uint? _chanelId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chanelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint chanelId
        {
            get { return _chanelId ?? default(uint); }
            set { _chanelId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool chanelIdSpecified
        {
            get { return _chanelId != null; }
            set { if (value == (_chanelId == null)) _chanelId = value ? this.chanelId : (uint?)null; }
        }
        private bool ShouldSerializechanelId() { return chanelIdSpecified; }
        private void ResetchanelId() { chanelIdSpecified = false; }
        #region userId
        private byte[] _userId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] userId
        {
            get { return _userId ?? null; }
            set { _userId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool userIdSpecified
        {
            get { return _userId != null; }
            // Turning userIdSpecified on cannot create a value: an absent userId stays null.
            // Turning it off clears an array that was set.
            set { if (value == (_userId == null)) _userId = value ? this.userId : (byte[])null; }
        }
        private bool ShouldSerializeuserId() { return userIdSpecified; }
        private void ResetuserId() { userIdSpecified = false; }
        #endregion
        #region svrId
        /// <summary>
        /// svrId is signed, unlike the uint ids in the other requests. With TwosComplement, a
        /// negative value such as -1 is sign-extended and takes ten bytes as a varint, while 5
        /// takes one.
        /// </summary>
        private int? _svrId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"svrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int svrId
        {
            get { return _svrId ?? default(int); }
            set { _svrId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool svrIdSpecified
        {
            get { return _svrId != null; }
            set { if (value == (_svrId == null)) _svrId = value ? this.svrId : (int?)null; }
        }
        private bool ShouldSerializesvrId() { return svrIdSpecified; }
        private void ResetsvrId() { svrIdSpecified = false; }
        #endregion
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns this message's store of unrecognised fields, creating it only when
        /// createIfMissing is true.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
