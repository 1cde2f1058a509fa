/*
 * Defines a protobuf-net message for a figure's look and identity: a repeated list of MapRoleBody
 * parts, two names as bytes, several optional integers and an optional MapWingData sub-message.
 * Scalars use nullable backing fields so that absence differs from zero. The two name flags test
 * the public properties rather than the fields, and wing relies on null alone to mark absence.
 * MapMonster embeds this message as its mapArenaData member, so data decoded here arrives through
 * that parent.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapArenaData")]
  public class MapArenaData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is created once and never replaced, so body is never null. protobuf-net adds
    /// decoded MapRoleBody items to this same instance, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MapRoleBody> _body = new global::System.Collections.Generic.List<MapRoleBody>();
    /// <summary>
    /// A name starts as null, which the Specified flags treat as absent.
    /// </summary>
    private byte[] _guildName = null;
    private byte[] _roleName = null;
    private int? _honor;
    private int? _titleId;
    private int? _occupation;
    private MapWingData _wing;
    private uint? _level;
    private int? _guildPosition;
    /// <summary>
    /// This repeated field has no setter and no Specified flag. Each element is written as its own
    /// record with key (1 &lt;&lt; 3) | 2 = 0x0A, and callers change the contents through Add or
    /// Clear rather than by assignment.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MapRoleBody> body
    {
      get { return _body; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      // Reads through the property. Because the getter returns the field unchanged, this gives the
      // same answer as testing _guildName.
      get { return guildName != null; }
      set {
        // Setting true while the name is null reassigns that null, so the flag stays false.
        // Setting false clears a present array.
        if (value == (guildName == null))
          guildName = value ? this.guildName : (byte[])null;    
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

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

    /// <summary>
    /// honor, titleId, occupation and guildPosition are signed and use plain two's-complement
    /// varints. A negative value such as -1 therefore takes ten bytes on the wire, while 1 takes
    /// one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int honor
    {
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

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int titleId
    {
      get { return _titleId ?? default(int); }
      set { _titleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool titleIdSpecified {
      get { return _titleId != null; }
      set {
        if (value == (_titleId == null))
          _titleId = value ? this.titleId : (int?)null;    
      }
    }
    private bool ShouldSerializetitleId() { return titleIdSpecified; }
    private void ResettitleId() { titleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    /// <summary>
    /// This sub-message has no Specified flag: null means absent and is skipped, and
    /// DefaultValue(null) tells component-model tools that null is the default. A non-null
    /// MapWingData is written length-delimited under key (7 &lt;&lt; 3) | 2 = 0x3A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public MapWingData wing
    {
      get { return _wing; }
      set { _wing = value; }
    }

    /// <summary>
    /// level is unsigned here, while MapMonster.level is a signed int, so copying between the two
    /// needs a cast.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guildPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildPosition
    {
      get { return _guildPosition ?? default(int); }
      set { _guildPosition = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildPositionSpecified {
      get { return _guildPosition != null; }
      set {
        if (value == (_guildPosition == null))
          _guildPosition = value ? this.guildPosition : (int?)null;    
      }
    }
    private bool ShouldSerializeguildPosition() { return guildPositionSpecified; }
    private void ResetguildPosition() { guildPositionSpecified = false; }

    /// <summary>
    /// Unknown fields read from the wire are kept here and written back on serialization. The store
    /// exists only once it has been created through GetExtensionObject.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
