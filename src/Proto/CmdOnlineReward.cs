/*
 * Declares protobuf-net contracts for a notification with five optional uint fields at tags 1 to 5
 * and a request with one optional signed int. Each field is held in a nullable backing field, and
 * its Specified flag reports whether that field holds a value. protobuf-net calls the matching
 * ShouldSerialize method to leave unset fields out of the output. The notification's fields are
 * independent: any subset may be present, and a reader sees 0 for each missing one.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    /// <summary>
    /// A partly filled notification writes only the tags that were assigned. For example, setting
    /// only receivedTimes = 3 produces just tag 3 with the value 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdOnlineRewardDataNtf")]
    public class CmdOnlineRewardDataNtf : global::ProtoBuf.IExtensible
    {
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
            set { if (value == (_openTime == null)) _openTime = value ? this.openTime : (uint?)null; }
        }
        private bool ShouldSerializeopenTime() => openTimeSpecified;
        private void ResetopenTime() => openTimeSpecified = false;

        /// <summary>
        /// receivedTime at tag 2 and receivedTimes at tag 3 are separate fields despite their close
        /// names; assigning one leaves the other unset.
        /// </summary>
        private uint? _receivedTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"receivedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint receivedTime
        {
            get { return _receivedTime ?? default(uint); }
            set { _receivedTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool receivedTimeSpecified
        {
            get { return _receivedTime != null; }
            set { if (value == (_receivedTime == null)) _receivedTime = value ? this.receivedTime : (uint?)null; }
        }
        private bool ShouldSerializereceivedTime() => receivedTimeSpecified;
        private void ResetreceivedTime() => receivedTimeSpecified = false;

        /// <summary>
        /// Reads as 0 when absent; check receivedTimesSpecified to tell a missing count from a zero
        /// count.
        /// </summary>
        private uint? _receivedTimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"receivedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint receivedTimes
        {
            get { return _receivedTimes ?? default(uint); }
            set { _receivedTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool receivedTimesSpecified
        {
            get { return _receivedTimes != null; }
            set { if (value == (_receivedTimes == null)) _receivedTimes = value ? this.receivedTimes : (uint?)null; }
        }
        private bool ShouldSerializereceivedTimes() => receivedTimesSpecified;
        private void ResetreceivedTimes() => receivedTimesSpecified = false;

        /// <summary>
        /// Independent of lastEndStoreTime; the class links the two fields by nothing beyond their
        /// tags.
        /// </summary>
        private uint? _storedOnlineTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"storedOnlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint storedOnlineTime
        {
            get { return _storedOnlineTime ?? default(uint); }
            set { _storedOnlineTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool storedOnlineTimeSpecified
        {
            get { return _storedOnlineTime != null; }
            set { if (value == (_storedOnlineTime == null)) _storedOnlineTime = value ? this.storedOnlineTime : (uint?)null; }
        }
        private bool ShouldSerializestoredOnlineTime() => storedOnlineTimeSpecified;
        private void ResetstoredOnlineTime() => storedOnlineTimeSpecified = false;

        private uint? _lastEndStoreTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lastEndStoreTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastEndStoreTime
        {
            get { return _lastEndStoreTime ?? default(uint); }
            set { _lastEndStoreTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastEndStoreTimeSpecified
        {
            get { return _lastEndStoreTime != null; }
            // Setting the flag true on an unset field stores 0, so tag 5 is then written with
            // value 0.
            set { if (value == (_lastEndStoreTime == null)) _lastEndStoreTime = value ? this.lastEndStoreTime : (uint?)null; }
        }
        private bool ShouldSerializelastEndStoreTime() => lastEndStoreTimeSpecified;
        private void ResetlastEndStoreTime() => lastEndStoreTimeSpecified = false;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries one optional signed id at tag 1. If infoId is unset the request body is empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdOnlineRewardGetReq")]
    public class CmdOnlineRewardGetReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Signed, unlike the notification's uint fields.
        /// </summary>
        private int? _infoId;
        /// <summary>
        /// TwosComplement on an int writes a standard varint, so a negative infoId such as -1 takes
        /// ten bytes on the wire, while 5 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            // The (int?) cast lets the conditional mix the getter's int with null. Setting the
            // flag true on an unset field stores 0.
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;
        /// <summary>
        /// Keeps undeclared wire fields so they can be written back out; it is created only when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
