/*
 * Defines protobuf-net message contracts for market requests, responses and one notification: sale
 * price, sale records, validity checks, resale, paged direct listing, sale counts, credit and last
 * update time. Each optional scalar keeps a nullable backing field, so "absent" and "zero" stay
 * distinct. Around that field sits a Specified flag and the ShouldSerializeX/ResetX pair, which
 * protobuf-net uses to decide whether to write the field. Repeated fields are read-only lists
 * behind getter-only properties, so deserialization appends into the list the object already owns.
 * Every class implements IExtensible and keeps any unknown fields it receives in a lazily created
 * extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Proto {

    /// <summary>
    /// Tag numbers, not property order, identify fields on the wire, so the peer's schema must use
    /// the same numbers 1 to 3.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdMarketSalePriceRes")]
	public class CmdMarketSalePriceRes : IExtensible
	{
		/// <summary>
		/// A null value means the field was never set or was not received. The public getter hides
		/// this by returning 0, so check marketClassSpecified to tell the two cases apart.
		/// </summary>
		private uint? _marketClass;
		/// <summary>
		/// TwosComplement writes the value as a plain varint. IsRequired = false lets the message
		/// decode when the field is missing.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "marketClass", DataFormat = DataFormat.TwosComplement)]
		public uint marketClass
		{
			// For example, a freshly built message reads marketClass as 0 while
			// marketClassSpecified is false. After marketClass = 0, it still reads 0, but
			// marketClassSpecified becomes true.
			get { return _marketClass ?? default(uint); }
			set { _marketClass = value; }
		}
		/// <summary>
		/// XmlIgnore keeps the flag out of XML serialization, and Browsable(false) hides it from
		/// designers. Only the nullable field backs it.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool marketClassSpecified
		{
			get { return _marketClass != null; }
			// The setter changes nothing when the requested state already holds. Setting true on
			// an absent field stores the getter's default, 0, which makes the field present.
			// Setting false on a present field clears it to null. Setting true on an already
			// present field keeps its current value.
			set { if (value == (_marketClass == null)) _marketClass = value ? marketClass : (uint?)null; }
		}
		/// <summary>
		/// While the backing field is null this returns false, and the field is left out of the
		/// encoded message.
		/// </summary>
		private bool ShouldSerializemarketClass() { return marketClassSpecified; }
		/// <summary>
		/// Clears the field back to absent by going through the Specified setter rather than
		/// writing null directly.
		/// </summary>
		private void ResetmarketClass() { marketClassSpecified = false; }

		private uint? _price;
		[ProtoMember(2, IsRequired = false, Name = "price", DataFormat = DataFormat.TwosComplement)]
		public uint price
		{
			get { return _price ?? default(uint); }
			set { _price = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool priceSpecified
		{
			get { return _price != null; }
			set { if (value == (_price == null)) _price = value ? price : (uint?)null; }
		}
		private bool ShouldSerializeprice() { return priceSpecified; }
		private void Resetprice() { priceSpecified = false; }

		/// <summary>
		/// The list is created once and has no setter. On decode, each received element is appended
		/// to this instance, and callers fill it with Add rather than by assignment. An empty list
		/// writes nothing, and on read it is indistinguishable from a missing field.
		/// </summary>
		private readonly List<MarketEntry> _showEntry = new List<MarketEntry>();
		[ProtoMember(3, Name = "showEntry", DataFormat = DataFormat.Default)]
		public List<MarketEntry> showEntry
		{
			get { return _showEntry; }
		}

		/// <summary>
		/// Holds fields whose tags this class does not declare. GetExtensionObject creates the
		/// store only when createIfMissing is true, so messages without unknown data never allocate
		/// it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Has no declared fields, so only its message type carries meaning. Its encoded body is empty
    /// unless extension data was kept.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdMarketSaleRecordReq")]
	public class CmdMarketSaleRecordReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = "CmdMarketSaleRecordRes")]
	public class CmdMarketSaleRecordRes : IExtensible
	{
		/// <summary>
		/// Each MarketTradeRecord is encoded as a length-delimited nested message, one entry per
		/// record in list order.
		/// </summary>
		private readonly List<MarketTradeRecord> _saleRecord = new List<MarketTradeRecord>();
		[ProtoMember(1, Name = "saleRecord", DataFormat = DataFormat.Default)]
		public List<MarketTradeRecord> saleRecord
		{
			get { return _saleRecord; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Ids are ulong varints. With no IsPacked on the attribute, each id is written under its own
    /// tag 1, so duplicates are kept and order is preserved.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdMarketValidReq")]
	public class CmdMarketValidReq : IExtensible
	{
		private readonly List<ulong> _checkId = new List<ulong>();
		[ProtoMember(1, Name = "checkId", DataFormat = DataFormat.TwosComplement)]
		public List<ulong> checkId
		{
			get { return _checkId; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Carries two separate repeated fields. Nothing in this class links the valid entries to the
    /// invalid ids, and either list may be empty.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdMarketValidRes")]
	public class CmdMarketValidRes : IExtensible
	{
		/// <summary>
		/// Appended to on decode, like every repeated field in this file, so reusing an instance
		/// for a second decode adds to the existing entries.
		/// </summary>
		private readonly List<MarketEntry> _validEntry = new List<MarketEntry>();
		[ProtoMember(1, Name = "validEntry", DataFormat = DataFormat.Default)]
		public List<MarketEntry> validEntry
		{
			get { return _validEntry; }
		}

		private readonly List<ulong> _invalidId = new List<ulong>();
		[ProtoMember(2, Name = "invalidId", DataFormat = DataFormat.TwosComplement)]
		public List<ulong> invalidId
		{
			get { return _invalidId; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = "CmdMarketReSaleReq")]
	public class CmdMarketReSaleReq : IExtensible
	{
		/// <summary>
		/// As a ulong varint, an id takes 1 to 10 bytes depending on magnitude. When the id is
		/// absent it reads as 0, so test marketIdSpecified before trusting it.
		/// </summary>
		private ulong? _marketId;
		[ProtoMember(1, IsRequired = false, Name = "marketId", DataFormat = DataFormat.TwosComplement)]
		public ulong marketId
		{
			get { return _marketId ?? default(ulong); }
			set { _marketId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool marketIdSpecified
		{
			get { return _marketId != null; }
			set { if (value == (_marketId == null)) _marketId = value ? marketId : (ulong?)null; }
		}
		private bool ShouldSerializemarketId() { return marketIdSpecified; }
		private void ResetmarketId() { marketIdSpecified = false; }

		/// <summary>
		/// Shares tag 2 and the uint type with price in CmdMarketSalePriceRes. An unset price reads
		/// as 0, which matches an explicit price of 0 unless priceSpecified is checked.
		/// </summary>
		private uint? _price;
		[ProtoMember(2, IsRequired = false, Name = "price", DataFormat = DataFormat.TwosComplement)]
		public uint price
		{
			get { return _price ?? default(uint); }
			set { _price = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool priceSpecified
		{
			get { return _price != null; }
			set { if (value == (_price == null)) _price = value ? price : (uint?)null; }
		}
		private bool ShouldSerializeprice() { return priceSpecified; }
		private void Resetprice() { priceSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = "CmdMarketReSaleRes")]
	public class CmdMarketReSaleRes : IExtensible
	{
		/// <summary>
		/// A nested message with no Specified flag: null means absent. DefaultValue(null) marks
		/// null as the default, and a response decoded without tag 1 leaves entry null, so readers
		/// must null-check.
		/// </summary>
		private MarketEntry _entry = null;
		[ProtoMember(1, IsRequired = false, Name = "entry", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public MarketEntry entry
		{
			get { return _entry; }
			set { _entry = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = "CmdMarketDirectlyListReq")]
	public class CmdMarketDirectlyListReq : IExtensible
	{
		/// <summary>
		/// Same optional-ulong pattern as CmdMarketReSaleReq, encoded under tag 1.
		/// </summary>
		private ulong? _marketId;
		[ProtoMember(1, IsRequired = false, Name = "marketId", DataFormat = DataFormat.TwosComplement)]
		public ulong marketId
		{
			get { return _marketId ?? default(ulong); }
			set { _marketId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool marketIdSpecified
		{
			get { return _marketId != null; }
			set { if (value == (_marketId == null)) _marketId = value ? marketId : (ulong?)null; }
		}
		private bool ShouldSerializemarketId() { return marketIdSpecified; }
		private void ResetmarketId() { marketIdSpecified = false; }

		/// <summary>
		/// pageNum is a signed int sent as TwosComplement. A negative value is sign-extended and
		/// costs 10 bytes on the wire, while small non-negative values take one byte.
		/// </summary>
		private int? _pageNum;
		[ProtoMember(2, IsRequired = false, Name = "pageNum", DataFormat = DataFormat.TwosComplement)]
		public int pageNum
		{
			get { return _pageNum ?? default(int); }
			set { _pageNum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool pageNumSpecified
		{
			get { return _pageNum != null; }
			set { if (value == (_pageNum == null)) _pageNum = value ? pageNum : (int?)null; }
		}
		private bool ShouldSerializepageNum() { return pageNumSpecified; }
		private void ResetpageNum() { pageNumSpecified = false; }

		/// <summary>
		/// A bool with DataFormat.Default is encoded as a varint 0 or 1. An absent upRank reads as
		/// false, the same as an explicit false, so only upRankSpecified separates them.
		/// </summary>
		private bool? _upRank;
		[ProtoMember(3, IsRequired = false, Name = "upRank", DataFormat = DataFormat.Default)]
		public bool upRank
		{
			get { return _upRank ?? default(bool); }
			set { _upRank = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool upRankSpecified
		{
			get { return _upRank != null; }
			set { if (value == (_upRank == null)) _upRank = value ? upRank : (bool?)null; }
		}
		private bool ShouldSerializeupRank() { return upRankSpecified; }
		private void ResetupRank() { upRankSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// marketClass here is an int under tag 5, while CmdMarketSalePriceRes declares it as uint
    /// under tag 1. Non-negative values up to int.MaxValue encode to the same varint in both.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdMarketDirectlyListRes")]
	public class CmdMarketDirectlyListRes : IExtensible
	{
		private ulong? _marketId;
		[ProtoMember(1, IsRequired = false, Name = "marketId", DataFormat = DataFormat.TwosComplement)]
		public ulong marketId
		{
			get { return _marketId ?? default(ulong); }
			set { _marketId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool marketIdSpecified
		{
			get { return _marketId != null; }
			set { if (value == (_marketId == null)) _marketId = value ? marketId : (ulong?)null; }
		}
		private bool ShouldSerializemarketId() { return marketIdSpecified; }
		private void ResetmarketId() { marketIdSpecified = false; }

		/// <summary>
		/// page and maxPage are independent optional ints. This class does not check page against
		/// maxPage, and either may be absent and read as 0.
		/// </summary>
		private int? _page;
		[ProtoMember(2, IsRequired = false, Name = "page", DataFormat = DataFormat.TwosComplement)]
		public int page
		{
			get { return _page ?? default(int); }
			set { _page = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool pageSpecified
		{
			get { return _page != null; }
			set { if (value == (_page == null)) _page = value ? page : (int?)null; }
		}
		private bool ShouldSerializepage() { return pageSpecified; }
		private void Resetpage() { pageSpecified = false; }

		private int? _maxPage;
		[ProtoMember(3, IsRequired = false, Name = "maxPage", DataFormat = DataFormat.TwosComplement)]
		public int maxPage
		{
			get { return _maxPage ?? default(int); }
			set { _maxPage = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool maxPageSpecified
		{
			get { return _maxPage != null; }
			set { if (value == (_maxPage == null)) _maxPage = value ? maxPage : (int?)null; }
		}
		private bool ShouldSerializemaxPage() { return maxPageSpecified; }
		private void ResetmaxPage() { maxPageSpecified = false; }

		/// <summary>
		/// Tag 4 is repeated and sits between optional scalar fields. Decoding matches fields by
		/// tag, so the order they arrive in does not matter.
		/// </summary>
		private readonly List<MarketEntry> _entry = new List<MarketEntry>();
		[ProtoMember(4, Name = "entry", DataFormat = DataFormat.Default)]
		public List<MarketEntry> entry
		{
			get { return _entry; }
		}

		private int? _marketClass;
		[ProtoMember(5, IsRequired = false, Name = "marketClass", DataFormat = DataFormat.TwosComplement)]
		public int marketClass
		{
			get { return _marketClass ?? default(int); }
			set { _marketClass = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool marketClassSpecified
		{
			get { return _marketClass != null; }
			set { if (value == (_marketClass == null)) _marketClass = value ? marketClass : (int?)null; }
		}
		private bool ShouldSerializemarketClass() { return marketClassSpecified; }
		private void ResetmarketClass() { marketClassSpecified = false; }

		/// <summary>
		/// The same optional showType pattern appears in CmdMarketSaleCountReq and
		/// CmdMarketSaleCountRes under tag 2.
		/// </summary>
		private int? _showType;
		[ProtoMember(6, IsRequired = false, Name = "showType", DataFormat = DataFormat.TwosComplement)]
		public int showType
		{
			get { return _showType ?? default(int); }
			set { _showType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool showTypeSpecified
		{
			get { return _showType != null; }
			set { if (value == (_showType == null)) _showType = value ? showType : (int?)null; }
		}
		private bool ShouldSerializeshowType() { return showTypeSpecified; }
		private void ResetshowType() { showTypeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = "CmdMarketSaleCountReq")]
	public class CmdMarketSaleCountReq : IExtensible
	{
		/// <summary>
		/// A repeated int field with no IsPacked. Each class value gets its own tag 1 on the wire,
		/// and a negative value costs 10 bytes.
		/// </summary>
		private readonly List<int> _marketClass = new List<int>();
		[ProtoMember(1, Name = "marketClass", DataFormat = DataFormat.TwosComplement)]
		public List<int> marketClass
		{
			get { return _marketClass; }
		}

		/// <summary>
		/// Optional, so a request can send class values with no showType. The getter then reports
		/// 0.
		/// </summary>
		private int? _showType;
		[ProtoMember(2, IsRequired = false, Name = "showType", DataFormat = DataFormat.TwosComplement)]
		public int showType
		{
			get { return _showType ?? default(int); }
			set { _showType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool showTypeSpecified
		{
			get { return _showType != null; }
			set { if (value == (_showType == null)) _showType = value ? showType : (int?)null; }
		}
		private bool ShouldSerializeshowType() { return showTypeSpecified; }
		private void ResetshowType() { showTypeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = "CmdMarketSaleCountRes")]
	public class CmdMarketSaleCountRes : IExtensible
	{
		/// <summary>
		/// The count of MarketItemInfo elements is not tied to the number of classes sent in the
		/// request.
		/// </summary>
		private readonly List<MarketItemInfo> _marketClassInfo = new List<MarketItemInfo>();
		[ProtoMember(1, Name = "marketClassInfo", DataFormat = DataFormat.Default)]
		public List<MarketItemInfo> marketClassInfo
		{
			get { return _marketClassInfo; }
		}

		/// <summary>
		/// The response carries its own optional showType under tag 2, separate from the request's
		/// field.
		/// </summary>
		private int? _showType;
		[ProtoMember(2, IsRequired = false, Name = "showType", DataFormat = DataFormat.TwosComplement)]
		public int showType
		{
			get { return _showType ?? default(int); }
			set { _showType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool showTypeSpecified
		{
			get { return _showType != null; }
			set { if (value == (_showType == null)) _showType = value ? showType : (int?)null; }
		}
		private bool ShouldSerializeshowType() { return showTypeSpecified; }
		private void ResetshowType() { showTypeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = "CmdMarketCreditNtf")]
	public class CmdMarketCreditNtf : IExtensible
	{
		/// <summary>
		/// A notification with a single optional uint. An absent credit reads as 0, and
		/// creditSpecified shows whether a value was actually sent.
		/// </summary>
		private uint? _credit;
		[ProtoMember(1, IsRequired = false, Name = "credit", DataFormat = DataFormat.TwosComplement)]
		public uint credit
		{
			get { return _credit ?? default(uint); }
			set { _credit = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool creditSpecified
		{
			get { return _credit != null; }
			set { if (value == (_credit == null)) _credit = value ? credit : (uint?)null; }
		}
		private bool ShouldSerializecredit() { return creditSpecified; }
		private void Resetcredit() { creditSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// An empty request like CmdMarketSaleRecordReq: only its type carries meaning.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdMarketUpdateTimeReq")]
	public class CmdMarketUpdateTimeReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = "CmdMarketUpdateTimeRes")]
	public class CmdMarketUpdateTimeRes : IExtensible
	{
		/// <summary>
		/// uint varint under tag 1. A response that omits it reads as 0, so lastUpdateTimeSpecified
		/// separates a missing value from a real 0.
		/// </summary>
		private uint? _lastUpdateTime;
		[ProtoMember(1, IsRequired = false, Name = "lastUpdateTime", DataFormat = DataFormat.TwosComplement)]
		public uint lastUpdateTime
		{
			get { return _lastUpdateTime ?? default(uint); }
			set { _lastUpdateTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore, Browsable(false)]
		public bool lastUpdateTimeSpecified
		{
			get { return _lastUpdateTime != null; }
			set { if (value == (_lastUpdateTime == null)) _lastUpdateTime = value ? lastUpdateTime : (uint?)null; }
		}
		private bool ShouldSerializelastUpdateTime() { return lastUpdateTimeSpecified; }
		private void ResetlastUpdateTime() { lastUpdateTimeSpecified = false; }

		/// <summary>
		/// Same lazily created unknown-field store as the other messages. Each instance owns its
		/// own.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
