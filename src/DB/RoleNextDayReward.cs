/*
 * Keeps an optional unsigned openTime and an optional hasGotReward flag as a protobuf-net message
 * with tags 1 and 2. Both use nullable backing fields, so readers see 0 or false when a value is
 * absent, and ShouldSerialize writes only values that were assigned. Code that needs to tell
 * "never set" from "set to false" must check hasGotRewardSpecified rather than the flag itself.
 */
namespace DB
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name=@"RoleNextDayReward")]
    public class RoleNextDayReward : IExtensible
    {
        private uint? _openTime;
        /// <summary>
        /// Has three states, null (absent), false and true; the public getter folds null into
        /// false.
        /// </summary>
        private bool? _hasGotReward;
        private IExtension extensionObject;

        public RoleNextDayReward()
        {
        }

        [ProtoMember(1, IsRequired = false, Name=@"openTime", DataFormat = DataFormat.TwosComplement)]
        public uint openTime
        {
            get { return this._openTime ?? default(uint); }
            set { this._openTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool openTimeSpecified
        {
            get { return this._openTime != null; }
            set
            {
                if (value == (this._openTime == null))
                    this._openTime = value ? this.openTime : (uint?)null;
            }
        }
        private bool ShouldSerializeopenTime() { return this.openTimeSpecified; }
        private void ResetopenTime() { this.openTimeSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name=@"hasGotReward", DataFormat=DataFormat.Default)]
        public bool hasGotReward
        {
            get { return this._hasGotReward ?? default(bool); }
            set { this._hasGotReward = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool hasGotRewardSpecified
        {
            get { return this._hasGotReward != null; }
            set
            {
                // Setting true on an absent flag stores an explicit false; setting false on a
                // present one drops it.
                if (value == (this._hasGotReward == null))
                    this._hasGotReward = value ? this.hasGotReward : (bool?)null;
            }
        }
        private bool ShouldSerializehasGotReward() { return this.hasGotRewardSpecified; }
        private void ResethasGotReward() { this.hasGotRewardSpecified = false; }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
