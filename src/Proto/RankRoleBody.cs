/*
 * Defines two protobuf-net message types for rank data: RankRoleBody with four optional numbers
 * and RankWingData with two. Each optional field lives in a nullable backing field. An unset field
 * reads as zero through its public property, while its Specified flag and ShouldSerialize method
 * report whether it holds a stored value, so only stored fields are written. Each type also keeps
 * its own extension object, which holds tags that the contract does not declare.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankRoleBody")]
  public class RankRoleBody : global::ProtoBuf.IExtensible {
    // The body at a body position: this one when it sits there, otherwise null.
    public RankRoleBody this[uint pos]
    {
      // Because pos reads 0 when it was never set, a body with no position matches this[0] and
      // returns itself. Asking for any other index on such a body, or for any index other than a
      // stored one, gives null.
      get { return this.pos == pos ? this : null; }
    }
    /// <summary>
    /// Null in any of these four means never set or cleared; the public getters turn null into 0,
    /// so the Specified flags are the only way to tell a stored 0 from absence.
    /// </summary>
    private int? _infoId;
    private uint? _pos;
    private uint? _enhancelvl;
    private uint? _powerOnlvl;
    /// <summary>
    /// Tag 1 is how infoId is matched on the wire, so renumbering it would send older encoded data
    /// to another field. TwosComplement writes a plain varint, so a negative id takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        // Acts only when the flag would change. True on an unset field stores the getter's current
        // value, 0, making the field present with zero. False on a set field returns it to null.
        // Setting the flag to its present state keeps any stored value.
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    /// <summary>
    /// Lets the serializer skip infoId when it is unset while still writing an explicitly stored 0.
    /// </summary>
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    /// <summary>
    /// Clears infoId back to unset by way of the flag, so the getter reads 0 again.
    /// </summary>
    private void ResetinfoId() { infoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos ?? default(uint); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified {
      get { return _pos != null; }
      set {
        // Same rule as infoIdSpecified: on a fresh body, posSpecified = true stores 0, so this[0]
        // then matches a stored position rather than the default.
        if (value == (_pos == null))
          _pos = value ? this.pos : (uint?)null;    
      }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enhancelvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enhancelvl
    {
      get { return _enhancelvl ?? default(uint); }
      set { _enhancelvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enhancelvlSpecified {
      get { return _enhancelvl != null; }
      set {
        if (value == (_enhancelvl == null))
          _enhancelvl = value ? this.enhancelvl : (uint?)null;    
      }
    }
    private bool ShouldSerializeenhancelvl() { return enhancelvlSpecified; }
    private void Resetenhancelvl() { enhancelvlSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"powerOnlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint powerOnlvl
    {
      get { return _powerOnlvl ?? default(uint); }
      set { _powerOnlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerOnlvlSpecified {
      get { return _powerOnlvl != null; }
      set {
        if (value == (_powerOnlvl == null))
          _powerOnlvl = value ? this.powerOnlvl : (uint?)null;    
      }
    }
    private bool ShouldSerializepowerOnlvl() { return powerOnlvlSpecified; }
    private void ResetpowerOnlvl() { powerOnlvlSpecified = false; }

    /// <summary>
    /// Filled through the ref argument below: the library creates it on the first request with
    /// createIfMissing true and stores it here, so later calls reuse the same object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a wing id and a level, both optional ints kept with the same nullable-plus-Specified
  /// rule as RankRoleBody.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankWingData")]
  public class RankWingData : global::ProtoBuf.IExtensible {
    private int? _wingId;
    private int? _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        // Example: after level = 5, levelSpecified = false sets _level to null, so level reads 0
        // and tag 2 is omitted; levelSpecified = true then stores 0, not 5.
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
