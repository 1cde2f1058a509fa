/*
 * Defines the protobuf-net request and response messages for a god-equipment feature, each of
 * which is a plain data holder that the serializer reads and writes by field number. Every scalar
 * field uses the same pattern. A nullable backing field records whether the value is present, and
 * a public property reads as zero while the value is absent. A companion Specified flag reports
 * presence, and the private ShouldSerialize and Reset methods let the serializer skip absent
 * fields. Each class also keeps an extension object so that fields it does not know survive a read
 * and a later write. No class checks ranges or links its fields to one another, so any id,
 * position or type value passes through unchanged.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Carries a single optional field numbered 1, and both sides must agree on that number, not on
	/// the property name.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipActivateAttrReq")]
	public class CmdGodEquipActivateAttrReq : IExtensible
	{
		/// <summary>
		/// Null here means the field was not set locally and was not present on the wire, which is
		/// different from an explicit zero.
		/// </summary>
		private int? _id;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative id still encodes but takes ten bytes
		/// on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				// While the value is absent the getter gives 0, so callers cannot tell an unset id
				// from an explicit 0 unless they check idSpecified.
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
		/// <summary>
		/// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property
		/// grids, so it exists only for presence checks in code.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				// The setter acts only when the request differs from the current state. Setting
				// true while absent, or false while present, passes; a matching request leaves the
				// field as it is.
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					// Switching presence on copies the getter's result. Because the field was
					// absent, that result is 0, so setting idSpecified = true on a fresh message
					// yields an explicit id of 0. Switching off drops any stored value.
					this._id = (value ? new int?(this.id) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this method by its name pattern and omits field 1 from the output
		/// when it returns false.
		/// </summary>
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		/// <summary>
		/// Clearing goes through the Specified setter, so a Reset on an already absent field does
		/// nothing.
		/// </summary>
		private void Resetid()
		{
			this.idSpecified = false;
		}
		/// <summary>
		/// Starts as null and is created lazily by the library helper when unknown fields arrive or
		/// a caller asks for it with createIfMissing.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Passing the field by ref lets the helper store a newly created extension back into
			// this instance, so later calls see the same object.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three independent optional fields, numbered 1 to 3. Any subset of them may be present on the
	/// wire.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipChangeLockAttrReq")]
	public class CmdGodEquipChangeLockAttrReq : IExtensible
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
		/// <summary>
		/// Unlike the other fields in this message, pos is unsigned, so it cannot carry negative
		/// values.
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
					// As with id, turning presence on while pos is absent stores 0u.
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
		/// Field 3 follows the same presence rules as id. An absent type reads as 0.
		/// </summary>
		private int? _type;
		[ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				int? nullable = this._type;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._type = new int?(value);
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
					this._type = (value ? new int?(this.type) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Here pos comes first, as field 1, and is signed, while type is field 2. The numbers do not
	/// line up with the request's field numbers, so each message must be matched on its own
	/// numbers.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipChangeLockAttrRes")]
	public class CmdGodEquipChangeLockAttrRes : IExtensible
	{
		private int? _pos;
		[ProtoMember(1, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
		public int pos
		{
			get
			{
				int? nullable = this._pos;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pos = new int?(value);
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
					this._pos = (value ? new int?(this.pos) : null);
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
		private int? _type;
		[ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				int? nullable = this._type;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._type = new int?(value);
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
					this._type = (value ? new int?(this.type) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has the same single-field layout as the activate request, with id as field 1.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipDataReq")]
	public class CmdGodEquipDataReq : IExtensible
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries only id, as field 1. An unset id is simply left out of the encoded bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipOneBottonPutReq")]
	public class CmdGodEquipOneBottonPutReq : IExtensible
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three optional signed fields, id, itemPos and dstPos, numbered 1 to 3 in that order.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipPutReq")]
	public class CmdGodEquipPutReq : IExtensible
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
		/// <summary>
		/// Field 2 keeps its own null-based presence, independent of id and dstPos.
		/// </summary>
		private int? _itemPos;
		[ProtoMember(2, IsRequired=false, Name="itemPos", DataFormat=DataFormat.TwosComplement)]
		public int itemPos
		{
			get
			{
				int? nullable = this._itemPos;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemPos = new int?(value);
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
					this._itemPos = (value ? new int?(this.itemPos) : null);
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
		/// Field 3. A caller that leaves it unset sends nothing for it, and the receiver's getter
		/// then reports 0.
		/// </summary>
		private int? _dstPos;
		[ProtoMember(3, IsRequired=false, Name="dstPos", DataFormat=DataFormat.TwosComplement)]
		public int dstPos
		{
			get
			{
				int? nullable = this._dstPos;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._dstPos = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool dstPosSpecified
		{
			get
			{
				return this._dstPos.HasValue;
			}
			set
			{
				bool flag = value == !this._dstPos.HasValue;
				if (flag)
				{
					this._dstPos = (value ? new int?(this.dstPos) : null);
				}
			}
		}
		private bool ShouldSerializedstPos()
		{
			return this.dstPosSpecified;
		}
		private void ResetdstPos()
		{
			this.dstPosSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has the same shape as the other id-only requests in this file, with field 1 holding id.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipRefineConfirmReq")]
	public class CmdGodEquipRefineConfirmReq : IExtensible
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Pairs id (field 1) with type (field 2). Each is optional on its own.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipRefineReq")]
	public class CmdGodEquipRefineReq : IExtensible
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
		/// <summary>
		/// Reads as 0 when absent, the same as id, so an explicit type of 0 needs typeSpecified to
		/// be told apart.
		/// </summary>
		private int? _type;
		[ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				int? nullable = this._type;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._type = new int?(value);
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
					this._type = (value ? new int?(this.type) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields, so an instance without extension data encodes to zero bytes. The message
	/// type alone carries the meaning.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGodEquipStatusReq")]
	public class CmdGodEquipStatusReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
