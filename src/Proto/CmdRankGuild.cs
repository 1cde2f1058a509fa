/*
 * Defines the protobuf-net contract for one guild entry: two names as raw bytes and two optional
 * unsigned counters. Presence of each field is tracked by a null or nullable backing value.
 * Specified properties expose it, and the serializer checks it through the ShouldSerialize methods
 * before writing each field.
 */
namespace Proto {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdRankGuild")]
  public partial class CmdRankGuild : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No decoding happens here. Null means field 1 is absent, while an empty array still counts as
    /// present and is written as a zero-length field.
    /// </summary>
    private byte[] _guildName;
    private byte[] _leaderName;
    private uint? _attendNum;
    private uint? _score;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName ?? null; }
      set { _guildName = value; }
    }
    /// <summary>
    /// XmlIgnore is the short form of the XmlIgnoreAttribute spelled out further down; both name
    /// the same attribute.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified { get { return _guildName != null; } set { if (value == (_guildName == null)) _guildName = value ? this.guildName : (byte[]) null; } }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] leaderName
    {
      get { return _leaderName ?? null; }
      set { _leaderName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderNameSpecified { get { return _leaderName != null; } set { if (value == (_leaderName == null)) _leaderName = value ? this.leaderName : (byte[]) null;  } }
    private bool ShouldSerializeleaderName() { return leaderNameSpecified; }
    private void ResetleaderName() { leaderNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attendNum
    {
      get { return _attendNum ?? default(uint); }
      set { _attendNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool attendNumSpecified
    {
      get { return _attendNum != null; }
      set { if (value == (_attendNum == null)) _attendNum = value ? this.attendNum : (uint?)null; }
    }
    private bool ShouldSerializeattendNum() { return attendNumSpecified; }
    private void ResetattendNum() { attendNumSpecified = false; }

    /// <summary>
    /// With score explicitly set to 0, scoreSpecified is true and the field is written as the bytes
    /// 20 00, which are the tag for field 4 followed by a zero varint. Left unset, nothing is
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint score
    {
      get { return _score ?? default(uint); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get { return _score != null; }
      set { if (value == (_score == null)) _score = value ? this.score : (uint?)null; }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    /// <summary>
    /// Holds any field outside 1 to 4 that arrives on the wire, so that data is written back out
    /// when the object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
