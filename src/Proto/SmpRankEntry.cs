/*
 * Defines the protobuf-net message for one rank row: three optional unsigned numbers and an
 * optional byte array, tags 1 to 4. Each field is present only once it is assigned or read from
 * input. Absent numbers read as 0 and an absent name reads as null.
 */
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmpRankEntry")]
  public class SmpRankEntry : global::ProtoBuf.IExtensible
  {
    
    private uint? _rankKey;
    private uint? _subKey;
    /// <summary>
    /// Raw bytes; this class applies no text encoding.
    /// </summary>
    private byte[] _name;
    private uint? _value;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankKey
    {
      get { return _rankKey ?? default(uint); }
      set { _rankKey = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankKeySpecified
    {
      get { return _rankKey != null; }
      set
      {
        if (value == (_rankKey == null))
          _rankKey = value ? this.rankKey : (uint?)null;
      }
    }
    private bool ShouldSerializerankKey() { return rankKeySpecified; }
    private void ResetrankKey() { rankKeySpecified = false; }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"subKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint subKey
    {
      get { return _subKey ?? default(uint); }
      set { _subKey = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool subKeySpecified
    {
      get { return _subKey != null; }
      set
      {
        if (value == (_subKey == null))
          _subKey = value ? this.subKey : (uint?)null;
      }
    }
    private bool ShouldSerializesubKey() { return subKeySpecified; }
    private void ResetsubKey() { subKeySpecified = false; }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name ?? default(byte[]); }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set
      {
        // Unlike the numeric flags, setting nameSpecified to true while unset leaves _name null,
        // because the getter yields null. Only assigning an array marks the name present.
        if (value == (_name == null))
          _name = value ? this.name : (byte[])null;
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint value
    {
      get { return _value ?? default(uint); }
      // In this setter, value is the assigned uint, not the property.
      set { _value = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool valueSpecified
    {
      get { return _value != null; }
      set
      {
        // Here value is the bool argument and this.value is the property. The same toggle rule as
        // the other flags applies, so true on an unset field stores 0.
        if (value == (_value == null))
          _value = value ? this.value : (uint?)null;
      }
    }
    private bool ShouldSerializevalue() { return valueSpecified; }
    private void Resetvalue() { valueSpecified = false; }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
