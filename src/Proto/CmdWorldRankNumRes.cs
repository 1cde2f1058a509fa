/*
 * Defines a protobuf-net message with five optional fields, tags 1 to 5, each held in a nullable
 * field so that unset is distinct from zero. Assigning a property marks it present, and reading an
 * absent field returns 0. Its Specified flag and ShouldSerialize method let the serializer leave
 * absent fields off the wire, and fields this class does not know are kept in the extension
 * object.
 */
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdWorldRankNumRes")]
  public class CmdWorldRankNumRes : global::ProtoBuf.IExtensible
  {
    
    private uint? _rankType;
    private ulong? _key;
    private int? _reason;
    private uint? _rankNum;
    private uint? _myValue;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The tag number, not the property name, identifies the field on the wire, so it must match
    /// the peer's schema.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankType
    {
      get { return _rankType ?? default(uint); }
      set { _rankType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankTypeSpecified
    {
      get { return _rankType != null; }
      set
      {
        // Acts only when the requested state differs from the current one. Setting true while
        // unset stores the getter's value, 0, so the field is then sent as 0; setting false clears
        // it.
        if (value == (_rankType == null))
          _rankType = value ? this.rankType : (uint?)null;
      }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize by name, so this pair must keep the exact property name.
    /// </summary>
    private bool ShouldSerializerankType() { return rankTypeSpecified; }
    private void ResetrankType() { rankTypeSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong key
    {
      get { return _key ?? default(ulong); }
      set { _key = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool keySpecified
    {
      get { return _key != null; }
      set
      {
        if (value == (_key == null))
          _key = value ? this.key : (ulong?)null;
      }
    }
    private bool ShouldSerializekey() { return keySpecified; }
    private void Resetkey() { keySpecified = false; }
  
    /// <summary>
    /// Signed and encoded as TwosComplement, so a negative reason takes a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reason
    {
      get { return _reason ?? default(int); }
      set { _reason = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reasonSpecified
    {
      get { return _reason != null; }
      set
      {
        if (value == (_reason == null))
          _reason = value ? this.reason : (int?)null;
      }
    }
    private bool ShouldSerializereason() { return reasonSpecified; }
    private void Resetreason() { reasonSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankNum
    {
      get { return _rankNum ?? default(uint); }
      set { _rankNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankNumSpecified
    {
      get { return _rankNum != null; }
      set
      {
        if (value == (_rankNum == null))
          _rankNum = value ? this.rankNum : (uint?)null;
      }
    }
    private bool ShouldSerializerankNum() { return rankNumSpecified; }
    private void ResetrankNum() { rankNumSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myValue
    {
      get { return _myValue ?? default(uint); }
      set { _myValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myValueSpecified
    {
      get { return _myValue != null; }
      set
      {
        if (value == (_myValue == null))
          _myValue = value ? this.myValue : (uint?)null;
      }
    }
    private bool ShouldSerializemyValue() { return myValueSpecified; }
    private void ResetmyValue() { myValueSpecified = false; }
    /// <summary>
    /// Creates the extension store only when createIfMissing is true. It holds unknown fields read
    /// from input so they are written back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
