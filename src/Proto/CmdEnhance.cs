/*
 * Defines protobuf-net message contracts for the enhance commands: three requests and two
 * responses, each a plain data holder with no behaviour beyond serialization. Every optional
 * scalar is stored in a nullable backing field, so a message can tell "never set" apart from "set
 * to 0". The matching Specified property, ShouldSerialize method and Reset method expose that
 * presence flag. protobuf-net finds the ShouldSerialize and Reset methods by naming convention, so
 * only fields that were assigned are written to the wire. Repeated fields are read-only lists, and
 * each class keeps an extension object so unknown fields survive a read-then-write round trip.
 */
namespace Proto {
  /// <summary>
  /// The contract Name fixes the message name protobuf-net uses, independent of the C# class name;
  /// field identity on the wire comes only from the ProtoMember tag numbers below.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhanceExtFreshReq")]
  public class CmdEnhanceExtFreshReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor when deserializing, so
    /// it must stay public and free of side effects.
    /// </summary>
    public CmdEnhanceExtFreshReq() {}
    
    /// <summary>
    /// A null value means the field is absent from the message; any non-null value, including 0,
    /// counts as present and will be serialized.
    /// </summary>
    private uint? _occupation;
    /// <summary>
    /// Tag 1 must match the peer's schema; TwosComplement on an unsigned type gives the plain
    /// varint encoding, so small values such as 3 take one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      // Returns 0 when the field is unset, so reading 0 here does not prove the sender supplied
      // it; check occupationSpecified for that.
      get { return _occupation.GetValueOrDefault(default(uint)); }
      // Any assignment, even of 0, marks the field present, so it will then be written on
      // serialization.
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      // Acts only when the requested state differs from the current one: true on an unset field
      // stores the getter's 0, false on a set field clears it to null. Setting true on a field
      // already holding 7 keeps 7, and setting false twice is harmless.
      set { if (value == (_occupation== null)) _occupation = value ? this.occupation : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net calls ShouldSerializeX by convention before writing member X; returning false
    /// omits the tag entirely rather than sending a 0.
    /// </summary>
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    /// <summary>
    /// Found by the same naming convention; clearing through the Specified setter returns the field
    /// to the absent state instead of storing 0.
    /// </summary>
    private void Resetoccupation() { occupationSpecified = false; }
    
    /// <summary>
    /// Tag 2 in this message; the level-up request further down carries pos under tag 1 instead, so
    /// the tag numbers are not interchangeable between messages.
    /// </summary>
    private uint? _pos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos.GetValueOrDefault(default(uint)); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified {
      get { return _pos != null; }
      set { if (value == (_pos== null)) _pos = value ? this.pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }
    
    /// <summary>
    /// A 64-bit identifier; as a varint, values above 2^35 need six or more bytes, up to ten for
    /// the largest ulong.
    /// </summary>
    private ulong? _itemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong itemId
    {
      get { return _itemId.GetValueOrDefault(default(ulong)); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set { if (value == (_itemId== null)) _itemId = value ? this.itemId : (ulong?)null; }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }
    
    /// <summary>
    /// Carried as a uint rather than a bool, so any non-zero value round-trips unchanged; nothing
    /// here restricts it to 0 or 1.
    /// </summary>
    private uint? _isBodyItem;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isBodyItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isBodyItem
    {
      get { return _isBodyItem.GetValueOrDefault(default(uint)); }
      set { _isBodyItem = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isBodyItemSpecified {
      get { return _isBodyItem != null; }
      set { if (value == (_isBodyItem== null)) _isBodyItem = value ? this.isBodyItem : (uint?)null; }
    }
    private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
    private void ResetisBodyItem() { isBodyItemSpecified = false; }
    
    /// <summary>
    /// Tags 5 and 6 appear only in this request; the special-fresh request stops at tag 4.
    /// </summary>
    private uint? _lockAttrId1;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lockAttrId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lockAttrId1
    {
      get { return _lockAttrId1.GetValueOrDefault(default(uint)); }
      set { _lockAttrId1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lockAttrId1Specified {
      get { return _lockAttrId1 != null; }
      set { if (value == (_lockAttrId1== null)) _lockAttrId1 = value ? this.lockAttrId1 : (uint?)null; }
    }
    private bool ShouldSerializelockAttrId1() { return lockAttrId1Specified; }
    private void ResetlockAttrId1() { lockAttrId1Specified = false; }
    
    /// <summary>
    /// Follows the same presence pattern as lockAttrId1 under tag 6; the two fields are
    /// independent, so either can be sent alone.
    /// </summary>
    private uint? _lockAttrId2;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lockAttrId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lockAttrId2
    {
      get { return _lockAttrId2.GetValueOrDefault(default(uint)); }
      set { _lockAttrId2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lockAttrId2Specified {
      get { return _lockAttrId2 != null; }
      set { if (value == (_lockAttrId2== null)) _lockAttrId2 = value ? this.lockAttrId2 : (uint?)null; }
    }
    private bool ShouldSerializelockAttrId2() { return lockAttrId2Specified; }
    private void ResetlockAttrId2() { lockAttrId2Specified = false; }
    
    /// <summary>
    /// Lazily created store for fields whose tags this class does not declare; stays null until
    /// protobuf-net needs it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation; passing createIfMissing true allocates the store on
    /// first use, while false can return null when no unknown fields were ever read.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Echoes the first three request fields under the same tags, then adds repeated attribute lists
  /// and moves isBodyItem to tag 6.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhanceExtFreshRes")]
  public class CmdEnhanceExtFreshRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Needed by protobuf-net to construct the response during deserialization.
    /// </summary>
    public CmdEnhanceExtFreshRes() {}
    
    private uint? _occupation;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation.GetValueOrDefault(default(uint)); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set { if (value == (_occupation== null)) _occupation = value ? this.occupation : (uint?)null; }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }
    
    private uint? _pos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos.GetValueOrDefault(default(uint)); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified {
      get { return _pos != null; }
      set { if (value == (_pos== null)) _pos = value ? this.pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }
    
    private ulong? _itemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong itemId
    {
      get { return _itemId.GetValueOrDefault(default(ulong)); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set { if (value == (_itemId== null)) _itemId = value ? this.itemId : (ulong?)null; }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }
    
    /// <summary>
    /// Readonly and initialized here, so the list is never null; callers fill it with Add rather
    /// than replacing it, and deserializing into an existing instance appends to what is already
    /// there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _attrId = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// No IsRequired and no packed option: an empty list writes nothing, and each element is
    /// written with its own tag 4, so a list of three values yields three tag-value pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> attrId {
      get { return _attrId; }
    }
  

    /// <summary>
    /// Independent of attrId under tag 5; nothing in this class keeps the lists the same length, so
    /// any pairing by index is up to the code that fills them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _attrValue = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name=@"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> attrValue {
      get { return _attrValue; }
    }
  

    /// <summary>
    /// Declared before isBodyItem but numbered 7, after its tag 6; the tag, not the order of
    /// declaration, decides how the field is encoded and matched.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _attrAddValue = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(7, Name=@"attrAddValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> attrAddValue {
      get { return _attrAddValue; }
    }
  
    /// <summary>
    /// Tag 6 here differs from tag 4 for the same name in the request, so request and response
    /// cannot be decoded with each other's contract.
    /// </summary>
    private uint? _isBodyItem;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isBodyItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isBodyItem
    {
      get { return _isBodyItem.GetValueOrDefault(default(uint)); }
      set { _isBodyItem = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isBodyItemSpecified {
      get { return _isBodyItem != null; }
      // Same toggle rule as the other Specified setters: only a change of presence state alters
      // the backing field.
      set { if (value == (_isBodyItem== null)) _isBodyItem = value ? this.isBodyItem : (uint?)null; }
    }
    private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
    private void ResetisBodyItem() { isBodyItemSpecified = false; }
    
    /// <summary>
    /// Keeps unrecognized response fields so a decoded message can be re-encoded without losing
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same four fields under the same tags 1 to 4 as the first request, without the two lock fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhanceSpecialFreshReq")]
  public class CmdEnhanceSpecialFreshReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Parameterless constructor required for protobuf-net instantiation.
    /// </summary>
    public CmdEnhanceSpecialFreshReq() {}
    
    private uint? _occupation;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation.GetValueOrDefault(default(uint)); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set { if (value == (_occupation== null)) _occupation = value ? this.occupation : (uint?)null; }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }
    
    private uint? _pos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos.GetValueOrDefault(default(uint)); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified {
      get { return _pos != null; }
      set { if (value == (_pos== null)) _pos = value ? this.pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }
    
    /// <summary>
    /// ulong under tag 3, matching the other messages, so the same item identifier value can be
    /// copied between them directly.
    /// </summary>
    private ulong? _itemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong itemId
    {
      get { return _itemId.GetValueOrDefault(default(ulong)); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set { if (value == (_itemId== null)) _itemId = value ? this.itemId : (ulong?)null; }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }
    
    /// <summary>
    /// Tag 4, matching the ext-fresh request; the responses place this field at tag 6.
    /// </summary>
    private uint? _isBodyItem;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isBodyItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isBodyItem
    {
      get { return _isBodyItem.GetValueOrDefault(default(uint)); }
      set { _isBodyItem = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isBodyItemSpecified {
      get { return _isBodyItem != null; }
      set { if (value == (_isBodyItem== null)) _isBodyItem = value ? this.isBodyItem : (uint?)null; }
    }
    private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
    private void ResetisBodyItem() { isBodyItemSpecified = false; }
    
    /// <summary>
    /// Per-instance extension store, created on demand by GetExtensionObject below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the ext-fresh response, attribute id and value are single optional scalars here rather
  /// than lists, so one message carries at most one pair.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhanceSpecialFreshRes")]
  public class CmdEnhanceSpecialFreshRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Parameterless constructor for protobuf-net.
    /// </summary>
    public CmdEnhanceSpecialFreshRes() {}
    
    private uint? _occupation;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation.GetValueOrDefault(default(uint)); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set { if (value == (_occupation== null)) _occupation = value ? this.occupation : (uint?)null; }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }
    
    private uint? _pos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos.GetValueOrDefault(default(uint)); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified {
      get { return _pos != null; }
      set { if (value == (_pos== null)) _pos = value ? this.pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }
    
    private ulong? _itemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong itemId
    {
      get { return _itemId.GetValueOrDefault(default(ulong)); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set { if (value == (_itemId== null)) _itemId = value ? this.itemId : (ulong?)null; }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }
    
    /// <summary>
    /// Scalar under tag 4; reading 0 when attrIdSpecified is false means the field was absent
    /// rather than that an id of 0 was sent.
    /// </summary>
    private uint? _attrId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attrId
    {
      get { return _attrId.GetValueOrDefault(default(uint)); }
      set { _attrId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attrIdSpecified {
      get { return _attrId != null; }
      set { if (value == (_attrId== null)) _attrId = value ? this.attrId : (uint?)null; }
    }
    private bool ShouldSerializeattrId() { return attrIdSpecified; }
    private void ResetattrId() { attrIdSpecified = false; }
    
    /// <summary>
    /// Tag 5 scalar; its presence is tracked separately from attrId, so a message may carry one
    /// without the other.
    /// </summary>
    private uint? _attrValue;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attrValue
    {
      get { return _attrValue.GetValueOrDefault(default(uint)); }
      set { _attrValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attrValueSpecified {
      get { return _attrValue != null; }
      // Setting true on an unset attrValue stores 0 and marks it present, so a 0 is then sent
      // explicitly.
      set { if (value == (_attrValue== null)) _attrValue = value ? this.attrValue : (uint?)null; }
    }
    private bool ShouldSerializeattrValue() { return attrValueSpecified; }
    private void ResetattrValue() { attrValueSpecified = false; }
    
    /// <summary>
    /// Tag 6, matching the ext-fresh response, so both responses place this field at the same tag.
    /// </summary>
    private uint? _isBodyItem;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isBodyItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isBodyItem
    {
      get { return _isBodyItem.GetValueOrDefault(default(uint)); }
      set { _isBodyItem = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isBodyItemSpecified {
      get { return _isBodyItem != null; }
      set { if (value == (_isBodyItem== null)) _isBodyItem = value ? this.isBodyItem : (uint?)null; }
    }
    /// <summary>
    /// Omits the tag from the output whenever isBodyItem was never assigned or was reset.
    /// </summary>
    private bool ShouldSerializeisBodyItem() { return isBodyItemSpecified; }
    private void ResetisBodyItem() { isBodyItemSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The smallest message here: one optional field plus the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdEnhanceEnhanceLeveUpReq")]
  public class CmdEnhanceEnhanceLeveUpReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Parameterless constructor used when protobuf-net creates the request.
    /// </summary>
    public CmdEnhanceEnhanceLeveUpReq() {}
    
    private uint? _pos;
    /// <summary>
    /// pos uses tag 1 in this message, not tag 2 as in the fresh requests.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos.GetValueOrDefault(default(uint)); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified {
      get { return _pos != null; }
      // If pos is never assigned, ShouldSerializepos returns false and the encoded request has no
      // fields at all, only unknown-field data if any.
      set { if (value == (_pos== null)) _pos = value ? this.pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }
    
    /// <summary>
    /// Preserves any tags this message does not declare across a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
