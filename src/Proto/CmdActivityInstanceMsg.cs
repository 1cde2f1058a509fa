/*
 * Declares eleven protobuf-net contracts. ActivityInstance is a sixteen-field record and
 * ActivityRoleInfo a six-field record, and nine messages either carry those records or carry a few
 * scalars each. CmdActivityInstanceDataNtf carries a list of ActivityInstance,
 * CmdActivityInstanceEnterRes carries one nested ActivityInstance, and
 * CmdActivityInstanceRoleInfoNtf carries a list of ActivityRoleInfo. Every optional scalar keeps
 * presence in a nullable backing field shared by its Specified property, ShouldSerialize and Reset
 * methods. Byte arrays and the nested message use null for absent, and lists are fixed instances
 * filled in place.
 */
namespace Proto {
  /// <summary>
  /// The largest record here: fifteen optional scalars plus one repeated field, numbered 1 through
  /// 16. Only fields whose presence is set are written, so the encoded size depends on how many are
  /// present, not on the class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityInstance")]
  public class ActivityInstance : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each nullable starts null, meaning absent. Signed and unsigned fields are mixed, so check
    /// each property's type before assigning large or negative values.
    /// </summary>
    private int? _insInfoId;
    private uint? _lastBuyTime;
    private uint? _buyTimes;
    private uint? _lastItemAddTime;
    private uint? _itemAddTimes;
    private uint? _lastPassTime;
    private int? _passTimes;
    private int? _wave;
    private uint? _maxlayer;
    private bool? _reward;
    private int? _lastScore;
    private bool? _vipDouble;
    private int? _evaluation;
    /// <summary>
    /// The only repeated field in this record. It is readonly and never null, and it is filled by
    /// appending.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityRewardItem> _rewarditem = new global::System.Collections.Generic.List<ActivityRewardItem>();
    private uint? _dmg;
    private uint? _dmgRank;
    /// <summary>
    /// Field 1, tag 0x08. A negative insInfoId is sign-extended to ten varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified {
      get { return _insInfoId != null; }
      set {
        // Trace: absent and set true stores 0 from the getter fallback, present and set true keeps
        // the number, and set false returns the field to null.
        if (value == (_insInfoId == null))
          _insInfoId = value ? this.insInfoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    /// <summary>
    /// Unsigned, so it cannot hold a negative value. Its varint stays within five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastBuyTime
    {
      get { return _lastBuyTime ?? default(uint); }
      set { _lastBuyTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastBuyTimeSpecified {
      // Presence is simply whether the backing field is non-null. Assigning through lastBuyTime,
      // even with 0, makes it true.
      get { return _lastBuyTime != null; }
      set {
        if (value == (_lastBuyTime == null))
          _lastBuyTime = value ? this.lastBuyTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastBuyTime() { return lastBuyTimeSpecified; }
    private void ResetlastBuyTime() { lastBuyTimeSpecified = false; }

    /// <summary>
    /// Field 3, tag 0x18. Reading the property when absent gives 0, which matches a stored 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buyTimes
    {
      get { return _buyTimes ?? default(uint); }
      set { _buyTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buyTimesSpecified {
      get { return _buyTimes != null; }
      set {
        if (value == (_buyTimes == null))
          _buyTimes = value ? this.buyTimes : (uint?)null;    
      }
    }
    private bool ShouldSerializebuyTimes() { return buyTimesSpecified; }
    private void ResetbuyTimes() { buyTimesSpecified = false; }

    /// <summary>
    /// Fields 4 and 5 are separate optional values. Setting one does not set the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastItemAddTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastItemAddTime
    {
      get { return _lastItemAddTime ?? default(uint); }
      set { _lastItemAddTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastItemAddTimeSpecified {
      get { return _lastItemAddTime != null; }
      set {
        if (value == (_lastItemAddTime == null))
          _lastItemAddTime = value ? this.lastItemAddTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastItemAddTime() { return lastItemAddTimeSpecified; }
    private void ResetlastItemAddTime() { lastItemAddTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemAddTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemAddTimes
    {
      get { return _itemAddTimes ?? default(uint); }
      set { _itemAddTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemAddTimesSpecified {
      get { return _itemAddTimes != null; }
      set {
        if (value == (_itemAddTimes == null))
          _itemAddTimes = value ? this.itemAddTimes : (uint?)null;    
      }
    }
    private bool ShouldSerializeitemAddTimes() { return itemAddTimesSpecified; }
    private void ResetitemAddTimes() { itemAddTimesSpecified = false; }

    /// <summary>
    /// Field 6, tag 0x30 as 6 shifted three bits with wire type 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lastPassTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastPassTime
    {
      get { return _lastPassTime ?? default(uint); }
      set { _lastPassTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastPassTimeSpecified {
      get { return _lastPassTime != null; }
      set {
        if (value == (_lastPassTime == null))
          _lastPassTime = value ? this.lastPassTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastPassTime() { return lastPassTimeSpecified; }
    private void ResetlastPassTime() { lastPassTimeSpecified = false; }

    /// <summary>
    /// Signed, unlike the unsigned counters above it, so a negative passTimes is storable and costs
    /// ten bytes when written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"passTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int passTimes
    {
      get { return _passTimes ?? default(int); }
      set { _passTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool passTimesSpecified {
      get { return _passTimes != null; }
      set {
        if (value == (_passTimes == null))
          _passTimes = value ? this.passTimes : (int?)null;    
      }
    }
    private bool ShouldSerializepassTimes() { return passTimesSpecified; }
    private void ResetpassTimes() { passTimesSpecified = false; }

    /// <summary>
    /// wave is also signed. A value of 300 would encode after tag 0x40 as the two bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"wave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wave
    {
      get { return _wave ?? default(int); }
      set { _wave = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool waveSpecified {
      get { return _wave != null; }
      set {
        if (value == (_wave == null))
          _wave = value ? this.wave : (int?)null;    
      }
    }
    private bool ShouldSerializewave() { return waveSpecified; }
    private void Resetwave() { waveSpecified = false; }

    /// <summary>
    /// Unsigned maxlayer. Compare layer in CmdActivityInstanceEnterReq, which is a signed int,
    /// before copying between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"maxlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxlayer
    {
      get { return _maxlayer ?? default(uint); }
      set { _maxlayer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxlayerSpecified {
      get { return _maxlayer != null; }
      set {
        if (value == (_maxlayer == null))
          _maxlayer = value ? this.maxlayer : (uint?)null;    
      }
    }
    private bool ShouldSerializemaxlayer() { return maxlayerSpecified; }
    private void Resetmaxlayer() { maxlayerSpecified = false; }

    /// <summary>
    /// A bool with DataFormat.Default is a varint of 0 or 1. For example, true encodes as tag 0x50
    /// then 0x01, while an absent reward writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool reward
    {
      // An absent flag reads as false. A present false is still written, as 0x50 0x00.
      get { return _reward ?? default(bool); }
      set { _reward = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rewardSpecified {
      get { return _reward != null; }
      set {
        // For the bool flag, the same guard applies: absent and set true stores false, the
        // getter's default, so the flag becomes present but false, not true.
        if (value == (_reward == null))
          _reward = value ? this.reward : (bool?)null;    
      }
    }
    private bool ShouldSerializereward() { return rewardSpecified; }
    private void Resetreward() { rewardSpecified = false; }

    /// <summary>
    /// Signed score field. A negative lastScore is legal here and takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"lastScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastScore
    {
      get { return _lastScore ?? default(int); }
      set { _lastScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastScoreSpecified {
      get { return _lastScore != null; }
      set {
        if (value == (_lastScore == null))
          _lastScore = value ? this.lastScore : (int?)null;    
      }
    }
    private bool ShouldSerializelastScore() { return lastScoreSpecified; }
    private void ResetlastScore() { lastScoreSpecified = false; }

    /// <summary>
    /// A second optional bool, field 12, with the same absent-versus-false distinction as reward.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vipDouble", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool vipDouble
    {
      get { return _vipDouble ?? default(bool); }
      set { _vipDouble = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool vipDoubleSpecified {
      get { return _vipDouble != null; }
      set {
        // Making vipDouble present through this setter records false. Assign vipDouble itself to
        // store true.
        if (value == (_vipDouble == null))
          _vipDouble = value ? this.vipDouble : (bool?)null;    
      }
    }
    private bool ShouldSerializevipDouble() { return vipDoubleSpecified; }
    private void ResetvipDouble() { vipDoubleSpecified = false; }

    /// <summary>
    /// Field 13, signed, tag 0x68. Absent reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"evaluation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int evaluation
    {
      get { return _evaluation ?? default(int); }
      set { _evaluation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool evaluationSpecified {
      get { return _evaluation != null; }
      set {
        if (value == (_evaluation == null))
          _evaluation = value ? this.evaluation : (int?)null;    
      }
    }
    private bool ShouldSerializeevaluation() { return evaluationSpecified; }
    private void Resetevaluation() { evaluationSpecified = false; }

    /// <summary>
    /// Field 14 carries ActivityRewardItem records, each written as its own length-delimited entry
    /// under tag 0x72 (14 shifted three bits, wire type 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, Name=@"rewarditem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityRewardItem> rewarditem
    {
      // The same list instance every time. Clearing it is the way to drop reward items, since
      // there is no setter.
      get { return _rewarditem; }
    }

    /// <summary>
    /// Field 15 is the highest number whose tag still fits in one byte: 15 shifted three bits is
    /// 120, or 0x78.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"dmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dmg
    {
      get { return _dmg ?? default(uint); }
      set { _dmg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dmgSpecified {
      get { return _dmg != null; }
      set {
        if (value == (_dmg == null))
          _dmg = value ? this.dmg : (uint?)null;    
      }
    }
    private bool ShouldSerializedmg() { return dmgSpecified; }
    private void Resetdmg() { dmgSpecified = false; }

    /// <summary>
    /// Field 16 needs a two-byte tag, because 16 shifted three bits is 128, which encodes as 0x80
    /// 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"dmgRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dmgRank
    {
      get { return _dmgRank ?? default(uint); }
      set { _dmgRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dmgRankSpecified {
      get { return _dmgRank != null; }
      set {
        if (value == (_dmgRank == null))
          _dmgRank = value ? this.dmgRank : (uint?)null;    
      }
    }
    private bool ShouldSerializedmgRank() { return dmgRankSpecified; }
    private void ResetdmgRank() { dmgRankSpecified = false; }

    /// <summary>
    /// Keeps any fields beyond the sixteen declared here, so reading and rewriting an
    /// ActivityInstance does not lose them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A six-field record with uint, ulong and byte array members. It travels as the elements of
  /// CmdActivityInstanceRoleInfoNtf.info.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityRoleInfo")]
  public class ActivityRoleInfo : global::ProtoBuf.IExtensible {
    private uint? _score;
    private uint? _scoreTime;
    private ulong? _roleId;
    /// <summary>
    /// Null means no name. Unlike the nullable scalars, an assigned empty array still counts as
    /// present.
    /// </summary>
    private byte[] _roleName = null;
    private uint? _occupation;
    private ulong? _damage;
    /// <summary>
    /// Field 1, unsigned. When absent, it reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint score
    {
      get { return _score ?? default(uint); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified {
      get { return _score != null; }
      set {
        if (value == (_score == null))
          _score = value ? this.score : (uint?)null;    
      }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"scoreTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint scoreTime
    {
      get { return _scoreTime ?? default(uint); }
      set { _scoreTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreTimeSpecified {
      get { return _scoreTime != null; }
      set {
        if (value == (_scoreTime == null))
          _scoreTime = value ? this.scoreTime : (uint?)null;    
      }
    }
    private bool ShouldSerializescoreTime() { return scoreTimeSpecified; }
    private void ResetscoreTime() { scoreTimeSpecified = false; }

    /// <summary>
    /// A 64-bit id. Varints for it run up to ten bytes for the largest values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Written as tag 0x22, then the length as a varint, then the raw bytes exactly as assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        // Setting true while roleName is null writes null back, leaving it absent. Only assigning
        // an array creates presence.
        if (value == (roleName == null))
          roleName = value ? this.roleName : (byte[])null;    
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation ?? default(uint); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set {
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (uint?)null;    
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    /// <summary>
    /// damage is a ulong here, while dmg in ActivityInstance is a uint, so copying from here into
    /// that field can exceed its range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong damage
    {
      get { return _damage ?? default(ulong); }
      set { _damage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool damageSpecified {
      get { return _damage != null; }
      set {
        if (value == (_damage == null))
          _damage = value ? this.damage : (ulong?)null;    
      }
    }
    private bool ShouldSerializedamage() { return damageSpecified; }
    private void Resetdamage() { damageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one optional uint in field 1. An unset count sends an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceCanReliveTimesNtf")]
  public class CmdActivityInstanceCanReliveTimesNtf : global::ProtoBuf.IExtensible {
    private uint? _canReliveTimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"canReliveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint canReliveTimes
    {
      get { return _canReliveTimes ?? default(uint); }
      set { _canReliveTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool canReliveTimesSpecified {
      get { return _canReliveTimes != null; }
      set {
        // With canReliveTimes absent, assigning true produces a present 0 rather than leaving it
        // unset.
        if (value == (_canReliveTimes == null))
          _canReliveTimes = value ? this.canReliveTimes : (uint?)null;    
      }
    }
    private bool ShouldSerializecanReliveTimes() { return canReliveTimesSpecified; }
    private void ResetcanReliveTimes() { canReliveTimesSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Combines an optional scalar in field 1 with a repeated ActivityInstance list in field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceDataNtf")]
  public class CmdActivityInstanceDataNtf : global::ProtoBuf.IExtensible {
    private uint? _serverlayer;
    /// <summary>
    /// The list starts empty and is never replaced. Incoming elements are appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityInstance> _activity = new global::System.Collections.Generic.List<ActivityInstance>();
    /// <summary>
    /// Unsigned, and named apart from maxlayer inside each ActivityInstance. The two fields are
    /// stored separately.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"serverlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint serverlayer
    {
      get { return _serverlayer ?? default(uint); }
      set { _serverlayer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool serverlayerSpecified {
      get { return _serverlayer != null; }
      set {
        if (value == (_serverlayer == null))
          _serverlayer = value ? this.serverlayer : (uint?)null;    
      }
    }
    private bool ShouldSerializeserverlayer() { return serverlayerSpecified; }
    private void Resetserverlayer() { serverlayerSpecified = false; }

    /// <summary>
    /// Each ActivityInstance is written as a length-delimited record with tag 0x12, so an instance
    /// with no present fields still costs two bytes, the tag plus a zero length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityInstance> activity
    {
      get { return _activity; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A request with two optional signed ints. Leaving both unset sends an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceEnterReq")]
  public class CmdActivityInstanceEnterReq : global::ProtoBuf.IExtensible {
    private int? _insInfoId;
    private int? _layer;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified {
      get { return _insInfoId != null; }
      set {
        if (value == (_insInfoId == null))
          _insInfoId = value ? this.insInfoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    /// <summary>
    /// Field 2, tag 0x10. layer is signed here, so a negative layer is storable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int layer
    {
      get { return _layer ?? default(int); }
      set { _layer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool layerSpecified {
      get { return _layer != null; }
      set {
        if (value == (_layer == null))
          _layer = value ? this.layer : (int?)null;    
      }
    }
    private bool ShouldSerializelayer() { return layerSpecified; }
    private void Resetlayer() { layerSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceEnterRes")]
  public class CmdActivityInstanceEnterRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A nested message reference, and null means absent. There is no Specified property for it,
    /// because null already carries that state.
    /// </summary>
    private ActivityInstance _activity;
    private uint? _createTime;
    /// <summary>
    /// DefaultValue(null) marks null as the default, so a null activity is not written. A non-null
    /// one is written as tag 0x0A, its length, then its own encoded fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ActivityInstance activity
    {
      // Returns the stored reference directly, so changes made through it alter this response's
      // contents.
      get { return _activity; }
      set { _activity = value; }
    }

    /// <summary>
    /// Field 2, unsigned. It sits beside the nested record but is independent of it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three optional signed ints in fields 1 to 3. Each one is written only when present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceEvaluationNtf")]
  public class CmdActivityInstanceEvaluationNtf : global::ProtoBuf.IExtensible {
    private int? _infoId;
    private int? _evaluation;
    private int? _processPer;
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
    /// evaluation here is a standalone field, separate from the evaluation field inside
    /// ActivityInstance. Nothing in this class copies between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"evaluation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int evaluation
    {
      get { return _evaluation ?? default(int); }
      set { _evaluation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool evaluationSpecified {
      get { return _evaluation != null; }
      set {
        if (value == (_evaluation == null))
          _evaluation = value ? this.evaluation : (int?)null;    
      }
    }
    private bool ShouldSerializeevaluation() { return evaluationSpecified; }
    private void Resetevaluation() { evaluationSpecified = false; }

    /// <summary>
    /// Signed int with tag 0x18. When absent, it reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"processPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int processPer
    {
      get { return _processPer ?? default(int); }
      set { _processPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool processPerSpecified {
      get { return _processPer != null; }
      set {
        // Setting true on an absent processPer yields a present 0, and setting false clears
        // whatever value was held.
        if (value == (_processPer == null))
          _processPer = value ? this.processPer : (int?)null;    
      }
    }
    private bool ShouldSerializeprocessPer() { return processPerSpecified; }
    private void ResetprocessPer() { processPerSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One optional signed int. An unset maxScore sends an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceMaxScoreNtf")]
  public class CmdActivityInstanceMaxScoreNtf : global::ProtoBuf.IExtensible {
    private int? _maxScore;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"maxScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxScore
    {
      get { return _maxScore ?? default(int); }
      set { _maxScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxScoreSpecified {
      get { return _maxScore != null; }
      set {
        // The guard leaves a present maxScore untouched when true is assigned again.
        if (value == (_maxScore == null))
          _maxScore = value ? this.maxScore : (int?)null;    
      }
    }
    private bool ShouldSerializemaxScore() { return maxScoreSpecified; }
    private void ResetmaxScore() { maxScoreSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A list-only message of ActivityRoleInfo records. Each entry is written as its own record under
  /// tag 0x0A.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceRoleInfoNtf")]
  public class CmdActivityInstanceRoleInfoNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Created once and never null. Reading bytes appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityRoleInfo> _info = new global::System.Collections.Generic.List<ActivityRoleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityRoleInfo> info
    {
      get { return _info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two optional signed ints: infoId in field 1 and score in field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceScoreNtf")]
  public class CmdActivityInstanceScoreNtf : global::ProtoBuf.IExtensible {
    private int? _infoId;
    private int? _score;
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
    /// Signed, unlike the unsigned score in ActivityRoleInfo. A negative value is storable here and
    /// takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score ?? default(int); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified {
      get { return _score != null; }
      set {
        if (value == (_score == null))
          _score = value ? this.score : (int?)null;    
      }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single optional signed int, totalCoin, in field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceTotalExpNtf")]
  public class CmdActivityInstanceTotalExpNtf : global::ProtoBuf.IExtensible {
    private int? _totalCoin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalCoin
    {
      get { return _totalCoin ?? default(int); }
      set { _totalCoin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalCoinSpecified {
      get { return _totalCoin != null; }
      set {
        // With totalCoin absent, assigning true makes it a present 0. Assigning false removes it.
        if (value == (_totalCoin == null))
          _totalCoin = value ? this.totalCoin : (int?)null;    
      }
    }
    private bool ShouldSerializetotalCoin() { return totalCoinSpecified; }
    private void ResettotalCoin() { totalCoinSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One optional signed int, wave. An unset wave sends an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceWaveNtf")]
  public class CmdActivityInstanceWaveNtf : global::ProtoBuf.IExtensible {
    private int? _wave;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wave
    {
      get { return _wave ?? default(int); }
      set { _wave = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool waveSpecified {
      get { return _wave != null; }
      set {
        // The same presence rules as wave in ActivityInstance: assigning true on absent stores 0,
        // and assigning false clears it.
        if (value == (_wave == null))
          _wave = value ? this.wave : (int?)null;    
      }
    }
    private bool ShouldSerializewave() { return waveSpecified; }
    private void Resetwave() { waveSpecified = false; }

    /// <summary>
    /// Unknown fields read into this message stay here and are written back when it is serialized
    /// again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
