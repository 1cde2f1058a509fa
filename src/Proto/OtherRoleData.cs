/*
 * Declares the protobuf-net messages for the OtherRole types. OtherRoleHorseAttr has no fields of
 * its own. OtherRoleItem holds an info id and a list of OtherRoleItemAttr entries, each with an
 * id, a value and a level. OtherRoleWingData holds an id, a level and a GodWingLevel.
 * OtherRoleHorseAttr declares no members, so everything it receives lands in its extension store.
 * Every scalar follows one pattern: a nullable backing field, a getter that falls back to 0, and a
 * Specified flag that protobuf-net consults through ShouldSerialize so that only present fields
 * are written.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherRoleHorseAttr")]
  public class OtherRoleHorseAttr : global::ProtoBuf.IExtensible {
    /// <summary>
    /// With no members declared, every field of an incoming OtherRoleHorseAttr is kept here and
    /// written back when the message is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherRoleItem")]
  public class OtherRoleItem : global::ProtoBuf.IExtensible {
    private int? _infoId;
    /// <summary>
    /// The list is readonly and created up front, so reAttr is never null, and deserialization adds
    /// entries to this same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OtherRoleItemAttr> _reAttr = new global::System.Collections.Generic.List<OtherRoleItemAttr>();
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
    /// A repeated field with no Specified pair. An empty list writes nothing, and each entry is
    /// written as its own nested message under field 2, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"reAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OtherRoleItemAttr> reAttr
    {
      // There is no setter, so callers change the contents through Add, Clear and similar calls on
      // the returned list.
      get { return _reAttr; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry of an item's reAttr list; all three of its values are unsigned and optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherRoleItemAttr")]
  public class OtherRoleItemAttr : global::ProtoBuf.IExtensible {
    private uint? _attrId;
    private uint? _attrValue;
    private uint? _attrLevle;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attrId
    {
      get { return _attrId ?? default(uint); }
      set { _attrId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attrIdSpecified {
      get { return _attrId != null; }
      set {
        // Setting attrIdSpecified to true on an unset id stores 0 and marks it present. Setting it
        // to false clears it. Repeating the current state does nothing.
        if (value == (_attrId == null))
          _attrId = value ? this.attrId : (uint?)null;    
      }
    }
    private bool ShouldSerializeattrId() { return attrIdSpecified; }
    private void ResetattrId() { attrIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attrValue
    {
      get { return _attrValue ?? default(uint); }
      set { _attrValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attrValueSpecified {
      get { return _attrValue != null; }
      set {
        if (value == (_attrValue == null))
          _attrValue = value ? this.attrValue : (uint?)null;    
      }
    }
    private bool ShouldSerializeattrValue() { return attrValueSpecified; }
    private void ResetattrValue() { attrValueSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attrLevle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attrLevle
    {
      get { return _attrLevle ?? default(uint); }
      set { _attrLevle = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attrLevleSpecified {
      get { return _attrLevle != null; }
      set {
        if (value == (_attrLevle == null))
          _attrLevle = value ? this.attrLevle : (uint?)null;    
      }
    }
    private bool ShouldSerializeattrLevle() { return attrLevleSpecified; }
    private void ResetattrLevle() { attrLevleSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherRoleWingData")]
  public class OtherRoleWingData : global::ProtoBuf.IExtensible {
    private int? _id;
    /// <summary>
    /// level is unsigned here, unlike the signed level of MapWingData, so a negative value cannot
    /// be stored.
    /// </summary>
    private uint? _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// GodWingLevel is field 3. It is declared after the other two but read and written the same
    /// way, and a message without it reads 0.
    /// </summary>
    private int? _GodWingLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"GodWingLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GodWingLevel
    {
      get { return _GodWingLevel ?? default(int); }
      set { _GodWingLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool GodWingLevelSpecified {
      get { return _GodWingLevel != null; }
      set {
        if (value == (_GodWingLevel == null))
          _GodWingLevel = value ? this.GodWingLevel : (int?)null;
      }
    }
    /// <summary>
    /// Keeps GodWingLevel off the wire unless it was set or flagged present, so a message without
    /// field 3 goes back out without gaining one.
    /// </summary>
    private bool ShouldSerializeGodWingLevel() { return GodWingLevelSpecified; }
    private void ResetGodWingLevel() { GodWingLevelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
