/*
 * Request and response messages for guild caravan actions, serialized with protobuf-net: commit,
 * finish, help look-up, help and seek-help. Optional scalars use nullable backing fields. Their
 * getters report 0 or false when unset, and a Specified flag says whether the value is present.
 * Only present values are written, because protobuf-net checks each ShouldSerialize<member> method
 * by name before writing that member. A single list field is read-only and is filled in place.
 * Each message keeps unknown fields in an extension object, so they are carried through a
 * read-then-write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Its only member is an optional bonus, so an empty message decodes to bonus 0 with
	/// bonusSpecified false.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanCommitRes")]
	public class CmdGuildCaravanCommitRes : IExtensible
	{
		/// <summary>
		/// Null marks the bonus as absent, so an explicit 0 from the other side stays
		/// distinguishable through bonusSpecified.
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
				// The flag is true only when the requested state differs from the current one.
				// Example: _bonus = 30 and bonusSpecified = false gives false == !true, so _bonus
				// becomes null. With _bonus null and bonusSpecified = true, _bonus becomes the
				// getter's 0. Requests that match the current state change nothing.
				bool flag = value == !this._bonus.HasValue;
				if (flag)
				{
					this._bonus = (value ? new int?(this.bonus) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this by naming convention before writing tag 1; false skips the field
		/// entirely.
		/// </summary>
		private bool ShouldSerializebonus()
		{
			return this.bonusSpecified;
		}
		/// <summary>
		/// Goes through the Specified setter, so it only clears a value that is present and
		/// otherwise does nothing.
		/// </summary>
		private void Resetbonus()
		{
			this.bonusSpecified = false;
		}
		/// <summary>
		/// Stores fields the contract does not define; Extensible.GetExtensionObject creates it on
		/// first use only if createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries no data members; an empty body is enough to send this request.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanFinishReq")]
	public class CmdGuildCaravanFinishReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Up to four optional values under tags 1 to 4. Each is sent only when set, so a receiver must
	/// check the Specified flags before trusting a false or 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanFinishRes")]
	public class CmdGuildCaravanFinishRes : IExtensible
	{
		/// <summary>
		/// A bool? with three states: null for absent, and true or false when sent. The getter
		/// folds null into false.
		/// </summary>
		private bool? _finishFlag;
		[ProtoMember(1, IsRequired=false, Name="finishFlag", DataFormat=DataFormat.Default)]
		public bool finishFlag
		{
			get
			{
				bool? nullable = this._finishFlag;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._finishFlag = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool finishFlagSpecified
		{
			get
			{
				return this._finishFlag.HasValue;
			}
			set
			{
				// Setting finishFlagSpecified to true while unset stores false, the getter's
				// default, so an explicit false is then written on the wire.
				bool flag = value == !this._finishFlag.HasValue;
				if (flag)
				{
					this._finishFlag = (value ? new bool?(this.finishFlag) : null);
				}
			}
		}
		private bool ShouldSerializefinishFlag()
		{
			return this.finishFlagSpecified;
		}
		private void ResetfinishFlag()
		{
			this.finishFlagSpecified = false;
		}
		/// <summary>
		/// Unsigned and encoded as a plain varint; the getter returns 0u when no value was set.
		/// </summary>
		private uint? _lastFinishTime;
		[ProtoMember(2, IsRequired=false, Name="lastFinishTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastFinishTime
		{
			get
			{
				uint? nullable = this._lastFinishTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastFinishTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastFinishTimeSpecified
		{
			get
			{
				return this._lastFinishTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastFinishTime.HasValue;
				if (flag)
				{
					this._lastFinishTime = (value ? new uint?(this.lastFinishTime) : null);
				}
			}
		}
		private bool ShouldSerializelastFinishTime()
		{
			return this.lastFinishTimeSpecified;
		}
		private void ResetlastFinishTime()
		{
			this.lastFinishTimeSpecified = false;
		}
		/// <summary>
		/// Same three-state pattern as finishFlag, written under tag 3.
		/// </summary>
		private bool? _acceptFlag;
		[ProtoMember(3, IsRequired=false, Name="acceptFlag", DataFormat=DataFormat.Default)]
		public bool acceptFlag
		{
			get
			{
				bool? nullable = this._acceptFlag;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._acceptFlag = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool acceptFlagSpecified
		{
			get
			{
				return this._acceptFlag.HasValue;
			}
			set
			{
				bool flag = value == !this._acceptFlag.HasValue;
				if (flag)
				{
					this._acceptFlag = (value ? new bool?(this.acceptFlag) : null);
				}
			}
		}
		private bool ShouldSerializeacceptFlag()
		{
			return this.acceptFlagSpecified;
		}
		private void ResetacceptFlag()
		{
			this.acceptFlagSpecified = false;
		}
		/// <summary>
		/// Shares its name with the bonus in CmdGuildCaravanCommitRes, but here it uses tag 4. Tags
		/// are per message, so changing either tag breaks compatibility with the other side
		/// independently.
		/// </summary>
		private int? _bonus;
		[ProtoMember(4, IsRequired=false, Name="bonus", DataFormat=DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Sends one optional role id; when it is not set, nothing is written and the receiver reads 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanHelpLookReq")]
	public class CmdGuildCaravanHelpLookReq : IExtensible
	{
		/// <summary>
		/// A ulong? written as a plain varint, so large ids up to ulong.MaxValue round-trip without
		/// sign issues.
		/// </summary>
		private ulong? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				bool flag = value == !this._roleId.HasValue;
				if (flag)
				{
					this._roleId = (value ? new ulong?(this.roleId) : null);
				}
			}
		}
		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Returns the role id and a list of ints; an unset role id reads back as 0uL.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanHelpLookRes")]
	public class CmdGuildCaravanHelpLookRes : IExtensible
	{
		private ulong? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				bool flag = value == !this._roleId.HasValue;
				if (flag)
				{
					this._roleId = (value ? new ulong?(this.roleId) : null);
				}
			}
		}
		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		/// <summary>
		/// Readonly and never null. Deserialization adds into this list, so reading into a reused
		/// instance appends to what is already there. Without IsPacked, each element is written
		/// with its own tag 2 header.
		/// </summary>
		private readonly List<int> _seekHelps = new List<int>();
		[ProtoMember(2, Name="seekHelps", DataFormat=DataFormat.TwosComplement)]
		public List<int> seekHelps
		{
			get
			{
				return this._seekHelps;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three optional values under tags 1 to 3; any mix of them may be set, and unset ones are left
	/// off the wire.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanHelpReq")]
	public class CmdGuildCaravanHelpReq : IExtensible
	{
		private ulong? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				bool flag = value == !this._roleId.HasValue;
				if (flag)
				{
					// Setting roleIdSpecified to true while unset stores 0uL; the flag can only
					// mark the getter's default as present, not supply a real id.
					this._roleId = (value ? new ulong?(this.roleId) : null);
				}
			}
		}
		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		/// <summary>
		/// Nullable so that a tag id of 0 sent on purpose still shows as tagIdSpecified true.
		/// </summary>
		private int? _tagId;
		[ProtoMember(2, IsRequired=false, Name="tagId", DataFormat=DataFormat.TwosComplement)]
		public int tagId
		{
			get
			{
				int? nullable = this._tagId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._tagId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool tagIdSpecified
		{
			get
			{
				return this._tagId.HasValue;
			}
			set
			{
				bool flag = value == !this._tagId.HasValue;
				if (flag)
				{
					this._tagId = (value ? new int?(this.tagId) : null);
				}
			}
		}
		private bool ShouldSerializetagId()
		{
			return this.tagIdSpecified;
		}
		private void ResettagId()
		{
			this.tagIdSpecified = false;
		}
		/// <summary>
		/// The getter returns false both when the value was sent as false and when it was never
		/// sent; useTicketSpecified separates the two.
		/// </summary>
		private bool? _useTicket;
		[ProtoMember(3, IsRequired=false, Name="useTicket", DataFormat=DataFormat.Default)]
		public bool useTicket
		{
			get
			{
				bool? nullable = this._useTicket;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._useTicket = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool useTicketSpecified
		{
			get
			{
				return this._useTicket.HasValue;
			}
			set
			{
				bool flag = value == !this._useTicket.HasValue;
				if (flag)
				{
					this._useTicket = (value ? new bool?(this.useTicket) : null);
				}
			}
		}
		private bool ShouldSerializeuseTicket()
		{
			return this.useTicketSpecified;
		}
		private void ResetuseTicket()
		{
			this.useTicketSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Returns two optional counters under tags 1 and 2; an empty body decodes to 0 for each, with
	/// both Specified flags false.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanHelpRes")]
	public class CmdGuildCaravanHelpRes : IExtensible
	{
		private int? _helpCount;
		[ProtoMember(1, IsRequired=false, Name="helpCount", DataFormat=DataFormat.TwosComplement)]
		public int helpCount
		{
			get
			{
				int? nullable = this._helpCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._helpCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool helpCountSpecified
		{
			get
			{
				return this._helpCount.HasValue;
			}
			set
			{
				bool flag = value == !this._helpCount.HasValue;
				if (flag)
				{
					this._helpCount = (value ? new int?(this.helpCount) : null);
				}
			}
		}
		private bool ShouldSerializehelpCount()
		{
			return this.helpCountSpecified;
		}
		private void ResethelpCount()
		{
			this.helpCountSpecified = false;
		}
		/// <summary>
		/// Unsigned and sent as a plain varint; 0u is returned when it is absent.
		/// </summary>
		private uint? _lastHelpTime;
		[ProtoMember(2, IsRequired=false, Name="lastHelpTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastHelpTime
		{
			get
			{
				uint? nullable = this._lastHelpTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastHelpTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastHelpTimeSpecified
		{
			get
			{
				return this._lastHelpTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastHelpTime.HasValue;
				if (flag)
				{
					this._lastHelpTime = (value ? new uint?(this.lastHelpTime) : null);
				}
			}
		}
		private bool ShouldSerializelastHelpTime()
		{
			return this.lastHelpTimeSpecified;
		}
		private void ResetlastHelpTime()
		{
			this.lastHelpTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has only one optional field, so an unset tagId yields an empty message body.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanSeekHelpReq")]
	public class CmdGuildCaravanSeekHelpReq : IExtensible
	{
		private int? _tagId;
		[ProtoMember(1, IsRequired=false, Name="tagId", DataFormat=DataFormat.TwosComplement)]
		public int tagId
		{
			get
			{
				int? nullable = this._tagId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._tagId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool tagIdSpecified
		{
			get
			{
				return this._tagId.HasValue;
			}
			set
			{
				bool flag = value == !this._tagId.HasValue;
				if (flag)
				{
					this._tagId = (value ? new int?(this.tagId) : null);
				}
			}
		}
		private bool ShouldSerializetagId()
		{
			return this.tagIdSpecified;
		}
		private void ResettagId()
		{
			this.tagIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Returns a single optional count; when it is unset, seekHelpCount reads 0 and
	/// seekHelpCountSpecified reads false.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCaravanSeekHelpRes")]
	public class CmdGuildCaravanSeekHelpRes : IExtensible
	{
		private int? _seekHelpCount;
		[ProtoMember(1, IsRequired=false, Name="seekHelpCount", DataFormat=DataFormat.TwosComplement)]
		public int seekHelpCount
		{
			get
			{
				int? nullable = this._seekHelpCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._seekHelpCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool seekHelpCountSpecified
		{
			get
			{
				return this._seekHelpCount.HasValue;
			}
			set
			{
				bool flag = value == !this._seekHelpCount.HasValue;
				if (flag)
				{
					this._seekHelpCount = (value ? new int?(this.seekHelpCount) : null);
				}
			}
		}
		private bool ShouldSerializeseekHelpCount()
		{
			return this.seekHelpCountSpecified;
		}
		private void ResetseekHelpCount()
		{
			this.seekHelpCountSpecified = false;
		}
		/// <summary>
		/// Keeps unknown tags so a message read from a newer peer keeps those fields when it is
		/// written again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
