/*
 * Declares protobuf-net contracts for the shop messages. Each class only holds data and tracks
 * which fields were set. Every scalar field keeps a nullable backing value: null means absent, the
 * public getter turns absent into 0, and any assignment, even of 0, marks the field present. A
 * field's Specified property, ShouldSerialize method and Reset method all read or write that one
 * backing value, so protobuf-net writes a field only while it is present. Each class also keeps an
 * extension object, which protobuf-net fills with any field numbers the class does not declare.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Carries count under field number 1 and itemId under field 2. Those numbers decide the wire
	/// layout, not the order of the properties, and they must match the peer's schema.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopBlackBuyReq")]
	public class CmdShopBlackBuyReq : IExtensible
	{
		/// <summary>
		/// Stays null until count is assigned or read from the wire, which is how an explicit 0 is
		/// kept apart from an unset field.
		/// </summary>
		private int? _count;
		/// <summary>
		/// TwosComplement writes a plain varint. Counts from 0 to 127 take one byte, and any
		/// negative count takes ten, because the int is sign-extended to 64 bits before encoding.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				// An absent count reads as 0, so callers cannot tell an unset count from a sent 0
				// without checking countSpecified.
				int? nullable = this._count;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				// Every assignment marks the field present, so setting count = 0 still makes
				// protobuf-net write field 1.
				this._count = new int?(value);
			}
		}
		/// <summary>
		/// Hidden from XmlSerializer and from property grids, so only count itself shows there;
		/// ShouldSerializecount still reads it.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public bool countSpecified
		{
			get
			{
				return this._count.HasValue;
			}
			set
			{
				// The flag is true only when the requested state differs from the current one. On
				// a fresh object, countSpecified = true gives true == !false, which holds, so the
				// field becomes present with value 0. If count already holds 5, true == !true
				// fails and 5 is kept.
				bool flag = value == !this._count.HasValue;
				if (flag)
				{
					// Turning the flag on stores the getter's current value, which is 0 whenever
					// the field was absent. Turning it off drops the value, so a later read
					// returns 0.
					this._count = (value ? new int?(this.count) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this method by its ShouldSerialize name pattern and skips field 1
		/// whenever it returns false.
		/// </summary>
		private bool ShouldSerializecount()
		{
			return this.countSpecified;
		}
		/// <summary>
		/// Clears the field through countSpecified, which nulls the backing value. Calling it on a
		/// field that is already absent changes nothing.
		/// </summary>
		private void Resetcount()
		{
			this.countSpecified = false;
		}
		private int? _itemId;
		[ProtoMember(2, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public int itemId
		{
			get
			{
				int? nullable = this._itemId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemId = new int?(value);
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
				// Setting itemIdSpecified to false on an absent itemId is a no-op, because false
				// == !false is false.
				if (flag)
				{
					this._itemId = (value ? new int?(this.itemId) : null);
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
		/// Starts null and holds wire fields whose numbers this class does not declare, so they
		/// survive a read followed by a rewrite.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Extensible.GetExtensionObject creates the store only when createIfMissing is true.
			// Otherwise it returns the stored value, which is null if no store was ever created.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Field numbers differ from CmdShopBlackBuyReq: shopId takes 1, itemId keeps 2, and count
	/// moves to 3. Bytes of a CmdShopBlackBuyReq with count 4 would read here as shopId 4 and count
	/// 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopBlackBuyRes")]
	public class CmdShopBlackBuyRes : IExtensible
	{
		private int? _shopId;
		[ProtoMember(1, IsRequired=false, Name="shopId", DataFormat=DataFormat.TwosComplement)]
		public int shopId
		{
			get
			{
				int? nullable = this._shopId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._shopId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool shopIdSpecified
		{
			get
			{
				return this._shopId.HasValue;
			}
			set
			{
				bool flag = value == !this._shopId.HasValue;
				if (flag)
				{
					this._shopId = (value ? new int?(this.shopId) : null);
				}
			}
		}
		private bool ShouldSerializeshopId()
		{
			return this.shopIdSpecified;
		}
		private void ResetshopId()
		{
			this.shopIdSpecified = false;
		}
		private int? _itemId;
		[ProtoMember(2, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public int itemId
		{
			get
			{
				int? nullable = this._itemId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemId = new int?(value);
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
					this._itemId = (value ? new int?(this.itemId) : null);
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
		/// count is field 3 here. A count of 200 needs a two-byte varint after its one-byte tag,
		/// because it exceeds 127.
		/// </summary>
		private int? _count;
		[ProtoMember(3, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				int? nullable = this._count;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._count = new int?(value);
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
					this._count = (value ? new int?(this.count) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares only shopId at field 1. An instance whose shopId was never set serializes to no
	/// bytes, apart from any extension data it carries.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopBlackListReq")]
	public class CmdShopBlackListReq : IExtensible
	{
		private int? _shopId;
		[ProtoMember(1, IsRequired=false, Name="shopId", DataFormat=DataFormat.TwosComplement)]
		public int shopId
		{
			get
			{
				int? nullable = this._shopId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._shopId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool shopIdSpecified
		{
			get
			{
				return this._shopId.HasValue;
			}
			set
			{
				bool flag = value == !this._shopId.HasValue;
				if (flag)
				{
					this._shopId = (value ? new int?(this.shopId) : null);
				}
			}
		}
		private bool ShouldSerializeshopId()
		{
			return this.shopIdSpecified;
		}
		private void ResetshopId()
		{
			this.shopIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has the same single-field layout as CmdShopBlackListReq, so both encode the same shopId to
	/// identical bytes. Only the type the receiver chooses tells them apart.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopBlackRefreshReq")]
	public class CmdShopBlackRefreshReq : IExtensible
	{
		private int? _shopId;
		[ProtoMember(1, IsRequired=false, Name="shopId", DataFormat=DataFormat.TwosComplement)]
		public int shopId
		{
			get
			{
				int? nullable = this._shopId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._shopId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool shopIdSpecified
		{
			get
			{
				return this._shopId.HasValue;
			}
			set
			{
				bool flag = value == !this._shopId.HasValue;
				if (flag)
				{
					this._shopId = (value ? new int?(this.shopId) : null);
				}
			}
		}
		private bool ShouldSerializeshopId()
		{
			return this.shopIdSpecified;
		}
		private void ResetshopId()
		{
			this.shopIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// count is field 1 and id is field 2. Leaving id unset sends no id at all rather than a 0,
	/// though a receiver using this class reads the gap back as 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopBuyNormalItemReq")]
	public class CmdShopBuyNormalItemReq : IExtensible
	{
		private int? _count;
		[ProtoMember(1, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				int? nullable = this._count;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._count = new int?(value);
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
					this._count = (value ? new int?(this.count) : null);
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
		private int? _id;
		[ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				int? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new int?(value);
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
					this._id = (value ? new int?(this.id) : null);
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

	/// <summary>
	/// Reverses the numbering of CmdShopBuyNormalItemReq: id is 1 and count is 2. Bytes from that
	/// class with count 3 and id 7 would read here as id 3 and count 7.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopBuyNormalItemSucRes")]
	public class CmdShopBuyNormalItemSucRes : IExtensible
	{
		private int? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				int? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new int?(value);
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
					this._id = (value ? new int?(this.id) : null);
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
		private int? _count;
		[ProtoMember(2, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				int? nullable = this._count;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._count = new int?(value);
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
					this._count = (value ? new int?(this.count) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Uses the same numbering as CmdShopBlackBuyReq, count 1 and itemId 2, so the encoded bytes of
	/// the two classes are interchangeable.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopGuildBuyReq")]
	public class CmdShopGuildBuyReq : IExtensible
	{
		private int? _count;
		[ProtoMember(1, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				int? nullable = this._count;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._count = new int?(value);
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
					this._count = (value ? new int?(this.count) : null);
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
		private int? _itemId;
		[ProtoMember(2, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public int itemId
		{
			get
			{
				int? nullable = this._itemId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemId = new int?(value);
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
					this._itemId = (value ? new int?(this.itemId) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Swaps the numbers used by CmdShopGuildBuyReq: itemId is 1 and count is 2.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopGuildBuyRes")]
	public class CmdShopGuildBuyRes : IExtensible
	{
		private int? _itemId;
		[ProtoMember(1, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public int itemId
		{
			get
			{
				int? nullable = this._itemId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemId = new int?(value);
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
					this._itemId = (value ? new int?(this.itemId) : null);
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
		private int? _count;
		[ProtoMember(2, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				int? nullable = this._count;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._count = new int?(value);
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
					this._count = (value ? new int?(this.count) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields. A fresh instance encodes to an empty buffer, and any field received
	/// lands in the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopGuildRecordReq")]
	public class CmdShopGuildRecordReq : IExtensible
	{
		/// <summary>
		/// This store is the only state the class keeps.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Unlike CmdShopGuildRecordReq, this class carries shopId as field 1.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdShopNormalRecordReq")]
	public class CmdShopNormalRecordReq : IExtensible
	{
		private int? _shopId;
		[ProtoMember(1, IsRequired=false, Name="shopId", DataFormat=DataFormat.TwosComplement)]
		public int shopId
		{
			get
			{
				int? nullable = this._shopId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._shopId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool shopIdSpecified
		{
			get
			{
				return this._shopId.HasValue;
			}
			set
			{
				bool flag = value == !this._shopId.HasValue;
				if (flag)
				{
					this._shopId = (value ? new int?(this.shopId) : null);
				}
			}
		}
		private bool ShouldSerializeshopId()
		{
			return this.shopIdSpecified;
		}
		private void ResetshopId()
		{
			this.shopIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
