/*
 * Request message with one optional 64-bit unsigned identifier, guildUid, as varint field 1. An
 * unset instance sends an empty body, and the receiver then reads 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRankNumReq")]
  public class CmdGuildRankNumReq : global::ProtoBuf.IExtensible
  {
    public CmdGuildRankNumReq() {}
    
    /// <summary>
    /// A ulong takes up to ten varint bytes; a value of 1 costs a single byte after the tag 0x08.
    /// </summary>
    private ulong? _guildUid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildUid
    {
      get { return _guildUid ?? default(ulong); }
      set { _guildUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildUidSpecified
    {
      get { return _guildUid != null; }
      set 
      { 
        // Turning the flag on for an unset id stores 0, so the request then carries an explicit
        // zero id.
        if (value == (_guildUid== null))
          _guildUid = value ? this.guildUid : (ulong?)null;
      }
    }
    private bool ShouldSerializeguildUid() { return guildUidSpecified; }
    private void ResetguildUid() { guildUidSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
