/*
 * Declares the Pandora request, response and notification contracts for protobuf-net. Numeric
 * fields sit in nullable backing fields whose getters return 0 when unset, and the byte[] name
 * fields use null for absent. Each Specified property reads HasValue or a null check and feeds the
 * private ShouldSerialize method, which protobuf-net calls before writing. Several requests and
 * responses have no fields at all and encode to nothing beyond captured extension data. Positions
 * travel as FixedSize floats, while ids and counts travel as varints.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdPandoraGuestEnterNtf")]
	public class CmdPandoraGuestEnterNtf : IExtensible
	{
		/// <summary>
		/// index is the optional tag 1, and its getter returns 0 when absent, so a 0 on its own
		/// does not show whether tag 1 arrived.
		/// </summary>
		private uint? _index;
		[ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
		public uint index
		{
			get
			{
				uint? nullable = this._index;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._index = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool indexSpecified
		{
			get
			{
				return this._index.HasValue;
			}
			set
			{
				// Setting indexSpecified to true on a message decoded without tag 1 stores 0, so
				// re-serialising it now writes tag 1 with value 0 where the original bytes had
				// none.
				bool flag = value == !this._index.HasValue;
				if (flag)
				{
					this._index = (value ? new uint?(this.index) : null);
				}
			}
		}
		/// <summary>
		/// Returning false keeps tag 1 off the wire entirely rather than writing a 0 in its place.
		/// </summary>
		private bool ShouldSerializeindex()
		{
			return this.indexSpecified;
		}
		/// <summary>
		/// Goes through the Specified setter, so _index returns to null and index reads 0 again.
		/// </summary>
		private void Resetindex()
		{
			this.indexSpecified = false;
		}
		/// <summary>
		/// occ is kept as the raw uint it arrives as, and this class does not map it to anything.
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
		/// Kept as raw bytes, not a string, so this class does no text decoding and callers choose
		/// the encoding when they convert it.
		/// </summary>
		private byte[] _name;
		/// <summary>
		/// With DataFormat.Default a byte[] is written as a length prefix followed by the bytes. An
		/// empty array still writes tag 3 with length 0, whereas null writes nothing.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public byte[] name
		{
			get
			{
				return this._name;
			}
			// Stores the caller's array reference without copying, so changing the array's
			// contents afterwards changes what gets serialised.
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
				// A null check takes the place of HasValue because arrays are already nullable.
				return this._name != null;
			}
			set
			{
				// flag is true only when value differs from the current presence, for example
				// value false while _name holds bytes.
				bool flag = value == (this._name == null);
				if (flag)
				{
					// When value is false this drops the array reference, after which
					// nameSpecified reads false and tag 3 is skipped.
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
		/// <summary>
		/// level at tag 4 follows the same nullable pattern as index and occ.
		/// </summary>
		private uint? _level;
		[ProtoMember(4, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public uint level
		{
			get
			{
				uint? nullable = this._level;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._level = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool levelSpecified
		{
			get
			{
				return this._level.HasValue;
			}
			set
			{
				bool flag = value == !this._level.HasValue;
				if (flag)
				{
					// Reached only when the flag changes state. Turning it on fills level with the
					// current getter result, which is 0 for a previously absent field.
					this._level = (value ? new uint?(this.level) : null);
				}
			}
		}
		private bool ShouldSerializelevel()
		{
			return this.levelSpecified;
		}
		private void Resetlevel()
		{
			this.levelSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A notification carrying only instanceId. An instance decoded from empty bytes has
	/// instanceIdSpecified false and instanceId 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraInstanceEnterNtf")]
	public class CmdPandoraInstanceEnterNtf : IExtensible
	{
		private uint? _instanceId;
		[ProtoMember(1, IsRequired=false, Name="instanceId", DataFormat=DataFormat.TwosComplement)]
		public uint instanceId
		{
			get
			{
				uint? nullable = this._instanceId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._instanceId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool instanceIdSpecified
		{
			get
			{
				return this._instanceId.HasValue;
			}
			set
			{
				// Only a change of presence gets past this check, so repeated true assignments
				// leave an existing instanceId untouched.
				bool flag = value == !this._instanceId.HasValue;
				if (flag)
				{
					this._instanceId = (value ? new uint?(this.instanceId) : null);
				}
			}
		}
		private bool ShouldSerializeinstanceId()
		{
			return this.instanceIdSpecified;
		}
		private void ResetinstanceId()
		{
			this.instanceIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// An invite notification combining a 64-bit roleId, a uint instanceId and a byte[] name at
	/// tags 1 to 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraInstanceInviteNtf")]
	public class CmdPandoraInstanceInviteNtf : IExtensible
	{
		/// <summary>
		/// Backed by ulong?, with values written as unsigned varints of up to ten bytes.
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
		/// <summary>
		/// Gates tag 1, so a roleId that was never assigned is left out instead of being sent as 0.
		/// </summary>
		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		private uint? _instanceId;
		[ProtoMember(2, IsRequired=false, Name="instanceId", DataFormat=DataFormat.TwosComplement)]
		public uint instanceId
		{
			get
			{
				uint? nullable = this._instanceId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._instanceId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool instanceIdSpecified
		{
			get
			{
				return this._instanceId.HasValue;
			}
			set
			{
				bool flag = value == !this._instanceId.HasValue;
				if (flag)
				{
					this._instanceId = (value ? new uint?(this.instanceId) : null);
				}
			}
		}
		private bool ShouldSerializeinstanceId()
		{
			return this.instanceIdSpecified;
		}
		private void ResetinstanceId()
		{
			this.instanceIdSpecified = false;
		}
		/// <summary>
		/// The same byte[] handling as in CmdPandoraGuestEnterNtf, and at tag 3 here as well.
		/// </summary>
		private byte[] _name;
		[ProtoMember(3, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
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
				// Compares value with whether _name is currently null, so the branch runs only
				// when presence actually changes.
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
	/// An invite request with a single optional uint type, and nothing in this class constrains its
	/// range.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraInstanceInviteReq")]
	public class CmdPandoraInstanceInviteReq : IExtensible
	{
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields, so an instance encodes to zero bytes unless captured unknown fields are
	/// written back.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraNormalStartReq")]
	public class CmdPandoraNormalStartReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPandoraNormalStartRes")]
	public class CmdPandoraNormalStartRes : IExtensible
	{
		/// <summary>
		/// eventId is absent until set or decoded and reads 0 meanwhile, and eventIdSpecified shows
		/// which case applies.
		/// </summary>
		private uint? _eventId;
		[ProtoMember(1, IsRequired=false, Name="eventId", DataFormat=DataFormat.TwosComplement)]
		public uint eventId
		{
			get
			{
				uint? nullable = this._eventId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._eventId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool eventIdSpecified
		{
			get
			{
				return this._eventId.HasValue;
			}
			set
			{
				bool flag = value == !this._eventId.HasValue;
				if (flag)
				{
					this._eventId = (value ? new uint?(this.eventId) : null);
				}
			}
		}
		private bool ShouldSerializeeventId()
		{
			return this.eventIdSpecified;
		}
		private void ReseteventId()
		{
			this.eventIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPandoraNormalUseReq")]
	public class CmdPandoraNormalUseReq : IExtensible
	{
		/// <summary>
		/// bagPos is an unsigned varint at tag 1. The class does no range check, so it accepts any
		/// uint from 0 to 4294967295.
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
					// Turning the flag on for an absent bagPos stores 0, so 0 is then written
					// explicitly.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPandoraNormalUseRes")]
	public class CmdPandoraNormalUseRes : IExtensible
	{
		/// <summary>
		/// FixedSize makes the float a four-byte little-endian value on the wire, so a set posX
		/// costs five bytes with its tag, whatever the number.
		/// </summary>
		private float? _posX;
		[ProtoMember(1, IsRequired=false, Name="posX", DataFormat=DataFormat.FixedSize)]
		public float posX
		{
			get
			{
				float? nullable = this._posX;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._posX = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool posXSpecified
		{
			get
			{
				return this._posX.HasValue;
			}
			set
			{
				// Clearing posXSpecified nulls the float. Turning it back on later yields 0f, not
				// the earlier value, because that value was dropped.
				bool flag = value == !this._posX.HasValue;
				if (flag)
				{
					this._posX = (value ? new float?(this.posX) : null);
				}
			}
		}
		private bool ShouldSerializeposX()
		{
			return this.posXSpecified;
		}
		private void ResetposX()
		{
			this.posXSpecified = false;
		}
		/// <summary>
		/// posY mirrors posX at tag 2, with the same fixed four-byte encoding.
		/// </summary>
		private float? _posY;
		[ProtoMember(2, IsRequired=false, Name="posY", DataFormat=DataFormat.FixedSize)]
		public float posY
		{
			get
			{
				float? nullable = this._posY;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._posY = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool posYSpecified
		{
			get
			{
				return this._posY.HasValue;
			}
			set
			{
				bool flag = value == !this._posY.HasValue;
				if (flag)
				{
					this._posY = (value ? new float?(this.posY) : null);
				}
			}
		}
		private bool ShouldSerializeposY()
		{
			return this.posYSpecified;
		}
		private void ResetposY()
		{
			this.posYSpecified = false;
		}
		/// <summary>
		/// mapId is a signed int written as a varint, so a negative value would take ten bytes.
		/// </summary>
		private int? _mapId;
		[ProtoMember(3, IsRequired=false, Name="mapId", DataFormat=DataFormat.TwosComplement)]
		public int mapId
		{
			get
			{
				int? nullable = this._mapId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._mapId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool mapIdSpecified
		{
			get
			{
				return this._mapId.HasValue;
			}
			set
			{
				bool flag = value == !this._mapId.HasValue;
				if (flag)
				{
					// Only a change of presence updates _mapId, so re-enabling the flag on a field
					// that is already set keeps the existing map value.
					this._mapId = (value ? new int?(this.mapId) : null);
				}
			}
		}
		private bool ShouldSerializemapId()
		{
			return this.mapIdSpecified;
		}
		private void ResetmapId()
		{
			this.mapIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A reply to an invite, with a signed res at tag 1 and a roleId at tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraResponseInviteReq")]
	public class CmdPandoraResponseInviteReq : IExtensible
	{
		/// <summary>
		/// res is signed, and the class gives no meaning to particular values, so a 0 from the
		/// getter may be either an explicit 0 or a missing field.
		/// </summary>
		private int? _res;
		[ProtoMember(1, IsRequired=false, Name="res", DataFormat=DataFormat.TwosComplement)]
		public int res
		{
			get
			{
				int? nullable = this._res;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._res = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool resSpecified
		{
			get
			{
				return this._res.HasValue;
			}
			set
			{
				bool flag = value == !this._res.HasValue;
				if (flag)
				{
					this._res = (value ? new int?(this.res) : null);
				}
			}
		}
		private bool ShouldSerializeres()
		{
			return this.resSpecified;
		}
		private void Resetres()
		{
			this.resSpecified = false;
		}
		private ulong? _roleId;
		[ProtoMember(2, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields and encodes to zero bytes apart from extension data.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraResponseInviteRes")]
	public class CmdPandoraResponseInviteRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries only a name, as raw bytes at tag 1 rather than at tag 3 as in the invite and guest
	/// notifications.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraRoleExitNtf")]
	public class CmdPandoraRoleExitNtf : IExtensible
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
				// When value is false and _name is non-null, the comparison is false == false, so
				// the branch runs and clears the array.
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
		/// <summary>
		/// Clears name through the Specified setter, which leaves _name null so tag 1 is skipped on
		/// the next write.
		/// </summary>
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
	/// Has the same single bagPos field at tag 1 as CmdPandoraNormalUseReq, so their encoded bytes
	/// are identical for the same bagPos, and only the surrounding protocol can tell them apart.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraSpecialStartReq")]
	public class CmdPandoraSpecialStartReq : IExtensible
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
					// Reached only on a state change, and turning presence on stores the current
					// getter result, 0 when bagPos was absent.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has the same three fields and tags as CmdPandoraNormalUseRes, so bytes encoded from one
	/// decode cleanly into the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraSpecialUseRes")]
	public class CmdPandoraSpecialUseRes : IExtensible
	{
		/// <summary>
		/// A nullable float, so 0f and absent are distinct states even though the getter returns 0f
		/// for both.
		/// </summary>
		private float? _posX;
		[ProtoMember(1, IsRequired=false, Name="posX", DataFormat=DataFormat.FixedSize)]
		public float posX
		{
			get
			{
				float? nullable = this._posX;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._posX = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool posXSpecified
		{
			get
			{
				return this._posX.HasValue;
			}
			set
			{
				bool flag = value == !this._posX.HasValue;
				if (flag)
				{
					this._posX = (value ? new float?(this.posX) : null);
				}
			}
		}
		private bool ShouldSerializeposX()
		{
			return this.posXSpecified;
		}
		private void ResetposX()
		{
			this.posXSpecified = false;
		}
		private float? _posY;
		[ProtoMember(2, IsRequired=false, Name="posY", DataFormat=DataFormat.FixedSize)]
		public float posY
		{
			get
			{
				float? nullable = this._posY;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._posY = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool posYSpecified
		{
			get
			{
				return this._posY.HasValue;
			}
			set
			{
				bool flag = value == !this._posY.HasValue;
				if (flag)
				{
					// Clearing the flag discards posY, and a later true assignment restores 0f
					// rather than the discarded value.
					this._posY = (value ? new float?(this.posY) : null);
				}
			}
		}
		private bool ShouldSerializeposY()
		{
			return this.posYSpecified;
		}
		private void ResetposY()
		{
			this.posYSpecified = false;
		}
		private int? _mapId;
		[ProtoMember(3, IsRequired=false, Name="mapId", DataFormat=DataFormat.TwosComplement)]
		public int mapId
		{
			get
			{
				int? nullable = this._mapId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._mapId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool mapIdSpecified
		{
			get
			{
				return this._mapId.HasValue;
			}
			set
			{
				// Flag and presence are compared first, so only a real change sets or nulls
				// _mapId.
				bool flag = value == !this._mapId.HasValue;
				if (flag)
				{
					this._mapId = (value ? new int?(this.mapId) : null);
				}
			}
		}
		private bool ShouldSerializemapId()
		{
			return this.mapIdSpecified;
		}
		private void ResetmapId()
		{
			this.mapIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// An empty request that has only the extension slot, so it writes no bytes of its own.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPandoraTakeAwardReq")]
	public class CmdPandoraTakeAwardReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPandoraTriggerNpcReq")]
	public class CmdPandoraTriggerNpcReq : IExtensible
	{
		/// <summary>
		/// npcId at tag 1 is unsigned, so here TwosComplement simply means ordinary varint encoding
		/// for a uint.
		/// </summary>
		private uint? _npcId;
		[ProtoMember(1, IsRequired=false, Name="npcId", DataFormat=DataFormat.TwosComplement)]
		public uint npcId
		{
			get
			{
				uint? nullable = this._npcId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._npcId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool npcIdSpecified
		{
			get
			{
				return this._npcId.HasValue;
			}
			set
			{
				bool flag = value == !this._npcId.HasValue;
				if (flag)
				{
					// Turning npcIdSpecified on for an absent id stores 0, so tag 1 is then
					// written with value 0.
					this._npcId = (value ? new uint?(this.npcId) : null);
				}
			}
		}
		private bool ShouldSerializenpcId()
		{
			return this.npcIdSpecified;
		}
		private void ResetnpcId()
		{
			this.npcIdSpecified = false;
		}
		/// <summary>
		/// Extension data lives in this per-instance field. It starts null, and GetExtensionObject
		/// creates it only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
