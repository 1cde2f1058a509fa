/*
 * Message contracts, mapped by protobuf-net, for forming and running a team. The requests ask to
 * join, kick, leave, refresh nearby lists, and answer invites or join requests. The notices report
 * invites, join asks, joins, departures, leader changes and dismissal. Optional scalars are held
 * as nullables whose getters return 0 when unset, and Specified, ShouldSerialize and Reset members
 * control whether each tag is written. Several messages have no fields and encode to nothing
 * beyond any extension data.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdTeamAskJoinTeamReq")]
	public class CmdTeamAskJoinTeamReq : IExtensible
	{
		/// <summary>
		/// As a uint varint, team ids up to 127 take one byte and 300 takes two; an unset id reads
		/// as 0.
		/// </summary>
		private uint? _teamId;
		[ProtoMember(1, IsRequired=false, Name="teamId", DataFormat=DataFormat.TwosComplement)]
		public uint teamId
		{
			get
			{
				uint? nullable = this._teamId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._teamId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool teamIdSpecified
		{
			get
			{
				return this._teamId.HasValue;
			}
			set
			{
				// This is a no-op unless presence actually changes. With teamId unset,
				// teamIdSpecified = false leaves it unset, and teamIdSpecified = true stores 0.
				bool flag = value == !this._teamId.HasValue;
				if (flag)
				{
					this._teamId = (value ? new uint?(this.teamId) : null);
				}
			}
		}
		/// <summary>
		/// Returns true only when _teamId holds a value, which stops protobuf-net from writing a
		/// default 0 for an unset team.
		/// </summary>
		private bool ShouldSerializeteamId()
		{
			return this.teamIdSpecified;
		}
		/// <summary>
		/// Called by name to clear tag 1; it delegates to teamIdSpecified = false, which sets
		/// _teamId back to null.
		/// </summary>
		private void ResetteamId()
		{
			this.teamIdSpecified = false;
		}
		/// <summary>
		/// Tag 2 is independent of tag 1: a request can carry a roleId with no teamId, or the
		/// reverse, and nothing here checks that either is present.
		/// </summary>
		private ulong? _roleId;
		[ProtoMember(2, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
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
	/// This message has no fields, so it serializes to zero bytes unless unknown fields were
	/// captured during an earlier read.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTeamDismissTeamNtf")]
	public class CmdTeamDismissTeamNtf : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamInviteMeToTeamNtf")]
	public class CmdTeamInviteMeToTeamNtf : IExtensible
	{
		/// <summary>
		/// minLevel and maxLevel are separate optional tags with no check between them. Both read 0
		/// when unset, so a receiver must use the Specified flags to tell a sent 0 from no value.
		/// </summary>
		private uint? _minLevel;
		[ProtoMember(1, IsRequired=false, Name="minLevel", DataFormat=DataFormat.TwosComplement)]
		public uint minLevel
		{
			get
			{
				uint? nullable = this._minLevel;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._minLevel = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool minLevelSpecified
		{
			get
			{
				return this._minLevel.HasValue;
			}
			set
			{
				bool flag = value == !this._minLevel.HasValue;
				if (flag)
				{
					this._minLevel = (value ? new uint?(this.minLevel) : null);
				}
			}
		}
		private bool ShouldSerializeminLevel()
		{
			return this.minLevelSpecified;
		}
		private void ResetminLevel()
		{
			this.minLevelSpecified = false;
		}
		/// <summary>
		/// maxLevel uses tag 2; an unset maxLevel is omitted from the wire rather than written as
		/// 0.
		/// </summary>
		private uint? _maxLevel;
		[ProtoMember(2, IsRequired=false, Name="maxLevel", DataFormat=DataFormat.TwosComplement)]
		public uint maxLevel
		{
			get
			{
				uint? nullable = this._maxLevel;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._maxLevel = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool maxLevelSpecified
		{
			get
			{
				return this._maxLevel.HasValue;
			}
			set
			{
				bool flag = value == !this._maxLevel.HasValue;
				if (flag)
				{
					this._maxLevel = (value ? new uint?(this.maxLevel) : null);
				}
			}
		}
		private bool ShouldSerializemaxLevel()
		{
			return this.maxLevelSpecified;
		}
		private void ResetmaxLevel()
		{
			this.maxLevelSpecified = false;
		}
		/// <summary>
		/// A nested TeamMember, written as a length-prefixed sub-message under tag 3. Null omits
		/// it, and reading a message without tag 3 leaves it null.
		/// </summary>
		private TeamMember _srcRole;
		[ProtoMember(3, IsRequired=false, Name="srcRole", DataFormat=DataFormat.Default), DefaultValue(null)]
		public TeamMember srcRole
		{
			get
			{
				return this._srcRole;
			}
			set
			{
				this._srcRole = value;
			}
		}
		/// <summary>
		/// teamId sits at tag 4 here, but at tag 1 in CmdTeamAskJoinTeamReq and tag 2 in
		/// CmdTeamResponseInviteToTeamReq. The tag, not the name, is what goes on the wire.
		/// </summary>
		private uint? _teamId;
		[ProtoMember(4, IsRequired=false, Name="teamId", DataFormat=DataFormat.TwosComplement)]
		public uint teamId
		{
			get
			{
				uint? nullable = this._teamId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._teamId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool teamIdSpecified
		{
			get
			{
				return this._teamId.HasValue;
			}
			set
			{
				bool flag = value == !this._teamId.HasValue;
				if (flag)
				{
					this._teamId = (value ? new uint?(this.teamId) : null);
				}
			}
		}
		private bool ShouldSerializeteamId()
		{
			return this.teamIdSpecified;
		}
		private void ResetteamId()
		{
			this.teamIdSpecified = false;
		}
		/// <summary>
		/// teamTarget is passed through as a raw uint; nothing here limits its range, and an unset
		/// value reads as 0.
		/// </summary>
		private uint? _teamTarget;
		[ProtoMember(5, IsRequired=false, Name="teamTarget", DataFormat=DataFormat.TwosComplement)]
		public uint teamTarget
		{
			get
			{
				uint? nullable = this._teamTarget;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._teamTarget = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool teamTargetSpecified
		{
			get
			{
				return this._teamTarget.HasValue;
			}
			set
			{
				// As in every Specified setter here, comparing against the negated HasValue makes
				// repeated true or false assignments harmless.
				bool flag = value == !this._teamTarget.HasValue;
				if (flag)
				{
					this._teamTarget = (value ? new uint?(this.teamTarget) : null);
				}
			}
		}
		private bool ShouldSerializeteamTarget()
		{
			return this.teamTargetSpecified;
		}
		private void ResetteamTarget()
		{
			this.teamTargetSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamKickUserFromTeamReq")]
	public class CmdTeamKickUserFromTeamReq : IExtensible
	{
		/// <summary>
		/// The wire name role_id only matters for schema lookups; the binary encoding uses tag 1.
		/// Renaming the property leaves the bytes unchanged, while changing the number does not.
		/// </summary>
		private ulong? _role_id;
		[ProtoMember(1, IsRequired=false, Name="role_id", DataFormat=DataFormat.TwosComplement)]
		public ulong role_id
		{
			get
			{
				ulong? nullable = this._role_id;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._role_id = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool role_idSpecified
		{
			get
			{
				return this._role_id.HasValue;
			}
			set
			{
				bool flag = value == !this._role_id.HasValue;
				if (flag)
				{
					this._role_id = (value ? new ulong?(this.role_id) : null);
				}
			}
		}
		private bool ShouldSerializerole_id()
		{
			return this.role_idSpecified;
		}
		/// <summary>
		/// Found by name for clearing; after it runs, role_id reads 0 and tag 1 is no longer
		/// written.
		/// </summary>
		private void Resetrole_id()
		{
			this.role_idSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamLeaderChangeNtf")]
	public class CmdTeamLeaderChangeNtf : IExtensible
	{
		/// <summary>
		/// A notice without tag 1 yields new_leader 0, which callers cannot tell from a leader id
		/// of 0 without checking new_leaderSpecified.
		/// </summary>
		private ulong? _new_leader;
		[ProtoMember(1, IsRequired=false, Name="new_leader", DataFormat=DataFormat.TwosComplement)]
		public ulong new_leader
		{
			get
			{
				ulong? nullable = this._new_leader;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._new_leader = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool new_leaderSpecified
		{
			get
			{
				return this._new_leader.HasValue;
			}
			set
			{
				bool flag = value == !this._new_leader.HasValue;
				if (flag)
				{
					this._new_leader = (value ? new ulong?(this.new_leader) : null);
				}
			}
		}
		private bool ShouldSerializenew_leader()
		{
			return this.new_leaderSpecified;
		}
		private void Resetnew_leader()
		{
			this.new_leaderSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// CmdTeamLeaveTeamReq and CmdTeamLeaveTeamRes have identical empty bodies. A protobuf payload
	/// carries no type name, so something outside these bytes must say which one arrived.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTeamLeaveTeamReq")]
	public class CmdTeamLeaveTeamReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamLeaveTeamRes")]
	public class CmdTeamLeaveTeamRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamOneLeaveTeamNtf")]
	public class CmdTeamOneLeaveTeamNtf : IExtensible
	{
		/// <summary>
		/// Each notice holds one id. If a payload contains tag 1 twice, the later value overwrites
		/// the earlier one when read, as protobuf does for a non-repeated scalar.
		/// </summary>
		private ulong? _leaver;
		[ProtoMember(1, IsRequired=false, Name="leaver", DataFormat=DataFormat.TwosComplement)]
		public ulong leaver
		{
			get
			{
				ulong? nullable = this._leaver;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._leaver = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool leaverSpecified
		{
			get
			{
				return this._leaver.HasValue;
			}
			set
			{
				bool flag = value == !this._leaver.HasValue;
				if (flag)
				{
					this._leaver = (value ? new ulong?(this.leaver) : null);
				}
			}
		}
		/// <summary>
		/// Decides whether tag 1 is written. It depends only on presence, so an explicit leaver of
		/// 0 is still sent.
		/// </summary>
		private bool ShouldSerializeleaver()
		{
			return this.leaverSpecified;
		}
		private void Resetleaver()
		{
			this.leaverSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Both refresh requests have no fields, so their encoded body is empty apart from any captured
	/// extension data.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTeamRefreshNearPlayersReq")]
	public class CmdTeamRefreshNearPlayersReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamRefreshNearTeamsReq")]
	public class CmdTeamRefreshNearTeamsReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamResSomebodyAskJoinTeamReq")]
	public class CmdTeamResSomebodyAskJoinTeamReq : IExtensible
	{
		/// <summary>
		/// operate, and operation in the next message, are raw ints with no meaning assigned here.
		/// An unset one reads as 0, the same as a sent 0.
		/// </summary>
		private int? _operate;
		[ProtoMember(1, IsRequired=false, Name="operate", DataFormat=DataFormat.TwosComplement)]
		public int operate
		{
			get
			{
				int? nullable = this._operate;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._operate = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool operateSpecified
		{
			get
			{
				return this._operate.HasValue;
			}
			set
			{
				bool flag = value == !this._operate.HasValue;
				if (flag)
				{
					this._operate = (value ? new int?(this.operate) : null);
				}
			}
		}
		private bool ShouldSerializeoperate()
		{
			return this.operateSpecified;
		}
		private void Resetoperate()
		{
			this.operateSpecified = false;
		}
		/// <summary>
		/// asker here is a bare ulong id, while CmdTeamSomebodyAskJoinTeamNtf uses the same name
		/// for a whole TeamMember.
		/// </summary>
		private ulong? _asker;
		[ProtoMember(2, IsRequired=false, Name="asker", DataFormat=DataFormat.TwosComplement)]
		public ulong asker
		{
			get
			{
				ulong? nullable = this._asker;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._asker = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool askerSpecified
		{
			get
			{
				return this._asker.HasValue;
			}
			set
			{
				bool flag = value == !this._asker.HasValue;
				if (flag)
				{
					this._asker = (value ? new ulong?(this.asker) : null);
				}
			}
		}
		private bool ShouldSerializeasker()
		{
			return this.askerSpecified;
		}
		private void Resetasker()
		{
			this.askerSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamResponseInviteToTeamReq")]
	public class CmdTeamResponseInviteToTeamReq : IExtensible
	{
		/// <summary>
		/// An unset operation reads 0; operationSpecified = true on an unset field makes 0 go out
		/// explicitly.
		/// </summary>
		private int? _operation;
		[ProtoMember(1, IsRequired=false, Name="operation", DataFormat=DataFormat.TwosComplement)]
		public int operation
		{
			get
			{
				int? nullable = this._operation;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._operation = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool operationSpecified
		{
			get
			{
				return this._operation.HasValue;
			}
			set
			{
				bool flag = value == !this._operation.HasValue;
				if (flag)
				{
					this._operation = (value ? new int?(this.operation) : null);
				}
			}
		}
		private bool ShouldSerializeoperation()
		{
			return this.operationSpecified;
		}
		private void Resetoperation()
		{
			this.operationSpecified = false;
		}
		/// <summary>
		/// Tag 2, encoded as a uint varint; setting teamIdSpecified = false before sending drops it
		/// from the payload entirely.
		/// </summary>
		private uint? _teamId;
		[ProtoMember(2, IsRequired=false, Name="teamId", DataFormat=DataFormat.TwosComplement)]
		public uint teamId
		{
			get
			{
				uint? nullable = this._teamId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._teamId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool teamIdSpecified
		{
			get
			{
				return this._teamId.HasValue;
			}
			set
			{
				bool flag = value == !this._teamId.HasValue;
				if (flag)
				{
					// Re-enabling presence reuses the getter, so the stored team id becomes 0 when
					// none was held before.
					this._teamId = (value ? new uint?(this.teamId) : null);
				}
			}
		}
		private bool ShouldSerializeteamId()
		{
			return this.teamIdSpecified;
		}
		private void ResetteamId()
		{
			this.teamIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamSomebodyAskJoinTeamNtf")]
	public class CmdTeamSomebodyAskJoinTeamNtf : IExtensible
	{
		/// <summary>
		/// Null when absent. A present asker is decoded as a nested TeamMember, so its own optional
		/// fields follow that type's rules.
		/// </summary>
		private TeamMember _asker;
		[ProtoMember(1, IsRequired=false, Name="asker", DataFormat=DataFormat.Default), DefaultValue(null)]
		public TeamMember asker
		{
			get
			{
				return this._asker;
			}
			set
			{
				this._asker = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdTeamSomebodyJoinTeamNtf")]
	public class CmdTeamSomebodyJoinTeamNtf : IExtensible
	{
		/// <summary>
		/// Repeated tag 1 may carry any number of members, including none; each decoded TeamMember
		/// is added to this one list.
		/// </summary>
		private readonly List<TeamMember> _joiner = new List<TeamMember>();
		[ProtoMember(1, Name="joiner", DataFormat=DataFormat.Default)]
		public List<TeamMember> joiner
		{
			get
			{
				return this._joiner;
			}
		}
		/// <summary>
		/// Holds any tags this contract does not define and is created only when createIfMissing is
		/// true, so unknown data read in is written back out.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
