/*
 * Messages for adding entries to and removing them from a block list, plus the record for one
 * entry. The add and remove requests carry only a ulong roleId. The add response wraps one
 * BlackListData, the remove response returns a roleId, and the update notification carries roleId,
 * name, level and headIcon. BlackListData adds occupation and guildName to those four. Scalars use
 * nullable fields with ...Specified flags and ShouldSerialize/Reset hooks so only set members are
 * written. name and guildName are raw byte arrays whose presence is simply a non-null reference.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBlackListAddReq")]
  public class CmdBlackListAddReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The unsigned 64-bit id is written as a varint: values up to 127 fit in one byte, and the
    /// full 64-bit range needs up to ten.
    /// </summary>
    private ulong? _roleId;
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
        // Example: on a new request, roleIdSpecified = true stores 0 and marks the id present, so
        // a 0 id is sent rather than omitted. roleIdSpecified = false then sets it back to null.
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    /// <summary>
    /// When this returns false, protobuf-net omits tag 1 entirely. The reader then sees roleId 0
    /// with roleIdSpecified false.
    /// </summary>
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBlackListAddRes")]
  public class CmdBlackListAddRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Reference to a nested message; null means the response holds no entry.
    /// </summary>
    private BlackListData _blacklist;
    /// <summary>
    /// There is no Specified flag for this member. A null reference is not written, and a received
    /// message without tag 1 leaves it null, so readers must null-check before using it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"blacklist", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public BlackListData blacklist
    {
      get { return _blacklist; }
      set { _blacklist = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBlackListRemoveReq")]
  public class CmdBlackListRemoveReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// These wire bytes are identical to those of CmdBlackListAddReq for the same roleId, because
    /// protobuf does not encode the contract name; the bytes alone cannot tell the two apart.
    /// </summary>
    private ulong? _roleId;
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

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBlackListRemoveRes")]
  public class CmdBlackListRemoveRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This member uses the same optional pattern as the requests: unset reads as 0, and
    /// roleIdSpecified tells a real 0 from a missing one.
    /// </summary>
    private ulong? _roleId;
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

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBlackListUpdateNtf")]
  public class CmdBlackListUpdateNtf : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    /// <summary>
    /// Starts null, so the name counts as absent until an array is assigned.
    /// </summary>
    private byte[] _name = null;
    private uint? _level;
    private int? _headIcon;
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
    /// Kept as raw bytes, not a string, so any text decoding is left to the caller. It is written
    /// length-delimited: a 5-byte name goes out as tag 0x12, length 0x05, then the five bytes.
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
      get { return name != null; }
      set {
        // Setting true while name is null assigns name to itself, which stays null, so only
        // assigning an array makes it present. Setting false while present drops the array. An
        // empty array still counts as present.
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
    /// Signed int written as a plain varint, so a value such as -1 costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified {
      get { return _headIcon != null; }
      set {
        if (value == (_headIcon == null))
          _headIcon = value ? this.headIcon : (int?)null;    
      }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BlackListData")]
  public class BlackListData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each field of an entry is optional on its own. An entry may arrive with only roleId set, and
    /// the other getters then return 0 or null.
    /// </summary>
    private ulong? _roleId;
    private byte[] _name = null;
    private uint? _level;
    private int? _headIcon;
    private uint? _occupation;
    private byte[] _guildName = null;
    /// <summary>
    /// Tags 1 to 4 use the same numbers and types as CmdBlackListUpdateNtf, so those fields encode
    /// identically in both messages.
    /// </summary>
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

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified {
      get { return _headIcon != null; }
      set {
        if (value == (_headIcon == null))
          _headIcon = value ? this.headIcon : (int?)null;    
      }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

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

    /// <summary>
    /// Tag 6 follows the same presence rule as name: null is absent, and any array, even an empty
    /// one, is present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      get { return guildName != null; }
      set {
        if (value == (guildName == null))
          guildName = value ? this.guildName : (byte[])null;    
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    /// <summary>
    /// Holds tags this entry does not declare, so a newer peer's extra fields are kept when an
    /// entry is read and written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
