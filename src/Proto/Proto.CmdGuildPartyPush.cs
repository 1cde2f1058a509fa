/*
 * Defines protobuf-net message contracts for guild party and guild skill traffic, one class per
 * message, with no state shared between them. Each optional scalar is kept in a nullable backing
 * field, so whether it was sent is tracked apart from its value. A matching Specified property and
 * ShouldSerialize method ensure only present fields are written. Repeated fields are read-only
 * lists that the serializer fills in place. Every class stores unrecognised wire fields in its own
 * extension object, so they survive a read-then-write round trip.
 */
namespace Proto
{
  /// <summary>
  /// On the wire, members are identified by their tag numbers, not by the order they are declared
  /// in; items keeps tag 2 even though it is listed before rankNum (tag 1).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildPartyQuizEndNtf")]
  public class CmdGuildPartyQuizEndNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildPartyQuizEndNtf() {}
    
    /// <summary>
    /// The list is created with the instance and has no setter, so it is never null and
    /// deserialization adds to it. Merging into an existing instance appends to the old entries
    /// instead of replacing them. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.GuildPartyItem> _items = new global::System.Collections.Generic.List<Proto.GuildPartyItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.GuildPartyItem> items
    {
      get { return _items; }
    }
  
    /// <summary>
    /// Null means the field was absent on the wire or never set; any assigned value, including 0,
    /// counts as present.
    /// </summary>
    private int? _rankNum;
    /// <summary>
    /// TwosComplement gives a plain varint, so a negative rankNum takes ten bytes on the wire,
    /// while small positive values take one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankNum
    {
      // An absent field reads as 0, so callers who must tell "sent as 0" from "not sent" should
      // check rankNumSpecified instead.
      get { return _rankNum ?? default(int); }
      set { _rankNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankNumSpecified
    {
      get { return _rankNum != null; }
      // Only acts when the request differs from the current state. Setting true on an absent field
      // stores the getter's result, 0, making it present as 0. Setting false on a present field
      // clears it back to null. Setting true on a present field keeps its value.
      set { if (value == (_rankNum == null)) _rankNum = value ? this.rankNum : (int?)null; }
    }
    /// <summary>
    /// protobuf-net calls ShouldSerialize and Reset methods by naming convention, so fields are
    /// written only when present. Renaming either method silently breaks that link.
    /// </summary>
    private bool ShouldSerializerankNum() { return rankNumSpecified; }
    private void ResetrankNum() { rankNumSpecified = false; }
    
    /// <summary>
    /// Starts null and is created lazily by Extensible.GetExtensionObject only when createIfMissing
    /// is true. It carries fields this contract does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying one optional toastType; if it is unset, nothing is written and the receiver
  /// reads 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildPartyToastReq")]
  public class CmdGuildPartyToastReq : global::ProtoBuf.IExtensible
  {
    public CmdGuildPartyToastReq() {}
    
    private int? _toastType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"toastType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toastType
    {
      get { return _toastType ?? default(int); }
      set { _toastType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool toastTypeSpecified
    {
      get { return _toastType != null; }
      set { if (value == (_toastType == null)) _toastType = value ? this.toastType : (int?)null; }
    }
    private bool ShouldSerializetoastType() { return toastTypeSpecified; }
    private void ResettoastType() { toastTypeSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response carrying the toast type, the prize list, a toast count and an optional money type and
  /// amount. Each scalar can be present or absent on its own.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildPartyToastRes")]
  public class CmdGuildPartyToastRes : global::ProtoBuf.IExtensible
  {
    public CmdGuildPartyToastRes() {}
    
    private int? _toastType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"toastType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toastType
    {
      get { return _toastType ?? default(int); }
      set { _toastType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool toastTypeSpecified
    {
      get { return _toastType != null; }
      set { if (value == (_toastType == null)) _toastType = value ? this.toastType : (int?)null; }
    }
    private bool ShouldSerializetoastType() { return toastTypeSpecified; }
    private void ResettoastType() { toastTypeSpecified = false; }
    
    /// <summary>
    /// Same append-on-deserialize behaviour as the items list above; prizes arrive in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.GuildPartyItem> _prizeItems = new global::System.Collections.Generic.List<Proto.GuildPartyItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"prizeItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.GuildPartyItem> prizeItems
    {
      get { return _prizeItems; }
    }
  
    /// <summary>
    /// Uses the same nullable presence pattern as toastType; reading while absent returns 0.
    /// </summary>
    private int? _myToastCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myToastCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myToastCount
    {
      get { return _myToastCount ?? default(int); }
      set { _myToastCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myToastCountSpecified
    {
      get { return _myToastCount != null; }
      set { if (value == (_myToastCount == null)) _myToastCount = value ? this.myToastCount : (int?)null; }
    }
    private bool ShouldSerializemyToastCount() { return myToastCountSpecified; }
    private void ResetmyToastCount() { myToastCountSpecified = false; }
    
    private int? _addMoneyType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"addMoneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addMoneyType
    {
      get { return _addMoneyType ?? default(int); }
      set { _addMoneyType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addMoneyTypeSpecified
    {
      get { return _addMoneyType != null; }
      set { if (value == (_addMoneyType == null)) _addMoneyType = value ? this.addMoneyType : (int?)null; }
    }
    private bool ShouldSerializeaddMoneyType() { return addMoneyTypeSpecified; }
    private void ResetaddMoneyType() { addMoneyTypeSpecified = false; }
    
    /// <summary>
    /// Unsigned, so the full uint range fits. With TwosComplement it is written as a plain varint,
    /// for example 300 takes two bytes and 4,000,000,000 takes five.
    /// </summary>
    private uint? _addMoneyValue;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"addMoneyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint addMoneyValue
    {
      get { return _addMoneyValue ?? default(uint); }
      set { _addMoneyValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addMoneyValueSpecified
    {
      get { return _addMoneyValue != null; }
      // The cast to uint? is needed so both branches of the conditional share one nullable type.
      set { if (value == (_addMoneyValue == null)) _addMoneyValue = value ? this.addMoneyValue : (uint?)null; }
    }
    private bool ShouldSerializeaddMoneyValue() { return addMoneyValueSpecified; }
    private void ResetaddMoneyValue() { addMoneyValueSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so an instance serializes to zero bytes unless it carries extension data.
  /// Receivers can only tell it apart by the type it is read as.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildPartyEndNtf")]
  public class CmdGuildPartyEndNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildPartyEndNtf() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    /// <summary>
    /// Both counters are optional and read as 0 when absent, so a progress of 0 and a missing
    /// progress look alike without the Specified checks.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildPartySyncProgressNtf")]
  public class CmdGuildPartySyncProgressNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildPartySyncProgressNtf() {}
    
    private int? _quizeCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quizeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quizeCount
    {
      get { return _quizeCount ?? default(int); }
      set { _quizeCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool quizeCountSpecified
    {
      get { return _quizeCount != null; }
      // Uses the same toggle rule as the other Specified setters: setting true on an absent count
      // makes it present with 0.
      set { if (value == (_quizeCount == null)) _quizeCount = value ? this.quizeCount : (int?)null; }
    }
    private bool ShouldSerializequizeCount() { return quizeCountSpecified; }
    private void ResetquizeCount() { quizeCountSpecified = false; }
    
    private int? _myQuizProgress;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myQuizProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myQuizProgress
    {
      get { return _myQuizProgress ?? default(int); }
      set { _myQuizProgress = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myQuizProgressSpecified
    {
      get { return _myQuizProgress != null; }
      set { if (value == (_myQuizProgress == null)) _myQuizProgress = value ? this.myQuizProgress : (int?)null; }
    }
    private bool ShouldSerializemyQuizProgress() { return myQuizProgressSpecified; }
    private void ResetmyQuizProgress() { myQuizProgressSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries the whole skill list as one repeated field under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildSkillDataNtf")]
  public class CmdGuildSkillDataNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildSkillDataNtf() {}
    
    /// <summary>
    /// Read-only and non-null from construction, so callers add entries instead of assigning a new
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.GuildSkillEntry> _skills = new global::System.Collections.Generic.List<Proto.GuildSkillEntry>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.GuildSkillEntry> skills
    {
      get { return _skills; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildSkillUpdateNtf")]
  public class CmdGuildSkillUpdateNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildSkillUpdateNtf() {}
    
    /// <summary>
    /// A reference-type field needs no Specified pair, because null itself marks it as absent.
    /// </summary>
    private Proto.GuildSkillEntry _skill;
    /// <summary>
    /// DefaultValue(null) marks null as the default, so a null skill is left out of the output,
    /// while any non-null entry is written as a nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.GuildSkillEntry skill
    {
      get { return _skill; }
      set { _skill = value; }
    }
    /// <summary>
    /// Holds extension data for this message only; each class keeps its own, and none is shared.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
