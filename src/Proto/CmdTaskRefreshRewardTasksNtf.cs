/*
 * Describes a list of OneTask entries together with three optional integers as one protobuf-net
 * message. The list is read and written as nested messages under tag 1. Each integer keeps its
 * presence in its own nullable field, so 0 and absent differ, and only present values are written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTaskRefreshRewardTasksNtf")]
    public class CmdTaskRefreshRewardTasksNtf : global::ProtoBuf.IExtensible
    {
        private int? _accepted_reward_task_id;
        private int? _last_refresh_time;
        private int? _last_force_refresh_time;
        /// <summary>
        /// Readonly and created once, so the list is never null; merging into an existing instance
        /// appends to it rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneTask> _rewardTasks = new global::System.Collections.Generic.List<OneTask>();

        /// <summary>
        /// DataFormat.Default means each OneTask is encoded as a length-delimited nested message,
        /// one per element.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"rewardTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTask> rewardTasks
        {
            get { return _rewardTasks; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative value costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"accepted_reward_task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int accepted_reward_task_id
        {
            get { return _accepted_reward_task_id ?? default(int); }
            set { _accepted_reward_task_id = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool accepted_reward_task_idSpecified
        {
            get { return _accepted_reward_task_id != null; }
            // Changes state only when presence flips: true on an absent field stores 0, false on a
            // present one clears it, and other calls leave it as is.
            set { if (value == (_accepted_reward_task_id == null)) _accepted_reward_task_id = value ? this.accepted_reward_task_id : (int?)null; }
        }

        private bool ShouldSerializeaccepted_reward_task_id() { return accepted_reward_task_idSpecified; }

        private void Resetaccepted_reward_task_id() { accepted_reward_task_idSpecified = false; }

        /// <summary>
        /// Reads 0 when the sender left it out; check last_refresh_timeSpecified to tell the two
        /// cases apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"last_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_refresh_time
        {
            get { return _last_refresh_time ?? default(int); }
            set { _last_refresh_time = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool last_refresh_timeSpecified
        {
            get { return _last_refresh_time != null; }
            set { if (value == (_last_refresh_time == null)) _last_refresh_time = value ? this.last_refresh_time : (int?)null; }
        }

        private bool ShouldSerializelast_refresh_time() { return last_refresh_timeSpecified; }

        private void Resetlast_refresh_time() { last_refresh_timeSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"last_force_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_force_refresh_time
        {
            get { return _last_force_refresh_time ?? default(int); }
            set { _last_force_refresh_time = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool last_force_refresh_timeSpecified
        {
            get { return _last_force_refresh_time != null; }
            // With the field at 7, setting false clears it, and setting true afterwards stores 0,
            // not 7, because the getter reads the cleared field.
            set { if (value == (_last_force_refresh_time == null)) _last_force_refresh_time = value ? this.last_force_refresh_time : (int?)null; }
        }

        private bool ShouldSerializelast_force_refresh_time() { return last_force_refresh_timeSpecified; }

        private void Resetlast_force_refresh_time() { last_force_refresh_timeSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the store for fields this type does not declare, creating it only when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
