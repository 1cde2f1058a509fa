/*
 * Defines the wire messages for activity rankings. ActWorldRankEntry and ChargeRankItem are row
 * records, and three request and reply pairs send an activity id out and bring rank data back.
 * protobuf-net attributes map each property to a field number, so a peer reads by the numbers, not
 * by the property names. Each scalar is kept in a nullable or reference backing field so an unset
 * value can be told apart from zero. Each scalar also has a Specified property plus
 * ShouldSerialize and Reset methods that report or clear that presence. Every class keeps an
 * extension object where protobuf-net parks fields it does not recognise.
 */
namespace Proto {
  /// <summary>
  /// One row of the world rank list; CmdActivityGetWorldRankListRes.entryList holds these in order,
  /// and each of the row's three fields is independently optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActWorldRankEntry")]
  public class ActWorldRankEntry : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was never set or was absent from the decoded bytes; the public getter
    /// hides this by returning 0, so presence must be read through roleIdSpecified.
    /// </summary>
    private ulong? _roleId;
    private byte[] _name = null;
    private uint? _rankValue;
    /// <summary>
    /// Field 1, written as a plain varint: a ulong takes one byte up to 127 and up to ten bytes at
    /// the top of its range.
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
        // The body runs only when the requested state differs from the current one. Example: with
        // _roleId null, setting true makes value equal the null test, so _roleId becomes
        // this.roleId, which reads 0; the field is now present and is written as 0. Setting false
        // while a value is held stores null and drops the field from the output.
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    /// <summary>
    /// protobuf-net looks for this ShouldSerialize method and writes field 1 only when it returns
    /// true, which is why an unset roleId costs no bytes.
    /// </summary>
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    /// <summary>
    /// Reset method in the pattern recognised by component-model tooling; it clears presence
    /// instead of storing 0.
    /// </summary>
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Field 2 is length-delimited raw bytes; this class attaches no text encoding, so sender and
    /// reader must agree on how the bytes form a name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      // Presence here is the array reference itself: null is absent, while a zero-length array
      // counts as present and is written as an empty field.
      get { return name != null; }
      set {
        // With no nullable wrapper, setting false clears the array; otherwise presence comes from
        // assigning an array to name.
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// Field 3 as a varint: a rankValue of 300 encodes as the two bytes 0xAC 0x02, and the largest
    /// uint takes five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rankValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankValue
    {
      get { return _rankValue ?? default(uint); }
      set { _rankValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankValueSpecified {
      get { return _rankValue != null; }
      set {
        if (value == (_rankValue == null))
          _rankValue = value ? this.rankValue : (uint?)null;    
      }
    }
    private bool ShouldSerializerankValue() { return rankValueSpecified; }
    private void ResetrankValue() { rankValueSpecified = false; }

    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not declare, so they survive a
    /// decode and re-encode instead of being dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member, reached only through IExtensible; protobuf-net asks for the store
    /// with createIfMissing true when it meets an unknown field, and the helper creates the store
    /// on first need through the ref parameter.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One row of the charge ranking, stored in RankInfo.item. Its numbering differs from
  /// ActWorldRankEntry: here name is field 1 and the role id is field 3, so one row type cannot be
  /// read as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeRankItem")]
  public class ChargeRankItem : global::ProtoBuf.IExtensible {
    private byte[] _name = null;
    /// <summary>
    /// Null until set or decoded; in that state chargeValue reads 0, the same as a real zero, so
    /// check chargeValueSpecified.
    /// </summary>
    private uint? _chargeValue;
    private ulong? _roleID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return name != null; }
      set {
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chargeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chargeValue
    {
      get { return _chargeValue ?? default(uint); }
      set { _chargeValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool chargeValueSpecified {
      get { return _chargeValue != null; }
      set {
        if (value == (_chargeValue == null))
          _chargeValue = value ? this.chargeValue : (uint?)null;    
      }
    }
    private bool ShouldSerializechargeValue() { return chargeValueSpecified; }
    private void ResetchargeValue() { chargeValueSpecified = false; }

    /// <summary>
    /// Field 3 even though the id is the last property; renumbering it would make existing peers
    /// read the id into the wrong slot.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleID
    {
      get { return _roleID ?? default(ulong); }
      set { _roleID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIDSpecified {
      get { return _roleID != null; }
      set {
        if (value == (_roleID == null))
          _roleID = value ? this.roleID : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleID() { return roleIDSpecified; }
    private void ResetroleID() { roleIDSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Asks for the charge ranking of one activity; the only field is actId, and if it is never
  /// assigned the message is sent empty and a reader sees 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityGetChargeRankReq")]
  public class CmdActivityGetChargeRankReq : global::ProtoBuf.IExtensible {
    private uint? _actId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actId
    {
      get { return _actId ?? default(uint); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (uint?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to CmdActivityGetChargeRankReq. All data sits one level down in RankData, so a reader
  /// walks rankData, then rankInfo, then item, and either of the first two may be null when the
  /// sender left it out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityGetChargeRankRes")]
  public class CmdActivityGetChargeRankRes : global::ProtoBuf.IExtensible {
    private CmdActivityGetChargeRankRes.RankData _rankData;
    /// <summary>
    /// A nested message: null is not written at all, and after decoding null means field 1 was
    /// missing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankData", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public CmdActivityGetChargeRankRes.RankData rankData
    {
      get { return _rankData; }
      set { _rankData = value; }
    }

    /// <summary>
    /// Groups two counters, the ranked rows and an equipInfo message as fields 1 to 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankData")]
    public class RankData : global::ProtoBuf.IExtensible {
      private uint? _totalCharge;
      private uint? _takeTimes;
      private CmdActivityGetChargeRankRes.RankData.RankInfo _rankInfo;
      private Top1EquipInfo _equipInfo;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint totalCharge
      {
        get { return _totalCharge ?? default(uint); }
        set { _totalCharge = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool totalChargeSpecified {
        get { return _totalCharge != null; }
        set {
          // Same presence rule as the other scalars: assigning true to totalChargeSpecified on an
          // unset value stores 0, so that 0 is actually sent.
          if (value == (_totalCharge == null))
            _totalCharge = value ? this.totalCharge : (uint?)null;    
        }
      }
      private bool ShouldSerializetotalCharge() { return totalChargeSpecified; }
      private void ResettotalCharge() { totalChargeSpecified = false; }

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint takeTimes
      {
        get { return _takeTimes ?? default(uint); }
        set { _takeTimes = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool takeTimesSpecified {
        get { return _takeTimes != null; }
        set {
          if (value == (_takeTimes == null))
            _takeTimes = value ? this.takeTimes : (uint?)null;    
        }
      }
      private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
      private void ResettakeTimes() { takeTimesSpecified = false; }

      /// <summary>
      /// The rows are wrapped in their own RankInfo message rather than listed here directly, which
      /// adds one more null check on the read path.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rankInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
      public CmdActivityGetChargeRankRes.RankData.RankInfo rankInfo
      {
        get { return _rankInfo; }
        set { _rankInfo = value; }
      }

      /// <summary>
      /// Field 4 holds a Top1EquipInfo message from the Proto namespace; like rankInfo it is
      /// omitted when null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
      public Top1EquipInfo equipInfo
      {
        get { return _equipInfo; }
        set { _equipInfo = value; }
      }

      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankInfo")]
      public class RankInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Readonly and created with the object, so item returns a list even when no rows arrived;
        /// the decoder appends into it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChargeRankItem> _item = new global::System.Collections.Generic.List<ChargeRankItem>();
        /// <summary>
        /// Repeated field 1: each ChargeRankItem is written as its own length-delimited record
        /// under the same tag, in list order, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChargeRankItem> item
        {
          get { return _item; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }

      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Requests the world rank list for one activity by actId.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityGetWorldRankListReq")]
  public class CmdActivityGetWorldRankListReq : global::ProtoBuf.IExtensible {
    private uint? _actId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actId
    {
      get { return _actId ?? default(uint); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (uint?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to the world rank list request: actId as field 1, the rows as field 2 and myValue as
  /// field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityGetWorldRankListRes")]
  public class CmdActivityGetWorldRankListRes : global::ProtoBuf.IExtensible {
    private uint? _actId;
    /// <summary>
    /// There is no setter, so callers fill or clear this list in place; the list object itself
    /// cannot be replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActWorldRankEntry> _entryList = new global::System.Collections.Generic.List<ActWorldRankEntry>();
    private uint? _myValue;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actId
    {
      get { return _actId ?? default(uint); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (uint?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    /// <summary>
    /// Repeated field 2 of ActWorldRankEntry messages; entries decode in the order they were
    /// written, as this class does no sorting.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"entryList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActWorldRankEntry> entryList
    {
      get { return _entryList; }
    }

    /// <summary>
    /// myValue reads 0 both when it was not sent and when the sender sent 0; only myValueSpecified
    /// tells these apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myValue
    {
      get { return _myValue ?? default(uint); }
      set { _myValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myValueSpecified {
      get { return _myValue != null; }
      set {
        if (value == (_myValue == null))
          _myValue = value ? this.myValue : (uint?)null;    
      }
    }
    private bool ShouldSerializemyValue() { return myValueSpecified; }
    private void ResetmyValue() { myValueSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Requests the rank count for one activity; it has the same single-field shape as the other two
  /// requests in this file.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityGetWorldRankNumReq")]
  public class CmdActivityGetWorldRankNumReq : global::ProtoBuf.IExtensible {
    private uint? _actId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actId
    {
      get { return _actId ?? default(uint); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (uint?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to CmdActivityGetWorldRankNumReq. Unlike the list reply, actId is field 3 here, after
  /// rankNum and myValue, so field numbers must not be copied between the two reply types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityGetWorldRankNumRes")]
  public class CmdActivityGetWorldRankNumRes : global::ProtoBuf.IExtensible {
    private uint? _rankNum;
    private uint? _myValue;
    private uint? _actId;
    /// <summary>
    /// Field 1 as a varint; leaving it unset sends nothing, and a reader then gets 0 from rankNum.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankNum
    {
      get { return _rankNum ?? default(uint); }
      set { _rankNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankNumSpecified {
      get { return _rankNum != null; }
      set {
        if (value == (_rankNum == null))
          _rankNum = value ? this.rankNum : (uint?)null;    
      }
    }
    private bool ShouldSerializerankNum() { return rankNumSpecified; }
    private void ResetrankNum() { rankNumSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myValue
    {
      get { return _myValue ?? default(uint); }
      set { _myValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myValueSpecified {
      get { return _myValue != null; }
      set {
        if (value == (_myValue == null))
          _myValue = value ? this.myValue : (uint?)null;    
      }
    }
    private bool ShouldSerializemyValue() { return myValueSpecified; }
    private void ResetmyValue() { myValueSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actId
    {
      get { return _actId ?? default(uint); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (uint?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
