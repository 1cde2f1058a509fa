/*
 * Describes a role summary message: an id, name bytes, several unsigned counters and time values,
 * a list of body-position entries, a guild name and an optional nested Wing message. Scalars use
 * nullable backing fields so presence survives a round trip. Byte arrays and the Wing reference
 * use null as absent, and the bpd list is created once and filled in place. Wing is a nested
 * contract with its own field numbering and its own extension store, so unknown fields inside it
 * stay separate from those of the outer message.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleBase")]
  public class RoleBase : global::ProtoBuf.IExtensible {
    /// <summary>
    /// roleId is a ulong sent as an unsigned varint, so ids above 2^63 keep their value; a 0 id
    /// differs from absent only through roleIdSpecified.
    /// </summary>
    private ulong? _roleId;
    private byte[] _name = null;
    private uint? _level;
    private uint? _lastOnline;
    private uint? _occupation;
    private uint? _grade;
    private uint? _power;
    /// <summary>
    /// Readonly list that deserialization fills in place; callers clear or add to it rather than
    /// assigning a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BodyPosData> _bpd = new global::System.Collections.Generic.List<BodyPosData>();
    private byte[] _guildName = null;
    private uint? _headIcon;
    /// <summary>
    /// A plain reference with no nullable wrapper: null means no wing, and nothing creates an
    /// instance on access, so wing on a fresh RoleBase is null.
    /// </summary>
    private RoleBase.Wing _wing;
    private uint? _roleCreateTime;
    private uint? _roleLevlTime;
    private uint? _fashionId;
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
        // Example: with _roleId null, roleIdSpecified = true stores this.roleId, which is 0UL, so
        // the field becomes present and is written as 0; a second true leaves it alone.
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Kept as raw bytes; any text encoding is left to the code that reads or fills it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      // An empty array counts as present; only a null reference leaves the field off the wire.
      get { return name != null; }
      set {
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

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
    /// Stored as given; the class neither interprets this uint as a time nor checks its range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastOnline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastOnline
    {
      get { return _lastOnline ?? default(uint); }
      set { _lastOnline = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastOnlineSpecified {
      get { return _lastOnline != null; }
      set {
        if (value == (_lastOnline == null))
          _lastOnline = value ? this.lastOnline : (uint?)null;    
      }
    }
    private bool ShouldSerializelastOnline() { return lastOnlineSpecified; }
    private void ResetlastOnline() { lastOnlineSpecified = false; }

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

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade
    {
      get { return _grade ?? default(uint); }
      set { _grade = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gradeSpecified {
      get { return _grade != null; }
      set {
        if (value == (_grade == null))
          _grade = value ? this.grade : (uint?)null;    
      }
    }
    private bool ShouldSerializegrade() { return gradeSpecified; }
    private void Resetgrade() { gradeSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    /// <summary>
    /// Each BodyPosData is written as a separate tag 8 entry, and list order is preserved on the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"bpd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BodyPosData> bpd
    {
      get { return _bpd; }
    }

    /// <summary>
    /// Absent when null, like name; the two byte fields are independent tags 2 and 9.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      // Presence follows the reference, so assigning an empty array still sends tag 9.
      get { return guildName != null; }
      set {
        if (value == (guildName == null))
          guildName = value ? this.guildName : (byte[])null;    
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint headIcon
    {
      get { return _headIcon ?? default(uint); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified {
      get { return _headIcon != null; }
      set {
        if (value == (_headIcon == null))
          _headIcon = value ? this.headIcon : (uint?)null;    
      }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    /// <summary>
    /// DefaultValue(null) marks null as the default for wing. A null wing is not written, and when
    /// tag 11 arrives protobuf-net builds a Wing and fills it from the nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RoleBase.Wing wing
    {
      get { return _wing; }
      set { _wing = value; }
    }

    /// <summary>
    /// roleCreateTime and roleLevlTime are separate optional uints; setting one does not set the
    /// other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"roleCreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint roleCreateTime
    {
      get { return _roleCreateTime ?? default(uint); }
      set { _roleCreateTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleCreateTimeSpecified {
      get { return _roleCreateTime != null; }
      set {
        if (value == (_roleCreateTime == null))
          _roleCreateTime = value ? this.roleCreateTime : (uint?)null;    
      }
    }
    private bool ShouldSerializeroleCreateTime() { return roleCreateTimeSpecified; }
    private void ResetroleCreateTime() { roleCreateTimeSpecified = false; }

    /// <summary>
    /// Tag 13 uses the name as spelled here; the Name in the attribute must match the peer's field
    /// name when names are compared.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"roleLevlTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint roleLevlTime
    {
      get { return _roleLevlTime ?? default(uint); }
      set { _roleLevlTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleLevlTimeSpecified {
      get { return _roleLevlTime != null; }
      set {
        if (value == (_roleLevlTime == null))
          _roleLevlTime = value ? this.roleLevlTime : (uint?)null;    
      }
    }
    private bool ShouldSerializeroleLevlTime() { return roleLevlTimeSpecified; }
    private void ResetroleLevlTime() { roleLevlTimeSpecified = false; }

    /// <summary>
    /// Tag 14, the last numbered field of RoleBase; a new member needs an unused number above the
    /// ones taken.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// A nested message type; its tags 1 and 2 are scoped to Wing and do not collide with the outer
    /// tags 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Wing")]
    public class Wing : global::ProtoBuf.IExtensible {
      private int? _infoId;
      private int? _level;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int infoId
      {
        // Absent reads as 0, the same as an explicit 0; infoIdSpecified tells them apart.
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

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
          // Example: on an absent level, levelSpecified = true stores 0 and marks it present;
          // false on a present level stores null.
          if (value == (_level == null))
            _level = value ? this.level : (int?)null;    
        }
      }
      private bool ShouldSerializelevel() { return levelSpecified; }
      private void Resetlevel() { levelSpecified = false; }

      /// <summary>
      /// Wing keeps its own extension store, so unknown fields inside the wing message round-trip
      /// with the Wing instance.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Extension store for the outer RoleBase message only.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
