/*
 * Defines two protobuf-net messages. ArenaRecord is one entry holding flags, numbers, an opponent
 * reference and a raw-byte name. RoleArenaInstance nests an ArenaInstance and an
 * ArenaInstanceDayTimes message, several counters and a list of ArenaRecord entries. Scalars use
 * nullable backing fields so an absent field differs from an explicit 0 or false, and their
 * Specified properties and ShouldSerialize methods make protobuf-net write only present fields.
 * Message and byte-array fields use null to mean absent. Each class keeps undeclared wire fields
 * in its own extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace DB
{
  #region Messages
  /// <summary>ProtoBuf的message</summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ArenaRecord")]
  public class ArenaRecord : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A nullable bool gives three states: absent, false and true. The getter folds absent into
    /// false.
    /// </summary>
    private global::System.Nullable<bool> _challenge;
    /// <summary>
    /// DataFormat.Default for a bool writes a varint of 0 or 1 under field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "challenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool challenge
    {
      get { return _challenge ?? false; }
      set
      {
        _challenge = value;
      }
    }
    /// <summary>Gets whether the challenge field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool challengeSpecified
    {
      get { return _challenge.HasValue; }
      set
      {
        if (value != _challenge.HasValue)
        {
          // Changes only when the requested presence differs. Setting challengeSpecified to true
          // on a fresh record stores false, so field 1 is then written with value false. Setting
          // it to false clears it to absent.
          _challenge = value ? ((global::System.Nullable<bool>)challenge) : default(global::System.Nullable<bool>);
        }
      }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention, so an unassigned challenge is left out of the
    /// output rather than written as false.
    /// </summary>
    private bool ShouldSerializechallenge()
    {
      return challengeSpecified;
    }
    private void Resetchallenge()
    {
      challengeSpecified = false;
    }

    /// <summary>
    /// result uses the same absent/false/true scheme as challenge, under field 2.
    /// </summary>
    private global::System.Nullable<bool> _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool result
    {
      get { return _result ?? false; }
      set
      {
        _result = value;
      }
    }
    /// <summary>Gets whether the result field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result.HasValue; }
      set
      {
        if (value != _result.HasValue)
        {
          _result = value ? ((global::System.Nullable<bool>)result) : default(global::System.Nullable<bool>);
        }
      }
    }
    private bool ShouldSerializeresult()
    {
      return resultSpecified;
    }
    private void Resetresult()
    {
      resultSpecified = false;
    }

    /// <summary>
    /// Unsigned, so the stored value is never negative. TwosComplement writes it as a plain varint.
    /// </summary>
    private global::System.Nullable<uint> _rankChange;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "rankChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankChange
    {
      get { return _rankChange ?? 0; }
      set
      {
        _rankChange = value;
      }
    }
    /// <summary>Gets whether the rankChange field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankChangeSpecified
    {
      get { return _rankChange.HasValue; }
      set
      {
        if (value != _rankChange.HasValue)
        {
          _rankChange = value ? ((global::System.Nullable<uint>)rankChange) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializerankChange()
    {
      return rankChangeSpecified;
    }
    private void ResetrankChange()
    {
      rankChangeSpecified = false;
    }

    /// <summary>
    /// A nested message with no Specified property: null means absent, and nothing is written for
    /// field 4. DefaultValue(null) marks null as this member's default. A non-null value is written
    /// as a length-prefixed sub-message.
    /// </summary>
    private global::DB.AreanUID _opponent;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "opponent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::DB.AreanUID opponent
    {
      get { return _opponent; }
      set
      {
        _opponent = value;
      }
    }

    /// <summary>
    /// Kept as raw bytes, not a string, and the class does no text decoding. Presence is tracked by
    /// null rather than by a nullable wrapper.
    /// </summary>
    private byte[] _opponentName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "opponentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] opponentName
    {
      get { return _opponentName; }
      set
      {
        _opponentName = value;
      }
    }
    /// <summary>Gets whether the opponentName field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool opponentNameSpecified
    {
      get { return _opponentName != null; }
      set
      {
        // The condition is true exactly when the requested presence differs from the current one.
        // Setting it to false drops the array to null. Setting it to true while null assigns the
        // getter's result, which is that same null, so the field stays absent. Only assigning an
        // array makes it present.
        if (value == (_opponentName == null))
        {
          _opponentName = value ? opponentName : default(byte[]);
        }
      }
    }
    /// <summary>
    /// A zero-length array is non-null, so it counts as present and is written as an empty bytes
    /// field.
    /// </summary>
    private bool ShouldSerializeopponentName()
    {
      return opponentNameSpecified;
    }
    private void ResetopponentName()
    {
      opponentNameSpecified = false;
    }

    /// <summary>
    /// time and rankChanged (fields 6 and 7) follow the same nullable presence pattern as the
    /// fields above.
    /// </summary>
    private global::System.Nullable<uint> _time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time ?? 0; }
      set
      {
        _time = value;
      }
    }
    /// <summary>Gets whether the time field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time.HasValue; }
      set
      {
        if (value != _time.HasValue)
        {
          _time = value ? ((global::System.Nullable<uint>)time) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializetime()
    {
      return timeSpecified;
    }
    private void Resettime()
    {
      timeSpecified = false;
    }

    private global::System.Nullable<bool> _rankChanged;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "rankChanged", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool rankChanged
    {
      get { return _rankChanged ?? false; }
      set
      {
        _rankChanged = value;
      }
    }
    /// <summary>Gets whether the rankChanged field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankChangedSpecified
    {
      get { return _rankChanged.HasValue; }
      set
      {
        if (value != _rankChanged.HasValue)
        {
          _rankChanged = value ? ((global::System.Nullable<bool>)rankChanged) : default(global::System.Nullable<bool>);
        }
      }
    }
    private bool ShouldSerializerankChanged()
    {
      return rankChangedSpecified;
    }
    private void ResetrankChanged()
    {
      rankChangedSpecified = false;
    }

    /// <summary>
    /// Per-instance store for undeclared wire fields, created only when asked with createIfMissing
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion

  #region Messages
  /// <summary>ProtoBuf的message</summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "RoleArenaInstance")]
  public class RoleArenaInstance : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Nested message where null means absent, and field 1 is then not written. The getter never
    /// creates an instance, so it stays null unless assigned or read from data that contains field
    /// 1; check for null before dereferencing.
    /// </summary>
    private global::DB.ArenaInstance _instance;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "instance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::DB.ArenaInstance instance
    {
      get { return _instance; }
      set
      {
        _instance = value;
      }
    }

    /// <summary>
    /// Same null-means-absent rule as instance, applied to field 2.
    /// </summary>
    private global::DB.ArenaInstanceDayTimes _dayTimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "dayTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::DB.ArenaInstanceDayTimes dayTimes
    {
      get { return _dayTimes; }
      set
      {
        _dayTimes = value;
      }
    }

    /// <summary>
    /// Presence is tracked like the ArenaRecord scalars, and an absent value reads as 0.
    /// </summary>
    private global::System.Nullable<uint> _lastDefeatTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "lastDefeatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastDefeatTime
    {
      get { return _lastDefeatTime ?? 0; }
      set
      {
        _lastDefeatTime = value;
      }
    }
    /// <summary>Gets whether the lastDefeatTime field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastDefeatTimeSpecified
    {
      get { return _lastDefeatTime.HasValue; }
      set
      {
        if (value != _lastDefeatTime.HasValue)
        {
          _lastDefeatTime = value ? ((global::System.Nullable<uint>)lastDefeatTime) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializelastDefeatTime()
    {
      return lastDefeatTimeSpecified;
    }
    private void ResetlastDefeatTime()
    {
      lastDefeatTimeSpecified = false;
    }

    /// <summary>
    /// Getter-only list owned by this object. protobuf-net adds each decoded field-4 entry to it in
    /// wire order, so deserializing into a non-empty instance appends after the existing records.
    /// Each entry is written as its own length-prefixed ArenaRecord, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::DB.ArenaRecord> _record = new global::System.Collections.Generic.List<global::DB.ArenaRecord>();
    [global::ProtoBuf.ProtoMember(4, Name = "record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::DB.ArenaRecord> record {
      get { return _record; }
    }

    /// <summary>
    /// historyRank and comboWinCount (fields 5 and 6) use the same nullable presence pattern: an
    /// unset value reads as 0 and is left out on write.
    /// </summary>
    private global::System.Nullable<uint> _historyRank;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "historyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint historyRank
    {
      get { return _historyRank ?? 0; }
      set
      {
        _historyRank = value;
      }
    }
    /// <summary>Gets whether the historyRank field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool historyRankSpecified
    {
      get { return _historyRank.HasValue; }
      set
      {
        if (value != _historyRank.HasValue)
        {
          _historyRank = value ? ((global::System.Nullable<uint>)historyRank) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializehistoryRank()
    {
      return historyRankSpecified;
    }
    private void ResethistoryRank()
    {
      historyRankSpecified = false;
    }

    private global::System.Nullable<uint> _comboWinCount;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "comboWinCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint comboWinCount
    {
      get { return _comboWinCount ?? 0; }
      set
      {
        _comboWinCount = value;
      }
    }
    /// <summary>Gets whether the comboWinCount field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool comboWinCountSpecified
    {
      get { return _comboWinCount.HasValue; }
      set
      {
        if (value != _comboWinCount.HasValue)
        {
          // Turning presence on while unset stores 0. For example, setting comboWinCountSpecified
          // to true on a new instance serializes field 6 as 0, whereas leaving it untouched omits
          // field 6.
          _comboWinCount = value ? ((global::System.Nullable<uint>)comboWinCount) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializecomboWinCount()
    {
      return comboWinCountSpecified;
    }
    private void ResetcomboWinCount()
    {
      comboWinCountSpecified = false;
    }

    /// <summary>
    /// This extension store is separate from the store each nested ArenaRecord keeps for itself.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion
}

#endregion Designer generated code
