/*
 * Two protobuf-net messages that carry guild building data: one holds a list of buildings, the
 * other a single building. Each message keeps fields with unknown tags in an extension object, so
 * they are written back out after being read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdGuildBuildingDataNtf")]
	public class CmdGuildBuildingDataNtf : IExtensible
	{
		/// <summary>
		/// Readonly and created up front, so the getter never returns null. Deserialization adds
		/// items into this same list, and an empty list puts nothing on the wire.
		/// </summary>
		private readonly List<GuildBuilding> _buildings = new List<GuildBuilding>();
		[ProtoMember(1, Name="buildings", DataFormat=DataFormat.Default)]
		public List<GuildBuilding> buildings
		{
			get
			{
				return this._buildings;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGuildBuildingDataUpdateNtf")]
	public class CmdGuildBuildingDataUpdateNtf : IExtensible
	{
		private GuildBuilding _build;
		/// <summary>
		/// With DefaultValue(null), a null building is left out of the output instead of being
		/// written.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="build", DataFormat=DataFormat.Default), DefaultValue(null)]
		public GuildBuilding build
		{
			get
			{
				return this._build;
			}
			set
			{
				this._build = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
