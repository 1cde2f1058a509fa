/*
 * Defines protobuf-net contracts for red packet requests, responses and notifications. Each is a
 * flat message of optional scalar fields, except CmdRedPacketDataReq and
 * CmdRedPacketDataUnWhatchReq, which declare none. Every scalar member follows the same pattern: a
 * nullable backing field, a getter that falls back to zero, a Specified property, and
 * ShouldSerialize and Reset methods. Together these let the serializer omit a member that was
 * never set. Tag numbers, not declaration order, fix the wire layout, and the same member name
 * carries different tags in different classes, so tags must stay exactly as declared for both
 * peers to agree.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRedPacketCountNtf")]
	public class CmdRedPacketCountNtf : IExtensible
	{
		/// <summary>
		/// Stays null until it is assigned or read from the wire. The getter turns null into 0.
		/// </summary>
		private int? _notGiveOutCount;
		/// <summary>
		/// TwosComplement writes a plain varint. Non-negative counts stay compact, but a negative
		/// value such as -1 always takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="notGiveOutCount", DataFormat=DataFormat.TwosComplement)]
		public int notGiveOutCount
		{
			get
			{
				int? nullable = this._notGiveOutCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._notGiveOutCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool notGiveOutCountSpecified
		{
			get
			{
				return this._notGiveOutCount.HasValue;
			}
			set
			{
				// flag is true only when value asks for a change. Example: with 5 stored, setting
				// false makes flag true and clears the field to null, so it is no longer written.
				// With nothing stored, setting false does nothing.
				bool flag = value == !this._notGiveOutCount.HasValue;
				if (flag)
				{
					this._notGiveOutCount = (value ? new int?(this.notGiveOutCount) : null);
				}
			}
		}
		/// <summary>
		/// Found by name through reflection. Returning false keeps tag 1 off the wire entirely.
		/// </summary>
		private bool ShouldSerializenotGiveOutCount()
		{
			return this.notGiveOutCountSpecified;
		}
		/// <summary>
		/// Returns the field to unset by way of the Specified setter, so the getter reports 0
		/// again.
		/// </summary>
		private void ResetnotGiveOutCount()
		{
			this.notGiveOutCountSpecified = false;
		}
		private int? _notOpenCount;
		[ProtoMember(2, IsRequired=false, Name="notOpenCount", DataFormat=DataFormat.TwosComplement)]
		public int notOpenCount
		{
			get
			{
				int? nullable = this._notOpenCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._notOpenCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool notOpenCountSpecified
		{
			get
			{
				return this._notOpenCount.HasValue;
			}
			set
			{
				bool flag = value == !this._notOpenCount.HasValue;
				if (flag)
				{
					this._notOpenCount = (value ? new int?(this.notOpenCount) : null);
				}
			}
		}
		private bool ShouldSerializenotOpenCount()
		{
			return this.notOpenCountSpecified;
		}
		private void ResetnotOpenCount()
		{
			this.notOpenCountSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no members, so a fresh instance serializes to zero bytes. Anything a peer sends is
	/// kept only in the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRedPacketDataReq")]
	public class CmdRedPacketDataReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has the same empty shape as CmdRedPacketDataReq. On the wire the two bodies are identical,
	/// both empty unless extension data is present.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRedPacketDataUnWhatchReq")]
	public class CmdRedPacketDataUnWhatchReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketGiveOutNtf")]
	public class CmdRedPacketGiveOutNtf : IExtensible
	{
		/// <summary>
		/// uid is an unsigned 64-bit varint. A value of 0 cannot be told apart from unset unless
		/// uidSpecified is checked.
		/// </summary>
		private ulong? _uid;
		[ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public ulong uid
		{
			get
			{
				ulong? nullable = this._uid;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._uid = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool uidSpecified
		{
			get
			{
				return this._uid.HasValue;
			}
			set
			{
				bool flag = value == !this._uid.HasValue;
				if (flag)
				{
					this._uid = (value ? new ulong?(this.uid) : null);
				}
			}
		}
		private bool ShouldSerializeuid()
		{
			return this.uidSpecified;
		}
		private void Resetuid()
		{
			this.uidSpecified = false;
		}
		/// <summary>
		/// The second tag of this notification. It is set independently of uid, and either field
		/// alone still makes a valid message.
		/// </summary>
		private int? _myOpenCount;
		[ProtoMember(2, IsRequired=false, Name="myOpenCount", DataFormat=DataFormat.TwosComplement)]
		public int myOpenCount
		{
			get
			{
				int? nullable = this._myOpenCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myOpenCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myOpenCountSpecified
		{
			get
			{
				return this._myOpenCount.HasValue;
			}
			set
			{
				bool flag = value == !this._myOpenCount.HasValue;
				if (flag)
				{
					this._myOpenCount = (value ? new int?(this.myOpenCount) : null);
				}
			}
		}
		private bool ShouldSerializemyOpenCount()
		{
			return this.myOpenCountSpecified;
		}
		private void ResetmyOpenCount()
		{
			this.myOpenCountSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketGiveOutReq")]
	public class CmdRedPacketGiveOutReq : IExtensible
	{
		/// <summary>
		/// The whole body of this request is the single optional uid at tag 1.
		/// </summary>
		private ulong? _uid;
		[ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public ulong uid
		{
			get
			{
				ulong? nullable = this._uid;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._uid = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool uidSpecified
		{
			get
			{
				return this._uid.HasValue;
			}
			set
			{
				bool flag = value == !this._uid.HasValue;
				if (flag)
				{
					this._uid = (value ? new ulong?(this.uid) : null);
				}
			}
		}
		private bool ShouldSerializeuid()
		{
			return this.uidSpecified;
		}
		private void Resetuid()
		{
			this.uidSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketGiveOutRes")]
	public class CmdRedPacketGiveOutRes : IExtensible
	{
		/// <summary>
		/// In this response uid is tag 1 and state is tag 2. This is the reverse of
		/// CmdRedPacketStateUpdateNtf, where state is tag 1.
		/// </summary>
		private ulong? _uid;
		[ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public ulong uid
		{
			get
			{
				ulong? nullable = this._uid;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._uid = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool uidSpecified
		{
			get
			{
				return this._uid.HasValue;
			}
			set
			{
				bool flag = value == !this._uid.HasValue;
				if (flag)
				{
					this._uid = (value ? new ulong?(this.uid) : null);
				}
			}
		}
		private bool ShouldSerializeuid()
		{
			return this.uidSpecified;
		}
		private void Resetuid()
		{
			this.uidSpecified = false;
		}
		private int? _state;
		[ProtoMember(2, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
		public int state
		{
			get
			{
				int? nullable = this._state;
				if (!nullable.HasValue)
				{
					// An absent state and an explicit 0 both read as 0 here. stateSpecified is the
					// only way to tell them apart.
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._state = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool stateSpecified
		{
			get
			{
				return this._state.HasValue;
			}
			set
			{
				bool flag = value == !this._state.HasValue;
				if (flag)
				{
					this._state = (value ? new int?(this.state) : null);
				}
			}
		}
		/// <summary>
		/// When this returns false, state is not written, so a receiver sees tag 2 as missing
		/// rather than as 0.
		/// </summary>
		private bool ShouldSerializestate()
		{
			return this.stateSpecified;
		}
		private void Resetstate()
		{
			this.stateSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketListDelNtf")]
	public class CmdRedPacketListDelNtf : IExtensible
	{
		/// <summary>
		/// uid alone forms the body. An instance with uid never set serializes to zero bytes.
		/// </summary>
		private ulong? _uid;
		[ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public ulong uid
		{
			get
			{
				ulong? nullable = this._uid;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._uid = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool uidSpecified
		{
			get
			{
				return this._uid.HasValue;
			}
			set
			{
				bool flag = value == !this._uid.HasValue;
				if (flag)
				{
					this._uid = (value ? new ulong?(this.uid) : null);
				}
			}
		}
		private bool ShouldSerializeuid()
		{
			return this.uidSpecified;
		}
		private void Resetuid()
		{
			this.uidSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketLookUpReq")]
	public class CmdRedPacketLookUpReq : IExtensible
	{
		/// <summary>
		/// Same single-field layout as the other uid-only requests. Readers must not assume the tag
		/// 1 value is present.
		/// </summary>
		private ulong? _uid;
		[ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public ulong uid
		{
			get
			{
				ulong? nullable = this._uid;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._uid = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool uidSpecified
		{
			get
			{
				return this._uid.HasValue;
			}
			set
			{
				bool flag = value == !this._uid.HasValue;
				if (flag)
				{
					this._uid = (value ? new ulong?(this.uid) : null);
				}
			}
		}
		private bool ShouldSerializeuid()
		{
			return this.uidSpecified;
		}
		private void Resetuid()
		{
			this.uidSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketOpenReq")]
	public class CmdRedPacketOpenReq : IExtensible
	{
		/// <summary>
		/// Also carries only uid at tag 1. Nothing in the message body marks it as different from
		/// CmdRedPacketLookUpReq.
		/// </summary>
		private ulong? _uid;
		[ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public ulong uid
		{
			get
			{
				ulong? nullable = this._uid;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._uid = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool uidSpecified
		{
			get
			{
				return this._uid.HasValue;
			}
			set
			{
				bool flag = value == !this._uid.HasValue;
				if (flag)
				{
					this._uid = (value ? new ulong?(this.uid) : null);
				}
			}
		}
		private bool ShouldSerializeuid()
		{
			return this.uidSpecified;
		}
		private void Resetuid()
		{
			this.uidSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRedPacketStateUpdateNtf")]
	public class CmdRedPacketStateUpdateNtf : IExtensible
	{
		/// <summary>
		/// Here state is tag 1 and uid is tag 2. Moving either tag would make existing peers decode
		/// the two fields in swapped roles.
		/// </summary>
		private int? _state;
		[ProtoMember(1, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
		public int state
		{
			get
			{
				int? nullable = this._state;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._state = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool stateSpecified
		{
			get
			{
				return this._state.HasValue;
			}
			set
			{
				bool flag = value == !this._state.HasValue;
				if (flag)
				{
					this._state = (value ? new int?(this.state) : null);
				}
			}
		}
		private bool ShouldSerializestate()
		{
			return this.stateSpecified;
		}
		private void Resetstate()
		{
			this.stateSpecified = false;
		}
		/// <summary>
		/// Declared after state and bound to tag 2. Its reflection-found companions below control
		/// whether it is emitted.
		/// </summary>
		private ulong? _uid;
		[ProtoMember(2, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public ulong uid
		{
			get
			{
				ulong? nullable = this._uid;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._uid = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool uidSpecified
		{
			get
			{
				return this._uid.HasValue;
			}
			set
			{
				bool flag = value == !this._uid.HasValue;
				// Example: after uid = 7, setting uidSpecified to true finds flag false and keeps
				// 7. Setting it to false then clears uid to null, and the getter returns 0.
				if (flag)
				{
					this._uid = (value ? new ulong?(this.uid) : null);
				}
			}
		}
		private bool ShouldSerializeuid()
		{
			return this.uidSpecified;
		}
		private void Resetuid()
		{
			this.uidSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
