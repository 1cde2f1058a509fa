/*
 * Declares five protobuf-net contracts. CmdActiveInfoReq is empty, CmdActiveInfoRes has two
 * optional uint scalars around two uint lists, CmdActiveScoreUpdateNtf has three optional uints,
 * and CmdActiveTakeAwardReq and CmdActiveTakeAwardRes have one optional uint each. Every scalar
 * keeps presence in a nullable backing field that its Specified property, ShouldSerialize and
 * Reset methods all read or change. The lists are fixed instances that start empty. None of these
 * types calls another; they hold data for the serializer.
 */
namespace Proto {
  /// <summary>
  /// Declares no fields, so an instance serializes to zero bytes. Any fields that arrive anyway are
  /// kept only in the extension store below.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActiveInfoReq")]
  public class CmdActiveInfoReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Even a message with no fields keeps this store, which makes it possible to read extra fields
    /// and write them back unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mixes scalars and lists: totalScore is field 1, id and activeData are repeated fields 2 and 3,
  /// and takeData is field 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActiveInfoRes")]
  public class CmdActiveInfoRes : global::ProtoBuf.IExtensible {
    private uint? _totalScore;
    /// <summary>
    /// The two lists are independent instances. Nothing in this class ties their lengths or orders
    /// to each other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _id = new global::System.Collections.Generic.List<uint>();
    private readonly global::System.Collections.Generic.List<uint> _activeData = new global::System.Collections.Generic.List<uint>();
    private uint? _takeData;
    /// <summary>
    /// When totalScore is absent, the getter returns 0, and ShouldSerializetotalScore keeps it off
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalScore
    {
      get { return _totalScore ?? default(uint); }
      set { _totalScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalScoreSpecified {
      get { return _totalScore != null; }
      set {
        if (value == (_totalScore == null))
          _totalScore = value ? this.totalScore : (uint?)null;    
      }
    }
    private bool ShouldSerializetotalScore() { return totalScoreSpecified; }
    private void ResettotalScore() { totalScoreSpecified = false; }

    /// <summary>
    /// Repeated and not packed. Each id is written as tag 0x10 plus a varint, so three ids cost
    /// three tag bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> id
    {
      get { return _id; }
    }

    /// <summary>
    /// The getter returns the same list every time. Reading bytes into an existing instance appends
    /// to it rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"activeData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> activeData
    {
      get { return _activeData; }
    }

    /// <summary>
    /// Field number 4 is the last one here. Its tag byte is 0x20 for a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"takeData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeData
    {
      get { return _takeData ?? default(uint); }
      set { _takeData = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeDataSpecified {
      get { return _takeData != null; }
      set {
        // With takeData absent, assigning true stores 0 and makes it present. Assigning false
        // clears it no matter what was held.
        if (value == (_takeData == null))
          _takeData = value ? this.takeData : (uint?)null;    
      }
    }
    private bool ShouldSerializetakeData() { return takeDataSpecified; }
    private void ResettakeData() { takeDataSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reuses the names totalScore, id and activeData from CmdActiveInfoRes, but here all three are
  /// single optional scalars rather than lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActiveScoreUpdateNtf")]
  public class CmdActiveScoreUpdateNtf : global::ProtoBuf.IExtensible {
    private uint? _totalScore;
    private uint? _id;
    private uint? _activeData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalScore
    {
      get { return _totalScore ?? default(uint); }
      set { _totalScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalScoreSpecified {
      get { return _totalScore != null; }
      set {
        if (value == (_totalScore == null))
          _totalScore = value ? this.totalScore : (uint?)null;    
      }
    }
    private bool ShouldSerializetotalScore() { return totalScoreSpecified; }
    private void ResettotalScore() { totalScoreSpecified = false; }

    /// <summary>
    /// The field number and type match the repeated id in CmdActiveInfoRes, but this one is
    /// singular, so a second id in the bytes replaces the first instead of being added.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id ?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (uint?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// Field 3, tag 0x18. An explicit 0 stays present and is written, unlike an unset field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activeData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint activeData
    {
      get { return _activeData ?? default(uint); }
      set { _activeData = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool activeDataSpecified {
      get { return _activeData != null; }
      set {
        if (value == (_activeData == null))
          _activeData = value ? this.activeData : (uint?)null;    
      }
    }
    private bool ShouldSerializeactiveData() { return activeDataSpecified; }
    private void ResetactiveData() { activeDataSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A one-field request: index in field 1. Leaving indexSpecified false sends an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActiveTakeAwardReq")]
  public class CmdActiveTakeAwardReq : global::ProtoBuf.IExtensible {
    private uint? _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      // An unset index reads as 0, which is indistinguishable from an index of 0 without checking
      // indexSpecified.
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified {
      get { return _index != null; }
      set {
        if (value == (_index == null))
          _index = value ? this.index : (uint?)null;    
      }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only takeData, as field 1 here rather than the field 4 it uses in CmdActiveInfoRes, so
  /// the two messages are not interchangeable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActiveTakeAwardRes")]
  public class CmdActiveTakeAwardRes : global::ProtoBuf.IExtensible {
    private uint? _takeData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"takeData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeData
    {
      get { return _takeData ?? default(uint); }
      set { _takeData = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeDataSpecified {
      get { return _takeData != null; }
      set {
        // The guard skips the write when presence is already what was asked, so assigning true
        // again keeps the current number.
        if (value == (_takeData == null))
          _takeData = value ? this.takeData : (uint?)null;    
      }
    }
    private bool ShouldSerializetakeData() { return takeDataSpecified; }
    private void ResettakeData() { takeDataSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
