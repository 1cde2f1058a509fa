/*
 * Holds a guild record as one protobuf-net message of eighteen optional fields: signed and
 * unsigned counters, two 64-bit ids and three raw byte arrays. Scalars sit in nullable fields, so
 * a missing value differs from 0. Each public property reads absent as 0, the Specified property
 * reports or toggles presence, and the private ShouldSerialize and Reset pair lets protobuf-net
 * write only present fields. The byte arrays use their own reference for presence. Unknown fields
 * from the wire go to the extension store and are written back out.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBaseInfo")]
  public class GuildBaseInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Every scalar starts null, so a new GuildBaseInfo has no fields set and serializes to nothing
    /// until properties are assigned.
    /// </summary>
    private int? _level;
    private uint? _id;
    /// <summary>
    /// The byte-array fields have no nullable wrapper: presence is the reference itself. An empty
    /// array counts as present and is written with length 0; only null is skipped.
    /// </summary>
    private byte[] _name = null;
    private byte[] _leaderName = null;
    private ulong? _leaderId;
    private byte[] _context = null;
    private int? _memCount;
    private int? _memMaxCount;
    private int? _limitType;
    private int? _limitLevel;
    private int? _badgeId;
    private int? _exp;
    private int? _money;
    private int? _prestige;
    private int? _bonus;
    private int? _backUpMemCount;
    private int? _powerRankNum;
    private ulong? _uid;
    /// <summary>
    /// Tags 1 to 15 fit in a one-byte field key, while tags 16 to 18 below need two bytes per
    /// occurrence. The tag numbers, not the property order, define the wire layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        // Example: with _level null, levelSpecified = true stores 0 and level is then written.
        // With level already 12, levelSpecified = true does nothing, and false clears it.
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    /// <summary>
    /// Ties serialization to presence rather than to the value, so a level explicitly set to 0 is
    /// written, while one never set is left out.
    /// </summary>
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// id is unsigned here while level is signed; both default to 0 when absent, and any uint value
    /// is accepted without checks.
    /// </summary>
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
    /// Tag 3 carries name as length-prefixed raw bytes; this class does no text encoding or
    /// decoding, so callers must agree on how the bytes map to characters.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      // Returns the stored array itself, so changing its contents through the returned reference
      // changes what this message will serialize.
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      // Reads through the name property, so presence is exactly "the array reference is not null".
      get { return name != null; }
      set {
        // For byte arrays only the false direction has an effect: setting false drops the array.
        // Setting true while name is null assigns this.name, which is still null, so the field
        // stays absent.
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// Same layout as name under tag 4: raw bytes, present whenever the reference is non-null,
    /// including an empty array.
    /// </summary>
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

    /// <summary>
    /// leaderId is a 64-bit unsigned varint, so large ids take up to ten bytes; absent reads as 0.
    /// </summary>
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

    /// <summary>
    /// context is a third raw byte array under tag 6, with the same presence rules as name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"context", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] context
    {
      get { return _context; }
      set { _context = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contextSpecified {
      get { return context != null; }
      set {
        if (value == (context == null))
          context = value ? this.context : (byte[])null;    
      }
    }
    private bool ShouldSerializecontext() { return contextSpecified; }
    private void Resetcontext() { contextSpecified = false; }

    /// <summary>
    /// memCount and memMaxCount are stored independently; nothing here keeps memCount at or below
    /// memMaxCount or either of them non-negative.
    /// </summary>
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

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"memMaxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memMaxCount
    {
      get { return _memMaxCount ?? default(int); }
      set { _memMaxCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool memMaxCountSpecified {
      get { return _memMaxCount != null; }
      set {
        if (value == (_memMaxCount == null))
          _memMaxCount = value ? this.memMaxCount : (int?)null;    
      }
    }
    private bool ShouldSerializememMaxCount() { return memMaxCountSpecified; }
    private void ResetmemMaxCount() { memMaxCountSpecified = false; }

    /// <summary>
    /// limitType and limitLevel are plain ints with no range check; any int, including a negative
    /// one, is stored and sent as given.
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

    /// <summary>
    /// badgeId is a signed int; a negative value would be encoded in ten bytes like every other
    /// negative TwosComplement int here.
    /// </summary>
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
    /// exp, money, prestige and bonus are independent signed ints with no overflow or lower-bound
    /// handling in this class; callers doing arithmetic on them own that.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp ?? default(int); }
      set { _exp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expSpecified {
      get { return _exp != null; }
      set {
        if (value == (_exp == null))
          _exp = value ? this.exp : (int?)null;    
      }
    }
    private bool ShouldSerializeexp() { return expSpecified; }
    private void Resetexp() { expSpecified = false; }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int money
    {
      get { return _money ?? default(int); }
      set { _money = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool moneySpecified {
      get { return _money != null; }
      set {
        if (value == (_money == null))
          _money = value ? this.money : (int?)null;    
      }
    }
    private bool ShouldSerializemoney() { return moneySpecified; }
    private void Resetmoney() { moneySpecified = false; }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prestige
    {
      get { return _prestige ?? default(int); }
      set { _prestige = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool prestigeSpecified {
      get { return _prestige != null; }
      set {
        if (value == (_prestige == null))
          _prestige = value ? this.prestige : (int?)null;    
      }
    }
    private bool ShouldSerializeprestige() { return prestigeSpecified; }
    private void Resetprestige() { prestigeSpecified = false; }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bonus
    {
      get { return _bonus ?? default(int); }
      set { _bonus = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bonusSpecified {
      get { return _bonus != null; }
      set {
        if (value == (_bonus == null))
          _bonus = value ? this.bonus : (int?)null;    
      }
    }
    private bool ShouldSerializebonus() { return bonusSpecified; }
    private void Resetbonus() { bonusSpecified = false; }

    /// <summary>
    /// Tag 16 is the first tag in this message whose field key takes two bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"backUpMemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int backUpMemCount
    {
      get { return _backUpMemCount ?? default(int); }
      set { _backUpMemCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool backUpMemCountSpecified {
      get { return _backUpMemCount != null; }
      set {
        if (value == (_backUpMemCount == null))
          _backUpMemCount = value ? this.backUpMemCount : (int?)null;    
      }
    }
    private bool ShouldSerializebackUpMemCount() { return backUpMemCountSpecified; }
    private void ResetbackUpMemCount() { backUpMemCountSpecified = false; }

    /// <summary>
    /// powerRankNum uses tag 17; like the other counters, absent reads as 0 and only
    /// powerRankNumSpecified shows whether it was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"powerRankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int powerRankNum
    {
      get { return _powerRankNum ?? default(int); }
      set { _powerRankNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerRankNumSpecified {
      get { return _powerRankNum != null; }
      set {
        if (value == (_powerRankNum == null))
          _powerRankNum = value ? this.powerRankNum : (int?)null;    
      }
    }
    private bool ShouldSerializepowerRankNum() { return powerRankNumSpecified; }
    private void ResetpowerRankNum() { powerRankNumSpecified = false; }

    /// <summary>
    /// uid is a second 64-bit id, distinct from the 32-bit id at tag 2. The two are stored
    /// separately and never derived from each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// <summary>
    /// Like every ShouldSerialize method here, this one is private and found by name, so renaming
    /// it or the uid property changes whether uid is ever written.
    /// </summary>
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }

    /// <summary>
    /// Keeps any wire fields this class does not declare, so a message round-tripped through
    /// GuildBaseInfo does not lose them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
