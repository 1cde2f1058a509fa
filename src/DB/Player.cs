/*
 * Defines protobuf-net message contracts that hold a role's buffs, task progress and wing data,
 * each built from optional scalar fields and repeated lists. Each optional scalar lives in a
 * nullable backing field, so whether it is present is tracked apart from its value. The public
 * property reads as zero or false when the field is absent, the matching Specified flag reports
 * and toggles presence, and the ShouldSerialize method lets the serializer skip absent fields on
 * write. Lists are created once, have no setter and are filled in place during reading. Each class
 * also keeps an extension object where protobuf-net stores fields whose tags are not declared
 * here, so they survive a read-then-write round trip.
 */
using System.Collections.Generic;
using ProtoBuf;
using System;

namespace DB
{
    /// <summary>
    /// One buff entry. The declared tags are 1, 2, 3 and 5, so a stream that carries tag 4 has that
    /// field kept in the extension object rather than dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuffData")]
    public class BuffData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An accessible parameterless constructor lets protobuf-net create instances while
        /// reading. The other classes rely on the compiler-provided one.
        /// </summary>
        public BuffData() { }

        /// <summary>
        /// Null means the field was never set or was absent on the wire. This is the only presence
        /// state, and the property, the flag and the serializer hooks below all read it.
        /// </summary>
        private ulong? _insId;
        /// <summary>
        /// TwosComplement on an unsigned 64-bit field is the plain base-128 varint, so small ids
        /// stay short: 100 encodes in one byte and 300 in two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"insId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong insId
        {
            // An absent field reads as 0, which callers cannot tell apart from a stored 0. Check
            // insIdSpecified when the difference matters.
            get { return _insId ?? default(ulong); }
            // Any assignment, including 0, marks the field present, so it will be written.
            set { _insId = value; }
        }
        /// <summary>
        /// Kept out of XML output as an element of its own and hidden in property grids, because it
        /// only reports the state of _insId.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool insIdSpecified
        {
            get { return _insId != null; }
            // Acts only when the request changes presence. Setting true on an absent field stores
            // insId, which reads 0 at that point, so the field becomes present with value 0.
            // Setting true on a present field leaves it as it is. Setting false clears it to null
            // only if it was present.
            set { if (value == (_insId == null))_insId = value ? this.insId : (ulong?)null; }
        }
        /// <summary>
        /// protobuf-net finds this by name and writes tag 1 only when it returns true, so unset
        /// fields add no bytes to the output.
        /// </summary>
        private bool ShouldSerializeinsId() { return insIdSpecified; }
        /// <summary>
        /// Found by name by component-model tooling. It clears presence through the flag, so the
        /// same toggle rules apply.
        /// </summary>
        private void ResetinsId() { insIdSpecified = false; }

        /// <summary>
        /// Same presence pattern as _insId, encoded as an unsigned 32-bit varint.
        /// </summary>
        private uint? _buffId;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint buffId
        {
            get { return _buffId ?? default(uint); }
            set { _buffId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool buffIdSpecified
        {
            get { return _buffId != null; }
            set { if (value == (_buffId == null)) _buffId = value ? this.buffId : (uint?)null; }
        }
        /// <summary>
        /// Gates tag 2 on write exactly as ShouldSerializeinsId gates tag 1.
        /// </summary>
        private bool ShouldSerializebuffId() { return buffIdSpecified; }
        private void ResetbuffId() { buffIdSpecified = false; }

        private uint? _level;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level ?? default(uint); }
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }

        /// <summary>
        /// Declared with tag 5. The tag number alone identifies the field on the wire, so
        /// renumbering it would make previously stored bytes decode into the wrong field or into
        /// the extension object.
        /// </summary>
        private ulong? _endTime1;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"endTime1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong endTime1
        {
            get { return _endTime1 ?? default(ulong); }
            set { _endTime1 = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool endTime1Specified
        {
            get { return _endTime1 != null; }
            set { if (value == (_endTime1 == null)) _endTime1 = value ? this.endTime1 : (ulong?)null; }
        }
        private bool ShouldSerializeendTime1() { return endTime1Specified; }
        private void ResetendTime1() { endTime1Specified = false; }
        /// <summary>
        /// Null until something asks for it with createIfMissing set. It holds the raw bytes of
        /// tags this class does not declare, so they are written back out on serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The explicit interface implementation keeps this off the public surface. Passing the
        /// field by ref lets the helper allocate it and store it on first request.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a role's buffs as repeated tag 1. An empty list writes nothing, and reading an empty
    /// message leaves the list empty rather than null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RoleBuff")]
    public class RoleBuff : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the getter never returns null. protobuf-net adds
        /// decoded items to this instance, so reading into an object that already has entries
        /// appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BuffData> _buff = new global::System.Collections.Generic.List<BuffData>();
        /// <summary>
        /// With the Default format, each BuffData is written as its own length-prefixed entry under
        /// tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BuffData> buff
        {
            // Returns the same instance every time, so callers change the stored list directly.
            // With no setter, it can't be swapped for another list.
            get { return _buff; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Progress record for one task. Tag 3 is not declared, so is_finished sits at tag 4, and
    /// anything sent under tag 3 goes to the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"OneTaskData")]
    public class OneTaskData : global::ProtoBuf.IExtensible
    {

        private int? _taskId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId ?? default(int); }
            set { _taskId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool taskIdSpecified
        {
            get { return _taskId != null; }
            set { if (value == (_taskId == null))_taskId = value ? this.taskId : (int?)null; }
        }
        private bool ShouldSerializetaskId() { return taskIdSpecified; }
        private void ResettaskId() { taskIdSpecified = false; }

        /// <summary>
        /// TwosComplement on a signed int means a negative value such as -1 is sign-extended to 64
        /// bits and encodes as ten bytes, while non-negative values stay short.
        /// </summary>
        private int? _cur_process;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"cur_process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_process
        {
            get { return _cur_process ?? default(int); }
            set { _cur_process = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool cur_processSpecified
        {
            get { return _cur_process != null; }
            set { if (value == (_cur_process == null))_cur_process = value ? this.cur_process : (int?)null; }
        }
        private bool ShouldSerializecur_process() { return cur_processSpecified; }
        private void Resetcur_process() { cur_processSpecified = false; }

        /// <summary>
        /// The nullable bool gives three states: absent, false and true. The property folds absent
        /// into false, so use is_finishedSpecified to tell an absent field from an explicit false.
        /// </summary>
        private bool? _is_finished;
        /// <summary>
        /// The Default format for bool is a varint of 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"is_finished", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_finished
        {
            get { return _is_finished ?? default(bool); }
            set { _is_finished = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool is_finishedSpecified
        {
            get { return _is_finished != null; }
            // Setting the flag true on an absent field stores is_finished, which reads false at
            // that point. The field becomes present as an explicit false, not true.
            set { if (value == (_is_finished == null))_is_finished = value ? this.is_finished : (bool?)null; }
        }
        private bool ShouldSerializeis_finished() { return is_finishedSpecified; }
        private void Resetis_finished() { is_finishedSpecified = false; }
        /// <summary>
        /// Same lazily created holder for undeclared tags as in the other contracts.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Groups task state: two lists of OneTaskData, a list of task ids, and optional counters and
    /// times. The declared tags are 2 to 4 and 7 to 15, so data under any other tag goes to the
    /// extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"TaskData")]
    public class TaskData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated tag 2. Like every list here, it is never null and is appended to during
        /// reading.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneTaskData> _reward_tasks = new global::System.Collections.Generic.List<OneTaskData>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"reward_tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTaskData> reward_tasks
        {
            get { return _reward_tasks; }
        }

        /// <summary>
        /// Written only when set. An absent value reads as 0, the same as a stored 0, so check the
        /// Specified flag to tell them apart.
        /// </summary>
        private int? _cur_reward_task_id;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"cur_reward_task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_reward_task_id
        {
            get { return _cur_reward_task_id ?? default(int); }
            set { _cur_reward_task_id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool cur_reward_task_idSpecified
        {
            get { return _cur_reward_task_id != null; }
            set { if (value == (_cur_reward_task_id == null))_cur_reward_task_id = value ? this.cur_reward_task_id : (int?)null; }
        }
        private bool ShouldSerializecur_reward_task_id() { return cur_reward_task_idSpecified; }
        private void Resetcur_reward_task_id() { cur_reward_task_idSpecified = false; }

        /// <summary>
        /// Signed 32-bit with TwosComplement, so a negative value costs ten bytes on the wire while
        /// positive values up to 127 take one.
        /// </summary>
        private int? _last_refresh_time;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"last_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_refresh_time
        {
            get { return _last_refresh_time ?? default(int); }
            set { _last_refresh_time = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool last_refresh_timeSpecified
        {
            get { return _last_refresh_time != null; }
            set { if (value == (_last_refresh_time == null))_last_refresh_time = value ? this.last_refresh_time : (int?)null; }
        }
        private bool ShouldSerializelast_refresh_time() { return last_refresh_timeSpecified; }
        private void Resetlast_refresh_time() { last_refresh_timeSpecified = false; }

        /// <summary>
        /// Unsigned 32-bit varint. Values above int.MaxValue still fit: 3000000000 encodes in five
        /// bytes.
        /// </summary>
        private uint? _rewardDayTime;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"rewardDayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rewardDayTime
        {
            get { return _rewardDayTime ?? default(uint); }
            set { _rewardDayTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardDayTimeSpecified
        {
            get { return _rewardDayTime != null; }
            set { if (value == (_rewardDayTime == null))_rewardDayTime = value ? this.rewardDayTime : (uint?)null; }
        }
        private bool ShouldSerializerewardDayTime() { return rewardDayTimeSpecified; }
        private void ResetrewardDayTime() { rewardDayTimeSpecified = false; }

        /// <summary>
        /// Unsigned like rewardDayTime, but a separate field at tag 8. The two are read and written
        /// independently.
        /// </summary>
        private uint? _rewardDayTimes;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"rewardDayTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rewardDayTimes
        {
            get { return _rewardDayTimes ?? default(uint); }
            set { _rewardDayTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardDayTimesSpecified
        {
            get { return _rewardDayTimes != null; }
            set { if (value == (_rewardDayTimes == null))_rewardDayTimes = value ? this.rewardDayTimes : (uint?)null; }
        }
        private bool ShouldSerializerewardDayTimes() { return rewardDayTimesSpecified; }
        private void ResetrewardDayTimes() { rewardDayTimesSpecified = false; }

        /// <summary>
        /// Repeated ints under tag 9 without IsPacked, so each id is written as its own
        /// tag-and-varint pair. Duplicate ids are kept as separate entries, because the list does
        /// no deduplication.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _finishNormalTasks = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(9, Name = @"finishNormalTasks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> finishNormalTasks
        {
            get { return _finishNormalTasks; }
        }

        /// <summary>
        /// Second list of OneTaskData at tag 10. It is stored apart from reward_tasks, so the same
        /// task record can appear in both lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneTaskData> _normal_tasks = new global::System.Collections.Generic.List<OneTaskData>();
        [global::ProtoBuf.ProtoMemberAttribute(10, Name = @"normal_tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTaskData> normal_tasks
        {
            get { return _normal_tasks; }
        }

        /// <summary>
        /// Same presence pattern as the other times. It is independent of _last_refresh_time at tag
        /// 4, and setting one does not touch the other.
        /// </summary>
        private int? _last_force_refresh_time;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"last_force_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_force_refresh_time
        {
            get { return _last_force_refresh_time ?? default(int); }
            set { _last_force_refresh_time = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool last_force_refresh_timeSpecified
        {
            get { return _last_force_refresh_time != null; }
            set { if (value == (_last_force_refresh_time == null))_last_force_refresh_time = value ? this.last_force_refresh_time : (int?)null; }
        }
        private bool ShouldSerializelast_force_refresh_time() { return last_force_refresh_timeSpecified; }
        private void Resetlast_force_refresh_time() { last_force_refresh_timeSpecified = false; }

        /// <summary>
        /// Signed counter at tag 12. Setting it marks it present even when the value is 0.
        /// </summary>
        private int? _rewardStar;
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"rewardStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardStar
        {
            get { return _rewardStar ?? default(int); }
            set { _rewardStar = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardStarSpecified
        {
            get { return _rewardStar != null; }
            set { if (value == (_rewardStar == null))_rewardStar = value ? this.rewardStar : (int?)null; }
        }
        private bool ShouldSerializerewardStar() { return rewardStarSpecified; }
        private void ResetrewardStar() { rewardStarSpecified = false; }

        private uint? _lastRewardStarTime;
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = @"lastRewardStarTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastRewardStarTime
        {
            get { return _lastRewardStarTime ?? default(uint); }
            set { _lastRewardStarTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastRewardStarTimeSpecified
        {
            get { return _lastRewardStarTime != null; }
            set { if (value == (_lastRewardStarTime == null))_lastRewardStarTime = value ? this.lastRewardStarTime : (uint?)null; }
        }
        private bool ShouldSerializelastRewardStarTime() { return lastRewardStarTimeSpecified; }
        private void ResetlastRewardStarTime() { lastRewardStarTimeSpecified = false; }

        /// <summary>
        /// Signed 32-bit at tag 14, next to an unsigned time field at tag 15. Both are optional and
        /// each is written only when its Specified flag is true.
        /// </summary>
        private int? _lastRewardStarExchange;
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name = @"lastRewardStarExchange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastRewardStarExchange
        {
            get { return _lastRewardStarExchange ?? default(int); }
            set { _lastRewardStarExchange = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastRewardStarExchangeSpecified
        {
            get { return _lastRewardStarExchange != null; }
            set { if (value == (_lastRewardStarExchange == null))_lastRewardStarExchange = value ? this.lastRewardStarExchange : (int?)null; }
        }
        private bool ShouldSerializelastRewardStarExchange() { return lastRewardStarExchangeSpecified; }
        private void ResetlastRewardStarExchange() { lastRewardStarExchangeSpecified = false; }

        private uint? _lastRewardStarExchangeTime;
        [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name = @"lastRewardStarExchangeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastRewardStarExchangeTime
        {
            get { return _lastRewardStarExchangeTime ?? default(uint); }
            set { _lastRewardStarExchangeTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastRewardStarExchangeTimeSpecified
        {
            get { return _lastRewardStarExchangeTime != null; }
            set { if (value == (_lastRewardStarExchangeTime == null))_lastRewardStarExchangeTime = value ? this.lastRewardStarExchangeTime : (uint?)null; }
        }
        private bool ShouldSerializelastRewardStarExchangeTime() { return lastRewardStarExchangeTimeSpecified; }
        private void ResetlastRewardStarExchangeTime() { lastRewardStarExchangeTimeSpecified = false; }
        /// <summary>
        /// Keeps tags 1, 5, 6 and any other undeclared tags for TaskData, so they are written back
        /// on the next save.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// An id and value pair at tags 1 and 2. When both fields are absent the message serializes to
    /// zero bytes, and reading it back gives 0 for both with both Specified flags false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"WingAttr")]
    public class WingAttr : global::ProtoBuf.IExtensible
    {

        private int? _attrId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attrId
        {
            get { return _attrId ?? default(int); }
            set { _attrId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool attrIdSpecified
        {
            get { return _attrId != null; }
            set { if (value == (_attrId == null))_attrId = value ? this.attrId : (int?)null; }
        }
        private bool ShouldSerializeattrId() { return attrIdSpecified; }
        private void ResetattrId() { attrIdSpecified = false; }

        private int? _attrValue;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attrValue
        {
            get { return _attrValue ?? default(int); }
            set { _attrValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool attrValueSpecified
        {
            get { return _attrValue != null; }
            set { if (value == (_attrValue == null))_attrValue = value ? this.attrValue : (int?)null; }
        }
        private bool ShouldSerializeattrValue() { return attrValueSpecified; }
        private void ResetattrValue() { attrValueSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both fields are optional. Its level uses tag 1 here while BuffData's level uses tag 3,
    /// because tag numbers are scoped to each message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"GodWingData")]
    public class GodWingData : global::ProtoBuf.IExtensible
    {

        private uint? _level;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level ?? default(uint); }
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }

        /// <summary>
        /// Unsigned 32-bit varint at tag 2, following the same presence rules as level.
        /// </summary>
        private uint? _enhancevalue;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"enhancevalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint enhancevalue
        {
            get { return _enhancevalue ?? default(uint); }
            set { _enhancevalue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool enhancevalueSpecified
        {
            get { return _enhancevalue != null; }
            set { if (value == (_enhancevalue == null)) _enhancevalue = value ? this.enhancevalue : (uint?)null; }
        }
        private bool ShouldSerializeenhancevalue() { return enhancevalueSpecified; }
        private void Resetenhancevalue() { enhancevalueSpecified = false; }
        /// <summary>
        /// Same holder for undeclared tags. With createIfMissing false the helper returns what is
        /// already stored, and allocates nothing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


}
