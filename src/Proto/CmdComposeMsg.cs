/*
 * Defines the request and response contracts for a compose operation, plus the ComposeItem entry
 * that the response lists. The request carries a flag, an id, a count and a type code as optional
 * scalars. The response returns a result flag, a repeated list of ComposeItem entries and two
 * counters. Scalars use nullable backing fields so that presence is tracked apart from value,
 * while the item list always exists and starts empty. Each object keeps unknown wire fields in its
 * own extensionObject.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdComposeComposeReq")]
  public class CmdComposeComposeReq : global::ProtoBuf.IExtensible {
    private bool? _useUnBoundOnly;
    private uint? _infoId;
    private int? _times;
    private int? _composeType;
    /// <summary>
    /// A bool uses the default varint encoding. True is written as 08 01, and false, once
    /// explicitly set, as 08 00; an unset flag writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"useUnBoundOnly", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool useUnBoundOnly
    {
      get { return _useUnBoundOnly ?? default(bool); }
      set { _useUnBoundOnly = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useUnBoundOnlySpecified {
      get { return _useUnBoundOnly != null; }
      set {
        // Setting the flag to true on an absent field stores false, the getter's default, so the
        // message then carries an explicit false; setting it to false discards whatever was
        // stored.
        if (value == (_useUnBoundOnly == null))
          _useUnBoundOnly = value ? this.useUnBoundOnly : (bool?)null;    
      }
    }
    private bool ShouldSerializeuseUnBoundOnly() { return useUnBoundOnlySpecified; }
    private void ResetuseUnBoundOnly() { useUnBoundOnlySpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint infoId
    {
      get { return _infoId ?? default(uint); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (uint?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// A signed int with TwosComplement is sign-extended to 64 bits before varint encoding. So
    /// times = -1 takes ten value bytes, while times = 3 is written as 18 03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times ?? default(int); }
      set { _times = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timesSpecified {
      get { return _times != null; }
      set {
        if (value == (_times == null))
          _times = value ? this.times : (int?)null;    
      }
    }
    /// <summary>
    /// Returns false only while _times is null, so a times explicitly set to 0 is still written.
    /// </summary>
    private bool ShouldSerializetimes() { return timesSpecified; }
    private void Resettimes() { timesSpecified = false; }

    /// <summary>
    /// Stored as a raw int; this type places no limit on its values, so any range check belongs to
    /// the code that reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"composeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int composeType
    {
      get { return _composeType ?? default(int); }
      set { _composeType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool composeTypeSpecified {
      get { return _composeType != null; }
      set {
        if (value == (_composeType == null))
          _composeType = value ? this.composeType : (int?)null;    
      }
    }
    private bool ShouldSerializecomposeType() { return composeTypeSpecified; }
    private void ResetcomposeType() { composeTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdComposeComposeRes")]
  public class CmdComposeComposeRes : global::ProtoBuf.IExtensible {
    private bool? _result;
    /// <summary>
    /// Created once with the object and readonly, so callers add to it rather than replace it.
    /// Deserialization appends decoded entries to this same list, so reading into a reused instance
    /// adds to what it already held.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ComposeItem> _items = new global::System.Collections.Generic.List<ComposeItem>();
    private uint? _succTimes;
    private uint? _times;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool result
    {
      get { return _result ?? default(bool); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified {
      get { return _result != null; }
      set {
        if (value == (_result == null))
          _result = value ? this.result : (bool?)null;    
      }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }

    /// <summary>
    /// A repeated field without packing: each ComposeItem is written as its own length-delimited
    /// record under key 0x12. An empty list writes nothing, which is why there is no Specified flag
    /// here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ComposeItem> items
    {
      get { return _items; }
    }

    /// <summary>
    /// This type applies no relation between succTimes and times; each is stored and sent exactly
    /// as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"succTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint succTimes
    {
      get { return _succTimes ?? default(uint); }
      set { _succTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool succTimesSpecified {
      get { return _succTimes != null; }
      set {
        // Setting succTimesSpecified to false while 7 is stored clears it to null; succTimes then
        // reads 0 and is omitted from output.
        if (value == (_succTimes == null))
          _succTimes = value ? this.succTimes : (uint?)null;    
      }
    }
    private bool ShouldSerializesuccTimes() { return succTimesSpecified; }
    private void ResetsuccTimes() { succTimesSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint times
    {
      get { return _times ?? default(uint); }
      set { _times = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timesSpecified {
      get { return _times != null; }
      set {
        if (value == (_times == null))
          _times = value ? this.times : (uint?)null;    
      }
    }
    private bool ShouldSerializetimes() { return timesSpecified; }
    private void Resettimes() { timesSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComposeItem")]
  public class ComposeItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Signed in this entry. With TwosComplement a negative id costs ten bytes, and an unset id
    /// reads 0, so only infoIdSpecified separates 0 from absent.
    /// </summary>
    private int? _infoId;
    private uint? _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// Sent as a varint: count = 128 becomes 10 80 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count ?? default(uint); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified {
      get { return _count != null; }
      set {
        if (value == (_count == null))
          _count = value ? this.count : (uint?)null;    
      }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
