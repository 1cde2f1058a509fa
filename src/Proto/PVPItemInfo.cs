/*
 * A protobuf-net message holding an unsigned info id and a count; each is optional and reads 0
 * when absent.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPItemInfo")]
  public class PVPItemInfo : global::ProtoBuf.IExtensible {
    private uint? _infoId;
    private uint? _num;
    /// <summary>
    /// Field 1 is encoded as a varint, so ids below 128 take one byte after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        // Only a change of state acts: setting infoIdSpecified on for an unset id stores 0, and
        // setting it off clears it.
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (uint?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint num
    {
      get { return _num ?? default(uint); }
      set { _num = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool numSpecified {
      get { return _num != null; }
      set {
        if (value == (_num == null))
          _num = value ? this.num : (uint?)null;    
      }
    }
    /// <summary>
    /// An unset num is skipped on write, while a num set to 0 is written, so a reader can tell no
    /// count from a count of zero.
    /// </summary>
    private bool ShouldSerializenum() { return numSpecified; }
    private void Resetnum() { numSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
