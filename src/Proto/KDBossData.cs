/*
 * Declares two protobuf-net messages. CmdKDBossAwardItem is an item id and count pair, and
 * CmdRankRole is one ranking row with nine optional fields, including two byte-array names and a
 * 64-bit roleId. Every scalar keeps a nullable backing field, reads as 0 when unset and is written
 * only when its Specified flag is true, while the byte arrays use null for unset. Each class also
 * keeps an extension object that protobuf-net uses to hold fields it does not recognise, so those
 * fields survive a read and rewrite.
 */
namespace Proto {
  /// <summary>
  /// Two unsigned fields, itemId (1) and itemNum (2). An itemNum of 0 that was set explicitly is
  /// still written, unlike an unset one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdKDBossAwardItem")]
  public class CmdKDBossAwardItem : global::ProtoBuf.IExtensible {
    private uint? _itemId;
    private uint? _itemNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemId
    {
      get { return _itemId ?? default(uint); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set {
        // Acts only on a change: setting true on an unset itemId stores 0 so it will be
        // serialized, and setting false clears it.
        if (value == (_itemId == null))
          _itemId = value ? this.itemId : (uint?)null;    
      }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemNum
    {
      get { return _itemNum ?? default(uint); }
      set { _itemNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemNumSpecified {
      get { return _itemNum != null; }
      set {
        if (value == (_itemNum == null))
          _itemNum = value ? this.itemNum : (uint?)null;    
      }
    }
    private bool ShouldSerializeitemNum() { return itemNumSpecified; }
    private void ResetitemNum() { itemNumSpecified = false; }

    /// <summary>
    /// Stays null until Extensible.GetExtensionObject is called with createIfMissing true, which
    /// creates the store on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Nine optional fields numbered 1 to 9, mixing uint values, a ulong roleId and two raw-byte
  /// names. Each field is written only when it holds a value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRankRole")]
  public class CmdRankRole : global::ProtoBuf.IExtensible {
    private uint? _occ;
    /// <summary>
    /// Null means unset; the explicit null initializer matches the default a reference field gets
    /// anyway.
    /// </summary>
    private byte[] _guildName = null;
    private byte[] _roleName = null;
    private uint? _score;
    /// <summary>
    /// Nullable like the other scalars, so a missing roleId can be told apart from 0.
    /// </summary>
    private ulong? _roleId;
    private uint? _rank;
    private uint? _level;
    private uint? _power;
    private uint? _protectEnd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// <summary>
    /// Private and found by name: the serializer consults ShouldSerializeocc before writing field 1
    /// and skips the field when it returns false.
    /// </summary>
    private bool ShouldSerializeocc() { return occSpecified; }
    /// <summary>
    /// Clears occ back to unset by going through the flag setter.
    /// </summary>
    private void Resetocc() { occSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      // Checks the property rather than the field; with the plain accessor above, both read the
      // same array.
      get { return guildName != null; }
      set {
        // Setting true on a null guildName writes null back, so the name stays unset; setting
        // false drops it.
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

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint score
    {
      get { return _score ?? default(uint); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified {
      get { return _score != null; }
      set {
        if (value == (_score == null))
          _score = value ? this.score : (uint?)null;    
      }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    /// <summary>
    /// Written as an unsigned varint: ids up to 127 take one byte, and the largest ulong values
    /// take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      // An unset roleId reads as 0, the same as a stored 0; roleIdSpecified tells the two apart.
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

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank
    {
      // An absent rank also reads as 0, so check rankSpecified before treating 0 as a real place.
      get { return _rank ?? default(uint); }
      set { _rank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankSpecified {
      get { return _rank != null; }
      set {
        if (value == (_rank == null))
          _rank = value ? this.rank : (uint?)null;    
      }
    }
    private bool ShouldSerializerank() { return rankSpecified; }
    private void Resetrank() { rankSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// A uint like the others, so protectEnd covers 0 to 4294967295 and is written as an unsigned
    /// varint of one to five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"protectEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint protectEnd
    {
      get { return _protectEnd ?? default(uint); }
      set { _protectEnd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool protectEndSpecified {
      get { return _protectEnd != null; }
      set {
        // Toggling to true can only store 0, because the getter returns the default while the
        // field is null.
        if (value == (_protectEnd == null))
          _protectEnd = value ? this.protectEnd : (uint?)null;    
      }
    }
    private bool ShouldSerializeprotectEnd() { return protectEndSpecified; }
    private void ResetprotectEnd() { protectEndSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An explicit interface implementation, reachable only through an IExtensible reference, which
    /// is how protobuf-net calls it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
