/*
 * Defines protobuf-net message contracts for activity data, each a plain data holder that
 * protobuf-net reads and writes by reflection over the ProtoMember tags. Scalar fields sit in
 * nullable backing fields, so a field's presence is tracked apart from its value. The public
 * property reads 0 when the field is absent, the Specified property and ShouldSerialize method
 * tell the serializer whether to write it, and Reset clears it. Repeated fields are read-only
 * lists created with the instance, nested messages are references left out when null, and each
 * class keeps an extension object for fields it does not recognize.
 */
#pragma warning disable 1591, 0612, 3021
namespace Proto
{
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityGetMonsterYearRewardInfoRes")]
  public partial class CmdActivityGetMonsterYearRewardInfoRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor that protobuf-net uses to create an instance before filling it
    /// from the stream; every field starts absent.
    /// </summary>
    public CmdActivityGetMonsterYearRewardInfoRes() {}
    
    /// <summary>
    /// Null means the field was neither received nor assigned, which is what separates an absent
    /// flag from one explicitly set to 0.
    /// </summary>
    private uint? _flag;
    /// <summary>
    /// Tag 1, not the member name or order, identifies the field on the wire and must match the
    /// peer's schema; TwosComplement writes the value as a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flag
    {
      // Absent reads as 0, so code that must tell 0 from absent has to check flagSpecified instead
      // of the value.
      get { return _flag ?? default(uint); }
      // Any assignment, including 0, marks the field present, so an explicit 0 is written while an
      // untouched field is not.
      set { _flag = value; }
    }
    /// <summary>
    /// Hidden from XmlSerializer and property grids so the presence switch is not treated as a
    /// separate data property.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool flagSpecified
    {
      get { return _flag != null; }
      // The body runs only when the requested state differs from the current one. Example: with
      // _flag null, setting true stores this.flag, which is 0, so a 0 is then serialized; with
      // _flag holding 5, setting true changes nothing, and setting false drops the 5 back to null.
      set { if (value == (_flag == null)) _flag = value ? this.flag : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net looks up ShouldSerialize plus the member name by reflection and skips writing
    /// the field when this returns false.
    /// </summary>
    private bool ShouldSerializeflag() { return flagSpecified; }
    /// <summary>
    /// Reset plus the member name is the component-model convention for restoring a property's
    /// default; here it makes the field absent again.
    /// </summary>
    private void Resetflag() { flagSpecified = false; }
    
    /// <summary>
    /// Tag 2, carried as an unsigned number rather than a protobuf bool, so any nonzero value can
    /// arrive and absent still reads as 0.
    /// </summary>
    private uint? _bKillAll;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bKillAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bKillAll
    {
      get { return _bKillAll ?? default(uint); }
      set { _bKillAll = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bKillAllSpecified
    {
      get { return _bKillAll != null; }
      set { if (value == (_bKillAll == null)) _bKillAll = value ? this.bKillAll : (uint?)null; }
    }
    private bool ShouldSerializebKillAll() { return bKillAllSpecified; }
    private void ResetbKillAll() { bKillAllSpecified = false; }
    
    private uint? _index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    /// <summary>
    /// Tags 1 to 4 are unique within this message; a new field needs an unused number, since
    /// reusing one would make peers on different schemas misread each other.
    /// </summary>
    private uint? _fightEnd;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fightEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fightEnd
    {
      get { return _fightEnd ?? default(uint); }
      set { _fightEnd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool fightEndSpecified
    {
      get { return _fightEnd != null; }
      set { if (value == (_fightEnd == null)) _fightEnd = value ? this.fightEnd : (uint?)null; }
    }
    private bool ShouldSerializefightEnd() { return fightEndSpecified; }
    private void ResetfightEnd() { fightEndSpecified = false; }
    
    /// <summary>
    /// Holds fields read from the stream whose tags this class does not declare, so they can be
    /// written back out unchanged; it stays null until protobuf-net asks for it with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to protobuf-net, which creates the store on demand through the ref parameter and
    /// returns null when none exists and createIfMissing is false.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityMonsterYearBeginNtf")]
  public partial class CmdActivityMonsterYearBeginNtf : global::ProtoBuf.IExtensible
  {
    public CmdActivityMonsterYearBeginNtf() {}
    
    /// <summary>
    /// Same presence rules as the response above: an activity id that was never sent reads as 0, so
    /// a real id of 0 can only be told apart through actIdSpecified.
    /// </summary>
    private uint? _actId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actId
    {
      get { return _actId ?? default(uint); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified
    {
      get { return _actId != null; }
      set { if (value == (_actId == null)) _actId = value ? this.actId : (uint?)null; }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }
    
    /// <summary>
    /// Tag 2; unset and explicitly zero both read as 0, and only actFlagSpecified distinguishes
    /// them.
    /// </summary>
    private uint? _actFlag;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actFlag
    {
      get { return _actFlag ?? default(uint); }
      set { _actFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actFlagSpecified
    {
      get { return _actFlag != null; }
      set { if (value == (_actFlag == null)) _actFlag = value ? this.actFlag : (uint?)null; }
    }
    private bool ShouldSerializeactFlag() { return actFlagSpecified; }
    private void ResetactFlag() { actFlagSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReturnPlayerWarriorEntry")]
  public partial class ReturnPlayerWarriorEntry : global::ProtoBuf.IExtensible
  {
    public ReturnPlayerWarriorEntry() {}
    
    /// <summary>
    /// DataFormat.Default writes this nested message as a length-delimited submessage; a null
    /// reference means absent and nothing is written, which DefaultValue(null) records. This
    /// contract's tags start at 3, and those numbers are what the peer matches.
    /// </summary>
    private ActivityMail _mail;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActivityMail mail
    {
      get { return _mail; }
      set { _mail = value; }
    }
    /// <summary>
    /// No Specified property is needed because a null reference already marks absence. Reading a
    /// message that lacked tag 4 leaves buff null, so callers must check before dereferencing.
    /// </summary>
    private ActivityBuff _buff;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActivityBuff buff
    {
      get { return _buff; }
      set { _buff = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyBuffEntry")]
  public partial class BuyBuffEntry : global::ProtoBuf.IExtensible
  {
    public BuyBuffEntry() {}
    
    /// <summary>
    /// Tag 1 of seven optional unsigned fields, all using the nullable backing pattern, so a
    /// freshly constructed entry writes nothing until a property is assigned.
    /// </summary>
    private uint? _cost;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cost
    {
      get { return _cost ?? default(uint); }
      set { _cost = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool costSpecified
    {
      get { return _cost != null; }
      set { if (value == (_cost == null)) _cost = value ? this.cost : (uint?)null; }
    }
    private bool ShouldSerializecost() { return costSpecified; }
    private void Resetcost() { costSpecified = false; }
    
    /// <summary>
    /// In this contract buff is an unsigned number at tag 2, unlike the nested-message buff of
    /// ReturnPlayerWarriorEntry; the two belong to separate contracts and do not interact.
    /// </summary>
    private uint? _buff;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buff
    {
      get { return _buff ?? default(uint); }
      set { _buff = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buffSpecified
    {
      get { return _buff != null; }
      set { if (value == (_buff == null)) _buff = value ? this.buff : (uint?)null; }
    }
    private bool ShouldSerializebuff() { return buffSpecified; }
    private void Resetbuff() { buffSpecified = false; }
    
    private uint? _bufflvl;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bufflvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bufflvl
    {
      get { return _bufflvl ?? default(uint); }
      set { _bufflvl = value; }
    }
    /// <summary>
    /// XmlIgnoreAttribute is the same attribute as XmlIgnore written with its full class name, so
    /// the behaviour matches the other Specified properties.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool bufflvlSpecified
    {
      get { return _bufflvl != null; }
      set { if (value == (_bufflvl == null)) _bufflvl = value ? this.bufflvl : (uint?)null; }
    }
    private bool ShouldSerializebufflvl() { return bufflvlSpecified; }
    private void Resetbufflvl() { bufflvlSpecified = false; }
    
    private uint? _buffTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buffTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buffTime
    {
      get { return _buffTime ?? default(uint); }
      set { _buffTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool buffTimeSpecified
    {
      get { return _buffTime != null; }
      set { if (value == (_buffTime == null)) _buffTime = value ? this.buffTime : (uint?)null; }
    }
    private bool ShouldSerializebuffTime() { return buffTimeSpecified; }
    private void ResetbuffTime() { buffTimeSpecified = false; }
    
    /// <summary>
    /// As a varint, values below 128 take one byte after the tag and larger values take more, up to
    /// five bytes for a uint.
    /// </summary>
    private uint? _maxProgress;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxProgress
    {
      get { return _maxProgress ?? default(uint); }
      set { _maxProgress = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxProgressSpecified
    {
      get { return _maxProgress != null; }
      set { if (value == (_maxProgress == null)) _maxProgress = value ? this.maxProgress : (uint?)null; }
    }
    private bool ShouldSerializemaxProgress() { return maxProgressSpecified; }
    private void ResetmaxProgress() { maxProgressSpecified = false; }
    
    private uint? _takeTimes;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes
    {
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified
    {
      get { return _takeTimes != null; }
      set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
    }
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
    
    private uint? _costId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"costId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint costId
    {
      get { return _costId ?? default(uint); }
      set { _costId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool costIdSpecified
    {
      get { return _costId != null; }
      set { if (value == (_costId == null)) _costId = value ? this.costId : (uint?)null; }
    }
    private bool ShouldSerializecostId() { return costIdSpecified; }
    private void ResetcostId() { costIdSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SuperExpBallEntry")]
  public partial class SuperExpBallEntry : global::ProtoBuf.IExtensible
  {
    public SuperExpBallEntry() {}
    
    private uint? _avgLvl;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avgLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint avgLvl
    {
      get { return _avgLvl ?? default(uint); }
      set { _avgLvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool avgLvlSpecified
    {
      get { return _avgLvl != null; }
      set { if (value == (_avgLvl == null)) _avgLvl = value ? this.avgLvl : (uint?)null; }
    }
    private bool ShouldSerializeavgLvl() { return avgLvlSpecified; }
    private void ResetavgLvl() { avgLvlSpecified = false; }
    
    private uint? _lvlGap;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lvlGap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lvlGap
    {
      get { return _lvlGap ?? default(uint); }
      set { _lvlGap = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lvlGapSpecified
    {
      get { return _lvlGap != null; }
      set { if (value == (_lvlGap == null)) _lvlGap = value ? this.lvlGap : (uint?)null; }
    }
    private bool ShouldSerializelvlGap() { return lvlGapSpecified; }
    private void ResetlvlGap() { lvlGapSpecified = false; }
    
    private uint? _expRate;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"expRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint expRate
    {
      get { return _expRate ?? default(uint); }
      set { _expRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expRateSpecified
    {
      get { return _expRate != null; }
      set { if (value == (_expRate == null)) _expRate = value ? this.expRate : (uint?)null; }
    }
    private bool ShouldSerializeexpRate() { return expRateSpecified; }
    private void ResetexpRate() { expRateSpecified = false; }
    
    private uint? _bReturnRole;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bReturnRole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bReturnRole
    {
      get { return _bReturnRole ?? default(uint); }
      set { _bReturnRole = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bReturnRoleSpecified
    {
      get { return _bReturnRole != null; }
      set { if (value == (_bReturnRole == null)) _bReturnRole = value ? this.bReturnRole : (uint?)null; }
    }
    private bool ShouldSerializebReturnRole() { return bReturnRoleSpecified; }
    private void ResetbReturnRole() { bReturnRoleSpecified = false; }
    
    /// <summary>
    /// Repeated field: the list is created once and has no setter, so it is never null and callers
    /// add or clear items in place. On deserialization protobuf-net appends each received element,
    /// so merging into an instance that already holds items extends the list instead of replacing
    /// it; an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _joinBat = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Without IsPacked, each element is written as its own tag-5 varint entry rather than one
    /// packed block.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"joinBat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> joinBat
    {
      get { return _joinBat; }
    }
  
    /// <summary>
    /// Tag 6 follows the repeated field, showing that tag numbers, not declaration position, fix
    /// each field's identity.
    /// </summary>
    private uint? _minLvl;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"minLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint minLvl
    {
      get { return _minLvl ?? default(uint); }
      set { _minLvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool minLvlSpecified
    {
      get { return _minLvl != null; }
      set { if (value == (_minLvl == null)) _minLvl = value ? this.minLvl : (uint?)null; }
    }
    private bool ShouldSerializeminLvl() { return minLvlSpecified; }
    private void ResetminLvl() { minLvlSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureBoxInfo")]
  public partial class TreasureBoxInfo : global::ProtoBuf.IExtensible
  {
    public TreasureBoxInfo() {}
    
    /// <summary>
    /// Signed int with TwosComplement: a negative id is sign-extended and written as a ten-byte
    /// varint, whereas ZigZag would keep it short; the peer must use the same int32 encoding to
    /// read it back.
    /// </summary>
    private int? _npcId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int npcId
    {
      get { return _npcId ?? default(int); }
      set { _npcId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool npcIdSpecified
    {
      get { return _npcId != null; }
      set { if (value == (_npcId == null)) _npcId = value ? this.npcId : (int?)null; }
    }
    private bool ShouldSerializenpcId() { return npcIdSpecified; }
    private void ResetnpcId() { npcIdSpecified = false; }
    
    private int? _keyId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"keyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int keyId
    {
      get { return _keyId ?? default(int); }
      set { _keyId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool keyIdSpecified
    {
      get { return _keyId != null; }
      set { if (value == (_keyId == null)) _keyId = value ? this.keyId : (int?)null; }
    }
    private bool ShouldSerializekeyId() { return keyIdSpecified; }
    private void ResetkeyId() { keyIdSpecified = false; }
    
    /// <summary>
    /// Nested message at tag 3; left null when the stream carried no such field.
    /// </summary>
    private ActivityItem _bottomItem;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bottomItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActivityItem bottomItem
    {
      get { return _bottomItem; }
      set { _bottomItem = value; }
    }
    /// <summary>
    /// Repeated nested messages, each written as its own length-delimited tag-4 entry in list
    /// order, and appended in received order when read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityLoot> _lootList = new global::System.Collections.Generic.List<ActivityLoot>();
    [global::ProtoBuf.ProtoMember(4, Name=@"lootList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityLoot> lootList
    {
      get { return _lootList; }
    }
  
    /// <summary>
    /// Stored independently of lootList, so its value is not derived from the list's length and the
    /// two can differ.
    /// </summary>
    private uint? _lootTimes;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lootTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lootTimes
    {
      get { return _lootTimes ?? default(uint); }
      set { _lootTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lootTimesSpecified
    {
      get { return _lootTimes != null; }
      set { if (value == (_lootTimes == null)) _lootTimes = value ? this.lootTimes : (uint?)null; }
    }
    private bool ShouldSerializelootTimes() { return lootTimesSpecified; }
    private void ResetlootTimes() { lootTimesSpecified = false; }
    
    /// <summary>
    /// Repeated signed ints in two's complement, so each negative element costs ten bytes on the
    /// wire; like lootList, the list is never null and is appended to on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _broadcastIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"broadcastIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> broadcastIds
    {
      get { return _broadcastIds; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
}

#pragma warning restore 1591, 0612, 3021
