/*
 * Defines protobuf-net message contracts for enemy data, transfer and removal, and for enhance and
 * power-on requests and responses. They carry data only and hold no logic. Each optional scalar is
 * stored in a nullable backing field, where null means "not present". Its public property reads as
 * zero or false when the field is unset, and its companion Specified property reports whether a
 * value is present. protobuf-net calls the private ShouldSerialize methods to decide whether to
 * write a field, so unset fields are left out of the output. Each class keeps a lazily created
 * extension object that holds fields the contract does not declare.
 */
namespace Proto
{
  /// <summary>
  /// The Name given to ProtoContract is the message name used for this contract, so renaming the C#
  /// class does not change it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnemyDataInfoRes")]
  public class CmdEnemyDataInfoRes : global::ProtoBuf.IExtensible
  {
    public CmdEnemyDataInfoRes() {}
    
    /// <summary>
    /// Null here means mapid was never set or never read from the wire, which is different from
    /// holding zero.
    /// </summary>
    private uint? _mapid;
    /// <summary>
    /// Tag 1 is this field's identity on the wire. Changing the number breaks compatibility with
    /// data written by the other side. TwosComplement on an unsigned value writes a plain varint,
    /// so zero takes a single byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mapid
    {
      // Returns 0 when the field is absent, so a caller cannot tell "absent" from "explicitly 0"
      // without checking mapidSpecified.
      get { return _mapid ?? default(uint); }
      set { _mapid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapidSpecified
    {
      get { return _mapid != null; }
      // Acts only when the requested state differs from the current one. Setting true on an unset
      // field stores the getter's default of 0. Setting false on a set field clears it to null.
      // Setting true on a field that already holds 7 leaves 7 in place.
      set { if (value == (_mapid == null)) _mapid = value ? mapid : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net looks up this method by name to skip unset members. Its name must stay in step
    /// with the property name.
    /// </summary>
    private bool ShouldSerializemapid() { return mapidSpecified; }
    /// <summary>
    /// Clears the field back to absent through the Specified setter, so the getter then yields 0
    /// again.
    /// </summary>
    private void Resetmapid() { mapidSpecified = false; }

    /// <summary>
    /// Tag 2 has its own presence flag, independent of mapid, so either field can be sent without
    /// the other.
    /// </summary>
    private uint? _line;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint line
    {
      get { return _line ?? default(uint); }
      set { _line = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lineSpecified
    {
      get { return _line != null; }
      set { if (value == (_line == null)) _line = value ? line : (uint?)null; }
    }
    private bool ShouldSerializeline() { return lineSpecified; }
    private void Resetline() { lineSpecified = false; }

    /// <summary>
    /// Starts as null and is only filled by protobuf-net when it meets tags this contract does not
    /// declare, so unknown fields can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reached only through the IExtensible interface. Passing
    /// false returns the current object, which may be null, without allocating.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnemyTransferReq")]
  public class CmdEnemyTransferReq : global::ProtoBuf.IExtensible
  {
    public CmdEnemyTransferReq() {}
    
    /// <summary>
    /// A 64-bit id written as a varint. Large values take up to ten bytes on the wire.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
    }
    /// <summary>
    /// Because of this hook, a request whose roleId was never assigned is sent without field 1. The
    /// receiver then sees its own default, not a transmitted zero.
    /// </summary>
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnemyTransferRes")]
  public class CmdEnemyTransferRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declares no fields, so an instance serializes to an empty message apart from any extension
    /// data it holds.
    /// </summary>
    public CmdEnemyTransferRes() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnemyRemoveReq")]
  public class CmdEnemyRemoveReq : global::ProtoBuf.IExtensible
  {
    public CmdEnemyRemoveReq() {}
    
    /// <summary>
    /// Same shape and tag as the transfer request's roleId, but it is a separate contract. Changing
    /// one does not change the other.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnemyRemoveRes")]
  public class CmdEnemyRemoveRes : global::ProtoBuf.IExtensible
  {
    public CmdEnemyRemoveRes() {}
    
    /// <summary>
    /// Readonly and created up front, so Data is never null. Callers add to or clear this one
    /// instance rather than replace it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EnemyData> _Data = new global::System.Collections.Generic.List<EnemyData>();
    /// <summary>
    /// A repeated field: each list entry is written as its own occurrence of tag 1. There is no
    /// Specified or ShouldSerialize pair, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EnemyData> Data
    {
      // With no setter, deserialization has to add the items into the list returned here. Reading
      // into a reused instance therefore appends to entries already present.
      get { return _Data; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhanceEnhanceReq")]
  public class CmdEnhanceEnhanceReq : global::ProtoBuf.IExtensible
  {
    public CmdEnhanceEnhanceReq() {}
    
    /// <summary>
    /// The request's pos is tag 1 here and in the power-on request, but each message numbers its
    /// tags independently.
    /// </summary>
    private uint? _pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos ?? default(uint); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      set { if (value == (_pos == null)) _pos = value ? pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    private uint? _useProtect;
    /// <summary>
    /// Carried as an unsigned integer, not a bool, so values other than 0 and 1 can be sent. The
    /// code does not show their meaning.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"useProtect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint useProtect
    {
      get { return _useProtect ?? default(uint); }
      set { _useProtect = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useProtectSpecified
    {
      get { return _useProtect != null; }
      set { if (value == (_useProtect == null)) _useProtect = value ? useProtect : (uint?)null; }
    }
    private bool ShouldSerializeuseProtect() { return useProtectSpecified; }
    private void ResetuseProtect() { useProtectSpecified = false; }

    private bool? _useTicket;
    /// <summary>
    /// A bool uses the Default format, which writes it as a varint of 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"useTicket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool useTicket
    {
      get { return _useTicket ?? default(bool); }
      set { _useTicket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useTicketSpecified
    {
      get { return _useTicket != null; }
      // Marking this flag true on an unset field stores false. The message then sends an explicit
      // false instead of leaving the field out.
      set { if (value == (_useTicket == null)) _useTicket = value ? useTicket : (bool?)null; }
    }
    private bool ShouldSerializeuseTicket() { return useTicketSpecified; }
    private void ResetuseTicket() { useTicketSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhanceEnhanceRes")]
  public class CmdEnhanceEnhanceRes : global::ProtoBuf.IExtensible
  {
    public CmdEnhanceEnhanceRes() {}
    
    private uint? _pos;
    /// <summary>
    /// The response repeats pos under tag 1, so a reply carries the position it refers to.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos ?? default(uint); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      set { if (value == (_pos == null)) _pos = value ? pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    private uint? _ret;
    /// <summary>
    /// ret is sent as a raw number whose meaning this contract does not define. Zero is both the
    /// unset default and a value that can be sent.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret
    {
      get { return _ret ?? default(uint); }
      set { _ret = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool retSpecified
    {
      get { return _ret != null; }
      set { if (value == (_ret == null)) _ret = value ? ret : (uint?)null; }
    }
    private bool ShouldSerializeret() { return retSpecified; }
    private void Resetret() { retSpecified = false; }

    private uint? _enhancelvel;
    /// <summary>
    /// The wire name "enhancelvel" is fixed by this attribute. Keep the spelling as it stands for
    /// the message definition to match.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"enhancelvel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enhancelvel
    {
      get { return _enhancelvel ?? default(uint); }
      set { _enhancelvel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enhancelvelSpecified
    {
      get { return _enhancelvel != null; }
      set { if (value == (_enhancelvel == null)) _enhancelvel = value ? enhancelvel : (uint?)null; }
    }
    private bool ShouldSerializeenhancelvel() { return enhancelvelSpecified; }
    private void Resetenhancelvel() { enhancelvelSpecified = false; }

    private uint? _enhanceStep;
    /// <summary>
    /// Tags 3 to 6 each have their own presence flag, so a reply may hold any subset of these
    /// values.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"enhanceStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enhanceStep
    {
      get { return _enhanceStep ?? default(uint); }
      set { _enhanceStep = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enhanceStepSpecified
    {
      get { return _enhanceStep != null; }
      set { if (value == (_enhanceStep == null)) _enhanceStep = value ? enhanceStep : (uint?)null; }
    }
    private bool ShouldSerializeenhanceStep() { return enhanceStepSpecified; }
    private void ResetenhanceStep() { enhanceStepSpecified = false; }

    private uint? _luckyValue;
    /// <summary>
    /// Like the other optional fields, luckyValue reads as 0 when absent. Use luckyValueSpecified
    /// to tell a sent zero from a missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"luckyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint luckyValue
    {
      get { return _luckyValue ?? default(uint); }
      set { _luckyValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool luckyValueSpecified
    {
      get { return _luckyValue != null; }
      set { if (value == (_luckyValue == null)) _luckyValue = value ? luckyValue : (uint?)null; }
    }
    private bool ShouldSerializeluckyValue() { return luckyValueSpecified; }
    private void ResetluckyValue() { luckyValueSpecified = false; }

    private uint? _costTicket;
    /// <summary>
    /// Tag 6 here. The power-on response puts costTicket at tag 4, so the two messages cannot share
    /// decoding code keyed by tag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"costTicket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint costTicket
    {
      get { return _costTicket ?? default(uint); }
      set { _costTicket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool costTicketSpecified
    {
      get { return _costTicket != null; }
      set { if (value == (_costTicket == null)) _costTicket = value ? costTicket : (uint?)null; }
    }
    private bool ShouldSerializecostTicket() { return costTicketSpecified; }
    private void ResetcostTicket() { costTicketSpecified = false; }

    /// <summary>
    /// Each contract keeps its own extension store, so unknown fields read into one message are not
    /// shared with another.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhancePowerOnReq")]
  public class CmdEnhancePowerOnReq : global::ProtoBuf.IExtensible
  {
    public CmdEnhancePowerOnReq() {}
    
    private uint? _pos;
    /// <summary>
    /// Unlike the enhance request, this message has no useProtect field. Only pos and useTicket are
    /// declared.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos ?? default(uint); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      set { if (value == (_pos == null)) _pos = value ? pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    private bool? _useTicket;
    /// <summary>
    /// Tag 2 is unused in this message and useTicket takes tag 3. Assigning tag 2 to a new field
    /// would make it clash with any sender that already uses 2 for something else.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"useTicket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool useTicket
    {
      get { return _useTicket ?? default(bool); }
      set { _useTicket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useTicketSpecified
    {
      get { return _useTicket != null; }
      // Same toggle rule as the other flags: it changes presence only, and turning it on stores
      // false.
      set { if (value == (_useTicket == null)) _useTicket = value ? useTicket : (bool?)null; }
    }
    private bool ShouldSerializeuseTicket() { return useTicketSpecified; }
    private void ResetuseTicket() { useTicketSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhancePowerOnRes")]
  public class CmdEnhancePowerOnRes : global::ProtoBuf.IExtensible
  {
    public CmdEnhancePowerOnRes() {}
    
    private uint? _pos;
    /// <summary>
    /// The power-on response starts with the same pos and ret pair at tags 1 and 2 as the enhance
    /// response.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos ?? default(uint); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      set { if (value == (_pos == null)) _pos = value ? pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    private uint? _ret;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret
    {
      get { return _ret ?? default(uint); }
      set { _ret = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool retSpecified
    {
      get { return _ret != null; }
      set { if (value == (_ret == null)) _ret = value ? ret : (uint?)null; }
    }
    private bool ShouldSerializeret() { return retSpecified; }
    private void Resetret() { retSpecified = false; }

    private uint? _powerOnLvl;
    /// <summary>
    /// powerOnLvl is tag 3 and is optional. A reply that omits it reads back as level 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"powerOnLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint powerOnLvl
    {
      get { return _powerOnLvl ?? default(uint); }
      set { _powerOnLvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerOnLvlSpecified
    {
      get { return _powerOnLvl != null; }
      set { if (value == (_powerOnLvl == null)) _powerOnLvl = value ? powerOnLvl : (uint?)null; }
    }
    private bool ShouldSerializepowerOnLvl() { return powerOnLvlSpecified; }
    private void ResetpowerOnLvl() { powerOnLvlSpecified = false; }

    private uint? _costTicket;
    /// <summary>
    /// Tag 4 in this message. costTicket is written only when costTicketSpecified is true,
    /// including when it was set to 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"costTicket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint costTicket
    {
      get { return _costTicket ?? default(uint); }
      set { _costTicket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool costTicketSpecified
    {
      get { return _costTicket != null; }
      set { if (value == (_costTicket == null)) _costTicket = value ? costTicket : (uint?)null; }
    }
    private bool ShouldSerializecostTicket() { return costTicketSpecified; }
    private void ResetcostTicket() { costTicketSpecified = false; }

    /// <summary>
    /// Created on demand through IExtensible.GetExtensionObject below. It stays null for messages
    /// that hold only declared fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
