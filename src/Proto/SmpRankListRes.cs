/*
 * Defines the protobuf-net reply message: an optional rank type, signed reason and own value, plus
 * a repeated list of SmpRankEntry rows under tag 3. The scalar fields follow the nullable
 * present-or-absent pattern. The list has no such flag and writes nothing when it is empty.
 */
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmpRankListRes")]
  public class SmpRankListRes : global::ProtoBuf.IExtensible
  {
    
    private uint? _rankType;
    private int? _reason;
    /// <summary>
    /// Created once and never replaced, so rankList is never null; callers change rows through the
    /// list itself.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.SmpRankEntry> _rankList = new global::System.Collections.Generic.List<Proto.SmpRankEntry>();
    private uint? _myValue;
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
        if (value == (_rankType == null))
          _rankType = value ? this.rankType : (uint?)null;
      }
    }
    private bool ShouldSerializerankType() { return rankTypeSpecified; }
    private void ResetrankType() { rankTypeSpecified = false; }
  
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
  
    /// <summary>
    /// A repeated field with no setter. protobuf-net fills it by adding decoded rows to the
    /// existing list, so merging into an instance that already holds rows appends to them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.SmpRankEntry> rankList
    {
      get { return _rankList; }
    }
  
    /// <summary>
    /// Tag 4 here, while the same name is tag 5 in CmdWorldRankNumRes, because tags are numbered
    /// per message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
