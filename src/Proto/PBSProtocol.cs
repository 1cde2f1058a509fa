/*
 * Defines protobuf-net message contracts for nearby teams and for team requests and notifications.
 * NearTeamMem records sit in NearTeam.mems, and NearTeam records sit in
 * CmdTeamRefreshNearTeamRes.teams; the other classes each carry one record, one name or a few
 * filter values. Each optional scalar is held in a nullable or reference backing field, so "never
 * set" can be told apart from zero. The public getter hides that difference by returning the type
 * default, while the paired Specified property and the ShouldSerialize and Reset methods expose
 * it. Repeated fields are read-only lists that the serializer fills in place, and every class
 * keeps an extension object for fields it does not recognise.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NearTeamMem")]
  public partial class NearTeamMem : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The public parameterless constructor lets the serializer create an empty instance before
    /// filling its fields, and every optional field starts out unset.
    /// </summary>
    public NearTeamMem() {}
    
    /// <summary>
    /// The name is kept as raw bytes, and converting it to text is left to callers. Null means the
    /// field is absent, but an empty array counts as present and is written as a zero-length field.
    /// </summary>
    private byte[] _name;
    /// <summary>
    /// The number 1 is the wire tag. The number, not the Name string, identifies the field in the
    /// encoded data, so renumbering breaks compatibility with data written under the old tag. The
    /// Default format writes a byte array length-prefixed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      // The null-coalescing here changes nothing: the getter returns the backing field, which is
      // null when the name was never set or was cleared.
      get { return _name ?? (byte[])null; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (byte[])null; }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerializeX by naming convention and skips writing the field when it
    /// returns false. ResetX follows the same convention and puts the field back to unset.
    /// </summary>
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// The field is nullable so that an explicit level of 0 is still written, while a level never
    /// assigned is left out of the output.
    /// </summary>
    private uint? _level;
    /// <summary>
    /// With TwosComplement an unsigned value is written as a plain varint. For example, 300 takes
    /// two bytes and 5 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      // The getter returns 0 both for an unset level and for an explicit 0, so check
      // levelSpecified to tell the two apart.
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      // The setter acts only when the requested state differs from the current one. For example,
      // levelSpecified = true on an unset field stores this.level, which is 0, so the field
      // becomes present with value 0. Setting false on a level of 5 nulls it, and setting true
      // while it already holds 5 leaves 5 in place.
      set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    private int? _occ;
    /// <summary>
    /// occ is a signed int written as TwosComplement, so a non-negative value uses the usual short
    /// varint, while any negative value is sign-extended and always takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int occ
    {
      get { return _occ ?? default(int); }
      set { _occ = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occSpecified
    {
      get { return _occ != null; }
      set { if (value == (_occ == null)) _occ = value ? this.occ : (int?)null; }
    }
    private bool ShouldSerializeocc() { return occSpecified; }
    private void Resetocc() { occSpecified = false; }

    /// <summary>
    /// roleId spans the full 64-bit unsigned range, and as a varint a large value can take up to
    /// ten bytes.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private int? _headIcon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      // As with occ, the getter returns 0 when headIcon is unset, so 0 cannot be told apart from
      // absent without headIconSpecified.
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified
    {
      get { return _headIcon != null; }
      set { if (value == (_headIcon == null)) _headIcon = value ? this.headIcon : (int?)null; }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    /// <summary>
    /// The extension object stays null until Extensible.GetExtensionObject is asked with
    /// createIfMissing set to true. It then holds any unrecognised fields read from the wire so
    /// they can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The interface is implemented explicitly, so this method is reached only through an
    /// IExtensible reference and not on the class surface.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NearTeam")]
  public partial class NearTeam : global::ProtoBuf.IExtensible
  {
    
    public NearTeam() {}
    
    /// <summary>
    /// Tags here are numbered within NearTeam alone, so teamId reuses tag 1 without any clash with
    /// NearTeamMem.name.
    /// </summary>
    private uint? _teamId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint teamId
    {
      get { return _teamId ?? default(uint); }
      set { _teamId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool teamIdSpecified
    {
      get { return _teamId != null; }
      set { if (value == (_teamId == null)) _teamId = value ? this.teamId : (uint?)null; }
    }
    private bool ShouldSerializeteamId() { return teamIdSpecified; }
    private void ResetteamId() { teamIdSpecified = false; }

    private ulong? _leaderId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong leaderId
    {
      get { return _leaderId ?? default(ulong); }
      set { _leaderId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderIdSpecified
    {
      get { return _leaderId != null; }
      set { if (value == (_leaderId == null)) _leaderId = value ? this.leaderId : (ulong?)null; }
    }
    private bool ShouldSerializeleaderId() { return leaderIdSpecified; }
    private void ResetleaderId() { leaderIdSpecified = false; }

    /// <summary>
    /// leaderName follows the same byte-array rule as NearTeamMem.name: null means absent, and an
    /// empty array is still written.
    /// </summary>
    private byte[] _leaderName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] leaderName
    {
      get { return _leaderName ?? (byte[])null; }
      set { _leaderName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderNameSpecified
    {
      get { return _leaderName != null; }
      set { if (value == (_leaderName == null)) _leaderName = value ? this.leaderName : (byte[])null; }
    }
    private bool ShouldSerializeleaderName() { return leaderNameSpecified; }
    private void ResetleaderName() { leaderNameSpecified = false; }

    private uint? _leaderLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leaderLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint leaderLevel
    {
      get { return _leaderLevel ?? default(uint); }
      set { _leaderLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderLevelSpecified
    {
      get { return _leaderLevel != null; }
      set { if (value == (_leaderLevel == null)) _leaderLevel = value ? this.leaderLevel : (uint?)null; }
    }
    private bool ShouldSerializeleaderLevel() { return leaderLevelSpecified; }
    private void ResetleaderLevel() { leaderLevelSpecified = false; }

    private uint? _leaderPower;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leaderPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint leaderPower
    {
      get { return _leaderPower ?? default(uint); }
      set { _leaderPower = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderPowerSpecified
    {
      get { return _leaderPower != null; }
      set { if (value == (_leaderPower == null)) _leaderPower = value ? this.leaderPower : (uint?)null; }
    }
    private bool ShouldSerializeleaderPower() { return leaderPowerSpecified; }
    private void ResetleaderPower() { leaderPowerSpecified = false; }

    /// <summary>
    /// leaderOccupation is signed, so a negative value costs ten bytes on the wire, just as with
    /// NearTeamMem.occ.
    /// </summary>
    private int? _leaderOccupation;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"leaderOccupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leaderOccupation
    {
      get { return _leaderOccupation ?? default(int); }
      set { _leaderOccupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderOccupationSpecified
    {
      get { return _leaderOccupation != null; }
      set { if (value == (_leaderOccupation == null)) _leaderOccupation = value ? this.leaderOccupation : (int?)null; }
    }
    private bool ShouldSerializeleaderOccupation() { return leaderOccupationSpecified; }
    private void ResetleaderOccupation() { leaderOccupationSpecified = false; }

    /// <summary>
    /// memberNum is a separate field from mems, and nothing in this class keeps it equal to
    /// mems.Count. Each side must set both if they are meant to agree.
    /// </summary>
    private uint? _memberNum;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"memberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint memberNum
    {
      get { return _memberNum ?? default(uint); }
      set { _memberNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool memberNumSpecified
    {
      get { return _memberNum != null; }
      set { if (value == (_memberNum == null)) _memberNum = value ? this.memberNum : (uint?)null; }
    }
    private bool ShouldSerializememberNum() { return memberNumSpecified; }
    private void ResetmemberNum() { memberNumSpecified = false; }

    private uint? _target;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint target
    {
      get { return _target ?? default(uint); }
      set { _target = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetSpecified
    {
      get { return _target != null; }
      set { if (value == (_target == null)) _target = value ? this.target : (uint?)null; }
    }
    private bool ShouldSerializetarget() { return targetSpecified; }
    private void Resettarget() { targetSpecified = false; }

    /// <summary>
    /// Nothing in this class checks that lowlvl is at most highlvl. Either bound can also be unset
    /// on its own, which the getter reports as 0.
    /// </summary>
    private uint? _lowlvl;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"lowlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lowlvl
    {
      get { return _lowlvl ?? default(uint); }
      set { _lowlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lowlvlSpecified
    {
      get { return _lowlvl != null; }
      set { if (value == (_lowlvl == null)) _lowlvl = value ? this.lowlvl : (uint?)null; }
    }
    private bool ShouldSerializelowlvl() { return lowlvlSpecified; }
    private void Resetlowlvl() { lowlvlSpecified = false; }

    private uint? _highlvl;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"highlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint highlvl
    {
      get { return _highlvl ?? default(uint); }
      set { _highlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool highlvlSpecified
    {
      get { return _highlvl != null; }
      set { if (value == (_highlvl == null)) _highlvl = value ? this.highlvl : (uint?)null; }
    }
    private bool ShouldSerializehighlvl() { return highlvlSpecified; }
    private void Resethighlvl() { highlvlSpecified = false; }

    /// <summary>
    /// The list is created with the instance and has no setter, so deserializing appends entries to
    /// it, and callers change it through Add or Clear rather than by replacing it. Each entry is
    /// written as a nested, length-prefixed NearTeamMem under tag 11. An empty list writes nothing,
    /// so there is no Specified flag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.NearTeamMem> _mems = new global::System.Collections.Generic.List<global::Proto.NearTeamMem>();
    [global::ProtoBuf.ProtoMember(11, Name=@"mems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.NearTeamMem> mems
    {
      get { return _mems; }
    }

    /// <summary>
    /// Tag 12 follows the repeated tag 11. Because fields are matched by number, not by position in
    /// this class, adding later tags here keeps older data readable.
    /// </summary>
    private int? _leaderHeadIcon;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"leaderHeadIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leaderHeadIcon
    {
      get { return _leaderHeadIcon ?? default(int); }
      set { _leaderHeadIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderHeadIconSpecified
    {
      get { return _leaderHeadIcon != null; }
      set { if (value == (_leaderHeadIcon == null)) _leaderHeadIcon = value ? this.leaderHeadIcon : (int?)null; }
    }
    private bool ShouldSerializeleaderHeadIcon() { return leaderHeadIconSpecified; }
    private void ResetleaderHeadIcon() { leaderHeadIconSpecified = false; }

    /// <summary>
    /// As in NearTeamMem, this holds unrecognised NearTeam fields once it is created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamRefreshNearTeamRes")]
  public partial class CmdTeamRefreshNearTeamRes : global::ProtoBuf.IExtensible
  {
    
    public CmdTeamRefreshNearTeamRes() {}
    
    /// <summary>
    /// teams is the only field of this response. Reading into an instance that already holds teams
    /// appends the decoded ones after them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.NearTeam> _teams = new global::System.Collections.Generic.List<global::Proto.NearTeam>();
    [global::ProtoBuf.ProtoMember(1, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.NearTeam> teams
    {
      get { return _teams; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamRefreshNearPlayersRes")]
  public partial class CmdTeamRefreshNearPlayersRes : global::ProtoBuf.IExtensible
  {
    
    public CmdTeamRefreshNearPlayersRes() {}
    
    /// <summary>
    /// players holds TeamMember records, whose contract is declared elsewhere in the Proto
    /// namespace. Like teams, the list is filled in place and starts empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.TeamMember> _players = new global::System.Collections.Generic.List<global::Proto.TeamMember>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.TeamMember> players
    {
      get { return _players; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamUpdateTeamMemStatusNtf")]
  public partial class CmdTeamUpdateTeamMemStatusNtf : global::ProtoBuf.IExtensible
  {
    
    public CmdTeamUpdateTeamMemStatusNtf() {}
    
    /// <summary>
    /// mem is a reference to a nested message, so no nullable wrapper or Specified flag is needed:
    /// null leaves the field out of the output.
    /// </summary>
    private global::Proto.TeamMember _mem;
    /// <summary>
    /// The DefaultValue of null marks null as the default, so a missing mem is neither written nor
    /// set on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Proto.TeamMember))]
    public global::Proto.TeamMember mem
    {
      get { return _mem; }
      set { _mem = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamResponseInviteToTeamNtf")]
  public partial class CmdTeamResponseInviteToTeamNtf : global::ProtoBuf.IExtensible
  {
    
    public CmdTeamResponseInviteToTeamNtf() {}
    
    /// <summary>
    /// This notification carries only a name, stored as raw bytes with the same null-means-absent
    /// rule as the other name fields.
    /// </summary>
    private byte[] _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name ?? (byte[])null; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (byte[])null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamChangeTeamInfoReq")]
  public partial class CmdTeamChangeTeamInfoReq : global::ProtoBuf.IExtensible
  {
    
    public CmdTeamChangeTeamInfoReq() {}
    
    /// <summary>
    /// This request reuses the names target, lowlvl and highlvl from NearTeam but numbers them 1 to
    /// 3 instead of 8 to 10. The two messages are encoded independently, so their tags must not be
    /// mixed.
    /// </summary>
    private uint? _target;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint target
    {
      get { return _target ?? default(uint); }
      set { _target = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetSpecified
    {
      get { return _target != null; }
      // As with the other Specified setters, setting targetSpecified to true on an unset request
      // stores 0, so the request then carries an explicit target of 0.
      set { if (value == (_target == null)) _target = value ? this.target : (uint?)null; }
    }
    private bool ShouldSerializetarget() { return targetSpecified; }
    private void Resettarget() { targetSpecified = false; }

    private uint? _lowlvl;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lowlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lowlvl
    {
      get { return _lowlvl ?? default(uint); }
      set { _lowlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lowlvlSpecified
    {
      get { return _lowlvl != null; }
      set { if (value == (_lowlvl == null)) _lowlvl = value ? this.lowlvl : (uint?)null; }
    }
    private bool ShouldSerializelowlvl() { return lowlvlSpecified; }
    private void Resetlowlvl() { lowlvlSpecified = false; }

    private uint? _highlvl;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"highlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint highlvl
    {
      get { return _highlvl ?? default(uint); }
      set { _highlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool highlvlSpecified
    {
      get { return _highlvl != null; }
      // highlvlSpecified lets a sender leave the upper bound out entirely instead of sending 0. On
      // the decoding side, highlvlSpecified is false if the bound was never sent.
      set { if (value == (_highlvl == null)) _highlvl = value ? this.highlvl : (uint?)null; }
    }
    private bool ShouldSerializehighlvl() { return highlvlSpecified; }
    private void Resethighlvl() { highlvlSpecified = false; }

    /// <summary>
    /// The extension storage works as in the other messages, keeping unrecognised request fields
    /// when the serializer asks for it to be created.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
