/*
 * Pairs an unsigned 32-bit type code with an unsigned 64-bit number as a protobuf-net message.
 * Each has a nullable backing field, so an unset value reads as 0 but is left off the wire. The
 * Specified properties let callers test or clear presence.
 */
namespace DB {
  using System;
  using global::System.Runtime.InteropServices;
  using pb = global::ProtoBuf;
  
	
  [global::System.Serializable, pb::ProtoContract(Name="MiscIdEntry")]
  public class MiscIdEntry : pb::IExtensible
  {
    private uint? _MiscIdType;
    [pb::ProtoMember(1, IsRequired = false, Name="MiscIdType", DataFormat = pb::DataFormat.TwosComplement)]
    public uint MiscIdType
    {
      get { return this._MiscIdType ?? default(uint); }
      set { this._MiscIdType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool MiscIdTypeSpecified
    {
      get { return this._MiscIdType != null; }
      set
      {
        // Does nothing when presence already matches; turning presence on for an unset field
        // stores 0, and turning it off drops the value.
        if (value == (this._MiscIdType == null))
          this._MiscIdType = value ? this.MiscIdType : (uint?)null;
      }
    }
    private bool ShouldSerializeMiscIdType() { return this.MiscIdTypeSpecified; }
    private void ResetMiscIdType() { this.MiscIdTypeSpecified = false; }

    private ulong? _MiscIdNum;
    /// <summary>
    /// TwosComplement on a ulong writes a plain varint, so small numbers stay short but values of
    /// 2^63 and above take the full 10 bytes.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = false, Name="MiscIdNum", DataFormat = pb::DataFormat.TwosComplement)]
    public ulong MiscIdNum
    {
      get { return this._MiscIdNum ?? default(ulong); }
      set { this._MiscIdNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool MiscIdNumSpecified
    {
      get { return this._MiscIdNum != null; }
      set
      {
        if (value == (this._MiscIdNum == null))
          this._MiscIdNum = value ? this.MiscIdNum : (ulong?)null;
      }
    }
    private bool ShouldSerializeMiscIdNum() { return this.MiscIdNumSpecified; }
    private void ResetMiscIdNum() { this.MiscIdNumSpecified = false; }
    private pb::IExtension extensionObject;
    /// <summary>
    /// Keeps tags this class does not map, so they survive a re-serialize.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
