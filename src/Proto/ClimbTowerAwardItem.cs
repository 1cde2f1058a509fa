/*
 * A protobuf-net message with two optional integers: a signed value at tag 1 and an unsigned value
 * at tag 2. Each is kept in a nullable backing field, so an unset field stays distinct from one
 * set to 0. Reading an unset property returns 0, and the Specified flag reports whether the field
 * is present. protobuf-net finds the private ShouldSerialize and Reset helpers by name and uses
 * them to skip or clear a field.
 */
using System;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClimbTowerAwardItem")]
  public class ClimbTowerAwardItem : global::ProtoBuf.IExtensible
  {
    public ClimbTowerAwardItem() {}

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
      // Only a change in presence does anything. Setting true on an absent field stores the
      // getter's 0, so the field is written as 0, and setting false drops the value.
      set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (int?)null; }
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
      set { if (value == (_num == null)) _num = value ? this.num : (uint?)null; }
    }
    private bool ShouldSerializenum() { return numSpecified; }
    private void Resetnum() { numSpecified = false; }

    /// <summary>
    /// Holds fields read with tags this class does not declare, so they survive a read and write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
