/*
 * Holds an optional unsigned lastJoinTime value and three optional ItemBase sub-messages as a
 * protobuf-net message. lastJoinTime uses a nullable backing field to track presence. The three
 * rewards rely on plain null references instead: a null reward is skipped when writing, and it
 * stays null after reading if its tag is absent.
 */
namespace DB
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name=@"RoleMeleeInstance")]
    public class RoleMeleeInstance : IExtensible
    {
        private uint? _lastJoinTime;
        /// <summary>
        /// Each reward is a separate object reference. Assigning one ItemBase to several properties
        /// makes them share it until the message is serialized and read back as distinct copies.
        /// </summary>
        private ItemBase _killReward = null;
        private ItemBase _surviveReward = null;
        private ItemBase _successReward = null;
        private IExtension extensionObject;

        public RoleMeleeInstance()
        {
        }

        [ProtoMember(1, IsRequired = false, Name=@"lastJoinTime", DataFormat = DataFormat.TwosComplement)]
        public uint lastJoinTime
        {
            get { return this._lastJoinTime ?? default(uint); }
            set { this._lastJoinTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastJoinTimeSpecified
        {
            get { return this._lastJoinTime != null; }
            set
            {
                // Presence toggles only when it differs from value; switching it on for an unset
                // field stores 0.
                if (value == (this._lastJoinTime == null))
                    this._lastJoinTime = value ? this.lastJoinTime : (uint?)null;
            }
        }
        private bool ShouldSerializelastJoinTime() { return this.lastJoinTimeSpecified; }
        private void ResetlastJoinTime() { this.lastJoinTimeSpecified = false; }

        /// <summary>
        /// killReward and the two rewards below carry a null default value, telling component-model
        /// tooling that an unassigned reward is the normal state; protobuf-net skips a null reward.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"killReward", DataFormat=DataFormat.Default)]
        [DefaultValue((string)null)]
        public ItemBase killReward
        {
            get { return this._killReward; }
            set { this._killReward = value; }
        }

        [DefaultValue((string)null)]
        [ProtoMember(3, IsRequired = false, Name=@"surviveReward", DataFormat=DataFormat.Default)]
        public ItemBase surviveReward
        {
            get { return this._surviveReward; }
            set { this._surviveReward = value; }
        }

        [DefaultValue((string)null)]
        [ProtoMember(4, IsRequired = false, Name=@"successReward", DataFormat=DataFormat.Default)]
        public ItemBase successReward
        {
            get { return this._successReward; }
            set { this._successReward = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
