/*
 * Declares three protobuf-net message contracts: a role record, an instance record, and a
 * notification message. The notification nests one instance, a repeated list of DB.ArenaRecord
 * entries and a repeated list of roles, and each role holds a repeated ArenaRoleBody list and an
 * optional ArenaWingData. Every optional scalar or byte-array field follows one pattern: a
 * nullable backing field where null means absent, a getter that reports absence as the type
 * default, and an XxxSpecified flag that reads or toggles presence. ShouldSerializeXxx methods let
 * protobuf-net leave absent fields out of the output. Field numbers not declared here go into a
 * per-instance extension object.
 */
namespace Proto
{
  /// <summary>
  /// The numbers in the ProtoMember attributes, not the property names, identify fields in the
  /// encoded bytes. Renumbering a member makes earlier encoded data decode into the wrong field, or
  /// land in the extension object instead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaRole")]
  public class ArenaRole : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds instances through this parameterless constructor before filling fields,
    /// so every optional field starts absent and the body list starts empty.
    /// </summary>
    public ArenaRole() {}
    
    /// <summary>
    /// Null marks roleId as absent, which is distinct from an explicit zero: after roleId = 0,
    /// roleIdSpecified is true and the field is written with value 0.
    /// </summary>
    private ulong? _roleId;
    /// <summary>
    /// TwosComplement selects plain varint encoding: a ulong takes one byte per seven bits, so
    /// values below 128 take one byte and values at or above 2^63 take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      // Reading an absent field yields 0, so code that must tell unset from zero has to check
      // roleIdSpecified instead of the value.
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      set 
      {
        // The branch runs only when the requested presence differs from the current one. Setting
        // true while null stores this.roleId, which the getter reports as 0, so the field becomes
        // present with value 0. Setting false while present discards the value. Setting the state
        // it already has changes nothing, so true on a present field keeps its value.
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;
      }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention before writing field 1 and skips the field when
    /// it returns false, so a null backing field produces no bytes at all.
    /// </summary>
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    /// <summary>
    /// Follows the same naming convention; clearing goes through the Specified setter, which nulls
    /// the backing field only when it is currently set.
    /// </summary>
    private void ResetroleId() { roleIdSpecified = false; }
    
    /// <summary>
    /// Here presence is the reference itself: any non-null array, even a zero-length one, counts as
    /// specified and is written as an empty length-delimited field. The getter hands out the stored
    /// array, so changes a caller makes to its elements alter this message.
    /// </summary>
    private byte[] _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set 
      {
        // Unlike the numeric fields, turning nameSpecified on while _name is null does nothing
        // visible: this.name is also null, so the field stays absent until an actual array is
        // assigned.
        if (value == (_name == null))
          _name = value ? this.name : (byte[])null;
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
    /// <summary>
    /// rank, power, level and occupation repeat the roleId pattern with uint backing fields; each
    /// encodes as a varint of at most five bytes and reads as 0 when absent.
    /// </summary>
    private uint? _rank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank
    {
      get { return _rank ?? default(uint); }
      set { _rank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankSpecified
    {
      get { return _rank != null; }
      set 
      {
        if (value == (_rank == null))
          _rank = value ? this.rank : (uint?)null;
      }
    }
    private bool ShouldSerializerank() { return rankSpecified; }
    private void Resetrank() { rankSpecified = false; }
    
    private uint? _power;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint power
    {
      get { return _power ?? default(uint); }
      set { _power = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerSpecified
    {
      get { return _power != null; }
      set 
      {
        if (value == (_power == null))
          _power = value ? this.power : (uint?)null;
      }
    }
    private bool ShouldSerializepower() { return powerSpecified; }
    private void Resetpower() { powerSpecified = false; }
    
    private uint? _level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      set 
      {
        if (value == (_level == null))
          _level = value ? this.level : (uint?)null;
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }
    
    private uint? _occupation;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation ?? default(uint); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified
    {
      get { return _occupation != null; }
      set 
      {
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (uint?)null;
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }
    
    /// <summary>
    /// Repeated field with no setter: the readonly list is created once and never replaced, so it
    /// is never null. Callers clear or fill it in place, and an empty list writes nothing for field
    /// 7. Each element is written as its own length-delimited entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArenaRoleBody> _body = new global::System.Collections.Generic.List<ArenaRoleBody>();
    [global::ProtoBuf.ProtoMember(7, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaRoleBody> body
    {
      get { return _body; }
    }
  
    /// <summary>
    /// Nested message with no Specified pair: null means absent, and DefaultValue(null) keeps a
    /// null reference out of the output. A non-null instance is written as field 8 even when it
    /// carries no fields of its own, so an empty wing and no wing decode differently.
    /// </summary>
    private ArenaWingData _wing;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaWingData wing
    {
      get { return _wing; }
      set { _wing = value; }
    }
    /// <summary>
    /// petId, petLevel and petColor follow the same nullable uint pattern; each is present or
    /// absent on its own, since nothing here ties them together.
    /// </summary>
    private uint? _petId;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint petId
    {
      get { return _petId ?? default(uint); }
      set { _petId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petIdSpecified
    {
      get { return _petId != null; }
      set 
      {
        if (value == (_petId == null))
          _petId = value ? this.petId : (uint?)null;
      }
    }
    private bool ShouldSerializepetId() { return petIdSpecified; }
    private void ResetpetId() { petIdSpecified = false; }
    
    private uint? _petLevel;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"petLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint petLevel
    {
      get { return _petLevel ?? default(uint); }
      set { _petLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petLevelSpecified
    {
      get { return _petLevel != null; }
      set 
      {
        if (value == (_petLevel == null))
          _petLevel = value ? this.petLevel : (uint?)null;
      }
    }
    private bool ShouldSerializepetLevel() { return petLevelSpecified; }
    private void ResetpetLevel() { petLevelSpecified = false; }
    
    /// <summary>
    /// Same byte-array presence rules as name: assigning null removes field 11, and setting
    /// petNameSpecified to true cannot create it.
    /// </summary>
    private byte[] _petName;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"petName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] petName
    {
      get { return _petName; }
      set { _petName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petNameSpecified
    {
      get { return _petName != null; }
      set 
      {
        if (value == (_petName == null))
          _petName = value ? this.petName : (byte[])null;
      }
    }
    private bool ShouldSerializepetName() { return petNameSpecified; }
    private void ResetpetName() { petNameSpecified = false; }
    
    private uint? _petColor;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"petColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint petColor
    {
      get { return _petColor ?? default(uint); }
      set { _petColor = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petColorSpecified
    {
      get { return _petColor != null; }
      set 
      {
        if (value == (_petColor == null))
          _petColor = value ? this.petColor : (uint?)null;
      }
    }
    private bool ShouldSerializepetColor() { return petColorSpecified; }
    private void ResetpetColor() { petColorSpecified = false; }
    
    private uint? _honor;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint honor
    {
      get { return _honor ?? default(uint); }
      set { _honor = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool honorSpecified
    {
      get { return _honor != null; }
      set 
      {
        if (value == (_honor == null))
          _honor = value ? this.honor : (uint?)null;
      }
    }
    private bool ShouldSerializehonor() { return honorSpecified; }
    private void Resethonor() { honorSpecified = false; }
    
    /// <summary>
    /// titleId is the only signed field of this class. With TwosComplement a negative int is
    /// sign-extended to 64 bits before varint encoding, so -1 takes ten bytes while 1 takes one.
    /// </summary>
    private int? _titleId;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int titleId
    {
      get { return _titleId ?? default(int); }
      set { _titleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool titleIdSpecified
    {
      get { return _titleId != null; }
      set 
      {
        if (value == (_titleId == null))
          _titleId = value ? this.titleId : (int?)null;
      }
    }
    private bool ShouldSerializetitleId() { return titleIdSpecified; }
    private void ResettitleId() { titleIdSpecified = false; }
    
    private uint? _fashionId;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fashionId
    {
      get { return _fashionId ?? default(uint); }
      set { _fashionId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fashionIdSpecified
    {
      get { return _fashionId != null; }
      set 
      {
        if (value == (_fashionId == null))
          _fashionId = value ? this.fashionId : (uint?)null;
      }
    }
    private bool ShouldSerializefashionId() { return fashionIdSpecified; }
    private void ResetfashionId() { fashionIdSpecified = false; }
  
    /// <summary>
    /// Holds data for field numbers this class does not declare, so such fields can survive a
    /// decode and re-encode. The helper creates the object only when createIfMissing is true;
    /// otherwise it returns the current one, which may be null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Message of ten optional fields, all using the same nullable-backing pattern as ArenaRole, with
  /// no repeated or nested members. In this file it is carried by CmdArenaInstanceDataNtf.instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaInstance")]
  public class ArenaInstance : global::ProtoBuf.IExtensible
  {
    public ArenaInstance() {}
    
    /// <summary>
    /// insInfoId and times are declared int, so unlike the uint fields they accept negative values,
    /// and a negative value encodes as ten bytes.
    /// </summary>
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set 
      {
        if (value == (_insInfoId == null))
          _insInfoId = value ? this.insInfoId : (int?)null;
      }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }
    
    /// <summary>
    /// exp and money repeat the uint pattern: a value read while absent is 0, the same as an
    /// explicit 0, so only expSpecified or moneySpecified tells the two apart.
    /// </summary>
    private uint? _exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exp
    {
      get { return _exp ?? default(uint); }
      set { _exp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expSpecified
    {
      get { return _exp != null; }
      set 
      {
        if (value == (_exp == null))
          _exp = value ? this.exp : (uint?)null;
      }
    }
    private bool ShouldSerializeexp() { return expSpecified; }
    private void Resetexp() { expSpecified = false; }
    
    private uint? _money;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint money
    {
      get { return _money ?? default(uint); }
      set { _money = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool moneySpecified
    {
      get { return _money != null; }
      set 
      {
        if (value == (_money == null))
          _money = value ? this.money : (uint?)null;
      }
    }
    private bool ShouldSerializemoney() { return moneySpecified; }
    private void Resetmoney() { moneySpecified = false; }
    
    /// <summary>
    /// lastTime, lastDefeatTime, lastBuyTime and lastAddTime are plain uints. This class applies no
    /// unit or conversion, so whatever value was stored is returned unchanged.
    /// </summary>
    private uint? _lastTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastTime
    {
      get { return _lastTime ?? default(uint); }
      set { _lastTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastTimeSpecified
    {
      get { return _lastTime != null; }
      set 
      {
        if (value == (_lastTime == null))
          _lastTime = value ? this.lastTime : (uint?)null;
      }
    }
    private bool ShouldSerializelastTime() { return lastTimeSpecified; }
    private void ResetlastTime() { lastTimeSpecified = false; }
    
    private int? _times;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times ?? default(int); }
      set { _times = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timesSpecified
    {
      get { return _times != null; }
      set 
      {
        if (value == (_times == null))
          _times = value ? this.times : (int?)null;
      }
    }
    private bool ShouldSerializetimes() { return timesSpecified; }
    private void Resettimes() { timesSpecified = false; }
    
    private uint? _lastDefeatTime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lastDefeatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastDefeatTime
    {
      get { return _lastDefeatTime ?? default(uint); }
      set { _lastDefeatTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastDefeatTimeSpecified
    {
      get { return _lastDefeatTime != null; }
      set 
      {
        if (value == (_lastDefeatTime == null))
          _lastDefeatTime = value ? this.lastDefeatTime : (uint?)null;
      }
    }
    private bool ShouldSerializelastDefeatTime() { return lastDefeatTimeSpecified; }
    private void ResetlastDefeatTime() { lastDefeatTimeSpecified = false; }
    
    /// <summary>
    /// buyTimes and addTimes pair with lastBuyTime and lastAddTime only by name; nothing in this
    /// class updates one when the other changes.
    /// </summary>
    private uint? _buyTimes;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buyTimes
    {
      get { return _buyTimes ?? default(uint); }
      set { _buyTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buyTimesSpecified
    {
      get { return _buyTimes != null; }
      set 
      {
        if (value == (_buyTimes == null))
          _buyTimes = value ? this.buyTimes : (uint?)null;
      }
    }
    private bool ShouldSerializebuyTimes() { return buyTimesSpecified; }
    private void ResetbuyTimes() { buyTimesSpecified = false; }
    
    private uint? _lastBuyTime;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lastBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastBuyTime
    {
      get { return _lastBuyTime ?? default(uint); }
      set { _lastBuyTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastBuyTimeSpecified
    {
      get { return _lastBuyTime != null; }
      set 
      {
        if (value == (_lastBuyTime == null))
          _lastBuyTime = value ? this.lastBuyTime : (uint?)null;
      }
    }
    private bool ShouldSerializelastBuyTime() { return lastBuyTimeSpecified; }
    private void ResetlastBuyTime() { lastBuyTimeSpecified = false; }
    
    private uint? _addTimes;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"addTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint addTimes
    {
      get { return _addTimes ?? default(uint); }
      set { _addTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addTimesSpecified
    {
      get { return _addTimes != null; }
      set 
      {
        if (value == (_addTimes == null))
          _addTimes = value ? this.addTimes : (uint?)null;
      }
    }
    private bool ShouldSerializeaddTimes() { return addTimesSpecified; }
    private void ResetaddTimes() { addTimesSpecified = false; }
    
    private uint? _lastAddTime;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"lastAddTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastAddTime
    {
      get { return _lastAddTime ?? default(uint); }
      set { _lastAddTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastAddTimeSpecified
    {
      get { return _lastAddTime != null; }
      set 
      {
        if (value == (_lastAddTime == null))
          _lastAddTime = value ? this.lastAddTime : (uint?)null;
      }
    }
    private bool ShouldSerializelastAddTime() { return lastAddTimeSpecified; }
    private void ResetlastAddTime() { lastAddTimeSpecified = false; }
  
    /// <summary>
    /// Each message class keeps its own extension object, so unknown fields read into an
    /// ArenaInstance stay with that instance and are not shared with the enclosing notification.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Top-level message combining a rank, one optional instance record and two repeated lists.
  /// Nested messages and list entries are encoded inline within this message's bytes, so one decode
  /// yields the whole tree of roles, bodies and wings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdArenaInstanceDataNtf")]
  public class CmdArenaInstanceDataNtf : global::ProtoBuf.IExtensible
  {
    public CmdArenaInstanceDataNtf() {}
    
    /// <summary>
    /// Same pattern as ArenaRole.rank but field 1 of this message; the two values are not linked.
    /// </summary>
    private uint? _rank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank
    {
      get { return _rank ?? default(uint); }
      set { _rank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankSpecified
    {
      get { return _rank != null; }
      set 
      {
        if (value == (_rank == null))
          _rank = value ? this.rank : (uint?)null;
      }
    }
    private bool ShouldSerializerank() { return rankSpecified; }
    private void Resetrank() { rankSpecified = false; }
    
    /// <summary>
    /// Absent when null. Decoding a message without field 2 leaves it null, so readers must check
    /// it before touching its members.
    /// </summary>
    private ArenaInstance _instance;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"instance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaInstance instance
    {
      get { return _instance; }
      set { _instance = value; }
    }
    /// <summary>
    /// Repeated field whose element type comes from the DB namespace; like body, the list is
    /// created here, never replaced and filled in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::DB.ArenaRecord> _record = new global::System.Collections.Generic.List<global::DB.ArenaRecord>();
    [global::ProtoBuf.ProtoMember(3, Name=@"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::DB.ArenaRecord> record
    {
      get { return _record; }
    }
  
    /// <summary>
    /// Repeated role entries for field 4; an empty list writes nothing and decodes back as an empty
    /// list rather than null, because the list is created with the instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArenaRole> _roleList = new global::System.Collections.Generic.List<ArenaRole>();
    [global::ProtoBuf.ProtoMember(4, Name=@"roleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaRole> roleList
    {
      get { return _roleList; }
    }
  
    /// <summary>
    /// Fields with undeclared numbers at this level are kept here; roles nested in roleList keep
    /// their own extension objects.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
