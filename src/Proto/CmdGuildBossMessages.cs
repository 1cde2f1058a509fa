/*
 * Defines the protobuf-net messages for a guild boss feature. These are a data response with boss
 * entries, damage rankings and the caller's own standing, plus a request and response pair that
 * share the same two fields. Scalar fields keep presence in nullable backing fields, read as zero
 * or false when absent, and are written only when their Specified flag is true. List fields are
 * fixed, read-only instances that the serializer fills in place. Every class keeps an extension
 * object so that unknown fields are preserved across a read and a later write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Carries eleven fields. They mix optional scalars with three repeated lists of other message
	/// types that are declared elsewhere in the Proto namespace.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildBossDataRes")]
	public class CmdGuildBossDataRes : IExtensible
	{
		/// <summary>
		/// Field 1 is signed and optional. Absent reads as 0, the same as every other int field
		/// here.
		/// </summary>
		private int? _actId;
		[ProtoMember(1, IsRequired=false, Name="actId", DataFormat=DataFormat.TwosComplement)]
		public int actId
		{
			get
			{
				int? nullable = this._actId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._actId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool actIdSpecified
		{
			get
			{
				return this._actId.HasValue;
			}
			set
			{
				bool flag = value == !this._actId.HasValue;
				if (flag)
				{
					this._actId = (value ? new int?(this.actId) : null);
				}
			}
		}
		private bool ShouldSerializeactId()
		{
			return this.actIdSpecified;
		}
		private void ResetactId()
		{
			this.actIdSpecified = false;
		}
		/// <summary>
		/// The list is created once and exposed without a setter, so deserialization and callers
		/// add to this same instance. Reading into an existing object appends to the entries
		/// already held.
		/// </summary>
		private readonly List<GuildBossData> _bossList = new List<GuildBossData>();
		/// <summary>
		/// A repeated field has no presence flag. An empty list writes nothing, and on reading,
		/// each occurrence of field 2 adds one element.
		/// </summary>
		[ProtoMember(2, Name="bossList", DataFormat=DataFormat.Default)]
		public List<GuildBossData> bossList
		{
			get
			{
				return this._bossList;
			}
		}
		/// <summary>
		/// Absent and false read the same, so openedSpecified is the only way to know whether the
		/// sender included this flag.
		/// </summary>
		private bool? _opened;
		[ProtoMember(3, IsRequired=false, Name="opened", DataFormat=DataFormat.Default)]
		public bool opened
		{
			get
			{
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
				bool flag = value == !this._opened.HasValue;
				if (flag)
				{
					// Turning presence on while absent stores false, because the getter returns
					// false for a missing value.
					this._opened = (value ? new bool?(this.opened) : null);
				}
			}
		}
		private bool ShouldSerializeopened()
		{
			return this.openedSpecified;
		}
		private void Resetopened()
		{
			this.openedSpecified = false;
		}
		/// <summary>
		/// Field 4 is unsigned, so values are never negative. Absent reads as 0u.
		/// </summary>
		private uint? _lastOpenTime;
		[ProtoMember(4, IsRequired=false, Name="lastOpenTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastOpenTime
		{
			get
			{
				uint? nullable = this._lastOpenTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastOpenTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastOpenTimeSpecified
		{
			get
			{
				return this._lastOpenTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastOpenTime.HasValue;
				if (flag)
				{
					this._lastOpenTime = (value ? new uint?(this.lastOpenTime) : null);
				}
			}
		}
		private bool ShouldSerializelastOpenTime()
		{
			return this.lastOpenTimeSpecified;
		}
		private void ResetlastOpenTime()
		{
			this.lastOpenTimeSpecified = false;
		}
		/// <summary>
		/// Field 5 behaves like bossList, a read-only list that is appended to during reads.
		/// </summary>
		private readonly List<GuildBossGuildDmgRank> _guildDmgList = new List<GuildBossGuildDmgRank>();
		[ProtoMember(5, Name="guildDmgList", DataFormat=DataFormat.Default)]
		public List<GuildBossGuildDmgRank> guildDmgList
		{
			get
			{
				return this._guildDmgList;
			}
		}
		/// <summary>
		/// Field 6 uses the same append-in-place behaviour as the other two lists in this message.
		/// </summary>
		private readonly List<GuildBossRoleDmgRank> _roleDmgList = new List<GuildBossRoleDmgRank>();
		[ProtoMember(6, Name="roleDmgList", DataFormat=DataFormat.Default)]
		public List<GuildBossRoleDmgRank> roleDmgList
		{
			get
			{
				return this._roleDmgList;
			}
		}
		/// <summary>
		/// A 64-bit unsigned total. As a varint, large totals take up to ten bytes, and absent
		/// reads as 0uL.
		/// </summary>
		private ulong? _myGuildDmg;
		[ProtoMember(7, IsRequired=false, Name="myGuildDmg", DataFormat=DataFormat.TwosComplement)]
		public ulong myGuildDmg
		{
			get
			{
				ulong? nullable = this._myGuildDmg;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myGuildDmg = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myGuildDmgSpecified
		{
			get
			{
				return this._myGuildDmg.HasValue;
			}
			set
			{
				bool flag = value == !this._myGuildDmg.HasValue;
				if (flag)
				{
					this._myGuildDmg = (value ? new ulong?(this.myGuildDmg) : null);
				}
			}
		}
		private bool ShouldSerializemyGuildDmg()
		{
			return this.myGuildDmgSpecified;
		}
		private void ResetmyGuildDmg()
		{
			this.myGuildDmgSpecified = false;
		}
		/// <summary>
		/// Optional unsigned field 8. An unset value and an explicit 0 both read as 0u, so callers
		/// must check myGuildRankNumSpecified to tell them apart.
		/// </summary>
		private uint? _myGuildRankNum;
		[ProtoMember(8, IsRequired=false, Name="myGuildRankNum", DataFormat=DataFormat.TwosComplement)]
		public uint myGuildRankNum
		{
			get
			{
				uint? nullable = this._myGuildRankNum;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myGuildRankNum = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myGuildRankNumSpecified
		{
			get
			{
				return this._myGuildRankNum.HasValue;
			}
			set
			{
				bool flag = value == !this._myGuildRankNum.HasValue;
				if (flag)
				{
					this._myGuildRankNum = (value ? new uint?(this.myGuildRankNum) : null);
				}
			}
		}
		private bool ShouldSerializemyGuildRankNum()
		{
			return this.myGuildRankNumSpecified;
		}
		private void ResetmyGuildRankNum()
		{
			this.myGuildRankNumSpecified = false;
		}
		/// <summary>
		/// Field 9 has the same 64-bit unsigned form and absence rules as myGuildDmg.
		/// </summary>
		private ulong? _myDmg;
		[ProtoMember(9, IsRequired=false, Name="myDmg", DataFormat=DataFormat.TwosComplement)]
		public ulong myDmg
		{
			get
			{
				ulong? nullable = this._myDmg;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myDmg = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myDmgSpecified
		{
			get
			{
				return this._myDmg.HasValue;
			}
			set
			{
				bool flag = value == !this._myDmg.HasValue;
				if (flag)
				{
					this._myDmg = (value ? new ulong?(this.myDmg) : null);
				}
			}
		}
		private bool ShouldSerializemyDmg()
		{
			return this.myDmgSpecified;
		}
		private void ResetmyDmg()
		{
			this.myDmgSpecified = false;
		}
		/// <summary>
		/// Field 10 follows the same presence rules as myGuildRankNum.
		/// </summary>
		private uint? _myRankNum;
		[ProtoMember(10, IsRequired=false, Name="myRankNum", DataFormat=DataFormat.TwosComplement)]
		public uint myRankNum
		{
			get
			{
				uint? nullable = this._myRankNum;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myRankNum = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myRankNumSpecified
		{
			get
			{
				return this._myRankNum.HasValue;
			}
			set
			{
				bool flag = value == !this._myRankNum.HasValue;
				if (flag)
				{
					this._myRankNum = (value ? new uint?(this.myRankNum) : null);
				}
			}
		}
		private bool ShouldSerializemyRankNum()
		{
			return this.myRankNumSpecified;
		}
		private void ResetmyRankNum()
		{
			this.myRankNumSpecified = false;
		}
		/// <summary>
		/// Field 11 is the last declared field. It is signed and optional, like actId.
		/// </summary>
		private int? _targetInfoId;
		[ProtoMember(11, IsRequired=false, Name="targetInfoId", DataFormat=DataFormat.TwosComplement)]
		public int targetInfoId
		{
			get
			{
				int? nullable = this._targetInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._targetInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool targetInfoIdSpecified
		{
			get
			{
				return this._targetInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._targetInfoId.HasValue;
				if (flag)
				{
					this._targetInfoId = (value ? new int?(this.targetInfoId) : null);
				}
			}
		}
		private bool ShouldSerializetargetInfoId()
		{
			return this.targetInfoIdSpecified;
		}
		private void ResettargetInfoId()
		{
			this.targetInfoIdSpecified = false;
		}
		/// <summary>
		/// Holds any field numbers beyond the eleven declared here, so a newer sender's data is
		/// kept when this object is written back out.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two optional fields, actId as 1 and targetInfoId as 2. A sender may set either one, both or
	/// neither.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildBossSetTargetBossReq")]
	public class CmdGuildBossSetTargetBossReq : IExtensible
	{
		private int? _actId;
		[ProtoMember(1, IsRequired=false, Name="actId", DataFormat=DataFormat.TwosComplement)]
		public int actId
		{
			get
			{
				int? nullable = this._actId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._actId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool actIdSpecified
		{
			get
			{
				return this._actId.HasValue;
			}
			set
			{
				// As elsewhere, the Specified setter changes state only when it is asked to flip
				// presence. Setting true on an absent field gives 0.
				bool flag = value == !this._actId.HasValue;
				if (flag)
				{
					this._actId = (value ? new int?(this.actId) : null);
				}
			}
		}
		private bool ShouldSerializeactId()
		{
			return this.actIdSpecified;
		}
		private void ResetactId()
		{
			this.actIdSpecified = false;
		}
		private int? _targetInfoId;
		[ProtoMember(2, IsRequired=false, Name="targetInfoId", DataFormat=DataFormat.TwosComplement)]
		public int targetInfoId
		{
			get
			{
				int? nullable = this._targetInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._targetInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool targetInfoIdSpecified
		{
			get
			{
				return this._targetInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._targetInfoId.HasValue;
				if (flag)
				{
					this._targetInfoId = (value ? new int?(this.targetInfoId) : null);
				}
			}
		}
		private bool ShouldSerializetargetInfoId()
		{
			return this.targetInfoIdSpecified;
		}
		private void ResettargetInfoId()
		{
			this.targetInfoIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Uses the same field numbers and types as the set-target request, so the bytes of one parse
	/// as the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildBossSetTargetBossRes")]
	public class CmdGuildBossSetTargetBossRes : IExtensible
	{
		private int? _actId;
		[ProtoMember(1, IsRequired=false, Name="actId", DataFormat=DataFormat.TwosComplement)]
		public int actId
		{
			get
			{
				int? nullable = this._actId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._actId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool actIdSpecified
		{
			get
			{
				return this._actId.HasValue;
			}
			set
			{
				bool flag = value == !this._actId.HasValue;
				if (flag)
				{
					this._actId = (value ? new int?(this.actId) : null);
				}
			}
		}
		private bool ShouldSerializeactId()
		{
			return this.actIdSpecified;
		}
		private void ResetactId()
		{
			this.actIdSpecified = false;
		}
		private int? _targetInfoId;
		[ProtoMember(2, IsRequired=false, Name="targetInfoId", DataFormat=DataFormat.TwosComplement)]
		public int targetInfoId
		{
			get
			{
				int? nullable = this._targetInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._targetInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool targetInfoIdSpecified
		{
			get
			{
				return this._targetInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._targetInfoId.HasValue;
				if (flag)
				{
					this._targetInfoId = (value ? new int?(this.targetInfoId) : null);
				}
			}
		}
		private bool ShouldSerializetargetInfoId()
		{
			return this.targetInfoIdSpecified;
		}
		private void ResettargetInfoId()
		{
			this.targetInfoIdSpecified = false;
		}
		private IExtension extensionObject;
		/// <summary>
		/// Creates and stores the extension on first demand through the by-ref helper, matching the
		/// other messages.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
