/*
 * Defines protobuf-net messages for red packets: RedPacketData with its nested OpenInfo list,
 * RedPacketRecord with two optional nested sub-messages, and the smaller SmpRedPacket. Scalar
 * fields sit in nullable backing fields; an unset one reads as zero or false, and its Specified
 * flag and ShouldSerialize method decide whether it is written. Byte-array fields use the array
 * reference itself for presence, and nested messages use null. Every type keeps its own extension
 * object for tags that its contract does not declare.
 */
namespace Proto {
  /// <summary>
  /// Full state of one packet: owner, state, amounts, times, the caller's own share and the list of
  /// opens. The fields are independent; nothing here checks, for example, that openInfos holds at
  /// most totalCount entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPacketData")]
  public class RedPacketData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A never-set uid reads 0, so code that must tell a real 0 from absence has to check
    /// uidSpecified.
    /// </summary>
    private ulong? _uid;
    private int? _ownerHeadIcon;
    /// <summary>
    /// Presence of ownerName is the reference itself. Null is absent, and any array, even an empty
    /// one, is present and written as length-delimited bytes.
    /// </summary>
    private byte[] _ownerName = null;
    private uint? _state;
    /// <summary>
    /// Readonly and created with the object, so openInfos is never null. An empty list means no
    /// entries, and nothing is written for tag 5.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RedPacketData.OpenInfo> _openInfos = new global::System.Collections.Generic.List<RedPacketData.OpenInfo>();
    private int? _totalCount;
    private int? _totalValue;
    private long? _endTime;
    private uint? _giveOutTime;
    private uint? _myGotValue;
    private uint? _createTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong uid
    {
      get { return _uid ?? default(ulong); }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified {
      get { return _uid != null; }
      set {
        // Example: with _uid null, uidSpecified = true stores 0 and makes tag 1 present;
        // uidSpecified = true again keeps that 0 rather than resetting it.
        if (value == (_uid == null))
          _uid = value ? this.uid : (ulong?)null;    
      }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }

    /// <summary>
    /// TwosComplement on an int writes a plain varint, so a negative icon value encodes as ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ownerHeadIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ownerHeadIcon
    {
      get { return _ownerHeadIcon ?? default(int); }
      set { _ownerHeadIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ownerHeadIconSpecified {
      get { return _ownerHeadIcon != null; }
      set {
        if (value == (_ownerHeadIcon == null))
          _ownerHeadIcon = value ? this.ownerHeadIcon : (int?)null;    
      }
    }
    private bool ShouldSerializeownerHeadIcon() { return ownerHeadIconSpecified; }
    private void ResetownerHeadIcon() { ownerHeadIconSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ownerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] ownerName
    {
      get { return _ownerName; }
      set { _ownerName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ownerNameSpecified {
      get { return ownerName != null; }
      set {
        // For arrays the flag can only clear. Setting it true while ownerName is null reassigns
        // null, so the field stays absent until an array is assigned. Setting it false drops the
        // array reference.
        if (value == (ownerName == null))
          ownerName = value ? this.ownerName : (byte[])null;    
      }
    }
    private bool ShouldSerializeownerName() { return ownerNameSpecified; }
    private void ResetownerName() { ownerNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint state
    {
      get { return _state ?? default(uint); }
      set { _state = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool stateSpecified {
      get { return _state != null; }
      set {
        if (value == (_state == null))
          _state = value ? this.state : (uint?)null;    
      }
    }
    private bool ShouldSerializestate() { return stateSpecified; }
    private void Resetstate() { stateSpecified = false; }

    /// <summary>
    /// No IsRequired and no Specified flag; presence is the list's count. Since the property has no
    /// setter, protobuf-net adds decoded entries to the existing list, so decoding twice into one
    /// object appends to it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"openInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RedPacketData.OpenInfo> openInfos
    {
      // Returns the same list every time; callers change entries through it, and the list itself
      // can never be replaced.
      get { return _openInfos; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"totalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalCount
    {
      get { return _totalCount ?? default(int); }
      set { _totalCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalCountSpecified {
      get { return _totalCount != null; }
      set {
        // Example: totalCount = 10 and then totalCountSpecified = false gives null, so totalCount
        // reads 0 and tag 6 is omitted.
        if (value == (_totalCount == null))
          _totalCount = value ? this.totalCount : (int?)null;    
      }
    }
    private bool ShouldSerializetotalCount() { return totalCountSpecified; }
    private void ResettotalCount() { totalCountSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"totalValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalValue
    {
      get { return _totalValue ?? default(int); }
      set { _totalValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalValueSpecified {
      get { return _totalValue != null; }
      set {
        if (value == (_totalValue == null))
          _totalValue = value ? this.totalValue : (int?)null;    
      }
    }
    private bool ShouldSerializetotalValue() { return totalValueSpecified; }
    private void ResettotalValue() { totalValueSpecified = false; }

    /// <summary>
    /// endTime is a signed 64-bit varint; like the ints, a negative value takes ten bytes on the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endTime
    {
      get { return _endTime ?? default(long); }
      set { _endTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool endTimeSpecified {
      get { return _endTime != null; }
      set {
        if (value == (_endTime == null))
          _endTime = value ? this.endTime : (long?)null;    
      }
    }
    private bool ShouldSerializeendTime() { return endTimeSpecified; }
    private void ResetendTime() { endTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"giveOutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint giveOutTime
    {
      get { return _giveOutTime ?? default(uint); }
      set { _giveOutTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool giveOutTimeSpecified {
      get { return _giveOutTime != null; }
      set {
        // Example: with giveOutTime never set, giveOutTimeSpecified = false finds it already null
        // and does nothing.
        if (value == (_giveOutTime == null))
          _giveOutTime = value ? this.giveOutTime : (uint?)null;    
      }
    }
    private bool ShouldSerializegiveOutTime() { return giveOutTimeSpecified; }
    private void ResetgiveOutTime() { giveOutTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"myGotValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myGotValue
    {
      get { return _myGotValue ?? default(uint); }
      set { _myGotValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myGotValueSpecified {
      get { return _myGotValue != null; }
      set {
        // Only a value stored through the setter or the flag counts as present; reading myGotValue
        // never changes presence.
        if (value == (_myGotValue == null))
          _myGotValue = value ? this.myGotValue : (uint?)null;    
      }
    }
    private bool ShouldSerializemyGotValue() { return myGotValueSpecified; }
    private void ResetmyGotValue() { myGotValueSpecified = false; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint createTime
    {
      get { return _createTime ?? default(uint); }
      set { _createTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool createTimeSpecified {
      get { return _createTime != null; }
      set {
        if (value == (_createTime == null))
          _createTime = value ? this.createTime : (uint?)null;    
      }
    }
    private bool ShouldSerializecreateTime() { return createTimeSpecified; }
    private void ResetcreateTime() { createTimeSpecified = false; }

    /// <summary>
    /// One entry of openInfos, with an amount, a head icon and a name as raw bytes. Each is
    /// optional, and unset ones read as 0 or null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenInfo")]
    public class OpenInfo : global::ProtoBuf.IExtensible {
      private int? _gotValue;
      private int? _headIcon;
      private byte[] _name = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gotValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int gotValue
      {
        get { return _gotValue ?? default(int); }
        set { _gotValue = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool gotValueSpecified {
        get { return _gotValue != null; }
        set {
          // Example: an OpenInfo decoded without tag 1 has gotValue 0 and gotValueSpecified false;
          // setting the flag true stores that 0 so it is written back.
          if (value == (_gotValue == null))
            _gotValue = value ? this.gotValue : (int?)null;    
        }
      }
      private bool ShouldSerializegotValue() { return gotValueSpecified; }
      private void ResetgotValue() { gotValueSpecified = false; }

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int headIcon
      {
        get { return _headIcon ?? default(int); }
        set { _headIcon = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool headIconSpecified {
        get { return _headIcon != null; }
        set {
          if (value == (_headIcon == null))
            _headIcon = value ? this.headIcon : (int?)null;    
        }
      }
      private bool ShouldSerializeheadIcon() { return headIconSpecified; }
      private void ResetheadIcon() { headIconSpecified = false; }

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
          // Same array rule as ownerName: the flag can clear name but cannot make a null name
          // present.
          if (value == (name == null))
            name = value ? this.name : (byte[])null;    
        }
      }
      private bool ShouldSerializename() { return nameSpecified; }
      private void Resetname() { nameSpecified = false; }

      /// <summary>
      /// Each OpenInfo has its own extension object, separate from that of the RedPacketData
      /// holding it.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declared after the nested type but tagged 12; tag numbers, not where a field sits in the
    /// class, decide how it is matched on the wire.
    /// </summary>
    private int? _myOpenCount;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"myOpenCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myOpenCount
    {
      get { return _myOpenCount ?? default(int); }
      set { _myOpenCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myOpenCountSpecified {
      get { return _myOpenCount != null; }
      set {
        // Example: myOpenCount = 3 and then myOpenCountSpecified = true changes nothing, since the
        // field is already present.
        if (value == (_myOpenCount == null))
          _myOpenCount = value ? this.myOpenCount : (int?)null;
      }
    }
    private bool ShouldSerializemyOpenCount() { return myOpenCountSpecified; }
    private void ResetmyOpenCount() { myOpenCountSpecified = false; }

    /// <summary>
    /// Tag 13 follows myOpenCount; infoId here is a plain int with the same unset-reads-0 rule.
    /// </summary>
    private int? _infoId;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// Created on demand through the ref argument and kept for this packet only.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A log entry with time, uid, an open flag and a type, plus two optional nested records. Nothing
  /// here ties type to which nested record is filled, so both, one or neither may be set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPacketRecord")]
  public class RedPacketRecord : global::ProtoBuf.IExtensible {
    private uint? _time;
    private ulong? _uid;
    /// <summary>
    /// bool? so an unset openFlag reads false; openFlagSpecified is the only way to tell a stored
    /// false from absence.
    /// </summary>
    private bool? _openFlag;
    private uint? _type;
    private RedPacketRecord.GiveOutRec _giveOutRec;
    private RedPacketRecord.EndRec _endRec;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time ?? default(uint); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified {
      get { return _time != null; }
      set {
        if (value == (_time == null))
          _time = value ? this.time : (uint?)null;    
      }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong uid
    {
      get { return _uid ?? default(ulong); }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified {
      get { return _uid != null; }
      set {
        if (value == (_uid == null))
          _uid = value ? this.uid : (ulong?)null;    
      }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool openFlag
    {
      get { return _openFlag ?? default(bool); }
      set { _openFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool openFlagSpecified {
      get { return _openFlag != null; }
      set {
        // Example: openFlagSpecified = true on a fresh record stores false, so tag 3 is written
        // with false.
        if (value == (_openFlag == null))
          _openFlag = value ? this.openFlag : (bool?)null;    
      }
    }
    private bool ShouldSerializeopenFlag() { return openFlagSpecified; }
    private void ResetopenFlag() { openFlagSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified {
      get { return _type != null; }
      set {
        if (value == (_type == null))
          _type = value ? this.type : (uint?)null;    
      }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// No Specified flag: null is absent and any instance is present. DefaultValue(null) names null
    /// as this member's default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"giveOutRec", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RedPacketRecord.GiveOutRec giveOutRec
    {
      // Returns the stored reference, so edits to the returned GiveOutRec change this record's
      // content.
      get { return _giveOutRec; }
      set { _giveOutRec = value; }
    }

    /// <summary>
    /// Same presence rule as giveOutRec: assign null to drop the nested record.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endRec", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RedPacketRecord.EndRec endRec
    {
      get { return _endRec; }
      set { _endRec = value; }
    }

    /// <summary>
    /// Nested record holding only an owner name as raw bytes. An instance whose ownerName is null
    /// still makes giveOutRec present, and it is written as an empty sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GiveOutRec")]
    public class GiveOutRec : global::ProtoBuf.IExtensible {
      private byte[] _ownerName = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ownerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] ownerName
      {
        get { return _ownerName; }
        set { _ownerName = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool ownerNameSpecified {
        get { return ownerName != null; }
        set {
          // Setting true with a null ownerName leaves it null; only assigning an array makes it
          // present.
          if (value == (ownerName == null))
            ownerName = value ? this.ownerName : (byte[])null;    
        }
      }
      private bool ShouldSerializeownerName() { return ownerNameSpecified; }
      private void ResetownerName() { ownerNameSpecified = false; }

      /// <summary>
      /// Kept per GiveOutRec, separate from the enclosing record's extension object.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Nested record with two names as raw bytes and two uint counters, each optional on its own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EndRec")]
    public class EndRec : global::ProtoBuf.IExtensible {
      private byte[] _ownerName = null;
      private byte[] _bestName = null;
      private uint? _spendTime;
      /// <summary>
      /// totalValue is uint here but int in RedPacketData, so copying between them needs a
      /// conversion.
      /// </summary>
      private uint? _totalValue;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ownerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] ownerName
      {
        get { return _ownerName; }
        set { _ownerName = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool ownerNameSpecified {
        get { return ownerName != null; }
        set {
          if (value == (ownerName == null))
            ownerName = value ? this.ownerName : (byte[])null;    
        }
      }
      private bool ShouldSerializeownerName() { return ownerNameSpecified; }
      private void ResetownerName() { ownerNameSpecified = false; }

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bestName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] bestName
      {
        get { return _bestName; }
        set { _bestName = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool bestNameSpecified {
        get { return bestName != null; }
        set {
          // bestName follows the same rule as ownerName: the flag can only clear it.
          if (value == (bestName == null))
            bestName = value ? this.bestName : (byte[])null;    
        }
      }
      private bool ShouldSerializebestName() { return bestNameSpecified; }
      private void ResetbestName() { bestNameSpecified = false; }

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"spendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint spendTime
      {
        get { return _spendTime ?? default(uint); }
        set { _spendTime = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool spendTimeSpecified {
        get { return _spendTime != null; }
        set {
          // Example: spendTime = 30 and then spendTimeSpecified = false gives null; spendTime
          // reads 0 and tag 3 is skipped.
          if (value == (_spendTime == null))
            _spendTime = value ? this.spendTime : (uint?)null;    
        }
      }
      private bool ShouldSerializespendTime() { return spendTimeSpecified; }
      private void ResetspendTime() { spendTimeSpecified = false; }

      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"totalValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint totalValue
      {
        get { return _totalValue ?? default(uint); }
        set { _totalValue = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool totalValueSpecified {
        get { return _totalValue != null; }
        set {
          // Acts only on a change of presence; a stored value survives setting the flag true
          // again.
          if (value == (_totalValue == null))
            _totalValue = value ? this.totalValue : (uint?)null;    
        }
      }
      private bool ShouldSerializetotalValue() { return totalValueSpecified; }
      private void ResettotalValue() { totalValueSpecified = false; }

      /// <summary>
      /// Created on demand for this EndRec and reused on later requests.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Belongs to the RedPacketRecord itself; its nested records keep their own.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A smaller packet entry with uid, state, creation time and info id. Its state is an int,
  /// whereas RedPacketData.state is a uint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmpRedPacket")]
  public class SmpRedPacket : global::ProtoBuf.IExtensible {
    private ulong? _uid;
    /// <summary>
    /// Signed, so a negative state is allowed here and encodes as a ten-byte varint.
    /// </summary>
    private int? _state;
    private uint? _createTime;
    private int? _infoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong uid
    {
      get { return _uid ?? default(ulong); }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified {
      get { return _uid != null; }
      set {
        if (value == (_uid == null))
          _uid = value ? this.uid : (ulong?)null;    
      }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state ?? default(int); }
      set { _state = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool stateSpecified {
      get { return _state != null; }
      set {
        // Example: stateSpecified = true on a fresh entry stores 0, so tag 2 is written with 0
        // rather than omitted.
        if (value == (_state == null))
          _state = value ? this.state : (int?)null;    
      }
    }
    private bool ShouldSerializestate() { return stateSpecified; }
    private void Resetstate() { stateSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint createTime
    {
      get { return _createTime ?? default(uint); }
      set { _createTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool createTimeSpecified {
      get { return _createTime != null; }
      set {
        if (value == (_createTime == null))
          _createTime = value ? this.createTime : (uint?)null;    
      }
    }
    private bool ShouldSerializecreateTime() { return createTimeSpecified; }
    private void ResetcreateTime() { createTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        // False on a set infoId returns it to null so infoId reads 0; false on an unset one does
        // nothing.
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// Created on demand through the ref argument, so it stays null until extension data is first
    /// asked for with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
