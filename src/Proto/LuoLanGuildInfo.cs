/*
 * Wraps a uint guildFlag and a byte-array guildName as protobuf-net fields 1 and 2, each written
 * only when set.
 */
namespace Proto {
  /// <summary>
  /// A guild of the LuoLan city war: its flag and name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanGuildInfo")]
  public class LuoLanGuildInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A uint, so a flag from 0 to 127 takes one byte after the key, and no negative value can be
    /// stored.
    /// </summary>
    private uint? _guildFlag;
    private byte[] _guildName;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildFlag
    {
      get { return _guildFlag ?? default(uint); }
      set { _guildFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildFlagSpecified {
      get { return _guildFlag != null; }
      set {
        // Acts only when the state changes: setting true on an unset flag stores 0, and setting
        // false clears it.
        if (value == (_guildFlag == null))
          _guildFlag = value ? this.guildFlag : (uint?)null;
      }
    }
    private bool ShouldSerializeguildFlag() { return guildFlagSpecified; }
    private void ResetguildFlag() { guildFlagSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      // Null means unset. An empty array is non-null, so it is still written, as a zero-length
      // field.
      get { return _guildName != null; }
      set {
        // If guildName is null, setting true reassigns the same null and changes nothing.
        if (value == (_guildName == null))
          _guildName = value ? this.guildName : null;
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
