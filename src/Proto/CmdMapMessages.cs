/*
 * Declares protobuf-net request and notification contracts made only of optional scalar fields, or
 * of no fields at all. Each value sits in a nullable backing field: the getter reads absence as
 * zero, and any assignment marks the value present. The Specified flag, together with the
 * ShouldSerialize method that protobuf-net finds by name, decides whether the tag is written.
 * Integers go out as varints and coordinates as four-byte floats. Each class keeps unknown tags in
 * an extension object so they survive a read and a re-write. No state is shared between classes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Request with one optional signed 64-bit value at tag 1. When unset it writes nothing and
	/// reads back as 0L.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapChangeLineReq")]
	public class CmdMapChangeLineReq : IExtensible
	{
		private long? _line;
		/// <summary>
		/// TwosComplement writes a plain varint, so line = -1 costs ten bytes while line = 3 costs
		/// one.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="line", DataFormat=DataFormat.TwosComplement)]
		public long line
		{
			get
			{
				// A message without tag 1 and one that sent 0 both read 0L here; lineSpecified is
				// the only way to tell them apart.
				long? nullable = this._line;
				if (!nullable.HasValue)
				{
					return 0L;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._line = new long?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lineSpecified
		{
			get
			{
				return this._line.HasValue;
			}
			set
			{
				// Example: on a fresh object, lineSpecified = true gives flag = (true == true),
				// which is true, so _line becomes 0L and tag 1 is written with 0.
				bool flag = value == !this._line.HasValue;
				if (flag)
				{
					this._line = (value ? new long?(this.line) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net looks this up by name; returning false skips tag 1 entirely.
		/// </summary>
		private bool ShouldSerializeline()
		{
			return this.lineSpecified;
		}
		/// <summary>
		/// Clears through the flag setter, so the stored value is dropped rather than set to 0.
		/// </summary>
		private void Resetline()
		{
			this.lineSpecified = false;
		}
		/// <summary>
		/// Keeps unread tags for round-tripping. It stays null until an unknown tag is read or a
		/// call passes createIfMissing as true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields; its encoding is empty apart from any kept unknown tags.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapDragonLandInfoReq")]
	public class CmdMapDragonLandInfoReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three optional fields: a 64-bit unsigned id at tag 1 and ints at tags 2 and 3. Each is
	/// present or absent on its own, so a message can carry any subset.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapHorseChangeNtf")]
	public class CmdMapHorseChangeNtf : IExtensible
	{
		private ulong? _roleId;
		/// <summary>
		/// An unsigned 64-bit value under TwosComplement is a plain varint: values up to 127 take
		/// one byte, and the largest take ten.
		/// </summary>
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
				// Assigning 0uL still marks the id present and writes it.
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
		private int? _horseInfoId;
		/// <summary>
		/// Tag 2. Absent reads as 0, the same as an explicit 0, so check horseInfoIdSpecified when
		/// 0 matters.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="horseInfoId", DataFormat=DataFormat.TwosComplement)]
		public int horseInfoId
		{
			get
			{
				int? nullable = this._horseInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._horseInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool horseInfoIdSpecified
		{
			get
			{
				return this._horseInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._horseInfoId.HasValue;
				if (flag)
				{
					this._horseInfoId = (value ? new int?(this.horseInfoId) : null);
				}
			}
		}
		private bool ShouldSerializehorseInfoId()
		{
			return this.horseInfoIdSpecified;
		}
		private void ResethorseInfoId()
		{
			this.horseInfoIdSpecified = false;
		}
		private int? _skinId;
		/// <summary>
		/// Tag 3 is independent of horseInfoId; nothing here requires both to be set together.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="skinId", DataFormat=DataFormat.TwosComplement)]
		public int skinId
		{
			get
			{
				int? nullable = this._skinId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._skinId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool skinIdSpecified
		{
			get
			{
				return this._skinId.HasValue;
			}
			set
			{
				bool flag = value == !this._skinId.HasValue;
				if (flag)
				{
					this._skinId = (value ? new int?(this.skinId) : null);
				}
			}
		}
		private bool ShouldSerializeskinId()
		{
			return this.skinIdSpecified;
		}
		private void ResetskinId()
		{
			this.skinIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries no fields; its encoding is empty.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapLiteMapDataReq")]
	public class CmdMapLiteMapDataReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two optional unsigned values: id at tag 1 and state at tag 2. state is stored as a raw
	/// number with no range check.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapMonsterActNtf")]
	public class CmdMapMonsterActNtf : IExtensible
	{
		private uint? _id;
		/// <summary>
		/// Unsigned varint; absent and 0u read alike.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public uint id
		{
			get
			{
				uint? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new uint?(value);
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
					this._id = (value ? new uint?(this.id) : null);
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
		private uint? _state;
		[ProtoMember(2, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
		public uint state
		{
			get
			{
				uint? nullable = this._state;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._state = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool stateSpecified
		{
			get
			{
				return this._state.HasValue;
			}
			set
			{
				// Only a change of presence has an effect: setting stateSpecified to its current
				// value leaves _state untouched.
				bool flag = value == !this._state.HasValue;
				if (flag)
				{
					this._state = (value ? new uint?(this.state) : null);
				}
			}
		}
		private bool ShouldSerializestate()
		{
			return this.stateSpecified;
		}
		private void Resetstate()
		{
			this.stateSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// An unsigned id at tag 1 and a target position as floats at tags 2 and 3. X and Y have
	/// separate flags, so one coordinate can arrive without the other, and the missing one reads as
	/// 0f.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapMonsterGotoNtf")]
	public class CmdMapMonsterGotoNtf : IExtensible
	{
		private uint? _monsterId;
		[ProtoMember(1, IsRequired=false, Name="monsterId", DataFormat=DataFormat.TwosComplement)]
		public uint monsterId
		{
			get
			{
				uint? nullable = this._monsterId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._monsterId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool monsterIdSpecified
		{
			get
			{
				return this._monsterId.HasValue;
			}
			set
			{
				bool flag = value == !this._monsterId.HasValue;
				if (flag)
				{
					this._monsterId = (value ? new uint?(this.monsterId) : null);
				}
			}
		}
		private bool ShouldSerializemonsterId()
		{
			return this.monsterIdSpecified;
		}
		private void ResetmonsterId()
		{
			this.monsterIdSpecified = false;
		}
		private float? _gotoPosX;
		/// <summary>
		/// FixedSize makes this a fixed 32-bit field, always four bytes whatever the value.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="gotoPosX", DataFormat=DataFormat.FixedSize)]
		public float gotoPosX
		{
			get
			{
				// An absent X reads as 0f, indistinguishable from a real 0f coordinate unless
				// gotoPosXSpecified is checked.
				float? nullable = this._gotoPosX;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._gotoPosX = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool gotoPosXSpecified
		{
			get
			{
				return this._gotoPosX.HasValue;
			}
			set
			{
				// Example: with _gotoPosX = 2.5f, setting gotoPosXSpecified to false gives flag
				// true and clears it. A later true stores 0f, not the old 2.5f.
				bool flag = value == !this._gotoPosX.HasValue;
				if (flag)
				{
					this._gotoPosX = (value ? new float?(this.gotoPosX) : null);
				}
			}
		}
		private bool ShouldSerializegotoPosX()
		{
			return this.gotoPosXSpecified;
		}
		private void ResetgotoPosX()
		{
			this.gotoPosXSpecified = false;
		}
		private float? _gotoPosY;
		[ProtoMember(3, IsRequired=false, Name="gotoPosY", DataFormat=DataFormat.FixedSize)]
		public float gotoPosY
		{
			get
			{
				float? nullable = this._gotoPosY;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._gotoPosY = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool gotoPosYSpecified
		{
			get
			{
				return this._gotoPosY.HasValue;
			}
			set
			{
				bool flag = value == !this._gotoPosY.HasValue;
				if (flag)
				{
					this._gotoPosY = (value ? new float?(this.gotoPosY) : null);
				}
			}
		}
		private bool ShouldSerializegotoPosY()
		{
			return this.gotoPosYSpecified;
		}
		private void ResetgotoPosY()
		{
			this.gotoPosYSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same tag layout as CmdMapMonsterGotoNtf, with a uint at tag 1 and floats at tags 2 and 3, so
	/// bytes written by either class parse as the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapMonsterStatus")]
	public class CmdMapMonsterStatus : IExtensible
	{
		private uint? _monsterId;
		[ProtoMember(1, IsRequired=false, Name="monsterId", DataFormat=DataFormat.TwosComplement)]
		public uint monsterId
		{
			get
			{
				uint? nullable = this._monsterId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._monsterId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool monsterIdSpecified
		{
			get
			{
				return this._monsterId.HasValue;
			}
			set
			{
				bool flag = value == !this._monsterId.HasValue;
				if (flag)
				{
					this._monsterId = (value ? new uint?(this.monsterId) : null);
				}
			}
		}
		private bool ShouldSerializemonsterId()
		{
			return this.monsterIdSpecified;
		}
		private void ResetmonsterId()
		{
			this.monsterIdSpecified = false;
		}
		private float? _toPosX;
		/// <summary>
		/// Tag 2, a four-byte float. NaN or infinity pass through unchecked.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="toPosX", DataFormat=DataFormat.FixedSize)]
		public float toPosX
		{
			get
			{
				float? nullable = this._toPosX;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._toPosX = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool toPosXSpecified
		{
			get
			{
				return this._toPosX.HasValue;
			}
			set
			{
				bool flag = value == !this._toPosX.HasValue;
				if (flag)
				{
					this._toPosX = (value ? new float?(this.toPosX) : null);
				}
			}
		}
		private bool ShouldSerializetoPosX()
		{
			return this.toPosXSpecified;
		}
		private void ResettoPosX()
		{
			this.toPosXSpecified = false;
		}
		private float? _toPosY;
		/// <summary>
		/// Tag 3; like toPosX, an absent value reads as 0f.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="toPosY", DataFormat=DataFormat.FixedSize)]
		public float toPosY
		{
			get
			{
				float? nullable = this._toPosY;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._toPosY = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool toPosYSpecified
		{
			get
			{
				return this._toPosY.HasValue;
			}
			set
			{
				bool flag = value == !this._toPosY.HasValue;
				if (flag)
				{
					this._toPosY = (value ? new float?(this.toPosY) : null);
				}
			}
		}
		private bool ShouldSerializetoPosY()
		{
			return this.toPosYSpecified;
		}
		private void ResettoPosY()
		{
			this.toPosYSpecified = false;
		}
		/// <summary>
		/// Unknown tags read into this object are written back out on the next serialization.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with one optional 64-bit id at tag 1. Without it, the id reads as 0uL.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapOtherInfoReq")]
	public class CmdMapOtherInfoReq : IExtensible
	{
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
		/// Returning false here leaves tag 1 out, so the receiver reads 0uL.
		/// </summary>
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
	/// Holds an int at tag 1 and a 64-bit id at tag 2, whereas CmdMapHorseChangeNtf puts its id at
	/// tag 1. Tag numbers, not field names, decide the encoding.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapOtherTransformNtf")]
	public class CmdMapOtherTransformNtf : IExtensible
	{
		private int? _transformSkinId;
		/// <summary>
		/// Tag 1. Absent and 0 read the same, so transformSkinIdSpecified separates "not sent" from
		/// an explicit 0.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="transformSkinId", DataFormat=DataFormat.TwosComplement)]
		public int transformSkinId
		{
			get
			{
				int? nullable = this._transformSkinId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._transformSkinId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool transformSkinIdSpecified
		{
			get
			{
				return this._transformSkinId.HasValue;
			}
			set
			{
				bool flag = value == !this._transformSkinId.HasValue;
				if (flag)
				{
					this._transformSkinId = (value ? new int?(this.transformSkinId) : null);
				}
			}
		}
		private bool ShouldSerializetransformSkinId()
		{
			return this.transformSkinIdSpecified;
		}
		private void ResettransformSkinId()
		{
			this.transformSkinIdSpecified = false;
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
				// Setting true when absent stores 0uL, so tag 2 is then written with value 0.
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
	/// Request with one optional uint at tag 1; when it is absent, the getter gives 0u.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapRegionTransportReq")]
	public class CmdMapRegionTransportReq : IExtensible
	{
		private uint? _transId;
		[ProtoMember(1, IsRequired=false, Name="transId", DataFormat=DataFormat.TwosComplement)]
		public uint transId
		{
			get
			{
				uint? nullable = this._transId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._transId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool transIdSpecified
		{
			get
			{
				return this._transId.HasValue;
			}
			set
			{
				bool flag = value == !this._transId.HasValue;
				if (flag)
				{
					this._transId = (value ? new uint?(this.transId) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this by name; false means tag 1 is left out.
		/// </summary>
		private bool ShouldSerializetransId()
		{
			return this.transIdSpecified;
		}
		private void ResettransId()
		{
			this.transIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Id at tag 1 and position floats at tags 2 and 3. It has the same field set as
	/// CmdMapRolePosFixedNtf but numbered differently, so the two are not byte-compatible.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapRoleGotoRes")]
	public class CmdMapRoleGotoRes : IExtensible
	{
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
		private float? _posX;
		/// <summary>
		/// A four-byte float at tag 2, with presence tracked separately from posY.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="posX", DataFormat=DataFormat.FixedSize)]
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
		[ProtoMember(3, IsRequired=false, Name="posY", DataFormat=DataFormat.FixedSize)]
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
				// Example: clearing posY with false, then setting true again, leaves posY at 0f
				// and present.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Position floats at tags 1 and 2 and an id at tag 3. Changing any tag number changes the
	/// bytes, and peers would read the values into different members.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdMapRolePosFixedNtf")]
	public class CmdMapRolePosFixedNtf : IExtensible
	{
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
				// An absent Y reads as 0f, the same as a sent 0f.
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
		private ulong? _roleId;
		/// <summary>
		/// Tag 3 here versus tag 1 in CmdMapRoleGotoRes. Assigning 0uL still marks it present.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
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
		/// Unknown tags read into this object are written back out when the message is serialized
		/// again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
