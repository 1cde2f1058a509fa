/*
 * Notification carrying one optional GuildEventInfo as nested message field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildEventUpdateNtf")]
  public class CmdGuildEventUpdateNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildEventUpdateNtf() {}
    
    /// <summary>
    /// A null value is not encoded, and a decoded message without field 1 leaves this null.
    /// </summary>
    private Proto.GuildEventInfo _event = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.GuildEventInfo @event
    {
      get { return _event; }
      set { _event = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
