/*
 * Declares PVP instance messages for protobuf-net: an empty boss info request; an enter
 * notification with a nested PVPInstance, a creation time and a role list; a prize request keyed
 * by insInfoId; and two update notifications that each carry only a repeated field. Scalar fields
 * use nullable backing fields with Specified flags, while the nested message and the lists rely on
 * null or emptiness to mean absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Has no fields, so the serialised request is empty apart from any captured extension data.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPVPInstanceBossInfoReq")]
	public class CmdPVPInstanceBossInfoReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPVPInstanceEnterNtf")]
	public class CmdPVPInstanceEnterNtf : IExtensible
	{
		/// <summary>
		/// A nested message held by reference. DefaultValue(null) marks null as the default, so a
		/// null pvpIns writes nothing, and a decode without tag 1 leaves it null.
		/// </summary>
		private PVPInstance _pvpIns;
		[ProtoMember(1, IsRequired=false, Name="pvpIns", DataFormat=DataFormat.Default), DefaultValue(null)]
		public PVPInstance pvpIns
		{
			get
			{
				return this._pvpIns;
			}
			// Stores the reference as given, so later changes to that PVPInstance object show up
			// when this message is serialised.
			set
			{
				this._pvpIns = value;
			}
		}
		private uint? _createTime;
		[ProtoMember(2, IsRequired=false, Name="createTime", DataFormat=DataFormat.TwosComplement)]
		public uint createTime
		{
			get
			{
				uint? nullable = this._createTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._createTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool createTimeSpecified
		{
			get
			{
				return this._createTime.HasValue;
			}
			set
			{
				bool flag = value == !this._createTime.HasValue;
				if (flag)
				{
					this._createTime = (value ? new uint?(this.createTime) : null);
				}
			}
		}
		private bool ShouldSerializecreateTime()
		{
			return this.createTimeSpecified;
		}
		private void ResetcreateTime()
		{
			this.createTimeSpecified = false;
		}
		/// <summary>
		/// Created with the message and never reassigned, so roleInfos is non-null even when the
		/// wire carried no tag 3.
		/// </summary>
		private readonly List<PVPRoleInfo> _roleInfos = new List<PVPRoleInfo>();
		[ProtoMember(3, Name="roleInfos", DataFormat=DataFormat.Default)]
		public List<PVPRoleInfo> roleInfos
		{
			get
			{
				return this._roleInfos;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPVPInstanceGainPrizeReq")]
	public class CmdPVPInstanceGainPrizeReq : IExtensible
	{
		private int? _insInfoId;
		[ProtoMember(1, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId
		{
			get
			{
				int? nullable = this._insInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._insInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
			get
			{
				return this._insInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._insInfoId.HasValue;
				// The same guarded toggle as elsewhere: only a change of presence touches
				// _insInfoId.
				if (flag)
				{
					this._insInfoId = (value ? new int?(this.insInfoId) : null);
				}
			}
		}
		private bool ShouldSerializeinsInfoId()
		{
			return this.insInfoIdSpecified;
		}
		private void ResetinsInfoId()
		{
			this.insInfoIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPVPInstanceUpdateRoleInfoNtf")]
	public class CmdPVPInstanceUpdateRoleInfoNtf : IExtensible
	{
		private readonly List<PVPRoleInfo> _roles = new List<PVPRoleInfo>();
		[ProtoMember(1, Name="roles", DataFormat=DataFormat.Default)]
		public List<PVPRoleInfo> roles
		{
			get
			{
				return this._roles;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPVPInstanceUpdateTargetNtf")]
	public class CmdPVPInstanceUpdateTargetNtf : IExtensible
	{
		/// <summary>
		/// A repeated uint at tag 1 with no IsPacked setting, so protobuf-net writes one tag and
		/// one varint per entry. For example, the entries 3 and 300 take 1+1 and 1+2 bytes, five
		/// bytes in total.
		/// </summary>
		private readonly List<uint> _infos = new List<uint>();
		[ProtoMember(1, Name="infos", DataFormat=DataFormat.TwosComplement)]
		public List<uint> infos
		{
			get
			{
				return this._infos;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
