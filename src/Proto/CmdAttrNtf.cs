/*
 * Defines notification and request messages: a boss flag, exchange counters, a monster's guild
 * name, a server level, shield data, a shield level-up request, and the title messages, which
 * share TitleData rows. Every number and flag sits in a nullable backing field so an unsent value
 * differs from zero or false. Each has a Specified property with ShouldSerialize and Reset methods
 * that protobuf-net and component-model tooling use to read or clear presence. Repeated fields are
 * readonly lists filled in place during decoding, and each class keeps an extension object for
 * fields it does not declare.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrBossBelongFlagUpdateNtf")]
  public class CmdAttrBossBelongFlagUpdateNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A nullable bool has three states: unset, false and true. The bossBelongFlag getter folds
    /// unset into false.
    /// </summary>
    private bool? _bossBelongFlag;
    private ulong? _roleId;
    /// <summary>
    /// A bool in the default format is a one-byte varint, 0 or 1; an explicit false is still
    /// written when present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossBelongFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bossBelongFlag
    {
      get { return _bossBelongFlag ?? default(bool); }
      set { _bossBelongFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bossBelongFlagSpecified {
      get { return _bossBelongFlag != null; }
      set {
        // Runs only on a change of presence. Example: with _bossBelongFlag null, setting true
        // stores this.bossBelongFlag, which reads false, so false is now sent; setting false later
        // drops the field from the output.
        if (value == (_bossBelongFlag == null))
          _bossBelongFlag = value ? this.bossBelongFlag : (bool?)null;    
      }
    }
    /// <summary>
    /// protobuf-net writes field 1 only when this returns true, so a flag that was never assigned
    /// costs no bytes.
    /// </summary>
    private bool ShouldSerializebossBelongFlag() { return bossBelongFlagSpecified; }
    private void ResetbossBelongFlag() { bossBelongFlagSpecified = false; }

    /// <summary>
    /// Field 2 here, while roleId is field 1 in CmdAttrTitleChangeNtf; field numbers belong to each
    /// message separately.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Stores fields whose numbers this class does not declare, so a decode and re-encode keeps
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Four uint fields numbered 1 to 4; each may be sent or left out independently of the others.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrExchangeDataNtf")]
  public class CmdAttrExchangeDataNtf : global::ProtoBuf.IExtensible {
    private uint? _lastCoinTime;
    private uint? _exchangedCoin;
    private uint? _lastCyaniteTime;
    private uint? _exchangedCyanite;
    /// <summary>
    /// A uint varint: a value such as 1,000,000 takes three bytes, and the largest uint takes five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastCoinTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastCoinTime
    {
      get { return _lastCoinTime ?? default(uint); }
      set { _lastCoinTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastCoinTimeSpecified {
      get { return _lastCoinTime != null; }
      set {
        // Setting lastCoinTimeSpecified to true on an unset field stores 0, so a reader sees a
        // sent 0 rather than an absent field.
        if (value == (_lastCoinTime == null))
          _lastCoinTime = value ? this.lastCoinTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastCoinTime() { return lastCoinTimeSpecified; }
    private void ResetlastCoinTime() { lastCoinTimeSpecified = false; }

    /// <summary>
    /// exchangedCoin reads 0 when absent, and any assignment, 0 included, makes it present for the
    /// next encode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exchangedCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exchangedCoin
    {
      get { return _exchangedCoin ?? default(uint); }
      set { _exchangedCoin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool exchangedCoinSpecified {
      get { return _exchangedCoin != null; }
      set {
        if (value == (_exchangedCoin == null))
          _exchangedCoin = value ? this.exchangedCoin : (uint?)null;    
      }
    }
    private bool ShouldSerializeexchangedCoin() { return exchangedCoinSpecified; }
    private void ResetexchangedCoin() { exchangedCoinSpecified = false; }

    /// <summary>
    /// Fields 3 and 4 sit beside fields 1 and 2 with the same rules; nothing here ties them
    /// together, so a receiver may get any subset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastCyaniteTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastCyaniteTime
    {
      get { return _lastCyaniteTime ?? default(uint); }
      set { _lastCyaniteTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastCyaniteTimeSpecified {
      get { return _lastCyaniteTime != null; }
      set {
        if (value == (_lastCyaniteTime == null))
          _lastCyaniteTime = value ? this.lastCyaniteTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastCyaniteTime() { return lastCyaniteTimeSpecified; }
    private void ResetlastCyaniteTime() { lastCyaniteTimeSpecified = false; }

    /// <summary>
    /// Field 4, last of the four; its presence rule and default of 0 match the other three.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exchangedCyanite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exchangedCyanite
    {
      get { return _exchangedCyanite ?? default(uint); }
      set { _exchangedCyanite = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool exchangedCyaniteSpecified {
      get { return _exchangedCyanite != null; }
      set {
        if (value == (_exchangedCyanite == null))
          _exchangedCyanite = value ? this.exchangedCyanite : (uint?)null;    
      }
    }
    private bool ShouldSerializeexchangedCyanite() { return exchangedCyaniteSpecified; }
    private void ResetexchangedCyanite() { exchangedCyaniteSpecified = false; }

    /// <summary>
    /// Unknown fields from a decoded message are kept here and re-emitted on encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reports a monster id together with a guild name held as raw bytes; the name arrives as field 2
  /// and may be missing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrMonsterBelongGuildChangedNtf")]
  public class CmdAttrMonsterBelongGuildChangedNtf : global::ProtoBuf.IExtensible {
    private uint? _monsterId;
    /// <summary>
    /// An array needs no nullable wrapper: the null reference itself marks the name as absent.
    /// </summary>
    private byte[] _belongGuildName = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId
    {
      get { return _monsterId ?? default(uint); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified {
      get { return _monsterId != null; }
      set {
        if (value == (_monsterId == null))
          _monsterId = value ? this.monsterId : (uint?)null;    
      }
    }
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"belongGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] belongGuildName
    {
      get { return _belongGuildName; }
      set { _belongGuildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool belongGuildNameSpecified {
      // An empty array is not null, so it counts as present and is sent as a zero-length field;
      // only null omits it.
      get { return belongGuildName != null; }
      set {
        // Assigning false to belongGuildNameSpecified sets the array to null and removes the field
        // from the next encode.
        if (value == (belongGuildName == null))
          belongGuildName = value ? this.belongGuildName : (byte[])null;    
      }
    }
    private bool ShouldSerializebelongGuildName() { return belongGuildNameSpecified; }
    private void ResetbelongGuildName() { belongGuildNameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends a single signed level value as field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrServerLevelNtf")]
  public class CmdAttrServerLevelNtf : global::ProtoBuf.IExtensible {
    private int? _level;
    /// <summary>
    /// An int with TwosComplement is a plain varint, not ZigZag: a level of 5 takes one byte, while
    /// a negative level such as -1 is sign-extended and takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level ?? default(int); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two uint counters as fields 1 and 2, each optional on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrShieldDataNtf")]
  public class CmdAttrShieldDataNtf : global::ProtoBuf.IExtensible {
    private uint? _luckyValue;
    private uint? _shieldLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"luckyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint luckyValue
    {
      // The getter falls back to 0, so a receiver that must tell a missing luckyValue from a zero
      // one checks luckyValueSpecified.
      get { return _luckyValue ?? default(uint); }
      set { _luckyValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool luckyValueSpecified {
      get { return _luckyValue != null; }
      set {
        if (value == (_luckyValue == null))
          _luckyValue = value ? this.luckyValue : (uint?)null;    
      }
    }
    private bool ShouldSerializeluckyValue() { return luckyValueSpecified; }
    private void ResetluckyValue() { luckyValueSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shieldLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint shieldLevel
    {
      // shieldLevel follows the same nullable pattern, so assigning it, even 0, is enough to have
      // it sent.
      get { return _shieldLevel ?? default(uint); }
      set { _shieldLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool shieldLevelSpecified {
      get { return _shieldLevel != null; }
      set {
        if (value == (_shieldLevel == null))
          _shieldLevel = value ? this.shieldLevel : (uint?)null;    
      }
    }
    private bool ShouldSerializeshieldLevel() { return shieldLevelSpecified; }
    private void ResetshieldLevel() { shieldLevelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A request with one optional bool; when useTicket is never assigned nothing is sent and the
  /// reader gets false, the same as an explicit false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrShieldLevelUpReq")]
  public class CmdAttrShieldLevelUpReq : global::ProtoBuf.IExtensible {
    private bool? _useTicket;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"useTicket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool useTicket
    {
      get { return _useTicket ?? default(bool); }
      set { _useTicket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useTicketSpecified {
      get { return _useTicket != null; }
      set {
        // Setting useTicketSpecified true on an unset field stores false, turning an absent flag
        // into an explicit false on the wire.
        if (value == (_useTicket == null))
          _useTicket = value ? this.useTicket : (bool?)null;    
      }
    }
    private bool ShouldSerializeuseTicket() { return useTicketSpecified; }
    private void ResetuseTicket() { useTicketSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Adds one title: id is field 1 and deadLine field 2, the same numbering as TitleData, though
  /// the two remain separate types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrTitleAddNtf")]
  public class CmdAttrTitleAddNtf : global::ProtoBuf.IExtensible {
    private int? _id;
    private uint? _deadLine;
    /// <summary>
    /// A signed id as a plain varint: ids 0 to 127 cost one byte, and a negative id costs ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// deadLine is a uint; when unset it is not sent and reads 0, which a caller can tell from a
    /// real 0 only through deadLineSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deadLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint deadLine
    {
      get { return _deadLine ?? default(uint); }
      set { _deadLine = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deadLineSpecified {
      get { return _deadLine != null; }
      set {
        if (value == (_deadLine == null))
          _deadLine = value ? this.deadLine : (uint?)null;    
      }
    }
    private bool ShouldSerializedeadLine() { return deadLineSpecified; }
    private void ResetdeadLine() { deadLineSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sets which title a role has: roleId is field 1 and id field 2, the reverse of
  /// CmdAttrBossBelongFlagUpdateNtf, where roleId is field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrTitleChangeNtf")]
  public class CmdAttrTitleChangeNtf : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    private int? _id;
    /// <summary>
    /// A ulong role id as a varint of up to ten bytes; when absent it reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends a title list plus a current title id; the rows are TitleData messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrTitleDataNtf")]
  public class CmdAttrTitleDataNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Readonly list created with the object, so titles is never null within this class; decoding
    /// appends each incoming TitleData, and merging into an existing instance appends to the rows
    /// already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TitleData> _titles = new global::System.Collections.Generic.List<TitleData>();
    /// <summary>
    /// currId is field 2 and separate from the list; nothing here checks that it matches an id in
    /// titles.
    /// </summary>
    private int? _currId;
    [global::ProtoBuf.ProtoMember(1, Name=@"titles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TitleData> titles
    {
      get { return _titles; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currId
    {
      get { return _currId ?? default(int); }
      set { _currId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currIdSpecified {
      get { return _currId != null; }
      set {
        // Setting currIdSpecified true without an id stores 0 and sends it.
        if (value == (_currId == null))
          _currId = value ? this.currId : (int?)null;    
      }
    }
    private bool ShouldSerializecurrId() { return currIdSpecified; }
    private void ResetcurrId() { currIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Removes titles by id; the ids form a repeated field of plain ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrTitleRemoveNtf")]
  public class CmdAttrTitleRemoveNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Get-only list; callers add ids in place before sending.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _id = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not packed, so each id is written with its own field-1 tag: ids 3 and 5 encode as 08 03 08
    /// 05, four bytes in all, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> id
    {
      get { return _id; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A title row used in CmdAttrTitleDataNtf.titles, with id as field 1 and deadLine as field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TitleData")]
  public class TitleData : global::ProtoBuf.IExtensible {
    private int? _id;
    private uint? _deadLine;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        // Example: with _id null, setting idSpecified true stores 0, which is then sent; setting
        // it false while an id is held stores null.
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// A uint varint; when unset the getter reads 0, so check deadLineSpecified before treating 0
    /// as a real deadline.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deadLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint deadLine
    {
      get { return _deadLine ?? default(uint); }
      set { _deadLine = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deadLineSpecified {
      get { return _deadLine != null; }
      set {
        if (value == (_deadLine == null))
          _deadLine = value ? this.deadLine : (uint?)null;    
      }
    }
    private bool ShouldSerializedeadLine() { return deadLineSpecified; }
    private void ResetdeadLine() { deadLineSpecified = false; }

    /// <summary>
    /// Keeps each row's unknown fields so they are re-encoded with it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
