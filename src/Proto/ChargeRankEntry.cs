/*
 * Holds one protobuf message with six tagged fields: four optional uint values, one optional byte
 * array and a repeated ActivityItem list. Each optional field pairs a nullable backing store with
 * a Specified flag and a ShouldSerialize method. That way a value explicitly set to 0 is still
 * written, while a value never set is omitted. Tags decide the wire layout: the list is tag 5 and
 * awardCharge is tag 6. Unmapped incoming fields are parked in the extension object.
 */
using System.Collections.Generic;
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeRankEntry")]
  public partial class ChargeRankEntry : global::ProtoBuf.IExtensible
  {
    public ChargeRankEntry() {}
    
    /// <summary>
    /// Unset is null. TwosComplement on a uint means a plain varint, so for example 300 is encoded
    /// as the two bytes 0xAC 0x02.
    /// </summary>
    private uint? _minCharge;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"minCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint minCharge
    {
      // Reading an unset field yields 0 rather than failing. Check minChargeSpecified when absence
      // matters.
      get { return _minCharge ?? default(uint); }
      set { _minCharge = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool minChargeSpecified
    {
      get { return _minCharge != null; }
      // Setting true on an unset field stores 0, and setting false drops the value back to null. A
      // request matching the current state does nothing.
      set { if (value == (_minCharge == null)) _minCharge = value ? this.minCharge : (uint?)null; }
    }
    private bool ShouldSerializeminCharge() { return minChargeSpecified; }
    private void ResetminCharge() { minChargeSpecified = false; }
    
    private uint? _takeTimes;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes
    {
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified
    {
      get { return _takeTimes != null; }
      set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
    }
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
    
    /// <summary>
    /// A byte array with no length or content rules here. picIdSpecified is true only while a
    /// non-null array is held.
    /// </summary>
    private byte[] _picId;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"picId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] picId
    {
      get { return _picId ?? null; }
      set { _picId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool picIdSpecified
    {
      get { return _picId != null; }
      set { if (value == (_picId == null)) _picId = value ? this.picId : (byte[])null; }
    }
    private bool ShouldSerializepicId() { return picIdSpecified; }
    private void ResetpicId() { picIdSpecified = false; }
    
    /// <summary>
    /// Tag 4. Like the other optional uints, rank reads as 0 when absent, and any assignment makes
    /// it present.
    /// </summary>
    private uint? _rank;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank
    {
      get { return _rank ?? default(uint); }
      set { _rank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankSpecified
    {
      get { return _rank != null; }
      // Toggling true then false leaves rank null again, so it is not written.
      set { if (value == (_rank == null)) _rank = value ? this.rank : (uint?)null; }
    }
    private bool ShouldSerializerank() { return rankSpecified; }
    private void Resetrank() { rankSpecified = false; }
    
    /// <summary>
    /// There is no setter, so callers change contents in place. Reading a message adds each
    /// incoming tag-5 element to this same list.
    /// </summary>
    private readonly List<global::Proto.ActivityItem> _awardItems = new List<global::Proto.ActivityItem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::Proto.ActivityItem> awardItems
    {
      get { return _awardItems; }
    }
  
    /// <summary>
    /// Tag 6 is declared after the list but written according to its tag, not its position in the
    /// source.
    /// </summary>
    private uint? _awardCharge;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"awardCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint awardCharge
    {
      get { return _awardCharge ?? default(uint); }
      set { _awardCharge = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool awardChargeSpecified
    {
      get { return _awardCharge != null; }
      set { if (value == (_awardCharge == null)) _awardCharge = value ? this.awardCharge : (uint?)null; }
    }
    private bool ShouldSerializeawardCharge() { return awardChargeSpecified; }
    private void ResetawardCharge() { awardChargeSpecified = false; }
    
    /// <summary>
    /// Stays null until GetExtensionObject asks for creation. It holds fields with tags outside 1
    /// to 6.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
