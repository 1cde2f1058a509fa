#pragma warning disable 1591, 0612, 3021
namespace Proto {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPInsBossInfo")]
  public partial class PVPInsBossInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A null value here means the field was never set or was reset. The getter below hides this by
    /// returning 0, so a caller that must tell "absent" from "zero" has to read monIdSpecified.
    /// </summary>
    private uint? _monId;
    private int? _monInfoId;
    private int? _curHp;
    private int? _maxHp;
    private uint? _posX;
    private uint? _posY;
    private int? _camp;
    /// <summary>
    /// Created on demand by Extensible.GetExtensionObject. It holds wire fields whose tags this
    /// contract does not declare, so they can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public PVPInsBossInfo() {}
    
    /// <summary>
    /// TwosComplement writes a plain varint, so a uint costs one byte for 0 to 127 and five bytes
    /// at most.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monId {
      get { return _monId ?? default(uint); }
      // Any assignment, including 0, makes the field present. Setting monId = 0 therefore still
      // writes tag 1 with value 0.
      set { _monId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool monIdSpecified {
      get { return _monId != null; }
      // The body runs only when the request differs from the current state. Setting true on an
      // unset field stores the getter's default, so the field becomes present with 0. Setting
      // false on a set field nulls it. Repeating either call changes nothing.
      set { if (value == (_monId == null)) _monId = value ? this.monId : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by the pattern ShouldSerialize plus the member name and skips
    /// tag 1 when it returns false. Renaming the property without renaming this method breaks that
    /// link.
    /// </summary>
    private bool ShouldSerializemonId() { return monIdSpecified; }
    /// <summary>
    /// Found by the same naming pattern. It sends the field back to null through the Specified
    /// setter.
    /// </summary>
    private void ResetmonId() { monIdSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monInfoId {
      get { return _monInfoId ?? default(int); }
      set { _monInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool monInfoIdSpecified {
      get { return _monInfoId != null; }
      set { if (value == (_monInfoId == null)) _monInfoId = value ? this.monInfoId : (int?)null; }
    }
    private bool ShouldSerializemonInfoId() { return monInfoIdSpecified; }
    private void ResetmonInfoId() { monInfoIdSpecified = false; }
    
    /// <summary>
    /// This is a signed int with TwosComplement and no ZigZag, so a negative value such as -1 is
    /// sign-extended to 64 bits and takes ten bytes on the wire, while 100 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curHp {
      get { return _curHp ?? default(int); }
      set { _curHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool curHpSpecified {
      get { return _curHp != null; }
      set { if (value == (_curHp == null)) _curHp = value ? this.curHp : (int?)null; }
    }
    private bool ShouldSerializecurHp() { return curHpSpecified; }
    private void ResetcurHp() { curHpSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHp {
      get { return _maxHp ?? default(int); }
      set { _maxHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxHpSpecified {
      get { return _maxHp != null; }
      set { if (value == (_maxHp == null)) _maxHp = value ? this.maxHp : (int?)null; }
    }
    private bool ShouldSerializemaxHp() { return maxHpSpecified; }
    private void ResetmaxHp() { maxHpSpecified = false; }
    
    /// <summary>
    /// Position here is an unsigned integer varint. PVPInsResAreaInfo uses floats for its
    /// positions, so the two cannot be copied across without conversion.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint posX {
      get { return _posX ?? default(uint); }
      set { _posX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posXSpecified {
      get { return _posX != null; }
      set { if (value == (_posX == null)) _posX = value ? this.posX : (uint?)null; }
    }
    private bool ShouldSerializeposX() { return posXSpecified; }
    private void ResetposX() { posXSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint posY {
      get { return _posY ?? default(uint); }
      set { _posY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posYSpecified {
      get { return _posY != null; }
      set { if (value == (_posY == null)) _posY = value ? this.posY : (uint?)null; }
    }
    private bool ShouldSerializeposY() { return posYSpecified; }
    private void ResetposY() { posYSpecified = false; }
    
    /// <summary>
    /// camp follows the same presence rules as the other fields. An absent camp reads as 0 and is
    /// told apart only by campSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camp {
      get { return _camp ?? default(int); }
      set { _camp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool campSpecified {
      get { return _camp != null; }
      set { if (value == (_camp == null)) _camp = value ? this.camp : (int?)null; }
    }
    private bool ShouldSerializecamp() { return campSpecified; }
    private void Resetcamp() { campSpecified = false; }
    
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IExtensible reference.
    /// The ref lets the helper fill extensionObject the first time it is asked with createIfMissing
    /// set to true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPVPInstanceBossInfoRes")]
  public partial class CmdPVPInstanceBossInfoRes : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is readonly and created with the object, so it is never null. Deserialization adds
    /// elements to this same instance, and an empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.PVPInsBossInfo> _monInfos = new global::System.Collections.Generic.List<Proto.PVPInsBossInfo>();
    /// <summary>
    /// With DataFormat.Default each element is written as its own length-prefixed nested message
    /// under tag 1, repeated once per entry in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"monInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.PVPInsBossInfo> monInfos {
      get { return _monInfos; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPInsResAreaInfo")]
  public partial class PVPInsResAreaInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The same nullable-backing pattern as PVPInsBossInfo. Ten optional fields, each tagged 1 to
    /// 10 in declaration order below.
    /// </summary>
    private int? _resAreaId;
    private float? _posX;
    private float? _posY;
    private float? _radius;
    private int? _belongCamp;
    private int? _processCamp;
    private int? _curProcess;
    private int? _totalProcess;
    private bool? _isBreak;
    private uint? _areaMonsterId;
    private global::ProtoBuf.IExtension extensionObject;
    public PVPInsResAreaInfo() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resAreaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resAreaId {
      get { return _resAreaId ?? default(int); }
      set { _resAreaId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool resAreaIdSpecified {
      get { return _resAreaId != null; }
      set { if (value == (_resAreaId == null)) _resAreaId = value ? this.resAreaId : (int?)null; }
    }
    private bool ShouldSerializeresAreaId() { return resAreaIdSpecified; }
    private void ResetresAreaId() { resAreaIdSpecified = false; }
    
    /// <summary>
    /// FixedSize makes each float a 32-bit little-endian value, so it always takes four bytes
    /// whatever its magnitude.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posX {
      get { return _posX ?? default(float); }
      set { _posX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posXSpecified {
      get { return _posX != null; }
      set { if (value == (_posX == null)) _posX = value ? this.posX : (float?)null; }
    }
    private bool ShouldSerializeposX() { return posXSpecified; }
    private void ResetposX() { posXSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posY {
      get { return _posY ?? default(float); }
      set { _posY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posYSpecified {
      get { return _posY != null; }
      set { if (value == (_posY == null)) _posY = value ? this.posY : (float?)null; }
    }
    private bool ShouldSerializeposY() { return posYSpecified; }
    private void ResetposY() { posYSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"radius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float radius {
      get { return _radius ?? default(float); }
      set { _radius = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool radiusSpecified {
      get { return _radius != null; }
      set { if (value == (_radius == null)) _radius = value ? this.radius : (float?)null; }
    }
    private bool ShouldSerializeradius() { return radiusSpecified; }
    private void Resetradius() { radiusSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"belongCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int belongCamp {
      get { return _belongCamp ?? default(int); }
      set { _belongCamp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool belongCampSpecified {
      get { return _belongCamp != null; }
      set { if (value == (_belongCamp == null)) _belongCamp = value ? this.belongCamp : (int?)null; }
    }
    private bool ShouldSerializebelongCamp() { return belongCampSpecified; }
    private void ResetbelongCamp() { belongCampSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"processCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int processCamp {
      get { return _processCamp ?? default(int); }
      set { _processCamp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool processCampSpecified {
      get { return _processCamp != null; }
      set { if (value == (_processCamp == null)) _processCamp = value ? this.processCamp : (int?)null; }
    }
    private bool ShouldSerializeprocessCamp() { return processCampSpecified; }
    private void ResetprocessCamp() { processCampSpecified = false; }
    
    /// <summary>
    /// curProcess and totalProcess are independent optional ints. Nothing here checks one against
    /// the other or guards totalProcess against 0, so any ratio must be handled by the caller.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"curProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curProcess {
      get { return _curProcess ?? default(int); }
      set { _curProcess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool curProcessSpecified {
      get { return _curProcess != null; }
      set { if (value == (_curProcess == null)) _curProcess = value ? this.curProcess : (int?)null; }
    }
    private bool ShouldSerializecurProcess() { return curProcessSpecified; }
    private void ResetcurProcess() { curProcessSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"totalProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalProcess {
      get { return _totalProcess ?? default(int); }
      set { _totalProcess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalProcessSpecified {
      get { return _totalProcess != null; }
      set { if (value == (_totalProcess == null)) _totalProcess = value ? this.totalProcess : (int?)null; }
    }
    private bool ShouldSerializetotalProcess() { return totalProcessSpecified; }
    private void ResettotalProcess() { totalProcessSpecified = false; }
    
    /// <summary>
    /// A bool uses DataFormat.Default, which writes a varint 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isBreak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isBreak {
      get { return _isBreak ?? default(bool); }
      set { _isBreak = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool isBreakSpecified {
      get { return _isBreak != null; }
      // A stored false is present and is written as 0. A null value is absent and is not written.
      // Both read back as false through isBreak, so only isBreakSpecified tells them apart.
      set { if (value == (_isBreak == null)) _isBreak = value ? this.isBreak : (bool?)null; }
    }
    private bool ShouldSerializeisBreak() { return isBreakSpecified; }
    private void ResetisBreak() { isBreakSpecified = false; }
    
    /// <summary>
    /// An unsigned varint like monId in PVPInsBossInfo. An unset value reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"areaMonsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint areaMonsterId {
      get { return _areaMonsterId ?? default(uint); }
      set { _areaMonsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool areaMonsterIdSpecified {
      get { return _areaMonsterId != null; }
      set { if (value == (_areaMonsterId == null)) _areaMonsterId = value ? this.areaMonsterId : (uint?)null; }
    }
    private bool ShouldSerializeareaMonsterId() { return areaMonsterIdSpecified; }
    private void ResetareaMonsterId() { areaMonsterIdSpecified = false; }
    
    /// <summary>
    /// Same lazy extension storage as in PVPInsBossInfo. It keeps this message's unknown tags
    /// separate from any other instance's.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPVPInstanceResAreaInfoNtf")]
  public partial class CmdPVPInstanceResAreaInfoNtf : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is never null and starts empty. Reading appends each tag 1 entry in wire order, so
    /// reusing an instance for a second read would add to the entries already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.PVPInsResAreaInfo> _infos = new global::System.Collections.Generic.List<Proto.PVPInsResAreaInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.PVPInsResAreaInfo> infos {
      get { return _infos; }
    }
  
    /// <summary>
    /// Gives protobuf-net access to this message's unknown-field store, created only when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
