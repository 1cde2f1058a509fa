/*
 * Holds one protobuf message with five tagged fields: two optional uint values, two optional raw
 * byte arrays and a repeated ActivityItem list. Each optional scalar is kept in a nullable field
 * so that an unset value and zero stay distinct. The Specified property and the ShouldSerialize
 * method for each field read that nullable state to decide whether the field is written. Fields
 * read from the wire whose tags this class does not map are kept in the extension object.
 */
using System.Collections.Generic;
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeDailyEntry")]
  public partial class ChargeDailyEntry : global::ProtoBuf.IExtensible
  {
    public ChargeDailyEntry() {}
    
    /// <summary>
    /// Null means the field was absent on read or was never set. The getter reports null as 0, so
    /// only maxProgressSpecified tells "absent" apart from an explicit 0.
    /// </summary>
    private uint? _maxProgress;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"maxProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxProgress
    {
      get { return _maxProgress ?? default(uint); }
      // Any assignment, including 0, marks the field as present, so it will be written.
      set { _maxProgress = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxProgressSpecified
    {
      get { return _maxProgress != null; }
      // Acts only when the requested state differs from the current one. False clears the field to
      // null, and true on an unset field stores the getter's 0.
      set { if (value == (_maxProgress == null)) _maxProgress = value ? this.maxProgress : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net looks this method up by name and leaves tag 1 out of the output when it returns
    /// false.
    /// </summary>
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
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
    
    private byte[] _picId;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"picId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] picId
    {
      // Returns the held array, or null when unset. No text decoding happens here, so callers get
      // the raw bytes.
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
    /// Created with the object and read-only, so it is never null. Deserialization appends into it,
    /// and an empty list writes nothing for tag 4.
    /// </summary>
    private readonly List<global::Proto.ActivityItem> _awardItems = new List<global::Proto.ActivityItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::Proto.ActivityItem> awardItems
    {
      get { return _awardItems; }
    }
  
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
    /// Created by Extensible.GetExtensionObject only when createIfMissing is true. It stores wire
    /// fields whose tags this class does not map, so they survive a read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
