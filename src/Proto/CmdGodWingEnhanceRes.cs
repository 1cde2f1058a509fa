/*
 * Carries a reply with three optional uint fields, level, enhancevalue and Ticket, numbered 1 to 3
 * and encoded as plain varints. Each field follows the same pattern: a nullable backing field
 * records presence, and the public property reads 0 when unset. The Specified flag and the
 * ShouldSerialize and Reset hooks let protobuf-net skip fields that were never assigned.
 */
using System;

using Proto;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGodWingEnhanceRes")]
  public class CmdGodWingEnhanceRes : global::ProtoBuf.IExtensible
  {
    public CmdGodWingEnhanceRes() {}
    
    /// <summary>
    /// Assigning level, even 0, makes it present, so a 0 is then written as field 1 rather than
    /// omitted.
    /// </summary>
    private uint? _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      // Only a change of state acts. True on an unset field stores 0 through the getter, false on
      // a set field clears it, and repeating the current state does nothing.
      set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }
    
    private uint? _enhancevalue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enhancevalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enhancevalue
    {
      get { return _enhancevalue?? default(uint); }
      set { _enhancevalue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enhancevalueSpecified
    {
      get { return _enhancevalue != null; }
      set { if (value == (_enhancevalue == null)) _enhancevalue = value ? this.enhancevalue : (uint?)null; }
    }
    private bool ShouldSerializeenhancevalue() { return enhancevalueSpecified; }
    private void Resetenhancevalue() { enhancevalueSpecified = false; }
    
    private uint? _Ticket;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Ticket
    {
      get { return _Ticket?? default(uint); }
      set { _Ticket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool TicketSpecified
    {
      get { return _Ticket != null; }
      set { if (value == (_Ticket == null)) _Ticket = value ? this.Ticket : (uint?)null; }
    }
    private bool ShouldSerializeTicket() { return TicketSpecified; }
    private void ResetTicket() { TicketSpecified = false; }
    
    /// <summary>
    /// Holds fields that protobuf-net read but this class does not declare, so they can be written
    /// back out; it is created lazily, only when asked with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
