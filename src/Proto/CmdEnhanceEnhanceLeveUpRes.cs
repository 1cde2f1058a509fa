/*
 * Defines a protobuf-net message of four optional unsigned numbers, pos, enhancelvel, enhanceStep
 * and enhanceLucky, at tags 1 to 4. Each value lives in a nullable field. The public getter turns
 * absence into 0, and the matching Specified flag reports presence and can switch it on or off.
 * protobuf-net calls the private ShouldSerialize and Reset methods to skip or clear absent fields.
 * Tags that this class does not declare are kept in the extension object, so they are written back
 * when the message is serialized again.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhanceEnhanceLeveUpRes")]
  public class CmdEnhanceEnhanceLeveUpRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A null field means tag 1 was not read or was cleared. A stored 0 and an absent pos both read
    /// as 0 through the getter, so only posSpecified tells them apart.
    /// </summary>
    private uint? _pos;
    private uint? _enhancelvel;
    private uint? _enhanceStep;
    private uint? _enhanceLucky;
    /// <summary>
    /// TwosComplement on a uint writes a plain varint: pos = 5 is sent as 08 05, and pos = 300 as
    /// 08 AC 02.
    /// </summary>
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
        // Acts only when the requested state differs from the current one. Setting true on an
        // absent pos stores 0, because this.pos falls back to the default. Setting false nulls the
        // field. Setting true when pos is already 7 keeps 7.
        if (value == (_pos == null))
          _pos = value ? this.pos : (uint?)null;    
      }
    }
    /// <summary>
    /// protobuf-net finds these private methods by name and checks this one before writing tag 1,
    /// so an unset pos adds no bytes to the output.
    /// </summary>
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enhancelvel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enhancelvel
    {
      get { return _enhancelvel ?? default(uint); }
      set { _enhancelvel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enhancelvelSpecified {
      get { return _enhancelvel != null; }
      set {
        if (value == (_enhancelvel == null))
          _enhancelvel = value ? this.enhancelvel : (uint?)null;    
      }
    }
    private bool ShouldSerializeenhancelvel() { return enhancelvelSpecified; }
    private void Resetenhancelvel() { enhancelvelSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enhanceStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enhanceStep
    {
      get { return _enhanceStep ?? default(uint); }
      set { _enhanceStep = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enhanceStepSpecified {
      get { return _enhanceStep != null; }
      set {
        if (value == (_enhanceStep == null))
          _enhanceStep = value ? this.enhanceStep : (uint?)null;    
      }
    }
    private bool ShouldSerializeenhanceStep() { return enhanceStepSpecified; }
    private void ResetenhanceStep() { enhanceStepSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"enhanceLucky", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enhanceLucky
    {
      get { return _enhanceLucky ?? default(uint); }
      set { _enhanceLucky = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enhanceLuckySpecified {
      get { return _enhanceLucky != null; }
      set {
        if (value == (_enhanceLucky == null))
          _enhanceLucky = value ? this.enhanceLucky : (uint?)null;    
      }
    }
    private bool ShouldSerializeenhanceLucky() { return enhanceLuckySpecified; }
    private void ResetenhanceLucky() { enhanceLuckySpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
