/*
 * protobuf-net contracts whose payload is HorseData or HorseSkinData records. Four classes carry
 * one optional HorseData in field 1, CmdHorseSkinAddNtf carries a repeated HorseSkinData list, and
 * CmdHorseListNtf combines two lists with three optional uint fields. Message fields are plain
 * references, and null means absent. Lists are read-only and start empty. Scalar fields use
 * nullable backing storage, so unset values are left out and read as 0. Each class keeps an
 * extension object for undeclared fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// A null horse writes nothing. A non-null one is written as tag 0A, a length, and the nested
	/// HorseData bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseActivationRes")]
	public class CmdHorseActivationRes : IExtensible
	{
		private HorseData _horse;
		/// <summary>
		/// DefaultValue(null) marks null as the default, so when field 1 is missing on read, horse
		/// stays null and callers must check for null before use.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="horse", DataFormat=DataFormat.Default), DefaultValue(null)]
		public HorseData horse
		{
			get
			{
				return this._horse;
			}
			set
			{
				// Assigning null removes field 1 from the next write. Message fields have no
				// separate Specified flag.
				this._horse = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same single-field layout as CmdHorseActivationRes, so the bytes are interchangeable.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseAddHorseNtf")]
	public class CmdHorseAddHorseNtf : IExtensible
	{
		private HorseData _horse;
		[ProtoMember(1, IsRequired=false, Name="horse", DataFormat=DataFormat.Default), DefaultValue(null)]
		public HorseData horse
		{
			get
			{
				// Returns null when no horse was received or assigned.
				return this._horse;
			}
			set
			{
				this._horse = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Combines the full horse and skin lists with three optional uint fields numbered 3 to 5.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseListNtf")]
	public class CmdHorseListNtf : IExtensible
	{
		/// <summary>
		/// Read-only and created empty, so it is never null. Deserializing appends each received
		/// element, and an empty list writes nothing.
		/// </summary>
		private readonly List<HorseData> _horses = new List<HorseData>();
		[ProtoMember(1, Name="horses", DataFormat=DataFormat.Default)]
		public List<HorseData> horses
		{
			get
			{
				return this._horses;
			}
		}
		/// <summary>
		/// Field 2: each skin is written as a separate length-prefixed entry under tag byte 12.
		/// </summary>
		private readonly List<HorseSkinData> _horseSkins = new List<HorseSkinData>();
		[ProtoMember(2, Name="horseSkins", DataFormat=DataFormat.Default)]
		public List<HorseSkinData> horseSkins
		{
			get
			{
				return this._horseSkins;
			}
		}
		/// <summary>
		/// Unset reads as 0u and is omitted. A property with the same name is field 1 in
		/// CmdHorseCollectDayTimesNtf, so the field numbers differ between the two contracts.
		/// </summary>
		private uint? _collectDayTimes;
		[ProtoMember(3, IsRequired=false, Name="collectDayTimes", DataFormat=DataFormat.TwosComplement)]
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
				// Only a change of presence does anything. Enabling an unset collectDayTimes
				// stores 0u, which is then written.
				bool flag = value == !this._collectDayTimes.HasValue;
				if (flag)
				{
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
		/// Field 4, tag byte 20. It is independent of field 3, and either may be present alone.
		/// </summary>
		private uint? _lastCollectDayTime;
		[ProtoMember(4, IsRequired=false, Name="lastCollectDayTime", DataFormat=DataFormat.TwosComplement)]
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
		/// <summary>
		/// Field 5, tag byte 28. An explicitly assigned 0 is still written, and only
		/// currHorseIdSpecified tells it from unset.
		/// </summary>
		private uint? _currHorseId;
		[ProtoMember(5, IsRequired=false, Name="currHorseId", DataFormat=DataFormat.TwosComplement)]
		public uint currHorseId
		{
			get
			{
				uint? nullable = this._currHorseId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._currHorseId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool currHorseIdSpecified
		{
			get
			{
				return this._currHorseId.HasValue;
			}
			set
			{
				bool flag = value == !this._currHorseId.HasValue;
				// Setting true on an already present currHorseId keeps its value rather than
				// resetting it to 0.
				if (flag)
				{
					this._currHorseId = (value ? new uint?(this.currHorseId) : null);
				}
			}
		}
		private bool ShouldSerializecurrHorseId()
		{
			return this.currHorseIdSpecified;
		}
		private void ResetcurrHorseId()
		{
			this.currHorseIdSpecified = false;
		}
		/// <summary>
		/// Stores undeclared fields read into this list message so that a later write keeps them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One optional HorseData in field 1. When the field is absent, horse is null.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseLookupRes")]
	public class CmdHorseLookupRes : IExtensible
	{
		private HorseData _horse;
		[ProtoMember(1, IsRequired=false, Name="horse", DataFormat=DataFormat.Default), DefaultValue(null)]
		public HorseData horse
		{
			get
			{
				return this._horse;
			}
			set
			{
				this._horse = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries only the skins in its list as repeated field 1, written in list order.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseSkinAddNtf")]
	public class CmdHorseSkinAddNtf : IExtensible
	{
		/// <summary>
		/// Never null; an empty list produces an empty message.
		/// </summary>
		private readonly List<HorseSkinData> _skins = new List<HorseSkinData>();
		[ProtoMember(1, Name="skins", DataFormat=DataFormat.Default)]
		public List<HorseSkinData> skins
		{
			get
			{
				return this._skins;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same layout as CmdHorseAddHorseNtf: a HorseData in field 1, or nothing when null.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHorseUpdateNtf")]
	public class CmdHorseUpdateNtf : IExtensible
	{
		private HorseData _horse;
		[ProtoMember(1, IsRequired=false, Name="horse", DataFormat=DataFormat.Default), DefaultValue(null)]
		public HorseData horse
		{
			get
			{
				return this._horse;
			}
			set
			{
				this._horse = value;
			}
		}
		/// <summary>
		/// Keeps undeclared fields so they survive a reserialization of this instance.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
