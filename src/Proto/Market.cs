/*
 * Defines protobuf-net contracts for market data: a listed entry, a per-class count, a trade
 * record, and a notification that carries a role's entries and sale records together.
 * CmdMarketRoleDataNtf is the outer message and holds MarketEntry and MarketTradeRecord instances
 * in repeated fields, while a MarketEntry may nest Item, PetData or HorseData messages. Every
 * optional scalar keeps a nullable backing field so presence survives a round trip: the public
 * property reads zero or false when absent, the paired Specified flag reports presence, and the
 * ShouldSerialize and Reset methods let protobuf-net skip or clear absent fields. Each class also
 * keeps an extension object, so fields it does not declare are kept across a deserialize and
 * reserialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
  /// <summary>
  /// A listing with fourteen optional fields numbered 1 to 14. Scalars are presence-tracked through
  /// nullable backing fields, and the goods travel as nested item, pet or horse messages, each
  /// absent while its reference is null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarketEntry")]
  public class MarketEntry : IExtensible
  {
    /// <summary>
    /// Null means field 1 was never set or was cleared; any assigned value, zero included, counts
    /// as present and is written out.
    /// </summary>
    private ulong? _id;
    private uint? _onSaleTime;
    private uint? _price;
    private uint? _count;
    /// <summary>
    /// Nested message fields need no separate flag: a null reference is the absent state and
    /// nothing is written for it.
    /// </summary>
    private Item _item;
    private PetData _pet;
    private uint? _pos;
    private uint? _cyantie;
    private ulong? _ownerId;
    private bool? _anonymity;
    private int? _marketClass;
    private uint? _type;
    private HorseData _horse;
    private uint? _noticeTime;
    /// <summary>
    /// Created on demand by GetExtensionObject at the end of the class; holds fields read from the
    /// wire that this class does not declare, so they are written back when the object is
    /// serialized again.
    /// </summary>
    private IExtension extensionObject;

    public MarketEntry() {}
    
    /// <summary>
    /// TwosComplement writes the value as a plain varint, so ids below 128 take one byte and the
    /// largest ulong takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong id
    {
      // Reads 0 when absent, so an unset id and a zero id look the same here; idSpecified tells
      // them apart.
      get { return _id ?? default(ulong); }
      set { _id = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep the presence flag out of XML serialization and property
    /// grids, leaving only the value property visible there.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // Acts only when the request changes presence: value == (_id == null) holds for true while
      // absent or false while present. True while absent stores this.id, which is 0, making the
      // field present with value 0; false drops the value, so id = 42 followed by idSpecified =
      // false makes id read 0 again. Setting the flag to its current state does nothing.
      set { if (value == (_id == null)) _id = value ? this.id : (ulong?)null; }
    }
    /// <summary>
    /// protobuf-net looks this method up by its ShouldSerialize naming pattern and writes field 1
    /// only when it returns true.
    /// </summary>
    private bool ShouldSerializeid() { return idSpecified; }
    /// <summary>
    /// Found by the same naming convention; clears the value exactly as setting idSpecified to
    /// false does.
    /// </summary>
    private void Resetid() { idSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onSaleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint onSaleTime
    {
      get { return _onSaleTime ?? default(uint); }
      set { _onSaleTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool onSaleTimeSpecified
    {
      get { return _onSaleTime != null; }
      set { if (value == (_onSaleTime == null)) _onSaleTime = value ? this.onSaleTime : (uint?)null; }
    }
    private bool ShouldSerializeonSaleTime() { return onSaleTimeSpecified; }
    private void ResetonSaleTime() { onSaleTimeSpecified = false; }

    /// <summary>
    /// Held as uint, so a price runs from 0 to uint.MaxValue; a larger amount does not fit this
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint price
    {
      get { return _price ?? default(uint); }
      set { _price = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool priceSpecified
    {
      get { return _price != null; }
      // Example: on a fresh entry, priceSpecified = true sets _price to 0, so a zero price is sent
      // explicitly instead of being omitted.
      set { if (value == (_price == null)) _price = value ? this.price : (uint?)null; }
    }
    private bool ShouldSerializeprice() { return priceSpecified; }
    private void Resetprice() { priceSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count ?? default(uint); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified
    {
      get { return _count != null; }
      set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    /// <summary>
    /// DataFormat.Default writes the Item as a length-prefixed sub-message; DefaultValue(null)
    /// marks null as the value to leave out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Item item
    {
      get { return _item; }
      set { _item = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PetData pet
    {
      get { return _pet; }
      set { _pet = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos ?? default(uint); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      set { if (value == (_pos == null)) _pos = value ? this.pos : (uint?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cyantie", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cyantie
    {
      get { return _cyantie ?? default(uint); }
      set { _cyantie = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cyantieSpecified
    {
      get { return _cyantie != null; }
      set { if (value == (_cyantie == null)) _cyantie = value ? this.cyantie : (uint?)null; }
    }
    private bool ShouldSerializecyantie() { return cyantieSpecified; }
    private void Resetcyantie() { cyantieSpecified = false; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ownerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ownerId
    {
      get { return _ownerId ?? default(ulong); }
      set { _ownerId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ownerIdSpecified
    {
      get { return _ownerId != null; }
      set { if (value == (_ownerId == null)) _ownerId = value ? this.ownerId : (ulong?)null; }
    }
    private bool ShouldSerializeownerId() { return ownerIdSpecified; }
    private void ResetownerId() { ownerIdSpecified = false; }

    /// <summary>
    /// Written as varint 0 or 1; only anonymitySpecified separates an explicit false from a field
    /// that was never sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"anonymity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool anonymity
    {
      get { return _anonymity ?? default(bool); }
      set { _anonymity = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool anonymitySpecified
    {
      get { return _anonymity != null; }
      set { if (value == (_anonymity == null)) _anonymity = value ? this.anonymity : (bool?)null; }
    }
    private bool ShouldSerializeanonymity() { return anonymitySpecified; }
    private void Resetanonymity() { anonymitySpecified = false; }

    /// <summary>
    /// Signed int with TwosComplement rather than ZigZag: a negative value such as -1 is
    /// sign-extended and takes ten bytes on the wire, while small non-negative values stay at one
    /// byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"marketClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marketClass
    {
      get { return _marketClass ?? default(int); }
      set { _marketClass = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool marketClassSpecified
    {
      get { return _marketClass != null; }
      set { if (value == (_marketClass == null)) _marketClass = value ? this.marketClass : (int?)null; }
    }
    private bool ShouldSerializemarketClass() { return marketClassSpecified; }
    private void ResetmarketClass() { marketClassSpecified = false; }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (uint?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// Field 13 follows the same null-means-absent rule as item and pet; all three can be set at
    /// once, since nothing here enforces only one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"horse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HorseData horse
    {
      get { return _horse; }
      set { _horse = value; }
    }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"noticeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint noticeTime
    {
      get { return _noticeTime ?? default(uint); }
      set { _noticeTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool noticeTimeSpecified
    {
      get { return _noticeTime != null; }
      set { if (value == (_noticeTime == null)) _noticeTime = value ? this.noticeTime : (uint?)null; }
    }
    private bool ShouldSerializenoticeTime() { return noticeTimeSpecified; }
    private void ResetnoticeTime() { noticeTimeSpecified = false; }

    /// <summary>
    /// Explicit IExtensible member: Extensible.GetExtensionObject creates the store in
    /// extensionObject only when createIfMissing is true, and otherwise returns whatever is already
    /// there, possibly null.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Pairs a market class with a count, both optional. Field numbers are per contract, so
  /// marketClass is field 1 here but field 11 in MarketEntry.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarketItemInfo")]
  public class MarketItemInfo : IExtensible
  {
    private int? _marketClass;
    private uint? _count;
    private IExtension extensionObject;

    public MarketItemInfo() {}
    
    /// <summary>
    /// Same signed TwosComplement encoding as MarketEntry.marketClass, so negative values cost ten
    /// bytes here too.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marketClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marketClass
    {
      get { return _marketClass ?? default(int); }
      set { _marketClass = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool marketClassSpecified
    {
      get { return _marketClass != null; }
      set { if (value == (_marketClass == null)) _marketClass = value ? this.marketClass : (int?)null; }
    }
    private bool ShouldSerializemarketClass() { return marketClassSpecified; }
    private void ResetmarketClass() { marketClassSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count ?? default(uint); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified
    {
      get { return _count != null; }
      // Same presence rule as the other flags: true on an absent count stores 0 and marks it
      // present; false clears it.
      set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }
    /// <summary>
    /// Holds undeclared fields for this message, created lazily like the one in MarketEntry.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// A trade with eight optional uint fields; it refers to goods by the numeric ids itemInfoId,
  /// petInfoId and horseInfoId instead of nesting the Item, PetData or HorseData messages that
  /// MarketEntry carries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarketTradeRecord")]
  public class MarketTradeRecord : IExtensible
  {
    /// <summary>
    /// Every scalar here reads 0 when absent, so a record decoded without time cannot be told from
    /// time 0 except through timeSpecified.
    /// </summary>
    private uint? _time;
    private uint? _itemInfoId;
    private uint? _petInfoId;
    private uint? _ticket;
    private uint? _tax;
    private uint? _count;
    private uint? _type;
    private uint? _horseInfoId;
    private IExtension extensionObject;

    public MarketTradeRecord() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time ?? default(uint); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      // Setting timeSpecified true on a record with no time gives a present time of 0, which is
      // then written to the wire.
      set { if (value == (_time == null)) _time = value ? this.time : (uint?)null; }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemInfoId
    {
      get { return _itemInfoId ?? default(uint); }
      set { _itemInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemInfoIdSpecified
    {
      get { return _itemInfoId != null; }
      set { if (value == (_itemInfoId == null)) _itemInfoId = value ? this.itemInfoId : (uint?)null; }
    }
    private bool ShouldSerializeitemInfoId() { return itemInfoIdSpecified; }
    private void ResetitemInfoId() { itemInfoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"petInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint petInfoId
    {
      get { return _petInfoId ?? default(uint); }
      set { _petInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petInfoIdSpecified
    {
      get { return _petInfoId != null; }
      set { if (value == (_petInfoId == null)) _petInfoId = value ? this.petInfoId : (uint?)null; }
    }
    private bool ShouldSerializepetInfoId() { return petInfoIdSpecified; }
    private void ResetpetInfoId() { petInfoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ticket
    {
      get { return _ticket ?? default(uint); }
      set { _ticket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ticketSpecified
    {
      get { return _ticket != null; }
      set { if (value == (_ticket == null)) _ticket = value ? this.ticket : (uint?)null; }
    }
    private bool ShouldSerializeticket() { return ticketSpecified; }
    private void Resetticket() { ticketSpecified = false; }

    /// <summary>
    /// Stored as its own field 5 and never derived from ticket or count here; whatever value is set
    /// is what gets sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tax
    {
      get { return _tax ?? default(uint); }
      set { _tax = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool taxSpecified
    {
      get { return _tax != null; }
      set { if (value == (_tax == null)) _tax = value ? this.tax : (uint?)null; }
    }
    private bool ShouldSerializetax() { return taxSpecified; }
    private void Resettax() { taxSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count ?? default(uint); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified
    {
      get { return _count != null; }
      set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (uint?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"horseInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint horseInfoId
    {
      get { return _horseInfoId ?? default(uint); }
      set { _horseInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool horseInfoIdSpecified
    {
      get { return _horseInfoId != null; }
      set { if (value == (_horseInfoId == null)) _horseInfoId = value ? this.horseInfoId : (uint?)null; }
    }
    private bool ShouldSerializehorseInfoId() { return horseInfoIdSpecified; }
    private void ResethorseInfoId() { horseInfoIdSpecified = false; }
    /// <summary>
    /// Keeps unknown fields of a trade record so a received record can be forwarded without losing
    /// them.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Outer notification: two repeated fields, entry (field 2) and saleRecord (field 3), followed by
  /// two optional scalars, credit and lastUpdateTime (fields 4 and 5).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdMarketRoleDataNtf")]
  public class CmdMarketRoleDataNtf : IExtensible
  {
    private uint? _credit;
    private uint? _lastUpdateTime;
    /// <summary>
    /// Created with the instance and readonly, so entry is never null and an empty list writes
    /// nothing. When merging into an existing instance, decoded entries are appended to this same
    /// list rather than replacing it.
    /// </summary>
    private readonly List<MarketEntry> _entry = new List<MarketEntry>();
    private readonly List<MarketTradeRecord> _saleRecord = new List<MarketTradeRecord>();
    private IExtension extensionObject;

    public CmdMarketRoleDataNtf() {}
    /// <summary>
    /// Get-only: callers fill or empty the list itself with Add or Clear, since the reference
    /// cannot be swapped; each element is written as its own field-2 record in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarketEntry> entry => _entry;

    /// <summary>
    /// Same rules as entry under field 3; reusing an instance for a new message needs
    /// saleRecord.Clear() first, or old records stay.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"saleRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarketTradeRecord> saleRecord => _saleRecord;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint credit
    {
      get { return _credit ?? default(uint); }
      set { _credit = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool creditSpecified
    {
      get { return _credit != null; }
      // Setting creditSpecified true with no credit stored marks a credit of 0 as present; setting
      // it false clears any stored credit.
      set { if (value == (_credit == null)) _credit = value ? this.credit : (uint?)null; }
    }
    private bool ShouldSerializecredit() { return creditSpecified; }
    private void Resetcredit() { creditSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastUpdateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastUpdateTime
    {
      get { return _lastUpdateTime ?? default(uint); }
      set { _lastUpdateTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastUpdateTimeSpecified
    {
      get { return _lastUpdateTime != null; }
      // Clearing this flag discards the stored time, so lastUpdateTime then reads 0.
      set { if (value == (_lastUpdateTime == null)) _lastUpdateTime = value ? this.lastUpdateTime : (uint?)null; }
    }
    private bool ShouldSerializelastUpdateTime() { return lastUpdateTimeSpecified; }
    private void ResetlastUpdateTime() { lastUpdateTimeSpecified = false; }
    /// <summary>
    /// Extension store for the notification, created lazily like those of the nested message types.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
