/*
 * Defines protobuf-net message classes for ranking entries of guilds, horses, pets, roles and
 * wings, with each field tagged by its wire number. Each optional scalar keeps a nullable backing
 * field, so whether a value is present is tracked apart from the value itself. The public property
 * reads the stored value or zero, and the matching Specified flag reports and toggles presence.
 * ShouldSerialize and Reset methods expose that flag to protobuf-net, which writes only present
 * fields. Byte-array fields use null to mean absent. Each class also keeps an extension object
 * through IExtensible, where protobuf-net stores fields the contract does not declare.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankGuildInfo")]
  public class RankGuildInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts as null, so a new instance writes no name field until an array is assigned.
    /// </summary>
    private byte[] _name = null;
    /// <summary>
    /// Null means the field is absent. leaderId then reads 0, so check leaderIdSpecified to tell an
    /// absent id from a real 0.
    /// </summary>
    private ulong? _leaderId;
    /// <summary>
    /// Holds raw bytes with no text decoding done in this class. The getter returns the stored
    /// array itself, so changes made to it through the getter change this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      // The setter acts only when the requested state differs from the current one. Setting false
      // on a present name stores null. Setting true on a null name assigns this.name, which is
      // still null, so presence changes only by assigning an array; an empty array counts as
      // present.
      set {
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    /// <summary>
    /// protobuf-net finds this private method by its ShouldSerialize name pattern and omits tag 1
    /// when it returns false.
    /// </summary>
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// With TwosComplement the ulong is written as a plain varint: 1 byte for values below 128, and
    /// up to 10 bytes for the largest values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        // Worked example: with _leaderId null, setting true makes the test true == true, so
        // _leaderId becomes leaderId, which reads 0; the id is now present and is written as 0.
        // Setting false when present restores null, and a call that matches the current state does
        // nothing.
        if (value == (_leaderId == null))
          _leaderId = value ? this.leaderId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeleaderId() { return leaderIdSpecified; }
    private void ResetleaderId() { leaderIdSpecified = false; }

    /// <summary>
    /// Stays null until protobuf-net or a caller requests it with createIfMissing true. It then
    /// holds the fields read from the wire whose tags this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface member, so it is reachable only through an IExtensible
    /// reference. Extensible.GetExtensionObject fills the field by ref on first request and returns
    /// null while it is still absent and createIfMissing is false.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tag numbers belong to each message separately: roleName is tag 2 here but tag 3 in
  /// RankPetInfo, so the two layouts cannot be read into each other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankHorseInfo")]
  public class RankHorseInfo : global::ProtoBuf.IExtensible {
    private uint? _infoId;
    private byte[] _roleName = null;
    /// <summary>
    /// Unsigned and written as a varint. When absent it reads 0, which infoIdSpecified tells apart
    /// from a sent 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint infoId
    {
      get { return _infoId ?? default(uint); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        // This works like the leaderId toggle: true on an absent id stores 0 and marks it present,
        // and false clears it back to null.
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (uint?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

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
        // Setting true while roleName is null leaves it null; only assigning an array marks the
        // name present.
        if (value == (roleName == null))
          roleName = value ? this.roleName : (byte[])null;    
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries three optional fields on tags 1 to 3, with presence tracked the same way as in
  /// RankGuildInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPetInfo")]
  public class RankPetInfo : global::ProtoBuf.IExtensible {
    private byte[] _name = null;
    private uint? _infoId;
    private byte[] _roleName = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        // Setting false clears a present name. Setting true while the name is null cannot create
        // one, because it copies the same null back.
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint infoId
    {
      get { return _infoId ?? default(uint); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        // An absent infoId switched on becomes a present 0 and is serialized as 0.
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (uint?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        if (value == (roleName == null))
          roleName = value ? this.roleName : (byte[])null;    
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mixes nullable scalars with a nested message reference (wing) and a repeated list (body). Only
  /// the scalars and name carry Specified flags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankRoleInfo")]
  public class RankRoleInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Signed. With TwosComplement, a negative occupation is sign-extended and written as a 10-byte
    /// varint.
    /// </summary>
    private int? _occupation;
    private uint? _fashionId;
    /// <summary>
    /// Has no Specified companion: null itself means absent, and protobuf-net writes tag 3 only
    /// when a reference is set.
    /// </summary>
    private RankWingData _wing;
    /// <summary>
    /// Created once and never replaced, so body is never null. protobuf-net adds decoded entries to
    /// this same list, so reading into an instance that already has entries appends to them rather
    /// than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankRoleBody> _body = new global::System.Collections.Generic.List<RankRoleBody>();
    private byte[] _name = null;
    private uint? _honor;
    private uint? _climbTowerMode;
    private uint? _climbTowerTollGate;
    private uint? _elovalue;
    private uint? _layer;
    private int? _worshipCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fashionId
    {
      get { return _fashionId ?? default(uint); }
      set { _fashionId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fashionIdSpecified {
      get { return _fashionId != null; }
      set {
        if (value == (_fashionId == null))
          _fashionId = value ? this.fashionId : (uint?)null;    
      }
    }
    private bool ShouldSerializefashionId() { return fashionIdSpecified; }
    private void ResetfashionId() { fashionIdSpecified = false; }

    /// <summary>
    /// DefaultValue(null) matches the backing field's starting value, so an unassigned wing is
    /// treated as the default and left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RankWingData wing
    {
      get { return _wing; }
      set { _wing = value; }
    }

    /// <summary>
    /// Has no setter, so callers change the list through Add, Remove or Clear. An empty list
    /// produces nothing on the wire for tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankRoleBody> body
    {
      get { return _body; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    /// <summary>
    /// Reads 0 when absent. Use honorSpecified to tell a missing honor from a zero one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint honor
    {
      get { return _honor ?? default(uint); }
      set { _honor = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool honorSpecified {
      get { return _honor != null; }
      set {
        if (value == (_honor == null))
          _honor = value ? this.honor : (uint?)null;    
      }
    }
    private bool ShouldSerializehonor() { return honorSpecified; }
    private void Resethonor() { honorSpecified = false; }

    /// <summary>
    /// climbTowerMode and climbTowerTollGate track presence independently, so a message may carry
    /// one without the other, and the missing one reads 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"climbTowerMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint climbTowerMode
    {
      get { return _climbTowerMode ?? default(uint); }
      set { _climbTowerMode = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool climbTowerModeSpecified {
      get { return _climbTowerMode != null; }
      set {
        if (value == (_climbTowerMode == null))
          _climbTowerMode = value ? this.climbTowerMode : (uint?)null;    
      }
    }
    private bool ShouldSerializeclimbTowerMode() { return climbTowerModeSpecified; }
    private void ResetclimbTowerMode() { climbTowerModeSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"climbTowerTollGate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint climbTowerTollGate
    {
      get { return _climbTowerTollGate ?? default(uint); }
      set { _climbTowerTollGate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool climbTowerTollGateSpecified {
      get { return _climbTowerTollGate != null; }
      set {
        if (value == (_climbTowerTollGate == null))
          _climbTowerTollGate = value ? this.climbTowerTollGate : (uint?)null;    
      }
    }
    private bool ShouldSerializeclimbTowerTollGate() { return climbTowerTollGateSpecified; }
    private void ResetclimbTowerTollGate() { climbTowerTollGateSpecified = false; }

    /// <summary>
    /// Like the other unsigned fields, it is a varint whose absence is visible only through
    /// elovalueSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"elovalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint elovalue
    {
      get { return _elovalue ?? default(uint); }
      set { _elovalue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool elovalueSpecified {
      get { return _elovalue != null; }
      set {
        if (value == (_elovalue == null))
          _elovalue = value ? this.elovalue : (uint?)null;    
      }
    }
    private bool ShouldSerializeelovalue() { return elovalueSpecified; }
    private void Resetelovalue() { elovalueSpecified = false; }

    /// <summary>
    /// Reads 0 when absent. Setting layerSpecified to true on an absent layer stores that 0 so it
    /// is sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint layer
    {
      get { return _layer ?? default(uint); }
      set { _layer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool layerSpecified {
      get { return _layer != null; }
      set {
        if (value == (_layer == null))
          _layer = value ? this.layer : (uint?)null;    
      }
    }
    private bool ShouldSerializelayer() { return layerSpecified; }
    private void Resetlayer() { layerSpecified = false; }

    /// <summary>
    /// Signed like occupation, so a negative count costs 10 bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"worshipCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int worshipCount
    {
      get { return _worshipCount ?? default(int); }
      set { _worshipCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool worshipCountSpecified {
      get { return _worshipCount != null; }
      set {
        if (value == (_worshipCount == null))
          _worshipCount = value ? this.worshipCount : (int?)null;    
      }
    }
    private bool ShouldSerializeworshipCount() { return worshipCountSpecified; }
    private void ResetworshipCount() { worshipCountSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// wingId and godWingLevel are signed ints and level is unsigned, each on its own tag from 2 to 4
  /// after roleName.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankWingInfo")]
  public class RankWingInfo : global::ProtoBuf.IExtensible {
    private byte[] _roleName = null;
    private int? _wingId;
    private uint? _level;
    private int? _godWingLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        if (value == (roleName == null))
          roleName = value ? this.roleName : (byte[])null;    
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    /// <summary>
    /// If absent it reads 0, so a wing id of 0 is distinguishable from a missing one only through
    /// wingIdSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wingId
    {
      get { return _wingId ?? default(int); }
      set { _wingId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool wingIdSpecified {
      get { return _wingId != null; }
      set {
        if (value == (_wingId == null))
          _wingId = value ? this.wingId : (int?)null;    
      }
    }
    private bool ShouldSerializewingId() { return wingIdSpecified; }
    private void ResetwingId() { wingIdSpecified = false; }

    /// <summary>
    /// Unsigned varint. Assigning any value, including 0, marks it present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        if (value == (_level == null))
          _level = value ? this.level : (uint?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// Signed. Negative levels take the 10-byte varint form, and an absent one reads 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"godWingLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int godWingLevel
    {
      get { return _godWingLevel ?? default(int); }
      set { _godWingLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool godWingLevelSpecified {
      get { return _godWingLevel != null; }
      set {
        if (value == (_godWingLevel == null))
          _godWingLevel = value ? this.godWingLevel : (int?)null;    
      }
    }
    private bool ShouldSerializegodWingLevel() { return godWingLevelSpecified; }
    private void ResetgodWingLevel() { godWingLevelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
