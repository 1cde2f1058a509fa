/*
 * Notification wrapping one GuildContriRecInfo as optional nested field 1. For the same record it
 * produces the same bytes as CmdGuildContriRecAddNtf.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildContriRecUpdateNtf")]
  public class CmdGuildContriRecUpdateNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildContriRecUpdateNtf() {}
    
    /// <summary>
    /// Null is the default and suppresses field 1. After decoding, null means the sender supplied
    /// no record.
    /// </summary>
    private Proto.GuildContriRecInfo _contri = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"contri", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.GuildContriRecInfo contri
    {
      get { return _contri; }
      set { _contri = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
