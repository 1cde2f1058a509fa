/*
 * Declares protobuf-net contracts for a notification with an optional uint openTime and an
 * optional bool hasGotReward, plus a request with no fields. Both optional fields keep nullable
 * backing storage so absent and default values stay distinct. The ShouldSerialize methods let
 * protobuf-net leave unset fields out.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNextDayRewardDataNtf")]
    public class CmdNextDayRewardDataNtf : global::ProtoBuf.IExtensible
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
        /// Reading an absent field returns false, the same as an explicit false; only
        /// hasGotRewardSpecified separates the two.
        /// </summary>
        private bool? _hasGotReward;
        /// <summary>
        /// Written under tag 2 as a varint of 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hasGotReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool hasGotReward
        {
            get { return _hasGotReward ?? default(bool); }
            set { _hasGotReward = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hasGotRewardSpecified
        {
            get { return _hasGotReward != null; }
            // Setting the flag true while the field is unset stores false, which puts an explicit
            // false on the wire.
            set { if (value == (_hasGotReward == null)) _hasGotReward = value ? this.hasGotReward : (bool?)null; }
        }
        private bool ShouldSerializehasGotReward() => hasGotRewardSpecified;
        private void ResethasGotReward() => hasGotRewardSpecified = false;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no fields, so its serialized body is empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNextDayRewardGetReq")]
    public class CmdNextDayRewardGetReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
