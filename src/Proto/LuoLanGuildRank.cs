/*
 * Defines one protobuf-net message with five optional fields: four integers and one byte array,
 * each of which can be told apart from zero when absent. Each value sits in a nullable backing
 * field. The public property reads zero when the field is unset, and its Specified flag,
 * ShouldSerialize method and Reset method all read or clear that same field, so they stay in step.
 * protobuf-net writes only the members whose backing field is set, and it keeps unknown wire
 * fields in extensionObject so they survive a read and re-send.
 */
namespace Proto {
  /// <summary>
  /// One guild of the LuoLan sign-up rank: server, guild, battle power and the week it belongs to.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanGuildRank")]
  public class LuoLanGuildRank : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null here means the field was never set or was absent from the decoded message; a stored
    /// zero is a different state and is written to the wire.
    /// </summary>
    private uint? _index;
    private int? _svrid;
    private ulong? _guilid;
    private byte[] _guildname;
    private uint? _battle;
    /// <summary>
    /// Tag 1 with varint encoding gives the key byte (1 &lt;&lt; 3) | 0 = 0x08. Tag numbers must
    /// match the peer's schema, so renumbering breaks decoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified {
      get { return _index != null; }
      set {
        // The setter acts only when the request differs from the current state. Setting true while
        // unset stores this.index, which reads 0 at that moment. Setting false while set stores
        // null. Setting true on an index of 7 keeps the 7.
        if (value == (_index == null))
          _index = value ? this.index : (uint?)null;
      }
    }
    /// <summary>
    /// Serializers and designers look these methods up by name. ShouldSerialize mirrors the
    /// Specified flag, and Reset clears the value through that flag.
    /// </summary>
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"svrid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int svrid
    {
      get { return _svrid ?? default(int); }
      set { _svrid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool svridSpecified {
      get { return _svrid != null; }
      set {
        if (value == (_svrid == null))
          _svrid = value ? this.svrid : (int?)null;
      }
    }
    private bool ShouldSerializesvrid() { return svridSpecified; }
    private void Resetsvrid() { svridSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guilid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guilid
    {
      get { return _guilid ?? default(ulong); }
      set { _guilid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guilidSpecified {
      get { return _guilid != null; }
      set {
        if (value == (_guilid == null))
          _guilid = value ? this.guilid : (ulong?)null;
      }
    }
    private bool ShouldSerializeguilid() { return guilidSpecified; }
    private void Resetguilid() { guilidSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildname
    {
      get { return _guildname; }
      set { _guildname = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildnameSpecified {
      get { return _guildname != null; }
      set {
        // For a byte array the getter returns the same null, so setting true while unset leaves
        // the name unset. Only assigning an array, even an empty one, marks the name as present.
        if (value == (_guildname == null))
          _guildname = value ? this.guildname : null;
      }
    }
    private bool ShouldSerializeguildname() { return guildnameSpecified; }
    private void Resetguildname() { guildnameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint battle
    {
      get { return _battle ?? default(uint); }
      set { _battle = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleSpecified {
      get { return _battle != null; }
      set {
        if (value == (_battle == null))
          _battle = value ? this.battle : (uint?)null;
      }
    }
    private bool ShouldSerializebattle() { return battleSpecified; }
    private void Resetbattle() { battleSpecified = false; }

    /// <summary>
    /// Holds wire fields that this class declares no member for. The store is created on first
    /// request when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
