/*
 * Notification holding a single nested GuildContriRecInfo message as field 1, written
 * length-delimited.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildContriRecAddNtf")]
  public class CmdGuildContriRecAddNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildContriRecAddNtf() {}
    
    /// <summary>
    /// Null, the default, leaves field 1 out of the encoding. A receiver that gets no field 1 sees
    /// contri as null, so readers check it before use.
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
