/*
 * Defines a protobuf-net message with one optional bool at field 1, useTicket. Its presence is
 * tracked apart from its value, so an unset field and an explicit false stay distinct in code and
 * on the wire.
 */
using System;

using Proto;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGodWingEnhanceReq")]
  public class CmdGodWingEnhanceReq : global::ProtoBuf.IExtensible
  {
    public CmdGodWingEnhanceReq() {}
    
    /// <summary>
    /// Null means the field was never set or was cleared; nothing assigns it when field 1 is absent
    /// from the input, so it stays null.
    /// </summary>
    private bool? _useTicket;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"useTicket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool useTicket
    {
      get { return _useTicket?? default(bool); }
      set { _useTicket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useTicketSpecified
    {
      get { return _useTicket != null; }
      set { if (value == (_useTicket == null)) _useTicket = value ? this.useTicket : (bool?)null; }
    }
    private bool ShouldSerializeuseTicket() { return useTicketSpecified; }
    private void ResetuseTicket() { useTicketSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
