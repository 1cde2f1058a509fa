/*
 * Defines the enemy-list contracts: a per-enemy record, an empty request for the list, a response
 * holding a list of records, and a request keyed by one role id. Optional scalars use nullable
 * backing fields with defaults in the getters, and their Specified properties report presence. The
 * two byte-array fields use null itself as the absent marker. The response's list is read-only and
 * filled in place, with each element written as a length-prefixed nested EnemyData. Each class
 * keeps an extension object for fields it does not declare.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

#region Messages
namespace Proto {

/// <summary>
/// Tags run 1, then 3 through 11; tag 2 is not declared here. If incoming data carries tag 2, its
/// value goes to the extension object rather than to a property.
/// </summary>
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"EnemyData")]
public class EnemyData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// All of these stay null until set or read. The numeric getters map null to 0.
    /// </summary>
    private ulong? _roleId;
    private uint? _level;
    /// <summary>
    /// These hold bytes, not strings, so any text decoding is up to the caller. The getter returns
    /// the stored array itself, so changing its contents changes the message.
    /// </summary>
    private byte[] _guildName;
    private byte[] _name;
    private uint? _EnemyValue;
    private uint? _online;
    private uint? _isnew;
    private uint? _time;
    private uint? _occ;
    private int? _headIcon;
    private global::ProtoBuf.IExtension extensionObject;

    public EnemyData() {
    }

    /// <summary>
    /// Written as a plain varint: an id of 5 takes one byte, while an id at or above 2^63 takes
    /// ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId {
      get { return _roleId ?? 0UL; }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) {
        _roleId = value ? roleId : (ulong?) null;
      } }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Uses the same presence scheme as roleId. Setting levelSpecified to true on a fresh object
    /// stores 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level {
      get { return _level ?? 0u; }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set { if (value == (_level == null)) {
        _level = value ? level : (uint?) null;
      } }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool guildNameSpecified {
      get { return _guildName != null; }
      set { if (value == (_guildName == null)) {
        // A byte array has no non-null default to fill in. Setting guildNameSpecified to true
        // while the field is null leaves it null and still absent, so the field only becomes
        // present when an array is assigned. Setting it to false clears the field.
        _guildName = value ? guildName : null;
      } }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    /// <summary>
    /// Follows the same null-as-absent rule as guildName. An empty array counts as present and is
    /// written as a zero-length field, while null is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return _name != null; }
      set { if (value == (_name == null)) {
        _name = value ? name : null;
      } }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// Fields 6 to 10 are uints with the same default-0 and Specified behaviour.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"EnemyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint EnemyValue {
      get { return _EnemyValue ?? 0u; }
      set { _EnemyValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool EnemyValueSpecified {
      get { return _EnemyValue != null; }
      set { if (value == (_EnemyValue == null)) {
        _EnemyValue = value ? EnemyValue : (uint?) null;
      } }
    }
    private bool ShouldSerializeEnemyValue() { return EnemyValueSpecified; }
    private void ResetEnemyValue() { EnemyValueSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint online {
      get { return _online ?? 0u; }
      set { _online = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool onlineSpecified {
      get { return _online != null; }
      set { if (value == (_online == null)) {
        _online = value ? online : (uint?) null;
      } }
    }
    private bool ShouldSerializeonline() { return onlineSpecified; }
    private void Resetonline() { onlineSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"isnew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isnew {
      get { return _isnew ?? 0u; }
      set { _isnew = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isnewSpecified {
      get { return _isnew != null; }
      set { if (value == (_isnew == null)) {
        _isnew = value ? isnew : (uint?) null;
      } }
    }
    private bool ShouldSerializeisnew() { return isnewSpecified; }
    private void Resetisnew() { isnewSpecified = false; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time {
      get { return _time ?? 0u; }
      set { _time = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool timeSpecified {
      get { return _time != null; }
      set { if (value == (_time == null)) {
        _time = value ? time : (uint?) null;
      } }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occ {
      get { return _occ ?? 0u; }
      set { _occ = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occSpecified {
      get { return _occ != null; }
      set { if (value == (_occ == null)) {
        _occ = value ? occ : (uint?) null;
      } }
    }
    private bool ShouldSerializeocc() { return occSpecified; }
    private void Resetocc() { occSpecified = false; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon {
      // This is the only signed field. Under TwosComplement a negative value is sign-extended to
      // 64 bits on the wire, so headIcon = -1 costs ten bytes while 5 costs one.
      get { return _headIcon ?? 0; }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified {
      get { return _headIcon != null; }
      set { if (value == (_headIcon == null)) {
        _headIcon = value ? headIcon : (int?) null;
      } }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    /// <summary>
    /// Lazily creates the extension store through protobuf-net when createIfMissing is true. A
    /// tag-2 field or any later unknown tag is kept there for re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
/// <summary>
/// Has no fields, so an instance is sent as an empty payload.
/// </summary>
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"CmdEnemyDataReq")]
public class CmdEnemyDataReq : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    public CmdEnemyDataReq() {
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"CmdEnemyDataRes")]
public class CmdEnemyDataRes : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly and never replaced: deserialization appends EnemyData entries to this list, and
    /// callers fill it with Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.EnemyData> _Data = new global::System.Collections.Generic.List<global::Proto.EnemyData>();

    public CmdEnemyDataRes() {
    }

    /// <summary>
    /// Each element is written as its own tag-1, length-prefixed EnemyData. An empty list produces
    /// no bytes, so an empty reply and one with the list left out read the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.EnemyData> Data {
      get { return _Data; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

/// <summary>
/// Carries one optional id. When roleIdSpecified is false the field is not written, and reading
/// roleId yields 0.
/// </summary>
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"CmdEnemyDataInfoReq")]
public class CmdEnemyDataInfoReq : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    private global::ProtoBuf.IExtension extensionObject;

    public CmdEnemyDataInfoReq() {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId {
      get { return _roleId ?? 0UL; }
      // Any assignment, including 0, marks the id present, so a 0 still goes on the wire.
      set {
        _roleId = value;
      }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      // Only a change of state has effect. Setting it to true on an absent id stores 0, and
      // setting it to false clears the id back to null.
      set { if (value == (_roleId == null)) {
        _roleId = value ? roleId : (ulong?) null;
      } }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Keeps fields this request does not declare through protobuf-net's lazy extension store.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
}
#endregion


#endregion Designer generated code
