/*
 * Holds a role's task state as one protobuf-net message: two lists of OneTask entries (normalTasks
 * and rewardTasks), a list of finishTask integers, and nine optional scalars. Each scalar keeps a
 * nullable backing field, reads as 0 when absent and is written only when present, so 0 and
 * missing stay distinct. The lists are created once and filled in place while reading, and fields
 * this type does not declare land in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleTasks")]
    public class RoleTasks : global::ProtoBuf.IExtensible
    {
        private int? _activeRewardTaskId;
        private int? _refresh_reward_tasks_time_left;
        /// <summary>
        /// The uint fields use TwosComplement, which for an unsigned value is a plain varint, so
        /// values up to 4294967295 fit in at most five bytes.
        /// </summary>
        private uint? _rewardDayTime;
        
        private uint? _rewardDayTimes;
        private int? _last_force_refresh_time;
        private int? _rewardStar;
        private uint? _lastRewardStarTime;
        private int? _lastRewardStarExchange;
        private uint? _lastRewardStarExchangeTime;
        /// <summary>
        /// All three lists are readonly and getter-only, so they are never null and are changed
        /// rather than replaced; merging into an existing instance appends.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneTask> _normalTasks = new global::System.Collections.Generic.List<OneTask>();

        private readonly global::System.Collections.Generic.List<int> _finishTask = new global::System.Collections.Generic.List<int>();

        private readonly global::System.Collections.Generic.List<OneTask> _rewardTasks = new global::System.Collections.Generic.List<OneTask>();

        /// <summary>
        /// Each OneTask goes under tag 1 as its own length-delimited nested message, one per
        /// element.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"normalTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTask> normalTasks
        {
            get { return _normalTasks; }
        }

        /// <summary>
        /// Integers are written one per element under tag 2, not packed, since IsPacked is not set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"finishTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> finishTask
        {
            get { return _finishTask; }
        }

        /// <summary>
        /// Uses tag 3, so reward entries read back into this list and not into normalTasks.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"rewardTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTask> rewardTasks
        {
            get { return _rewardTasks; }
        }

        /// <summary>
        /// Reads 0 when absent; use activeRewardTaskIdSpecified to see whether a value was actually
        /// received.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"activeRewardTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activeRewardTaskId
        {
            get { return _activeRewardTaskId ?? default(int); }
            set { _activeRewardTaskId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool activeRewardTaskIdSpecified
        {
            get { return _activeRewardTaskId != null; }
            // Flips presence only: absent plus true gives 0, present plus false gives null, and
            // the other two cases change nothing.
            set { if (value == (_activeRewardTaskId == null)) _activeRewardTaskId = value ? this.activeRewardTaskId : (int?)null; }
        }

        private bool ShouldSerializeactiveRewardTaskId() { return activeRewardTaskIdSpecified; }

        private void ResetactiveRewardTaskId() { activeRewardTaskIdSpecified = false; }

        /// <summary>
        /// A negative value in this int is written as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"refresh_reward_tasks_time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refresh_reward_tasks_time_left
        {
            get { return _refresh_reward_tasks_time_left ?? default(int); }
            set { _refresh_reward_tasks_time_left = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool refresh_reward_tasks_time_leftSpecified
        {
            get { return _refresh_reward_tasks_time_left != null; }
            // With the field at 30, false clears it; setting true again stores 0, not 30, because
            // the getter reads the cleared field.
            set { if (value == (_refresh_reward_tasks_time_left == null)) _refresh_reward_tasks_time_left = value ? this.refresh_reward_tasks_time_left : (int?)null; }
        }

        private bool ShouldSerializerefresh_reward_tasks_time_left() { return refresh_reward_tasks_time_leftSpecified; }

        private void Resetrefresh_reward_tasks_time_left() { refresh_reward_tasks_time_leftSpecified = false; }

        /// <summary>
        /// Tag 7 follows tag 5; data arriving under tag 6 matches no member and is kept in the
        /// extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rewardDayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rewardDayTime
        {
            get { return _rewardDayTime ?? default(uint); }
            // Any assignment, 0 included, marks the value present and makes it serialized.
            set { _rewardDayTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardDayTimeSpecified
        {
            get { return _rewardDayTime != null; }
            // The cast to uint? lets the conditional yield null; true on an absent field stores
            // 0u.
            set { if (value == (_rewardDayTime == null)) _rewardDayTime = value ? this.rewardDayTime : (uint?)null; }
        }

        private bool ShouldSerializerewardDayTime() { return rewardDayTimeSpecified; }

        private void ResetrewardDayTime() { rewardDayTimeSpecified = false; }

        /// <summary>
        /// Tag numbers identify fields on the wire, so renumbering tag 8 would make existing
        /// encoded data load into the wrong member or the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"rewardDayTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rewardDayTimes
        {
            get { return _rewardDayTimes ?? default(uint); }
            set { _rewardDayTimes = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardDayTimesSpecified
        {
            get { return _rewardDayTimes != null; }
            set { if (value == (_rewardDayTimes == null)) _rewardDayTimes = value ? this.rewardDayTimes : (uint?)null; }
        }

        private bool ShouldSerializerewardDayTimes() { return rewardDayTimesSpecified; }

        private void ResetrewardDayTimes() { rewardDayTimesSpecified = false; }

        /// <summary>
        /// Tag 9 carries last_force_refresh_time here; CmdTaskRefreshRewardTasksNtf uses the same
        /// name under tag 4, and the two tags are independent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"last_force_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_last_force_refresh_time == null)) _last_force_refresh_time = value ? this.last_force_refresh_time : (int?)null; }
        }

        /// <summary>
        /// protobuf-net consults this before writing tag 9, so only a present value is sent.
        /// </summary>
        private bool ShouldSerializelast_force_refresh_time() { return last_force_refresh_timeSpecified; }

        private void Resetlast_force_refresh_time() { last_force_refresh_timeSpecified = false; }

        /// <summary>
        /// Signed, unlike the uint fields on either side, so it can hold negative values, each
        /// costing ten bytes as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"rewardStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardStar
        {
            get { return _rewardStar ?? default(int); }
            set { _rewardStar = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardStarSpecified
        {
            get { return _rewardStar != null; }
            set { if (value == (_rewardStar == null)) _rewardStar = value ? this.rewardStar : (int?)null; }
        }

        private bool ShouldSerializerewardStar() { return rewardStarSpecified; }

        /// <summary>
        /// Clears rewardStar to null, so the getter returns 0 and tag 10 is omitted on write.
        /// </summary>
        private void ResetrewardStar() { rewardStarSpecified = false; }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"lastRewardStarTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastRewardStarTime
        {
            get { return _lastRewardStarTime ?? default(uint); }
            set { _lastRewardStarTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastRewardStarTimeSpecified
        {
            get { return _lastRewardStarTime != null; }
            // An existing value is left alone when this is set to true; only absent-to-present or
            // present-to-absent changes anything.
            set { if (value == (_lastRewardStarTime == null)) _lastRewardStarTime = value ? this.lastRewardStarTime : (uint?)null; }
        }

        private bool ShouldSerializelastRewardStarTime() { return lastRewardStarTimeSpecified; }

        private void ResetlastRewardStarTime() { lastRewardStarTimeSpecified = false; }

        /// <summary>
        /// An int at tag 12 between two uint tags; its Specified flag is the only way to tell an
        /// explicit 0 from a missing value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"lastRewardStarExchange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastRewardStarExchange
        {
            get { return _lastRewardStarExchange ?? default(int); }
            set { _lastRewardStarExchange = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastRewardStarExchangeSpecified
        {
            get { return _lastRewardStarExchange != null; }
            set { if (value == (_lastRewardStarExchange == null)) _lastRewardStarExchange = value ? this.lastRewardStarExchange : (int?)null; }
        }

        private bool ShouldSerializelastRewardStarExchange() { return lastRewardStarExchangeSpecified; }

        private void ResetlastRewardStarExchange() { lastRewardStarExchangeSpecified = false; }

        /// <summary>
        /// The largest declared tag is 13; unknown higher tags also go to the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"lastRewardStarExchangeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastRewardStarExchangeTime
        {
            get { return _lastRewardStarExchangeTime ?? default(uint); }
            set { _lastRewardStarExchangeTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastRewardStarExchangeTimeSpecified
        {
            get { return _lastRewardStarExchangeTime != null; }
            set { if (value == (_lastRewardStarExchangeTime == null)) _lastRewardStarExchangeTime = value ? this.lastRewardStarExchangeTime : (uint?)null; }
        }

        private bool ShouldSerializelastRewardStarExchangeTime() { return lastRewardStarExchangeTimeSpecified; }

        /// <summary>
        /// Like the other Reset methods, this calls the Specified setter with false, which nulls
        /// the field.
        /// </summary>
        private void ResetlastRewardStarExchangeTime() { lastRewardStarExchangeTimeSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the extension store on the first request with createIfMissing true; otherwise
        /// returns the existing store, or null if there is none.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
