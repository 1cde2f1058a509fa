/*
 * The remaining horse command contracts for protobuf-net, each a small set of optional scalars:
 * uint ids and counters, a signed int skin or item id, a ulong role id, a bool mount flag, and one
 * repeated int list. Every optional scalar has a nullable backing field, a getter that returns 0
 * or false when unset, and a setter that always marks the field present. Its Specified,
 * ShouldSerialize and Reset members let protobuf-net decide whether to write it. The Req and Res
 * pairs for EquipStepUp, Mount, SetCurrHorse and SkinEquip carry identical layouts. Each class
 * keeps an extension object for undeclared fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Carries one optional uint id in field 1. A newly constructed instance encodes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseAdvanceRes")]
	public class CmdHorseAdvanceRes : IExtensible
	{
		/// <summary>
		/// Null means id was not set. Reads then return 0u and the field is skipped on write.
		/// </summary>
		private uint? _id;
		/// <summary>
		/// An unsigned varint after tag byte 08; for example, id 150 becomes 08 96 01. The field
		/// number must match on both sides.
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
				// Any assignment, 0u included, makes the field present.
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
				// flag is true exactly when value differs from HasValue, so redundant assignments
				// do nothing and keep the stored id.
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					// Enabling an unset id stores 0u, the getter's fallback, which is then written
					// as 08 00. Disabling clears it.
					this._id = (value ? new uint?(this.id) : null);
				}
			}
		}
		/// <summary>
		/// Private but found by protobuf-net by its name. Field 1 is left out when this returns
		/// false.
		/// </summary>
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		/// <summary>
		/// Goes through idSpecified, so a reset field reads 0u and is not written.
		/// </summary>
		private void Resetid()
		{
			this.idSpecified = false;
		}
		/// <summary>
		/// Stays null until the serializer stores an undeclared field or a caller requests
		/// creation.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Fields 1 and 2 have the same names as fields 3 and 4 of CmdHorseListNtf, but the numbers
	/// differ. The two contracts therefore cannot read these values from each other's bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseCollectDayTimesNtf")]
	public class CmdHorseCollectDayTimesNtf : IExtensible
	{
		/// <summary>
		/// Unset reads as 0u. Set it, even to 0u, to have field 1 written.
		/// </summary>
		private uint? _collectDayTimes;
		[ProtoMember(1, IsRequired=false, Name="collectDayTimes", DataFormat=DataFormat.TwosComplement)]
		public uint collectDayTimes
		{
			get
			{
				uint? nullable = this._collectDayTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._collectDayTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool collectDayTimesSpecified
		{
			get
			{
				return this._collectDayTimes.HasValue;
			}
			set
			{
				bool flag = value == !this._collectDayTimes.HasValue;
				if (flag)
				{
					// Enabling presence on an unset collectDayTimes stores 0u. Disabling discards
					// the value.
					this._collectDayTimes = (value ? new uint?(this.collectDayTimes) : null);
				}
			}
		}
		private bool ShouldSerializecollectDayTimes()
		{
			return this.collectDayTimesSpecified;
		}
		private void ResetcollectDayTimes()
		{
			this.collectDayTimesSpecified = false;
		}
		/// <summary>
		/// Field 2, tag byte 10. It is independent of field 1, so either can be present without the
		/// other.
		/// </summary>
		private uint? _lastCollectDayTime;
		[ProtoMember(2, IsRequired=false, Name="lastCollectDayTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastCollectDayTime
		{
			get
			{
				uint? nullable = this._lastCollectDayTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastCollectDayTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastCollectDayTimeSpecified
		{
			get
			{
				return this._lastCollectDayTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastCollectDayTime.HasValue;
				if (flag)
				{
					this._lastCollectDayTime = (value ? new uint?(this.lastCollectDayTime) : null);
				}
			}
		}
		private bool ShouldSerializelastCollectDayTime()
		{
			return this.lastCollectDayTimeSpecified;
		}
		private void ResetlastCollectDayTime()
		{
			this.lastCollectDayTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The only request here with two fields: horseId as 1 and equipPos as 2, each optional and
	/// left out when unset.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseEquipPosActiveReq")]
	public class CmdHorseEquipPosActiveReq : IExtensible
	{
		/// <summary>
		/// An unset horseId reads 0u. On this side, only horseIdSpecified tells it from an explicit
		/// 0.
		/// </summary>
		private uint? _horseId;
		[ProtoMember(1, IsRequired=false, Name="horseId", DataFormat=DataFormat.TwosComplement)]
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
		private uint? _equipPos;
		/// <summary>
		/// Field 2 after tag byte 10; equipPos 2 encodes as 10 02.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="equipPos", DataFormat=DataFormat.TwosComplement)]
		public uint equipPos
		{
			get
			{
				uint? nullable = this._equipPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._equipPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool equipPosSpecified
		{
			get
			{
				return this._equipPos.HasValue;
			}
			set
			{
				// As in the other Specified setters, only a change of presence does anything.
				bool flag = value == !this._equipPos.HasValue;
				if (flag)
				{
					this._equipPos = (value ? new uint?(this.equipPos) : null);
				}
			}
		}
		private bool ShouldSerializeequipPos()
		{
			return this.equipPosSpecified;
		}
		/// <summary>
		/// Clears equipPos through equipPosSpecified, so it reverts to 0u and field 2 is no longer
		/// written.
		/// </summary>
		private void ResetequipPos()
		{
			this.equipPosSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Shares field 1 with the request. Bytes of a request parse here, and equipPos is kept in the
	/// extension object as an undeclared field.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseEquipPosActiveRes")]
	public class CmdHorseEquipPosActiveRes : IExtensible
	{
		private uint? _horseId;
		[ProtoMember(1, IsRequired=false, Name="horseId", DataFormat=DataFormat.TwosComplement)]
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
					// Enabling an unset horseId stores 0u, which is then sent as an explicit zero.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One optional uint horseId in field 1, the same layout as the matching response.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseEquipStepUpReq")]
	public class CmdHorseEquipStepUpReq : IExtensible
	{
		private uint? _horseId;
		[ProtoMember(1, IsRequired=false, Name="horseId", DataFormat=DataFormat.TwosComplement)]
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
					// Setting true on an already set horseId keeps its current value.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Identical to CmdHorseEquipStepUpReq apart from the contract name.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseEquipStepUpRes")]
	public class CmdHorseEquipStepUpRes : IExtensible
	{
		private uint? _horseId;
		[ProtoMember(1, IsRequired=false, Name="horseId", DataFormat=DataFormat.TwosComplement)]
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
		/// <summary>
		/// protobuf-net checks this by name and omits field 1 when horseId is unset.
		/// </summary>
		private bool ShouldSerializehorseId()
		{
			return this.horseIdSpecified;
		}
		private void ResethorseId()
		{
			this.horseIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three optional uints, id, exp and level, as fields 1 to 3. Any subset may be present, and
	/// absent ones read as 0u.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseLevelExpNtf")]
	public class CmdHorseLevelExpNtf : IExtensible
	{
		private uint? _id;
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
		/// <summary>
		/// Unsigned here, unlike the signed exp in the holy vessel contracts. A value of 2^28 or
		/// higher takes five varint bytes.
		/// </summary>
		private uint? _exp;
		[ProtoMember(2, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public uint exp
		{
			get
			{
				uint? nullable = this._exp;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._exp = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool expSpecified
		{
			get
			{
				return this._exp.HasValue;
			}
			set
			{
				bool flag = value == !this._exp.HasValue;
				if (flag)
				{
					// Enabling presence on an unset exp stores 0u. Disabling drops it.
					this._exp = (value ? new uint?(this.exp) : null);
				}
			}
		}
		private bool ShouldSerializeexp()
		{
			return this.expSpecified;
		}
		private void Resetexp()
		{
			this.expSpecified = false;
		}
		/// <summary>
		/// Field 3, tag byte 18; level 10 encodes as 18 0A.
		/// </summary>
		private uint? _level;
		[ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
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
		/// <summary>
		/// Keeps undeclared fields read into this message for a later write.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Pairs a 64-bit roleId in field 1 with a 32-bit horseId in field 2, both optional.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseLookupReq")]
	public class CmdHorseLookupReq : IExtensible
	{
		/// <summary>
		/// A ulong backing field holds the full 64-bit range. When unset, roleId reads as 0uL.
		/// </summary>
		private ulong? _roleId;
		/// <summary>
		/// A ulong varint needs up to ten bytes, for example for ulong.MaxValue; values below 128
		/// need one.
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
					// Enabling presence on an unset roleId stores 0uL, which is then sent.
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
		/// Field 2, tag byte 10. The width of field 1 does not change how this one is encoded.
		/// </summary>
		private uint? _horseId;
		[ProtoMember(2, IsRequired=false, Name="horseId", DataFormat=DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The only contract here with a bool. An unset mount and mount false read the same but encode
	/// differently.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseMountReq")]
	public class CmdHorseMountReq : IExtensible
	{
		/// <summary>
		/// Three states: null (omitted), false and true. The getter treats null as false.
		/// </summary>
		private bool? _mount;
		/// <summary>
		/// DataFormat.Default for bool writes a one-byte varint: true as 08 01, and false as 08 00
		/// once set.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="mount", DataFormat=DataFormat.Default)]
		public bool mount
		{
			get
			{
				bool? nullable = this._mount;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				// Assigning false still marks the field present, so it is sent rather than left
				// out.
				this._mount = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool mountSpecified
		{
			get
			{
				return this._mount.HasValue;
			}
			set
			{
				// Acts only on a change of presence. Enabling it on an unset mount stores false.
				bool flag = value == !this._mount.HasValue;
				if (flag)
				{
					this._mount = (value ? new bool?(this.mount) : null);
				}
			}
		}
		private bool ShouldSerializemount()
		{
			return this.mountSpecified;
		}
		/// <summary>
		/// Clears mount through mountSpecified, so field 1 is dropped and the getter returns false.
		/// </summary>
		private void Resetmount()
		{
			this.mountSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same single bool field as CmdHorseMountReq.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseMountRes")]
	public class CmdHorseMountRes : IExtensible
	{
		private bool? _mount;
		[ProtoMember(1, IsRequired=false, Name="mount", DataFormat=DataFormat.Default)]
		public bool mount
		{
			get
			{
				bool? nullable = this._mount;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._mount = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool mountSpecified
		{
			get
			{
				return this._mount.HasValue;
			}
			set
			{
				bool flag = value == !this._mount.HasValue;
				if (flag)
				{
					// Turning presence on stores the current reading, false when unset. Turning it
					// off discards the value.
					this._mount = (value ? new bool?(this.mount) : null);
				}
			}
		}
		private bool ShouldSerializemount()
		{
			return this.mountSpecified;
		}
		private void Resetmount()
		{
			this.mountSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One optional uint id in field 1, the same layout as CmdHorseAdvanceRes and
	/// CmdHorseStoneLvlRes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseRefineRes")]
	public class CmdHorseRefineRes : IExtensible
	{
		private uint? _id;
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One optional uint id in field 1, the same layout as CmdHorseSetCurrHorseRes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseSetCurrHorseReq")]
	public class CmdHorseSetCurrHorseReq : IExtensible
	{
		private uint? _id;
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
					// Enabling an unset id stores 0u, so the request then carries an explicit
					// zero.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Matches CmdHorseSetCurrHorseReq byte for byte.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseSetCurrHorseRes")]
	public class CmdHorseSetCurrHorseRes : IExtensible
	{
		private uint? _id;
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// skinId is a signed int here, unlike the uint ids of most other contracts in this file.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseSkinActivateRes")]
	public class CmdHorseSkinActivateRes : IExtensible
	{
		/// <summary>
		/// Null until set. When unset, it reads as 0 and field 1 is omitted.
		/// </summary>
		private int? _skinId;
		/// <summary>
		/// Signed TwosComplement varint: skinId 7 encodes as 08 07, while -1 takes ten bytes
		/// because negatives are sign-extended to 64 bits.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="skinId", DataFormat=DataFormat.TwosComplement)]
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
	/// One optional signed skinId in field 1. CmdHorseSkinEquipRes uses the same field number and
	/// type.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseSkinEquipReq")]
	public class CmdHorseSkinEquipReq : IExtensible
	{
		private int? _skinId;
		[ProtoMember(1, IsRequired=false, Name="skinId", DataFormat=DataFormat.TwosComplement)]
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
					// Enabling an unset skinId stores 0. Disabling clears it.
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
	/// Same layout as CmdHorseSkinEquipReq.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseSkinEquipRes")]
	public class CmdHorseSkinEquipRes : IExtensible
	{
		private int? _skinId;
		[ProtoMember(1, IsRequired=false, Name="skinId", DataFormat=DataFormat.TwosComplement)]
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
		/// <summary>
		/// protobuf-net calls this by name and skips field 1 when it returns false.
		/// </summary>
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
	/// Holds a repeated int list under field 1 rather than a single optional value, so it has no
	/// Specified or ShouldSerialize members.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseSkinRemoveNtf")]
	public class CmdHorseSkinRemoveNtf : IExtensible
	{
		/// <summary>
		/// Created empty and never replaced. Reading appends to it, and an empty list writes
		/// nothing.
		/// </summary>
		private readonly List<int> _skinId = new List<int>();
		/// <summary>
		/// Not marked packed, so each id gets its own tag: [3, 7] encodes as 08 03 08 07.
		/// </summary>
		[ProtoMember(1, Name="skinId", DataFormat=DataFormat.TwosComplement)]
		public List<int> skinId
		{
			get
			{
				return this._skinId;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One optional uint id in field 1.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseStoneLvlRes")]
	public class CmdHorseStoneLvlRes : IExtensible
	{
		private uint? _id;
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
					// Only a change of presence does anything. Enabling an unset id stores 0u.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three optional fields: id as uint field 1, itemInfoId as signed int field 2, and count as
	/// uint field 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseUseExpItemReq")]
	public class CmdHorseUseExpItemReq : IExtensible
	{
		private uint? _id;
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
					// Enabling an unset id stores 0u, which is then written.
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
		/// <summary>
		/// Signed backing field, so itemInfoId can hold negatives, each written as a ten-byte
		/// varint.
		/// </summary>
		private int? _itemInfoId;
		/// <summary>
		/// Field 2, tag byte 10; for example, itemInfoId 1001 encodes as 10 E9 07.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="itemInfoId", DataFormat=DataFormat.TwosComplement)]
		public int itemInfoId
		{
			get
			{
				int? nullable = this._itemInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool itemInfoIdSpecified
		{
			get
			{
				return this._itemInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._itemInfoId.HasValue;
				if (flag)
				{
					this._itemInfoId = (value ? new int?(this.itemInfoId) : null);
				}
			}
		}
		/// <summary>
		/// Omits field 2 when itemInfoId is unset. protobuf-net finds this method by its name.
		/// </summary>
		private bool ShouldSerializeitemInfoId()
		{
			return this.itemInfoIdSpecified;
		}
		private void ResetitemInfoId()
		{
			this.itemInfoIdSpecified = false;
		}
		/// <summary>
		/// Null means count was not sent. The getter then gives 0u, which reads the same as an
		/// explicit zero count.
		/// </summary>
		private uint? _count;
		/// <summary>
		/// Field 3, tag byte 18; count 300 encodes as 18 AC 02.
		/// </summary>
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
				// true only when the requested presence differs from the current one. Repeated
				// calls with the same value change nothing.
				bool flag = value == !this._count.HasValue;
				if (flag)
				{
					// Enabling an unset count stores 0u, so the message then carries an explicit
					// zero.
					this._count = (value ? new uint?(this.count) : null);
				}
			}
		}
		private bool ShouldSerializecount()
		{
			return this.countSpecified;
		}
		/// <summary>
		/// Clears count through countSpecified, so it reverts to 0u and is skipped.
		/// </summary>
		private void Resetcount()
		{
			this.countSpecified = false;
		}
		/// <summary>
		/// Storage for undeclared fields read from the wire, written back when this instance is
		/// serialized again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// With createIfMissing false, this returns null when nothing has been stored yet.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
