/*
 * Defines three protobuf-net contracts for guild tasks: a reward notification with a signed bonus
 * and an unsigned money value, and a talk request and response that each carry one signed taskId.
 * Every field is optional, reads as 0 when absent, and has an XSpecified flag plus private
 * ShouldSerializeX/ResetX hooks so only assigned fields are written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdGuildTaskRewardNtf")]
	public class CmdGuildTaskRewardNtf : IExtensible
	{
		/// <summary>
		/// Signed field: a negative bonus round-trips but, in the plain varint format, takes ten
		/// bytes on the wire.
		/// </summary>
		private int? _bonus;
		[ProtoMember(1, IsRequired=false, Name="bonus", DataFormat=DataFormat.TwosComplement)]
		public int bonus
		{
			get
			{
				int? nullable = this._bonus;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bonus = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bonusSpecified
		{
			get
			{
				return this._bonus.HasValue;
			}
			set
			{
				// True only when presence must change; enabling presence on an absent field stores
				// 0, disabling it clears the value.
				bool flag = value == !this._bonus.HasValue;
				if (flag)
				{
					this._bonus = (value ? new int?(this.bonus) : null);
				}
			}
		}
		private bool ShouldSerializebonus()
		{
			return this.bonusSpecified;
		}
		private void Resetbonus()
		{
			this.bonusSpecified = false;
		}
		/// <summary>
		/// Unsigned, unlike bonus, so the two fields cannot be copied into each other without a
		/// conversion.
		/// </summary>
		private uint? _money;
		[ProtoMember(2, IsRequired=false, Name="money", DataFormat=DataFormat.TwosComplement)]
		public uint money
		{
			get
			{
				uint? nullable = this._money;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._money = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool moneySpecified
		{
			get
			{
				return this._money.HasValue;
			}
			set
			{
				bool flag = value == !this._money.HasValue;
				if (flag)
				{
					this._money = (value ? new uint?(this.money) : null);
				}
			}
		}
		private bool ShouldSerializemoney()
		{
			return this.moneySpecified;
		}
		private void Resetmoney()
		{
			this.moneySpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The request and response have the same single field under the same tag, so their encoded
	/// bytes have identical layout, but they remain separate types.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildTaskTalkReq")]
	public class CmdGuildTaskTalkReq : IExtensible
	{
		/// <summary>
		/// Null means the taskId was not sent; taskIdSpecified tells that apart from an explicit 0.
		/// </summary>
		private int? _taskId;
		[ProtoMember(1, IsRequired=false, Name="taskId", DataFormat=DataFormat.TwosComplement)]
		public int taskId
		{
			get
			{
				int? nullable = this._taskId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._taskId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool taskIdSpecified
		{
			get
			{
				return this._taskId.HasValue;
			}
			set
			{
				bool flag = value == !this._taskId.HasValue;
				if (flag)
				{
					this._taskId = (value ? new int?(this.taskId) : null);
				}
			}
		}
		private bool ShouldSerializetaskId()
		{
			return this.taskIdSpecified;
		}
		private void ResettaskId()
		{
			this.taskIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The response's taskId is independent of the request; nothing here ties it to the value that
	/// was sent.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildTaskTalkRes")]
	public class CmdGuildTaskTalkRes : IExtensible
	{
		private int? _taskId;
		[ProtoMember(1, IsRequired=false, Name="taskId", DataFormat=DataFormat.TwosComplement)]
		public int taskId
		{
			get
			{
				int? nullable = this._taskId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._taskId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool taskIdSpecified
		{
			get
			{
				return this._taskId.HasValue;
			}
			set
			{
				bool flag = value == !this._taskId.HasValue;
				if (flag)
				{
					this._taskId = (value ? new int?(this.taskId) : null);
				}
			}
		}
		private bool ShouldSerializetaskId()
		{
			return this.taskIdSpecified;
		}
		private void ResettaskId()
		{
			this.taskIdSpecified = false;
		}
		/// <summary>
		/// Keeps unknown tags for round-tripping; created only when protobuf-net asks with
		/// createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
