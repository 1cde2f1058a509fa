/*
 * Holds one protobuf-net message with six optional unsigned integers and a repeated list of
 * unsigned integers, numbered 1 to 7 on the wire. Each scalar sits in a nullable backing field, so
 * the class can tell an absent field from one explicitly set to zero. The plain property hides
 * that difference. The matching Specified property and ShouldSerialize method expose it to the
 * serializer, so only present fields are written. Wire fields the contract does not declare are
 * kept in an extension object so they survive a read-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace DB
{
  #region Messages
  /// <summary>ProtoBuf的message</summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "PetPotential")]
  public class PetPotential : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means the field was missing from the received data or never assigned; any assignment,
    /// including 0, makes it present.
    /// </summary>
    private global::System.Nullable<uint> _color;
    /// <summary>
    /// Field number 1 is the wire identity, so renumbering breaks reading of already stored data.
    /// TwosComplement writes the uint as a plain varint, so small values take fewer bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint color
    {
      // An unset field reads as 0, which looks the same as a stored 0; use colorSpecified to tell
      // them apart.
      get { return _color ?? 0; }
      set
      {
        _color = value;
      }
    }
    /// <summary>Gets whether the color field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool colorSpecified
    {
      get { return _color.HasValue; }
      set
      {
        if (value != _color.HasValue)
        {
          // Acts only when the requested presence differs from the current one. Turning it on
          // while unset stores the getter's current value, 0, so the field becomes present with
          // value 0. Turning it off drops the value back to null.
          _color = value ? ((global::System.Nullable<uint>)color) : default(global::System.Nullable<uint>);
        }
      }
    }
    /// <summary>
    /// protobuf-net finds this by its name and calls it before writing field 1, so the field is
    /// written only when present, even when its value is 0.
    /// </summary>
    private bool ShouldSerializecolor()
    {
      return colorSpecified;
    }
    /// <summary>
    /// Clearing makes the field absent again rather than setting it to 0.
    /// </summary>
    private void Resetcolor()
    {
      colorSpecified = false;
    }

    /// <summary>
    /// The rate fields 2 to 6 repeat the color pattern exactly: a null backing field, 0 on read
    /// when absent, and Specified and ShouldSerialize tracking presence.
    /// </summary>
    private global::System.Nullable<uint> _streRate;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "streRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint streRate
    {
      get { return _streRate ?? 0; }
      set
      {
        _streRate = value;
      }
    }
    /// <summary>Gets whether the streRate field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool streRateSpecified
    {
      get { return _streRate.HasValue; }
      set
      {
        if (value != _streRate.HasValue)
        {
          _streRate = value ? ((global::System.Nullable<uint>)streRate) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializestreRate()
    {
      return streRateSpecified;
    }
    private void ResetstreRate()
    {
      streRateSpecified = false;
    }

    private global::System.Nullable<uint> _dextRate;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "dextRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dextRate
    {
      get { return _dextRate ?? 0; }
      set
      {
        _dextRate = value;
      }
    }
    /// <summary>Gets whether the dextRate field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dextRateSpecified
    {
      get { return _dextRate.HasValue; }
      set
      {
        if (value != _dextRate.HasValue)
        {
          _dextRate = value ? ((global::System.Nullable<uint>)dextRate) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializedextRate()
    {
      return dextRateSpecified;
    }
    private void ResetdextRate()
    {
      dextRateSpecified = false;
    }

    private global::System.Nullable<uint> _consRate;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "consRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consRate
    {
      get { return _consRate ?? 0; }
      set
      {
        _consRate = value;
      }
    }
    /// <summary>Gets whether the consRate field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool consRateSpecified
    {
      get { return _consRate.HasValue; }
      set
      {
        if (value != _consRate.HasValue)
        {
          _consRate = value ? ((global::System.Nullable<uint>)consRate) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializeconsRate()
    {
      return consRateSpecified;
    }
    private void ResetconsRate()
    {
      consRateSpecified = false;
    }

    private global::System.Nullable<uint> _inteRate;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "inteRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint inteRate
    {
      get { return _inteRate ?? 0; }
      set
      {
        _inteRate = value;
      }
    }
    /// <summary>Gets whether the inteRate field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool inteRateSpecified
    {
      get { return _inteRate.HasValue; }
      set
      {
        if (value != _inteRate.HasValue)
        {
          _inteRate = value ? ((global::System.Nullable<uint>)inteRate) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializeinteRate()
    {
      return inteRateSpecified;
    }
    private void ResetinteRate()
    {
      inteRateSpecified = false;
    }

    private global::System.Nullable<uint> _growRate;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "growRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint growRate
    {
      get { return _growRate ?? 0; }
      set
      {
        _growRate = value;
      }
    }
    /// <summary>Gets whether the growRate field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool growRateSpecified
    {
      get { return _growRate.HasValue; }
      set
      {
        if (value != _growRate.HasValue)
        {
          _growRate = value ? ((global::System.Nullable<uint>)growRate) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializegrowRate()
    {
      return growRateSpecified;
    }
    private void ResetgrowRate()
    {
      growRateSpecified = false;
    }

    /// <summary>
    /// Readonly and getter-only, so the serializer fills this same list. Deserializing into an
    /// existing instance appends to the entries already there instead of replacing them. With no
    /// IsPacked flag, each element is written as its own field-7 entry, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _skillId = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(7, Name = "skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> skillId {
      get { return _skillId; }
    }

    /// <summary>
    /// Created lazily: GetExtensionObject builds it only when createIfMissing is true, so it can
    /// stay null when no undeclared fields were read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion
}

#endregion Designer generated code
