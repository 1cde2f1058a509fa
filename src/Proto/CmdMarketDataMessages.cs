/*
 * Declares three protobuf-net contracts that carry MarketEntry values. CmdMarketBuyRes and
 * CmdMarketOnSaleRes each hold one optional entry. CmdMarketListRes holds a page, a maxPage, a
 * repeated entry list and a marketClass. Scalars use a nullable backing field: the getter yields 0
 * when unset, and the Specified, ShouldSerialize and Reset members manage whether the field goes
 * on the wire. Each contract keeps unknown wire fields in its own extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMarketBuyRes")]
	public class CmdMarketBuyRes : IExtensible
	{
		private MarketEntry _entry;
		/// <summary>
		/// A null entry is treated as the default and is not written; a non-null MarketEntry is
		/// written as a nested message under tag 1.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="entry", DataFormat=DataFormat.Default), DefaultValue(null)]
		public MarketEntry entry
		{
			get
			{
				return this._entry;
			}
			set
			{
				this._entry = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdMarketListRes")]
	public class CmdMarketListRes : IExtensible
	{
		/// <summary>
		/// Stored as int? so an absent page reads as 0 yet stays distinguishable from an explicit 0
		/// through pageSpecified.
		/// </summary>
		private int? _page;
		[ProtoMember(1, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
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
		private int? _maxPage;
		[ProtoMember(2, IsRequired=false, Name="maxPage", DataFormat=DataFormat.TwosComplement)]
		public int maxPage
		{
			get
			{
				int? nullable = this._maxPage;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._maxPage = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool maxPageSpecified
		{
			get
			{
				return this._maxPage.HasValue;
			}
			set
			{
				bool flag = value == !this._maxPage.HasValue;
				if (flag)
				{
					this._maxPage = (value ? new int?(this.maxPage) : null);
				}
			}
		}
		private bool ShouldSerializemaxPage()
		{
			return this.maxPageSpecified;
		}
		private void ResetmaxPage()
		{
			this.maxPageSpecified = false;
		}
		/// <summary>
		/// Repeated tag 3 has no setter and no presence flag. The list is created once and filled
		/// in place, so deserialization adds to it, and an empty list puts nothing on the wire.
		/// Callers must Clear it rather than replace it.
		/// </summary>
		private readonly List<MarketEntry> _entry = new List<MarketEntry>();
		[ProtoMember(3, Name="entry", DataFormat=DataFormat.Default)]
		public List<MarketEntry> entry
		{
			get
			{
				return this._entry;
			}
		}
		private int? _marketClass;
		/// <summary>
		/// TwosComplement varint: a negative marketClass costs ten bytes on the wire, while 0 to
		/// 127 fit in one.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="marketClass", DataFormat=DataFormat.TwosComplement)]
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

	[Serializable, ProtoContract(Name="CmdMarketOnSaleRes")]
	public class CmdMarketOnSaleRes : IExtensible
	{
		/// <summary>
		/// Same shape as CmdMarketBuyRes.entry under its own contract name, so bytes of one parse
		/// as the other.
		/// </summary>
		private MarketEntry _entry;
		[ProtoMember(1, IsRequired=false, Name="entry", DataFormat=DataFormat.Default), DefaultValue(null)]
		public MarketEntry entry
		{
			get
			{
				return this._entry;
			}
			set
			{
				this._entry = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
