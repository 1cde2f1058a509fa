/*
 * Request message with one optional unsigned index, sent as protobuf varint field 1. Assigning any
 * value, 0 included, makes it written. An instance whose index was never set encodes nothing for
 * it, and the receiver then reads 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildContriPrizeGainReq")]
  public class CmdGuildContriPrizeGainReq : global::ProtoBuf.IExtensible
  {
    public CmdGuildContriPrizeGainReq() {}
    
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
        // Setting indexSpecified to true on an unset instance stores 0, so the request then
        // carries an explicit zero.
        if (value == (_index== null))
          _index = value ? this.index : (uint?)null;
      }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
