/*
 * Carries one body position as a protobuf-net message: a pos, an info id and an enhance level as
 * optional uints under tags 1 to 3, and an opaque byte array under tag 4. The number fields use
 * nullable backing values and read 0 when unset, while the byte array uses its own null as the
 * unset mark. ShouldSerialize methods let protobuf-net skip fields that were never set.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BodyPosData")]
  public class BodyPosData : global::ProtoBuf.IExtensible {
    private uint? _pos;
    private uint? _infoId;
    private uint? _enhancelvl;
    /// <summary>
    /// Null means no bytes. An empty array is not null, so it counts as set and goes out as a
    /// zero-length field.
    /// </summary>
    private byte[] _BodyWeapOrwing = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        if (value == (_pos == null))
          _pos = value ? this.pos : (uint?)null;    
      }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint infoId
    {
      get { return _infoId ?? default(uint); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (uint?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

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

    /// <summary>
    /// DataFormat.Default puts the bytes out length-delimited, exactly as they are; the class does
    /// not read inside them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"BodyWeapOrwing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] BodyWeapOrwing
    {
      get { return _BodyWeapOrwing; }
      set { _BodyWeapOrwing = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool BodyWeapOrwingSpecified {
      // Unlike the number fields, this checks the property itself, since the array has no nullable
      // wrapper.
      get { return BodyWeapOrwing != null; }
      set {
        if (value == (BodyWeapOrwing == null))
          BodyWeapOrwing = value ? this.BodyWeapOrwing : (byte[])null;    
      }
    }
    /// <summary>
    /// Returns false for a null array, so tag 4 is left out of the output.
    /// </summary>
    private bool ShouldSerializeBodyWeapOrwing() { return BodyWeapOrwingSpecified; }
    private void ResetBodyWeapOrwing() { BodyWeapOrwingSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields with unknown tags read into this message are kept here and written again on
    /// serialize.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
