/*
 * Carries one player entry as a protobuf-net message: two names as raw bytes and four unsigned
 * integers, each optional and tracked as present or absent by its own backing field. An absent
 * integer reads as 0 and an absent name reads as null, so a caller that must tell a real zero from
 * a missing one checks the matching Specified flag. The Specified, ShouldSerialize and Reset
 * members all route through the backing field. The extension store keeps fields this class does
 * not declare.
 */
namespace Proto {
  /// <summary>
  /// One player of the LuoLan city war rank.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanRankInfo")]
  public class LuoLanRankInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The names stay as byte arrays. This class decodes no text, so the code that builds or reads
    /// an entry chooses the encoding.
    /// </summary>
    private byte[] _roleName;
    private byte[] _guildName;
    private uint? _guildFlag;
    private uint? _score;
    private uint? _killCount;
    private uint? _maxComboKill;
    /// <summary>
    /// This is a length-delimited field. Tag 1 gives the key (1 &lt;&lt; 3) | 2 = 0x0A, followed by
    /// the byte count and the bytes. A null array is left out entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleNameSpecified {
      get { return _roleName != null; }
      set {
        // Switching to true while the name is null stores that same null, so the flag stays false.
        // Switching to false drops the array reference.
        if (value == (_roleName == null))
          _roleName = value ? this.roleName : null;
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified {
      get { return _guildName != null; }
      set {
        if (value == (_guildName == null))
          _guildName = value ? this.guildName : null;
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildFlag
    {
      // An absent flag reads as 0, the same as a 0 that was sent; guildFlagSpecified separates the
      // two cases.
      get { return _guildFlag ?? default(uint); }
      set { _guildFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildFlagSpecified {
      get { return _guildFlag != null; }
      set {
        if (value == (_guildFlag == null))
          _guildFlag = value ? this.guildFlag : (uint?)null;
      }
    }
    private bool ShouldSerializeguildFlag() { return guildFlagSpecified; }
    private void ResetguildFlag() { guildFlagSpecified = false; }

    /// <summary>
    /// The integers are unsigned varints: a score of 300 encodes as 0xAC 0x02 after key (4 &lt;&lt;
    /// 3) | 0 = 0x20. Nothing here bounds score, killCount or maxComboKill or relates them to each
    /// other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint score
    {
      get { return _score ?? default(uint); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified {
      get { return _score != null; }
      set {
        // An assigned score of 0 counts as specified and is written. Only scoreSpecified = false
        // returns it to absent.
        if (value == (_score == null))
          _score = value ? this.score : (uint?)null;
      }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killCount
    {
      get { return _killCount ?? default(uint); }
      set { _killCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killCountSpecified {
      get { return _killCount != null; }
      set {
        if (value == (_killCount == null))
          _killCount = value ? this.killCount : (uint?)null;
      }
    }
    private bool ShouldSerializekillCount() { return killCountSpecified; }
    private void ResetkillCount() { killCountSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxComboKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxComboKill
    {
      get { return _maxComboKill ?? default(uint); }
      set { _maxComboKill = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxComboKillSpecified {
      get { return _maxComboKill != null; }
      set {
        if (value == (_maxComboKill == null))
          _maxComboKill = value ? this.maxComboKill : (uint?)null;
      }
    }
    private bool ShouldSerializemaxComboKill() { return maxComboKillSpecified; }
    private void ResetmaxComboKill() { maxComboKillSpecified = false; }

    /// <summary>
    /// Holds wire fields that this class has no member for, so an entry that is read and written
    /// again keeps them. The store is created on first request when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
