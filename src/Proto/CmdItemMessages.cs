/*
 * Holds protobuf-net message contracts for item requests, responses and notifications, one class
 * per message, each property mapped to a numbered field. Scalar fields live in nullable backing
 * fields so "not set" can be told apart from zero. The getter turns an unset value into zero or
 * false, and any assignment marks the field present. A paired Specified property plus
 * ShouldSerialize and Reset methods let serializers skip absent fields. Repeated fields are
 * read-only lists created with the object, and every class implements IExtensible so unknown
 * fields are kept in a lazily created extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Notification carrying two optional unsigned counts, tags 1 and 2; either may be absent
	/// independently, and a reader cannot tell an absent count from zero through the plain getters
	/// alone.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemAddItemBagSizeNtf")]
	public class CmdItemAddItemBagSizeNtf : IExtensible
	{
		/// <summary>
		/// Null here means the field was neither received nor assigned; this is the only presence
		/// state for the field, and both the getter and the Specified property read it.
		/// </summary>
		private uint? _addBagSizeCount;
		/// <summary>
		/// Tag 1 is the wire identity, so renumbering breaks compatibility with peers;
		/// TwosComplement on a uint gives a plain varint, so for example 5 encodes as the single
		/// byte 0x05 after the tag.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="addBagSizeCount", DataFormat=DataFormat.TwosComplement)]
		public uint addBagSizeCount
		{
			get
			{
				// The value is copied to a local once, so the HasValue check and the read use the
				// same snapshot; when unset, the getter yields 0 rather than throwing.
				uint? nullable = this._addBagSizeCount;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				// Any assignment, including 0, marks the field present, so a count set to 0 is
				// still written on the wire.
				this._addBagSizeCount = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool addBagSizeCountSpecified
		{
			// Reports presence only; it does not compare the stored value against zero, so an
			// explicitly assigned 0 reads as specified.
			get
			{
				return this._addBagSizeCount.HasValue;
			}
			set
			{
				// The flag is true only when the request changes presence: setting true while
				// unset, or false while set. Setting true on an already set field, or false on an
				// unset one, does nothing and keeps the stored value.
				bool flag = value == !this._addBagSizeCount.HasValue;
				if (flag)
				{
					// Turning presence on stores the current getter result, which is 0 because the
					// field was unset; turning it off discards the value, so a later read returns
					// 0.
					this._addBagSizeCount = (value ? new uint?(this.addBagSizeCount) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net looks for this ShouldSerialize name pattern and writes tag 1 only when it
		/// returns true, so unset counts produce no bytes at all.
		/// </summary>
		private bool ShouldSerializeaddBagSizeCount()
		{
			return this.addBagSizeCountSpecified;
		}
		/// <summary>
		/// Reset routes through the Specified setter, so it clears the value only if one is present
		/// and is harmless on an unset field.
		/// </summary>
		private void ResetaddBagSizeCount()
		{
			this.addBagSizeCountSpecified = false;
		}
		/// <summary>
		/// Second independent optional count; its presence does not depend on addBagSizeCount, and
		/// either field can be sent alone.
		/// </summary>
		private uint? _currSize;
		[ProtoMember(2, IsRequired=false, Name="currSize", DataFormat=DataFormat.TwosComplement)]
		public uint currSize
		{
			get
			{
				uint? nullable = this._currSize;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._currSize = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool currSizeSpecified
		{
			get
			{
				return this._currSize.HasValue;
			}
			set
			{
				bool flag = value == !this._currSize.HasValue;
				if (flag)
				{
					// Same presence toggle as above: for example, with currSize unset, setting
					// currSizeSpecified = true stores 0 and makes the field serializable as 0.
					this._currSize = (value ? new uint?(this.currSize) : null);
				}
			}
		}
		private bool ShouldSerializecurrSize()
		{
			return this.currSizeSpecified;
		}
		private void ResetcurrSize()
		{
			this.currSizeSpecified = false;
		}
		/// <summary>
		/// Starts null and is created only when the serializer or a caller asks with
		/// createIfMissing true; it holds fields whose tags this class does not declare.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so the member is reachable only through an
		/// IExtensible reference; the helper takes the field by ref so it can assign the newly
		/// created extension in place.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with no declared fields; an instance with no extension data encodes to zero bytes,
	/// so the message is identified only by whatever framing carries it.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemAddItemBagSizeReq")]
	public class CmdItemAddItemBagSizeReq : IExtensible
	{
		/// <summary>
		/// The only state in this class; any fields received from a peer land here instead of being
		/// dropped.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Notification pairing one nested item with two optional unsigned numbers, tags 1 to 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemBodyEquipNtf")]
	public class CmdItemBodyEquipNtf : IExtensible
	{
		/// <summary>
		/// Reference-typed field with no Specified pair: null is the absent state, and protobuf-net
		/// skips a null member when writing.
		/// </summary>
		private Item _items;
		/// <summary>
		/// DefaultValue(null) tells serializers and designers that null is the default; when read,
		/// the nested message is decoded as length-delimited data into an Item instance.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="items", DataFormat=DataFormat.Default), DefaultValue(null)]
		public Item items
		{
			get
			{
				return this._items;
			}
			set
			{
				this._items = value;
			}
		}
		/// <summary>
		/// Optional occupation number; unset and 0 read the same through the getter, so
		/// occupationSpecified is the way to tell them apart.
		/// </summary>
		private uint? _occupation;
		[ProtoMember(2, IsRequired=false, Name="occupation", DataFormat=DataFormat.TwosComplement)]
		public uint occupation
		{
			get
			{
				uint? nullable = this._occupation;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._occupation = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool occupationSpecified
		{
			get
			{
				return this._occupation.HasValue;
			}
			set
			{
				bool flag = value == !this._occupation.HasValue;
				// Flag example: field unset, value true, so true == !false holds and 0 is stored;
				// field holding 7, value true, so true == !true fails and 7 stays.
				if (flag)
				{
					this._occupation = (value ? new uint?(this.occupation) : null);
				}
			}
		}
		private bool ShouldSerializeoccupation()
		{
			return this.occupationSpecified;
		}
		private void Resetoccupation()
		{
			this.occupationSpecified = false;
		}
		/// <summary>
		/// Optional pos at tag 3; a separate pos member with its own tag appears in several other
		/// messages here and is unrelated to this one at the type level.
		/// </summary>
		private uint? _pos;
		[ProtoMember(3, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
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
		/// Keeps unknown fields received with this notification, so re-serializing the object
		/// writes them back out.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Notification carrying a 64-bit role id, a position and a signed info id at tags 1 to 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemEquipNtf")]
	public class CmdItemEquipNtf : IExtensible
	{
		/// <summary>
		/// ulong backing field; the varint encoding takes up to ten bytes for large ids, and the
		/// getter returns 0uL when unset.
		/// </summary>
		private ulong? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				// Same presence toggle as the other Specified setters, applied to the 64-bit
				// field; clearing presence sets the backing field to null, not to 0.
				bool flag = value == !this._roleId.HasValue;
				if (flag)
				{
					this._roleId = (value ? new ulong?(this.roleId) : null);
				}
			}
		}
		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		/// <summary>
		/// Optional position, independent of roleId; a message may carry one without the other.
		/// </summary>
		private uint? _pos;
		[ProtoMember(2, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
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
		/// Signed field with TwosComplement encoding: a negative value such as -1 is sign-extended
		/// and written as a ten-byte varint, while non-negative values use the same bytes a uint
		/// would.
		/// </summary>
		private int? _infoId;
		[ProtoMember(3, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					// Turning presence on while unset stores 0 from the getter; no other default
					// value is possible here.
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		/// <summary>
		/// Holds unknown tags for this notification; it is created only on demand through
		/// GetExtensionObject.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request made of two repeated fields and no scalars; an instance with both lists empty writes
	/// nothing.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemEquipRecoverReq")]
	public class CmdItemEquipRecoverReq : IExtensible
	{
		/// <summary>
		/// Readonly and created with the object, so the property can never return null;
		/// deserializing appends each decoded element to this existing list instead of replacing
		/// it.
		/// </summary>
		private readonly List<ulong> _itemIds = new List<ulong>();
		/// <summary>
		/// Without IsPacked each id is written as its own tag-1 entry, and element order on the
		/// wire follows list order.
		/// </summary>
		[ProtoMember(1, Name="itemIds", DataFormat=DataFormat.TwosComplement)]
		public List<ulong> itemIds
		{
			get
			{
				return this._itemIds;
			}
		}
		/// <summary>
		/// Second list at tag 2; nothing in this class ties its length or order to itemIds, so
		/// callers keep any pairing themselves.
		/// </summary>
		private readonly List<uint> _poses = new List<uint>();
		[ProtoMember(2, Name="poses", DataFormat=DataFormat.TwosComplement)]
		public List<uint> poses
		{
			get
			{
				return this._poses;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Response carrying a bag position, a bind flag, a signed occ and a body position at tags 1 to
	/// 4, all optional.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemEquipRes")]
	public class CmdItemEquipRes : IExtensible
	{
		/// <summary>
		/// Optional bag position; 0 is returned both when it was sent as 0 and when it was not
		/// sent.
		/// </summary>
		private uint? _bagPos;
		[ProtoMember(1, IsRequired=false, Name="bagPos", DataFormat=DataFormat.TwosComplement)]
		public uint bagPos
		{
			get
			{
				uint? nullable = this._bagPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bagPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bagPosSpecified
		{
			get
			{
				return this._bagPos.HasValue;
			}
			set
			{
				bool flag = value == !this._bagPos.HasValue;
				if (flag)
				{
					this._bagPos = (value ? new uint?(this.bagPos) : null);
				}
			}
		}
		private bool ShouldSerializebagPos()
		{
			return this.bagPosSpecified;
		}
		private void ResetbagPos()
		{
			this.bagPosSpecified = false;
		}
		/// <summary>
		/// Nullable bool so the message can distinguish false from absent; DataFormat.Default
		/// encodes a bool as a varint 0 or 1.
		/// </summary>
		private bool? _bind;
		[ProtoMember(2, IsRequired=false, Name="bind", DataFormat=DataFormat.Default)]
		public bool bind
		{
			get
			{
				// Unset reads as false, so code checking only bind cannot see whether the peer
				// sent the flag.
				bool? nullable = this._bind;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bind = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bindSpecified
		{
			get
			{
				return this._bind.HasValue;
			}
			set
			{
				bool flag = value == !this._bind.HasValue;
				// For bool the toggle keeps the stored value: with bind set to true, setting
				// bindSpecified true changes nothing, and setting it false drops the true.
				if (flag)
				{
					this._bind = (value ? new bool?(this.bind) : null);
				}
			}
		}
		private bool ShouldSerializebind()
		{
			return this.bindSpecified;
		}
		private void Resetbind()
		{
			this.bindSpecified = false;
		}
		/// <summary>
		/// Signed occ, unlike the unsigned occ in CmdItemUnEquip; copying a value between the two
		/// types needs an explicit cast.
		/// </summary>
		private int? _occ;
		[ProtoMember(3, IsRequired=false, Name="occ", DataFormat=DataFormat.TwosComplement)]
		public int occ
		{
			get
			{
				int? nullable = this._occ;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._occ = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool occSpecified
		{
			get
			{
				return this._occ.HasValue;
			}
			set
			{
				bool flag = value == !this._occ.HasValue;
				if (flag)
				{
					this._occ = (value ? new int?(this.occ) : null);
				}
			}
		}
		private bool ShouldSerializeocc()
		{
			return this.occSpecified;
		}
		private void Resetocc()
		{
			this.occSpecified = false;
		}
		/// <summary>
		/// Optional body position at tag 4, independent of bagPos at tag 1.
		/// </summary>
		private uint? _bodyPos;
		[ProtoMember(4, IsRequired=false, Name="bodyPos", DataFormat=DataFormat.TwosComplement)]
		public uint bodyPos
		{
			get
			{
				uint? nullable = this._bodyPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bodyPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bodyPosSpecified
		{
			get
			{
				return this._bodyPos.HasValue;
			}
			set
			{
				bool flag = value == !this._bodyPos.HasValue;
				if (flag)
				{
					this._bodyPos = (value ? new uint?(this.bodyPos) : null);
				}
			}
		}
		private bool ShouldSerializebodyPos()
		{
			return this.bodyPosSpecified;
		}
		private void ResetbodyPos()
		{
			this.bodyPosSpecified = false;
		}
		/// <summary>
		/// Extension storage for unknown tags in this response, created lazily.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request naming an item by 64-bit id and a bag position, both optional; neither field's
	/// presence depends on the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemGemBreakReq")]
	public class CmdItemGemBreakReq : IExtensible
	{
		/// <summary>
		/// Unset returns 0uL, so 0 cannot be used to tell a missing id from a sent zero id without
		/// itemIdSpecified.
		/// </summary>
		private ulong? _itemId;
		[ProtoMember(1, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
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
		/// Bag position at tag 2; tag numbers are per message, so this tag differs from bagPos in
		/// CmdItemGemEquipReq, which uses tag 1.
		/// </summary>
		private uint? _bagPos;
		[ProtoMember(2, IsRequired=false, Name="bagPos", DataFormat=DataFormat.TwosComplement)]
		public uint bagPos
		{
			get
			{
				uint? nullable = this._bagPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bagPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bagPosSpecified
		{
			get
			{
				return this._bagPos.HasValue;
			}
			set
			{
				bool flag = value == !this._bagPos.HasValue;
				if (flag)
				{
					this._bagPos = (value ? new uint?(this.bagPos) : null);
				}
			}
		}
		private bool ShouldSerializebagPos()
		{
			return this.bagPosSpecified;
		}
		private void ResetbagPos()
		{
			this.bagPosSpecified = false;
		}
		/// <summary>
		/// Holds fields with tags other than 1 and 2 received in this request.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with an optional bag position, item id and body position at tags 1 to 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemGemEquipReq")]
	public class CmdItemGemEquipReq : IExtensible
	{
		private uint? _bagPos;
		[ProtoMember(1, IsRequired=false, Name="bagPos", DataFormat=DataFormat.TwosComplement)]
		public uint bagPos
		{
			get
			{
				uint? nullable = this._bagPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bagPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bagPosSpecified
		{
			get
			{
				return this._bagPos.HasValue;
			}
			set
			{
				bool flag = value == !this._bagPos.HasValue;
				if (flag)
				{
					this._bagPos = (value ? new uint?(this.bagPos) : null);
				}
			}
		}
		private bool ShouldSerializebagPos()
		{
			return this.bagPosSpecified;
		}
		private void ResetbagPos()
		{
			this.bagPosSpecified = false;
		}
		/// <summary>
		/// Item id at tag 2 here, whereas CmdItemGemBreakReq puts its item id at tag 1; the tag,
		/// not the name, decides which field is read.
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
				// Presence toggle for the 64-bit id: with itemId unset, itemIdSpecified = false is
				// a no-op because false == !false is false.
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
		/// Optional body position at tag 3; reads 0 when unset.
		/// </summary>
		private uint? _bodyPos;
		[ProtoMember(3, IsRequired=false, Name="bodyPos", DataFormat=DataFormat.TwosComplement)]
		public uint bodyPos
		{
			get
			{
				uint? nullable = this._bodyPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bodyPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bodyPosSpecified
		{
			get
			{
				return this._bodyPos.HasValue;
			}
			set
			{
				bool flag = value == !this._bodyPos.HasValue;
				if (flag)
				{
					this._bodyPos = (value ? new uint?(this.bodyPos) : null);
				}
			}
		}
		private bool ShouldSerializebodyPos()
		{
			return this.bodyPosSpecified;
		}
		private void ResetbodyPos()
		{
			this.bodyPosSpecified = false;
		}
		/// <summary>
		/// Extension storage for unknown tags, allocated only when requested.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Response pairing one optional body position with a repeated list of unsigned info ids.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemGemEquipRes")]
	public class CmdItemGemEquipRes : IExtensible
	{
		/// <summary>
		/// Scalar at tag 1; reading it as 0 does not mean it was sent.
		/// </summary>
		private uint? _bodyPos;
		[ProtoMember(1, IsRequired=false, Name="bodyPos", DataFormat=DataFormat.TwosComplement)]
		public uint bodyPos
		{
			get
			{
				uint? nullable = this._bodyPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bodyPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bodyPosSpecified
		{
			get
			{
				return this._bodyPos.HasValue;
			}
			set
			{
				bool flag = value == !this._bodyPos.HasValue;
				if (flag)
				{
					this._bodyPos = (value ? new uint?(this.bodyPos) : null);
				}
			}
		}
		private bool ShouldSerializebodyPos()
		{
			return this.bodyPosSpecified;
		}
		private void ResetbodyPos()
		{
			this.bodyPosSpecified = false;
		}
		/// <summary>
		/// Readonly list, never null; decoding appends one entry per tag-2 value received, so an
		/// empty list means none arrived.
		/// </summary>
		private readonly List<uint> _itemInfoId = new List<uint>();
		/// <summary>
		/// Unpacked repeated field: each element carries its own tag, and an empty list writes no
		/// bytes.
		/// </summary>
		[ProtoMember(2, Name="itemInfoId", DataFormat=DataFormat.TwosComplement)]
		public List<uint> itemInfoId
		{
			get
			{
				return this._itemInfoId;
			}
		}
		/// <summary>
		/// Keeps unknown fields of this response across a read and write.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with an optional count, a target id and a bool flag at tags 1 to 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemGemMergeReq")]
	public class CmdItemGemMergeReq : IExtensible
	{
		/// <summary>
		/// Optional count; unset and 0 both read as 0 through the getter.
		/// </summary>
		private uint? _num;
		[ProtoMember(1, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
		public uint num
		{
			get
			{
				uint? nullable = this._num;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._num = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool numSpecified
		{
			get
			{
				return this._num.HasValue;
			}
			set
			{
				bool flag = value == !this._num.HasValue;
				if (flag)
				{
					this._num = (value ? new uint?(this.num) : null);
				}
			}
		}
		private bool ShouldSerializenum()
		{
			return this.numSpecified;
		}
		private void Resetnum()
		{
			this.numSpecified = false;
		}
		/// <summary>
		/// Target id held as a 32-bit uint, while item ids in other messages here are ulong;
		/// assigning a ulong id needs an explicit narrowing cast.
		/// </summary>
		private uint? _targetItemId;
		[ProtoMember(2, IsRequired=false, Name="targetItemId", DataFormat=DataFormat.TwosComplement)]
		public uint targetItemId
		{
			get
			{
				uint? nullable = this._targetItemId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._targetItemId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool targetItemIdSpecified
		{
			get
			{
				return this._targetItemId.HasValue;
			}
			set
			{
				bool flag = value == !this._targetItemId.HasValue;
				if (flag)
				{
					this._targetItemId = (value ? new uint?(this.targetItemId) : null);
				}
			}
		}
		private bool ShouldSerializetargetItemId()
		{
			return this.targetItemIdSpecified;
		}
		private void ResettargetItemId()
		{
			this.targetItemIdSpecified = false;
		}
		/// <summary>
		/// Optional bool; absent and false both read as false, and ticketSpecified separates them.
		/// </summary>
		private bool? _ticket;
		[ProtoMember(3, IsRequired=false, Name="ticket", DataFormat=DataFormat.Default)]
		public bool ticket
		{
			get
			{
				bool? nullable = this._ticket;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._ticket = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool ticketSpecified
		{
			get
			{
				return this._ticket.HasValue;
			}
			set
			{
				bool flag = value == !this._ticket.HasValue;
				if (flag)
				{
					// Enabling presence while unset stores false, the getter's default, so the
					// flag is then sent as false.
					this._ticket = (value ? new bool?(this.ticket) : null);
				}
			}
		}
		private bool ShouldSerializeticket()
		{
			return this.ticketSpecified;
		}
		private void Resetticket()
		{
			this.ticketSpecified = false;
		}
		/// <summary>
		/// Extension storage for unknown tags in this request.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Notification with a role id and two parallel-looking unsigned lists, pos and infoId.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemOccChangeEquipNtf")]
	public class CmdItemOccChangeEquipNtf : IExtensible
	{
		/// <summary>
		/// Optional 64-bit role id; returns 0uL when unset.
		/// </summary>
		private ulong? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				bool flag = value == !this._roleId.HasValue;
				if (flag)
				{
					this._roleId = (value ? new ulong?(this.roleId) : null);
				}
			}
		}
		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		/// <summary>
		/// Here pos is a repeated list, not the scalar pos used by other messages; it is readonly
		/// and filled by appending during decoding.
		/// </summary>
		private readonly List<uint> _pos = new List<uint>();
		[ProtoMember(2, Name="pos", DataFormat=DataFormat.TwosComplement)]
		public List<uint> pos
		{
			get
			{
				return this._pos;
			}
		}
		/// <summary>
		/// Second list at tag 3; the class does not enforce equal lengths with pos, so code that
		/// pairs entries by index must check both counts.
		/// </summary>
		private readonly List<uint> _infoId = new List<uint>();
		[ProtoMember(3, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public List<uint> infoId
		{
			get
			{
				return this._infoId;
			}
		}
		/// <summary>
		/// Holds unknown tags for this notification.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with an optional position, item id and count at tags 1 to 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemSellReq")]
	public class CmdItemSellReq : IExtensible
	{
		/// <summary>
		/// Optional position; any assignment, even 0, makes it serialize.
		/// </summary>
		private uint? _pos;
		[ProtoMember(1, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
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
		/// 64-bit item id at tag 2; independent presence from pos and count.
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
		/// Optional count; an unset count reads as 0, so a sender must assign it for the peer to
		/// see a value.
		/// </summary>
		private uint? _count;
		[ProtoMember(3, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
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
				// Toggle example: count holds 3, setting countSpecified false makes the flag true
				// because false == !true, so 3 is dropped and the getter returns 0.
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
		/// Extension storage for unknown fields of this request.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with no declared fields; with no extension data it encodes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemSortReq")]
	public class CmdItemSortReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Response made of three repeated lists at tags 1 to 3, all created with the object and never
	/// null.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemSortRes")]
	public class CmdItemSortRes : IExtensible
	{
		/// <summary>
		/// Readonly list filled by appending; decoding into an instance that already holds entries
		/// adds to them instead of replacing them.
		/// </summary>
		private readonly List<uint> _oldPos = new List<uint>();
		[ProtoMember(1, Name="oldPos", DataFormat=DataFormat.TwosComplement)]
		public List<uint> oldPos
		{
			get
			{
				return this._oldPos;
			}
		}
		/// <summary>
		/// List named num at tag 2, unrelated to the scalar num in CmdItemGemMergeReq beyond the
		/// name.
		/// </summary>
		private readonly List<uint> _num = new List<uint>();
		[ProtoMember(2, Name="num", DataFormat=DataFormat.TwosComplement)]
		public List<uint> num
		{
			get
			{
				return this._num;
			}
		}
		/// <summary>
		/// List of 64-bit ids at tag 3; the three lists are separate fields, so any index-by-index
		/// relation among them is kept only by the code that fills and reads them.
		/// </summary>
		private readonly List<ulong> _itemId = new List<ulong>();
		[ProtoMember(3, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public List<ulong> itemId
		{
			get
			{
				return this._itemId;
			}
		}
		/// <summary>
		/// Holds unknown tags of this response.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Notification with three optional unsigned levels at tags 1 to 3, each with its own presence
	/// state.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemSuitClickNtf")]
	public class CmdItemSuitClickNtf : IExtensible
	{
		/// <summary>
		/// Unset reads as 0, so a level of 0 is ambiguous without enhanceLvlSpecified.
		/// </summary>
		private uint? _enhanceLvl;
		[ProtoMember(1, IsRequired=false, Name="enhanceLvl", DataFormat=DataFormat.TwosComplement)]
		public uint enhanceLvl
		{
			get
			{
				uint? nullable = this._enhanceLvl;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._enhanceLvl = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool enhanceLvlSpecified
		{
			get
			{
				return this._enhanceLvl.HasValue;
			}
			set
			{
				bool flag = value == !this._enhanceLvl.HasValue;
				if (flag)
				{
					this._enhanceLvl = (value ? new uint?(this.enhanceLvl) : null);
				}
			}
		}
		private bool ShouldSerializeenhanceLvl()
		{
			return this.enhanceLvlSpecified;
		}
		private void ResetenhanceLvl()
		{
			this.enhanceLvlSpecified = false;
		}
		/// <summary>
		/// Second level field at tag 2; independent of enhanceLvl.
		/// </summary>
		private uint? _poweronLvl;
		[ProtoMember(2, IsRequired=false, Name="poweronLvl", DataFormat=DataFormat.TwosComplement)]
		public uint poweronLvl
		{
			get
			{
				uint? nullable = this._poweronLvl;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._poweronLvl = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool poweronLvlSpecified
		{
			get
			{
				return this._poweronLvl.HasValue;
			}
			set
			{
				bool flag = value == !this._poweronLvl.HasValue;
				if (flag)
				{
					this._poweronLvl = (value ? new uint?(this.poweronLvl) : null);
				}
			}
		}
		private bool ShouldSerializepoweronLvl()
		{
			return this.poweronLvlSpecified;
		}
		private void ResetpoweronLvl()
		{
			this.poweronLvlSpecified = false;
		}
		/// <summary>
		/// Third level at tag 3; assigning any value, including 0, marks it for serialization.
		/// </summary>
		private uint? _equipLvl;
		[ProtoMember(3, IsRequired=false, Name="equipLvl", DataFormat=DataFormat.TwosComplement)]
		public uint equipLvl
		{
			get
			{
				uint? nullable = this._equipLvl;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._equipLvl = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool equipLvlSpecified
		{
			get
			{
				return this._equipLvl.HasValue;
			}
			set
			{
				bool flag = value == !this._equipLvl.HasValue;
				if (flag)
				{
					this._equipLvl = (value ? new uint?(this.equipLvl) : null);
				}
			}
		}
		private bool ShouldSerializeequipLvl()
		{
			return this.equipLvlSpecified;
		}
		private void ResetequipLvl()
		{
			this.equipLvlSpecified = false;
		}
		/// <summary>
		/// Extension storage for unknown tags of this notification.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request carrying lvl at tag 1 and type at tag 2, both optional.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemSuitClickReq")]
	public class CmdItemSuitClickReq : IExtensible
	{
		private uint? _lvl;
		[ProtoMember(1, IsRequired=false, Name="lvl", DataFormat=DataFormat.TwosComplement)]
		public uint lvl
		{
			get
			{
				uint? nullable = this._lvl;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lvl = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lvlSpecified
		{
			get
			{
				return this._lvl.HasValue;
			}
			set
			{
				bool flag = value == !this._lvl.HasValue;
				if (flag)
				{
					this._lvl = (value ? new uint?(this.lvl) : null);
				}
			}
		}
		private bool ShouldSerializelvl()
		{
			return this.lvlSpecified;
		}
		private void Resetlvl()
		{
			this.lvlSpecified = false;
		}
		/// <summary>
		/// Optional type; the same two names appear in CmdItemSuitClickRes with the tags swapped,
		/// so tag order there is type 1, lvl 2.
		/// </summary>
		private uint? _type;
		[ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public uint type
		{
			get
			{
				uint? nullable = this._type;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._type = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool typeSpecified
		{
			get
			{
				return this._type.HasValue;
			}
			set
			{
				bool flag = value == !this._type.HasValue;
				if (flag)
				{
					this._type = (value ? new uint?(this.type) : null);
				}
			}
		}
		private bool ShouldSerializetype()
		{
			return this.typeSpecified;
		}
		private void Resettype()
		{
			this.typeSpecified = false;
		}
		/// <summary>
		/// Holds unknown fields of this request.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Response carrying type at tag 1 and lvl at tag 2; mapping values from the request by name,
	/// not by tag, keeps them straight.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemSuitClickRes")]
	public class CmdItemSuitClickRes : IExtensible
	{
		/// <summary>
		/// Optional type; returns 0 when unset.
		/// </summary>
		private uint? _type;
		[ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public uint type
		{
			get
			{
				uint? nullable = this._type;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._type = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool typeSpecified
		{
			get
			{
				return this._type.HasValue;
			}
			set
			{
				bool flag = value == !this._type.HasValue;
				if (flag)
				{
					this._type = (value ? new uint?(this.type) : null);
				}
			}
		}
		private bool ShouldSerializetype()
		{
			return this.typeSpecified;
		}
		private void Resettype()
		{
			this.typeSpecified = false;
		}
		/// <summary>
		/// Optional lvl at tag 2 in this message, tag 1 in the request.
		/// </summary>
		private uint? _lvl;
		[ProtoMember(2, IsRequired=false, Name="lvl", DataFormat=DataFormat.TwosComplement)]
		public uint lvl
		{
			get
			{
				uint? nullable = this._lvl;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lvl = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lvlSpecified
		{
			get
			{
				return this._lvl.HasValue;
			}
			set
			{
				bool flag = value == !this._lvl.HasValue;
				if (flag)
				{
					this._lvl = (value ? new uint?(this.lvl) : null);
				}
			}
		}
		private bool ShouldSerializelvl()
		{
			return this.lvlSpecified;
		}
		private void Resetlvl()
		{
			this.lvlSpecified = false;
		}
		/// <summary>
		/// Extension storage for unknown tags in this response.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with an optional position and an unsigned occ at tags 1 and 2.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemUnEquip")]
	public class CmdItemUnEquip : IExtensible
	{
		/// <summary>
		/// Optional position; the getter returns 0 when it was never assigned.
		/// </summary>
		private uint? _pos;
		[ProtoMember(1, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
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
		/// Unsigned occ here, while CmdItemUnEquipRes and CmdItemEquipRes use int; copying between
		/// them needs a cast, and values above int.MaxValue do not fit the signed field.
		/// </summary>
		private uint? _occ;
		[ProtoMember(2, IsRequired=false, Name="occ", DataFormat=DataFormat.TwosComplement)]
		public uint occ
		{
			get
			{
				uint? nullable = this._occ;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._occ = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool occSpecified
		{
			get
			{
				return this._occ.HasValue;
			}
			set
			{
				bool flag = value == !this._occ.HasValue;
				if (flag)
				{
					this._occ = (value ? new uint?(this.occ) : null);
				}
			}
		}
		private bool ShouldSerializeocc()
		{
			return this.occSpecified;
		}
		private void Resetocc()
		{
			this.occSpecified = false;
		}
		/// <summary>
		/// Holds unknown tags of this request.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Response with a signed occ at tag 1 and a position at tag 2; the tag order is the reverse of
	/// CmdItemUnEquip.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdItemUnEquipRes")]
	public class CmdItemUnEquipRes : IExtensible
	{
		/// <summary>
		/// Signed occ; a negative value is written as a ten-byte varint under TwosComplement.
		/// </summary>
		private int? _occ;
		[ProtoMember(1, IsRequired=false, Name="occ", DataFormat=DataFormat.TwosComplement)]
		public int occ
		{
			get
			{
				int? nullable = this._occ;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._occ = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool occSpecified
		{
			get
			{
				return this._occ.HasValue;
			}
			set
			{
				bool flag = value == !this._occ.HasValue;
				if (flag)
				{
					this._occ = (value ? new int?(this.occ) : null);
				}
			}
		}
		private bool ShouldSerializeocc()
		{
			return this.occSpecified;
		}
		private void Resetocc()
		{
			this.occSpecified = false;
		}
		/// <summary>
		/// Optional position at tag 2 in this message, tag 1 in the request.
		/// </summary>
		private uint? _pos;
		[ProtoMember(2, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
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
		/// Extension storage for unknown fields of this response, allocated on first request.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
