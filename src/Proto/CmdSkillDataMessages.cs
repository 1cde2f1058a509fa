/*
 * Declares two protobuf-net messages. One carries a repeated list of DtoSkillCD entries; the other
 * carries a single optional DtoSkill object, which stays off the wire while null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdSkillCDNtf")]
	public class CmdSkillCDNtf : IExtensible
	{
		/// <summary>
		/// A getter-only list that callers fill in place. An empty list writes nothing at field 1.
		/// </summary>
		private readonly List<DtoSkillCD> _skillCDs = new List<DtoSkillCD>();
		[ProtoMember(1, Name="skillCDs", DataFormat=DataFormat.Default)]
		public List<DtoSkillCD> skillCDs
		{
			get
			{
				return this._skillCDs;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSkillLevelUpRes")]
	public class CmdSkillLevelUpRes : IExtensible
	{
		/// <summary>
		/// Stays null until set. When field 1 is absent from the input, the property stays null
		/// rather than holding an empty object.
		/// </summary>
		private DtoSkill _skill;
		[ProtoMember(1, IsRequired=false, Name="skill", DataFormat=DataFormat.Default), DefaultValue(null)]
		public DtoSkill skill
		{
			get
			{
				return this._skill;
			}
			set
			{
				this._skill = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
