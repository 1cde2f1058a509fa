/*
 * StoryAwardItem has the same shape as SignItem: an int itemId at tag 1 and a uint num at tag 2.
 * Both are optional and tracked through nullable backing fields.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoryAwardItem")]
  public class StoryAwardItem : global::ProtoBuf.IExtensible {
    private int? _itemId;
    private uint? _num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      // Reads 0 when unset; itemIdSpecified tells that apart from an explicit 0.
      get { return _itemId ?? default(int); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set {
        if (value == (_itemId == null))
          _itemId = value ? this.itemId : (int?)null;    
      }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint num
    {
      get { return _num ?? default(uint); }
      set { _num = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool numSpecified {
      get { return _num != null; }
      set {
        // Marking num as specified when it is unset stores 0. Marking it unspecified drops any
        // value, after which ShouldSerializenum returns false.
        if (value == (_num == null))
          _num = value ? this.num : (uint?)null;    
      }
    }
    private bool ShouldSerializenum() { return numSpecified; }
    private void Resetnum() { numSpecified = false; }

    /// <summary>
    /// Keeps unknown wire fields so they can be encoded again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
