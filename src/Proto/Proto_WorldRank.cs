/*
 * Defines protobuf-net message contracts for world rank traffic: a per-entry WorldRankData record,
 * a rank list request and a response that carries a repeated list of those records, a worship
 * notification, a worship request with its success response, and a rank number request. Every
 * scalar field follows one optional-field scheme. A nullable backing field records presence, and
 * the public property reads zero when the field is absent. An XxxSpecified flag exposes or toggles
 * presence, and ShouldSerializeXxx and ResetXxx let protobuf-net skip or clear absent fields.
 * Nested messages and lists rely on null or empty instead, and each class keeps unknown wire
 * fields in its own extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// One ranked entry. The four scalars (tags 1 to 4) are independent optional values. The five
	/// nested info messages (tags 5 to 9) are each optional, and the code does not enforce that
	/// only one of them is set, so a reader must check each one for null.
	/// </summary>
	[Serializable, ProtoContract(Name=@"WorldRankData")]
	public class WorldRankData : IExtensible
	{
		/// <summary>
		/// Null in any of these nullable fields means the field was absent on the wire or never
		/// assigned. That null, not the value zero, decides whether the field is written.
		/// </summary>
		private uint? _number;
		private ulong? _rankKey;
		private ulong? _subKey;
		private uint? _rankValue;
		private RankRoleInfo _roleInfo;
		private RankPetInfo _petInfo;
		private RankGuildInfo _guildInfo;
		private RankWingInfo _wingInfo;
		private RankHorseInfo _horseInfo;
		/// <summary>
		/// Reads 0 when absent, so this property alone cannot tell an absent number from an
		/// explicit 0; use numberSpecified for that. Any assignment, including 0, marks the field
		/// present.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
		public uint number
		{
			get { return _number ?? default(uint); }
			set { _number = value; }
		}
		/// <summary>
		/// Hidden from designers and from XML serialization so only the value property shows there;
		/// protobuf-net reads presence through ShouldSerializenumber instead.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool numberSpecified
		{
			get { return _number != null; }
			set
			{
				// Acts only when the requested presence differs from the current one. Example: on
				// a fresh object, numberSpecified = true stores number's default 0, so 0 will be
				// serialized. Later, with number set to 5, numberSpecified = false stores null and
				// number reads 0 again. Setting true when the field is already present keeps the
				// stored value.
				if (value == (_number == null))
					_number = value ? number : (uint?)null;
			}
		}
		/// <summary>
		/// protobuf-net finds the ShouldSerialize and Reset methods by name, private ones included,
		/// so renaming the property without renaming these two breaks the omit-when-absent
		/// behaviour.
		/// </summary>
		private bool ShouldSerializenumber() { return numberSpecified; }
		private void Resetnumber() { numberSpecified = false; }

		/// <summary>
		/// Tags 2 and 3 are 64-bit unsigned varints; TwosComplement on an unsigned type is a plain
		/// varint, so large keys take up to 10 bytes on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"rankKey", DataFormat = DataFormat.TwosComplement)]
		public ulong rankKey
		{
			get { return _rankKey ?? default(ulong); }
			set { _rankKey = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool rankKeySpecified
		{
			get { return _rankKey != null; }
			set
			{
				if (value == (_rankKey == null))
					_rankKey = value ? rankKey : (ulong?)null;
			}
		}
		private bool ShouldSerializerankKey() { return rankKeySpecified; }
		private void ResetrankKey() { rankKeySpecified = false; }

		[ProtoMember(3, IsRequired = false, Name=@"subKey", DataFormat = DataFormat.TwosComplement)]
		public ulong subKey
		{
			get { return _subKey ?? default(ulong); }
			set { _subKey = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool subKeySpecified
		{
			get { return _subKey != null; }
			set
			{
				if (value == (_subKey == null))
					_subKey = value ? subKey : (ulong?)null;
			}
		}
		private bool ShouldSerializesubKey() { return subKeySpecified; }
		private void ResetsubKey() { subKeySpecified = false; }

		[ProtoMember(4, IsRequired = false, Name=@"rankValue", DataFormat = DataFormat.TwosComplement)]
		public uint rankValue
		{
			get { return _rankValue ?? default(uint); }
			set { _rankValue = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool rankValueSpecified
		{
			get { return _rankValue != null; }
			set
			{
				if (value == (_rankValue == null))
					_rankValue = value ? rankValue : (uint?)null;
			}
		}
		private bool ShouldSerializerankValue() { return rankValueSpecified; }
		private void ResetrankValue() { rankValueSpecified = false; }

		/// <summary>
		/// DefaultValue(null) makes null the default, so a null info is not written. After reading,
		/// an info that was not on the wire stays null.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"roleInfo", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public RankRoleInfo roleInfo
		{
			get { return _roleInfo; }
			set { _roleInfo = value; }
		}
		[ProtoMember(6, IsRequired = false, Name=@"petInfo", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public RankPetInfo petInfo
		{
			get { return _petInfo; }
			set { _petInfo = value; }
		}
		[ProtoMember(7, IsRequired = false, Name=@"guildInfo", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public RankGuildInfo guildInfo
		{
			get { return _guildInfo; }
			set { _guildInfo = value; }
		}
		[ProtoMember(8, IsRequired = false, Name=@"wingInfo", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public RankWingInfo wingInfo
		{
			get { return _wingInfo; }
			set { _wingInfo = value; }
		}
		[ProtoMember(9, IsRequired = false, Name=@"horseInfo", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public RankHorseInfo horseInfo
		{
			get { return _horseInfo; }
			set { _horseInfo = value; }
		}
		/// <summary>
		/// Holds wire fields this contract does not declare; it is created lazily and kept per
		/// instance.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Passes the field by ref so the shared Extensible helper can allocate the store on first
		/// use when createIfMissing is true and leave it null otherwise.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request carrying a rank type and a reason code, both optional; with neither set and no
	/// extension data, the message serializes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdWorldRankRankListReq")]
	public class CmdWorldRankRankListReq : IExtensible
	{
		private uint? _rankType;
		private int? _reason;
		[ProtoMember(1, IsRequired = false, Name=@"rankType", DataFormat = DataFormat.TwosComplement)]
		public uint rankType
		{
			get { return _rankType ?? default(uint); }
			set { _rankType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool rankTypeSpecified
		{
			get { return _rankType != null; }
			set
			{
				if (value == (_rankType == null))
					_rankType = value ? rankType : (uint?)null;
			}
		}
		private bool ShouldSerializerankType() { return rankTypeSpecified; }
		private void ResetrankType() { rankTypeSpecified = false; }

		/// <summary>
		/// An int in TwosComplement format: a negative reason is sign-extended to 64 bits and
		/// written as a 10-byte varint.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = DataFormat.TwosComplement)]
		public int reason
		{
			get { return _reason ?? default(int); }
			set { _reason = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool reasonSpecified
		{
			get { return _reason != null; }
			set
			{
				if (value == (_reason == null))
					_reason = value ? reason : (int?)null;
			}
		}
		private bool ShouldSerializereason() { return reasonSpecified; }
		private void Resetreason() { reasonSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Response with rank type and reason alongside the ranked entries and a worship count. Tag
	/// numbers differ from the request's: reason is tag 4 here but tag 2 in the request.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdWorldRankRankListRes")]
	public class CmdWorldRankRankListRes : IExtensible
	{
		private uint? _rankType;
		/// <summary>
		/// Readonly and created up front, so rankList is never null. protobuf-net fills it by
		/// adding to this instance, and an empty list writes nothing for tag 2.
		/// </summary>
		private readonly List<WorldRankData> _rankList = new List<WorldRankData>();
		private uint? _myWorshipCount;
		private int? _reason;
		[ProtoMember(1, IsRequired = false, Name=@"rankType", DataFormat = DataFormat.TwosComplement)]
		public uint rankType
		{
			get { return _rankType ?? default(uint); }
			set { _rankType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool rankTypeSpecified
		{
			get { return _rankType != null; }
			set
			{
				if (value == (_rankType == null))
					_rankType = value ? rankType : (uint?)null;
			}
		}
		private bool ShouldSerializerankType() { return rankTypeSpecified; }
		private void ResetrankType() { rankTypeSpecified = false; }

		/// <summary>
		/// Has no setter, so callers change the contents by clearing and adding. Each WorldRankData
		/// is written as its own length-prefixed tag 2 entry in list order. Deserializing into an
		/// already filled instance appends to the existing entries.
		/// </summary>
		[ProtoMember(2, Name=@"rankList", DataFormat = DataFormat.Default)]
		public List<WorldRankData> rankList
		{
			get { return _rankList; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"myWorshipCount", DataFormat = DataFormat.TwosComplement)]
		public uint myWorshipCount
		{
			get { return _myWorshipCount ?? default(uint); }
			set { _myWorshipCount = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool myWorshipCountSpecified
		{
			get { return _myWorshipCount != null; }
			set
			{
				if (value == (_myWorshipCount == null))
					_myWorshipCount = value ? myWorshipCount : (uint?)null;
			}
		}
		private bool ShouldSerializemyWorshipCount() { return myWorshipCountSpecified; }
		private void ResetmyWorshipCount() { myWorshipCountSpecified = false; }

		[ProtoMember(4, IsRequired = false, Name=@"reason", DataFormat = DataFormat.TwosComplement)]
		public int reason
		{
			get { return _reason ?? default(int); }
			set { _reason = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool reasonSpecified
		{
			get { return _reason != null; }
			set
			{
				if (value == (_reason == null))
					_reason = value ? reason : (int?)null;
			}
		}
		private bool ShouldSerializereason() { return reasonSpecified; }
		private void Resetreason() { reasonSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries three optional scalar values and a repeated list of 64-bit targets; the code does
	/// not check that the list length agrees with either count.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdWorldRankWorshipNtf")]
	public class CmdWorldRankWorshipNtf : IExtensible
	{
		private uint? _myWorshipCount;
		private uint? _worshipCount;
		private uint? _lastRefreshTime;
		/// <summary>
		/// Follows the same never-null, add-into-existing pattern as rankList in the response.
		/// </summary>
		private readonly List<ulong> _worshipTargets = new List<ulong>();
		[ProtoMember(1, IsRequired = false, Name=@"myWorshipCount", DataFormat = DataFormat.TwosComplement)]
		public uint myWorshipCount
		{
			get { return _myWorshipCount ?? default(uint); }
			set { _myWorshipCount = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool myWorshipCountSpecified
		{
			get { return _myWorshipCount != null; }
			set
			{
				if (value == (_myWorshipCount == null))
					_myWorshipCount = value ? myWorshipCount : (uint?)null;
			}
		}
		private bool ShouldSerializemyWorshipCount() { return myWorshipCountSpecified; }
		private void ResetmyWorshipCount() { myWorshipCountSpecified = false; }

		[ProtoMember(2, IsRequired = false, Name=@"worshipCount", DataFormat = DataFormat.TwosComplement)]
		public uint worshipCount
		{
			get { return _worshipCount ?? default(uint); }
			set { _worshipCount = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool worshipCountSpecified
		{
			get { return _worshipCount != null; }
			set
			{
				if (value == (_worshipCount == null))
					_worshipCount = value ? worshipCount : (uint?)null;
			}
		}
		private bool ShouldSerializeworshipCount() { return worshipCountSpecified; }
		private void ResetworshipCount() { worshipCountSpecified = false; }

		[ProtoMember(3, IsRequired = false, Name=@"lastRefreshTime", DataFormat = DataFormat.TwosComplement)]
		public uint lastRefreshTime
		{
			get { return _lastRefreshTime ?? default(uint); }
			set { _lastRefreshTime = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool lastRefreshTimeSpecified
		{
			get { return _lastRefreshTime != null; }
			set
			{
				if (value == (_lastRefreshTime == null))
					_lastRefreshTime = value ? lastRefreshTime : (uint?)null;
			}
		}
		private bool ShouldSerializelastRefreshTime() { return lastRefreshTimeSpecified; }
		private void ResetlastRefreshTime() { lastRefreshTimeSpecified = false; }

		/// <summary>
		/// Without IsPacked, each ulong is written with its own tag 4 key rather than as one packed
		/// block. Duplicate ids are kept as given, in list order.
		/// </summary>
		[ProtoMember(4, Name=@"worshipTargets", DataFormat = DataFormat.TwosComplement)]
		public List<ulong> worshipTargets
		{
			get { return _worshipTargets; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Single optional role id. An unset id is omitted from the message, and roleId then reads 0,
	/// so check roleIdSpecified to tell it from an explicit 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdWorldRankWorshipReq")]
	public class CmdWorldRankWorshipReq : IExtensible
	{
		private ulong? _roleId;
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public ulong roleId
		{
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			set
			{
				if (value == (_roleId == null))
					_roleId = value ? roleId : (ulong?)null;
			}
		}
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		private void ResetroleId() { roleIdSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a role id with a new worship count; each is optional on its own, so either may arrive
	/// without the other.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdWorldRankWorshipSucRes")]
	public class CmdWorldRankWorshipSucRes : IExtensible
	{
		private ulong? _roleId;
		private uint? _newWorshipCount;
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public ulong roleId
		{
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			set
			{
				if (value == (_roleId == null))
					_roleId = value ? roleId : (ulong?)null;
			}
		}
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		private void ResetroleId() { roleIdSpecified = false; }

		[ProtoMember(2, IsRequired = false, Name=@"newWorshipCount", DataFormat = DataFormat.TwosComplement)]
		public uint newWorshipCount
		{
			get { return _newWorshipCount ?? default(uint); }
			set { _newWorshipCount = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool newWorshipCountSpecified
		{
			get { return _newWorshipCount != null; }
			set
			{
				if (value == (_newWorshipCount == null))
					_newWorshipCount = value ? newWorshipCount : (uint?)null;
			}
		}
		private bool ShouldSerializenewWorshipCount() { return newWorshipCountSpecified; }
		private void ResetnewWorshipCount() { newWorshipCountSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request made of a rank type, a 64-bit key and a reason, as tags 1 to 3 in that order; any of
	/// them may be absent.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdWorldRankNumReq")]
	public class CmdWorldRankNumReq : IExtensible
	{
		private uint? _rankType;
		private ulong? _key;
		private int? _reason;
		[ProtoMember(1, IsRequired = false, Name=@"rankType", DataFormat = DataFormat.TwosComplement)]
		public uint rankType
		{
			get { return _rankType ?? default(uint); }
			set { _rankType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool rankTypeSpecified
		{
			get { return _rankType != null; }
			set
			{
				if (value == (_rankType == null))
					_rankType = value ? rankType : (uint?)null;
			}
		}
		private bool ShouldSerializerankType() { return rankTypeSpecified; }
		private void ResetrankType() { rankTypeSpecified = false; }

		/// <summary>
		/// Named key here, while WorldRankData carries rankKey and subKey; nothing in these
		/// contracts ties this value to either field.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = DataFormat.TwosComplement)]
		public ulong key
		{
			get { return _key ?? default(ulong); }
			set { _key = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool keySpecified
		{
			get { return _key != null; }
			set
			{
				if (value == (_key == null))
					_key = value ? key : (ulong?)null;
			}
		}
		private bool ShouldSerializekey() { return keySpecified; }
		private void Resetkey() { keySpecified = false; }

		[ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = DataFormat.TwosComplement)]
		public int reason
		{
			get { return _reason ?? default(int); }
			set { _reason = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Xml.Serialization.XmlIgnore]
		public bool reasonSpecified
		{
			get { return _reason != null; }
			set
			{
				if (value == (_reason == null))
					_reason = value ? reason : (int?)null;
			}
		}
		private bool ShouldSerializereason() { return reasonSpecified; }
		private void Resetreason() { reasonSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
