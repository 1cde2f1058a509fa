/*
 * Guild request and response messages serialized with protobuf-net: create, create success, find
 * and paged list. Text-like fields are raw byte arrays, where null means absent, so their
 * Specified flags test for null instead of HasValue. Numeric and bool options use nullable fields.
 * For every field, protobuf-net writes it only when the ShouldSerialize method it finds by name
 * returns true.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdGuildCreateReq")]
	public class CmdGuildCreateReq : IExtensible
	{
		/// <summary>
		/// Kept as raw bytes; this class does not apply or check any text encoding. The getter
		/// returns the stored array itself, so changing its contents changes the message.
		/// </summary>
		private byte[] _name;
		[ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public byte[] name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool nameSpecified
		{
			get
			{
				return this._name != null;
			}
			set
			{
				// Acts only when presence would change. Setting the flag false drops a stored
				// array to null. Setting it true while the array is null assigns this.name, which
				// is still null, so only assigning an array makes the field present.
				bool flag = value == (this._name == null);
				if (flag)
				{
					this._name = (value ? this.name : null);
				}
			}
		}
		/// <summary>
		/// Returns false for a null array, so no tag 1 is written. A zero-length array is not null
		/// and is still written, as an empty field.
		/// </summary>
		private bool ShouldSerializename()
		{
			return this.nameSpecified;
		}
		private void Resetname()
		{
			this.nameSpecified = false;
		}
		/// <summary>
		/// Unsigned, sent as a plain varint; the getter reports 0u when no badge id was set.
		/// </summary>
		private uint? _badgeId;
		[ProtoMember(2, IsRequired=false, Name="badgeId", DataFormat=DataFormat.TwosComplement)]
		public uint badgeId
		{
			get
			{
				uint? nullable = this._badgeId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._badgeId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool badgeIdSpecified
		{
			get
			{
				return this._badgeId.HasValue;
			}
			set
			{
				bool flag = value == !this._badgeId.HasValue;
				if (flag)
				{
					this._badgeId = (value ? new uint?(this.badgeId) : null);
				}
			}
		}
		private bool ShouldSerializebadgeId()
		{
			return this.badgeIdSpecified;
		}
		private void ResetbadgeId()
		{
			this.badgeIdSpecified = false;
		}
		/// <summary>
		/// Same null-means-absent rule as name, under tag 3.
		/// </summary>
		private byte[] _declaration;
		[ProtoMember(3, IsRequired=false, Name="declaration", DataFormat=DataFormat.Default)]
		public byte[] declaration
		{
			get
			{
				return this._declaration;
			}
			set
			{
				this._declaration = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool declarationSpecified
		{
			get
			{
				return this._declaration != null;
			}
			set
			{
				bool flag = value == (this._declaration == null);
				if (flag)
				{
					this._declaration = (value ? this.declaration : null);
				}
			}
		}
		private bool ShouldSerializedeclaration()
		{
			return this.declarationSpecified;
		}
		private void Resetdeclaration()
		{
			this.declarationSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no data members; receiving this type alone is the whole message.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCreateSucRes")]
	public class CmdGuildCreateSucRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries only the name bytes; a null name makes an empty request body.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildFindReq")]
	public class CmdGuildFindReq : IExtensible
	{
		private byte[] _name;
		[ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public byte[] name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool nameSpecified
		{
			get
			{
				return this._name != null;
			}
			set
			{
				bool flag = value == (this._name == null);
				if (flag)
				{
					this._name = (value ? this.name : null);
				}
			}
		}
		private bool ShouldSerializename()
		{
			return this.nameSpecified;
		}
		private void Resetname()
		{
			this.nameSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Four optional values under tags 1 to 4. Any that are unset are left out, and the receiver
	/// then sees 0 or false.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildListReq")]
	public class CmdGuildListReq : IExtensible
	{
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
		/// <summary>
		/// Three states: null when absent, otherwise the true or false that was sent. The getter
		/// reports null as false.
		/// </summary>
		private bool? _isIgnoreLimit;
		[ProtoMember(2, IsRequired=false, Name="isIgnoreLimit", DataFormat=DataFormat.Default)]
		public bool isIgnoreLimit
		{
			get
			{
				bool? nullable = this._isIgnoreLimit;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._isIgnoreLimit = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool isIgnoreLimitSpecified
		{
			get
			{
				return this._isIgnoreLimit.HasValue;
			}
			set
			{
				bool flag = value == !this._isIgnoreLimit.HasValue;
				if (flag)
				{
					this._isIgnoreLimit = (value ? new bool?(this.isIgnoreLimit) : null);
				}
			}
		}
		private bool ShouldSerializeisIgnoreLimit()
		{
			return this.isIgnoreLimitSpecified;
		}
		private void ResetisIgnoreLimit()
		{
			this.isIgnoreLimitSpecified = false;
		}
		/// <summary>
		/// A plain int option. Setting sortTypeSpecified to true without a value records 0 as
		/// explicitly sent.
		/// </summary>
		private int? _sortType;
		[ProtoMember(3, IsRequired=false, Name="sortType", DataFormat=DataFormat.TwosComplement)]
		public int sortType
		{
			get
			{
				int? nullable = this._sortType;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._sortType = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool sortTypeSpecified
		{
			get
			{
				return this._sortType.HasValue;
			}
			set
			{
				bool flag = value == !this._sortType.HasValue;
				if (flag)
				{
					this._sortType = (value ? new int?(this.sortType) : null);
				}
			}
		}
		private bool ShouldSerializesortType()
		{
			return this.sortTypeSpecified;
		}
		private void ResetsortType()
		{
			this.sortTypeSpecified = false;
		}
		/// <summary>
		/// Same pattern as sortType under tag 4. With TwosComplement, a negative direction is
		/// written as a ten-byte varint.
		/// </summary>
		private int? _sortDir;
		[ProtoMember(4, IsRequired=false, Name="sortDir", DataFormat=DataFormat.TwosComplement)]
		public int sortDir
		{
			get
			{
				int? nullable = this._sortDir;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._sortDir = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool sortDirSpecified
		{
			get
			{
				return this._sortDir.HasValue;
			}
			set
			{
				bool flag = value == !this._sortDir.HasValue;
				if (flag)
				{
					this._sortDir = (value ? new int?(this.sortDir) : null);
				}
			}
		}
		private bool ShouldSerializesortDir()
		{
			return this.sortDirSpecified;
		}
		private void ResetsortDir()
		{
			this.sortDirSpecified = false;
		}
		/// <summary>
		/// Stores fields with unknown tags; Extensible.GetExtensionObject creates the store only
		/// when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
