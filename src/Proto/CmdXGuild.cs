/*
 * Defines protobuf-net message contracts for guild-instance traffic: end results, target updates,
 * door flags, score, rank request and response, records, scene entry and join count. Each optional
 * scalar sits in a nullable backing field. Its getter returns the type default when the field is
 * absent, and a companion Specified property reports whether it is present. The private
 * ShouldSerialize and Reset methods are the hooks protobuf-net looks for to skip or clear unset
 * members. Repeated fields are read-only lists exposed without setters, so a reader fills them in
 * place. Every class also keeps an extension object so that unrecognised wire fields survive a
 * read and a later write.
 */
#pragma warning disable 1591

#region Designer generated code

using pb = global::ProtoBuf;
using System.Collections.Generic;

#endregion

namespace Proto
{
  #region Messages

  /// <summary>
  /// Nine optional fields with wire numbers 1 to 9. Peers match members by number, not by name, so
  /// renaming a property is harmless on the wire but renumbering or changing a type breaks decoding
  /// of existing data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceEndNtf")]
  public class CmdGuildInstanceEndNtf : pb::IExtensible
    {
    public CmdGuildInstanceEndNtf() {}
    
    /// <summary>
    /// A null value means the field is absent. Only this backing field records presence, because
    /// the public property below cannot return null.
    /// </summary>
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      // An absent field reads as 0. A caller that must tell "not sent" apart from an explicit 0
      // has to check insInfoIdSpecified instead of the value.
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this presence flag out of XML serialization and designer
    /// property grids. It remains a plain runtime switch.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set 
      {
        // The branch runs only when the requested state differs from the current one. Unset plus
        // true stores the current getter value, 0, so the field becomes present with 0. Present 7
        // plus false clears it to null. Present 7 plus true leaves 7 unchanged.
        if (value == (_insInfoId == null))
          _insInfoId = value ? this.insInfoId : (int?)null;
      }
    }
    /// <summary>
    /// protobuf-net calls this before writing, so only fields that were assigned are emitted. An
    /// explicitly assigned 0 is still written, while an unassigned one is not.
    /// </summary>
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    /// <summary>
    /// Clearing through the Specified setter returns the field to absent, which is the state a
    /// freshly constructed instance starts in.
    /// </summary>
    private void ResetinsInfoId() { insInfoIdSpecified = false; }
    
    private int? _actId;
    /// <summary>
    /// With TwosComplement on an int, negative values are encoded as full ten-byte varints on the
    /// wire. Small non-negative ids stay at one or two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified
    {
      get { return _actId != null; }
      set 
      {
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }
    
    private int? _result;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result ?? default(int); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      set 
      {
        if (value == (_result == null))
          _result = value ? this.result : (int?)null;
      }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }
    
    /// <summary>
    /// The uint fields from here on use the same nullable pattern. Under TwosComplement they are
    /// written as unsigned varints, so values below 128 take a single byte.
    /// </summary>
    private uint? _gainExp;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"gainExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gainExp
    {
      get { return _gainExp ?? default(uint); }
      set { _gainExp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gainExpSpecified
    {
      get { return _gainExp != null; }
      set 
      {
        // Same transition rule as the other Specified setters: asking for presence on an unset
        // field stores 0, and asking for absence drops any stored value.
        if (value == (_gainExp == null))
          _gainExp = value ? this.gainExp : (uint?)null;
      }
    }
    private bool ShouldSerializegainExp() { return gainExpSpecified; }
    private void ResetgainExp() { gainExpSpecified = false; }
    
    private uint? _gainMoney;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"gainMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gainMoney
    {
      get { return _gainMoney ?? default(uint); }
      set { _gainMoney = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gainMoneySpecified
    {
      get { return _gainMoney != null; }
      set 
      {
        if (value == (_gainMoney == null))
          _gainMoney = value ? this.gainMoney : (uint?)null;
      }
    }
    private bool ShouldSerializegainMoney() { return gainMoneySpecified; }
    private void ResetgainMoney() { gainMoneySpecified = false; }
    
    private uint? _stepPrize;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"stepPrize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint stepPrize
    {
      get { return _stepPrize ?? default(uint); }
      set { _stepPrize = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool stepPrizeSpecified
    {
      get { return _stepPrize != null; }
      set 
      {
        if (value == (_stepPrize == null))
          _stepPrize = value ? this.stepPrize : (uint?)null;
      }
    }
    private bool ShouldSerializestepPrize() { return stepPrizeSpecified; }
    private void ResetstepPrize() { stepPrizeSpecified = false; }
    
    private uint? _gainContri;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"gainContri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gainContri
    {
      get { return _gainContri ?? default(uint); }
      set { _gainContri = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gainContriSpecified
    {
      get { return _gainContri != null; }
      set 
      {
        if (value == (_gainContri == null))
          _gainContri = value ? this.gainContri : (uint?)null;
      }
    }
    private bool ShouldSerializegainContri() { return gainContriSpecified; }
    private void ResetgainContri() { gainContriSpecified = false; }
    
    private uint? _succPrizeId;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"succPrizeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint succPrizeId
    {
      get { return _succPrizeId ?? default(uint); }
      set { _succPrizeId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool succPrizeIdSpecified
    {
      get { return _succPrizeId != null; }
      set 
      {
        if (value == (_succPrizeId == null))
          _succPrizeId = value ? this.succPrizeId : (uint?)null;
      }
    }
    private bool ShouldSerializesuccPrizeId() { return succPrizeIdSpecified; }
    private void ResetsuccPrizeId() { succPrizeIdSpecified = false; }
    
    /// <summary>
    /// The nine fields are independent. Nothing in this class requires any subset to be present
    /// together, so a reader must handle each field arriving alone.
    /// </summary>
    private uint? _param;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint param
    {
      get { return _param ?? default(uint); }
      set { _param = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool paramSpecified
    {
      get { return _param != null; }
      set 
      {
        if (value == (_param == null))
          _param = value ? this.param : (uint?)null;
      }
    }
    private bool ShouldSerializeparam() { return paramSpecified; }
    private void Resetparam() { paramSpecified = false; }
    
    /// <summary>
    /// Holds wire fields this contract does not declare. It is created lazily, only when
    /// GetExtensionObject is asked with createIfMissing set, so messages without unknown fields
    /// carry none.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation. protobuf-net reaches it through IExtensible, and it stays
    /// hidden from the class's public surface.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs one optional activity id with a repeated list of unsigned values carried as field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceUpdateTargetInfoNtf")]
  public class CmdGuildInstanceUpdateTargetInfoNtf : pb::IExtensible
    {
    public CmdGuildInstanceUpdateTargetInfoNtf() {}
    
    private int? _actId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified
    {
      get { return _actId != null; }
      set 
      {
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }
    
    /// <summary>
    /// The list is created once and never replaced, so infos is never null. Deserialization appends
    /// to it, which means reading into an instance that already holds items keeps the old items
    /// ahead of the new ones.
    /// </summary>
    private readonly List<uint> _infos = new List<uint>();
    /// <summary>
    /// No packed encoding is requested, so each element is written with its own tag. An empty list
    /// writes nothing at all, so empty and absent look the same to a reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> infos
    {
      get { return _infos; }
    }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional values: an id plus two unsigned flag fields. Each follows the same nullable
  /// presence pattern as the other messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceDoorNtf")]
  public class CmdGuildInstanceDoorNtf : pb::IExtensible
    {
    public CmdGuildInstanceDoorNtf() {}
    
    private int? _infoId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      set 
      {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }
    
    private uint? _monsterDoorFlag;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"monsterDoorFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterDoorFlag
    {
      get { return _monsterDoorFlag ?? default(uint); }
      set { _monsterDoorFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterDoorFlagSpecified
    {
      get { return _monsterDoorFlag != null; }
      set 
      {
        // As elsewhere, marking an unset flag as specified makes it present with value 0, and 0 is
        // then written on the wire.
        if (value == (_monsterDoorFlag == null))
          _monsterDoorFlag = value ? this.monsterDoorFlag : (uint?)null;
      }
    }
    private bool ShouldSerializemonsterDoorFlag() { return monsterDoorFlagSpecified; }
    private void ResetmonsterDoorFlag() { monsterDoorFlagSpecified = false; }
    
    private uint? _bossDoorFlag;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"bossDoorFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bossDoorFlag
    {
      get { return _bossDoorFlag ?? default(uint); }
      set { _bossDoorFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bossDoorFlagSpecified
    {
      get { return _bossDoorFlag != null; }
      set 
      {
        if (value == (_bossDoorFlag == null))
          _bossDoorFlag = value ? this.bossDoorFlag : (uint?)null;
      }
    }
    private bool ShouldSerializebossDoorFlag() { return bossDoorFlagSpecified; }
    private void ResetbossDoorFlag() { bossDoorFlagSpecified = false; }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single optional unsigned score. If score was never assigned, the message serializes
  /// to an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceScoreNtf")]
  public class CmdGuildInstanceScoreNtf : pb::IExtensible
    {
    public CmdGuildInstanceScoreNtf() {}
    
    private uint? _score;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint score
    {
      get { return _score ?? default(uint); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get { return _score != null; }
      set 
      {
        if (value == (_score == null))
          _score = value ? this.score : (uint?)null;
      }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The single field uses wire number 8 rather than 1. The sender and receiver schemas must agree
  /// on that exact number, or the value is dropped as unknown or ends up in the extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceRankReq")]
  public class CmdGuildInstanceRankReq : pb::IExtensible
    {
    public CmdGuildInstanceRankReq() {}
    
    private int? _actId;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified
    {
      get { return _actId != null; }
      set 
      {
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One row of a rank list: a raw byte name and an unsigned value. The row is nested inside
  /// CmdGuildInstanceRankRes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildInsRankEntry")]
  public class GuildInsRankEntry : pb::IExtensible
    {
    public GuildInsRankEntry() {}
    
    private byte[] _name;
    /// <summary>
    /// Default format writes the array as length-delimited bytes exactly as stored. No text
    /// encoding is applied here, so any conversion to or from a string happens in the caller.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      // Unlike the integer fields, an absent name reads back as null rather than a default value.
      // Callers must null-check before using it.
      get { return _name ?? (byte[])null; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set 
      {
        // Presence follows the array reference alone. An unset name stays null even after
        // nameSpecified is set to true. Assigning any array, even an empty one, makes it present
        // and writes a zero-length field.
        if (value == (_name == null))
          _name = value ? this.name : (byte[])null;
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
    private uint? _value;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint value
    {
      get { return _value ?? default(uint); }
      // Inside this setter, value is the incoming uint parameter, not the property of the same
      // name. The assignment stores the argument.
      set { _value = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool valueSpecified
    {
      get { return _value != null; }
      set 
      {
        // Here value is the bool setter argument, and this.value is the uint property. Unset plus
        // true stores 0, and false clears the stored number.
        if (value == (_value == null))
          _value = value ? this.value : (uint?)null;
      }
    }
    private bool ShouldSerializevalue() { return valueSpecified; }
    private void Resetvalue() { valueSpecified = false; }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response pairing an optional activity id with an ordered list of rank rows. The list order is
  /// preserved exactly as read from the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceRankRes")]
  public class CmdGuildInstanceRankRes : pb::IExtensible
    {
    public CmdGuildInstanceRankRes() {}
    
    private int? _actId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified
    {
      get { return _actId != null; }
      set 
      {
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }
    
    /// <summary>
    /// Each entry is written as its own length-delimited nested message under field 2. A null
    /// element cannot be represented as a row, so callers should add only constructed
    /// GuildInsRankEntry objects.
    /// </summary>
    private readonly List<GuildInsRankEntry> _entrys = new List<GuildInsRankEntry>();
    [global::ProtoBuf.ProtoMember(2, Name=@"entrys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GuildInsRankEntry> entrys
    {
      get { return _entrys; }
    }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a repeated list of GuildInstanceRecord items under field 1. An empty list
  /// produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceRecordNtf")]
  public class CmdGuildInstanceRecordNtf : pb::IExtensible
    {
    public CmdGuildInstanceRecordNtf() {}
    
    /// <summary>
    /// Read-only and allocated up front, so callers add to records instead of assigning it.
    /// Repeated reads into the same instance accumulate entries.
    /// </summary>
    private readonly List<GuildInstanceRecord> _records = new List<GuildInstanceRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GuildInstanceRecord> records
    {
      get { return _records; }
    }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single GuildInstanceRecord as an optional nested message under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceRecordUpdateNtf")]
  public class CmdGuildInstanceRecordUpdateNtf : pb::IExtensible
    {
    public CmdGuildInstanceRecordUpdateNtf() {}
    
    /// <summary>
    /// This reference field has no Specified companion. Null means absent, and that is also the
    /// state a new instance starts in.
    /// </summary>
    private GuildInstanceRecord _record = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildInstanceRecord record
    {
      get { return _record; }
      set { _record = value; }
    }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields. An instance serializes to an empty body unless it keeps extension data
  /// captured from an earlier read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceEnterSceneReq")]
  public class CmdGuildInstanceEnterSceneReq : pb::IExtensible
    {
    public CmdGuildInstanceEnterSceneReq() {}
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Also field-less. Like the request above, its body is empty apart from any retained extension
  /// data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceEnterSceneNtf")]
  public class CmdGuildInstanceEnterSceneNtf : pb::IExtensible
    {
    public CmdGuildInstanceEnterSceneNtf() {}
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one optional unsigned count. An unset joinNum reads as 0, so joinNumSpecified is the
  /// only way to tell a missing count from a count of zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildInstanceJoinNumNtf")]
  public class CmdGuildInstanceJoinNumNtf : pb::IExtensible
    {
    public CmdGuildInstanceJoinNumNtf() {}
    
    private uint? _joinNum;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"joinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint joinNum
    {
      get { return _joinNum ?? default(uint); }
      set { _joinNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool joinNumSpecified
    {
      get { return _joinNum != null; }
      set 
      {
        if (value == (_joinNum == null))
          _joinNum = value ? this.joinNum : (uint?)null;
      }
    }
    /// <summary>
    /// Only an assigned count is written. A zero set explicitly is still sent, which lets a
    /// receiver distinguish it from the field being left out.
    /// </summary>
    private bool ShouldSerializejoinNum() { return joinNumSpecified; }
    private void ResetjoinNum() { joinNumSpecified = false; }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
}

#pragma warning restore 1591
