/*
 * One protobuf-net request with three optional int fields: passiveSkillId (1), level (2) and
 * targetLevel (3). Each is kept in a nullable backing field so "never set" and "set to 0" stay
 * distinct. The getter reports null as 0, and the Specified property reads and toggles presence.
 * The private ShouldSerialize/Reset hooks, which protobuf-net finds by name, let the serializer
 * skip or clear an absent field.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdPassiveSkillLevelUpReq")]
	public class CmdPassiveSkillLevelUpReq : IExtensible
	{
		/// <summary>
		/// Null means absent; any assignment through passiveSkillId, including 0, marks the field
		/// present.
		/// </summary>
		private int? _passiveSkillId;
		[ProtoMember(1, IsRequired=false, Name="passiveSkillId", DataFormat=DataFormat.TwosComplement)]
		public int passiveSkillId
		{
			get
			{
				int? nullable = this._passiveSkillId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._passiveSkillId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool passiveSkillIdSpecified
		{
			get
			{
				return this._passiveSkillId.HasValue;
			}
			set
			{
				// Changes state only when asked for the opposite of the current one. If absent and
				// set true, it stores the getter's 0, so field 1 is written as 0. If present at 7
				// and set true, it keeps 7. If set false while present, it nulls the field.
				bool flag = value == !this._passiveSkillId.HasValue;
				if (flag)
				{
					this._passiveSkillId = (value ? new int?(this.passiveSkillId) : null);
				}
			}
		}
		/// <summary>
		/// Returns false while the field is absent, so protobuf-net writes nothing for field 1.
		/// </summary>
		private bool ShouldSerializepassiveSkillId()
		{
			return this.passiveSkillIdSpecified;
		}
		private void ResetpassiveSkillId()
		{
			this.passiveSkillIdSpecified = false;
		}
		private int? _level;
		/// <summary>
		/// TwosComplement writes a plain varint rather than zigzag: level 5 takes one byte, while a
		/// negative level takes ten.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				int? nullable = this._level;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._level = new int?(value);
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
					this._level = (value ? new int?(this.level) : null);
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
		private int? _targetLevel;
		[ProtoMember(3, IsRequired=false, Name="targetLevel", DataFormat=DataFormat.TwosComplement)]
		public int targetLevel
		{
			get
			{
				int? nullable = this._targetLevel;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._targetLevel = new int?(value);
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
					this._targetLevel = (value ? new int?(this.targetLevel) : null);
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
}
