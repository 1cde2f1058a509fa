/*
 * Declares six protobuf-net contracts used by the market code, each a set of optional scalars.
 * CmdMarketBuyReq, CmdMarketOffSaleReq and CmdMarketOffSaleRes carry ulong ids; CmdMarketListReq
 * carries paging values and an upRank bool. CmdMarketOnSaleReq carries seven unsigned item fields
 * plus an int marketClass, and CmdMarketSalePriceReq carries a uint marketClass. Every field keeps
 * a nullable backing value, so the getter's 0 or false for "unset" is never confused with a sent
 * zero. The Specified property and the ShouldSerialize and Reset methods let protobuf-net and
 * callers query and drop presence, and unknown tags survive a round trip in each contract's
 * extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMarketBuyReq")]
	public class CmdMarketBuyReq : IExtensible
	{
		/// <summary>
		/// As a varint, a ulong up to 2^64-1 takes at most ten bytes; the getter returns 0uL when
		/// the id was never set or was cleared.
		/// </summary>
		private ulong? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public ulong id
		{
			get
			{
				ulong? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				// Trace: with _id null, idSpecified = true gives flag = (true == true), so _id
				// becomes 0uL and tag 1 is then written as zero. idSpecified = false on a null _id
				// gives flag false and leaves it untouched.
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new ulong?(this.id) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this private method by its ShouldSerialize name and writes tag 1 only
		/// when it returns true, so a set id of 0 is still sent.
		/// </summary>
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			// Reset clears presence rather than zeroing: after it, id reads 0uL and idSpecified
			// reads false.
			this.idSpecified = false;
		}
		/// <summary>
		/// count is uint under tag 2; a message without a count reads 0 here, and only
		/// countSpecified tells whether 0 was sent.
		/// </summary>
		private uint? _count;
		[ProtoMember(2, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
		public uint count
		{
			get
			{
				uint? nullable = this._count;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._count = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool countSpecified
		{
			get
			{
				return this._count.HasValue;
			}
			set
			{
				bool flag = value == !this._count.HasValue;
				if (flag)
				{
					this._count = (value ? new uint?(this.count) : null);
				}
			}
		}
		private bool ShouldSerializecount()
		{
			return this.countSpecified;
		}
		private void Resetcount()
		{
			this.countSpecified = false;
		}
		/// <summary>
		/// Holds fields with unknown tags read from the wire so they are written back on
		/// reserialize; GetExtensionObject creates it only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdMarketListReq")]
	public class CmdMarketListReq : IExtensible
	{
		/// <summary>
		/// Signed int marketClass: unlike the uint fields, a negative value is sign-extended to a
		/// ten-byte varint.
		/// </summary>
		private int? _marketClass;
		[ProtoMember(1, IsRequired=false, Name="marketClass", DataFormat=DataFormat.TwosComplement)]
		public int marketClass
		{
			get
			{
				int? nullable = this._marketClass;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._marketClass = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool marketClassSpecified
		{
			get
			{
				return this._marketClass.HasValue;
			}
			set
			{
				bool flag = value == !this._marketClass.HasValue;
				if (flag)
				{
					this._marketClass = (value ? new int?(this.marketClass) : null);
				}
			}
		}
		private bool ShouldSerializemarketClass()
		{
			return this.marketClassSpecified;
		}
		private void ResetmarketClass()
		{
			this.marketClassSpecified = false;
		}
		/// <summary>
		/// page and pageNum are separate optional ints under tags 2 and 3. Each reads 0 when
		/// absent, so a receiver cannot tell an unsent page from page 0 without pageSpecified.
		/// </summary>
		private int? _page;
		[ProtoMember(2, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public int page
		{
			get
			{
				int? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pageSpecified
		{
			get
			{
				return this._page.HasValue;
			}
			set
			{
				// Assigning pageSpecified = true twice changes nothing the second time, because
				// presence already matches the request.
				bool flag = value == !this._page.HasValue;
				if (flag)
				{
					this._page = (value ? new int?(this.page) : null);
				}
			}
		}
		private bool ShouldSerializepage()
		{
			return this.pageSpecified;
		}
		private void Resetpage()
		{
			this.pageSpecified = false;
		}
		private int? _pageNum;
		[ProtoMember(3, IsRequired=false, Name="pageNum", DataFormat=DataFormat.TwosComplement)]
		public int pageNum
		{
			get
			{
				int? nullable = this._pageNum;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pageNum = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pageNumSpecified
		{
			get
			{
				return this._pageNum.HasValue;
			}
			set
			{
				bool flag = value == !this._pageNum.HasValue;
				if (flag)
				{
					this._pageNum = (value ? new int?(this.pageNum) : null);
				}
			}
		}
		private bool ShouldSerializepageNum()
		{
			return this.pageNumSpecified;
		}
		private void ResetpageNum()
		{
			this.pageNumSpecified = false;
		}
		/// <summary>
		/// bool? so an unset upRank reads false yet differs from an explicit false: upRank = false
		/// marks the field present and writes tag 4.
		/// </summary>
		private bool? _upRank;
		[ProtoMember(4, IsRequired=false, Name="upRank", DataFormat=DataFormat.Default)]
		public bool upRank
		{
			get
			{
				bool? nullable = this._upRank;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._upRank = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool upRankSpecified
		{
			get
			{
				return this._upRank.HasValue;
			}
			set
			{
				// Setting upRankSpecified true on an unset field stores false, the getter's
				// default, and marks it present.
				bool flag = value == !this._upRank.HasValue;
				if (flag)
				{
					this._upRank = (value ? new bool?(this.upRank) : null);
				}
			}
		}
		private bool ShouldSerializeupRank()
		{
			return this.upRankSpecified;
		}
		private void ResetupRank()
		{
			this.upRankSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdMarketOffSaleReq")]
	public class CmdMarketOffSaleReq : IExtensible
	{
		/// <summary>
		/// Same single ulong id shape as CmdMarketOffSaleRes under its own contract name; the two
		/// are interchangeable on the wire because both put the id at tag 1 with the same encoding.
		/// </summary>
		private ulong? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public ulong id
		{
			get
			{
				ulong? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new ulong?(this.id) : null);
				}
			}
		}
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			this.idSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdMarketOffSaleRes")]
	public class CmdMarketOffSaleRes : IExtensible
	{
		/// <summary>
		/// Any assignment to id, including 0, marks it present, so a value copied in through the
		/// setter is always written.
		/// </summary>
		private ulong? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public ulong id
		{
			get
			{
				ulong? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new ulong?(this.id) : null);
				}
			}
		}
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			this.idSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdMarketOnSaleReq")]
	public class CmdMarketOnSaleReq : IExtensible
	{
		/// <summary>
		/// itemPos and the other fields of this contract are all optional and independent; the
		/// contract does not require that any of them, or any combination, is set.
		/// </summary>
		private uint? _itemPos;
		[ProtoMember(1, IsRequired=false, Name="itemPos", DataFormat=DataFormat.TwosComplement)]
		public uint itemPos
		{
			get
			{
				uint? nullable = this._itemPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool itemPosSpecified
		{
			get
			{
				return this._itemPos.HasValue;
			}
			set
			{
				bool flag = value == !this._itemPos.HasValue;
				if (flag)
				{
					this._itemPos = (value ? new uint?(this.itemPos) : null);
				}
			}
		}
		private bool ShouldSerializeitemPos()
		{
			return this.itemPosSpecified;
		}
		private void ResetitemPos()
		{
			this.itemPosSpecified = false;
		}
		/// <summary>
		/// itemId is the one ulong field here, at tag 2; the others are uint or int.
		/// </summary>
		private ulong? _itemId;
		[ProtoMember(2, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public ulong itemId
		{
			get
			{
				ulong? nullable = this._itemId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool itemIdSpecified
		{
			get
			{
				return this._itemId.HasValue;
			}
			set
			{
				bool flag = value == !this._itemId.HasValue;
				if (flag)
				{
					this._itemId = (value ? new ulong?(this.itemId) : null);
				}
			}
		}
		private bool ShouldSerializeitemId()
		{
			return this.itemIdSpecified;
		}
		private void ResetitemId()
		{
			this.itemIdSpecified = false;
		}
		/// <summary>
		/// petId and horseId follow the same rules: 0 from the getter may mean either unset or sent
		/// as 0, which only the matching Specified property resolves.
		/// </summary>
		private uint? _petId;
		[ProtoMember(3, IsRequired=false, Name="petId", DataFormat=DataFormat.TwosComplement)]
		public uint petId
		{
			get
			{
				uint? nullable = this._petId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._petId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool petIdSpecified
		{
			get
			{
				return this._petId.HasValue;
			}
			set
			{
				bool flag = value == !this._petId.HasValue;
				if (flag)
				{
					this._petId = (value ? new uint?(this.petId) : null);
				}
			}
		}
		private bool ShouldSerializepetId()
		{
			return this.petIdSpecified;
		}
		private void ResetpetId()
		{
			this.petIdSpecified = false;
		}
		private uint? _horseId;
		[ProtoMember(4, IsRequired=false, Name="horseId", DataFormat=DataFormat.TwosComplement)]
		public uint horseId
		{
			get
			{
				uint? nullable = this._horseId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._horseId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool horseIdSpecified
		{
			get
			{
				return this._horseId.HasValue;
			}
			set
			{
				bool flag = value == !this._horseId.HasValue;
				if (flag)
				{
					this._horseId = (value ? new uint?(this.horseId) : null);
				}
			}
		}
		private bool ShouldSerializehorseId()
		{
			return this.horseIdSpecified;
		}
		private void ResethorseId()
		{
			this.horseIdSpecified = false;
		}
		/// <summary>
		/// count is at tag 5 here but at tag 2 in CmdMarketBuyReq; tags are numbered per contract,
		/// so they need not match across messages.
		/// </summary>
		private uint? _count;
		[ProtoMember(5, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
		public uint count
		{
			get
			{
				uint? nullable = this._count;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._count = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool countSpecified
		{
			get
			{
				return this._count.HasValue;
			}
			set
			{
				bool flag = value == !this._count.HasValue;
				if (flag)
				{
					this._count = (value ? new uint?(this.count) : null);
				}
			}
		}
		private bool ShouldSerializecount()
		{
			return this.countSpecified;
		}
		private void Resetcount()
		{
			this.countSpecified = false;
		}
		/// <summary>
		/// pos, tag 6, is a separate field from itemPos, tag 1; setting one leaves the other's
		/// presence unchanged.
		/// </summary>
		private uint? _pos;
		[ProtoMember(6, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
		public uint pos
		{
			get
			{
				uint? nullable = this._pos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool posSpecified
		{
			get
			{
				return this._pos.HasValue;
			}
			set
			{
				bool flag = value == !this._pos.HasValue;
				if (flag)
				{
					this._pos = (value ? new uint?(this.pos) : null);
				}
			}
		}
		private bool ShouldSerializepos()
		{
			return this.posSpecified;
		}
		private void Resetpos()
		{
			this.posSpecified = false;
		}
		/// <summary>
		/// price is uint at tag 7, so it ranges from 0 to 4294967295; values at or above 2^28 take
		/// five varint bytes.
		/// </summary>
		private uint? _price;
		[ProtoMember(7, IsRequired=false, Name="price", DataFormat=DataFormat.TwosComplement)]
		public uint price
		{
			get
			{
				uint? nullable = this._price;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._price = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool priceSpecified
		{
			get
			{
				return this._price.HasValue;
			}
			set
			{
				bool flag = value == !this._price.HasValue;
				if (flag)
				{
					this._price = (value ? new uint?(this.price) : null);
				}
			}
		}
		private bool ShouldSerializeprice()
		{
			return this.priceSpecified;
		}
		private void Resetprice()
		{
			this.priceSpecified = false;
		}
		/// <summary>
		/// marketClass is int here at tag 8 but uint in CmdMarketSalePriceReq; for non-negative
		/// values both encode to the same varint bytes.
		/// </summary>
		private int? _marketClass;
		[ProtoMember(8, IsRequired=false, Name="marketClass", DataFormat=DataFormat.TwosComplement)]
		public int marketClass
		{
			get
			{
				int? nullable = this._marketClass;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._marketClass = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool marketClassSpecified
		{
			get
			{
				return this._marketClass.HasValue;
			}
			set
			{
				bool flag = value == !this._marketClass.HasValue;
				if (flag)
				{
					this._marketClass = (value ? new int?(this.marketClass) : null);
				}
			}
		}
		private bool ShouldSerializemarketClass()
		{
			return this.marketClassSpecified;
		}
		private void ResetmarketClass()
		{
			this.marketClassSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdMarketSalePriceReq")]
	public class CmdMarketSalePriceReq : IExtensible
	{
		/// <summary>
		/// Declared uint, unlike the int marketClass of CmdMarketListReq and CmdMarketOnSaleReq, so
		/// a negative int class cannot be assigned here without a cast.
		/// </summary>
		private uint? _marketClass;
		[ProtoMember(1, IsRequired=false, Name="marketClass", DataFormat=DataFormat.TwosComplement)]
		public uint marketClass
		{
			get
			{
				uint? nullable = this._marketClass;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._marketClass = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool marketClassSpecified
		{
			get
			{
				return this._marketClass.HasValue;
			}
			set
			{
				// Same presence toggle as the other contracts: only a change of state acts, and
				// enabling an unset marketClass stores 0u.
				bool flag = value == !this._marketClass.HasValue;
				if (flag)
				{
					this._marketClass = (value ? new uint?(this.marketClass) : null);
				}
			}
		}
		/// <summary>
		/// When this returns false, tag 1 is dropped entirely, so a receiver sees the same bytes as
		/// for a message without marketClass.
		/// </summary>
		private bool ShouldSerializemarketClass()
		{
			return this.marketClassSpecified;
		}
		private void ResetmarketClass()
		{
			this.marketClassSpecified = false;
		}
		/// <summary>
		/// As in every contract here, the extension object is private and reached only through the
		/// explicit IExtensible method below.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
