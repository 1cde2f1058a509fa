#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code


namespace Proto
{

    /// <summary>
    /// The contract Name is the message name protobuf-net uses when it describes the type as a
    /// schema. The wire bytes carry only field numbers and values, so renaming the class does not
    /// change the encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskRefreshRewardTaskReq")]
    [global::System.Serializable]
    public class CmdTaskRefreshRewardTaskReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means the field was never set. This keeps an explicit false apart from an absent
        /// field, which a plain bool could not do.
        /// </summary>
        private bool? _if_use_ticket;
        private int? _refreshRewardTaskType;
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskRefreshRewardTaskReq() { }

        /// <summary>
        /// Field number 1 is what identifies this value on the wire. Renumbering it breaks
        /// compatibility with peers that still use the old number. IsRequired = false lets the
        /// field be absent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"if_use_ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool if_use_ticket
        {
            // An unset field reads as false. Reading never marks the field as set, so a default
            // false here does not mean the sender sent false.
            get { return _if_use_ticket.GetValueOrDefault(); }
            // Any assignment marks the field as set, even false. It will then be serialized.
            set { _if_use_ticket = value; }
        }
        /// <summary>
        /// XmlIgnore keeps the flag from being written as its own XML element. Browsable(false)
        /// hides it from designer property grids.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool if_use_ticketSpecified
        {
            get { return _if_use_ticket != null; }
            // Acts only when the flag changes. Setting true while unset stores the current getter
            // value, false, so the field becomes explicitly set to false. Setting false while set
            // stores null. Setting the same state again leaves any stored value alone.
            set { if (value == (_if_use_ticket == null)) _if_use_ticket = value ? if_use_ticket : (bool?) null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name pattern, even though it is private. When it
        /// returns false, the field is left out of the output.
        /// </summary>
        private bool ShouldSerializeif_use_ticket() { return if_use_ticketSpecified; }
        /// <summary>
        /// Clears the field back to unset through the Specified setter. The value is dropped, not
        /// just zeroed.
        /// </summary>
        private void Resetif_use_ticket() { if_use_ticketSpecified = false; }

        /// <summary>
        /// TwosComplement encodes the int as a plain varint. A negative value therefore takes ten
        /// bytes on the wire rather than being zigzag-compressed.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"refreshRewardTaskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refreshRewardTaskType
        {
            // Unset reads as 0, so a caller that needs to tell 0 from absent must check
            // refreshRewardTaskTypeSpecified instead.
            get { return _refreshRewardTaskType ?? default(int); }
            set { _refreshRewardTaskType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool refreshRewardTaskTypeSpecified
        {
            get { return _refreshRewardTaskType != null; }
            // Example: on a fresh instance, setting this flag to true stores 0 and sends an
            // explicit 0. Setting it to false afterwards nulls the field again.
            set { if (value == (_refreshRewardTaskType == null)) _refreshRewardTaskType = value ? refreshRewardTaskType : (int?) null; }
        }
        private bool ShouldSerializerefreshRewardTaskType() { return refreshRewardTaskTypeSpecified; }
        private void ResetrefreshRewardTaskType() { refreshRewardTaskTypeSpecified = false; }

        /// <summary>
        /// Bytes for field numbers this class does not declare are kept in extensionObject when
        /// deserializing and written back on serializing. Passing createIfMissing as false returns
        /// null when nothing was stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries five independent optional fields. A sender can set any subset, and unset ones are
    /// simply absent from the encoded message.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskUpdateRewardDayTimesNtf")]
    [global::System.Serializable]
    public class CmdTaskUpdateRewardDayTimesNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Four of the fields are unsigned and rewardStar is signed. The nullable wrapper on each
        /// one follows the same unset-means-null rule.
        /// </summary>
        private uint? _rewardDayTime;
        private uint? _rewardDayTimes;
        private int? _rewardStar;
        private uint? _lastRewardStarTime;
        private uint? _lastRewardStarExchangeTime;
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskUpdateRewardDayTimesNtf() { }

        /// <summary>
        /// For a uint, TwosComplement is an ordinary varint: values from 0 to 4294967295 take one
        /// to five bytes, and there is no sign cost.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"rewardDayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rewardDayTime
        {
            get { return _rewardDayTime ?? default(uint); }
            set { _rewardDayTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardDayTimeSpecified
        {
            get { return _rewardDayTime != null; }
            // Same rule as every Specified setter: turning the flag on while unset stores 0, and
            // turning it off discards the stored value.
            set { if (value == (_rewardDayTime == null)) _rewardDayTime = value ? rewardDayTime : (uint?) null; }
        }
        private bool ShouldSerializerewardDayTime() { return rewardDayTimeSpecified; }
        private void ResetrewardDayTime() { rewardDayTimeSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"rewardDayTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_rewardDayTimes == null)) _rewardDayTimes = value ? rewardDayTimes : (uint?) null; }
        }
        private bool ShouldSerializerewardDayTimes() { return rewardDayTimesSpecified; }
        private void ResetrewardDayTimes() { rewardDayTimesSpecified = false; }

        /// <summary>
        /// rewardStar is the only signed field in this message. Negative values are legal here and
        /// cost ten bytes each.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"rewardStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_rewardStar == null)) _rewardStar = value ? rewardStar : (int?) null; }
        }
        private bool ShouldSerializerewardStar() { return rewardStarSpecified; }
        private void ResetrewardStar() { rewardStarSpecified = false; }

        /// <summary>
        /// Field 4. Like its neighbors, it reads 0 when absent, so 0 cannot by itself signal that
        /// the field was sent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"lastRewardStarTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_lastRewardStarTime == null)) _lastRewardStarTime = value ? lastRewardStarTime : (uint?) null; }
        }
        private bool ShouldSerializelastRewardStarTime() { return lastRewardStarTimeSpecified; }
        private void ResetlastRewardStarTime() { lastRewardStarTimeSpecified = false; }

        /// <summary>
        /// Field number 5 belongs to this message only. The same property name in
        /// CmdTaskExchangeStarRes uses number 2, and the two numbering schemes are independent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"lastRewardStarExchangeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_lastRewardStarExchangeTime == null)) _lastRewardStarExchangeTime = value ? lastRewardStarExchangeTime : (uint?) null; }
        }
        private bool ShouldSerializelastRewardStarExchangeTime() { return lastRewardStarExchangeTimeSpecified; }
        private void ResetlastRewardStarExchangeTime() { lastRewardStarExchangeTimeSpecified = false; }

        /// <summary>
        /// Each message class has its own extensionObject, so unknown data from one message never
        /// leaks into another.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds a single optional signed field under number 1.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskEnterInstanceReq")]
    [global::System.Serializable]
    public class CmdTaskEnterInstanceReq : global::ProtoBuf.IExtensible
    {
        private int? _taskId;
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskEnterInstanceReq() { }

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskId
        {
            // An unset taskId reads as 0. Check taskIdSpecified when 0 might be a real id.
            get { return _taskId ?? default(int); }
            set { _taskId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool taskIdSpecified
        {
            get { return _taskId != null; }
            set { if (value == (_taskId == null)) _taskId = value ? taskId : (int?) null; }
        }
        private bool ShouldSerializetaskId() { return taskIdSpecified; }
        private void ResettaskId() { taskIdSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no fields, so it encodes to zero bytes unless extension data was stored. Only its
    /// type distinguishes it.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskEnterInstanceRes")]
    [global::System.Serializable]
    public class CmdTaskEnterInstanceRes : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskEnterInstanceRes() { }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Also has no fields. The message type alone carries its meaning, and an empty payload is its
    /// normal encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskExchangeStarReq")]
    [global::System.Serializable]
    public class CmdTaskExchangeStarReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskExchangeStarReq() { }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Two optional fields numbered 1 and 2. The uint field shares its name with field 5 of
    /// CmdTaskUpdateRewardDayTimesNtf, but the two are encoded independently.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskExchangeStarRes")]
    [global::System.Serializable]
    public class CmdTaskExchangeStarRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// These backing fields start null, so a fresh instance encodes as empty until a property
        /// is assigned.
        /// </summary>
        private int? _lastRewardStarExchange;
        private uint? _lastRewardStarExchangeTime;
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskExchangeStarRes() { }

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"lastRewardStarExchange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_lastRewardStarExchange == null)) _lastRewardStarExchange = value ? lastRewardStarExchange : (int?) null; }
        }
        private bool ShouldSerializelastRewardStarExchange() { return lastRewardStarExchangeSpecified; }
        private void ResetlastRewardStarExchange() { lastRewardStarExchangeSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"lastRewardStarExchangeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_lastRewardStarExchangeTime == null)) _lastRewardStarExchangeTime = value ? lastRewardStarExchangeTime : (uint?) null; }
        }
        private bool ShouldSerializelastRewardStarExchangeTime() { return lastRewardStarExchangeTimeSpecified; }
        private void ResetlastRewardStarExchangeTime() { lastRewardStarExchangeTimeSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// No fields. The encoded payload is empty apart from any extension data.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskOneKeyFinishRewardReq")]
    [global::System.Serializable]
    public class CmdTaskOneKeyFinishRewardReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskOneKeyFinishRewardReq() { }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same shape as the request above: no fields, only the extension buffer.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskOneKeyFinishRewardRes")]
    [global::System.Serializable]
    public class CmdTaskOneKeyFinishRewardRes : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskOneKeyFinishRewardRes() { }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same layout as CmdTaskEnterInstanceReq: a single optional int at field 1. The bytes cannot
    /// tell the two apart, so the receiver must already know which type it is decoding.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskFlyReq")]
    [global::System.Serializable]
    public class CmdTaskFlyReq : global::ProtoBuf.IExtensible
    {
        private int? _taskId;
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskFlyReq() { }

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId ?? default(int); }
            set { _taskId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool taskIdSpecified
        {
            get { return _taskId != null; }
            set { if (value == (_taskId == null)) _taskId = value ? taskId : (int?) null; }
        }
        private bool ShouldSerializetaskId() { return taskIdSpecified; }
        private void ResettaskId() { taskIdSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Mirrors CmdTaskFlyReq field for field. Reading one message's bytes as the other would
    /// succeed, so the type must come from the context in which the message arrives.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CmdTaskFlyRes")]
    [global::System.Serializable]
    public class CmdTaskFlyRes : global::ProtoBuf.IExtensible
    {
        private int? _taskId;
        private global::ProtoBuf.IExtension extensionObject;

        public CmdTaskFlyRes() { }

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId ?? default(int); }
            set { _taskId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool taskIdSpecified
        {
            get { return _taskId != null; }
            // Turning the flag on for an unset taskId stores and sends 0. Turning it off makes the
            // message encode as empty.
            set { if (value == (_taskId == null)) _taskId = value ? taskId : (int?) null; }
        }
        private bool ShouldSerializetaskId() { return taskIdSpecified; }
        private void ResettaskId() { taskIdSpecified = false; }

        /// <summary>
        /// Passing createIfMissing as true makes protobuf-net create the buffer on first use.
        /// Otherwise, classes that never meet unknown fields keep it null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#endregion
#pragma warning restore CS1591, CS0612, CS3021
