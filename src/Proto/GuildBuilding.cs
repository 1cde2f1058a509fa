/*
 * Carries one guild building's type and level as a protobuf-net message. Each int sits in a
 * nullable field, so a building with no level sent differs from one at level 0. The Specified
 * flags show and set presence, and protobuf-net writes a field only when its flag is true.
 */
namespace Proto {
  /// <summary>
  /// One building of the guild: its GuildBuildingType and level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBuilding")]
  public class GuildBuilding : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both start null; reading type or level before anything is set or received gives 0, with
    /// typeSpecified and levelSpecified false.
    /// </summary>
    private int? _type;
    private int? _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type ?? default(int); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified {
      get { return _type != null; }
      set {
        // Example: with _type null, typeSpecified = true stores 0, so tag 1 is then written as 0.
        // With type already 3, setting true leaves 3 in place.
        if (value == (_type == null))
          _type = value ? this.type : (int?)null;
      }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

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

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
