/*
 * Declares protobuf-net message contracts: request and response pairs named ...Req and ...Res,
 * plus two further messages. Their fields are a server id, lists of DB.RoleData with accompanying
 * uint lists, result codes with host, port and role ids, and a single role with a result code.
 * Optional scalars use the same nullable-field pattern as the DB types: an unset value reads as
 * its default, and the ...Specified property decides whether protobuf-net writes it. The classes
 * only hold values; every class keeps an extension object so undeclared tags survive a round trip.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChaosRegServerReq")]
  public partial class CmdChaosRegServerReq : global::ProtoBuf.IExtensible
  {
    public CmdChaosRegServerReq() {}
    
    /// <summary>
    /// Null until assigned; an assigned 0 is still written, while a never-set id is omitted.
    /// </summary>
    private uint? _svrId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"svrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint svrId
    {
      get { return _svrId ?? default(uint); }
      set { _svrId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool svrIdSpecified
    {
      get { return _svrId != null; }
      // Changes state only when asked for the opposite of the current one. Turning it on for an
      // unset id stores 0, turning it off drops the value, and repeating the current state leaves
      // the value alone.
      set { if (value == (_svrId == null)) _svrId = value ? this.svrId : (uint?)null; }
    }
    private bool ShouldSerializesvrId() { return svrIdSpecified; }
    private void ResetsvrId() { svrIdSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChaosRegServerRes")]
  public partial class CmdChaosRegServerRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declares no fields, so an instance with no extension data serializes to zero bytes.
    /// </summary>
    public CmdChaosRegServerRes() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChaosPostRoleReq")]
  public partial class CmdChaosPostRoleReq : global::ProtoBuf.IExtensible
  {
    public CmdChaosPostRoleReq() {}
    
    /// <summary>
    /// Each RoleData is written as its own length-delimited tag 1 record; the list instance is
    /// fixed and is filled in place on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::DB.RoleData> _rd = new global::System.Collections.Generic.List<global::DB.RoleData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::DB.RoleData> rd
    {
      get { return _rd; }
    }
  
    /// <summary>
    /// IsPacked is not set, so each key is written with its own tag: three keys cost three tag
    /// bytes plus three varints.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _reconnKey = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"reconnKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> reconnKey
    {
      get { return _reconnKey; }
    }
  
    /// <summary>
    /// With TwosComplement a negative value such as -1 is written as a 10-byte varint, while values
    /// 0 to 127 take one byte.
    /// </summary>
    private int? _instType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"instType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instType
    {
      get { return _instType ?? default(int); }
      set { _instType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool instTypeSpecified
    {
      get { return _instType != null; }
      set { if (value == (_instType == null)) _instType = value ? this.instType : (int?)null; }
    }
    private bool ShouldSerializeinstType() { return instTypeSpecified; }
    private void ResetinstType() { instTypeSpecified = false; }
    
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }
    
    /// <summary>
    /// Nullable so that an explicit false is written and can be told apart from a gm that was never
    /// set, although gm reads false in both cases.
    /// </summary>
    private bool? _gm;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool gm
    {
      get { return _gm ?? default(bool); }
      set { _gm = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gmSpecified
    {
      get { return _gm != null; }
      // Turning gmSpecified on for an unset gm stores false, which is then written.
      set { if (value == (_gm == null)) _gm = value ? this.gm : (bool?)null; }
    }
    private bool ShouldSerializegm() { return gmSpecified; }
    private void Resetgm() { gmSpecified = false; }
    
    /// <summary>
    /// Stored independently of extraAttrValue; any pairing by index must be kept by the code that
    /// fills the two lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _extraAttrId = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(6, Name=@"extraAttrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> extraAttrId {
      get { return _extraAttrId; }
    }
    private readonly global::System.Collections.Generic.List<uint> _extraAttrValue = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(7, Name=@"extraAttrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> extraAttrValue {
      get { return _extraAttrValue; }
    }
    private readonly global::System.Collections.Generic.List<uint> _gmAttrId = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(8, Name=@"gmAttrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> gmAttrId {
      get { return _gmAttrId; }
    }
    /// <summary>
    /// Same layout as the extra attribute lists, under tags 8 and 9.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _gmAttrValue = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(9, Name=@"gmAttrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> gmAttrValue {
      get { return _gmAttrValue; }
    }
    
    /// <summary>
    /// Keeps fields with undeclared tag numbers so they survive reading and re-writing this
    /// message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChaosPostRoleRes")]
  public partial class CmdChaosPostRoleRes : global::ProtoBuf.IExtensible
  {
    public CmdChaosPostRoleRes() {}
    
    private int? _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      // An unset ret reads as 0, so a reader must check retSpecified to tell a missing result from
      // an explicit 0.
      get { return _ret ?? default(int); }
      set { _ret = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool retSpecified
    {
      get { return _ret != null; }
      set { if (value == (_ret == null)) _ret = value ? this.ret : (int?)null; }
    }
    private bool ShouldSerializeret() { return retSpecified; }
    private void Resetret() { retSpecified = false; }
    
    private string _host;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"host", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string host
    {
      // Unlike the byte[] fields, an unset host reads as an empty string, but hostSpecified still
      // reports false and nothing is written.
      get { return _host ?? ""; }
      set { _host = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hostSpecified
    {
      get { return _host != null; }
      // Turning presence on for an unset host stores "" from the getter, so an empty string is
      // then written; turning it off returns the field to null.
      set { if (value == (_host == null)) _host = value ? this.host : (string)null; }
    }
    private bool ShouldSerializehost() { return hostSpecified; }
    private void Resethost() { hostSpecified = false; }
    
    private uint? _port;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint port
    {
      get { return _port ?? default(uint); }
      set { _port = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool portSpecified
    {
      get { return _port != null; }
      set { if (value == (_port == null)) _port = value ? this.port : (uint?)null; }
    }
    private bool ShouldSerializeport() { return portSpecified; }
    private void Resetport() { portSpecified = false; }
    
    /// <summary>
    /// Repeated 64-bit ids are written unpacked under tag 4, one tag per id, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _roleId = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(4, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> roleId
    {
      get { return _roleId; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChaosReturnRoleReq")]
  public partial class CmdChaosReturnRoleReq : global::ProtoBuf.IExtensible
  {
    public CmdChaosReturnRoleReq() {}
    
    /// <summary>
    /// A null rd is not written; when set, the nested RoleData goes out as one length-delimited tag
    /// 1 record.
    /// </summary>
    private global::DB.RoleData _rd = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::DB.RoleData rd
    {
      get { return _rd; }
      set { _rd = value; }
    }
  

    /// <summary>
    /// ret is bound to tag 3, and the tag, not the member's position in the class, identifies the
    /// field on the wire, so changing it breaks readers of this contract.
    /// </summary>
    private int? _ret;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret ?? default(int); }
      set { _ret = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool retSpecified
    {
      get { return _ret != null; }
      set { if (value == (_ret == null)) _ret = value ? this.ret : (int?)null; }
    }
    private bool ShouldSerializeret() { return retSpecified; }
    private void Resetret() { retSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChaosReturnRoleRes")]
  public partial class CmdChaosReturnRoleRes : global::ProtoBuf.IExtensible
  {
    public CmdChaosReturnRoleRes() {}
    
    private int? _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret ?? default(int); }
      set { _ret = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool retSpecified
    {
      get { return _ret != null; }
      set { if (value == (_ret == null)) _ret = value ? this.ret : (int?)null; }
    }
    private bool ShouldSerializeret() { return retSpecified; }
    private void Resetret() { retSpecified = false; }
    
    /// <summary>
    /// A single optional id here, whereas CmdChaosPostRoleRes carries a list of them; an unset id
    /// reads as 0.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChaosGSDirConnect")]
  public partial class CmdChaosGSDirConnect : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declares no fields; it serializes to nothing beyond any retained extension data.
    /// </summary>
    public CmdChaosGSDirConnect() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChaosClientAddrNtf")]
  public partial class CmdChaosClientAddrNtf : global::ProtoBuf.IExtensible
  {
    public CmdChaosClientAddrNtf() {}
    
    /// <summary>
    /// Raw bytes with no text encoding applied, unlike the string host in CmdChaosPostRoleRes,
    /// which is written as UTF-8. An unset host reads as null.
    /// </summary>
    private byte[] _host;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"host", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] host
    {
      get { return _host; }
      set { _host = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hostSpecified
    {
      get { return _host != null; }
      // Turning presence on for an unset host stores this.host, which is null, so the field stays
      // absent. Only assigning a non-null array makes hostSpecified true.
      set { if (value == (_host == null)) _host = value ? this.host : (byte[])null; }
    }
    private bool ShouldSerializehost() { return hostSpecified; }
    private void Resethost() { hostSpecified = false; }
    
    private uint? _port;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint port
    {
      get { return _port ?? default(uint); }
      set { _port = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool portSpecified
    {
      get { return _port != null; }
      // The port is a plain unsigned varint: 0 is written when set, and the field is omitted only
      // when never set or after a reset.
      set { if (value == (_port == null)) _port = value ? this.port : (uint?)null; }
    }
    private bool ShouldSerializeport() { return portSpecified; }
    private void Resetport() { portSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
