/*
 * Describes one item as a protobuf-net sub-message with a signed itemId (field 1), an unsigned num
 * (field 2) and a bool bound (field 3). All three are optional and backed by nullable fields. Each
 * getter falls back to 0 or false when the value is absent, and each setter marks it present.
 * protobuf-net writes only present fields, using the private ShouldSerialize methods it finds by
 * name.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildItemInfo")]
  public class GuildItemInfo : global::ProtoBuf.IExtensible
  {
    public GuildItemInfo() {}
    
    /// <summary>
    /// Signed and two's-complement encoded, so a negative itemId costs ten bytes on the wire.
    /// </summary>
    private int? _itemId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId ?? default(int); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified
    {
      get { return _itemId != null; }
      set 
      { 
        if (value == (_itemId== null))
          _itemId = value ? this.itemId : (int?)null;
      }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }
    
    private uint? _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint num
    {
      get { return _num ?? default(uint); }
      set { _num = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool numSpecified
    {
      get { return _num != null; }
      set 
      { 
        if (value == (_num== null))
          _num = value ? this.num : (uint?)null;
      }
    }
    private bool ShouldSerializenum() { return numSpecified; }
    private void Resetnum() { numSpecified = false; }
    
    /// <summary>
    /// bool? gives three states: absent, false and true. Setting bound = false explicitly still
    /// writes field 3 as tag 0x18 then byte 0x00. An unset bound writes nothing and reads false.
    /// </summary>
    private bool? _bound;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bound
    {
      get { return _bound ?? default(bool); }
      set { _bound = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool boundSpecified
    {
      get { return _bound != null; }
      set 
      { 
        // For a bool, turning the flag on while unset stores false as an explicit value.
        if (value == (_bound== null))
          _bound = value ? this.bound : (bool?)null;
      }
    }
    private bool ShouldSerializebound() { return boundSpecified; }
    private void Resetbound() { boundSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
