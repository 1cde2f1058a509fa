/*
 * Declares five protobuf-net message contracts that share one pattern: each optional number sits
 * in a nullable backing field, its public property reads 0 while unset, and a paired Specified
 * property plus ShouldSerialize and Reset methods let the serializer write only fields that hold a
 * value. There is a request with one 64-bit id, a response of three numbers, an end notification
 * with score and rank totals, a list request with no fields, and a self notification that repeats
 * most end-notification fields under lower field numbers. Every class keeps wire fields it does
 * not declare in an extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Seven optional fields numbered 1 to 7; an instance with nothing assigned writes no fields,
	/// because each ShouldSerialize method returns false while its value is absent.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdKDBossAttackEndNtf")]
	public class CmdKDBossAttackEndNtf : IExtensible
	{
		/// <summary>
		/// Null means the field is absent on the wire; this is distinct from an explicit 0, which
		/// is still written because the setter always wraps the value.
		/// </summary>
		private uint? _ret;
		/// <summary>
		/// TwosComplement on an unsigned field writes a plain varint: ret = 300 goes out as the tag
		/// byte (1 &lt;&lt; 3) | 0 = 0x08, then 0xAC 0x02.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="ret", DataFormat=DataFormat.TwosComplement)]
		public uint ret
		{
			get
			{
				uint? nullable = this._ret;
				// An absent value reads as 0, so callers cannot tell unset from a sent zero
				// without checking retSpecified.
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				// Any assignment, including 0, marks the field present.
				this._ret = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool retSpecified
		{
			get
			{
				return this._ret.HasValue;
			}
			set
			{
				// flag is true only when the requested presence differs from the current one, so
				// asking for the state already held does nothing. Example: unset field, value true
				// gives true == true, and the field becomes present holding the getter's 0; field
				// holding 5, value false gives false == false, and the field is cleared; value
				// true on a field holding 5 keeps 5.
				bool flag = value == !this._ret.HasValue;
				if (flag)
				{
					this._ret = (value ? new uint?(this.ret) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net looks for ShouldSerialize followed by the member name and skips writing the
		/// member when it returns false.
		/// </summary>
		private bool ShouldSerializeret()
		{
			return this.retSpecified;
		}
		/// <summary>
		/// Reset followed by the member name is the matching convention hook; it clears the field
		/// through the Specified setter, after which the getter reads 0.
		/// </summary>
		private void Resetret()
		{
			this.retSpecified = false;
		}
		/// <summary>
		/// score, rank, guildScore and guildRank (fields 2 to 5) keep the same presence rules as
		/// ret; each is tracked on its own, so setting one never marks another present.
		/// </summary>
		private uint? _score;
		[ProtoMember(2, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
		public uint score
		{
			get
			{
				uint? nullable = this._score;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._score = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool scoreSpecified
		{
			get
			{
				return this._score.HasValue;
			}
			set
			{
				bool flag = value == !this._score.HasValue;
				if (flag)
				{
					this._score = (value ? new uint?(this.score) : null);
				}
			}
		}
		private bool ShouldSerializescore()
		{
			return this.scoreSpecified;
		}
		private void Resetscore()
		{
			this.scoreSpecified = false;
		}
		private uint? _rank;
		[ProtoMember(3, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
		public uint rank
		{
			get
			{
				uint? nullable = this._rank;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._rank = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool rankSpecified
		{
			get
			{
				return this._rank.HasValue;
			}
			set
			{
				bool flag = value == !this._rank.HasValue;
				if (flag)
				{
					this._rank = (value ? new uint?(this.rank) : null);
				}
			}
		}
		private bool ShouldSerializerank()
		{
			return this.rankSpecified;
		}
		private void Resetrank()
		{
			this.rankSpecified = false;
		}
		private uint? _guildScore;
		[ProtoMember(4, IsRequired=false, Name="guildScore", DataFormat=DataFormat.TwosComplement)]
		public uint guildScore
		{
			get
			{
				uint? nullable = this._guildScore;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._guildScore = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool guildScoreSpecified
		{
			get
			{
				return this._guildScore.HasValue;
			}
			set
			{
				bool flag = value == !this._guildScore.HasValue;
				if (flag)
				{
					this._guildScore = (value ? new uint?(this.guildScore) : null);
				}
			}
		}
		private bool ShouldSerializeguildScore()
		{
			return this.guildScoreSpecified;
		}
		private void ResetguildScore()
		{
			this.guildScoreSpecified = false;
		}
		private uint? _guildRank;
		[ProtoMember(5, IsRequired=false, Name="guildRank", DataFormat=DataFormat.TwosComplement)]
		public uint guildRank
		{
			get
			{
				uint? nullable = this._guildRank;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._guildRank = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool guildRankSpecified
		{
			get
			{
				return this._guildRank.HasValue;
			}
			set
			{
				bool flag = value == !this._guildRank.HasValue;
				if (flag)
				{
					this._guildRank = (value ? new uint?(this.guildRank) : null);
				}
			}
		}
		private bool ShouldSerializeguildRank()
		{
			return this.guildRankSpecified;
		}
		private void ResetguildRank()
		{
			this.guildRankSpecified = false;
		}
		/// <summary>
		/// The setter stores the caller's array reference without copying, so later changes to that
		/// array alter what gets written.
		/// </summary>
		private byte[] _attackerName;
		/// <summary>
		/// DataFormat.Default on a byte array writes a length-prefixed field: tag (6 &lt;&lt; 3) |
		/// 2 = 0x32, then the length, then the raw bytes; no text encoding is applied here.
		/// </summary>
		[ProtoMember(6, IsRequired=false, Name="attackerName", DataFormat=DataFormat.Default)]
		public byte[] attackerName
		{
			get
			{
				return this._attackerName;
			}
			set
			{
				this._attackerName = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool attackerNameSpecified
		{
			get
			{
				// Presence for the array is the reference being non-null, so an empty array counts
				// as present and is written with length 0.
				return this._attackerName != null;
			}
			set
			{
				// Assigning false sets the array to null; reference fields use null itself as the
				// absence marker instead of a nullable wrapper.
				bool flag = value == (this._attackerName == null);
				if (flag)
				{
					this._attackerName = (value ? this.attackerName : null);
				}
			}
		}
		private bool ShouldSerializeattackerName()
		{
			return this.attackerNameSpecified;
		}
		private void ResetattackerName()
		{
			this.attackerNameSpecified = false;
		}
		/// <summary>
		/// Field 7, unsigned, so it cannot carry a negative value; reads 0 while absent.
		/// </summary>
		private uint? _leftTime;
		[ProtoMember(7, IsRequired=false, Name="leftTime", DataFormat=DataFormat.TwosComplement)]
		public uint leftTime
		{
			get
			{
				uint? nullable = this._leftTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._leftTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool leftTimeSpecified
		{
			get
			{
				return this._leftTime.HasValue;
			}
			set
			{
				bool flag = value == !this._leftTime.HasValue;
				if (flag)
				{
					this._leftTime = (value ? new uint?(this.leftTime) : null);
				}
			}
		}
		private bool ShouldSerializeleftTime()
		{
			return this.leftTimeSpecified;
		}
		private void ResetleftTime()
		{
			this.leftTimeSpecified = false;
		}
		/// <summary>
		/// Holds wire fields this contract does not declare so they survive a read and rewrite;
		/// Extensible.GetExtensionObject creates the holder only when createIfMissing is true and
		/// otherwise returns whatever is stored, which may be null.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with one optional 64-bit id as field 1; an id never assigned is left out of the
	/// message rather than sent as 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdKDBossAttackReq")]
	public class CmdKDBossAttackReq : IExtensible
	{
		private ulong? _roleId;
		/// <summary>
		/// A ulong varint takes up to ten bytes; for example 2^35 has 36 significant bits and needs
		/// six bytes at seven bits per byte.
		/// </summary>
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
	/// Response with three optional unsigned fields, type, attackCdEnd and createTime as 1 to 3;
	/// each reads 0 when absent and is written only once assigned.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdKDBossAttackRes")]
	public class CmdKDBossAttackRes : IExtensible
	{
		private uint? _type;
		[ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public uint type
		{
			get
			{
				uint? nullable = this._type;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._type = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool typeSpecified
		{
			get
			{
				return this._type.HasValue;
			}
			set
			{
				bool flag = value == !this._type.HasValue;
				if (flag)
				{
					this._type = (value ? new uint?(this.type) : null);
				}
			}
		}
		private bool ShouldSerializetype()
		{
			return this.typeSpecified;
		}
		private void Resettype()
		{
			this.typeSpecified = false;
		}
		private uint? _attackCdEnd;
		[ProtoMember(2, IsRequired=false, Name="attackCdEnd", DataFormat=DataFormat.TwosComplement)]
		public uint attackCdEnd
		{
			get
			{
				uint? nullable = this._attackCdEnd;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._attackCdEnd = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool attackCdEndSpecified
		{
			get
			{
				return this._attackCdEnd.HasValue;
			}
			set
			{
				bool flag = value == !this._attackCdEnd.HasValue;
				if (flag)
				{
					this._attackCdEnd = (value ? new uint?(this.attackCdEnd) : null);
				}
			}
		}
		private bool ShouldSerializeattackCdEnd()
		{
			return this.attackCdEndSpecified;
		}
		private void ResetattackCdEnd()
		{
			this.attackCdEndSpecified = false;
		}
		private uint? _createTime;
		[ProtoMember(3, IsRequired=false, Name="createTime", DataFormat=DataFormat.TwosComplement)]
		public uint createTime
		{
			get
			{
				uint? nullable = this._createTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._createTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool createTimeSpecified
		{
			get
			{
				return this._createTime.HasValue;
			}
			set
			{
				bool flag = value == !this._createTime.HasValue;
				if (flag)
				{
					this._createTime = (value ? new uint?(this.createTime) : null);
				}
			}
		}
		private bool ShouldSerializecreateTime()
		{
			return this.createTimeSpecified;
		}
		private void ResetcreateTime()
		{
			this.createTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields, so a fresh instance serializes to zero bytes; only extension data kept
	/// from an earlier read would be written back.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdKDBossGetRoleListReq")]
	public class CmdKDBossGetRoleListReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Holds the score, rank, guild figures and byte-array name of CmdKDBossAttackEndNtf without
	/// ret and leftTime, so each field number is one lower: score is field 1 here but field 2
	/// there, and bytes of one type do not decode correctly as the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdKDBossSelfAttackInfoNtf")]
	public class CmdKDBossSelfAttackInfoNtf : IExtensible
	{
		private uint? _score;
		[ProtoMember(1, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
		public uint score
		{
			get
			{
				uint? nullable = this._score;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._score = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool scoreSpecified
		{
			get
			{
				return this._score.HasValue;
			}
			set
			{
				bool flag = value == !this._score.HasValue;
				if (flag)
				{
					this._score = (value ? new uint?(this.score) : null);
				}
			}
		}
		private bool ShouldSerializescore()
		{
			return this.scoreSpecified;
		}
		private void Resetscore()
		{
			this.scoreSpecified = false;
		}
		private uint? _rank;
		[ProtoMember(2, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
		public uint rank
		{
			get
			{
				uint? nullable = this._rank;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._rank = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool rankSpecified
		{
			get
			{
				return this._rank.HasValue;
			}
			set
			{
				bool flag = value == !this._rank.HasValue;
				if (flag)
				{
					this._rank = (value ? new uint?(this.rank) : null);
				}
			}
		}
		private bool ShouldSerializerank()
		{
			return this.rankSpecified;
		}
		private void Resetrank()
		{
			this.rankSpecified = false;
		}
		private uint? _guildScore;
		[ProtoMember(3, IsRequired=false, Name="guildScore", DataFormat=DataFormat.TwosComplement)]
		public uint guildScore
		{
			get
			{
				uint? nullable = this._guildScore;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._guildScore = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool guildScoreSpecified
		{
			get
			{
				return this._guildScore.HasValue;
			}
			set
			{
				bool flag = value == !this._guildScore.HasValue;
				if (flag)
				{
					this._guildScore = (value ? new uint?(this.guildScore) : null);
				}
			}
		}
		private bool ShouldSerializeguildScore()
		{
			return this.guildScoreSpecified;
		}
		private void ResetguildScore()
		{
			this.guildScoreSpecified = false;
		}
		private uint? _guildRank;
		[ProtoMember(4, IsRequired=false, Name="guildRank", DataFormat=DataFormat.TwosComplement)]
		public uint guildRank
		{
			get
			{
				uint? nullable = this._guildRank;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._guildRank = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool guildRankSpecified
		{
			get
			{
				return this._guildRank.HasValue;
			}
			set
			{
				bool flag = value == !this._guildRank.HasValue;
				if (flag)
				{
					this._guildRank = (value ? new uint?(this.guildRank) : null);
				}
			}
		}
		private bool ShouldSerializeguildRank()
		{
			return this.guildRankSpecified;
		}
		private void ResetguildRank()
		{
			this.guildRankSpecified = false;
		}
		private byte[] _attackerName;
		/// <summary>
		/// Field 5 here versus field 6 in CmdKDBossAttackEndNtf; the same reference and
		/// null-as-absent rules apply.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name="attackerName", DataFormat=DataFormat.Default)]
		public byte[] attackerName
		{
			get
			{
				return this._attackerName;
			}
			set
			{
				this._attackerName = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool attackerNameSpecified
		{
			get
			{
				return this._attackerName != null;
			}
			set
			{
				bool flag = value == (this._attackerName == null);
				if (flag)
				{
					this._attackerName = (value ? this.attackerName : null);
				}
			}
		}
		private bool ShouldSerializeattackerName()
		{
			return this.attackerNameSpecified;
		}
		private void ResetattackerName()
		{
			this.attackerNameSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
