/*
 * SevenAchieve is a record of six optional fields: a uint type, three bools and two ints.
 * SevenDayAchieve carries a repeated list of SevenAchieve under tag 1. Each scalar field stores a
 * nullable backing value, so whether it is present survives a round trip. The Specified and
 * ShouldSerialize members let protobuf-net skip anything never set. Both types keep an extension
 * object for wire fields they do not declare.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SevenAchieve")]
  public class SevenAchieve : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each nullable stays null until it is assigned or decoded. The getters turn null into 0 or
    /// false, so presence has to be read from the matching Specified property.
    /// </summary>
    private uint? _type;
    private bool? _hasAchieved;
    private bool? _hasGot;
    private int? _curProcess;
    private bool? _open;
    private int? _totalProcess;
    /// <summary>
    /// A uint written with TwosComplement is a plain varint: a value such as 300 takes two bytes,
    /// and the largest values take five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified {
      get { return _type != null; }
      set {
        // Only a change of state has any effect. Marking an unset type as specified stores 0, and
        // unmarking a set one clears it.
        if (value == (_type == null))
          _type = value ? this.type : (uint?)null;    
      }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hasAchieved", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasAchieved
    {
      get { return _hasAchieved ?? default(bool); }
      set { _hasAchieved = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hasAchievedSpecified {
      get { return _hasAchieved != null; }
      set {
        if (value == (_hasAchieved == null))
          _hasAchieved = value ? this.hasAchieved : (bool?)null;    
      }
    }
    private bool ShouldSerializehasAchieved() { return hasAchievedSpecified; }
    private void ResethasAchieved() { hasAchievedSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasGot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasGot
    {
      get { return _hasGot ?? default(bool); }
      set { _hasGot = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hasGotSpecified {
      get { return _hasGot != null; }
      set {
        if (value == (_hasGot == null))
          _hasGot = value ? this.hasGot : (bool?)null;    
      }
    }
    private bool ShouldSerializehasGot() { return hasGotSpecified; }
    private void ResethasGot() { hasGotSpecified = false; }

    /// <summary>
    /// curProcess (tag 4) and totalProcess (tag 6) are separate signed ints. Nothing here ties one
    /// to the other or limits their range, and a negative value encodes as a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curProcess
    {
      get { return _curProcess ?? default(int); }
      set { _curProcess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curProcessSpecified {
      get { return _curProcess != null; }
      set {
        if (value == (_curProcess == null))
          _curProcess = value ? this.curProcess : (int?)null;    
      }
    }
    private bool ShouldSerializecurProcess() { return curProcessSpecified; }
    private void ResetcurProcess() { curProcessSpecified = false; }

    /// <summary>
    /// A present false is written and an absent open is not, although both read as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool open
    {
      get { return _open ?? default(bool); }
      set { _open = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool openSpecified {
      get { return _open != null; }
      set {
        if (value == (_open == null))
          _open = value ? this.open : (bool?)null;    
      }
    }
    private bool ShouldSerializeopen() { return openSpecified; }
    private void Resetopen() { openSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"totalProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalProcess
    {
      get { return _totalProcess ?? default(int); }
      set { _totalProcess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalProcessSpecified {
      get { return _totalProcess != null; }
      set {
        if (value == (_totalProcess == null))
          _totalProcess = value ? this.totalProcess : (int?)null;    
      }
    }
    private bool ShouldSerializetotalProcess() { return totalProcessSpecified; }
    private void ResettotalProcess() { totalProcessSpecified = false; }

    /// <summary>
    /// Unknown tags read from the wire are kept here and written back when the message is encoded
    /// again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SevenDayAchieve")]
  public class SevenDayAchieve : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is readonly and has no setter, so callers can add to it or clear it but cannot
    /// replace it. protobuf-net fills it in place when decoding, and when merging into an existing
    /// instance it appends after any entries already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SevenAchieve> _dayAchieve = new global::System.Collections.Generic.List<SevenAchieve>();
    /// <summary>
    /// A repeated field with no IsRequired: an empty list writes nothing. Each element is written
    /// as its own length-prefixed SevenAchieve under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"dayAchieve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SevenAchieve> dayAchieve
    {
      get { return _dayAchieve; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
