/*
 * Notification carrying GuildContriRecInfo records as repeated field 1, each written as its own
 * length-delimited entry.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildContriRecNtf")]
  public class CmdGuildContriRecNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildContriRecNtf() {}
    
    /// <summary>
    /// Readonly, so the list instance is fixed for the object's life and callers add or clear items
    /// in it. An empty list produces a message with no field 1 at all, the same bytes as one that
    /// was never filled.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.GuildContriRecInfo> _contriList = new global::System.Collections.Generic.List<Proto.GuildContriRecInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"contriList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.GuildContriRecInfo> contriList
    {
      get { return _contriList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
