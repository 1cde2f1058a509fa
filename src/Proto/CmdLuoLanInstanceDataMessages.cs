/*
 * Declares four protobuf-net messages: a notification with a crown list and a current flag, a
 * larger enter notification, a rank list response and a statue list notification. Optional numbers
 * live in nullable backing fields that read 0 while absent and are written only after assignment
 * or after Specified is set true; repeated members are readonly lists filled in place. Signed int
 * fields are plain two's-complement varints, not zigzag, so negative values cost ten bytes.
 * CmdLuoLanInstanceEnterNtf repeats the crown list and flag as fields 10 and 11 rather than 1 and
 * 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceCrownTimeNtf")]
	public class CmdLuoLanInstanceCrownTimeNtf : IExtensible
	{
		/// <summary>
		/// Never null; protobuf-net adds decoded entries to this list, so reading into a reused
		/// instance keeps old entries unless the list is cleared first.
		/// </summary>
		private readonly List<LuoLanCrownBelongInfo> _crownBelongInfos = new List<LuoLanCrownBelongInfo>();
		[ProtoMember(1, Name="crownBelongInfos", DataFormat=DataFormat.Default)]
		public List<LuoLanCrownBelongInfo> crownBelongInfos
		{
			get
			{
				return this._crownBelongInfos;
			}
		}
		private int? _currBelongGuildFlag;
		/// <summary>
		/// Not zigzag encoded: -1 takes ten bytes on the wire while 1 takes one, and the sign
		/// survives a round trip.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="currBelongGuildFlag", DataFormat=DataFormat.TwosComplement)]
		public int currBelongGuildFlag
		{
			get
			{
				// Absent reads as 0, the same as an explicit 0; currBelongGuildFlagSpecified tells
				// the two apart.
				int? nullable = this._currBelongGuildFlag;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._currBelongGuildFlag = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool currBelongGuildFlagSpecified
		{
			get
			{
				return this._currBelongGuildFlag.HasValue;
			}
			set
			{
				// Changes state only when asked for the opposite of the current presence; true on
				// an absent field makes it present with 0, false drops any stored value.
				bool flag = value == !this._currBelongGuildFlag.HasValue;
				if (flag)
				{
					this._currBelongGuildFlag = (value ? new int?(this.currBelongGuildFlag) : null);
				}
			}
		}
		private bool ShouldSerializecurrBelongGuildFlag()
		{
			return this.currBelongGuildFlagSpecified;
		}
		private void ResetcurrBelongGuildFlag()
		{
			this.currBelongGuildFlagSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Eleven fields: two lists, seven optional numbers of mixed signed and unsigned types, then
	/// the crown list and flag again at 10 and 11; each optional number is set and cleared on its
	/// own.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceEnterNtf")]
	public class CmdLuoLanInstanceEnterNtf : IExtensible
	{
		private readonly List<LuoLanStatueBelongInfo> _statueInfos = new List<LuoLanStatueBelongInfo>();
		[ProtoMember(1, Name="statueInfos", DataFormat=DataFormat.Default)]
		public List<LuoLanStatueBelongInfo> statueInfos
		{
			get
			{
				return this._statueInfos;
			}
		}
		private readonly List<LuoLanGuildInfo> _guildInfos = new List<LuoLanGuildInfo>();
		[ProtoMember(2, Name="guildInfos", DataFormat=DataFormat.Default)]
		public List<LuoLanGuildInfo> guildInfos
		{
			get
			{
				return this._guildInfos;
			}
		}
		/// <summary>
		/// Signed, so negative ids are allowed and take ten bytes on the wire.
		/// </summary>
		private int? _infoId;
		[ProtoMember(3, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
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
		/// Unsigned, unlike the signed numbers around it; reads 0 while absent.
		/// </summary>
		private uint? _createTime;
		[ProtoMember(4, IsRequired=false, Name="createTime", DataFormat=DataFormat.TwosComplement)]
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
		/// <summary>
		/// Signed here, while score in the KD boss messages is unsigned; a negative value is legal
		/// for this type.
		/// </summary>
		private int? _score;
		[ProtoMember(5, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
		public int score
		{
			get
			{
				int? nullable = this._score;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._score = new int?(value);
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
					this._score = (value ? new int?(this.score) : null);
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
		/// <summary>
		/// The only 64-bit field in this message; 2^40 has 41 significant bits and takes six varint
		/// bytes.
		/// </summary>
		private ulong? _totalExp;
		[ProtoMember(6, IsRequired=false, Name="totalExp", DataFormat=DataFormat.TwosComplement)]
		public ulong totalExp
		{
			get
			{
				ulong? nullable = this._totalExp;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._totalExp = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool totalExpSpecified
		{
			get
			{
				return this._totalExp.HasValue;
			}
			set
			{
				bool flag = value == !this._totalExp.HasValue;
				if (flag)
				{
					this._totalExp = (value ? new ulong?(this.totalExp) : null);
				}
			}
		}
		private bool ShouldSerializetotalExp()
		{
			return this.totalExpSpecified;
		}
		private void ResettotalExp()
		{
			this.totalExpSpecified = false;
		}
		/// <summary>
		/// killCount, comboKill and maxComboKill (fields 7 to 9) are separate optional ints, each
		/// set and cleared on its own.
		/// </summary>
		private int? _killCount;
		[ProtoMember(7, IsRequired=false, Name="killCount", DataFormat=DataFormat.TwosComplement)]
		public int killCount
		{
			get
			{
				int? nullable = this._killCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._killCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool killCountSpecified
		{
			get
			{
				return this._killCount.HasValue;
			}
			set
			{
				bool flag = value == !this._killCount.HasValue;
				if (flag)
				{
					this._killCount = (value ? new int?(this.killCount) : null);
				}
			}
		}
		private bool ShouldSerializekillCount()
		{
			return this.killCountSpecified;
		}
		private void ResetkillCount()
		{
			this.killCountSpecified = false;
		}
		private int? _comboKill;
		[ProtoMember(8, IsRequired=false, Name="comboKill", DataFormat=DataFormat.TwosComplement)]
		public int comboKill
		{
			get
			{
				int? nullable = this._comboKill;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._comboKill = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool comboKillSpecified
		{
			get
			{
				return this._comboKill.HasValue;
			}
			set
			{
				bool flag = value == !this._comboKill.HasValue;
				if (flag)
				{
					this._comboKill = (value ? new int?(this.comboKill) : null);
				}
			}
		}
		private bool ShouldSerializecomboKill()
		{
			return this.comboKillSpecified;
		}
		private void ResetcomboKill()
		{
			this.comboKillSpecified = false;
		}
		private int? _maxComboKill;
		[ProtoMember(9, IsRequired=false, Name="maxComboKill", DataFormat=DataFormat.TwosComplement)]
		public int maxComboKill
		{
			get
			{
				int? nullable = this._maxComboKill;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._maxComboKill = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool maxComboKillSpecified
		{
			get
			{
				return this._maxComboKill.HasValue;
			}
			set
			{
				bool flag = value == !this._maxComboKill.HasValue;
				if (flag)
				{
					this._maxComboKill = (value ? new int?(this.maxComboKill) : null);
				}
			}
		}
		private bool ShouldSerializemaxComboKill()
		{
			return this.maxComboKillSpecified;
		}
		private void ResetmaxComboKill()
		{
			this.maxComboKillSpecified = false;
		}
		/// <summary>
		/// Same element type as the crown list of CmdLuoLanInstanceCrownTimeNtf but field 10 here,
		/// so bytes of one message do not fill this list in the other.
		/// </summary>
		private readonly List<LuoLanCrownBelongInfo> _crownBelongInfos = new List<LuoLanCrownBelongInfo>();
		[ProtoMember(10, Name="crownBelongInfos", DataFormat=DataFormat.Default)]
		public List<LuoLanCrownBelongInfo> crownBelongInfos
		{
			get
			{
				return this._crownBelongInfos;
			}
		}
		private int? _currBelongGuildFlag;
		[ProtoMember(11, IsRequired=false, Name="currBelongGuildFlag", DataFormat=DataFormat.TwosComplement)]
		public int currBelongGuildFlag
		{
			get
			{
				int? nullable = this._currBelongGuildFlag;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._currBelongGuildFlag = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool currBelongGuildFlagSpecified
		{
			get
			{
				return this._currBelongGuildFlag.HasValue;
			}
			set
			{
				bool flag = value == !this._currBelongGuildFlag.HasValue;
				if (flag)
				{
					this._currBelongGuildFlag = (value ? new int?(this.currBelongGuildFlag) : null);
				}
			}
		}
		private bool ShouldSerializecurrBelongGuildFlag()
		{
			return this.currBelongGuildFlagSpecified;
		}
		private void ResetcurrBelongGuildFlag()
		{
			this.currBelongGuildFlagSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Holds only a repeated LuoLanRankInfo list as field 1; an empty response serializes to zero
	/// bytes and reads back with an empty, non-null list.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceRankRes")]
	public class CmdLuoLanInstanceRankRes : IExtensible
	{
		private readonly List<LuoLanRankInfo> _rankInfos = new List<LuoLanRankInfo>();
		[ProtoMember(1, Name="rankInfos", DataFormat=DataFormat.Default)]
		public List<LuoLanRankInfo> rankInfos
		{
			get
			{
				return this._rankInfos;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries only the statue list as field 1, the same number and element type as statueInfos in
	/// CmdLuoLanInstanceEnterNtf.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceStatueBelongNtf")]
	public class CmdLuoLanInstanceStatueBelongNtf : IExtensible
	{
		private readonly List<LuoLanStatueBelongInfo> _infos = new List<LuoLanStatueBelongInfo>();
		[ProtoMember(1, Name="infos", DataFormat=DataFormat.Default)]
		public List<LuoLanStatueBelongInfo> infos
		{
			get
			{
				return this._infos;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
