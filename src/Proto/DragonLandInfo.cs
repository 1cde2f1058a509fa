/*
 * A protobuf-net contract with an optional unsigned mapId and two repeated int lists. A Specified
 * property tracks whether mapId was set. Each list is serialized as an independent repeated field.
 */
namespace Proto {
  /// <summary>
  /// The dragon-land NPCs of one map (horse capture): each NPC id with how many there are.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DragonLandInfo")]
  public class DragonLandInfo : global::ProtoBuf.IExtensible {
    private uint? _mapId;
    private readonly global::System.Collections.Generic.List<int> _npcInfoId = new global::System.Collections.Generic.List<int>();
    private readonly global::System.Collections.Generic.List<int> _npcNum = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mapId
    {
      get { return _mapId ?? default(uint); }
      set { _mapId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified {
      get { return _mapId != null; }
      set {
        // Acts only when presence would flip; setting true on an unset mapId stores 0 explicitly
        // so it gets written.
        if (value == (_mapId == null))
          _mapId = value ? this.mapId : (uint?)null;
      }
    }
    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; }

    /// <summary>
    /// Not packed, so each element carries its own tag 0x10, and three values write three tag-value
    /// pairs. A negative value takes ten bytes. The two lists are separate fields, so this class
    /// itself does not tie their lengths together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"npcInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> npcInfoId
    {
      get { return _npcInfoId; }
    }

    /// <summary>
    /// Tag byte 0x18 for each element; reading appends to this existing readonly list instead of
    /// replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"npcNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> npcNum
    {
      get { return _npcNum; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
