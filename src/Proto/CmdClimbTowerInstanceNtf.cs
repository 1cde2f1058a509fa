/*
 * Defines two notification contracts for protobuf-net, each carrying a pair of optional unsigned
 * counters. Every field keeps a nullable backing value so that "never set" stays distinct from
 * zero. The public property reads 0 when the field is unset, and the Specified flag reports or
 * toggles presence. ShouldSerialize lets the serializer skip absent fields, and unknown wire
 * fields are kept in extensionObject so they survive a read-then-write round trip.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdClimbTowerInstanceRecordUpdateNtf")]
  public class CmdClimbTowerInstanceRecordUpdateNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was absent on the wire or never assigned; any assignment, including 0,
    /// makes it present and therefore serialized.
    /// </summary>
    private uint? _modeRecord;
    private uint? _tollGateRecord;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modeRecord", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint modeRecord
    {
      get { return _modeRecord ?? default(uint); }
      set { _modeRecord = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool modeRecordSpecified {
      get { return _modeRecord != null; }
      set {
        // Acts only when the requested state differs from the current one. Setting true on an
        // absent field stores the getter's 0 and makes it present; setting false on a present
        // field drops it back to null. Setting true while a value exists keeps that value.
        // Example: with the field unset, setting modeRecordSpecified = true serializes as bytes 08
        // 00.
        if (value == (_modeRecord == null))
          _modeRecord = value ? this.modeRecord : (uint?)null;    
      }
    }
    /// <summary>
    /// protobuf-net consults this before writing field 1, so an unset record is left out of the
    /// message rather than sent as 0.
    /// </summary>
    private bool ShouldSerializemodeRecord() { return modeRecordSpecified; }
    private void ResetmodeRecord() { modeRecordSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tollGateRecord", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tollGateRecord
    {
      get { return _tollGateRecord ?? default(uint); }
      set { _tollGateRecord = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tollGateRecordSpecified {
      get { return _tollGateRecord != null; }
      set {
        if (value == (_tollGateRecord == null))
          _tollGateRecord = value ? this.tollGateRecord : (uint?)null;    
      }
    }
    private bool ShouldSerializetollGateRecord() { return tollGateRecordSpecified; }
    private void ResettollGateRecord() { tollGateRecordSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Creates extension storage on the first request made with createIfMissing true; with false it
    /// returns whatever is already held, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdClimbTowerInstanceTargetUpdateNtf")]
  public class CmdClimbTowerInstanceTargetUpdateNtf : global::ProtoBuf.IExtensible {
    private uint? _remain;
    private uint? _total;
    /// <summary>
    /// Field numbers 1 and 2 are the wire identity, so renumbering or changing the type breaks
    /// decoding on the other end even if the names stay. With TwosComplement a uint is a plain
    /// varint, so remain = 300 is written as 08 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint remain
    {
      get { return _remain ?? default(uint); }
      set { _remain = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool remainSpecified {
      get { return _remain != null; }
      set {
        if (value == (_remain == null))
          _remain = value ? this.remain : (uint?)null;    
      }
    }
    private bool ShouldSerializeremain() { return remainSpecified; }
    private void Resetremain() { remainSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint total
    {
      get { return _total ?? default(uint); }
      set { _total = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalSpecified {
      get { return _total != null; }
      set {
        if (value == (_total == null))
          _total = value ? this.total : (uint?)null;    
      }
    }
    private bool ShouldSerializetotal() { return totalSpecified; }
    private void Resettotal() { totalSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
