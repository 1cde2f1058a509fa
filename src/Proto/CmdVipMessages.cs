/*
 * VIP contracts mapped by protobuf-net: requests and replies for buying a VIP gift or a daily
 * gift, a request and notice for the daily gift records, and notices for VIP data, experience and
 * level changes. VipDailyGiftRecord is the shared element: CmdVipBuyDailyGiftRes returns one and
 * CmdVipDailyGiftDataNtf returns a list. Optional scalars are nullable fields that read as 0 or
 * false when unset. Specified, ShouldSerialize and Reset members govern whether each tag is
 * written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdVipBuyDailyGiftReq")]
	public class CmdVipBuyDailyGiftReq : IExtensible
	{
		/// <summary>
		/// A signed int written as a plain varint: ids from 0 to 127 take one byte, while any
		/// negative id takes ten.
		/// </summary>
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
		/// <summary>
		/// XmlIgnore keeps this helper out of XML serialization and Browsable(false) hides it from
		/// property grids; protobuf-net still reads it for presence.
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
				// Acts only when presence changes. idSpecified = true on an unset id stores 0, and
				// idSpecified = false on a set id clears it; repeated assignments do nothing.
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new int?(this.id) : null);
				}
			}
		}
		/// <summary>
		/// Lets protobuf-net skip tag 1 for an unset id while still writing an id that was
		/// explicitly set to 0.
		/// </summary>
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		/// <summary>
		/// Called by name to clear tag 1 through idSpecified = false, which leaves id reading 0.
		/// </summary>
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

	[Serializable, ProtoContract(Name="CmdVipBuyDailyGiftRes")]
	public class CmdVipBuyDailyGiftRes : IExtensible
	{
		/// <summary>
		/// Each reply carries one record. It is null when tag 1 is absent, so readers should expect
		/// null before touching id or buyFlag.
		/// </summary>
		private VipDailyGiftRecord _record;
		[ProtoMember(1, IsRequired=false, Name="record", DataFormat=DataFormat.Default), DefaultValue(null)]
		public VipDailyGiftRecord record
		{
			get
			{
				return this._record;
			}
			set
			{
				this._record = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdVipBuyGiftReq")]
	public class CmdVipBuyGiftReq : IExtensible
	{
		/// <summary>
		/// vipLevel is a uint varint at tag 1; the same tag and type appear in CmdVipDataNtf and
		/// CmdVipLevelChangeNtf.
		/// </summary>
		private uint? _vipLevel;
		[ProtoMember(1, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement)]
		public uint vipLevel
		{
			get
			{
				uint? nullable = this._vipLevel;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipLevel = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipLevelSpecified
		{
			get
			{
				return this._vipLevel.HasValue;
			}
			set
			{
				bool flag = value == !this._vipLevel.HasValue;
				if (flag)
				{
					this._vipLevel = (value ? new uint?(this.vipLevel) : null);
				}
			}
		}
		/// <summary>
		/// Returns vipLevelSpecified, so tag 1 is written for any set level, including 0.
		/// </summary>
		private bool ShouldSerializevipLevel()
		{
			return this.vipLevelSpecified;
		}
		private void ResetvipLevel()
		{
			this.vipLevelSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdVipBuyGiftRes")]
	public class CmdVipBuyGiftRes : IExtensible
	{
		/// <summary>
		/// vipGiftFlag is a full 64-bit ulong. Values at or above 2^63 take ten bytes as a varint,
		/// and an unset value reads 0.
		/// </summary>
		private ulong? _vipGiftFlag;
		[ProtoMember(1, IsRequired=false, Name="vipGiftFlag", DataFormat=DataFormat.TwosComplement)]
		public ulong vipGiftFlag
		{
			get
			{
				ulong? nullable = this._vipGiftFlag;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipGiftFlag = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipGiftFlagSpecified
		{
			get
			{
				return this._vipGiftFlag.HasValue;
			}
			set
			{
				bool flag = value == !this._vipGiftFlag.HasValue;
				if (flag)
				{
					this._vipGiftFlag = (value ? new ulong?(this.vipGiftFlag) : null);
				}
			}
		}
		private bool ShouldSerializevipGiftFlag()
		{
			return this.vipGiftFlagSpecified;
		}
		private void ResetvipGiftFlag()
		{
			this.vipGiftFlagSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdVipDailyGiftDataNtf")]
	public class CmdVipDailyGiftDataNtf : IExtensible
	{
		/// <summary>
		/// Repeated tag 1: records are appended in wire order to this get-only list, which stays
		/// empty, not null, when none arrive.
		/// </summary>
		private readonly List<VipDailyGiftRecord> _buyRecords = new List<VipDailyGiftRecord>();
		[ProtoMember(1, Name="buyRecords", DataFormat=DataFormat.Default)]
		public List<VipDailyGiftRecord> buyRecords
		{
			get
			{
				return this._buyRecords;
			}
		}
		/// <summary>
		/// A uint, so it cannot hold negative values. An unset value and a sent 0 both read as 0
		/// unless lastGiftRefreshTimeSpecified is checked.
		/// </summary>
		private uint? _lastGiftRefreshTime;
		[ProtoMember(2, IsRequired=false, Name="lastGiftRefreshTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastGiftRefreshTime
		{
			get
			{
				uint? nullable = this._lastGiftRefreshTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastGiftRefreshTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastGiftRefreshTimeSpecified
		{
			get
			{
				return this._lastGiftRefreshTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastGiftRefreshTime.HasValue;
				if (flag)
				{
					this._lastGiftRefreshTime = (value ? new uint?(this.lastGiftRefreshTime) : null);
				}
			}
		}
		private bool ShouldSerializelastGiftRefreshTime()
		{
			return this.lastGiftRefreshTimeSpecified;
		}
		/// <summary>
		/// Clears tag 2 through the Specified setter; the buyRecords list is left untouched.
		/// </summary>
		private void ResetlastGiftRefreshTime()
		{
			this.lastGiftRefreshTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A request with no fields: its payload is empty apart from any captured extension data.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdVipDailyGiftDataReq")]
	public class CmdVipDailyGiftDataReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdVipDataNtf")]
	public class CmdVipDataNtf : IExtensible
	{
		/// <summary>
		/// CmdVipDataNtf bundles vipLevel, vipExp and vipGiftFlag under tags 1 to 3. Each is
		/// optional, so a notice may carry any subset of them.
		/// </summary>
		private uint? _vipLevel;
		[ProtoMember(1, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement)]
		public uint vipLevel
		{
			get
			{
				uint? nullable = this._vipLevel;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipLevel = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipLevelSpecified
		{
			get
			{
				return this._vipLevel.HasValue;
			}
			set
			{
				bool flag = value == !this._vipLevel.HasValue;
				if (flag)
				{
					// Turning vipLevelSpecified on for an unset level stores 0u, so the next
					// serialize writes tag 1 with 0.
					this._vipLevel = (value ? new uint?(this.vipLevel) : null);
				}
			}
		}
		private bool ShouldSerializevipLevel()
		{
			return this.vipLevelSpecified;
		}
		private void ResetvipLevel()
		{
			this.vipLevelSpecified = false;
		}
		/// <summary>
		/// Tag 2. As a uint varint, values up to 127 take one byte, and the full range up to
		/// 4294967295 takes at most five.
		/// </summary>
		private uint? _vipExp;
		[ProtoMember(2, IsRequired=false, Name="vipExp", DataFormat=DataFormat.TwosComplement)]
		public uint vipExp
		{
			get
			{
				uint? nullable = this._vipExp;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipExp = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipExpSpecified
		{
			get
			{
				return this._vipExp.HasValue;
			}
			set
			{
				bool flag = value == !this._vipExp.HasValue;
				if (flag)
				{
					this._vipExp = (value ? new uint?(this.vipExp) : null);
				}
			}
		}
		private bool ShouldSerializevipExp()
		{
			return this.vipExpSpecified;
		}
		private void ResetvipExp()
		{
			this.vipExpSpecified = false;
		}
		/// <summary>
		/// Tag 3 here, but tag 1 in CmdVipBuyGiftRes; the names match while the encoded tags
		/// differ.
		/// </summary>
		private ulong? _vipGiftFlag;
		[ProtoMember(3, IsRequired=false, Name="vipGiftFlag", DataFormat=DataFormat.TwosComplement)]
		public ulong vipGiftFlag
		{
			get
			{
				ulong? nullable = this._vipGiftFlag;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipGiftFlag = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipGiftFlagSpecified
		{
			get
			{
				return this._vipGiftFlag.HasValue;
			}
			set
			{
				bool flag = value == !this._vipGiftFlag.HasValue;
				// Same guard as the other Specified setters; switching presence on stores the
				// getter's current value, which is 0uL when unset.
				if (flag)
				{
					this._vipGiftFlag = (value ? new ulong?(this.vipGiftFlag) : null);
				}
			}
		}
		private bool ShouldSerializevipGiftFlag()
		{
			return this.vipGiftFlagSpecified;
		}
		private void ResetvipGiftFlag()
		{
			this.vipGiftFlagSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdVipExpChangeNtf")]
	public class CmdVipExpChangeNtf : IExtensible
	{
		/// <summary>
		/// Carries vipExp alone under tag 1, unlike CmdVipDataNtf, where it is tag 2.
		/// </summary>
		private uint? _vipExp;
		[ProtoMember(1, IsRequired=false, Name="vipExp", DataFormat=DataFormat.TwosComplement)]
		public uint vipExp
		{
			get
			{
				uint? nullable = this._vipExp;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipExp = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipExpSpecified
		{
			get
			{
				return this._vipExp.HasValue;
			}
			set
			{
				bool flag = value == !this._vipExp.HasValue;
				if (flag)
				{
					this._vipExp = (value ? new uint?(this.vipExp) : null);
				}
			}
		}
		private bool ShouldSerializevipExp()
		{
			return this.vipExpSpecified;
		}
		private void ResetvipExp()
		{
			this.vipExpSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdVipLevelChangeNtf")]
	public class CmdVipLevelChangeNtf : IExtensible
	{
		/// <summary>
		/// Carries vipLevel alone under tag 1. An unset value reads 0, which callers cannot tell
		/// from level 0 without vipLevelSpecified.
		/// </summary>
		private uint? _vipLevel;
		[ProtoMember(1, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement)]
		public uint vipLevel
		{
			get
			{
				uint? nullable = this._vipLevel;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipLevel = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipLevelSpecified
		{
			get
			{
				return this._vipLevel.HasValue;
			}
			set
			{
				bool flag = value == !this._vipLevel.HasValue;
				if (flag)
				{
					// A no-op when the requested presence already holds; otherwise it stores
					// vipLevel's current value or null.
					this._vipLevel = (value ? new uint?(this.vipLevel) : null);
				}
			}
		}
		private bool ShouldSerializevipLevel()
		{
			return this.vipLevelSpecified;
		}
		private void ResetvipLevel()
		{
			this.vipLevelSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Element type shared by CmdVipBuyDailyGiftRes and CmdVipDailyGiftDataNtf: an int id at tag 1
	/// and a bool buyFlag at tag 2, both optional.
	/// </summary>
	[Serializable, ProtoContract(Name="VipDailyGiftRecord")]
	public class VipDailyGiftRecord : IExtensible
	{
		/// <summary>
		/// The record id is a signed int under tag 1, with the same encoding as
		/// CmdVipBuyDailyGiftReq.id, so one can be copied into the other.
		/// </summary>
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
		/// Three states: null when unsent, false and true. The getter turns null into false, so
		/// buyFlagSpecified tells a sent false from a missing one.
		/// </summary>
		private bool? _buyFlag;
		[ProtoMember(2, IsRequired=false, Name="buyFlag", DataFormat=DataFormat.Default)]
		public bool buyFlag
		{
			get
			{
				bool? nullable = this._buyFlag;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._buyFlag = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool buyFlagSpecified
		{
			get
			{
				return this._buyFlag.HasValue;
			}
			set
			{
				// buyFlagSpecified = true on an unset flag stores false, which is then written as
				// tag 2 with value 0.
				bool flag = value == !this._buyFlag.HasValue;
				if (flag)
				{
					this._buyFlag = (value ? new bool?(this.buyFlag) : null);
				}
			}
		}
		private bool ShouldSerializebuyFlag()
		{
			return this.buyFlagSpecified;
		}
		private void ResetbuyFlag()
		{
			this.buyFlagSpecified = false;
		}
		/// <summary>
		/// Unknown tags read into a record are kept here and written back when that record is
		/// serialized again, inside either parent message.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
