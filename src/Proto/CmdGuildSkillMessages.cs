/*
 * Defines two protobuf-net contracts for guild skill level-ups: a request with skill id, level and
 * target level, and a response with skill id and a spend amount. All fields are optional unsigned
 * values that read as 0 when absent; each has an XSpecified flag and private
 * ShouldSerializeX/ResetX hooks that protobuf-net uses to write only fields that were assigned.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// All three fields are independent; nothing here checks that targetLevel is above level or
	/// that skillId is non-zero.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildSkillLevelUpReq")]
	public class CmdGuildSkillLevelUpReq : IExtensible
	{
		/// <summary>
		/// Null means not sent; assigning any value, including 0, makes the field present.
		/// </summary>
		private uint? _skillId;
		[ProtoMember(1, IsRequired=false, Name="skillId", DataFormat=DataFormat.TwosComplement)]
		public uint skillId
		{
			get
			{
				uint? nullable = this._skillId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._skillId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool skillIdSpecified
		{
			get
			{
				return this._skillId.HasValue;
			}
			set
			{
				// True only when the requested presence differs from the current one; turning
				// presence on for an absent field stores 0.
				bool flag = value == !this._skillId.HasValue;
				if (flag)
				{
					this._skillId = (value ? new uint?(this.skillId) : null);
				}
			}
		}
		private bool ShouldSerializeskillId()
		{
			return this.skillIdSpecified;
		}
		private void ResetskillId()
		{
			this.skillIdSpecified = false;
		}
		private uint? _level;
		[ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public uint level
		{
			get
			{
				uint? nullable = this._level;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._level = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool levelSpecified
		{
			get
			{
				return this._level.HasValue;
			}
			set
			{
				bool flag = value == !this._level.HasValue;
				if (flag)
				{
					this._level = (value ? new uint?(this.level) : null);
				}
			}
		}
		private bool ShouldSerializelevel()
		{
			return this.levelSpecified;
		}
		private void Resetlevel()
		{
			this.levelSpecified = false;
		}
		/// <summary>
		/// Tag 3; reading it when absent gives 0, so check targetLevelSpecified before treating 0
		/// as a real target.
		/// </summary>
		private uint? _targetLevel;
		[ProtoMember(3, IsRequired=false, Name="targetLevel", DataFormat=DataFormat.TwosComplement)]
		public uint targetLevel
		{
			get
			{
				uint? nullable = this._targetLevel;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._targetLevel = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool targetLevelSpecified
		{
			get
			{
				return this._targetLevel.HasValue;
			}
			set
			{
				bool flag = value == !this._targetLevel.HasValue;
				if (flag)
				{
					this._targetLevel = (value ? new uint?(this.targetLevel) : null);
				}
			}
		}
		private bool ShouldSerializetargetLevel()
		{
			return this.targetLevelSpecified;
		}
		private void ResettargetLevel()
		{
			this.targetLevelSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Response tags restart at 1 and are independent of the request's numbering, although skillId
	/// happens to use tag 1 in both.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildSkillLevelUpRes")]
	public class CmdGuildSkillLevelUpRes : IExtensible
	{
		private uint? _skillId;
		[ProtoMember(1, IsRequired=false, Name="skillId", DataFormat=DataFormat.TwosComplement)]
		public uint skillId
		{
			get
			{
				uint? nullable = this._skillId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._skillId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool skillIdSpecified
		{
			get
			{
				return this._skillId.HasValue;
			}
			set
			{
				bool flag = value == !this._skillId.HasValue;
				if (flag)
				{
					this._skillId = (value ? new uint?(this.skillId) : null);
				}
			}
		}
		private bool ShouldSerializeskillId()
		{
			return this.skillIdSpecified;
		}
		private void ResetskillId()
		{
			this.skillIdSpecified = false;
		}
		/// <summary>
		/// Raw unsigned amount with no arithmetic or limits applied in this class; absent reads as
		/// 0.
		/// </summary>
		private uint? _spendContri;
		[ProtoMember(2, IsRequired=false, Name="spendContri", DataFormat=DataFormat.TwosComplement)]
		public uint spendContri
		{
			get
			{
				uint? nullable = this._spendContri;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._spendContri = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool spendContriSpecified
		{
			get
			{
				return this._spendContri.HasValue;
			}
			set
			{
				bool flag = value == !this._spendContri.HasValue;
				if (flag)
				{
					this._spendContri = (value ? new uint?(this.spendContri) : null);
				}
			}
		}
		private bool ShouldSerializespendContri()
		{
			return this.spendContriSpecified;
		}
		private void ResetspendContri()
		{
			this.spendContriSpecified = false;
		}
		/// <summary>
		/// Holds fields with tags this class does not declare so they survive a decode and
		/// re-encode.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
