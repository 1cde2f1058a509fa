/*
 * Declares protobuf-net message contracts, mapping each property to a numbered field. Repeated
 * fields are read-only lists that deserialization fills in place, and nested messages are plain
 * references left out when null. Scalar fields sit in nullable backing fields so that an unset
 * value can be told apart from zero. Each scalar has a paired Specified flag plus ShouldSerialize
 * and Reset methods that read or clear that presence. Fields the contract does not declare are
 * kept in a per-instance extension object so they survive re-serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdGodEquipActAttrUpdateNtf")]
	public class CmdGodEquipActAttrUpdateNtf : IExtensible
	{
		/// <summary>
		/// The list has no setter, so deserialization appends into this instance and callers add
		/// items instead of assigning a new list; an empty list writes nothing for field 1.
		/// </summary>
		private readonly List<GodEquipActivateAttr> _actAttrs = new List<GodEquipActivateAttr>();
		[ProtoMember(1, Name="actAttrs", DataFormat=DataFormat.Default)]
		public List<GodEquipActivateAttr> actAttrs
		{
			get
			{
				return this._actAttrs;
			}
		}
		private GodEquipActivateAttr _suitAttr;
		/// <summary>
		/// DefaultValue(null) marks the unset reference as the default, so a null suitAttr is
		/// simply not written.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="suitAttr", DataFormat=DataFormat.Default), DefaultValue(null)]
		public GodEquipActivateAttr suitAttr
		{
			get
			{
				return this._suitAttr;
			}
			set
			{
				this._suitAttr = value;
			}
		}
		/// <summary>
		/// The nullable backing lets the message record whether field 3 was present, separately
		/// from its numeric value.
		/// </summary>
		private uint? _actAttrMaxCount;
		/// <summary>
		/// For an unsigned type, TwosComplement is a plain varint with no zigzag step.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="actAttrMaxCount", DataFormat=DataFormat.TwosComplement)]
		public uint actAttrMaxCount
		{
			get
			{
				uint? nullable = this._actAttrMaxCount;
				// An absent value reads as 0, so this getter alone cannot tell a missing field
				// from an explicit 0; check actAttrMaxCountSpecified for that.
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._actAttrMaxCount = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool actAttrMaxCountSpecified
		{
			get
			{
				return this._actAttrMaxCount.HasValue;
			}
			set
			{
				// The flag is true only when the request flips presence. Setting true while absent
				// stores the getter's 0, so an empty message becomes one that writes field 3 as 0.
				// Setting false drops any stored value.
				bool flag = value == !this._actAttrMaxCount.HasValue;
				if (flag)
				{
					this._actAttrMaxCount = (value ? new uint?(this.actAttrMaxCount) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net consults this ShouldSerialize method and skips field 3 while no value is
		/// stored.
		/// </summary>
		private bool ShouldSerializeactAttrMaxCount()
		{
			return this.actAttrMaxCountSpecified;
		}
		/// <summary>
		/// Reset follows the System.ComponentModel naming pattern and returns the field to the
		/// absent state.
		/// </summary>
		private void ResetactAttrMaxCount()
		{
			this.actAttrMaxCountSpecified = false;
		}
		/// <summary>
		/// Holds fields the contract does not declare, so they are written back out unchanged; it
		/// is null until first requested with createIfMissing.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGodEquipDataRes")]
	public class CmdGodEquipDataRes : IExtensible
	{
		/// <summary>
		/// A nested message type from the DB namespace, carried as field 1 and omitted while null.
		/// </summary>
		private DB.GodEquip _godEquip;
		[ProtoMember(1, IsRequired=false, Name="godEquip", DataFormat=DataFormat.Default), DefaultValue(null)]
		public DB.GodEquip godEquip
		{
			get
			{
				return this._godEquip;
			}
			set
			{
				this._godEquip = value;
			}
		}
		/// <summary>
		/// Stored as nullable so that a response with no id can be told apart from one with id 0.
		/// </summary>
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
				// Setting idSpecified to true on an absent id stores 0; setting it to false clears
				// any id, so a later read returns 0.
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

	[Serializable, ProtoContract(Name="CmdGodEquipOneBottonPutRes")]
	public class CmdGodEquipOneBottonPutRes : IExtensible
	{
		/// <summary>
		/// Field 1 is repeated; each received item is appended to this list, and an empty list
		/// sends none.
		/// </summary>
		private readonly List<GodEquipItem> _equipItems = new List<GodEquipItem>();
		[ProtoMember(1, Name="equipItems", DataFormat=DataFormat.Default)]
		public List<GodEquipItem> equipItems
		{
			get
			{
				return this._equipItems;
			}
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
		private GodEquipActivateAttr _suitAttr;
		[ProtoMember(3, IsRequired=false, Name="suitAttr", DataFormat=DataFormat.Default), DefaultValue(null)]
		public GodEquipActivateAttr suitAttr
		{
			get
			{
				return this._suitAttr;
			}
			set
			{
				this._suitAttr = value;
			}
		}
		/// <summary>
		/// starCount follows the same presence rules as id: it reads as 0 when absent and is
		/// written only once assigned or flagged as specified.
		/// </summary>
		private uint? _starCount;
		[ProtoMember(4, IsRequired=false, Name="starCount", DataFormat=DataFormat.TwosComplement)]
		public uint starCount
		{
			get
			{
				uint? nullable = this._starCount;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._starCount = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool starCountSpecified
		{
			get
			{
				return this._starCount.HasValue;
			}
			set
			{
				// The same toggle rule applies: only a change of presence does anything, and
				// turning it on stores the current value of 0.
				bool flag = value == !this._starCount.HasValue;
				if (flag)
				{
					this._starCount = (value ? new uint?(this.starCount) : null);
				}
			}
		}
		private bool ShouldSerializestarCount()
		{
			return this.starCountSpecified;
		}
		private void ResetstarCount()
		{
			this.starCountSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGodEquipPutRes")]
	public class CmdGodEquipPutRes : IExtensible
	{
		/// <summary>
		/// Although the name is singular, field 1 is a repeated list filled in place, just like
		/// equipItems above.
		/// </summary>
		private readonly List<GodEquipItem> _equipItem = new List<GodEquipItem>();
		[ProtoMember(1, Name="equipItem", DataFormat=DataFormat.Default)]
		public List<GodEquipItem> equipItem
		{
			get
			{
				return this._equipItem;
			}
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
		private GodEquipActivateAttr _suitAttr;
		[ProtoMember(3, IsRequired=false, Name="suitAttr", DataFormat=DataFormat.Default), DefaultValue(null)]
		public GodEquipActivateAttr suitAttr
		{
			get
			{
				return this._suitAttr;
			}
			set
			{
				this._suitAttr = value;
			}
		}
		/// <summary>
		/// Field 4, kept as nullable so that the serializer writes it only when a value has been
		/// assigned.
		/// </summary>
		private uint? _starCount;
		[ProtoMember(4, IsRequired=false, Name="starCount", DataFormat=DataFormat.TwosComplement)]
		public uint starCount
		{
			get
			{
				uint? nullable = this._starCount;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._starCount = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool starCountSpecified
		{
			get
			{
				return this._starCount.HasValue;
			}
			set
			{
				bool flag = value == !this._starCount.HasValue;
				if (flag)
				{
					this._starCount = (value ? new uint?(this.starCount) : null);
				}
			}
		}
		private bool ShouldSerializestarCount()
		{
			return this.starCountSpecified;
		}
		private void ResetstarCount()
		{
			this.starCountSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGodEquipRefineConfirmRes")]
	public class CmdGodEquipRefineConfirmRes : IExtensible
	{
		/// <summary>
		/// The list is filled in place on deserialization; to send attributes, add to it, because
		/// it has no setter.
		/// </summary>
		private readonly List<GodEquipActivateAttr> _actAttrs = new List<GodEquipActivateAttr>();
		[ProtoMember(1, Name="actAttrs", DataFormat=DataFormat.Default)]
		public List<GodEquipActivateAttr> actAttrs
		{
			get
			{
				return this._actAttrs;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGodEquipRefineRes")]
	public class CmdGodEquipRefineRes : IExtensible
	{
		/// <summary>
		/// A repeated field of the same attribute type, with its own field number 1 in this
		/// message.
		/// </summary>
		private readonly List<GodEquipActivateAttr> _backupAttrs = new List<GodEquipActivateAttr>();
		[ProtoMember(1, Name="backupAttrs", DataFormat=DataFormat.Default)]
		public List<GodEquipActivateAttr> backupAttrs
		{
			get
			{
				return this._backupAttrs;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGodEquipStatusRes")]
	public class CmdGodEquipStatusRes : IExtensible
	{
		/// <summary>
		/// Repeated field 1; with no setter, callers fill it with Add, and an empty list produces
		/// no bytes for this field.
		/// </summary>
		private readonly List<GodEquipStatus> _statusList = new List<GodEquipStatus>();
		[ProtoMember(1, Name="statusList", DataFormat=DataFormat.Default)]
		public List<GodEquipStatus> statusList
		{
			get
			{
				return this._statusList;
			}
		}
		private IExtension extensionObject;
		/// <summary>
		/// Delegates to Extensible, which creates the store only when createIfMissing is true and
		/// otherwise may return null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
