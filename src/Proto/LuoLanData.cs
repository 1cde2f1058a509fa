/*
 * Declares three protobuf-net messages. LuoLanCastellan pairs a nested ArenaRole with a guild name
 * in bytes, LuoLanCrownBelongInfo pairs a signed int guildFlag with a belongTime, and
 * LuoLanStatueBelongInfo pairs a type with a signed long guildFlag. Scalars follow the
 * nullable-field-and-Specified pattern, so only set fields are written, while the two reference
 * members use null to mean unset. Because guildFlag is an int in one message and a long in the
 * other, copying the long into the int needs a narrowing cast that can lose high bits.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanCastellan")]
  public class LuoLanCastellan : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A nested message with no Specified flag: null means absent and is not written.
    /// </summary>
    private ArenaRole _role;
    private byte[] _guildname = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ArenaRole role
    {
      // Returns the nested object itself, so edits made to it change this message too.
      get { return _role; }
      set { _role = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildname
    {
      get { return _guildname; }
      set { _guildname = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildnameSpecified {
      get { return guildname != null; }
      set {
        // Setting true while guildname is null assigns null back, so only setting false has an
        // effect, clearing the name.
        if (value == (guildname == null))
          guildname = value ? this.guildname : (byte[])null;    
      }
    }
    private bool ShouldSerializeguildname() { return guildnameSpecified; }
    private void Resetguildname() { guildnameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanCrownBelongInfo")]
  public class LuoLanCrownBelongInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A signed int with TwosComplement, so a negative guildFlag costs ten bytes on the wire.
    /// </summary>
    private int? _guildFlag;
    private uint? _belongTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildFlag
    {
      get { return _guildFlag ?? default(int); }
      set { _guildFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildFlagSpecified {
      get { return _guildFlag != null; }
      set {
        if (value == (_guildFlag == null))
          _guildFlag = value ? this.guildFlag : (int?)null;    
      }
    }
    /// <summary>
    /// Private and matched by name; returning false keeps guildFlag off the wire.
    /// </summary>
    private bool ShouldSerializeguildFlag() { return guildFlagSpecified; }
    private void ResetguildFlag() { guildFlagSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"belongTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint belongTime
    {
      // Reads 0 when unset; belongTimeSpecified tells that apart from a stored 0.
      get { return _belongTime ?? default(uint); }
      set { _belongTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool belongTimeSpecified {
      get { return _belongTime != null; }
      set {
        if (value == (_belongTime == null))
          _belongTime = value ? this.belongTime : (uint?)null;    
      }
    }
    private bool ShouldSerializebelongTime() { return belongTimeSpecified; }
    private void ResetbelongTime() { belongTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanStatueBelongInfo")]
  public class LuoLanStatueBelongInfo : global::ProtoBuf.IExtensible {
    private uint? _type;
    /// <summary>
    /// A long, unlike the int guildFlag in LuoLanCrownBelongInfo; TwosComplement writes negative
    /// values as ten-byte varints.
    /// </summary>
    private long? _guildFlag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      // An absent type reads 0, the same as a stored 0.
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified {
      get { return _type != null; }
      set {
        // Only a change of state acts: setting true on an unset type stores 0, and setting false
        // clears it.
        if (value == (_type == null))
          _type = value ? this.type : (uint?)null;    
      }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long guildFlag
    {
      get { return _guildFlag ?? default(long); }
      set { _guildFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildFlagSpecified {
      get { return _guildFlag != null; }
      set {
        if (value == (_guildFlag == null))
          _guildFlag = value ? this.guildFlag : (long?)null;    
      }
    }
    private bool ShouldSerializeguildFlag() { return guildFlagSpecified; }
    private void ResetguildFlag() { guildFlagSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Hands out the store for unknown fields, which Extensible.GetExtensionObject fills on demand.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
