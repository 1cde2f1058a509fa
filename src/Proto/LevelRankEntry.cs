/*
 * Maps one LevelRankEntry protobuf-net message onto a class with six optional fields and a
 * repeated award list, numbered 1 to 7. Every optional field uses a nullable backing value whose
 * null state marks it as absent. The getter returns 0 or null in that case, and the Specified
 * setter can add or drop presence. protobuf-net calls the private ShouldSerialize and Reset pairs
 * by name, so only present fields are written. Unrecognized incoming fields go to the extension
 * object.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelRankEntry")]
  public class LevelRankEntry : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A 0 stored here is present and gets written; only null keeps field 1 off the wire.
    /// </summary>
    private uint? _roleLevel;
    private uint? _takeTimes;
    private byte[] _picId;
    private uint? _minRank;
    private uint? _maxRank;
    /// <summary>
    /// Allocated with the instance and never reassigned, so reading it never yields null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityItem> _awardItems = new global::System.Collections.Generic.List<ActivityItem>();
    private byte[] _name;
    /// <summary>
    /// Lazily created backing store for extension and unknown-field data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The uint is written as a varint, so a value of 1 takes one byte and 200 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint roleLevel {
      // Absent and explicit 0 look the same here; roleLevelSpecified distinguishes them.
      get { return _roleLevel ?? default(uint); }
      set { _roleLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleLevelSpecified {
      get { return _roleLevel != null; }
      set {
        // A no-op unless the request differs from the current presence. False clears a set value
        // to null. True on an unset value stores 0.
        if (value == (_roleLevel == null))
          _roleLevel = value ? this.roleLevel : (uint?)null;
      }
    }
    /// <summary>
    /// protobuf-net uses this result to decide whether field 1 is emitted.
    /// </summary>
    private bool ShouldSerializeroleLevel() { return roleLevelSpecified; }
    /// <summary>
    /// After this, roleLevel reads 0 and field 1 is not emitted.
    /// </summary>
    private void ResetroleLevel() { roleLevelSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes {
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified {
      get { return _takeTimes != null; }
      set {
        if (value == (_takeTimes == null))
          _takeTimes = value ? this.takeTimes : (uint?)null;
      }
    }
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"picId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] picId {
      // Yields null for an absent array, and the setter keeps whatever reference it is given.
      get { return _picId ?? default(byte[]); }
      set { _picId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool picIdSpecified {
      get { return _picId != null; }
      set {
        // Turning picIdSpecified on while no array is held stores null again, so the field stays
        // absent.
        if (value == (_picId == null))
          _picId = value ? this.picId : (byte[])null;
      }
    }
    private bool ShouldSerializepicId() { return picIdSpecified; }
    private void ResetpicId() { picIdSpecified = false; }
  
    /// <summary>
    /// minRank and maxRank are unrelated as far as this class goes; neither checks the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"minRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint minRank {
      get { return _minRank ?? default(uint); }
      set { _minRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool minRankSpecified {
      get { return _minRank != null; }
      set {
        if (value == (_minRank == null))
          _minRank = value ? this.minRank : (uint?)null;
      }
    }
    private bool ShouldSerializeminRank() { return minRankSpecified; }
    private void ResetminRank() { minRankSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxRank {
      get { return _maxRank ?? default(uint); }
      set { _maxRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxRankSpecified {
      get { return _maxRank != null; }
      set {
        if (value == (_maxRank == null))
          _maxRank = value ? this.maxRank : (uint?)null;
      }
    }
    private bool ShouldSerializemaxRank() { return maxRankSpecified; }
    private void ResetmaxRank() { maxRankSpecified = false; }
  
    /// <summary>
    /// Getter only: callers add awards to this list, and an empty list produces no field 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityItem> awardItems {
      get { return _awardItems; }
    }
  
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name {
      get { return _name ?? default(byte[]); }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return _name != null; }
      set {
        if (value == (_name == null))
          _name = value ? this.name : (byte[])null;
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
  
    /// <summary>
    /// Implements IExtensible explicitly by delegating to the Extensible helper with the backing
    /// field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
