/*
 * Defines protobuf-net message contracts for red packet data. One response holds two repeated
 * lists. Several notifications each wrap one nested SmpRedPacket, RedPacketData or
 * RedPacketRecord. A lookup response pairs an optional flag with a packet. The classes hold data
 * only: the serializer reads and writes members by their ProtoMember tag. Each class also keeps
 * unknown fields in its own extension object, so they survive a read-then-write round trip.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRedPacketDataRes")]
	public class CmdRedPacketDataRes : IExtensible
	{
		/// <summary>
		/// Created once and never replaced, so the list is never null. When deserializing,
		/// protobuf-net appends incoming elements to this existing instance, which is why no setter
		/// is needed.
		/// </summary>
		private readonly List<SmpRedPacket> _redPackets = new List<SmpRedPacket>();
		/// <summary>
		/// A repeated field with tag 1. An empty list puts nothing on the wire, so a reader cannot
		/// tell an empty list from an absent one.
		/// </summary>
		[ProtoMember(1, Name="redPackets", DataFormat=DataFormat.Default)]
		public List<SmpRedPacket> redPackets
		{
			get
			{
				return this._redPackets;
			}
		}
		private readonly List<RedPacketRecord> _records = new List<RedPacketRecord>();
		[ProtoMember(2, Name="records", DataFormat=DataFormat.Default)]
		public List<RedPacketRecord> records
		{
			get
			{
				return this._records;
			}
		}
		private IExtension extensionObject;
		/// <summary>
		/// Gives protobuf-net a per-instance store for fields whose tags this class does not
		/// declare. Extensible.GetExtensionObject creates that store lazily, and only when
		/// createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketListAddNtf")]
	public class CmdRedPacketListAddNtf : IExtensible
	{
		private SmpRedPacket _packet;
		/// <summary>
		/// A null packet is left out when writing. A message without tag 1 reads back as null, so
		/// consumers must null-check it.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="packet", DataFormat=DataFormat.Default), DefaultValue(null)]
		public SmpRedPacket packet
		{
			get
			{
				return this._packet;
			}
			set
			{
				this._packet = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketLookUpRes")]
	public class CmdRedPacketLookUpRes : IExtensible
	{
		/// <summary>
		/// The nullable backing field records whether tag 1 was set or received, which a plain bool
		/// could not do.
		/// </summary>
		private bool? _opened;
		[ProtoMember(1, IsRequired=false, Name="opened", DataFormat=DataFormat.Default)]
		public bool opened
		{
			get
			{
				// An unset flag reads as false, the same as an explicit false. Use openedSpecified
				// to tell the two apart.
				bool? nullable = this._opened;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._opened = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool openedSpecified
		{
			get
			{
				return this._opened.HasValue;
			}
			set
			{
				// The setter acts only when the requested state differs from the current one.
				// Example: with _opened null, setting true makes flag true and stores the getter's
				// current value, false, so false is then written explicitly.
				bool flag = value == !this._opened.HasValue;
				if (flag)
				{
					this._opened = (value ? new bool?(this.opened) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net looks up this name pattern by reflection. When it returns false, tag 1 is
		/// skipped, so an unset flag is omitted rather than written as false.
		/// </summary>
		private bool ShouldSerializeopened()
		{
			return this.openedSpecified;
		}
		private void Resetopened()
		{
			this.openedSpecified = false;
		}
		private RedPacketData _packet;
		[ProtoMember(2, IsRequired=false, Name="packet", DataFormat=DataFormat.Default), DefaultValue(null)]
		public RedPacketData packet
		{
			get
			{
				return this._packet;
			}
			set
			{
				this._packet = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketOpenRes")]
	public class CmdRedPacketOpenRes : IExtensible
	{
		private RedPacketData _packet;
		[ProtoMember(1, IsRequired=false, Name="packet", DataFormat=DataFormat.Default), DefaultValue(null)]
		public RedPacketData packet
		{
			get
			{
				return this._packet;
			}
			set
			{
				this._packet = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketRecordAddNtf")]
	public class CmdRedPacketRecordAddNtf : IExtensible
	{
		private RedPacketRecord _record;
		[ProtoMember(1, IsRequired=false, Name="record", DataFormat=DataFormat.Default), DefaultValue(null)]
		public RedPacketRecord record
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

	[Serializable, ProtoContract(Name="CmdRedPacketRecordUpdateNtf")]
	public class CmdRedPacketRecordUpdateNtf : IExtensible
	{
		private RedPacketRecord _record;
		[ProtoMember(1, IsRequired=false, Name="record", DataFormat=DataFormat.Default), DefaultValue(null)]
		public RedPacketRecord record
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
}
