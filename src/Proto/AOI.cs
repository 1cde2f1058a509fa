/*
 * Three protobuf-net message contracts: OtherRoleAttr is a flat set of eight integer fields,
 * CmdMapOtherInfoRes nests an OtherRoleAttr among other scalars, byte arrays, a list and
 * sub-messages, and CmdMapRoleTransportReq carries a map id, two float coordinates and a few
 * flags. Every scalar field in all three follows one pattern. A nullable backing field means
 * "absent" when null. The public property reads through to a default. A paired Specified property
 * exposes and toggles presence. A private ShouldSerialize method lets the serializer skip absent
 * fields. Unknown fields met while reading are kept in a per-instance extension object.
 */
namespace Proto {
  /// <summary>
  /// A message of eight optional numeric fields, tagged 1 to 8; CmdMapOtherInfoRes carries it as
  /// its attr field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherRoleAttr")]
  public class OtherRoleAttr : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null in any of these backing fields means the field was never set or read, and the
    /// serializer then leaves it off the wire.
    /// </summary>
    private uint? _stre;
    private uint? _dext;
    private uint? _cons;
    private uint? _inte;
    private uint? _power;
    private uint? _level;
    private int? _occupation;
    private int? _honor;
    /// <summary>
    /// TwosComplement on an unsigned field is a plain varint, so values below 128 take one byte and
    /// larger ones grow by one byte per seven bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stre", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint stre
    {
      // An unset field reads as 0, so a caller cannot tell "absent" from "explicit 0" through this
      // getter and must check streSpecified.
      get { return _stre ?? default(uint); }
      // Any assignment, including 0, makes the field present and therefore serialized.
      set { _stre = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool streSpecified {
      get { return _stre != null; }
      set {
        // The branch runs only when the requested state differs from the current one. Setting true
        // while null stores this.stre, which is 0, so the field becomes present as 0. Setting
        // false while present clears it to null. Setting true on a value of 5 changes nothing.
        if (value == (_stre == null))
          _stre = value ? this.stre : (uint?)null;    
      }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize and Reset methods by name, even when private, so renaming
    /// either one silently turns off presence handling for that member.
    /// </summary>
    private bool ShouldSerializestre() { return streSpecified; }
    /// <summary>
    /// Clearing goes through the Specified setter, so a reset field reads as 0 and is omitted on
    /// the next write.
    /// </summary>
    private void Resetstre() { streSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dext", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dext
    {
      get { return _dext ?? default(uint); }
      set { _dext = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dextSpecified {
      get { return _dext != null; }
      set {
        if (value == (_dext == null))
          _dext = value ? this.dext : (uint?)null;    
      }
    }
    private bool ShouldSerializedext() { return dextSpecified; }
    private void Resetdext() { dextSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cons
    {
      get { return _cons ?? default(uint); }
      set { _cons = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool consSpecified {
      get { return _cons != null; }
      set {
        if (value == (_cons == null))
          _cons = value ? this.cons : (uint?)null;    
      }
    }
    private bool ShouldSerializecons() { return consSpecified; }
    private void Resetcons() { consSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"inte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint inte
    {
      get { return _inte ?? default(uint); }
      set { _inte = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool inteSpecified {
      get { return _inte != null; }
      set {
        if (value == (_inte == null))
          _inte = value ? this.inte : (uint?)null;    
      }
    }
    private bool ShouldSerializeinte() { return inteSpecified; }
    private void Resetinte() { inteSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint power
    {
      get { return _power ?? default(uint); }
      set { _power = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerSpecified {
      get { return _power != null; }
      set {
        if (value == (_power == null))
          _power = value ? this.power : (uint?)null;    
      }
    }
    private bool ShouldSerializepower() { return powerSpecified; }
    private void Resetpower() { powerSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// For this signed int field TwosComplement is not zigzag, so a negative occupation such as -1
    /// is sign-extended and always costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int honor
    {
      // Like the unsigned fields, an unset honor reads as 0 and honorSpecified is the only
      // presence test.
      get { return _honor ?? default(int); }
      set { _honor = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool honorSpecified {
      get { return _honor != null; }
      set {
        if (value == (_honor == null))
          _honor = value ? this.honor : (int?)null;    
      }
    }
    private bool ShouldSerializehonor() { return honorSpecified; }
    private void Resethonor() { honorSpecified = false; }

    /// <summary>
    /// Holds fields with tags this class does not declare, so they survive a read-then-write round
    /// trip. It stays null until the library asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so the extension store is reachable only through an
    /// IExtensible reference. The library helper creates the store lazily into the ref field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A message that groups fields numbered 1 to 15: scalars, two byte arrays, a repeated body list
  /// and four nested messages (wing, attr, horse, pet).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdMapOtherInfoRes")]
  public class CmdMapOtherInfoRes : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    /// <summary>
    /// The list is created once with the instance and never replaced, so it is never null. On
    /// deserialization incoming items are added to this same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OtherRoleBody> _body = new global::System.Collections.Generic.List<OtherRoleBody>();
    private OtherRoleWingData _wing;
    private byte[] _guildName = null;
    private OtherRoleAttr _attr;
    private byte[] _roleName = null;
    private bool? _online;
    private OtherRoleHorseData _horse;
    private uint? _guildJob;
    private uint? _occ;
    private OtherRolePetData _pet;
    private uint? _vip;
    private int? _horseSkinId;
    private uint? _fashionid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// A repeated field with no setter. Callers fill it through the getter. An empty list writes
    /// nothing, so empty and absent are the same on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OtherRoleBody> body
    {
      get { return _body; }
    }

    /// <summary>
    /// A nested message has no Specified pair. A null reference means absent, and any non-null
    /// instance is written even if all its own fields are unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public OtherRoleWingData wing
    {
      get { return _wing; }
      set { _wing = value; }
    }

    /// <summary>
    /// Stored as raw bytes in a length-delimited field. The class does no text encoding or
    /// decoding, so any conversion is up to callers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      // Presence is simply a non-null array, so an empty array still counts as present and is
      // written as a zero-length field.
      get { return guildName != null; }
      set {
        // Unlike the numeric fields, setting true while null reassigns guildName to its own null
        // value, so the field stays absent until an array is assigned. Setting false drops the
        // array.
        if (value == (guildName == null))
          guildName = value ? this.guildName : (byte[])null;    
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    /// <summary>
    /// Reuses OtherRoleAttr as a sub-message. When absent it reads as null, so callers must
    /// null-check before reading its numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public OtherRoleAttr attr
    {
      get { return _attr; }
      set { _attr = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        // Same rule as guildName: turning roleNameSpecified on does not create an array, while
        // turning it off discards the current one.
        if (value == (roleName == null))
          roleName = value ? this.roleName : (byte[])null;    
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    /// <summary>
    /// A bool with the Default format is a varint holding 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool online
    {
      // An unset online reads as false, which looks the same as an explicit false, so use
      // onlineSpecified to tell them apart.
      get { return _online ?? default(bool); }
      set { _online = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool onlineSpecified {
      get { return _online != null; }
      set {
        if (value == (_online == null))
          _online = value ? this.online : (bool?)null;    
      }
    }
    private bool ShouldSerializeonline() { return onlineSpecified; }
    private void Resetonline() { onlineSpecified = false; }

    /// <summary>
    /// Null means absent, and assigning null here is the only way to omit the horse sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"horse", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public OtherRoleHorseData horse
    {
      get { return _horse; }
      set { _horse = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"guildJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildJob
    {
      get { return _guildJob ?? default(uint); }
      set { _guildJob = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildJobSpecified {
      get { return _guildJob != null; }
      set {
        if (value == (_guildJob == null))
          _guildJob = value ? this.guildJob : (uint?)null;    
      }
    }
    private bool ShouldSerializeguildJob() { return guildJobSpecified; }
    private void ResetguildJob() { guildJobSpecified = false; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occ
    {
      get { return _occ ?? default(uint); }
      set { _occ = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occSpecified {
      get { return _occ != null; }
      set {
        if (value == (_occ == null))
          _occ = value ? this.occ : (uint?)null;    
      }
    }
    private bool ShouldSerializeocc() { return occSpecified; }
    private void Resetocc() { occSpecified = false; }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public OtherRolePetData pet
    {
      get { return _pet; }
      set { _pet = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint vip
    {
      get { return _vip ?? default(uint); }
      set { _vip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool vipSpecified {
      get { return _vip != null; }
      set {
        if (value == (_vip == null))
          _vip = value ? this.vip : (uint?)null;    
      }
    }
    private bool ShouldSerializevip() { return vipSpecified; }
    private void Resetvip() { vipSpecified = false; }

    /// <summary>
    /// horseSkinId is a signed int with plain TwosComplement, so negative values take ten bytes,
    /// just as occupation does.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"horseSkinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int horseSkinId
    {
      get { return _horseSkinId ?? default(int); }
      set { _horseSkinId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool horseSkinIdSpecified {
      get { return _horseSkinId != null; }
      set {
        if (value == (_horseSkinId == null))
          _horseSkinId = value ? this.horseSkinId : (int?)null;    
      }
    }
    private bool ShouldSerializehorseSkinId() { return horseSkinIdSpecified; }
    private void ResethorseSkinId() { horseSkinIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"fashionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fashionid
    {
      get { return _fashionid ?? default(uint); }
      set { _fashionid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fashionidSpecified {
      get { return _fashionid != null; }
      set {
        if (value == (_fashionid == null))
          _fashionid = value ? this.fashionid : (uint?)null;    
      }
    }
    private bool ShouldSerializefashionid() { return fashionidSpecified; }
    private void Resetfashionid() { fashionidSpecified = false; }

    /// <summary>
    /// Each message instance has its own extension store. Copying properties from one instance to
    /// another does not carry over unknown fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A request message of six optional fields. The two coordinates are floats and the rest are
  /// integers and a bool.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdMapRoleTransportReq")]
  public class CmdMapRoleTransportReq : global::ProtoBuf.IExtensible {
    private uint? _mapId;
    private float? _posx;
    private float? _posy;
    private int? _monsterInfoId;
    private bool? _boss;
    private int? _transType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mapId
    {
      get { return _mapId ?? default(uint); }
      set { _mapId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified {
      get { return _mapId != null; }
      set {
        if (value == (_mapId == null))
          _mapId = value ? this.mapId : (uint?)null;    
      }
    }
    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; }

    /// <summary>
    /// FixedSize makes each float a fixed 4-byte little-endian value no matter its magnitude,
    /// unlike the varint integer fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posx
    {
      // An unset coordinate reads as 0.0f, so check posxSpecified before treating 0.0f as a real
      // position.
      get { return _posx ?? default(float); }
      set { _posx = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posxSpecified {
      get { return _posx != null; }
      set {
        // Setting posxSpecified to true on an unset field stores 0.0f and makes it present.
        // Setting it to false clears it, so posx reads 0.0f again but is no longer sent.
        if (value == (_posx == null))
          _posx = value ? this.posx : (float?)null;    
      }
    }
    private bool ShouldSerializeposx() { return posxSpecified; }
    private void Resetposx() { posxSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posy
    {
      get { return _posy ?? default(float); }
      set { _posy = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posySpecified {
      get { return _posy != null; }
      set {
        // The same toggle for posy; the two coordinates carry independent presence, so one can be
        // sent without the other.
        if (value == (_posy == null))
          _posy = value ? this.posy : (float?)null;    
      }
    }
    private bool ShouldSerializeposy() { return posySpecified; }
    private void Resetposy() { posySpecified = false; }

    /// <summary>
    /// A signed varint without zigzag, so a value of -1 costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"monsterInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterInfoId
    {
      get { return _monsterInfoId ?? default(int); }
      set { _monsterInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterInfoIdSpecified {
      get { return _monsterInfoId != null; }
      set {
        if (value == (_monsterInfoId == null))
          _monsterInfoId = value ? this.monsterInfoId : (int?)null;    
      }
    }
    private bool ShouldSerializemonsterInfoId() { return monsterInfoIdSpecified; }
    private void ResetmonsterInfoId() { monsterInfoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool boss
    {
      // An unset boss reads as false, the same as an explicit false.
      get { return _boss ?? default(bool); }
      set { _boss = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bossSpecified {
      get { return _boss != null; }
      set {
        if (value == (_boss == null))
          _boss = value ? this.boss : (bool?)null;    
      }
    }
    private bool ShouldSerializeboss() { return bossSpecified; }
    private void Resetboss() { bossSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"transType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int transType
    {
      // transType reads as 0 when unset. Only transTypeSpecified shows whether 0 was actually
      // sent.
      get { return _transType ?? default(int); }
      set { _transType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool transTypeSpecified {
      get { return _transType != null; }
      set {
        if (value == (_transType == null))
          _transType = value ? this.transType : (int?)null;    
      }
    }
    private bool ShouldSerializetransType() { return transTypeSpecified; }
    private void ResettransType() { transTypeSpecified = false; }

    /// <summary>
    /// Keeps unknown tags for this request so they can be written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
