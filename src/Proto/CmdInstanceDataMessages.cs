/*
 * Defines three protobuf-net message contracts. One carries a repeated list of InstanceDmg
 * entries. One carries a repeated list of StoryAwardItem entries plus an optional unsigned field.
 * The last wraps one optional InstanceStory. Each keeps an extension object so that fields it does
 * not declare survive being read and written back out.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdInstanceDamageListRes")]
	public class CmdInstanceDamageListRes : IExtensible
	{
		/// <summary>
		/// The list is readonly and created with the object, so this getter never returns null.
		/// protobuf-net appends decoded elements to this same list. An empty list writes nothing
		/// for tag 1.
		/// </summary>
		private readonly List<InstanceDmg> _dmgList = new List<InstanceDmg>();
		[ProtoMember(1, Name="dmgList", DataFormat=DataFormat.Default)]
		public List<InstanceDmg> dmgList
		{
			get
			{
				return this._dmgList;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdInstanceOneButtonSweepRes")]
	public class CmdInstanceOneButtonSweepRes : IExtensible
	{
		private readonly List<StoryAwardItem> _item = new List<StoryAwardItem>();
		[ProtoMember(1, Name="item", DataFormat=DataFormat.Default)]
		public List<StoryAwardItem> item
		{
			get
			{
				return this._item;
			}
		}
		/// <summary>
		/// Null means bagfull was never set or received, which is how an absent field is told apart
		/// from an explicit 0.
		/// </summary>
		private uint? _bagfull;
		[ProtoMember(2, IsRequired=false, Name="bagfull", DataFormat=DataFormat.TwosComplement)]
		public uint bagfull
		{
			get
			{
				uint? nullable = this._bagfull;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bagfull = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bagfullSpecified
		{
			get
			{
				return this._bagfull.HasValue;
			}
			set
			{
				// The flag is true only when the requested state differs from the current one. For
				// example, setting true on an unset field stores 0, the getter's default, so 0 is
				// then written explicitly. Setting false on a set field clears it back to null.
				bool flag = value == !this._bagfull.HasValue;
				if (flag)
				{
					this._bagfull = (value ? new uint?(this.bagfull) : null);
				}
			}
		}
		private bool ShouldSerializebagfull()
		{
			return this.bagfullSpecified;
		}
		private void Resetbagfull()
		{
			this.bagfullSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdInstanceStoryDataUpdateNtf")]
	public class CmdInstanceStoryDataUpdateNtf : IExtensible
	{
		private InstanceStory _story;
		/// <summary>
		/// With DefaultValue(null) on a reference-typed member, a null story is left off the wire
		/// and reads back as null.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="story", DataFormat=DataFormat.Default), DefaultValue(null)]
		public InstanceStory story
		{
			get
			{
				return this._story;
			}
			set
			{
				this._story = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
