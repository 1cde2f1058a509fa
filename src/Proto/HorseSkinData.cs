/*
 * Pairs a skin id with a deadLine value as a two-field protobuf-net message. Each field is
 * nullable underneath, so it is written only when set.
 */
namespace Proto {
  /// <summary>
  /// One horse skin the hero owns and when it expires (server seconds).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HorseSkinData")]
  public class HorseSkinData : global::ProtoBuf.IExtensible {
    private int? _id;
    private uint? _deadLine;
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
        // Only a change of state acts: setting true on an unset id stores 0, and setting false
        // clears it.
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// As a uint, deadLine ranges from 0 to 4294967295 and is encoded as an unsigned varint, so a
    /// large value takes up to five bytes plus the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deadLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint deadLine
    {
      // An unset deadLine reads as 0; check deadLineSpecified to tell that apart from a stored 0.
      get { return _deadLine ?? default(uint); }
      set { _deadLine = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deadLineSpecified {
      get { return _deadLine != null; }
      set {
        if (value == (_deadLine == null))
          _deadLine = value ? this.deadLine : (uint?)null;
      }
    }
    private bool ShouldSerializedeadLine() { return deadLineSpecified; }
    private void ResetdeadLine() { deadLineSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
