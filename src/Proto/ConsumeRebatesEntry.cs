/*
 * Holds one protobuf message with five tagged fields: two optional uint values, two optional byte
 * arrays and a repeated ActivityItem list. Each optional field keeps null for "absent". Its getter
 * maps null to 0 or null, and its Specified flag and ShouldSerialize method let the serializer
 * omit fields that were never set. The extension object keeps unmapped wire fields for
 * round-tripping.
 */
using System.Collections.Generic;
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsumeRebatesEntry")]
  public partial class ConsumeRebatesEntry : global::ProtoBuf.IExtensible
  {
    public ConsumeRebatesEntry() {}
    
    private uint? _maxProgress;
    /// <summary>
    /// ProtoMember here and ProtoMemberAttribute elsewhere name the same attribute type, so tag 1
    /// is handled exactly like tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"maxProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxProgress
    {
      // Absent reads as 0. Assigning 0 still makes maxProgressSpecified true.
      get { return _maxProgress ?? default(uint); }
      set { _maxProgress = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxProgressSpecified
    {
      get { return _maxProgress != null; }
      // Changes state only when the request differs from it. True on a null field stores 0, and
      // false clears it.
      set { if (value == (_maxProgress == null)) _maxProgress = value ? this.maxProgress : (uint?)null; }
    }
    private bool ShouldSerializemaxProgress() { return maxProgressSpecified; }
    private void ResetmaxProgress() { maxProgressSpecified = false; }
    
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
    /// <summary>
    /// Returns false while takeTimes is null, so tag 2 is left out of the output.
    /// </summary>
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
    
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
      // Reports presence as "a non-null array is held", so assigning null through picId also
      // clears it.
      set { if (value == (_picId == null)) _picId = value ? this.picId : (byte[])null; }
    }
    private bool ShouldSerializepicId() { return picIdSpecified; }
    private void ResetpicId() { picIdSpecified = false; }
    
    /// <summary>
    /// Never null. An empty list means nothing is written for tag 4, and reading merges items into
    /// whatever the list already holds.
    /// </summary>
    private readonly List<global::Proto.ActivityItem> _awardItems = new List<global::Proto.ActivityItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::Proto.ActivityItem> awardItems
    {
      get { return _awardItems; }
    }
  
    /// <summary>
    /// Raw bytes for tag 5. Nothing here decodes them as text.
    /// </summary>
    private byte[] _name;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name ?? null; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (byte[])null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
    /// <summary>
    /// Created on demand by GetExtensionObject. It holds any wire field with a tag other than 1 to
    /// 5.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
