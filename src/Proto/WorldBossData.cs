/*
 * Holds a world boss's state as a protobuf-net message with six optional fields: an id, a level,
 * an alive flag, the killer's name and level, and a prize id. Each scalar field keeps a nullable
 * backing field, and the name keeps a byte array. This lets a Specified flag separate an unset
 * field from one that is zero, false or empty. protobuf-net writes only the fields whose
 * ShouldSerialize method returns true.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBossData")]
  public class WorldBossData : global::ProtoBuf.IExtensible {
    private int? _infoId;
    private int? _level;
    /// <summary>
    /// bool? gives three states: absent, false and true. The alive property reads false both when
    /// absent and when false, so only aliveSpecified tells the two apart.
    /// </summary>
    private bool? _alive;
    private byte[] _killerName = null;
    private int? _killerLevel;
    private int? _prizeId;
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
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// level here is a signed int, unlike the uint level in Wing and WingData.
    /// </summary>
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
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// The Default format writes the bool as a one-byte varint, either 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"alive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool alive
    {
      get { return _alive ?? default(bool); }
      set { _alive = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool aliveSpecified {
      get { return _alive != null; }
      set {
        if (value == (_alive == null))
          _alive = value ? this.alive : (bool?)null;    
      }
    }
    private bool ShouldSerializealive() { return aliveSpecified; }
    private void Resetalive() { aliveSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"killerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] killerName
    {
      get { return _killerName; }
      set { _killerName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killerNameSpecified {
      // This tests the killerName property rather than the field. With this plain getter, both
      // give the same answer.
      get { return killerName != null; }
      set {
        // Setting true while the name is null assigns killerName to itself, so it stays null. Only
        // false has an effect, and it clears a name that is present.
        if (value == (killerName == null))
          killerName = value ? this.killerName : (byte[])null;    
      }
    }
    private bool ShouldSerializekillerName() { return killerNameSpecified; }
    private void ResetkillerName() { killerNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"killerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killerLevel
    {
      get { return _killerLevel ?? default(int); }
      set { _killerLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killerLevelSpecified {
      get { return _killerLevel != null; }
      set {
        if (value == (_killerLevel == null))
          _killerLevel = value ? this.killerLevel : (int?)null;    
      }
    }
    private bool ShouldSerializekillerLevel() { return killerLevelSpecified; }
    private void ResetkillerLevel() { killerLevelSpecified = false; }

    /// <summary>
    /// An absent prizeId reads 0, so testing prizeId != 0 cannot tell an unset prize from one set
    /// to 0, while prizeIdSpecified can.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"prizeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prizeId
    {
      get { return _prizeId ?? default(int); }
      set { _prizeId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool prizeIdSpecified {
      get { return _prizeId != null; }
      set {
        if (value == (_prizeId == null))
          _prizeId = value ? this.prizeId : (int?)null;    
      }
    }
    private bool ShouldSerializeprizeId() { return prizeIdSpecified; }
    private void ResetprizeId() { prizeIdSpecified = false; }

    /// <summary>
    /// Fields whose tags this contract does not declare are kept here and written back out with the
    /// message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
