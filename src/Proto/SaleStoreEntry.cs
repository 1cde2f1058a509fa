/*
 * Holds one protobuf message with a nested ActivityItem, a repeated ActivityItem list, four
 * optional uint values and an optional byte array. The nested item uses null as its absent state
 * instead of a Specified flag. The uint and byte-array fields use nullable storage with Specified
 * and ShouldSerialize pairs, so unset values are omitted. Tags, not source order, identify fields:
 * the list is tag 8 though it is declared second, and tag 2 has no member. A tag-2 field read from
 * the wire therefore ends up in the extension object.
 */
using System.Collections.Generic;
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaleStoreEntry")]
  public partial class SaleStoreEntry : global::ProtoBuf.IExtensible
  {
    public SaleStoreEntry() {}
    
    /// <summary>
    /// There is no Specified pair: a null reference is the absent state, and nothing is written for
    /// tag 1 then.
    /// </summary>
    private global::Proto.ActivityItem _item;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Proto.ActivityItem))]
    public global::Proto.ActivityItem item
    {
      get { return _item; }
      set { _item = value; }
    }
    
   
    /// <summary>
    /// Tag 8. Read-only and never null, and reading appends each element to this existing list.
    /// </summary>
    private readonly List<global::Proto.ActivityItem> _loadItems = new List<global::Proto.ActivityItem>();
    [global::ProtoBuf.ProtoMember(8, Name=@"loadItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::Proto.ActivityItem> loadItems
    {
      get { return _loadItems; }
    }
  
    /// <summary>
    /// Tag 3. Unset reads as 0, and maxNumSpecified tells it apart from an explicit 0.
    /// </summary>
    private uint? _maxNum;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxNum
    {
      get { return _maxNum ?? default(uint); }
      set { _maxNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxNumSpecified
    {
      get { return _maxNum != null; }
      // Only acts when the request differs from the current state. True stores 0 on an unset
      // field, and false clears it.
      set { if (value == (_maxNum == null)) _maxNum = value ? this.maxNum : (uint?)null; }
    }
    private bool ShouldSerializemaxNum() { return maxNumSpecified; }
    private void ResetmaxNum() { maxNumSpecified = false; }
    
    /// <summary>
    /// Tag 4. Like the other optional uints, it is written only after an assignment, including an
    /// assignment of 0.
    /// </summary>
    private uint? _costItemId;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"costItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint costItemId
    {
      get { return _costItemId ?? default(uint); }
      set { _costItemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool costItemIdSpecified
    {
      get { return _costItemId != null; }
      set { if (value == (_costItemId == null)) _costItemId = value ? this.costItemId : (uint?)null; }
    }
    private bool ShouldSerializecostItemId() { return costItemIdSpecified; }
    private void ResetcostItemId() { costItemIdSpecified = false; }
    
    /// <summary>
    /// Tags 5 and 6 are separate optional fields, so either price can be present without the other,
    /// and nothing here relates their values.
    /// </summary>
    private uint? _prePrice;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"prePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint prePrice
    {
      get { return _prePrice ?? default(uint); }
      set { _prePrice = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool prePriceSpecified
    {
      get { return _prePrice != null; }
      set { if (value == (_prePrice == null)) _prePrice = value ? this.prePrice : (uint?)null; }
    }
    private bool ShouldSerializeprePrice() { return prePriceSpecified; }
    private void ResetprePrice() { prePriceSpecified = false; }
    
    private uint? _currPrice;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"currPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint currPrice
    {
      get { return _currPrice ?? default(uint); }
      set { _currPrice = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currPriceSpecified
    {
      get { return _currPrice != null; }
      set { if (value == (_currPrice == null)) _currPrice = value ? this.currPrice : (uint?)null; }
    }
    /// <summary>
    /// Returns false while currPrice is null, so tag 6 is skipped on write.
    /// </summary>
    private bool ShouldSerializecurrPrice() { return currPriceSpecified; }
    private void ResetcurrPrice() { currPriceSpecified = false; }
    
    /// <summary>
    /// Tag 7. Raw bytes, with null meaning absent.
    /// </summary>
    private byte[] _picId;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"picId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] picId
    {
      get { return _picId ?? null; }
      set { _picId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool picIdSpecified
    {
      get { return _picId != null; }
      set { if (value == (_picId == null)) _picId = value ? this.picId : (byte[])null; }
    }
    private bool ShouldSerializepicId() { return picIdSpecified; }
    private void ResetpicId() { picIdSpecified = false; }
    
    /// <summary>
    /// Created on demand. It holds any wire field outside the mapped tags, including tag 2.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
