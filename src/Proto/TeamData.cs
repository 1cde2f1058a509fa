/*
 * Three protobuf-net contracts: TeamEventEnum, TeamInstanceDayTime and TeamInstanceItem. The enum
 * has a single member whose value is 0. TeamInstanceDayTime holds six optional fields, with ints
 * at tags 1, 3, 4 and 6 and uints at tags 2 and 5. TeamInstanceItem holds an int infoId and a uint
 * count. Both classes use nullable backing fields, so unset fields read as 0 and are omitted when
 * written, and both keep an extension object for undeclared tags.
 */
namespace Proto {
  /// <summary>
  /// Only the integer value goes on the wire. Renaming the member leaves the encoding unchanged,
  /// but changing Value alters what the other side receives.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"TeamEventEnum")]
  public enum TeamEventEnum {
    [global::ProtoBuf.ProtoEnum(Name=@"ETeamEvent_JoinMatchInstacne", Value=0)]
    ETeamEvent_JoinMatchInstacne = 0,
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamInstanceDayTime")]
  public class TeamInstanceDayTime : global::ProtoBuf.IExtensible {
    /// <summary>
    /// All six backing fields start as null, so a new instance encodes as an empty message until
    /// something is assigned.
    /// </summary>
    private int? _activityId;
    private uint? _lastTime;
    private int? _killCount;
    private int? _times;
    private uint? _lastBuyTime;
    private int? _buyTimes;
    /// <summary>
    /// The other side matches on tag numbers 1 through 6. Reordering the properties does not change
    /// the encoding, but renumbering them does.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activityId
    {
      get { return _activityId ?? default(int); }
      set { _activityId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool activityIdSpecified {
      get { return _activityId != null; }
      set {
        // This acts only on a change of presence. For example, with _activityId null, setting true
        // stores 0; with it at 7, setting true leaves 7.
        if (value == (_activityId == null))
          _activityId = value ? this.activityId : (int?)null;    
      }
    }
    private bool ShouldSerializeactivityId() { return activityIdSpecified; }
    private void ResetactivityId() { activityIdSpecified = false; }

    /// <summary>
    /// lastTime and lastBuyTime are stored as uint, so they cannot be negative; no unit or
    /// conversion is applied here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastTime
    {
      get { return _lastTime ?? default(uint); }
      set { _lastTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastTimeSpecified {
      get { return _lastTime != null; }
      set {
        if (value == (_lastTime == null))
          _lastTime = value ? this.lastTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastTime() { return lastTimeSpecified; }
    private void ResetlastTime() { lastTimeSpecified = false; }

    /// <summary>
    /// killCount, times and buyTimes are independent signed ints; no relation between them, and no
    /// limit on them, is enforced here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killCount
    {
      get { return _killCount ?? default(int); }
      set { _killCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killCountSpecified {
      get { return _killCount != null; }
      set {
        if (value == (_killCount == null))
          _killCount = value ? this.killCount : (int?)null;    
      }
    }
    private bool ShouldSerializekillCount() { return killCountSpecified; }
    private void ResetkillCount() { killCountSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times ?? default(int); }
      set { _times = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timesSpecified {
      get { return _times != null; }
      set {
        if (value == (_times == null))
          _times = value ? this.times : (int?)null;    
      }
    }
    private bool ShouldSerializetimes() { return timesSpecified; }
    private void Resettimes() { timesSpecified = false; }

    /// <summary>
    /// Written only when lastBuyTimeSpecified is true. An explicit 0 is still sent and reads back
    /// as present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastBuyTime
    {
      get { return _lastBuyTime ?? default(uint); }
      set { _lastBuyTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastBuyTimeSpecified {
      get { return _lastBuyTime != null; }
      set {
        if (value == (_lastBuyTime == null))
          _lastBuyTime = value ? this.lastBuyTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastBuyTime() { return lastBuyTimeSpecified; }
    private void ResetlastBuyTime() { lastBuyTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyTimes
    {
      get { return _buyTimes ?? default(int); }
      set { _buyTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buyTimesSpecified {
      get { return _buyTimes != null; }
      set {
        if (value == (_buyTimes == null))
          _buyTimes = value ? this.buyTimes : (int?)null;    
      }
    }
    private bool ShouldSerializebuyTimes() { return buyTimesSpecified; }
    private void ResetbuyTimes() { buyTimesSpecified = false; }

    /// <summary>
    /// Unrecognised tags are kept here and written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Used as the element type of TeamInstance.item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamInstanceItem")]
  public class TeamInstanceItem : global::ProtoBuf.IExtensible {
    private int? _infoId;
    private uint? _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// This count is a uint, unlike SwallowInfo.count, so it cannot be negative. When unset it
    /// reads as 0 and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count ?? default(uint); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified {
      get { return _count != null; }
      set {
        if (value == (_count == null))
          _count = value ? this.count : (uint?)null;    
      }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    /// <summary>
    /// Holds undeclared wire fields for re-encoding.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
