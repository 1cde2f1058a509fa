/*
 * Four protobuf-net message contracts, each carrying passive-skill data as field 1 of type
 * DtoPassiveSkill. CmdPassiveSkillAddNtf and CmdPassiveSkillListNtf hold a getter-only list that
 * deserialization fills in place. CmdPassiveSkillLevelUpRes and CmdPassiveSkillUpdateNtf hold one
 * optional instance that is left off the wire while null. Each class keeps an IExtension so fields
 * it does not declare are kept on read and written back out.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdPassiveSkillAddNtf")]
	public class CmdPassiveSkillAddNtf : IExtensible
	{
		/// <summary>
		/// Allocated once per message and readonly, so callers fill or clear it in place. An empty
		/// list produces no field 1 entries, and a reader sees an empty list, never null.
		/// </summary>
		private readonly List<DtoPassiveSkill> _passiveSkill = new List<DtoPassiveSkill>();
		[ProtoMember(1, Name="passiveSkill", DataFormat=DataFormat.Default)]
		public List<DtoPassiveSkill> passiveSkill
		{
			get
			{
				return this._passiveSkill;
			}
		}
		private IExtension extensionObject;
		/// <summary>
		/// Hands protobuf-net the store for unknown fields; the store is created lazily, only when
		/// createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPassiveSkillLevelUpRes")]
	public class CmdPassiveSkillLevelUpRes : IExtensible
	{
		private DtoPassiveSkill _passiveSkill;
		/// <summary>
		/// With IsRequired false and DefaultValue(null), a null passiveSkill is not written, and a
		/// message without field 1 reads back as null.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="passiveSkill", DataFormat=DataFormat.Default), DefaultValue(null)]
		public DtoPassiveSkill passiveSkill
		{
			get
			{
				return this._passiveSkill;
			}
			set
			{
				this._passiveSkill = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same wire layout as CmdPassiveSkillAddNtf, a repeated field 1, so the bytes of one parse as
	/// the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPassiveSkillListNtf")]
	public class CmdPassiveSkillListNtf : IExtensible
	{
		private readonly List<DtoPassiveSkill> _passiveSkill = new List<DtoPassiveSkill>();
		[ProtoMember(1, Name="passiveSkill", DataFormat=DataFormat.Default)]
		public List<DtoPassiveSkill> passiveSkill
		{
			get
			{
				return this._passiveSkill;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPassiveSkillUpdateNtf")]
	public class CmdPassiveSkillUpdateNtf : IExtensible
	{
		private DtoPassiveSkill _passiveSkill;
		[ProtoMember(1, IsRequired=false, Name="passiveSkill", DataFormat=DataFormat.Default), DefaultValue(null)]
		public DtoPassiveSkill passiveSkill
		{
			get
			{
				return this._passiveSkill;
			}
			set
			{
				this._passiveSkill = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
