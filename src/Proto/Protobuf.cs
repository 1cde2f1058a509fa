/*
 * Defines protobuf-net message contracts for auction requests and responses, built from the same
 * few parts. Each optional scalar is kept in a nullable backing field, where null means absent.
 * Its public property reads the value, or the type default when absent. Its Specified flag reports
 * or toggles presence. The private ShouldSerialize and Reset methods, which protobuf-net finds by
 * name, skip absent fields and clear them. Every message also keeps a lazily created extension
 * object for unknown fields, and nothing here depends on any other message.
 */
namespace Proto
{
	/// <summary>
	/// Declares no fields, so an instance with no extension data serializes to zero bytes, and
	/// decoding any input yields an object with no readable values apart from whatever unknown
	/// fields the extension object keeps.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionEndAuctionListWatchReq")]
	public class CmdAuctionEndAuctionListWatchReq : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts null; the extension object is only created when GetExtensionObject is called with
		/// createIfMissing true, so a message that never meets unknown fields carries none.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so the member is hidden from the public surface; the
		/// field is passed by ref so the library helper can assign the newly created extension
		/// object back into this instance.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionTradeLogReq")]
	public class CmdAuctionTradeLogReq : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Null in these backing fields means "not on the wire", which is distinct from an explicit
		/// 0; the Specified properties below read and change exactly this state.
		/// </summary>
		private int? _auctionClass;
		private int? _page;
		private int? _direct;
		/// <summary>
		/// The number 1 is the wire identity of this field: the property can be renamed freely, but
		/// changing the number breaks compatibility with existing peers. TwosComplement writes a
		/// plain varint, so a negative value takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int auctionClass
		{
			// An absent field reads as 0, so a caller cannot tell an unset value from an explicit
			// 0 without checking auctionClassSpecified.
			get { return _auctionClass ?? default(int); }
			// Any assignment, including 0, makes the field present and causes it to be written.
			set { _auctionClass = value; }
		}
		/// <summary>
		/// XmlIgnore and Browsable(false) keep the presence flag out of XML serialization and
		/// property grids, so only the value property appears there.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool auctionClassSpecified
		{
			get { return _auctionClass != null; }
			// Acts only when the requested state differs from the current one. Setting true while
			// null stores this.auctionClass, which is 0, so the field becomes present as 0.
			// Setting false while it holds 5 nulls it. Setting true while it holds 5 changes
			// nothing, and setting false while it is null changes nothing.
			set { if (value == (_auctionClass == null)) _auctionClass = value ? this.auctionClass : (int?)null; }
		}
		/// <summary>
		/// Private is enough because protobuf-net locates ShouldSerialize by name through
		/// reflection; returning false skips the field entirely when writing.
		/// </summary>
		private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
		/// <summary>
		/// Reset returns the field to absent rather than to 0, matching the null-means-absent rule.
		/// </summary>
		private void ResetauctionClass() { auctionClassSpecified = false; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int page
		{
			get { return _page ?? default(int); }
			set { _page = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool pageSpecified
		{
			get { return _page != null; }
			set { if (value == (_page == null)) _page = value ? this.page : (int?)null; }
		}
		private bool ShouldSerializepage() { return pageSpecified; }
		private void Resetpage() { pageSpecified = false; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"direct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int direct
		{
			// Same default-on-absent rule as the other fields: an unset direct reads as 0.
			get { return _direct ?? default(int); }
			set { _direct = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool directSpecified
		{
			get { return _direct != null; }
			set { if (value == (_direct == null)) _direct = value ? this.direct : (int?)null; }
		}
		private bool ShouldSerializedirect() { return directSpecified; }
		private void Resetdirect() { directSpecified = false; }

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionTradeLogRes")]
	public class CmdAuctionTradeLogRes : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		private int? _auctionClass;
		private int? _page;
		private int? _maxPage;
		/// <summary>
		/// Created eagerly and readonly, so logs is never null; with no setter, the deserializer
		/// adds decoded items into this same list. To replace its contents, call Clear and then add
		/// the new items.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Proto.AuctionTradeLog> _logs = new global::System.Collections.Generic.List<Proto.AuctionTradeLog>();
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int auctionClass
		{
			get { return _auctionClass ?? default(int); }
			set { _auctionClass = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool auctionClassSpecified
		{
			get { return _auctionClass != null; }
			set { if (value == (_auctionClass == null)) _auctionClass = value ? this.auctionClass : (int?)null; }
		}
		private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
		private void ResetauctionClass() { auctionClassSpecified = false; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int page
		{
			get { return _page ?? default(int); }
			set { _page = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool pageSpecified
		{
			get { return _page != null; }
			set { if (value == (_page == null)) _page = value ? this.page : (int?)null; }
		}
		private bool ShouldSerializepage() { return pageSpecified; }
		private void Resetpage() { pageSpecified = false; }

		/// <summary>
		/// maxPage follows the same nullable pattern, so a response without it reads as 0, which a
		/// caller cannot distinguish from a real 0 without maxPageSpecified.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxPage
		{
			get { return _maxPage ?? default(int); }
			set { _maxPage = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxPageSpecified
		{
			get { return _maxPage != null; }
			set { if (value == (_maxPage == null)) _maxPage = value ? this.maxPage : (int?)null; }
		}
		private bool ShouldSerializemaxPage() { return maxPageSpecified; }
		private void ResetmaxPage() { maxPageSpecified = false; }

		/// <summary>
		/// A repeated field, so it has no IsRequired or Specified pair: an empty list writes
		/// nothing, and each element is written as its own field-4 entry carrying a nested
		/// AuctionTradeLog message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Proto.AuctionTradeLog> logs
		{
			get { return _logs; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionCompeteReq")]
	public class CmdAuctionCompeteReq : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// A ulong with TwosComplement is written as an unsigned varint, so large ids take up to
		/// ten bytes but are never sign-extended.
		/// </summary>
		private ulong? _id;
		private int? _auctionClass;
		/// <summary>
		/// Both prices are uints written as varints; an unset price reads as 0 through its getter.
		/// </summary>
		private uint? _competePrice;
		private uint? _secretPrice;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong id
		{
			get { return _id ?? default(ulong); }
			set { _id = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			set { if (value == (_id == null)) _id = value ? this.id : (ulong?)null; }
		}
		private bool ShouldSerializeid() { return idSpecified; }
		private void Resetid() { idSpecified = false; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int auctionClass
		{
			get { return _auctionClass ?? default(int); }
			set { _auctionClass = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool auctionClassSpecified
		{
			get { return _auctionClass != null; }
			set { if (value == (_auctionClass == null)) _auctionClass = value ? this.auctionClass : (int?)null; }
		}
		private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
		private void ResetauctionClass() { auctionClassSpecified = false; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"competePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint competePrice
		{
			get { return _competePrice ?? default(uint); }
			set { _competePrice = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool competePriceSpecified
		{
			get { return _competePrice != null; }
			set { if (value == (_competePrice == null)) _competePrice = value ? this.competePrice : (uint?)null; }
		}
		private bool ShouldSerializecompetePrice() { return competePriceSpecified; }
		private void ResetcompetePrice() { competePriceSpecified = false; }

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"secretPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint secretPrice
		{
			get { return _secretPrice ?? default(uint); }
			set { _secretPrice = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool secretPriceSpecified
		{
			get { return _secretPrice != null; }
			// As with the other flags, setting secretPriceSpecified true on an absent price makes
			// it present with value 0, which is then serialized.
			set { if (value == (_secretPrice == null)) _secretPrice = value ? this.secretPrice : (uint?)null; }
		}
		private bool ShouldSerializesecretPrice() { return secretPriceSpecified; }
		private void ResetsecretPrice() { secretPriceSpecified = false; }

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionCompeteRes")]
	public class CmdAuctionCompeteRes : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		private ulong? _id;
		private uint? _moneyType;
		private uint? _competePrice;
		private ulong? _competeRoleId;
		/// <summary>
		/// A reference type, so null itself marks absence and no nullable wrapper is needed. An
		/// empty array counts as present and is written as a zero-length field.
		/// </summary>
		private byte[] _competeRoleName;
		private bool? _isFiexedBuy;
		private int? _auctionClass;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong id
		{
			get { return _id ?? default(ulong); }
			set { _id = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			set { if (value == (_id == null)) _id = value ? this.id : (ulong?)null; }
		}
		private bool ShouldSerializeid() { return idSpecified; }
		private void Resetid() { idSpecified = false; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"moneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint moneyType
		{
			get { return _moneyType ?? default(uint); }
			set { _moneyType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool moneyTypeSpecified
		{
			get { return _moneyType != null; }
			set { if (value == (_moneyType == null)) _moneyType = value ? this.moneyType : (uint?)null; }
		}
		private bool ShouldSerializemoneyType() { return moneyTypeSpecified; }
		private void ResetmoneyType() { moneyTypeSpecified = false; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"competePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint competePrice
		{
			get { return _competePrice ?? default(uint); }
			set { _competePrice = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool competePriceSpecified
		{
			get { return _competePrice != null; }
			set { if (value == (_competePrice == null)) _competePrice = value ? this.competePrice : (uint?)null; }
		}
		private bool ShouldSerializecompetePrice() { return competePriceSpecified; }
		private void ResetcompetePrice() { competePriceSpecified = false; }

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"competeRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong competeRoleId
		{
			get { return _competeRoleId ?? default(ulong); }
			set { _competeRoleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool competeRoleIdSpecified
		{
			get { return _competeRoleId != null; }
			set { if (value == (_competeRoleId == null)) _competeRoleId = value ? this.competeRoleId : (ulong?)null; }
		}
		private bool ShouldSerializecompeteRoleId() { return competeRoleIdSpecified; }
		private void ResetcompeteRoleId() { competeRoleIdSpecified = false; }

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"competeRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] competeRoleName
		{
			// Returns the stored array itself, so changes a caller makes to its bytes show up in
			// this message and in any later serialization.
			get { return _competeRoleName; }
			set { _competeRoleName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool competeRoleNameSpecified
		{
			get { return _competeRoleName != null; }
			// Setting true while the array is null assigns this.competeRoleName, which is still
			// null, so the flag stays false. Presence can only be created by assigning an actual
			// array.
			set { if (value == (_competeRoleName == null)) _competeRoleName = value ? this.competeRoleName : (byte[])null; }
		}
		private bool ShouldSerializecompeteRoleName() { return competeRoleNameSpecified; }
		private void ResetcompeteRoleName() { competeRoleNameSpecified = false; }

		/// <summary>
		/// A bool with DataFormat.Default is written as a 0 or 1 varint; the name isFiexedBuy is
		/// the contract name and must stay as spelled for name-based mappings.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isFiexedBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isFiexedBuy
		{
			// An absent flag reads as false, the same as an explicit false.
			get { return _isFiexedBuy ?? default(bool); }
			set { _isFiexedBuy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isFiexedBuySpecified
		{
			get { return _isFiexedBuy != null; }
			set { if (value == (_isFiexedBuy == null)) _isFiexedBuy = value ? this.isFiexedBuy : (bool?)null; }
		}
		private bool ShouldSerializeisFiexedBuy() { return isFiexedBuySpecified; }
		private void ResetisFiexedBuy() { isFiexedBuySpecified = false; }

		/// <summary>
		/// Here auctionClass is field 7, while other messages use 1 or 2; field numbers are scoped
		/// to each message, so they need not agree across types.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int auctionClass
		{
			get { return _auctionClass ?? default(int); }
			set { _auctionClass = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool auctionClassSpecified
		{
			get { return _auctionClass != null; }
			set { if (value == (_auctionClass == null)) _auctionClass = value ? this.auctionClass : (int?)null; }
		}
		private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
		private void ResetauctionClass() { auctionClassSpecified = false; }

		/// <summary>
		/// Same extension handling as the other messages: unknown fields decoded into this response
		/// are kept in extensionObject instead of being dropped.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionFixedReq")]
	public class CmdAuctionFixedReq : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		private ulong? _id;
		private int? _auctionClass;
		/// <summary>
		/// The id and auctionClass fields use the same numbers and wire types as the first two
		/// fields of CmdAuctionCompeteReq, so these two fields decode the same way in either
		/// message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong id
		{
			get { return _id ?? default(ulong); }
			set { _id = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			set { if (value == (_id == null)) _id = value ? this.id : (ulong?)null; }
		}
		private bool ShouldSerializeid() { return idSpecified; }
		private void Resetid() { idSpecified = false; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int auctionClass
		{
			get { return _auctionClass ?? default(int); }
			set { _auctionClass = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool auctionClassSpecified
		{
			get { return _auctionClass != null; }
			// Setting auctionClassSpecified false here drops the field from output even though its
			// getter keeps returning 0.
			set { if (value == (_auctionClass == null)) _auctionClass = value ? this.auctionClass : (int?)null; }
		}
		private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
		private void ResetauctionClass() { auctionClassSpecified = false; }

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
