/*
 * Defines protobuf-net message contracts whose properties map to numbered protobuf fields, so
 * instances can be written to and read from the protobuf wire format; each type is also marked
 * Serializable for .NET serialization. Every scalar field keeps a nullable backing value where
 * null means never set, and scalar fields are written only when set, which lets a reader tell an
 * explicit zero from an absent field. The three MiscActivityWorldRank types nest:
 * MiscActivityWorldRankInfo holds a list of MiscActivityWorldRankData, and each of those holds a
 * list of MiscActivityWorldRankItem. RoleLuoLanInsData and RoleLevelSealData stand alone. Each
 * type also keeps an extension object, so fields with numbers it does not declare survive a read
 * and rewrite.
 */
namespace DB
{
  /// <summary>
  /// Holds one entry of a world-rank list. The numbers 1 to 3 in the ProtoMember attributes, not
  /// the property names, identify values in the binary format, so they must stay unchanged and
  /// unique within the type.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MiscActivityWorldRankItem")]
  [global::System.Serializable]
  public class MiscActivityWorldRankItem : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null means unset. The public property below never exposes the null, so callers read 0 both
    /// for an unset field and for an explicit zero, and must use roleIdSpecified to tell them
    /// apart.
    /// </summary>
    private ulong? _roleId;
    /// <summary>
    /// With TwosComplement an unsigned value is written as a plain base-128 varint, so small ids
    /// stay short: 300 takes two bytes, while values at or above 2^63 take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      // The getter falls back to default(ulong), which is 0, when the field is unset. The setter
      // always stores a value, so assigning 0 still marks the field specified and it will be
      // written.
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this flag out of XML serialization and out of designer
    /// property lists. It has no storage of its own and only reports whether _roleId is null.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // Acts only when the requested state differs from the current one. Setting true on an unset
      // field stores this.roleId, which is then 0, so the field becomes an explicit zero. Setting
      // false clears it to null. Setting true when the field already holds 42 leaves 42 untouched.
      set { if (value == (_roleId== null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    /// <summary>
    /// protobuf-net looks for a ShouldSerialize method named after the property and skips writing
    /// the field when it returns false, so an unset roleId is left out of the output.
    /// </summary>
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    /// <summary>
    /// Reset-prefixed methods follow the System.ComponentModel naming pattern for restoring a
    /// property to its default. Here that means clearing the field to unset, not setting it to 0.
    /// </summary>
    private void ResetroleId() { roleIdSpecified = false; }
    
    /// <summary>
    /// Follows the same nullable pattern as _roleId. Because rankValue is a uint, its varint never
    /// needs more than five bytes.
    /// </summary>
    private uint? _rankValue;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "rankValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankValue
    {
      get { return _rankValue ?? default(uint); }
      set { _rankValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankValueSpecified
    {
      get { return _rankValue != null; }
      set { if (value == (_rankValue== null)) _rankValue = value ? this.rankValue : (uint?)null; }
    }
    private bool ShouldSerializerankValue() { return rankValueSpecified; }
    private void ResetrankValue() { rankValueSpecified = false; }
    
    private uint? _awardFlag;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "awardFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint awardFlag
    {
      get { return _awardFlag ?? default(uint); }
      set { _awardFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool awardFlagSpecified
    {
      get { return _awardFlag != null; }
      set { if (value == (_awardFlag== null)) _awardFlag = value ? this.awardFlag : (uint?)null; }
    }
    private bool ShouldSerializeawardFlag() { return awardFlagSpecified; }
    private void ResetawardFlag() { awardFlagSpecified = false; }
    
    /// <summary>
    /// Lazily created store for fields read from the wire whose numbers this type does not declare.
    /// It stays null until protobuf-net or a caller asks for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. Extensible.GetExtensionObject creates the store through the ref argument when
    /// asked to; otherwise it returns whatever is held, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one ranking list: scalar header fields 1 to 3 followed by the repeated rankItems field
  /// 4. Items keep the order in which they are written and read back.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MiscActivityWorldRankData")]
  [global::System.Serializable]
  public class MiscActivityWorldRankData : global::ProtoBuf.IExtensible
  {
    
    private uint? _rankType;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "rankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankType
    {
      get { return _rankType ?? default(uint); }
      set { _rankType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankTypeSpecified
    {
      get { return _rankType != null; }
      // Same toggle rule as roleIdSpecified. Setting this flag true on an empty instance makes
      // rankType an explicit 0, which is then written as field 1.
      set { if (value == (_rankType== null)) _rankType = value ? this.rankType : (uint?)null; }
    }
    private bool ShouldSerializerankType() { return rankTypeSpecified; }
    private void ResetrankType() { rankTypeSpecified = false; }
    
    private uint? _activityID;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "activityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint activityID
    {
      get { return _activityID ?? default(uint); }
      set { _activityID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool activityIDSpecified
    {
      get { return _activityID != null; }
      set { if (value == (_activityID== null)) _activityID = value ? this.activityID : (uint?)null; }
    }
    private bool ShouldSerializeactivityID() { return activityIDSpecified; }
    private void ResetactivityID() { activityIDSpecified = false; }
    
    private bool? _bInFootUp;
    /// <summary>
    /// Booleans use DataFormat.Default, which writes a one-byte varint of 0 or 1. As with the
    /// numeric fields, a false that was set explicitly is still written, while an unset value is
    /// omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "bInFootUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bInFootUp
    {
      get { return _bInFootUp ?? default(bool); }
      set { _bInFootUp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bInFootUpSpecified
    {
      get { return _bInFootUp != null; }
      // For a bool, setting bInFootUpSpecified true on an unset field stores false explicitly, so
      // field 3 is then written as 0.
      set { if (value == (_bInFootUp== null)) _bInFootUp = value ? this.bInFootUp : (bool?)null; }
    }
    private bool ShouldSerializebInFootUp() { return bInFootUpSpecified; }
    private void ResetbInFootUp() { bInFootUpSpecified = false; }
    
    /// <summary>
    /// The list is readonly and created with the object, so rankItems is never null, and an empty
    /// list writes no field 4 entries. The property has no setter, so callers add or remove items
    /// in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::DB.MiscActivityWorldRankItem> _rankItems = new global::System.Collections.Generic.List<global::DB.MiscActivityWorldRankItem>();
    /// <summary>
    /// There are no IsRequired or Specified members, because a repeated field has no unset state
    /// beyond being empty. protobuf-net fills this existing list when reading, so merging into an
    /// instance that already has items appends to them.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, Name = "rankItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::DB.MiscActivityWorldRankItem> rankItems
    {
      get { return _rankItems; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Top-level container for the world-rank data. It has no scalar fields, so its serialized form
  /// is just the sequence of MiscActivityWorldRankData messages in field 1. An instance with an
  /// empty list serializes to zero bytes unless its extension store holds fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MiscActivityWorldRankInfo")]
  [global::System.Serializable]
  public class MiscActivityWorldRankInfo : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Each element is written as a length-delimited nested message that carries its own rankItems,
    /// so one instance holds a two-level tree of lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::DB.MiscActivityWorldRankData> _worldRanks = new global::System.Collections.Generic.List<global::DB.MiscActivityWorldRankData>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "worldRanks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::DB.MiscActivityWorldRankData> worldRanks
    {
      get { return _worldRanks; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Standalone record of ten optional fields, numbered 1 to 10, mixing unsigned, signed, boolean
  /// and byte-array values. Each field follows the same nullable set/unset pattern.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RoleLuoLanInsData")]
  [global::System.Serializable]
  public class RoleLuoLanInsData : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// An unset lastOpenTime reads as 0, so code comparing against it cannot tell a never-set value
    /// from a stored 0 without checking lastOpenTimeSpecified.
    /// </summary>
    private uint? _lastOpenTime;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "lastOpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastOpenTime
    {
      get { return _lastOpenTime ?? default(uint); }
      set { _lastOpenTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastOpenTimeSpecified
    {
      get { return _lastOpenTime != null; }
      set { if (value == (_lastOpenTime== null)) _lastOpenTime = value ? this.lastOpenTime : (uint?)null; }
    }
    private bool ShouldSerializelastOpenTime() { return lastOpenTimeSpecified; }
    private void ResetlastOpenTime() { lastOpenTimeSpecified = false; }
    
    /// <summary>
    /// Unsigned 64-bit values such as guildUid and totalExp use plain varints, so values below 128
    /// fit in one byte.
    /// </summary>
    private ulong? _guildUid;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildUid
    {
      get { return _guildUid ?? default(ulong); }
      set { _guildUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildUidSpecified
    {
      get { return _guildUid != null; }
      set { if (value == (_guildUid== null)) _guildUid = value ? this.guildUid : (ulong?)null; }
    }
    private bool ShouldSerializeguildUid() { return guildUidSpecified; }
    private void ResetguildUid() { guildUidSpecified = false; }
    
    private ulong? _totalExp;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "totalExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong totalExp
    {
      get { return _totalExp ?? default(ulong); }
      set { _totalExp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalExpSpecified
    {
      get { return _totalExp != null; }
      set { if (value == (_totalExp== null)) _totalExp = value ? this.totalExp : (ulong?)null; }
    }
    private bool ShouldSerializetotalExp() { return totalExpSpecified; }
    private void ResettotalExp() { totalExpSpecified = false; }
    
    /// <summary>
    /// score is a signed int encoded with TwosComplement rather than ZigZag. Any negative value,
    /// such as -1, is therefore written as a ten-byte varint, while 0 to 127 take one byte.
    /// </summary>
    private int? _score;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score ?? default(int); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get { return _score != null; }
      set { if (value == (_score== null)) _score = value ? this.score : (int?)null; }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }
    
    private uint? _killCount;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killCount
    {
      get { return _killCount ?? default(uint); }
      set { _killCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killCountSpecified
    {
      get { return _killCount != null; }
      set { if (value == (_killCount== null)) _killCount = value ? this.killCount : (uint?)null; }
    }
    private bool ShouldSerializekillCount() { return killCountSpecified; }
    private void ResetkillCount() { killCountSpecified = false; }
    
    private uint? _comboKill;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = "comboKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint comboKill
    {
      get { return _comboKill ?? default(uint); }
      set { _comboKill = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool comboKillSpecified
    {
      get { return _comboKill != null; }
      set { if (value == (_comboKill== null)) _comboKill = value ? this.comboKill : (uint?)null; }
    }
    private bool ShouldSerializecomboKill() { return comboKillSpecified; }
    private void ResetcomboKill() { comboKillSpecified = false; }
    
    private uint? _maxComboKill;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = "maxComboKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxComboKill
    {
      get { return _maxComboKill ?? default(uint); }
      set { _maxComboKill = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxComboKillSpecified
    {
      get { return _maxComboKill != null; }
      set { if (value == (_maxComboKill== null)) _maxComboKill = value ? this.maxComboKill : (uint?)null; }
    }
    private bool ShouldSerializemaxComboKill() { return maxComboKillSpecified; }
    private void ResetmaxComboKill() { maxComboKillSpecified = false; }
    
    /// <summary>
    /// Unlike the value-typed fields, the byte array itself is the nullable store, and null means
    /// unset. The setter keeps the reference it is given, so later changes to the caller's array
    /// show up here.
    /// </summary>
    private byte[] _guildName;
    /// <summary>
    /// DataFormat.Default writes the bytes with a length prefix. An empty array that has been
    /// assigned counts as specified and is written as a zero-length field.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = "guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      // default(byte[]) is null, so an unset field reads as null here rather than as an empty
      // array. Callers must null-check before using the bytes, and assigning null unsets the
      // field.
      get { return _guildName ?? default(byte[]); }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified
    {
      get { return _guildName != null; }
      set { if (value == (_guildName== null)) _guildName = value ? this.guildName : (byte[])null; }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }
    
    /// <summary>
    /// Also a signed TwosComplement int, so, as with score, every negative value costs ten bytes on
    /// the wire.
    /// </summary>
    private int? _guildJob;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = "guildJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildJob
    {
      get { return _guildJob ?? default(int); }
      set { _guildJob = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildJobSpecified
    {
      get { return _guildJob != null; }
      set { if (value == (_guildJob== null)) _guildJob = value ? this.guildJob : (int?)null; }
    }
    private bool ShouldSerializeguildJob() { return guildJobSpecified; }
    private void ResetguildJob() { guildJobSpecified = false; }
    
    private bool? _auctionNotice;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = "auctionNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool auctionNotice
    {
      get { return _auctionNotice ?? default(bool); }
      set { _auctionNotice = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool auctionNoticeSpecified
    {
      get { return _auctionNotice != null; }
      set { if (value == (_auctionNotice== null)) _auctionNotice = value ? this.auctionNotice : (bool?)null; }
    }
    private bool ShouldSerializeauctionNotice() { return auctionNoticeSpecified; }
    private void ResetauctionNotice() { auctionNoticeSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Standalone record of five optional numeric fields: one signed long followed by four unsigned
  /// longs, all using the nullable set/unset pattern.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RoleLevelSealData")]
  [global::System.Serializable]
  public class RoleLevelSealData : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// exp is the only signed field in this type. Under TwosComplement a negative long is written
    /// as a ten-byte varint, and an unset exp reads as 0.
    /// </summary>
    private long? _exp;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long exp
    {
      get { return _exp ?? default(long); }
      set { _exp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expSpecified
    {
      get { return _exp != null; }
      // Setting expSpecified to false on a field holding -5 clears it to null. After that, exp
      // reads 0 and nothing is written for field 1.
      set { if (value == (_exp== null)) _exp = value ? this.exp : (long?)null; }
    }
    private bool ShouldSerializeexp() { return expSpecified; }
    private void Resetexp() { expSpecified = false; }
    
    private ulong? _isreach;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "isreach", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong isreach
    {
      get { return _isreach ?? default(ulong); }
      set { _isreach = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isreachSpecified
    {
      get { return _isreach != null; }
      set { if (value == (_isreach== null)) _isreach = value ? this.isreach : (ulong?)null; }
    }
    private bool ShouldSerializeisreach() { return isreachSpecified; }
    private void Resetisreach() { isreachSpecified = false; }
    
    private ulong? _seallevel;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "seallevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong seallevel
    {
      get { return _seallevel ?? default(ulong); }
      set { _seallevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool seallevelSpecified
    {
      get { return _seallevel != null; }
      set { if (value == (_seallevel== null)) _seallevel = value ? this.seallevel : (ulong?)null; }
    }
    private bool ShouldSerializeseallevel() { return seallevelSpecified; }
    private void Resetseallevel() { seallevelSpecified = false; }
    
    private ulong? _sealtime;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "sealtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong sealtime
    {
      get { return _sealtime ?? default(ulong); }
      set { _sealtime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sealtimeSpecified
    {
      get { return _sealtime != null; }
      set { if (value == (_sealtime== null)) _sealtime = value ? this.sealtime : (ulong?)null; }
    }
    private bool ShouldSerializesealtime() { return sealtimeSpecified; }
    private void Resetsealtime() { sealtimeSpecified = false; }
    
    private ulong? _lastfreshtime;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "lastfreshtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong lastfreshtime
    {
      get { return _lastfreshtime ?? default(ulong); }
      set { _lastfreshtime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastfreshtimeSpecified
    {
      get { return _lastfreshtime != null; }
      set { if (value == (_lastfreshtime== null)) _lastfreshtime = value ? this.lastfreshtime : (ulong?)null; }
    }
    private bool ShouldSerializelastfreshtime() { return lastfreshtimeSpecified; }
    private void Resetlastfreshtime() { lastfreshtimeSpecified = false; }
    
    /// <summary>
    /// As in the other types, this per-instance store lets a RoleLevelSealData read from data
    /// carrying extra field numbers keep those fields and write them back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
