/*
 * Defines the message contracts for a store addressed by page, position and a 64-bit item id, with
 * request, response and notification types named for item in, out, list, update, page count, sort
 * and unlock. Requests carry their values as optional scalars whose nullable backing fields keep
 * "absent" distinct from zero. Responses and notifications return Item lists, which always exist,
 * are readonly and are filled by appending. In CmdDepotSortRes each nested All entry pairs one
 * page number with its items, so one reply can cover several pages. Every object holds unknown
 * wire fields in its own extensionObject.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotItemInReq")]
  public class CmdDepotItemInReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// These four fields are independent and optional. The type does not require any combination of
    /// them, so which of bagPos, itemNum, itemId and page must be present is decided by whoever
    /// reads the message.
    /// </summary>
    private uint? _bagPos;
    private uint? _itemNum;
    /// <summary>
    /// A 64-bit id; as an unsigned varint it takes one byte for small values and up to ten bytes
    /// for values with the top bit set.
    /// </summary>
    private ulong? _itemId;
    private uint? _page;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bagPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bagPos
    {
      get { return _bagPos ?? default(uint); }
      set { _bagPos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bagPosSpecified {
      get { return _bagPos != null; }
      set {
        // Only a change of presence has an effect, so repeating bagPosSpecified = true never
        // overwrites a stored position.
        if (value == (_bagPos == null))
          _bagPos = value ? this.bagPos : (uint?)null;    
      }
    }
    /// <summary>
    /// With bagPos unset this returns false and field 1 is skipped; a position explicitly set to 0
    /// is written as 08 00.
    /// </summary>
    private bool ShouldSerializebagPos() { return bagPosSpecified; }
    private void ResetbagPos() { bagPosSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemNum
    {
      get { return _itemNum ?? default(uint); }
      set { _itemNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemNumSpecified {
      get { return _itemNum != null; }
      set {
        if (value == (_itemNum == null))
          _itemNum = value ? this.itemNum : (uint?)null;    
      }
    }
    private bool ShouldSerializeitemNum() { return itemNumSpecified; }
    private void ResetitemNum() { itemNumSpecified = false; }

    /// <summary>
    /// itemId = 1 is written as 18 01. The key 0x18 comes from field number 3 shifted left by
    /// three, combined with varint wire type 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong itemId
    {
      get { return _itemId ?? default(ulong); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set {
        if (value == (_itemId == null))
          _itemId = value ? this.itemId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }

    /// <summary>
    /// page is field 4 here but field 1 in CmdDepotItemListReq. Each contract numbers its own
    /// fields, so the two are not interchangeable on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint page
    {
      get { return _page ?? default(uint); }
      set { _page = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pageSpecified {
      get { return _page != null; }
      set {
        if (value == (_page == null))
          _page = value ? this.page : (uint?)null;    
      }
    }
    private bool ShouldSerializepage() { return pageSpecified; }
    private void Resetpage() { pageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotItemListReq")]
  public class CmdDepotItemListReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An unset page reads 0, so the property gives the same value whether page 0 was asked for or
    /// no page was given; only pageSpecified tells the two apart.
    /// </summary>
    private uint? _page;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint page
    {
      get { return _page ?? default(uint); }
      set { _page = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pageSpecified {
      get { return _page != null; }
      set {
        if (value == (_page == null))
          _page = value ? this.page : (uint?)null;    
      }
    }
    private bool ShouldSerializepage() { return pageSpecified; }
    private void Resetpage() { pageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotItemListRes")]
  public class CmdDepotItemListRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Readonly and created with the object. Deserializing appends Item entries here, so reusing an
    /// instance for a second read mixes both sets of items unless the list is cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _items = new global::System.Collections.Generic.List<Item>();
    private uint? _page;
    /// <summary>
    /// A repeated, unpacked field 1: each Item becomes its own length-delimited record under key
    /// 0x0A, and an empty list contributes no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> items
    {
      get { return _items; }
    }

    /// <summary>
    /// An empty items list with page set is a valid message: the page value is sent even when no
    /// entries are.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint page
    {
      get { return _page ?? default(uint); }
      set { _page = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pageSpecified {
      get { return _page != null; }
      set {
        if (value == (_page == null))
          _page = value ? this.page : (uint?)null;    
      }
    }
    private bool ShouldSerializepage() { return pageSpecified; }
    private void Resetpage() { pageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotItemOutReq")]
  public class CmdDepotItemOutReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The field order differs from CmdDepotItemInReq: here itemId is field 2 and itemNum is field
    /// 3, so code copying between the two must go by property name, not by number.
    /// </summary>
    private uint? _depotPos;
    private ulong? _itemId;
    private uint? _itemNum;
    private uint? _page;
    /// <summary>
    /// Unsigned here, while CmdDepotItemOutRes declares depotPos as a signed int under the same
    /// field number 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"depotPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint depotPos
    {
      get { return _depotPos ?? default(uint); }
      set { _depotPos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool depotPosSpecified {
      get { return _depotPos != null; }
      set {
        if (value == (_depotPos == null))
          _depotPos = value ? this.depotPos : (uint?)null;    
      }
    }
    private bool ShouldSerializedepotPos() { return depotPosSpecified; }
    private void ResetdepotPos() { depotPosSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong itemId
    {
      get { return _itemId ?? default(ulong); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set {
        if (value == (_itemId == null))
          _itemId = value ? this.itemId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemNum
    {
      get { return _itemNum ?? default(uint); }
      set { _itemNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemNumSpecified {
      get { return _itemNum != null; }
      set {
        if (value == (_itemNum == null))
          _itemNum = value ? this.itemNum : (uint?)null;    
      }
    }
    private bool ShouldSerializeitemNum() { return itemNumSpecified; }
    private void ResetitemNum() { itemNumSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint page
    {
      get { return _page ?? default(uint); }
      set { _page = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pageSpecified {
      get { return _page != null; }
      set {
        if (value == (_page == null))
          _page = value ? this.page : (uint?)null;    
      }
    }
    private bool ShouldSerializepage() { return pageSpecified; }
    private void Resetpage() { pageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotItemOutRes")]
  public class CmdDepotItemOutRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Signed, unlike the request's uint depotPos. With TwosComplement a value such as -1 is
    /// encoded as ten bytes after key 08, and an unset value reads 0.
    /// </summary>
    private int? _depotPos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"depotPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int depotPos
    {
      get { return _depotPos ?? default(int); }
      set { _depotPos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool depotPosSpecified {
      get { return _depotPos != null; }
      set {
        // Only a state change acts: false on a present value discards it, and true on an absent
        // one stores 0.
        if (value == (_depotPos == null))
          _depotPos = value ? this.depotPos : (int?)null;    
      }
    }
    private bool ShouldSerializedepotPos() { return depotPosSpecified; }
    private void ResetdepotPos() { depotPosSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotItemUpdateNtf")]
  public class CmdDepotItemUpdateNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Despite the singular name this is a repeated field. The notification can carry any number of
    /// Item entries, including none, and an empty list adds no bytes for field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> item
    {
      get { return _item; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotNumNtf")]
  public class CmdDepotNumNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An explicit pageNum = 0 is written as 08 00 and reported as present by pageNumSpecified; an
    /// unset value also reads 0 but sends nothing.
    /// </summary>
    private uint? _pageNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pageNum
    {
      get { return _pageNum ?? default(uint); }
      set { _pageNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pageNumSpecified {
      get { return _pageNum != null; }
      set {
        if (value == (_pageNum == null))
          _pageNum = value ? this.pageNum : (uint?)null;    
      }
    }
    private bool ShouldSerializepageNum() { return pageNumSpecified; }
    private void ResetpageNum() { pageNumSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotSortReq")]
  public class CmdDepotSortReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Declares no fields, so the request body is empty apart from any unknown fields kept in
    /// extensionObject.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotSortRes")]
  public class CmdDepotSortRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list starts empty, is never replaced and is filled by appending. Each All is written as
    /// a length-delimited submessage under key 0x0A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CmdDepotSortRes.All> _all = new global::System.Collections.Generic.List<CmdDepotSortRes.All>();
    [global::ProtoBuf.ProtoMember(1, Name=@"all", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CmdDepotSortRes.All> all
    {
      get { return _all; }
    }

    /// <summary>
    /// A nested contract with the same shape as CmdDepotItemListRes, items as field 1 and page as
    /// field 2. It is still a separate type, so instances of the two do not convert into each
    /// other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"All")]
    public class All : global::ProtoBuf.IExtensible {
      /// <summary>
      /// The items for this one page; like the other Item lists here, it is appended to during
      /// deserialization.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Item> _items = new global::System.Collections.Generic.List<Item>();
      private uint? _page;
      [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Item> items
      {
        get { return _items; }
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint page
      {
        // An All with no page set reads page 0, so check pageSpecified to tell that apart from a
        // real page 0.
        get { return _page ?? default(uint); }
        set { _page = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool pageSpecified {
        get { return _page != null; }
        set {
          if (value == (_page == null))
            _page = value ? this.page : (uint?)null;    
        }
      }
      private bool ShouldSerializepage() { return pageSpecified; }
      private void Resetpage() { pageSpecified = false; }

      /// <summary>
      /// Each All entry keeps its own unknown fields, separate from the enclosing response's
      /// extensionObject.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds unknown fields of the outer response only; those found inside entries stay with each
    /// All.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDepotUnlockReq")]
  public class CmdDepotUnlockReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// No declared fields: the message is identified by its type alone and serializes to an empty
    /// body unless extension data was captured.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
