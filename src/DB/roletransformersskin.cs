/*
 * Holds one transformer skin as a protobuf-net message with an optional skin id and an optional
 * signed 64-bit end time. Each is stored nullable, so an unset value is omitted when written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
    [Serializable, ProtoContract(Name=@"RoleTransformersskin")]
    public class RoleTransformersskin : ProtoBuf.IExtensible
    {
        public RoleTransformersskin() {}

        private uint? _skinId;
        [ProtoMember(1, IsRequired = false, Name=@"skinId", DataFormat = DataFormat.TwosComplement)]
        public uint skinId
        {
            get { return _skinId ?? default(uint); }
            set { _skinId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool skinIdSpecified
        {
            get { return _skinId != null; }
            set { if (value == (_skinId == null)) _skinId = value ? this.skinId : (uint?)null; }
        }
        private bool ShouldSerializeskinId() { return skinIdSpecified; }
        private void ResetskinId() { skinIdSpecified = false; }

        /// <summary>
        /// The field is signed, and with TwosComplement a negative end time is written as a
        /// ten-byte varint rather than zigzag-encoded.
        /// </summary>
        private long? _endTime;
        [ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime
        {
            // An unset end time reads as 0, which a caller comparing times cannot tell from a real
            // 0; endTimeSpecified separates the two cases.
            get { return _endTime ?? default(long); }
            set { _endTime = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool endTimeSpecified
        {
            get { return _endTime != null; }
            set { if (value == (_endTime == null)) _endTime = value ? this.endTime : (long?)null; }
        }
        private bool ShouldSerializeendTime() { return endTimeSpecified; }
        private void ResetendTime() { endTimeSpecified = false; }

        /// <summary>
        /// Holds fields read from the wire that this contract has no member for, so writing the
        /// skin back out keeps them.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
