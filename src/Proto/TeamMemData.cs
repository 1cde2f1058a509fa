/*
 * Holds one protobuf-net message with three optional fields. Each field's backing store is a
 * nullable value or an array reference, so a field that was never set can be told apart from one
 * set to zero. The value properties read 0 or null when the field is absent, and the Specified
 * flags report whether it is present. When writing, protobuf-net calls the ShouldSerialize methods
 * and leaves out any field that is absent.
 */
namespace Proto {
  /// <summary>
  /// A team member on the same map, for the mini map: name and server position.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamMemData")]
  public class TeamMemData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The name is kept as raw bytes, and this class does no text decoding of its own.
    /// </summary>
    private byte[] _name;
    private float? _posX;
    private float? _posY;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return _name != null; }
      set {
        // This only acts when the requested state differs from the current one. Setting true while
        // the array is null assigns this.name, which is still null. So only false has an effect
        // here, and a name becomes present only when an array is assigned to name.
        if (value == (_name == null))
          _name = value ? this.name : null;
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// FixedSize writes the float as four raw bytes, whatever its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posX
    {
      get { return _posX ?? default(float); }
      set { _posX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posXSpecified {
      get { return _posX != null; }
      set {
        // Setting true while posX is absent stores posX's default, so the field becomes present
        // with value 0 and will be written. Setting false drops the value, and other calls change
        // nothing.
        if (value == (_posX == null))
          _posX = value ? this.posX : (float?)null;
      }
    }
    private bool ShouldSerializeposX() { return posXSpecified; }
    private void ResetposX() { posXSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posY
    {
      get { return _posY ?? default(float); }
      set { _posY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posYSpecified {
      get { return _posY != null; }
      set {
        if (value == (_posY == null))
          _posY = value ? this.posY : (float?)null;
      }
    }
    private bool ShouldSerializeposY() { return posYSpecified; }
    private void ResetposY() { posYSpecified = false; }

    /// <summary>
    /// Holds any fields protobuf-net read that this contract does not declare, so they are written
    /// back out if the object is serialized again. With createIfMissing false the store is not
    /// created and can stay null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
