/*
 * Declares ten protobuf-net message classes for guild data, one of which (Task) is nested inside
 * GuildBuildTask. Every scalar is stored nullable so an absent value differs from zero. The public
 * property reads absent as the type's default, the Specified property reports or toggles presence,
 * and the private ShouldSerialize and Reset methods let protobuf-net skip absent fields.
 * Byte-array fields have no wrapper; their presence is the array reference itself. GuildBuildTask
 * is the only class holding another message, and that member uses null for absence instead of a
 * Specified flag. No class validates ranges or relates fields to each other.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBuildTask")]
  public class GuildBuildTask : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A reference field needs no nullable wrapper: null means no Task, and then nothing is written
    /// for tag 1.
    /// </summary>
    private GuildBuildTask.Task _task;
    private int? _ring;
    /// <summary>
    /// Tag 1 holds a whole Task message, written as a length-prefixed nested message. With no
    /// Specified flag or ShouldSerialize method, presence is simply task != null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public GuildBuildTask.Task task
    {
      // Returns the stored Task itself, so edits made through the returned object change this
      // GuildBuildTask too.
      get { return _task; }
      set { _task = value; }
    }

    /// <summary>
    /// ring is independent of task: a message may carry either, both or neither, and ring reads 0
    /// when it was not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ring", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ring
    {
      get { return _ring ?? default(int); }
      set { _ring = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ringSpecified {
      get { return _ring != null; }
      set {
        // Example: with _ring null, ringSpecified = true stores 0, so ring is then written as tag
        // 2 with value 0 rather than left out.
        if (value == (_ring == null))
          _ring = value ? this.ring : (int?)null;    
      }
    }
    private bool ShouldSerializering() { return ringSpecified; }
    private void Resetring() { ringSpecified = false; }

    /// <summary>
    /// A full message of its own nested in GuildBuildTask, with three optional ints and its own
    /// extension store. Unknown fields inside a Task are kept apart from those of the outer class.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Task")]
    public class Task : global::ProtoBuf.IExtensible {
      private int? _taskId;
      private int? _curProcess;
      private int? _totalProcess;
      /// <summary>
      /// taskId, curProcess and totalProcess all start null, so an empty Task still serializes as a
      /// present tag 1 with zero-length content when set on the outer message.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int taskId
      {
        get { return _taskId ?? default(int); }
        set { _taskId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool taskIdSpecified {
        get { return _taskId != null; }
        set {
          // Same mismatch rule as the outer class: only a change between present and absent alters
          // the field, and switching to present stores 0.
          if (value == (_taskId == null))
            _taskId = value ? this.taskId : (int?)null;    
        }
      }
      private bool ShouldSerializetaskId() { return taskIdSpecified; }
      private void ResettaskId() { taskIdSpecified = false; }

      /// <summary>
      /// curProcess and totalProcess are separate ints; nothing here keeps curProcess at or below
      /// totalProcess, or either one non-negative.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int curProcess
      {
        get { return _curProcess ?? default(int); }
        set { _curProcess = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool curProcessSpecified {
        get { return _curProcess != null; }
        set {
          if (value == (_curProcess == null))
            _curProcess = value ? this.curProcess : (int?)null;    
        }
      }
      private bool ShouldSerializecurProcess() { return curProcessSpecified; }
      private void ResetcurProcess() { curProcessSpecified = false; }

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int totalProcess
      {
        get { return _totalProcess ?? default(int); }
        set { _totalProcess = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool totalProcessSpecified {
        get { return _totalProcess != null; }
        set {
          if (value == (_totalProcess == null))
            _totalProcess = value ? this.totalProcess : (int?)null;    
        }
      }
      /// <summary>
      /// Because presence drives writing, a totalProcess explicitly set to 0 is sent, while one
      /// never set is omitted and reads as 0 on the receiving side.
      /// </summary>
      private bool ShouldSerializetotalProcess() { return totalProcessSpecified; }
      private void ResettotalProcess() { totalProcessSpecified = false; }

      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The outer store holds unknown fields seen at the GuildBuildTask level only; unknown fields
    /// inside the nested Task go to that Task's own store.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Five optional fields: an unsigned time value, a role name as raw bytes and three unsigned
  /// counters. All start absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildContriRecInfo")]
  public class GuildContriRecInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// contriTime is an unsigned 32-bit value with no unit fixed in this class; absent reads as 0,
    /// which looks the same as a real 0 without contriTimeSpecified.
    /// </summary>
    private uint? _contriTime;
    /// <summary>
    /// roleName uses its array reference for presence; there is no separate flag field behind it.
    /// </summary>
    private byte[] _roleName = null;
    private uint? _contrId;
    private uint? _addMoney;
    private uint? _contrNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"contriTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint contriTime
    {
      get { return _contriTime ?? default(uint); }
      set { _contriTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contriTimeSpecified {
      get { return _contriTime != null; }
      set {
        if (value == (_contriTime == null))
          _contriTime = value ? this.contriTime : (uint?)null;    
      }
    }
    private bool ShouldSerializecontriTime() { return contriTimeSpecified; }
    private void ResetcontriTime() { contriTimeSpecified = false; }

    /// <summary>
    /// Tag 2 carries roleName as length-prefixed raw bytes. An empty array is present and written
    /// with length 0, while null is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleNameSpecified {
      get { return roleName != null; }
      set {
        // Setting roleNameSpecified to false drops the array. Setting it to true cannot create
        // one, since the setter assigns the current value, which is null when absent.
        if (value == (roleName == null))
          roleName = value ? this.roleName : (byte[])null;    
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    /// <summary>
    /// contrId is an unsigned varint; the same name appears in GuildContributionInfo under a
    /// different tag, and tags only have meaning within their own message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"contrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint contrId
    {
      get { return _contrId ?? default(uint); }
      set { _contrId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contrIdSpecified {
      get { return _contrId != null; }
      set {
        if (value == (_contrId == null))
          _contrId = value ? this.contrId : (uint?)null;    
      }
    }
    private bool ShouldSerializecontrId() { return contrIdSpecified; }
    private void ResetcontrId() { contrIdSpecified = false; }

    /// <summary>
    /// addMoney and contrNum are unsigned, so they cannot hold negatives. A negative int cast to
    /// uint by a caller wraps around: (uint)-1 becomes 4294967295.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"addMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint addMoney
    {
      get { return _addMoney ?? default(uint); }
      set { _addMoney = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addMoneySpecified {
      get { return _addMoney != null; }
      set {
        if (value == (_addMoney == null))
          _addMoney = value ? this.addMoney : (uint?)null;    
      }
    }
    private bool ShouldSerializeaddMoney() { return addMoneySpecified; }
    private void ResetaddMoney() { addMoneySpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"contrNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint contrNum
    {
      get { return _contrNum ?? default(uint); }
      set { _contrNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contrNumSpecified {
      get { return _contrNum != null; }
      set {
        if (value == (_contrNum == null))
          _contrNum = value ? this.contrNum : (uint?)null;    
      }
    }
    /// <summary>
    /// An explicitly set contrNum of 0 is written; an unset one is not, so receivers can tell them
    /// apart only through contrNumSpecified.
    /// </summary>
    private bool ShouldSerializecontrNum() { return contrNumSpecified; }
    private void ResetcontrNum() { contrNumSpecified = false; }

    /// <summary>
    /// Unknown wire fields for this record are retained here and written back when the object is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three unsigned optional fields. contrId is tag 1 here but tag 3 in GuildContriRecInfo; the
  /// encodings of the two classes are not interchangeable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildContributionInfo")]
  public class GuildContributionInfo : global::ProtoBuf.IExtensible {
    private uint? _contrId;
    /// <summary>
    /// lastRefreshTime is stored as an unsigned 32-bit value with no unit fixed here; 0 is also
    /// what an absent value reads as.
    /// </summary>
    private uint? _lastRefreshTime;
    private uint? _curCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"contrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint contrId
    {
      get { return _contrId ?? default(uint); }
      set { _contrId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contrIdSpecified {
      get { return _contrId != null; }
      set {
        if (value == (_contrId == null))
          _contrId = value ? this.contrId : (uint?)null;    
      }
    }
    private bool ShouldSerializecontrId() { return contrIdSpecified; }
    private void ResetcontrId() { contrIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastRefreshTime
    {
      get { return _lastRefreshTime ?? default(uint); }
      set { _lastRefreshTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastRefreshTimeSpecified {
      get { return _lastRefreshTime != null; }
      set {
        if (value == (_lastRefreshTime == null))
          _lastRefreshTime = value ? this.lastRefreshTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastRefreshTime() { return lastRefreshTimeSpecified; }
    private void ResetlastRefreshTime() { lastRefreshTimeSpecified = false; }

    /// <summary>
    /// curCount is an independent counter; nothing in this class resets it relative to
    /// lastRefreshTime or caps it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curCount
    {
      get { return _curCount ?? default(uint); }
      set { _curCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curCountSpecified {
      get { return _curCount != null; }
      set {
        // Example: with curCount already 4, curCountSpecified = true changes nothing; false sets
        // the field to null, after which curCount reads 0.
        if (value == (_curCount == null))
          _curCount = value ? this.curCount : (uint?)null;    
      }
    }
    private bool ShouldSerializecurCount() { return curCountSpecified; }
    private void ResetcurCount() { curCountSpecified = false; }

    /// <summary>
    /// As in the other classes, the store is created only when protobuf-net asks with
    /// createIfMissing set, so records without unknown fields carry none.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs two unsigned ints with two raw byte arrays. The class stores strParam as opaque bytes
  /// and does not interpret them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildEventInfo")]
  public class GuildEventInfo : global::ProtoBuf.IExtensible {
    private uint? _eventId;
    /// <summary>
    /// Both byte-array fields start null, so operatorName and strParam are absent and skipped until
    /// arrays are assigned.
    /// </summary>
    private byte[] _operatorName = null;
    private byte[] _strParam = null;
    private uint? _createTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint eventId
    {
      get { return _eventId ?? default(uint); }
      set { _eventId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eventIdSpecified {
      get { return _eventId != null; }
      set {
        if (value == (_eventId == null))
          _eventId = value ? this.eventId : (uint?)null;    
      }
    }
    private bool ShouldSerializeeventId() { return eventIdSpecified; }
    private void ReseteventId() { eventIdSpecified = false; }

    /// <summary>
    /// Tag 2 carries operatorName as raw bytes; the text encoding is left to whoever fills and
    /// reads the array.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operatorName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] operatorName
    {
      get { return _operatorName; }
      set { _operatorName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool operatorNameSpecified {
      get { return operatorName != null; }
      set {
        if (value == (operatorName == null))
          operatorName = value ? this.operatorName : (byte[])null;    
      }
    }
    private bool ShouldSerializeoperatorName() { return operatorNameSpecified; }
    private void ResetoperatorName() { operatorNameSpecified = false; }

    /// <summary>
    /// strParam is returned and stored by reference, so the caller's array and this message share
    /// contents after assignment.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] strParam
    {
      get { return _strParam; }
      set { _strParam = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool strParamSpecified {
      get { return strParam != null; }
      set {
        // Example: with strParam holding a 3-byte array, strParamSpecified = false sets it to null
        // and it is no longer written. Setting true afterwards leaves it null.
        if (value == (strParam == null))
          strParam = value ? this.strParam : (byte[])null;    
      }
    }
    private bool ShouldSerializestrParam() { return strParamSpecified; }
    private void ResetstrParam() { strParamSpecified = false; }

    /// <summary>
    /// createTime is an unsigned 32-bit value with no unit fixed here; it is not linked to eventId
    /// or checked in any way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint createTime
    {
      get { return _createTime ?? default(uint); }
      set { _createTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool createTimeSpecified {
      get { return _createTime != null; }
      set {
        if (value == (_createTime == null))
          _createTime = value ? this.createTime : (uint?)null;    
      }
    }
    private bool ShouldSerializecreateTime() { return createTimeSpecified; }
    private void ResetcreateTime() { createTimeSpecified = false; }

    /// <summary>
    /// Unknown fields decoded for an event entry are kept here and re-emitted on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Eight optional fields: star and process counts in cur/total pairs, a start time, and two
  /// counters of different signedness.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildGuardHomeData")]
  public class GuildGuardHomeData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each pair (curStar with totalStar, curProcess with totalProcess) is stored independently;
    /// this class never compares or clamps one against the other.
    /// </summary>
    private int? _curStar;
    private int? _targetId;
    private int? _totalStar;
    private int? _curProcess;
    private int? _totalProcess;
    /// <summary>
    /// lastStartTime and joinTimes are unsigned, while refreshTimes below is signed; converting
    /// between them needs a cast.
    /// </summary>
    private uint? _lastStartTime;
    private uint? _joinTimes;
    private int? _refreshTimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curStar
    {
      get { return _curStar ?? default(int); }
      set { _curStar = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curStarSpecified {
      get { return _curStar != null; }
      set {
        // Example: with _curStar null, curStarSpecified = true stores 0 and tag 1 is then written
        // as 0. With curStar at 2, setting true keeps 2.
        if (value == (_curStar == null))
          _curStar = value ? this.curStar : (int?)null;    
      }
    }
    private bool ShouldSerializecurStar() { return curStarSpecified; }
    private void ResetcurStar() { curStarSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targetId
    {
      get { return _targetId ?? default(int); }
      set { _targetId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetIdSpecified {
      get { return _targetId != null; }
      set {
        if (value == (_targetId == null))
          _targetId = value ? this.targetId : (int?)null;    
      }
    }
    private bool ShouldSerializetargetId() { return targetIdSpecified; }
    private void ResettargetId() { targetIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalStar
    {
      get { return _totalStar ?? default(int); }
      set { _totalStar = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalStarSpecified {
      get { return _totalStar != null; }
      set {
        if (value == (_totalStar == null))
          _totalStar = value ? this.totalStar : (int?)null;    
      }
    }
    private bool ShouldSerializetotalStar() { return totalStarSpecified; }
    private void ResettotalStar() { totalStarSpecified = false; }

    /// <summary>
    /// Tag 4 in this message; the same curProcess name is tag 2 inside GuildBuildTask.Task, so the
    /// two messages cannot be decoded as each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curProcess
    {
      get { return _curProcess ?? default(int); }
      set { _curProcess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curProcessSpecified {
      get { return _curProcess != null; }
      set {
        if (value == (_curProcess == null))
          _curProcess = value ? this.curProcess : (int?)null;    
      }
    }
    private bool ShouldSerializecurProcess() { return curProcessSpecified; }
    private void ResetcurProcess() { curProcessSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totalProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalProcess
    {
      get { return _totalProcess ?? default(int); }
      set { _totalProcess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalProcessSpecified {
      get { return _totalProcess != null; }
      set {
        if (value == (_totalProcess == null))
          _totalProcess = value ? this.totalProcess : (int?)null;    
      }
    }
    private bool ShouldSerializetotalProcess() { return totalProcessSpecified; }
    private void ResettotalProcess() { totalProcessSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lastStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastStartTime
    {
      get { return _lastStartTime ?? default(uint); }
      set { _lastStartTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastStartTimeSpecified {
      get { return _lastStartTime != null; }
      set {
        if (value == (_lastStartTime == null))
          _lastStartTime = value ? this.lastStartTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastStartTime() { return lastStartTimeSpecified; }
    private void ResetlastStartTime() { lastStartTimeSpecified = false; }

    /// <summary>
    /// joinTimes is a plain counter with no upper limit here; as a uint it ranges from 0 to
    /// 4294967295.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"joinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint joinTimes
    {
      get { return _joinTimes ?? default(uint); }
      set { _joinTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool joinTimesSpecified {
      get { return _joinTimes != null; }
      set {
        if (value == (_joinTimes == null))
          _joinTimes = value ? this.joinTimes : (uint?)null;    
      }
    }
    private bool ShouldSerializejoinTimes() { return joinTimesSpecified; }
    private void ResetjoinTimes() { joinTimesSpecified = false; }

    /// <summary>
    /// refreshTimes is signed, so a negative value is accepted and costs ten bytes as a
    /// TwosComplement varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"refreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refreshTimes
    {
      get { return _refreshTimes ?? default(int); }
      set { _refreshTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool refreshTimesSpecified {
      get { return _refreshTimes != null; }
      set {
        if (value == (_refreshTimes == null))
          _refreshTimes = value ? this.refreshTimes : (int?)null;    
      }
    }
    /// <summary>
    /// A refreshTimes explicitly set to 0 is still written, because presence and not value decides
    /// serialization.
    /// </summary>
    private bool ShouldSerializerefreshTimes() { return refreshTimesSpecified; }
    private void ResetrefreshTimes() { refreshTimesSpecified = false; }

    /// <summary>
    /// Holds undeclared wire fields for this message so a re-serialized copy keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fourteen optional fields mixing signed and unsigned ints, a 64-bit id, a raw-byte name and two
  /// three-state booleans.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberInfo")]
  public class GuildMemberInfo : global::ProtoBuf.IExtensible {
    private int? _position;
    /// <summary>
    /// roleId is a 64-bit unsigned varint, up to ten bytes on the wire; absent reads as 0.
    /// </summary>
    private ulong? _roleId;
    private byte[] _name = null;
    private int? _level;
    private int? _occupation;
    private int? _pkPoint;
    private int? _curContribution;
    private int? _totalContribution;
    /// <summary>
    /// The bool? fields have three states: null (not sent), false and true. isOnline and
    /// seekHelpFlag read an absent value as false.
    /// </summary>
    private bool? _isOnline;
    private uint? _lastLoginTime;
    private bool? _seekHelpFlag;
    private uint? _behelptime;
    private int? _headIcon;
    private int? _viplevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position ?? default(int); }
      set { _position = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool positionSpecified {
      get { return _position != null; }
      set {
        if (value == (_position == null))
          _position = value ? this.position : (int?)null;    
      }
    }
    private bool ShouldSerializeposition() { return positionSpecified; }
    private void Resetposition() { positionSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// name is raw bytes under tag 3; an empty array is present and written, while null is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      set {
        // For the array, only setting false has an effect; setting true while name is null
        // reassigns null and the field stays absent.
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level ?? default(int); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int occupation
    {
      get { return _occupation ?? default(int); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set {
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (int?)null;    
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    /// <summary>
    /// pkPoint is signed in this message but unsigned in GuildRequestJoinInfo; copying between them
    /// needs a cast, and a negative value wraps, for example (uint)-5 gives 4294967291.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pkPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pkPoint
    {
      get { return _pkPoint ?? default(int); }
      set { _pkPoint = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pkPointSpecified {
      get { return _pkPoint != null; }
      set {
        if (value == (_pkPoint == null))
          _pkPoint = value ? this.pkPoint : (int?)null;    
      }
    }
    private bool ShouldSerializepkPoint() { return pkPointSpecified; }
    private void ResetpkPoint() { pkPointSpecified = false; }

    /// <summary>
    /// curContribution and totalContribution are separate signed ints; nothing here keeps one at or
    /// below the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"curContribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curContribution
    {
      get { return _curContribution ?? default(int); }
      set { _curContribution = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curContributionSpecified {
      get { return _curContribution != null; }
      set {
        if (value == (_curContribution == null))
          _curContribution = value ? this.curContribution : (int?)null;    
      }
    }
    private bool ShouldSerializecurContribution() { return curContributionSpecified; }
    private void ResetcurContribution() { curContributionSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"totalContribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalContribution
    {
      get { return _totalContribution ?? default(int); }
      set { _totalContribution = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalContributionSpecified {
      get { return _totalContribution != null; }
      set {
        if (value == (_totalContribution == null))
          _totalContribution = value ? this.totalContribution : (int?)null;    
      }
    }
    private bool ShouldSerializetotalContribution() { return totalContributionSpecified; }
    private void ResettotalContribution() { totalContributionSpecified = false; }

    /// <summary>
    /// A bool with DataFormat.Default goes on the wire as a varint 0 or 1. Because presence is
    /// tracked, an explicit false is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOnline
    {
      get { return _isOnline ?? default(bool); }
      set { _isOnline = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isOnlineSpecified {
      get { return _isOnline != null; }
      set {
        // Example: with _isOnline null, isOnlineSpecified = true stores false, so tag 9 is then
        // written as 0. With isOnline true, setting true keeps it true.
        if (value == (_isOnline == null))
          _isOnline = value ? this.isOnline : (bool?)null;    
      }
    }
    private bool ShouldSerializeisOnline() { return isOnlineSpecified; }
    private void ResetisOnline() { isOnlineSpecified = false; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastLoginTime
    {
      get { return _lastLoginTime ?? default(uint); }
      set { _lastLoginTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastLoginTimeSpecified {
      get { return _lastLoginTime != null; }
      set {
        if (value == (_lastLoginTime == null))
          _lastLoginTime = value ? this.lastLoginTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastLoginTime() { return lastLoginTimeSpecified; }
    private void ResetlastLoginTime() { lastLoginTimeSpecified = false; }

    /// <summary>
    /// seekHelpFlag follows the same three-state rule as isOnline: absent, explicit false and true
    /// are all distinct in the nullable field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"seekHelpFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool seekHelpFlag
    {
      get { return _seekHelpFlag ?? default(bool); }
      set { _seekHelpFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool seekHelpFlagSpecified {
      get { return _seekHelpFlag != null; }
      set {
        if (value == (_seekHelpFlag == null))
          _seekHelpFlag = value ? this.seekHelpFlag : (bool?)null;    
      }
    }
    private bool ShouldSerializeseekHelpFlag() { return seekHelpFlagSpecified; }
    private void ResetseekHelpFlag() { seekHelpFlagSpecified = false; }

    /// <summary>
    /// behelptime is an unsigned 32-bit value with no unit fixed here and no link to seekHelpFlag
    /// in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"behelptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint behelptime
    {
      get { return _behelptime ?? default(uint); }
      set { _behelptime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool behelptimeSpecified {
      get { return _behelptime != null; }
      set {
        if (value == (_behelptime == null))
          _behelptime = value ? this.behelptime : (uint?)null;    
      }
    }
    private bool ShouldSerializebehelptime() { return behelptimeSpecified; }
    private void Resetbehelptime() { behelptimeSpecified = false; }

    /// <summary>
    /// headIcon and viplevel are signed ints with no range checks; negative values are stored and
    /// sent as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified {
      get { return _headIcon != null; }
      set {
        if (value == (_headIcon == null))
          _headIcon = value ? this.headIcon : (int?)null;    
      }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int viplevel
    {
      get { return _viplevel ?? default(int); }
      set { _viplevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool viplevelSpecified {
      get { return _viplevel != null; }
      set {
        if (value == (_viplevel == null))
          _viplevel = value ? this.viplevel : (int?)null;    
      }
    }
    private bool ShouldSerializeviplevel() { return viplevelSpecified; }
    private void Resetviplevel() { viplevelSpecified = false; }

    /// <summary>
    /// Unknown fields of a member entry are retained here and written back on re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Five optional fields: a 64-bit id, a raw-byte name and three numbers, one of them unsigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildRequestJoinInfo")]
  public class GuildRequestJoinInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// id here is a 64-bit unsigned value, unlike the 32-bit id in GuildBaseInfo and GuildSmpInfo.
    /// </summary>
    private ulong? _id;
    private byte[] _name = null;
    private int? _level;
    private uint? _pkPoint;
    private int? _occupation;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong id
    {
      get { return _id ?? default(ulong); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        // Example: with _id null, idSpecified = true stores 0UL, so an id of 0 is then written as
        // tag 1.
        if (value == (_id == null))
          _id = value ? this.id : (ulong?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      set {
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level ?? default(int); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// pkPoint is unsigned here, so it cannot carry the negative values the signed pkPoint in
    /// GuildMemberInfo can hold.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pkPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pkPoint
    {
      get { return _pkPoint ?? default(uint); }
      set { _pkPoint = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pkPointSpecified {
      get { return _pkPoint != null; }
      set {
        if (value == (_pkPoint == null))
          _pkPoint = value ? this.pkPoint : (uint?)null;    
      }
    }
    private bool ShouldSerializepkPoint() { return pkPointSpecified; }
    private void ResetpkPoint() { pkPointSpecified = false; }

    /// <summary>
    /// occupation is tag 5 here and tag 5 in GuildMemberInfo as well, but the other tags differ, so
    /// the two messages are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int occupation
    {
      get { return _occupation ?? default(int); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set {
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (int?)null;    
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    /// <summary>
    /// Undeclared wire fields of a join request are kept here so they survive a decode and
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two unsigned fields with level at tag 1 and skillId at tag 2, the reverse of DtoSkillCD, where
  /// skillId is a signed int at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildSkillEntry")]
  public class GuildSkillEntry : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both start null; a new entry reads level 0 and skillId 0 and serializes to no fields.
    /// </summary>
    private uint? _level;
    private uint? _skillId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        // Example: with level already 3, levelSpecified = true changes nothing; false clears it,
        // after which level reads 0 and is not written.
        if (value == (_level == null))
          _level = value ? this.level : (uint?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skillId
    {
      get { return _skillId ?? default(uint); }
      set { _skillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIdSpecified {
      get { return _skillId != null; }
      set {
        if (value == (_skillId == null))
          _skillId = value ? this.skillId : (uint?)null;    
      }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }

    /// <summary>
    /// Unknown fields for a skill entry are held here and re-emitted when the entry is serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Twelve optional fields sharing several names and tags with GuildBaseInfo. uid is tag 1 here
  /// but 18 there, and tag 6 is level here but the context bytes there, so the two encodings are
  /// not interchangeable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildSmpInfo")]
  public class GuildSmpInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// uid is a 64-bit unsigned varint and id a 32-bit one; both are stored separately and neither
    /// is derived from the other.
    /// </summary>
    private ulong? _uid;
    private uint? _id;
    private byte[] _name = null;
    private byte[] _leaderName = null;
    private ulong? _leaderId;
    private int? _level;
    private int? _memCount;
    private int? _pkPoint;
    private int? _limitType;
    private int? _limitLevel;
    private int? _badgeId;
    /// <summary>
    /// declaration is a raw byte array whose presence is its reference; it starts null and is
    /// skipped until assigned.
    /// </summary>
    private byte[] _declaration = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong uid
    {
      get { return _uid ?? default(ulong); }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified {
      get { return _uid != null; }
      set {
        if (value == (_uid == null))
          _uid = value ? this.uid : (ulong?)null;    
      }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id ?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (uint?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// name and leaderName are raw bytes under tags 3 and 4, matching GuildBaseInfo's tags for the
    /// same fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      set {
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] leaderName
    {
      get { return _leaderName; }
      set { _leaderName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderNameSpecified {
      get { return leaderName != null; }
      set {
        if (value == (leaderName == null))
          leaderName = value ? this.leaderName : (byte[])null;    
      }
    }
    private bool ShouldSerializeleaderName() { return leaderNameSpecified; }
    private void ResetleaderName() { leaderNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong leaderId
    {
      get { return _leaderId ?? default(ulong); }
      set { _leaderId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderIdSpecified {
      get { return _leaderId != null; }
      set {
        if (value == (_leaderId == null))
          _leaderId = value ? this.leaderId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeleaderId() { return leaderIdSpecified; }
    private void ResetleaderId() { leaderIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level ?? default(int); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"memCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memCount
    {
      get { return _memCount ?? default(int); }
      set { _memCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool memCountSpecified {
      get { return _memCount != null; }
      set {
        if (value == (_memCount == null))
          _memCount = value ? this.memCount : (int?)null;    
      }
    }
    private bool ShouldSerializememCount() { return memCountSpecified; }
    private void ResetmemCount() { memCountSpecified = false; }

    /// <summary>
    /// pkPoint is signed in this class; values from GuildRequestJoinInfo's unsigned pkPoint need a
    /// cast, and values above 2147483647 wrap negative.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pkPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pkPoint
    {
      get { return _pkPoint ?? default(int); }
      set { _pkPoint = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pkPointSpecified {
      get { return _pkPoint != null; }
      set {
        if (value == (_pkPoint == null))
          _pkPoint = value ? this.pkPoint : (int?)null;    
      }
    }
    private bool ShouldSerializepkPoint() { return pkPointSpecified; }
    private void ResetpkPoint() { pkPointSpecified = false; }

    /// <summary>
    /// limitType and limitLevel are stored without range checks, so any int is accepted and sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"limitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limitType
    {
      get { return _limitType ?? default(int); }
      set { _limitType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool limitTypeSpecified {
      get { return _limitType != null; }
      set {
        if (value == (_limitType == null))
          _limitType = value ? this.limitType : (int?)null;    
      }
    }
    private bool ShouldSerializelimitType() { return limitTypeSpecified; }
    private void ResetlimitType() { limitTypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"limitLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limitLevel
    {
      get { return _limitLevel ?? default(int); }
      set { _limitLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool limitLevelSpecified {
      get { return _limitLevel != null; }
      set {
        if (value == (_limitLevel == null))
          _limitLevel = value ? this.limitLevel : (int?)null;    
      }
    }
    private bool ShouldSerializelimitLevel() { return limitLevelSpecified; }
    private void ResetlimitLevel() { limitLevelSpecified = false; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"badgeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int badgeId
    {
      get { return _badgeId ?? default(int); }
      set { _badgeId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool badgeIdSpecified {
      get { return _badgeId != null; }
      set {
        if (value == (_badgeId == null))
          _badgeId = value ? this.badgeId : (int?)null;    
      }
    }
    private bool ShouldSerializebadgeId() { return badgeIdSpecified; }
    private void ResetbadgeId() { badgeIdSpecified = false; }

    /// <summary>
    /// Tag 12 carries declaration as length-prefixed bytes; this class does no text encoding, so
    /// callers decide how the bytes map to characters.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] declaration
    {
      get { return _declaration; }
      set { _declaration = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool declarationSpecified {
      get { return declaration != null; }
      set {
        // Setting declarationSpecified to false drops the array. Setting it to true while the
        // array is null reassigns null, so the field stays absent until an array is assigned.
        if (value == (declaration == null))
          declaration = value ? this.declaration : (byte[])null;    
      }
    }
    private bool ShouldSerializedeclaration() { return declarationSpecified; }
    private void Resetdeclaration() { declarationSpecified = false; }

    /// <summary>
    /// Holds wire fields this class does not declare, so a round trip through GuildSmpInfo keeps
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
