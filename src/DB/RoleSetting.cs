/*
 * Groups three repeated settings lists and one optional SettingOffExp sub-message, all typed from
 * the Proto namespace, as a protobuf-net message with tags 2 to 5. The lists are created once and
 * exposed without setters, so deserialization and callers fill them in place. offExp is a plain
 * reference that is left out when null.
 */
namespace DB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;
    using SettingSkill = Proto.SettingSkill;
    using SettingActivity = Proto.SettingActivity;
    using SettingMsgPush = Proto.SettingMsgPush;
    using SettingOffExp = Proto.SettingOffExp;

    [Serializable, ProtoContract(Name=@"RoleSetting")]
    public class RoleSetting : IExtensible
    {
        /// <summary>
        /// Readonly, so each list lives as long as the object. protobuf-net adds decoded items to
        /// the existing list, so reading into a reused instance appends rather than replaces.
        /// </summary>
        private readonly List<SettingSkill> _skill = new List<SettingSkill>();
        private readonly List<SettingActivity> _activity = new List<SettingActivity>();
        private readonly List<SettingMsgPush> _msgPush = new List<SettingMsgPush>();
        private SettingOffExp _offExp = default(SettingOffExp);
        private IExtension extensionObject;

        public RoleSetting()
        {
        }

        /// <summary>
        /// Each element is written under tag 2 in list order; an empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name=@"skill", DataFormat=DataFormat.Default)]
        public List<SettingSkill> skill
        {
            get { return this._skill; }
        }

        [ProtoMember(3, Name=@"activity", DataFormat=DataFormat.Default)]
        public List<SettingActivity> activity
        {
            get { return this._activity; }
        }

        [ProtoMember(4, Name=@"msgPush", DataFormat=DataFormat.Default)]
        public List<SettingMsgPush> msgPush
        {
            get { return this._msgPush; }
        }

        [DefaultValue((string)null)]
        [ProtoMember(5, IsRequired = false, Name=@"offExp", DataFormat=DataFormat.Default)]
        public SettingOffExp offExp
        {
            get { return this._offExp; }
            set { this._offExp = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
