/*
 * Defines protobuf-net message types for battle configuration. RoleBattleConfigureData holds an
 * open value and a list of BattleConfigureInfo entries. Each entry carries a byte-array name,
 * several scalar ids, and two lists of OccGroup pairs. Each optional scalar is kept in a nullable
 * backing field, so "never set" is distinct from 0: the public property reads 0 when unset, and
 * the matching ...Specified property and ShouldSerialize... and Reset... methods expose and clear
 * that presence. Lists are created once and exposed only through getters, so deserialization and
 * callers fill them in place.
 */
namespace DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OccGroup")]
  public partial class OccGroup : global::ProtoBuf.IExtensible
  {
    public OccGroup() {}
    
    /// <summary>
    /// Null means the field was never set or was reset. Any assigned value, including 0, marks it
    /// present and causes it to be serialized.
    /// </summary>
    private uint? _occ;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occ
    {
      // An unset field reads as 0, so use occSpecified, not the value, to tell an absent field
      // from an explicit 0.
      get { return _occ ?? default(uint); }
      set { _occ = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occSpecified
    {
      get { return _occ != null; }
      // This setter acts only when the requested state differs from the current one. Setting true
      // on an unset field stores this.occ, which is 0, so the field becomes present with value 0.
      // Setting false on a set field clears it to null. Setting the state it already has leaves
      // the stored value untouched.
      set { if (value == (_occ == null)) _occ = value ? this.occ : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net looks up this method by name and writes tag 1 only when it returns true, so an
    /// unset occ is left out of the output.
    /// </summary>
    private bool ShouldSerializeocc() { return occSpecified; }
    /// <summary>
    /// Returns the field to absent rather than storing 0.
    /// </summary>
    private void Resetocc() { occSpecified = false; }
    
    private uint? _group;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint group
    {
      get { return _group ?? default(uint); }
      set { _group = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupSpecified
    {
      get { return _group != null; }
      set { if (value == (_group == null)) _group = value ? this.group : (uint?)null; }
    }
    private bool ShouldSerializegroup() { return groupSpecified; }
    private void Resetgroup() { groupSpecified = false; }
    
    /// <summary>
    /// Holds fields read with tag numbers this class does not declare, so they can be written back
    /// out; it stays null until created.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The field is passed by reference so the helper can create and store the extension object
    /// when createIfMissing is true; with false the result can be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleConfigureInfo")]
  public partial class BattleConfigureInfo : global::ProtoBuf.IExtensible
  {
    public BattleConfigureInfo() {}
    
    /// <summary>
    /// Unlike the uint fields, the getter returns the stored array as is, so an unset name reads as
    /// null rather than as an empty array.
    /// </summary>
    private byte[] _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      // Setting true on an unset name assigns this.name, which is null, so nameSpecified stays
      // false; only assigning a non-null array makes the name present.
      set { if (value == (_name == null)) _name = value ? this.name : (byte[])null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
    /// <summary>
    /// The list is readonly and has no setter, so the instance is fixed for the object's life.
    /// Deserialization appends each tag 2 entry to it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OccGroup> _skillgroup = new global::System.Collections.Generic.List<OccGroup>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skillgroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OccGroup> skillgroup
    {
      get { return _skillgroup; }
    }
  

    private uint? _horseid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"horseid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint horseid
    {
      get { return _horseid ?? default(uint); }
      set { _horseid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool horseidSpecified
    {
      get { return _horseid != null; }
      set { if (value == (_horseid == null)) _horseid = value ? this.horseid : (uint?)null; }
    }
    private bool ShouldSerializehorseid() { return horseidSpecified; }
    private void Resethorseid() { horseidSpecified = false; }
    
    private uint? _petgroup;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"petgroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint petgroup
    {
      get { return _petgroup ?? default(uint); }
      set { _petgroup = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petgroupSpecified
    {
      get { return _petgroup != null; }
      set { if (value == (_petgroup == null)) _petgroup = value ? this.petgroup : (uint?)null; }
    }
    private bool ShouldSerializepetgroup() { return petgroupSpecified; }
    private void Resetpetgroup() { petgroupSpecified = false; }
    
    /// <summary>
    /// Same shape as skillgroup but under tag 5; entries keep the order in which they were read or
    /// added.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OccGroup> _talentgroup = new global::System.Collections.Generic.List<OccGroup>();
    [global::ProtoBuf.ProtoMember(5, Name=@"talentgroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OccGroup> talentgroup
    {
      get { return _talentgroup; }
    }
  
    private uint? _ringid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ringid
    {
      get { return _ringid ?? default(uint); }
      set { _ringid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ringidSpecified
    {
      get { return _ringid != null; }
      set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
    }
    private bool ShouldSerializeringid() { return ringidSpecified; }
    private void Resetringid() { ringidSpecified = false; }
    
    private uint? _fashion;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fashion
    {
      get { return _fashion ?? default(uint); }
      set { _fashion = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fashionSpecified
    {
      get { return _fashion != null; }
      set { if (value == (_fashion == null)) _fashion = value ? this.fashion : (uint?)null; }
    }
    private bool ShouldSerializefashion() { return fashionSpecified; }
    private void Resetfashion() { fashionSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleBattleConfigureData")]
  public partial class RoleBattleConfigureData : global::ProtoBuf.IExtensible
  {
    public RoleBattleConfigureData() {}
    
    private uint? _open;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint open
    {
      get { return _open ?? default(uint); }
      set { _open = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool openSpecified
    {
      get { return _open != null; }
      set { if (value == (_open == null)) _open = value ? this.open : (uint?)null; }
    }
    private bool ShouldSerializeopen() { return openSpecified; }
    private void Resetopen() { openSpecified = false; }
    
    /// <summary>
    /// Each BattleConfigureInfo is written as its own length-delimited tag 2 record, in list order,
    /// and read entries are appended here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleConfigureInfo> _info = new global::System.Collections.Generic.List<BattleConfigureInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleConfigureInfo> info
    {
      get { return _info; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
