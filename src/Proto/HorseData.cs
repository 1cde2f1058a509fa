/*
 * Carries one horse's state as a protobuf-net message: four optional scalars in fields 1 to 4, a
 * list of HorseStone in field 5 and a list of bools in field 6. The scalars use nullable backing
 * fields with Specified flags, so an unset value is left off the wire while its getter still reads
 * 0. Both lists are created with the object and exposed without setters, so callers and the
 * deserializer fill them in place.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HorseData")]
  public class HorseData : global::ProtoBuf.IExtensible {
    private int? _infoId;
    private uint? _id;
    private uint? _level;
    private uint? _equipStep;
    /// <summary>
    /// Readonly and set at construction. Deserializing into an existing instance appends to
    /// whatever the list already holds, so clear it first if the contents should be replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HorseStone> _stone = new global::System.Collections.Generic.List<HorseStone>();
    /// <summary>
    /// Not marked packed, so each bool goes on the wire with its own field-6 key. An empty list
    /// writes nothing, so a reader cannot tell an empty list from an absent one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _equipPosActive = new global::System.Collections.Generic.List<bool>();
    /// <summary>
    /// TwosComplement on an int means a negative infoId is written as a ten-byte varint, while
    /// values from 0 to 127 take one byte after the key.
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
        // Setting true on an unset infoId stores 0, which will then be written. Setting false
        // drops the value from the output.
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id ?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (uint?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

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

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint equipStep
    {
      get { return _equipStep ?? default(uint); }
      set { _equipStep = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equipStepSpecified {
      get { return _equipStep != null; }
      set {
        if (value == (_equipStep == null))
          _equipStep = value ? this.equipStep : (uint?)null;    
      }
    }
    private bool ShouldSerializeequipStep() { return equipStepSpecified; }
    private void ResetequipStep() { equipStepSpecified = false; }

    /// <summary>
    /// Each HorseStone is written as its own length-delimited nested message under field 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HorseStone> stone
    {
      get { return _stone; }
    }

    [global::ProtoBuf.ProtoMember(6, Name=@"equipPosActive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> equipPosActive
    {
      get { return _equipPosActive; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
