/*
 * Defines two notification messages: one carries a single DB.ArenaRecord message, the other two
 * uint counters. Both are protobuf-net contracts whose fields are all optional, so a receiver must
 * treat each field as possibly absent.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdArenaInstanceAddRecordNtf")]
  public class CmdArenaInstanceAddRecordNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// DB.ArenaRecord comes from another namespace; it is held as a nested message, written only
    /// when non-null, and null after decoding when field 1 was missing.
    /// </summary>
    private global::DB.ArenaRecord _newRecord;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newRecord", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public global::DB.ArenaRecord newRecord
    {
      get { return _newRecord; }
      set { _newRecord = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdArenaInstanceAddTimesNtf")]
  public class CmdArenaInstanceAddTimesNtf : global::ProtoBuf.IExtensible {
    private uint? _addTimes;
    private uint? _lastAddTime;
    /// <summary>
    /// Field 1; assigning any value, 0 included, marks it present so it is sent, while an addTimes
    /// that was never assigned is skipped and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"addTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint addTimes
    {
      get { return _addTimes ?? default(uint); }
      set { _addTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addTimesSpecified {
      get { return _addTimes != null; }
      set {
        if (value == (_addTimes == null))
          _addTimes = value ? this.addTimes : (uint?)null;    
      }
    }
    private bool ShouldSerializeaddTimes() { return addTimesSpecified; }
    private void ResetaddTimes() { addTimesSpecified = false; }

    /// <summary>
    /// Field 2, a uint varint like addTimes; the two fields are independent, so one can arrive
    /// without the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastAddTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastAddTime
    {
      get { return _lastAddTime ?? default(uint); }
      set { _lastAddTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastAddTimeSpecified {
      get { return _lastAddTime != null; }
      set {
        if (value == (_lastAddTime == null))
          _lastAddTime = value ? this.lastAddTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastAddTime() { return lastAddTimeSpecified; }
    private void ResetlastAddTime() { lastAddTimeSpecified = false; }

    /// <summary>
    /// Retains unknown fields so a reader built from this contract can pass newer messages on
    /// without losing data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
