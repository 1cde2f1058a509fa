/*
 * Request and notice contracts, mapped by protobuf-net, for entering a team instance and for
 * inviting team members into one. Each optional scalar lives in a nullable field so that an unsent
 * value differs from zero. The public getter returns 0 or false when the value is unsent. A
 * matching Specified property, with ShouldSerialize and Reset methods, exposes and clears
 * presence.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdTeamInstanceEnterReq")]
	public class CmdTeamInstanceEnterReq : IExtensible
	{
		/// <summary>
		/// TwosComplement writes a plain varint: 5 takes one byte, but a negative id such as -1
		/// takes ten.
		/// </summary>
		private int? _infoId;
		[ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				// An unset value reads as 0, the same as a sent 0; only infoIdSpecified tells them
				// apart.
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				// flag is true only when the requested state differs from the current one. Setting
				// true on a held value, or false on an unset one, changes nothing.
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					// Switching presence on copies the getter's result, which is 0 for an unset
					// field, so infoIdSpecified = true makes the message send an explicit 0.
					// Switching it off drops any stored value.
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this method by name and writes field 1 only when it returns true. A
		/// value set to 0 is therefore sent, and an unset field is omitted.
		/// </summary>
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		/// <summary>
		/// Found by naming convention; it clears field 1 back to unset through the Specified
		/// setter.
		/// </summary>
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		/// <summary>
		/// Repeated field 2 is never null. Ids are appended in wire order, and an empty list writes
		/// no bytes for this tag.
		/// </summary>
		private readonly List<ulong> _roleid = new List<ulong>();
		[ProtoMember(2, Name="roleid", DataFormat=DataFormat.TwosComplement)]
		public List<ulong> roleid
		{
			get
			{
				return this._roleid;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamInstanceInviteTeamMemberConfirmReq")]
	public class CmdTeamInstanceInviteTeamMemberConfirmReq : IExtensible
	{
		/// <summary>
		/// Same tag, type and format as leaderId in CmdTeamInstanceInviteTeamMemberNtf, so the two
		/// messages encode this value identically.
		/// </summary>
		private ulong? _leaderId;
		[ProtoMember(1, IsRequired=false, Name="leaderId", DataFormat=DataFormat.TwosComplement)]
		public ulong leaderId
		{
			get
			{
				ulong? nullable = this._leaderId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._leaderId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool leaderIdSpecified
		{
			get
			{
				return this._leaderId.HasValue;
			}
			set
			{
				bool flag = value == !this._leaderId.HasValue;
				if (flag)
				{
					this._leaderId = (value ? new ulong?(this.leaderId) : null);
				}
			}
		}
		private bool ShouldSerializeleaderId()
		{
			return this.leaderIdSpecified;
		}
		private void ResetleaderId()
		{
			this.leaderIdSpecified = false;
		}
		private int? _infoId;
		[ProtoMember(2, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		/// <summary>
		/// The field has three states: null for no answer, false and true. The getter folds null
		/// into false, so agreeSpecified is the only way to tell a sent false from a missing field.
		/// </summary>
		private bool? _agree;
		[ProtoMember(3, IsRequired=false, Name="agree", DataFormat=DataFormat.Default)]
		public bool agree
		{
			get
			{
				bool? nullable = this._agree;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._agree = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool agreeSpecified
		{
			get
			{
				return this._agree.HasValue;
			}
			set
			{
				// Same guard as the other Specified setters: agreeSpecified = true on an unset
				// field stores false, which is then written.
				bool flag = value == !this._agree.HasValue;
				if (flag)
				{
					this._agree = (value ? new bool?(this.agree) : null);
				}
			}
		}
		private bool ShouldSerializeagree()
		{
			return this.agreeSpecified;
		}
		private void Resetagree()
		{
			this.agreeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Notice counterpart of the confirm request: it carries leaderId and infoId under tags 1 and
	/// 2, but no answer.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTeamInstanceInviteTeamMemberNtf")]
	public class CmdTeamInstanceInviteTeamMemberNtf : IExtensible
	{
		private ulong? _leaderId;
		[ProtoMember(1, IsRequired=false, Name="leaderId", DataFormat=DataFormat.TwosComplement)]
		public ulong leaderId
		{
			get
			{
				ulong? nullable = this._leaderId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._leaderId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool leaderIdSpecified
		{
			get
			{
				return this._leaderId.HasValue;
			}
			set
			{
				bool flag = value == !this._leaderId.HasValue;
				if (flag)
				{
					this._leaderId = (value ? new ulong?(this.leaderId) : null);
				}
			}
		}
		private bool ShouldSerializeleaderId()
		{
			return this.leaderIdSpecified;
		}
		private void ResetleaderId()
		{
			this.leaderIdSpecified = false;
		}
		private int? _infoId;
		[ProtoMember(2, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
