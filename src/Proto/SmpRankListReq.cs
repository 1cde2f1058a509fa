/*
 * Defines the protobuf-net request message, which carries an optional rank type and an optional
 * signed reason under tags 1 and 2. Unset fields read as 0 and are skipped when serialized.
 */
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmpRankListReq")]
  public class SmpRankListReq : global::ProtoBuf.IExtensible
  {
    
    private uint? _rankType;
    private int? _reason;
    private global::ProtoBuf.IExtension extensionObject;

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
        // Setting the flag to false clears the field so it is left off the wire. Setting it to
        // true on an unset field stores 0.
        if (value == (_rankType == null))
          _rankType = value ? this.rankType : (uint?)null;
      }
    }
    private bool ShouldSerializerankType() { return rankTypeSpecified; }
    private void ResetrankType() { rankTypeSpecified = false; }
  
    /// <summary>
    /// A zero reason sent explicitly and an absent one both read as 0; only reasonSpecified tells
    /// them apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
