/*
 * Defines protobuf-net message contracts: request messages, some with no mapped fields, and
 * response messages carrying attack records, ranking lists and several unsigned counters. Each
 * optional scalar keeps a nullable backing field so an absent value can be told apart from 0. The
 * public property hides that by returning 0, while the matching Specified, ShouldSerialize and
 * Reset members report and control presence for the serializer. Repeated fields are read-only
 * lists that protobuf-net fills in place. Every message also keeps an extension object for field
 * numbers it does not map.
 */
namespace Proto {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AttackInfo")]
  public partial class AttackInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Names travel as raw bytes, and no text decoding happens in this class, so any encoding is up
    /// to the code that reads or fills them.
    /// </summary>
    private byte[] _attackerName;
    private byte[] _defenderName;
    /// <summary>
    /// Nullable so that a message without field 3 can be told apart from one that sent 0.
    /// </summary>
    private uint? _score;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attackerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] attackerName
    {
      // Returns null when field 1 was neither assigned nor read from the stream.
      get { return _attackerName ?? null; }
      set { _attackerName = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this presence flag out of XML serialization and property
    /// grids, so only the bytes themselves show up there.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool attackerNameSpecified { get { return _attackerName != null; } set { if (value == (_attackerName == null)) _attackerName = value ? this.attackerName : (byte[]) null; } }
    /// <summary>
    /// protobuf-net calls ShouldSerialize&lt;Member&gt; before writing, so a null name is skipped
    /// entirely rather than written as an empty field.
    /// </summary>
    private bool ShouldSerializeattackerName() { return attackerNameSpecified; }
    /// <summary>
    /// Reset&lt;Member&gt; is the other half of the protobuf-net convention; clearing presence sets
    /// the backing array to null.
    /// </summary>
    private void ResetattackerName() { attackerNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] defenderName
    {
      get { return _defenderName ?? null; }
      // Stores the caller's array reference as is, so later edits to that array's bytes appear in
      // the next serialization.
      set { _defenderName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool defenderNameSpecified { get { return _defenderName != null; } set { if (value == (_defenderName == null)) _defenderName = value ? this.defenderName : (byte[]) null; } }
    private bool ShouldSerializedefenderName() { return defenderNameSpecified; }
    private void ResetdefenderName() { defenderNameSpecified = false; }

    /// <summary>
    /// TwosComplement on a uint writes a plain varint; for example, a score of 300 is encoded as
    /// the bytes AC 02 after the field tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint score
    {
      // An absent score reads as 0, so code that must tell "sent 0" from "not sent" checks
      // scoreSpecified instead.
      get { return _score ?? default(uint); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get { return _score != null; }
      // Acts only when the flag changes. Setting true on an absent value stores 0, the getter's
      // default, and setting false on a present value clears it. Setting the current state again
      // leaves the value alone, so a score of 7 stays 7 after scoreSpecified = true.
      set { if (value == (_score == null)) _score = value ? this.score : (uint?)null; }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    /// <summary>
    /// Holder for fields the contract does not map, created only on demand, so that such fields
    /// survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to protobuf-net; with createIfMissing false it returns null when no extension data
    /// has been stored yet.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdKDBossInfoReq")]
  public partial class CmdKDBossInfoReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no mapped members, so it encodes to zero bytes unless extension data was captured; any
    /// incoming field lands in this extension object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdKDBossInfoRes")]
  public partial class CmdKDBossInfoRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and created up front, so rankRoles is never null. protobuf-net adds decoded items
    /// to this same list, and an empty list writes nothing for field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CmdRankRole> _rankRoles = new global::System.Collections.Generic.List<CmdRankRole>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rankRoles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CmdRankRole> rankRoles
    {
      get { return _rankRoles; }
    }

    /// <summary>
    /// Numbered 3 because no member here uses field 2; a field 2 arriving on the wire is kept in
    /// the extension object, not in a property.
    /// </summary>
    private uint? _myRank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myRank
    {
      get { return _myRank ?? default(uint); }
      set { _myRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool myRankSpecified
    {
      get { return _myRank != null; }
      set { if (value == (_myRank == null)) _myRank = value ? this.myRank : (uint?)null; }
    }
    private bool ShouldSerializemyRank() { return myRankSpecified; }
    private void ResetmyRank() { myRankSpecified = false; }

    private uint? _myScore;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myScore
    {
      get { return _myScore ?? default(uint); }
      set { _myScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool myScoreSpecified
    {
      get { return _myScore != null; }
      set { if (value == (_myScore == null)) _myScore = value ? this.myScore : (uint?)null; }
    }
    private bool ShouldSerializemyScore() { return myScoreSpecified; }
    private void ResetmyScore() { myScoreSpecified = false; }

    private uint? _myGuildRank;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myGuildRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myGuildRank
    {
      get { return _myGuildRank ?? default(uint); }
      set { _myGuildRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool myGuildRankSpecified
    {
      get { return _myGuildRank != null; }
      set { if (value == (_myGuildRank == null)) _myGuildRank = value ? this.myGuildRank : (uint?)null; }
    }
    private bool ShouldSerializemyGuildRank() { return myGuildRankSpecified; }
    private void ResetmyGuildRank() { myGuildRankSpecified = false; }

    private uint? _myGuildScore;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"myGuildScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myGuildScore
    {
      get { return _myGuildScore ?? default(uint); }
      set { _myGuildScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool myGuildScoreSpecified
    {
      get { return _myGuildScore != null; }
      set { if (value == (_myGuildScore == null)) _myGuildScore = value ? this.myGuildScore : (uint?)null; }
    }
    private bool ShouldSerializemyGuildScore() { return myGuildScoreSpecified; }
    private void ResetmyGuildScore() { myGuildScoreSpecified = false; }

    /// <summary>
    /// Fields 3 to 7 are independent optional values, so a response can carry myGuildScore while
    /// myGuildRank stays unset and reads 0.
    /// </summary>
    private uint? _myGuildAttendNum;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"myGuildAttendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myGuildAttendNum
    {
      get { return _myGuildAttendNum ?? default(uint); }
      set { _myGuildAttendNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool myGuildAttendNumSpecified
    {
      get { return _myGuildAttendNum != null; }
      set { if (value == (_myGuildAttendNum == null)) _myGuildAttendNum = value ? this.myGuildAttendNum : (uint?)null; }
    }
    private bool ShouldSerializemyGuildAttendNum() { return myGuildAttendNumSpecified; }
    private void ResetmyGuildAttendNum() { myGuildAttendNumSpecified = false; }

    /// <summary>
    /// worldChannel and selfChannel share the AttackInfo type but use separate lists and field
    /// numbers 8 and 9, so decoding never mixes records between them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttackInfo> _worldChannel = new global::System.Collections.Generic.List<AttackInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"worldChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttackInfo> worldChannel
    {
      get { return _worldChannel; }
    }

    private readonly global::System.Collections.Generic.List<AttackInfo> _selfChannel = new global::System.Collections.Generic.List<AttackInfo>();
    [global::ProtoBuf.ProtoMember(9, Name=@"selfChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttackInfo> selfChannel
    {
      get { return _selfChannel; }
    }

    /// <summary>
    /// Unsigned 32-bit, so the value ranges from 0 to 4294967295; when absent it reads as 0 like
    /// the other scalars.
    /// </summary>
    private uint? _bossCreateTime;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"bossCreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bossCreateTime
    {
      get { return _bossCreateTime ?? default(uint); }
      set { _bossCreateTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool bossCreateTimeSpecified
    {
      get { return _bossCreateTime != null; }
      set { if (value == (_bossCreateTime == null)) _bossCreateTime = value ? this.bossCreateTime : (uint?)null; }
    }
    private bool ShouldSerializebossCreateTime() { return bossCreateTimeSpecified; }
    private void ResetbossCreateTime() { bossCreateTimeSpecified = false; }

    /// <summary>
    /// attackBossCdEnd and attackRoleCdEnd are fields 11 and 12. Either may be present without the
    /// other, and each is checked through its own Specified flag.
    /// </summary>
    private uint? _attackBossCdEnd;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"attackBossCdEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackBossCdEnd
    {
      get { return _attackBossCdEnd ?? default(uint); }
      set { _attackBossCdEnd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool attackBossCdEndSpecified
    {
      get { return _attackBossCdEnd != null; }
      set { if (value == (_attackBossCdEnd == null)) _attackBossCdEnd = value ? this.attackBossCdEnd : (uint?)null; }
    }
    private bool ShouldSerializeattackBossCdEnd() { return attackBossCdEndSpecified; }
    private void ResetattackBossCdEnd() { attackBossCdEndSpecified = false; }

    private uint? _attackRoleCdEnd;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"attackRoleCdEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackRoleCdEnd
    {
      get { return _attackRoleCdEnd ?? default(uint); }
      set { _attackRoleCdEnd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool attackRoleCdEndSpecified
    {
      get { return _attackRoleCdEnd != null; }
      set { if (value == (_attackRoleCdEnd == null)) _attackRoleCdEnd = value ? this.attackRoleCdEnd : (uint?)null; }
    }
    private bool ShouldSerializeattackRoleCdEnd() { return attackRoleCdEndSpecified; }
    private void ResetattackRoleCdEnd() { attackRoleCdEndSpecified = false; }

    /// <summary>
    /// Also receives field 2 and any other unmapped number; none of the setters here touch it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdKDBossWorldAttackInfoReq")]
  public partial class CmdKDBossWorldAttackInfoReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries nothing mapped, so an empty instance encodes to an empty byte sequence.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdKDBossWorldAttackInfoRes")]
  public partial class CmdKDBossWorldAttackInfoRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The only mapped content; a response with no records decodes to an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttackInfo> _infos = new global::System.Collections.Generic.List<AttackInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttackInfo> infos
    {
      get { return _infos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdKDBossRankInfoReq")]
  public partial class CmdKDBossRankInfoReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional selector sent as field 1. Left unset, it is omitted from the wire, and the reader
    /// then sees typeSpecified false and type 0.
    /// </summary>
    private uint? _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (uint?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdKDBossRankInfoRes")]
  public partial class CmdKDBossRankInfoRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Uses the same name and field number 1 as the request's selector, so a received value can be
    /// copied across unchanged.
    /// </summary>
    private uint? _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (uint?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// rankRoles (field 2) and rankGuilds (field 3) are separate lists, and nothing here ties
    /// either list's contents to type.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CmdRankRole> _rankRoles = new global::System.Collections.Generic.List<CmdRankRole>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rankRoles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CmdRankRole> rankRoles
    {
      get { return _rankRoles; }
    }

    private readonly global::System.Collections.Generic.List<CmdRankGuild> _rankGuilds = new global::System.Collections.Generic.List<CmdRankGuild>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rankGuilds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CmdRankGuild> rankGuilds
    {
      get { return _rankGuilds; }
    }

    /// <summary>
    /// guildScore, guildRank, attendNum and myrank follow the same nullable pattern at numbers 4 to
    /// 7; each one that is left unset reads 0 and is not written.
    /// </summary>
    private uint? _guildScore;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildScore
    {
      get { return _guildScore ?? default(uint); }
      set { _guildScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildScoreSpecified
    {
      get { return _guildScore != null; }
      set { if (value == (_guildScore == null)) _guildScore = value ? this.guildScore : (uint?)null; }
    }
    private bool ShouldSerializeguildScore() { return guildScoreSpecified; }
    private void ResetguildScore() { guildScoreSpecified = false; }

    private uint? _guildRank;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guildRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildRank
    {
      get { return _guildRank ?? default(uint); }
      set { _guildRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildRankSpecified
    {
      get { return _guildRank != null; }
      set { if (value == (_guildRank == null)) _guildRank = value ? this.guildRank : (uint?)null; }
    }
    private bool ShouldSerializeguildRank() { return guildRankSpecified; }
    private void ResetguildRank() { guildRankSpecified = false; }

    private uint? _attendNum;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// The encoded bytes depend only on the number 7, so renaming this property does not change
    /// them; the Name string is used for schema naming.
    /// </summary>
    private uint? _myrank;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"myrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myrank
    {
      get { return _myrank ?? default(uint); }
      set { _myrank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool myrankSpecified
    {
      get { return _myrank != null; }
      set { if (value == (_myrank == null)) _myrank = value ? this.myrank : (uint?)null; }
    }
    private bool ShouldSerializemyrank() { return myrankSpecified; }
    private void Resetmyrank() { myrankSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
