/*
 * Notification with two optional unsigned varint fields, dailyActive (field 1) and
 * lastActiveRefrehTime (field 2). Each is kept in a nullable field so an absent value stays
 * distinguishable from 0. Getters return 0 for absent values, and setters mark them present.
 * protobuf-net consults the private ShouldSerialize methods by name and writes only present
 * fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRoleActiveNtf")]
  public class CmdGuildRoleActiveNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildRoleActiveNtf() {}
    
    private uint? _dailyActive;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dailyActive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dailyActive
    {
      get { return _dailyActive ?? default(uint); }
      set { _dailyActive = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dailyActiveSpecified
    {
      get { return _dailyActive != null; }
      set 
      { 
        // Setting dailyActiveSpecified to true on a fresh instance stores 0, so field 1 is then
        // written with value 0.
        if (value == (_dailyActive== null))
          _dailyActive = value ? this.dailyActive : (uint?)null;
      }
    }
    private bool ShouldSerializedailyActive() { return dailyActiveSpecified; }
    private void ResetdailyActive() { dailyActiveSpecified = false; }
    
    /// <summary>
    /// The binary encoding uses only field number 2. Renaming this property leaves the bytes
    /// unchanged; renumbering it does not.
    /// </summary>
    private uint? _lastActiveRefrehTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastActiveRefrehTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastActiveRefrehTime
    {
      get { return _lastActiveRefrehTime ?? default(uint); }
      set { _lastActiveRefrehTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastActiveRefrehTimeSpecified
    {
      get { return _lastActiveRefrehTime != null; }
      set 
      { 
        if (value == (_lastActiveRefrehTime== null))
          _lastActiveRefrehTime = value ? this.lastActiveRefrehTime : (uint?)null;
      }
    }
    private bool ShouldSerializelastActiveRefrehTime() { return lastActiveRefrehTimeSpecified; }
    private void ResetlastActiveRefrehTime() { lastActiveRefrehTimeSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
