/*
 * Defines protobuf-net message contracts for team data: a member record, a whole team that nests a
 * list of members, an empty create request, a create reply carrying one team id, and an invite
 * request carrying a list of role ids. Each optional scalar is held in a nullable backing field,
 * so "never set" and "set to zero" stay distinct. The public property hides this by returning the
 * type's default, while the matching Specified property, ShouldSerialize method and Reset method
 * expose and control presence. protobuf-net calls ShouldSerialize while writing to leave out
 * absent fields, and it assigns the public setters while reading, which marks every field found in
 * the input as present. Every class also keeps an extension store, so fields with tags it does not
 * declare survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
  /// <summary>
  /// One team member as a message of optional fields with tags 1 to 16. A freshly built instance
  /// has nothing set and writes an empty payload, apart from any extension data. The tag numbers,
  /// not the property names, identify fields on the wire, so renumbering or reusing a tag breaks
  /// exchange with peers that use the old numbering.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamMember")]
  public class TeamMember : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means the field was neither assigned nor read from input. This null, not the value 0,
    /// decides whether tag 1 is written.
    /// </summary>
    private ulong? _roleid;
    /// <summary>
    /// TwosComplement on a ulong is a plain base-128 varint. For example, roleid 300 encodes as the
    /// two bytes 0xAC 0x02: the low seven bits 0x2C get the continuation bit, and the remaining
    /// bits give 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleid
    {
      // An unset roleid reads as 0, the same as an explicit 0, so callers that need the difference
      // must check roleidSpecified.
      get { return _roleid ?? default(ulong); }
      set { _roleid = value; }
    }
    /// <summary>
    /// Hidden from XML serialization and property grids, so the presence flag is not emitted or
    /// edited as though it were data.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool roleidSpecified
    {
      get { return _roleid != null; }
      // The assignment runs only when the requested state differs from the current one. On a fresh
      // object, setting this to true stores the getter's 0, so tag 1 is then written as 0. Setting
      // it to false afterwards restores null. Setting it to true while a value is already present
      // keeps that value.
      set
      { if(value == (_roleid==null)) _roleid = value ? this.roleid : default(ulong?);
      }
    }
    /// <summary>
    /// protobuf-net finds this private method by its ShouldSerialize prefix and skips tag 1
    /// whenever it returns false.
    /// </summary>
    private bool ShouldSerializeroleid() { return roleidSpecified; }
    /// <summary>
    /// Found by the Reset naming convention. It returns the field to null, meaning unset, rather
    /// than to 0.
    /// </summary>
    private void Resetroleid() { roleidSpecified = false; }
    
    /// <summary>
    /// Raw bytes with no text encoding applied here, so decoding them is left to whoever reads the
    /// property.
    /// </summary>
    private byte[] _name;
    
    /// <summary>
    /// Written as a length-delimited field: a varint byte count followed by the bytes unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    	public byte[] name
    {
      get { return _name ?? null; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      // For an array field, presence is simply a non-null reference. Assigning any array, even an
      // empty one, makes this true and causes the field to be written. Assigning null removes the
      // field.
      get { return _name != null; }
      set
      { if(value == (_name==null)) _name = value ? this.name : default(byte[]);
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
    private uint? _level;
    /// <summary>
    /// Same presence pattern as roleid, but written as a 32-bit unsigned varint under tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      set
      { if(value == (_level==null)) _level = value ? this.level : default(uint?);
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }
    
    private uint? _occupation;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation ?? default(uint); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified
    {
      get { return _occupation != null; }
      set
      { if(value == (_occupation==null)) _occupation = value ? this.occupation : default(uint?);
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }
    
    private bool? _isOnline;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOnline
    {
      // An unset flag reads as false, the same as an explicit false. isOnlineSpecified tells the
      // two apart, and an explicit false is still written as a one-byte varint 0.
      get { return _isOnline ?? default(bool); }
      set { _isOnline = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool isOnlineSpecified
    {
      get { return _isOnline != null; }
      set
      { if(value == (_isOnline==null)) _isOnline = value ? this.isOnline : default(bool?);
      }
    }
    private bool ShouldSerializeisOnline() { return isOnlineSpecified; }
    private void ResetisOnline() { isOnlineSpecified = false; }
    
    private uint? _pkPoint;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pkPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pkPoint
    {
      get { return _pkPoint ?? default(uint); }
      set { _pkPoint = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool pkPointSpecified
    {
      get { return _pkPoint != null; }
      set
      { if(value == (_pkPoint==null)) _pkPoint = value ? this.pkPoint : default(uint?);
      }
    }
    private bool ShouldSerializepkPoint() { return pkPointSpecified; }
    private void ResetpkPoint() { pkPointSpecified = false; }
    
    private uint? _hp;
    /// <summary>
    /// No code ties hp to maxHp. Either can be set without the other, and an hp above maxHp is
    /// stored and sent as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hp
    {
      get { return _hp ?? default(uint); }
      set { _hp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool hpSpecified
    {
      get { return _hp != null; }
      set
      { if(value == (_hp==null)) _hp = value ? this.hp : default(uint?);
      }
    }
    private bool ShouldSerializehp() { return hpSpecified; }
    private void Resethp() { hpSpecified = false; }
    
    private uint? _maxHp;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxHp
    {
      get { return _maxHp ?? default(uint); }
      set { _maxHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool maxHpSpecified
    {
      get { return _maxHp != null; }
      set
      { if(value == (_maxHp==null)) _maxHp = value ? this.maxHp : default(uint?);
      }
    }
    private bool ShouldSerializemaxHp() { return maxHpSpecified; }
    private void ResetmaxHp() { maxHpSpecified = false; }
    
    private uint? _mapId;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mapId
    {
      get { return _mapId ?? default(uint); }
      set { _mapId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified
    {
      get { return _mapId != null; }
      set
      { if(value == (_mapId==null)) _mapId = value ? this.mapId : default(uint?);
      }
    }
    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; }
    
    private uint? _namcolor;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"namcolor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint namcolor
    {
      get { return _namcolor ?? default(uint); }
      set { _namcolor = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool namcolorSpecified
    {
      get { return _namcolor != null; }
      set
      { if(value == (_namcolor==null)) _namcolor = value ? this.namcolor : default(uint?);
      }
    }
    private bool ShouldSerializenamcolor() { return namcolorSpecified; }
    private void Resetnamcolor() { namcolorSpecified = false; }
    
    private byte[] _guildName;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    	public byte[] guildName
    {
      get { return _guildName ?? null; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified
    {
      get { return _guildName != null; }
      set
      { if(value == (_guildName==null)) _guildName = value ? this.guildName : default(byte[]);
      }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }
    
    private uint? _state;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint state
    {
      get { return _state ?? default(uint); }
      set { _state = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool stateSpecified
    {
      get { return _state != null; }
      set
      { if(value == (_state==null)) _state = value ? this.state : default(uint?);
      }
    }
    private bool ShouldSerializestate() { return stateSpecified; }
    private void Resetstate() { stateSpecified = false; }
    
    private uint? _times;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint times
    {
      get { return _times ?? default(uint); }
      set { _times = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool timesSpecified
    {
      get { return _times != null; }
      set
      { if(value == (_times==null)) _times = value ? this.times : default(uint?);
      }
    }
    private bool ShouldSerializetimes() { return timesSpecified; }
    private void Resettimes() { timesSpecified = false; }
    
    private int? _headIcon;
    /// <summary>
    /// A signed int with TwosComplement is a plain varint rather than zigzag. A negative value such
    /// as -1 therefore takes ten bytes on the wire, while a value from 0 to 127 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified
    {
      get { return _headIcon != null; }
      set
      { if(value == (_headIcon==null)) _headIcon = value ? this.headIcon : default(int?);
      }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }
    
    private int? _viplevel;
    /// <summary>
    /// Encoded the same way as headIcon, so negative values also cost ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int viplevel
    {
      get { return _viplevel ?? default(int); }
      set { _viplevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool viplevelSpecified
    {
      get { return _viplevel != null; }
      set
      { if(value == (_viplevel==null)) _viplevel = value ? this.viplevel : default(int?);
      }
    }
    private bool ShouldSerializeviplevel() { return viplevelSpecified; }
    private void Resetviplevel() { viplevelSpecified = false; }
    
    private int? _killcount;
    /// <summary>
    /// Encoded the same way as headIcon. There is no lower bound, so a negative count is kept and
    /// sent as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"killcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killcount
    {
      get { return _killcount ?? default(int); }
      set { _killcount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool killcountSpecified
    {
      get { return _killcount != null; }
      set
      { if(value == (_killcount==null)) _killcount = value ? this.killcount : default(int?);
      }
    }
    private bool ShouldSerializekillcount() { return killcountSpecified; }
    private void Resetkillcount() { killcountSpecified = false; }
    /// <summary>
    /// Lazily created store for fields whose tags this class does not declare. It stays null until
    /// protobuf-net needs to keep such a field.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so the store can be reached only through IExtensible.
    /// Passing false for createIfMissing returns the current store, which may still be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One team: an id, a leader, a repeated member list and several settings. Scalars follow the
  /// same optional pattern as TeamMember, and the members are nested TeamMember messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneTeam")]
  public class OneTeam : global::ProtoBuf.IExtensible
  {
    private uint? _teamId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint teamId
    {
      get { return _teamId ?? default(uint); }
      set { _teamId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool teamIdSpecified
    {
      get { return _teamId != null; }
      set
      { if(value == (_teamId==null)) _teamId = value ? this.teamId : default(uint?);
      }
    }
    private bool ShouldSerializeteamId() { return teamIdSpecified; }
    private void ResetteamId() { teamIdSpecified = false; }
    
    private ulong? _leaderId;
    /// <summary>
    /// leaderId is not checked against team_members, so it may hold a role id that no listed member
    /// carries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong leaderId
    {
      get { return _leaderId ?? default(ulong); }
      set { _leaderId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool leaderIdSpecified
    {
      get { return _leaderId != null; }
      set
      { if(value == (_leaderId==null)) _leaderId = value ? this.leaderId : default(ulong?);
      }
    }
    private bool ShouldSerializeleaderId() { return leaderIdSpecified; }
    private void ResetleaderId() { leaderIdSpecified = false; }
    
    /// <summary>
    /// The reference is read-only and has no setter, so callers and protobuf-net add to this same
    /// list instance. Reading into an existing object therefore appends members rather than
    /// replacing them. There is no Specified flag: an empty list writes nothing for tag 3, and each
    /// element is written as its own length-delimited TeamMember.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TeamMember> _team_members = new global::System.Collections.Generic.List<TeamMember>();
    [global::ProtoBuf.ProtoMember(3, Name=@"team_members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamMember> team_members
    {
      get { return _team_members; }
    }
  
    private uint? _target;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint target
    {
      get { return _target ?? default(uint); }
      set { _target = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool targetSpecified
    {
      get { return _target != null; }
      set
      { if(value == (_target==null)) _target = value ? this.target : default(uint?);
      }
    }
    private bool ShouldSerializetarget() { return targetSpecified; }
    private void Resettarget() { targetSpecified = false; }
    
    private uint? _lowlvl;
    /// <summary>
    /// lowlvl and highlvl are independent fields, and nothing here checks that lowlvl is at most
    /// highlvl or that either is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lowlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lowlvl
    {
      get { return _lowlvl ?? default(uint); }
      set { _lowlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool lowlvlSpecified
    {
      get { return _lowlvl != null; }
      set
      { if(value == (_lowlvl==null)) _lowlvl = value ? this.lowlvl : default(uint?);
      }
    }
    private bool ShouldSerializelowlvl() { return lowlvlSpecified; }
    private void Resetlowlvl() { lowlvlSpecified = false; }
    
    private uint? _highlvl;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"highlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint highlvl
    {
      get { return _highlvl ?? default(uint); }
      set { _highlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool highlvlSpecified
    {
      get { return _highlvl != null; }
      set
      { if(value == (_highlvl==null)) _highlvl = value ? this.highlvl : default(uint?);
      }
    }
    private bool ShouldSerializehighlvl() { return highlvlSpecified; }
    private void Resethighlvl() { highlvlSpecified = false; }
    
    private bool? _setAutoFlag;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"setAutoFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool setAutoFlag
    {
      // Like isOnline, an unset value reads as false, so setAutoFlagSpecified is the only way to
      // see whether the sender included the flag.
      get { return _setAutoFlag ?? default(bool); }
      set { _setAutoFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool setAutoFlagSpecified
    {
      get { return _setAutoFlag != null; }
      set
      { if(value == (_setAutoFlag==null)) _setAutoFlag = value ? this.setAutoFlag : default(bool?);
      }
    }
    private bool ShouldSerializesetAutoFlag() { return setAutoFlagSpecified; }
    private void ResetsetAutoFlag() { setAutoFlagSpecified = false; }
    /// <summary>
    /// Extension store for this message, with the same lazy creation as in TeamMember.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A request with no declared fields. Its payload is empty unless extension data was captured, so
  /// the message type alone carries the request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamCreateTeamReq")]
  public class CmdTeamCreateTeamReq : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply carrying one optional team id at tag 1. An absent id reads as 0, so teamIdSpecified
  /// shows whether the sender included it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamCreateTeamSucRes")]
  public class CmdTeamCreateTeamSucRes : global::ProtoBuf.IExtensible
  {
    private uint? _teamId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint teamId
    {
      get { return _teamId ?? default(uint); }
      set { _teamId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
    public bool teamIdSpecified
    {
      get { return _teamId != null; }
      set
      { if(value == (_teamId==null)) _teamId = value ? this.teamId : default(uint?);
      }
    }
    private bool ShouldSerializeteamId() { return teamIdSpecified; }
    private void ResetteamId() { teamIdSpecified = false; }
    /// <summary>
    /// Extension store for this reply, with the same lazy creation as the other messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request that carries target role ids. The list may hold zero, one or many ids, and duplicates
  /// are kept in the order given.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamInviteToTeamReq")]
  public class CmdTeamInviteToTeamReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated ulong at tag 1, written unpacked as one tag and varint per element because IsPacked
    /// is not set. Reading input adds to this list, so reusing an instance builds up ids from
    /// earlier reads.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _targetRoleId = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"targetRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> targetRoleId
    {
      get { return _targetRoleId; }
    }
      /// <summary>
      /// Extension store for this request, created on demand through IExtensible like the others.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
