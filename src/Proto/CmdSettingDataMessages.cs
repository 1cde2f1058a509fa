/*
 * Holds the protobuf-net contracts for settings data. Each class maps its members to numbered
 * fields through ProtoContract and ProtoMember, and the serializer reads and writes those fields
 * by reflection. The SaveReq/SaveRes pairs share one member at field 1: a SettingMsgPush list, a
 * SettingSkill list or a SettingOffExp object. CmdSettingActivitySaveRes carries a SettingActivity
 * list, and CmdSettingDataNtf gathers skill, activity, msgPush and offExp at fields 1 to 4. Every
 * class keeps unknown fields in its own extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdSettingActivitySaveRes")]
	public class CmdSettingActivitySaveRes : IExtensible
	{
		/// <summary>
		/// The list is readonly and has no setter, so activity is never null. On read, the
		/// serializer appends incoming entries to this same list. An empty list writes nothing, so
		/// on the wire an empty list and an absent one look the same.
		/// </summary>
		private readonly List<SettingActivity> _activity = new List<SettingActivity>();
		[ProtoMember(1, Name="activity", DataFormat=DataFormat.Default)]
		public List<SettingActivity> activity
		{
			get
			{
				return this._activity;
			}
		}
		private IExtension extensionObject;
		/// <summary>
		/// Backs IExtensible. The shared helper creates the store on the first call with
		/// createIfMissing true, and otherwise can return null. Fields this contract doesn't
		/// declare are kept there, so they survive a read and rewrite.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSettingDataNtf")]
	public class CmdSettingDataNtf : IExtensible
	{
		/// <summary>
		/// Field numbers 1 to 4 in this class are each member's wire identity. Renumbering one
		/// makes a peer read it under the wrong member or file it as unknown.
		/// </summary>
		private readonly List<SettingSkill> _skill = new List<SettingSkill>();
		[ProtoMember(1, Name="skill", DataFormat=DataFormat.Default)]
		public List<SettingSkill> skill
		{
			get
			{
				return this._skill;
			}
		}
		private readonly List<SettingActivity> _activity = new List<SettingActivity>();
		[ProtoMember(2, Name="activity", DataFormat=DataFormat.Default)]
		public List<SettingActivity> activity
		{
			get
			{
				return this._activity;
			}
		}
		private readonly List<SettingMsgPush> _msgPush = new List<SettingMsgPush>();
		[ProtoMember(3, Name="msgPush", DataFormat=DataFormat.Default)]
		public List<SettingMsgPush> msgPush
		{
			get
			{
				return this._msgPush;
			}
		}
		private SettingOffExp _offExp;
		/// <summary>
		/// offExp has no Specified flag, so null means absent: IsRequired=false and
		/// DefaultValue(null) let the serializer skip it. A received message without field 4 leaves
		/// offExp null, so callers test for null before use.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="offExp", DataFormat=DataFormat.Default), DefaultValue(null)]
		public SettingOffExp offExp
		{
			get
			{
				return this._offExp;
			}
			set
			{
				this._offExp = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSettingMsgPushSaveReq")]
	public class CmdSettingMsgPushSaveReq : IExtensible
	{
		/// <summary>
		/// This has the same element type and field number as CmdSettingMsgPushSaveRes, so a
		/// payload of one parses as the other.
		/// </summary>
		private readonly List<SettingMsgPush> _msgPush = new List<SettingMsgPush>();
		[ProtoMember(1, Name="msgPush", DataFormat=DataFormat.Default)]
		public List<SettingMsgPush> msgPush
		{
			get
			{
				return this._msgPush;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSettingMsgPushSaveRes")]
	public class CmdSettingMsgPushSaveRes : IExtensible
	{
		private readonly List<SettingMsgPush> _msgPush = new List<SettingMsgPush>();
		[ProtoMember(1, Name="msgPush", DataFormat=DataFormat.Default)]
		public List<SettingMsgPush> msgPush
		{
			get
			{
				return this._msgPush;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSettingOffExpSaveReq")]
	public class CmdSettingOffExpSaveReq : IExtensible
	{
		private SettingOffExp _offExp;
		/// <summary>
		/// Assigning null removes field 1 from the next write; there is no separate flag to clear.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="offExp", DataFormat=DataFormat.Default), DefaultValue(null)]
		public SettingOffExp offExp
		{
			get
			{
				return this._offExp;
			}
			set
			{
				this._offExp = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSettingOffExpSaveRes")]
	public class CmdSettingOffExpSaveRes : IExtensible
	{
		private SettingOffExp _offExp;
		[ProtoMember(1, IsRequired=false, Name="offExp", DataFormat=DataFormat.Default), DefaultValue(null)]
		public SettingOffExp offExp
		{
			get
			{
				return this._offExp;
			}
			set
			{
				this._offExp = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSettingSkillSaveReq")]
	public class CmdSettingSkillSaveReq : IExtensible
	{
		/// <summary>
		/// The message owns this list. Callers add to or clear the existing instance, since no
		/// setter exists to replace it.
		/// </summary>
		private readonly List<SettingSkill> _skill = new List<SettingSkill>();
		[ProtoMember(1, Name="skill", DataFormat=DataFormat.Default)]
		public List<SettingSkill> skill
		{
			get
			{
				return this._skill;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSettingSkillSaveRes")]
	public class CmdSettingSkillSaveRes : IExtensible
	{
		private readonly List<SettingSkill> _skill = new List<SettingSkill>();
		[ProtoMember(1, Name="skill", DataFormat=DataFormat.Default)]
		public List<SettingSkill> skill
		{
			get
			{
				return this._skill;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
