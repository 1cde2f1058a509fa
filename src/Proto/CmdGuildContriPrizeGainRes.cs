/*
 * Response message pairing an optional unsigned index (field 1) with a repeated list of
 * GuildItemInfo sub-messages (field 2). The index uses a nullable field to track presence. The
 * list is created with the object and has no setter, so callers fill it in place and protobuf-net
 * appends decoded items to it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildContriPrizeGainRes")]
  public class CmdGuildContriPrizeGainRes : global::ProtoBuf.IExtensible
  {
    public CmdGuildContriPrizeGainRes() {}
    
    private uint? _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      set 
      { 
        if (value == (_index== null))
          _index = value ? this.index : (uint?)null;
      }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    /// <summary>
    /// Readonly and never null. An empty list writes nothing for field 2, so a decoded message with
    /// no items yields an empty list rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.GuildItemInfo> _prizeItems = new global::System.Collections.Generic.List<Proto.GuildItemInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"prizeItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.GuildItemInfo> prizeItems
    {
      get { return _prizeItems; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
