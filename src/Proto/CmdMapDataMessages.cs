/*
 * Declares protobuf-net contracts whose data is nested messages. Two hold repeated lists of other
 * contract types, and one holds a single optional nested object. The lists are never null and stay
 * empty when no elements arrive. The nested object is left out when null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMapDragonLandInfoRes")]
	public class CmdMapDragonLandInfoRes : IExtensible
	{
		/// <summary>
		/// Readonly list created with the object. Deserialization appends each tag-1 element, and
		/// an empty list writes no bytes.
		/// </summary>
		private readonly List<DragonLandInfo> _infos = new List<DragonLandInfo>();
		[ProtoMember(1, Name="infos", DataFormat=DataFormat.Default)]
		public List<DragonLandInfo> infos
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

	[Serializable, ProtoContract(Name="CmdMapLiteMapDataRes")]
	public class CmdMapLiteMapDataRes : IExtensible
	{
		private readonly List<WorldBossData> _bossData = new List<WorldBossData>();
		[ProtoMember(1, Name="bossData", DataFormat=DataFormat.Default)]
		public List<WorldBossData> bossData
		{
			get
			{
				return this._bossData;
			}
		}
		private readonly List<TeamMemData> _tmd = new List<TeamMemData>();
		/// <summary>
		/// A tag-2 list filled independently of bossData; either list may be empty.
		/// </summary>
		[ProtoMember(2, Name="tmd", DataFormat=DataFormat.Default)]
		public List<TeamMemData> tmd
		{
			get
			{
				return this._tmd;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdMapSummonUpdateNtf")]
	public class CmdMapSummonUpdateNtf : IExtensible
	{
		private MapMonster _summon;
		/// <summary>
		/// DefaultValue(null) marks null as the default, so a null summon is left out of the
		/// encoding and reads back null.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="summon", DataFormat=DataFormat.Default), DefaultValue(null)]
		public MapMonster summon
		{
			get
			{
				return this._summon;
			}
			set
			{
				this._summon = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
