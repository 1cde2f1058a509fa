/*
 * Defines protobuf-net message contracts: single-value notifications, a request/response pair and
 * a notification carrying a role id, a guild id and a name. Each optional field keeps a nullable
 * backing value. The public property reads it with a fallback default, and a paired Specified flag
 * records whether the field was set. protobuf-net reaches that flag through the ShouldSerialize
 * and Reset methods, so only assigned fields are written. Each class also holds an extension store
 * where protobuf-net keeps fields it reads from the wire but does not declare, and the classes
 * share no state with each other.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace Proto
{

  #region Messages

  /// <summary>
  /// Binary data carries only the field numbers given in ProtoMember, not names, so renumbering a
  /// member changes the encoding while renaming the class or property does not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrMonsterGoldNtf")]
  public class CmdAttrMonsterGoldNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A new instance has every field unset, so it serializes to no bytes until a property is
    /// assigned.
    /// </summary>
    public CmdAttrMonsterGoldNtf() {}

    /// <summary>
    /// Null here means never set or reset; this, not the value 0, decides whether field 1 is
    /// written.
    /// </summary>
    private uint? _monsterId;
    /// <summary>
    /// TwosComplement writes the uint as a plain varint: 300 becomes the two bytes AC 02, and a
    /// present 0 still takes one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId
    {
      // An unset field reads as 0, so callers can tell an absent id from id 0 only through
      // monsterIdSpecified.
      get { return _monsterId ?? default(uint); }
      // Any assignment, including 0, marks the field present and makes it serialize.
      set { _monsterId = value; }
    }
    /// <summary>
    /// The flag is kept out of XmlSerializer output and hidden from property grids; it exists for
    /// presence tracking only.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified
    {
      get { return _monsterId != null; }
      // Acts only when the requested state differs from the current one. On a fresh object,
      // setting true stores the getter's fallback 0, so field 1 is then written as 0. Setting
      // false on a set field drops its value, and requesting the state it already has changes
      // nothing.
      set { if (value == (_monsterId == null)) _monsterId = value ? this.monsterId : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net finds this private method by its name pattern and asks it before writing field
    /// 1; false omits the field.
    /// </summary>
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    /// <summary>
    /// Returns the field to unset by going through the flag setter, which nulls the backing value.
    /// </summary>
    private void ResetmonsterId() { monsterIdSpecified = false; }

    /// <summary>
    /// Nullable so that an explicit false can be told apart from a value that never arrived.
    /// </summary>
    private bool? _gold;
    /// <summary>
    /// The Default format writes the bool as a varint 0 or 1; once assigned, false is written like
    /// true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool gold
    {
      // An unset gold reads as false, the same as an explicit false, so check goldSpecified to
      // tell them apart.
      get { return _gold ?? default(bool); }
      set { _gold = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool goldSpecified
    {
      get { return _gold != null; }
      // Setting true on a fresh object stores false, the getter's fallback, and from then on field
      // 2 is written as 0.
      set { if (value == (_gold == null)) _gold = value ? this.gold : (bool?)null; }
    }
    private bool ShouldSerializegold() { return goldSpecified; }
    private void Resetgold() { goldSpecified = false; }

    /// <summary>
    /// Stays null until protobuf-net needs somewhere to keep undeclared fields it has read, so they
    /// can be written back out with this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this returns the current store, possibly null; with true it
    /// creates one first. The explicit implementation keeps it off the class's public members.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same shape as the gold notification: a monster id in field 1 and a flag in field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrMonsterDisableSelectNtf")]
  public class CmdAttrMonsterDisableSelectNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field starts unset.
    /// </summary>
    public CmdAttrMonsterDisableSelectNtf() {}

    /// <summary>
    /// Presence of field 1 follows this value being non-null, as in the gold notification.
    /// </summary>
    private uint? _monsterId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId
    {
      get { return _monsterId ?? default(uint); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified
    {
      get { return _monsterId != null; }
      set { if (value == (_monsterId == null)) _monsterId = value ? this.monsterId : (uint?)null; }
    }
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }

    /// <summary>
    /// Null keeps field 2 off the wire; an explicit false is still written.
    /// </summary>
    private bool? _disableSelect;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"disableSelect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool disableSelect
    {
      // Unset reads as false here, unlike ntf in the star, score and element notifications.
      get { return _disableSelect ?? default(bool); }
      set { _disableSelect = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool disableSelectSpecified
    {
      get { return _disableSelect != null; }
      // Turning the flag on for an unset field stores false, then writes it.
      set { if (value == (_disableSelect == null)) _disableSelect = value ? this.disableSelect : (bool?)null; }
    }
    private bool ShouldSerializedisableSelect() { return disableSelectSpecified; }
    private void ResetdisableSelect() { disableSelectSpecified = false; }

    /// <summary>
    /// Holds undeclared fields that were read, so re-serializing this message keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A single-field message; with magCrystal unset it encodes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrMagCrystalNtf")]
  public class CmdAttrMagCrystalNtf : global::ProtoBuf.IExtensible
  {
    public CmdAttrMagCrystalNtf() {}

    /// <summary>
    /// Only a non-null value here makes field 1 serialize.
    /// </summary>
    private uint? _magCrystal;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"magCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magCrystal
    {
      // A missing field and a present 0 both read as 0.
      get { return _magCrystal ?? default(uint); }
      set { _magCrystal = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magCrystalSpecified
    {
      get { return _magCrystal != null; }
      // Enabling the flag on an unset field stores 0, which is then written explicitly.
      set { if (value == (_magCrystal == null)) _magCrystal = value ? this.magCrystal : (uint?)null; }
    }
    private bool ShouldSerializemagCrystal() { return magCrystalSpecified; }
    private void ResetmagCrystal() { magCrystalSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries a value in field 1 and a bool in field 2 whose fallback is true rather than false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrStarNtf")]
  public class CmdAttrStarNtf : global::ProtoBuf.IExtensible
  {
    public CmdAttrStarNtf() {}

    /// <summary>
    /// Null leaves field 1 off the wire, as in the other messages.
    /// </summary>
    private uint? _star;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint star
    {
      get { return _star ?? default(uint); }
      set { _star = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool starSpecified
    {
      get { return _star != null; }
      set { if (value == (_star == null)) _star = value ? this.star : (uint?)null; }
    }
    private bool ShouldSerializestar() { return starSpecified; }
    private void Resetstar() { starSpecified = false; }

    private bool? _ntf;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"ntf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ntf
    {
      // An unset ntf reads as true, so a receiver that gets no field 2 sees true. Only an explicit
      // assignment of false makes false arrive, and that false is written as 0.
      get { return _ntf ?? true; }
      set { _ntf = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ntfSpecified
    {
      get { return _ntf != null; }
      // Setting true on a fresh object stores the fallback true, not false, and field 2 is then
      // written as 1.
      set { if (value == (_ntf == null)) _ntf = value ? this.ntf : (bool?)null; }
    }
    private bool ShouldSerializentf() { return ntfSpecified; }
    /// <summary>
    /// After a reset the getter goes back to reporting true.
    /// </summary>
    private void Resetntf() { ntfSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A single optional value in field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrHonorExpNtf")]
  public class CmdAttrHonorExpNtf : global::ProtoBuf.IExtensible
  {
    public CmdAttrHonorExpNtf() {}

    /// <summary>
    /// Presence is tracked by nullness, so assigning 0 still sends the field.
    /// </summary>
    private uint? _HonorExp;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"HonorExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint HonorExp
    {
      // Reads 0 when absent; check HonorExpSpecified to tell that apart from a sent 0.
      get { return _HonorExp ?? default(uint); }
      set { _HonorExp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool HonorExpSpecified
    {
      get { return _HonorExp != null; }
      set { if (value == (_HonorExp == null)) _HonorExp = value ? this.HonorExp : (uint?)null; }
    }
    private bool ShouldSerializeHonorExp() { return HonorExpSpecified; }
    private void ResetHonorExp() { HonorExpSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same layout as the star notification: a value in field 1 and an ntf flag in field 2 that falls
  /// back to true.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrScoreNtf")]
  public class CmdAttrScoreNtf : global::ProtoBuf.IExtensible
  {
    public CmdAttrScoreNtf() {}

    private uint? _score;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint score
    {
      get { return _score ?? default(uint); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get { return _score != null; }
      set { if (value == (_score == null)) _score = value ? this.score : (uint?)null; }
    }
    /// <summary>
    /// Consulted by protobuf-net before writing field 1; an unset score is skipped.
    /// </summary>
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    private bool? _ntf;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"ntf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ntf
    {
      // Unset reads true, so the default behaviour on the receiving side is as if true were sent.
      get { return _ntf ?? true; }
      set { _ntf = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ntfSpecified
    {
      get { return _ntf != null; }
      set { if (value == (_ntf == null)) _ntf = value ? this.ntf : (bool?)null; }
    }
    private bool ShouldSerializentf() { return ntfSpecified; }
    private void Resetntf() { ntfSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A single optional value in field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrHorseCoinNtf")]
  public class CmdAttrHorseCoinNtf : global::ProtoBuf.IExtensible
  {
    public CmdAttrHorseCoinNtf() {}

    /// <summary>
    /// Null leaves field 1 out of the encoding entirely.
    /// </summary>
    private uint? _HorseCoin;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"HorseCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint HorseCoin
    {
      get { return _HorseCoin ?? default(uint); }
      set { _HorseCoin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool HorseCoinSpecified
    {
      get { return _HorseCoin != null; }
      set { if (value == (_HorseCoin == null)) _HorseCoin = value ? this.HorseCoin : (uint?)null; }
    }
    private bool ShouldSerializeHorseCoin() { return HorseCoinSpecified; }
    private void ResetHorseCoin() { HorseCoinSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A single optional value in field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrSoulNtf")]
  public class CmdAttrSoulNtf : global::ProtoBuf.IExtensible
  {
    public CmdAttrSoulNtf() {}

    private uint? _soul;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint soul
    {
      // Falls back to 0 when nothing was set or received.
      get { return _soul ?? default(uint); }
      set { _soul = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool soulSpecified
    {
      get { return _soul != null; }
      set { if (value == (_soul == null)) _soul = value ? this.soul : (uint?)null; }
    }
    private bool ShouldSerializesoul() { return soulSpecified; }
    private void Resetsoul() { soulSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same layout as the star and score notifications, including the ntf fallback of true.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrElementNtf")]
  public class CmdAttrElementNtf : global::ProtoBuf.IExtensible
  {
    public CmdAttrElementNtf() {}

    private uint? _element;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint element
    {
      // An unset element and an element of 0 read the same here.
      get { return _element ?? default(uint); }
      set { _element = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool elementSpecified
    {
      get { return _element != null; }
      set { if (value == (_element == null)) _element = value ? this.element : (uint?)null; }
    }
    private bool ShouldSerializeelement() { return elementSpecified; }
    private void Resetelement() { elementSpecified = false; }

    private bool? _ntf;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"ntf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ntf
    {
      // When field 2 is absent this reads true; assign false to send false.
      get { return _ntf ?? true; }
      set { _ntf = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ntfSpecified
    {
      get { return _ntf != null; }
      set { if (value == (_ntf == null)) _ntf = value ? this.ntf : (bool?)null; }
    }
    private bool ShouldSerializentf() { return ntfSpecified; }
    private void Resetntf() { ntfSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Four independent optional fields, 1 to 4; each is written only if assigned, so a request may
  /// carry any subset.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrQuickExchangeReq")]
  public class CmdAttrQuickExchangeReq : global::ProtoBuf.IExtensible
  {
    public CmdAttrQuickExchangeReq() {}

    /// <summary>
    /// Each backing value below is nullable for the same reason: null means omit that field number.
    /// </summary>
    private uint? _needType;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"needType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint needType
    {
      get { return _needType ?? default(uint); }
      set { _needType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool needTypeSpecified
    {
      get { return _needType != null; }
      set { if (value == (_needType == null)) _needType = value ? this.needType : (uint?)null; }
    }
    private bool ShouldSerializeneedType() { return needTypeSpecified; }
    private void ResetneedType() { needTypeSpecified = false; }

    /// <summary>
    /// Independent of needType, so setting one never marks the other present.
    /// </summary>
    private uint? _exchangeType;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"exchangeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exchangeType
    {
      get { return _exchangeType ?? default(uint); }
      set { _exchangeType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool exchangeTypeSpecified
    {
      get { return _exchangeType != null; }
      set { if (value == (_exchangeType == null)) _exchangeType = value ? this.exchangeType : (uint?)null; }
    }
    private bool ShouldSerializeexchangeType() { return exchangeTypeSpecified; }
    private void ResetexchangeType() { exchangeTypeSpecified = false; }

    /// <summary>
    /// The full uint range is allowed; a value of 2^32−1 takes five varint bytes.
    /// </summary>
    private uint? _exchangeNum;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"exchangeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exchangeNum
    {
      get { return _exchangeNum ?? default(uint); }
      set { _exchangeNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool exchangeNumSpecified
    {
      get { return _exchangeNum != null; }
      set { if (value == (_exchangeNum == null)) _exchangeNum = value ? this.exchangeNum : (uint?)null; }
    }
    private bool ShouldSerializeexchangeNum() { return exchangeNumSpecified; }
    private void ResetexchangeNum() { exchangeNumSpecified = false; }

    /// <summary>
    /// Field 4, the last declared field of the request.
    /// </summary>
    private uint? _exchangeSrcType;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"exchangeSrcType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exchangeSrcType
    {
      get { return _exchangeSrcType ?? default(uint); }
      set { _exchangeSrcType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool exchangeSrcTypeSpecified
    {
      get { return _exchangeSrcType != null; }
      // Enabling this flag while unset stores 0 and sends it as field 4.
      set { if (value == (_exchangeSrcType == null)) _exchangeSrcType = value ? this.exchangeSrcType : (uint?)null; }
    }
    /// <summary>
    /// Every field of this request has its own pair of presence methods, so each is skipped or
    /// written on its own.
    /// </summary>
    private bool ShouldSerializeexchangeSrcType() { return exchangeSrcTypeSpecified; }
    private void ResetexchangeSrcType() { exchangeSrcTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Declares no fields, so an instance encodes to zero bytes unless it carries undeclared fields
  /// that were read in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrQuickExchangeRes")]
  public class CmdAttrQuickExchangeRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has nothing to initialise; protobuf-net uses it to create the instance when reading.
    /// </summary>
    public CmdAttrQuickExchangeRes() {}

    /// <summary>
    /// Any fields this empty contract receives end up here rather than being declared members.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Two 64-bit ids and a raw byte field, each optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdAttrRoleGuildNtf")]
  public class CmdAttrRoleGuildNtf : global::ProtoBuf.IExtensible
  {
    public CmdAttrRoleGuildNtf() {}

    /// <summary>
    /// Uses ulong, so ids above the uint range fit; the varint grows to at most ten bytes.
    /// </summary>
    private ulong? _roleId;
    /// <summary>
    /// TwosComplement on a ulong is a plain varint with no sign mapping.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      // Reads 0 when absent; check roleIdSpecified to tell that apart from id 0.
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Tracked separately from roleId, so either id can be sent alone.
    /// </summary>
    private ulong? _guildUid;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildUid
    {
      get { return _guildUid ?? default(ulong); }
      set { _guildUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildUidSpecified
    {
      get { return _guildUid != null; }
      set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : (ulong?)null; }
    }
    private bool ShouldSerializeguildUid() { return guildUidSpecified; }
    private void ResetguildUid() { guildUidSpecified = false; }

    /// <summary>
    /// An array reference needs no nullable wrapper: null already means unset.
    /// </summary>
    private byte[] _guildName;
    /// <summary>
    /// Written as a length-prefixed byte run; an empty array that is not null is still present and
    /// sends a zero length.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      // The fallback is default(byte[]), which is null, so this getter returns null when the field
      // is unset.
      get { return _guildName ?? default(byte[]); }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified
    {
      get { return _guildName != null; }
      // Because the getter returns null while unset, setting this flag to true stores null and the
      // field stays absent; only assigning an array makes it present.
      set { if (value == (_guildName == null)) _guildName = value ? this.guildName : (byte[])null; }
    }
    /// <summary>
    /// Returns false while the array is null, so protobuf-net skips field 3.
    /// </summary>
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    /// <summary>
    /// Holds any fields read for this message that the class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  #endregion

}

#pragma warning restore CS1591, CS0612, CS3021
