/*
 * Defines protobuf-net message contracts for shield, camp and head-icon traffic, built on one
 * repeated pattern. Each optional scalar sits in a nullable backing field. Its public property
 * reads as zero when unset, and a paired Specified flag with ShouldSerialize and Reset helpers
 * tells the serializer whether to write the field at all. Field numbers in the ProtoMember
 * attributes, not property names, identify values on the wire, so they must match the peer's
 * schema. Every class also keeps a lazily created extension object for fields it does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto {
  /// <summary>
  /// Response message. All four fields are optional, so a decoded instance may carry any subset of
  /// them, and readers should consult the Specified flags before trusting a zero.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CmdAttrShieldLevelUpRes")]
  public class CmdAttrShieldLevelUpRes : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor that lets the serializer create an instance before filling it. It
    /// leaves every backing field null, so every Specified flag starts false.
    /// </summary>
    public CmdAttrShieldLevelUpRes() {}
    
    /// <summary>
    /// Null means the field was never set or was cleared. It is the only presence marker, since the
    /// public getter maps null to 0.
    /// </summary>
    private uint? _ret;
    /// <summary>
    /// Field number 1 identifies this value on the wire. TwosComplement writes it as a plain
    /// varint, so 0 takes one byte and 300 takes two, while an absent value writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret
    {
      // An absent value reads as 0, the same as an explicit 0, so a caller who needs to tell the
      // two apart must check retSpecified.
      get { return _ret ?? default(uint); }
      // Any assignment, including 0, marks the field present, so an assigned 0 is written to the
      // wire.
      set { _ret = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool retSpecified
    {
      get { return _ret != null; }
      // The test fires only when the requested state differs from the current one. With _ret null,
      // setting true stores this.ret, which is 0. With _ret holding 5, setting false clears it to
      // null. Setting true while 5 is held changes nothing, so the 5 is kept.
      set { if (value == (_ret == null)) _ret = value ? this.ret : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net finds this by name. Returning false keeps an unset field off the wire entirely
    /// rather than writing a 0.
    /// </summary>
    private bool ShouldSerializeret() { return retSpecified; }
    /// <summary>
    /// Clears the value back to null through the Specified setter, leaving the getter at 0.
    /// </summary>
    private void Resetret() { retSpecified = false; }
    
    private uint? _shieldLevel;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"shieldLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint shieldLevel
    {
      get { return _shieldLevel ?? default(uint); }
      set { _shieldLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool shieldLevelSpecified
    {
      get { return _shieldLevel != null; }
      set { if (value == (_shieldLevel == null)) _shieldLevel = value ? this.shieldLevel : (uint?)null; }
    }
    private bool ShouldSerializeshieldLevel() { return shieldLevelSpecified; }
    private void ResetshieldLevel() { shieldLevelSpecified = false; }
    
    private uint? _luckyValue;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"luckyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint luckyValue
    {
      get { return _luckyValue ?? default(uint); }
      set { _luckyValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool luckyValueSpecified
    {
      get { return _luckyValue != null; }
      set { if (value == (_luckyValue == null)) _luckyValue = value ? this.luckyValue : (uint?)null; }
    }
    private bool ShouldSerializeluckyValue() { return luckyValueSpecified; }
    private void ResetluckyValue() { luckyValueSpecified = false; }
    
    private uint? _costTicket;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"costTicket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint costTicket
    {
      get { return _costTicket ?? default(uint); }
      set { _costTicket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool costTicketSpecified
    {
      get { return _costTicket != null; }
      set { if (value == (_costTicket == null)) _costTicket = value ? this.costTicket : (uint?)null; }
    }
    private bool ShouldSerializecostTicket() { return costTicketSpecified; }
    private void ResetcostTicket() { costTicketSpecified = false; }
    /// <summary>
    /// Holds fields whose numbers this class does not declare, as kept by protobuf-net, so a
    /// message decoded and re-encoded can carry them through. It stays null until first requested.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reachable only through IExtensible. With createIfMissing
    /// false it can return null when nothing was stored; otherwise Extensible.GetExtensionObject
    /// creates the object into the field on first call.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Role shield notice. Role ids are 64-bit here, so a value above uint.MaxValue such as
  /// 4294967296 is carried whole; the monster notices below hold their ids as 32-bit.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CmdAttrRoleShieldNtf")]
  public class CmdAttrRoleShieldNtf : ProtoBuf.IExtensible
  {
    public CmdAttrRoleShieldNtf() {}
    
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // The cast to ulong? gives both branches of the conditional one type, since ulong and null
      // have none in common.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }
    
    /// <summary>
    /// curShield and maxShield are independent optional fields. Nothing here keeps curShield at or
    /// below maxShield, and an absent maxShield reads as 0.
    /// </summary>
    private uint? _curShield;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"curShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curShield
    {
      get { return _curShield ?? default(uint); }
      set { _curShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curShieldSpecified
    {
      get { return _curShield != null; }
      set { if (value == (_curShield == null)) _curShield = value ? this.curShield : (uint?)null; }
    }
    private bool ShouldSerializecurShield() { return curShieldSpecified; }
    private void ResetcurShield() { curShieldSpecified = false; }
    
    private uint? _maxShield;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"maxShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxShield
    {
      get { return _maxShield ?? default(uint); }
      set { _maxShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxShieldSpecified
    {
      get { return _maxShield != null; }
      set { if (value == (_maxShield == null)) _maxShield = value ? this.maxShield : (uint?)null; }
    }
    private bool ShouldSerializemaxShield() { return maxShieldSpecified; }
    private void ResetmaxShield() { maxShieldSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same field numbers 1 to 3 as the role notice, but field 1 is a uint, so a monster id
  /// over 4294967295 cannot be held.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CmdAttrMonsterShieldNtf")]
  public class CmdAttrMonsterShieldNtf : ProtoBuf.IExtensible
  {
    public CmdAttrMonsterShieldNtf() {}
    
    private uint? _monsterId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId
    {
      get { return _monsterId ?? default(uint); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified
    {
      get { return _monsterId != null; }
      set { if (value == (_monsterId == null)) _monsterId = value ? this.monsterId : (uint?)null; }
    }
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }
    
    /// <summary>
    /// Same presence rules as the role notice: a missing current shield and a real 0 both read as 0
    /// until curShieldSpecified is checked.
    /// </summary>
    private uint? _curShield;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"curShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curShield
    {
      get { return _curShield ?? default(uint); }
      set { _curShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curShieldSpecified
    {
      get { return _curShield != null; }
      set { if (value == (_curShield == null)) _curShield = value ? this.curShield : (uint?)null; }
    }
    private bool ShouldSerializecurShield() { return curShieldSpecified; }
    private void ResetcurShield() { curShieldSpecified = false; }
    
    private uint? _maxShield;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"maxShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxShield
    {
      get { return _maxShield ?? default(uint); }
      set { _maxShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxShieldSpecified
    {
      get { return _maxShield != null; }
      set { if (value == (_maxShield == null)) _maxShield = value ? this.maxShield : (uint?)null; }
    }
    private bool ShouldSerializemaxShield() { return maxShieldSpecified; }
    private void ResetmaxShield() { maxShieldSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a signed change alongside the resulting current value. The class does not check that
  /// the two agree with each other or with any earlier notice.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CmdAttrRoleShieldChangedNtf")]
  public class CmdAttrRoleShieldChangedNtf : ProtoBuf.IExtensible
  {
    public CmdAttrRoleShieldChangedNtf() {}
    
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }
    
    /// <summary>
    /// changedShield is signed so that a decrease can be sent as a negative number.
    /// </summary>
    private int? _changedShield;
    /// <summary>
    /// With TwosComplement, a negative int such as -1 is sign-extended to 64 bits and takes ten
    /// bytes as a varint, while +1 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"changedShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int changedShield
    {
      get { return _changedShield ?? default(int); }
      set { _changedShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool changedShieldSpecified
    {
      get { return _changedShield != null; }
      // The cast to int? gives both branches one type. Setting the flag true on an absent value
      // stores 0, which is then written as an explicit zero change.
      set { if (value == (_changedShield == null)) _changedShield = value ? this.changedShield : (int?)null; }
    }
    private bool ShouldSerializechangedShield() { return changedShieldSpecified; }
    private void ResetchangedShield() { changedShieldSpecified = false; }
    
    private uint? _curShield;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"curShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curShield
    {
      get { return _curShield ?? default(uint); }
      set { _curShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curShieldSpecified
    {
      get { return _curShield != null; }
      set { if (value == (_curShield == null)) _curShield = value ? this.curShield : (uint?)null; }
    }
    private bool ShouldSerializecurShield() { return curShieldSpecified; }
    private void ResetcurShield() { curShieldSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Monster counterpart of the role change notice, keyed by a 32-bit monster id.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CmdAttrMonsterShieldChangedNtf")]
  public class CmdAttrMonsterShieldChangedNtf : ProtoBuf.IExtensible
  {
    public CmdAttrMonsterShieldChangedNtf() {}
    
    private uint? _monsterId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId
    {
      get { return _monsterId ?? default(uint); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified
    {
      get { return _monsterId != null; }
      set { if (value == (_monsterId == null)) _monsterId = value ? this.monsterId : (uint?)null; }
    }
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }
    
    private int? _changedShield;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"changedShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int changedShield
    {
      get { return _changedShield ?? default(int); }
      set { _changedShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool changedShieldSpecified
    {
      get { return _changedShield != null; }
      set { if (value == (_changedShield == null)) _changedShield = value ? this.changedShield : (int?)null; }
    }
    private bool ShouldSerializechangedShield() { return changedShieldSpecified; }
    private void ResetchangedShield() { changedShieldSpecified = false; }
    
    private uint? _curShield;
    /// <summary>
    /// This value is written under field number 4. Protobuf matches fields by number, so a peer
    /// must send the current shield as field 4 for this class; a value arriving as field 3 would go
    /// to the extension object instead.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"curShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curShield
    {
      get { return _curShield ?? default(uint); }
      set { _curShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curShieldSpecified
    {
      get { return _curShield != null; }
      set { if (value == (_curShield == null)) _curShield = value ? this.curShield : (uint?)null; }
    }
    private bool ShouldSerializecurShield() { return curShieldSpecified; }
    private void ResetcurShield() { curShieldSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Monster camp notice with two optional fields, both absent on a freshly constructed instance.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CmdAttrMonsterCampNtf")]
  public class CmdAttrMonsterCampNtf : ProtoBuf.IExtensible
  {
    public CmdAttrMonsterCampNtf() {}
    
    private uint? _monsterId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId
    {
      get { return _monsterId ?? default(uint); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified
    {
      get { return _monsterId != null; }
      set { if (value == (_monsterId == null)) _monsterId = value ? this.monsterId : (uint?)null; }
    }
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }
    
    /// <summary>
    /// camp is signed, so negative values fit the type. An absent camp reads as 0 and cannot be
    /// told apart from camp 0 without campSpecified.
    /// </summary>
    private int? _camp;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camp
    {
      get { return _camp ?? default(int); }
      set { _camp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool campSpecified
    {
      get { return _camp != null; }
      set { if (value == (_camp == null)) _camp = value ? this.camp : (int?)null; }
    }
    private bool ShouldSerializecamp() { return campSpecified; }
    private void Resetcamp() { campSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Head-icon data notice: one optional current icon plus a repeated list of icon ids.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CmdAttrHeadIconDataNtf")]
  public class CmdAttrHeadIconDataNtf : ProtoBuf.IExtensible
  {
    public CmdAttrHeadIconDataNtf() {}
    
    /// <summary>
    /// Optional like the other scalars, so a notice without field 1 reads as icon 0.
    /// </summary>
    private int? _currHeadIcon;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"currHeadIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currHeadIcon
    {
      get { return _currHeadIcon ?? default(int); }
      set { _currHeadIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currHeadIconSpecified
    {
      get { return _currHeadIcon != null; }
      set { if (value == (_currHeadIcon == null)) _currHeadIcon = value ? this.currHeadIcon : (int?)null; }
    }
    private bool ShouldSerializecurrHeadIcon() { return currHeadIconSpecified; }
    private void ResetcurrHeadIcon() { currHeadIconSpecified = false; }
    
    /// <summary>
    /// Readonly and created up front, so the property never returns null and the serializer adds
    /// decoded elements into this same list. Callers can change its contents but cannot replace it.
    /// </summary>
    private readonly List<int> _headIconList = new List<int>();
    /// <summary>
    /// There is no IsRequired or Specified pair, because a repeated field has no presence beyond
    /// its count and an empty list writes nothing. Without IsPacked each element gets its own tag,
    /// so three icons produce three tag-value pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"headIconList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> headIconList
    {
      // Merging a message into an existing instance appends to whatever the list already holds
      // rather than replacing it.
      get { return _headIconList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying one icon id.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CmdAttrHeadIconUnlockReq")]
  public class CmdAttrHeadIconUnlockReq : ProtoBuf.IExtensible
  {
    public CmdAttrHeadIconUnlockReq() {}
    
    /// <summary>
    /// headIcon is optional, so a request sent without setting it has no field 1 at all and the
    /// receiver reads 0.
    /// </summary>
    private int? _headIcon;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified
    {
      get { return _headIcon != null; }
      set { if (value == (_headIcon == null)) _headIcon = value ? this.headIcon : (int?)null; }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Notice carrying one added icon id, under the same optional-field rules as the request.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CmdAttrHeadIconAddNtf")]
  public class CmdAttrHeadIconAddNtf : ProtoBuf.IExtensible
  {
    public CmdAttrHeadIconAddNtf() {}
    
    /// <summary>
    /// Signed like the other icon fields here, so ids in the icon list, the unlock request and this
    /// notice share the int range.
    /// </summary>
    private int? _newHeadIcon;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"newHeadIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int newHeadIcon
    {
      get { return _newHeadIcon ?? default(int); }
      set { _newHeadIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool newHeadIconSpecified
    {
      get { return _newHeadIcon != null; }
      set { if (value == (_newHeadIcon == null)) _newHeadIcon = value ? this.newHeadIcon : (int?)null; }
    }
    private bool ShouldSerializenewHeadIcon() { return newHeadIconSpecified; }
    private void ResetnewHeadIcon() { newHeadIconSpecified = false; }
    /// <summary>
    /// Keeps undeclared fields for round-tripping, as in the other classes; null until first
    /// requested with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
