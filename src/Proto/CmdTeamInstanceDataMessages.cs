/*
 * Two protobuf-net contracts carry team-instance data. CmdTeamInstanceDataNtf holds whole lists of
 * TeamInstance and TeamInstanceDayTime entries, and CmdTeamInstanceDataUpdateNtf holds at most one
 * of each. Both keep unrecognised wire fields in an extension object, so those fields survive a
 * read and re-write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdTeamInstanceDataNtf")]
	public class CmdTeamInstanceDataNtf : IExtensible
	{
		/// <summary>
		/// The list is created once and is get-only, so decoded entries are added to it. When none
		/// are received it is empty, never null, and duplicate entries are kept.
		/// </summary>
		private readonly List<TeamInstance> _instance = new List<TeamInstance>();
		[ProtoMember(1, Name="instance", DataFormat=DataFormat.Default)]
		public List<TeamInstance> instance
		{
			get
			{
				return this._instance;
			}
		}
		private readonly List<TeamInstanceDayTime> _dayTime = new List<TeamInstanceDayTime>();
		[ProtoMember(2, Name="dayTime", DataFormat=DataFormat.Default)]
		public List<TeamInstanceDayTime> dayTime
		{
			get
			{
				return this._dayTime;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamInstanceDataUpdateNtf")]
	public class CmdTeamInstanceDataUpdateNtf : IExtensible
	{
		/// <summary>
		/// Null leaves field 1 off the wire, and the field stays null after reading a message that
		/// lacks it.
		/// </summary>
		private TeamInstance _instance;
		[ProtoMember(1, IsRequired=false, Name="instance", DataFormat=DataFormat.Default), DefaultValue(null)]
		public TeamInstance instance
		{
			get
			{
				return this._instance;
			}
			set
			{
				this._instance = value;
			}
		}
		private TeamInstanceDayTime _dayTime;
		[ProtoMember(2, IsRequired=false, Name="dayTime", DataFormat=DataFormat.Default), DefaultValue(null)]
		public TeamInstanceDayTime dayTime
		{
			get
			{
				return this._dayTime;
			}
			set
			{
				this._dayTime = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
