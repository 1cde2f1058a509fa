/*
 * Protocol-buffer message classes for protobuf-net: a guide record with two id lists, pet and wing
 * rank rows, world rank entries and their container, and per-role worship statistics. Each
 * optional scalar lives in a nullable backing field, so "never set" differs from an explicit zero.
 * The getter reads unset as zero, and the setter marks the field present. The paired Specified,
 * ShouldSerialize and Reset members report or clear that presence for the serializer. Repeated
 * fields are get-only lists created with the object, and MiscWorldRankData nests
 * MiscWorldRankEntry rows, which can in turn nest PetData, MiscWingRankData and HorseData
 * messages.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;
namespace DB
{
	[Serializable, ProtoContract(Name="NewGuide")]
	public class NewGuide : IExtensible
	{
		/// <summary>
		/// Null means never set or cleared, which is distinct from an explicit 0 even though the
		/// getter returns 0 for both.
		/// </summary>
		private uint? _lastAimGuideId;

		/// <summary>
		/// Readonly and created with the object, so finishedList is never null; decoding appends to
		/// this existing list, so decoding into a non-empty instance keeps the old items.
		/// </summary>
		private readonly List<uint> _finishedList = new List<uint>();

		private readonly List<uint> _finishedAimList = new List<uint>();

		/// <summary>
		/// Tag 1, each uint written as a varint; without IsPacked every element carries its own
		/// tag, and an empty list writes nothing at all.
		/// </summary>
		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, Name="finishedList")]
		public List<uint> finishedList
		{
			get
			{
				return this._finishedList;
			}
		}

		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="lastAimGuideId")]
		public uint lastAimGuideId
		{
			get
			{
				// Unset reads as 0, so callers that must tell absent from 0 have to check
				// lastAimGuideIdSpecified instead.
				return this._lastAimGuideId ?? 0u;
			}
			set
			{
				// Any assignment, including 0, marks the field present and so makes tag 2
				// serialize.
				this._lastAimGuideId = new uint?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool lastAimGuideIdSpecified
		{
			get
			{
				return this._lastAimGuideId != null;
			}
			set
			{
				// flag is true only when the request changes presence: true on a null field, or
				// false on a set field. Setting true on an unset field stores 0 taken from the
				// getter, and setting false clears it to null. A request that matches the current
				// state leaves the stored number untouched, so true on a field holding 7 keeps 7.
				bool flag = value == (this._lastAimGuideId == null);
				if (flag)
				{
					this._lastAimGuideId = (value ? new uint?(this.lastAimGuideId) : null);
				}
			}
		}

		/// <summary>
		/// protobuf-net finds ShouldSerialize plus the member name by convention and skips tag 2
		/// when this returns false.
		/// </summary>
		private bool ShouldSerializelastAimGuideId()
		{
			return this.lastAimGuideIdSpecified;
		}

		/// <summary>
		/// Follows the Reset-plus-member-name convention of System.ComponentModel and returns the
		/// field to unset rather than to 0.
		/// </summary>
		private void ResetlastAimGuideId()
		{
			this.lastAimGuideIdSpecified = false;
		}

		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, Name="finishedAimList")]
		public List<uint> finishedAimList
		{
			get
			{
				return this._finishedAimList;
			}
		}

		/// <summary>
		/// Holds fields with unknown tags read from the wire, so they are written back out when
		/// this object is serialized again.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// With createIfMissing false this returns the current holder, which may be null; with true
		/// it allocates the holder on first use and stores it in extensionObject.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Pet ranking row with an optional raw-byte name and three optional uint numbers on tags 1 to
	/// 4.
	/// </summary>
	[Serializable, ProtoContract(Name="MiscPetRankData")]
	public class MiscPetRankData : IExtensible
	{
		/// <summary>
		/// Written as a length-delimited field; null marks it absent, while an empty array is
		/// non-null and so still counts as present.
		/// </summary>
		private byte[] _name;

		private uint? _infoId;

		private uint? _level;

		private uint? _power;

		[ProtoMember(1, IsRequired=false, DataFormat=DataFormat.Default, Name="name")]
		public byte[] name
		{
			get
			{
				// Returns the field unchanged, so an unset name reads as null, unlike the numeric
				// members that read as 0.
				return this._name ?? null;
			}
			set
			{
				// The array is stored by reference, so later changes to the caller's array show up
				// here and in the next serialization.
				this._name = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool nameSpecified
		{
			get
			{
				return this._name != null;
			}
			set
			{
				bool flag = value == (this._name == null);
				if (flag)
				{
					this._name = (value ? this.name : null);
				}
			}
		}

		/// <summary>
		/// Tag 1 is left out of the output exactly while the stored array is null.
		/// </summary>
		private bool ShouldSerializename()
		{
			return this.nameSpecified;
		}

		private void Resetname()
		{
			this.nameSpecified = false;
		}

		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="infoId")]
		public uint infoId
		{
			get
			{
				return this._infoId ?? 0u;
			}
			set
			{
				this._infoId = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId != null;
			}
			set
			{
				bool flag = value == (this._infoId == null);
				if (flag)
				{
					// Setting infoIdSpecified true on an unset infoId stores 0; on a set infoId of
					// 42 it keeps 42.
					this._infoId = (value ? new uint?(this.infoId) : null);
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

		[ProtoMember(3, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="level")]
		public uint level
		{
			get
			{
				return this._level ?? 0u;
			}
			set
			{
				this._level = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool levelSpecified
		{
			get
			{
				return this._level != null;
			}
			set
			{
				bool flag = value == (this._level == null);
				if (flag)
				{
					this._level = (value ? new uint?(this.level) : null);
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

		[ProtoMember(4, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="power")]
		public uint power
		{
			get
			{
				return this._power ?? 0u;
			}
			set
			{
				this._power = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool powerSpecified
		{
			get
			{
				return this._power != null;
			}
			set
			{
				bool flag = value == (this._power == null);
				if (flag)
				{
					// Clearing through this setter makes power read 0 and drops tag 4 from the
					// output.
					this._power = (value ? new uint?(this.power) : null);
				}
			}
		}

		private bool ShouldSerializepower()
		{
			return this.powerSpecified;
		}

		private void Resetpower()
		{
			this.powerSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Wing ranking row with four optional uint numbers on tags 1 to 4; MiscWorldRankEntry nests it
	/// at tag 9.
	/// </summary>
	[Serializable, ProtoContract(Name="MiscWingRankData")]
	public class MiscWingRankData : IExtensible
	{
		private uint? _infoId;

		private uint? _level;

		private uint? _rank;

		private uint? _godWingLevel;

		[ProtoMember(1, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="infoId")]
		public uint infoId
		{
			get
			{
				return this._infoId ?? 0u;
			}
			set
			{
				this._infoId = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId != null;
			}
			set
			{
				bool flag = value == (this._infoId == null);
				if (flag)
				{
					// Same presence toggle as the other Specified setters: only a change between
					// set and unset writes the field.
					this._infoId = (value ? new uint?(this.infoId) : null);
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

		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="level")]
		public uint level
		{
			get
			{
				return this._level ?? 0u;
			}
			set
			{
				this._level = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool levelSpecified
		{
			get
			{
				return this._level != null;
			}
			set
			{
				bool flag = value == (this._level == null);
				if (flag)
				{
					this._level = (value ? new uint?(this.level) : null);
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

		[ProtoMember(3, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="rank")]
		public uint rank
		{
			get
			{
				return this._rank ?? 0u;
			}
			set
			{
				this._rank = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool rankSpecified
		{
			get
			{
				return this._rank != null;
			}
			set
			{
				bool flag = value == (this._rank == null);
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

		[ProtoMember(4, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="godWingLevel")]
		public uint godWingLevel
		{
			get
			{
				return this._godWingLevel ?? 0u;
			}
			set
			{
				this._godWingLevel = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool godWingLevelSpecified
		{
			get
			{
				return this._godWingLevel != null;
			}
			set
			{
				bool flag = value == (this._godWingLevel == null);
				if (flag)
				{
					// Clearing sets the field to null, so godWingLevel then reads 0 and tag 4 is
					// left out.
					this._godWingLevel = (value ? new uint?(this.godWingLevel) : null);
				}
			}
		}

		private bool ShouldSerializegodWingLevel()
		{
			return this.godWingLevelSpecified;
		}

		private void ResetgodWingLevel()
		{
			this.godWingLevelSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// One ranking row: two 64-bit keys, a uint value, a uint list and optional nested pet, wing
	/// and horse messages.
	/// </summary>
	[Serializable, ProtoContract(Name="MiscWorldRankEntry")]
	public class MiscWorldRankEntry : IExtensible
	{
		/// <summary>
		/// ulong with TwosComplement is a plain varint, so values near ulong's maximum take up to
		/// ten bytes on the wire.
		/// </summary>
		private ulong? _keyId;

		private ulong? _subKey;

		private uint? _value;

		private PetData _pet;

		private MiscWingRankData _wing;

		/// <summary>
		/// Qualified with global:: because HorseData comes from the Proto namespace rather than DB.
		/// </summary>
		private global::Proto.HorseData _horse;

		/// <summary>
		/// Readonly, so addCmp is never null and is filled in place on decode.
		/// </summary>
		private readonly List<uint> _addCmp = new List<uint>();

		[ProtoMember(1, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="keyId")]
		public ulong keyId
		{
			get
			{
				return this._keyId ?? 0uL;
			}
			set
			{
				this._keyId = new ulong?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool keyIdSpecified
		{
			get
			{
				return this._keyId != null;
			}
			set
			{
				bool flag = value == (this._keyId == null);
				if (flag)
				{
					// Setting keyIdSpecified true on an unset keyId stores 0; setting it false on
					// a keyId of 9 clears it to null.
					this._keyId = (value ? new ulong?(this.keyId) : null);
				}
			}
		}

		private bool ShouldSerializekeyId()
		{
			return this.keyIdSpecified;
		}

		private void ResetkeyId()
		{
			this.keyIdSpecified = false;
		}

		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="subKey")]
		public ulong subKey
		{
			get
			{
				return this._subKey ?? 0uL;
			}
			set
			{
				this._subKey = new ulong?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool subKeySpecified
		{
			get
			{
				return this._subKey != null;
			}
			set
			{
				bool flag = value == (this._subKey == null);
				if (flag)
				{
					this._subKey = (value ? new ulong?(this.subKey) : null);
				}
			}
		}

		private bool ShouldSerializesubKey()
		{
			return this.subKeySpecified;
		}

		private void ResetsubKey()
		{
			this.subKeySpecified = false;
		}

		[ProtoMember(3, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="value")]
		public uint value
		{
			get
			{
				return this._value ?? 0u;
			}
			set
			{
				this._value = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool valueSpecified
		{
			get
			{
				return this._value != null;
			}
			set
			{
				bool flag = value == (this._value == null);
				if (flag)
				{
					this._value = (value ? new uint?(this.value) : null);
				}
			}
		}

		private bool ShouldSerializevalue()
		{
			return this.valueSpecified;
		}

		private void Resetvalue()
		{
			this.valueSpecified = false;
		}

		[ProtoMember(4, DataFormat=DataFormat.TwosComplement, Name="addCmp")]
		public List<uint> addCmp
		{
			get
			{
				return this._addCmp;
			}
		}

		/// <summary>
		/// Tags jump from 4 to 7, 9 and 10, leaving 5, 6 and 8 unused here; existing tag numbers
		/// must stay fixed for already encoded data to decode.
		/// </summary>
		[ProtoMember(7, IsRequired=false, DataFormat=DataFormat.Default, Name="pet"), DefaultValue(null)]
		public PetData pet
		{
			get
			{
				return this._pet;
			}
			set
			{
				// The nested message is stored by reference, so a PetData passed in is shared with
				// the caller and changes through either reference.
				this._pet = value;
			}
		}

		/// <summary>
		/// A null wing is not written, and a missing tag 9 decodes back to null.
		/// </summary>
		[ProtoMember(9, IsRequired=false, DataFormat=DataFormat.Default, Name="wing"), DefaultValue(null)]
		public MiscWingRankData wing
		{
			get
			{
				return this._wing;
			}
			set
			{
				this._wing = value;
			}
		}

		[ProtoMember(10, IsRequired=false, DataFormat=DataFormat.Default, Name="horse"), DefaultValue(null)]
		public global::Proto.HorseData horse
		{
			get
			{
				return this._horse;
			}
			set
			{
				this._horse = value;
			}
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// A whole ranking: type, class, last refresh time and the MiscWorldRankEntry rows at tag 3.
	/// </summary>
	[Serializable, ProtoContract(Name="MiscWorldRankData")]
	public class MiscWorldRankData : IExtensible
	{
		private uint? _rankType;

		private uint? _lastRefreshTime;

		private uint? _rankClass;

		/// <summary>
		/// Readonly list; rows are serialized in list order, so the order callers add entries is
		/// the order a reader receives them.
		/// </summary>
		private readonly List<MiscWorldRankEntry> _entryList = new List<MiscWorldRankEntry>();

		[ProtoMember(1, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="rankType")]
		public uint rankType
		{
			get
			{
				return this._rankType ?? 0u;
			}
			set
			{
				this._rankType = new uint?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool rankTypeSpecified
		{
			get
			{
				return this._rankType != null;
			}
			set
			{
				bool flag = value == (this._rankType == null);
				if (flag)
				{
					this._rankType = (value ? new uint?(this.rankType) : null);
				}
			}
		}

		private bool ShouldSerializerankType()
		{
			return this.rankTypeSpecified;
		}

		private void ResetrankType()
		{
			this.rankTypeSpecified = false;
		}

		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="lastRefreshTime")]
		public uint lastRefreshTime
		{
			get
			{
				return this._lastRefreshTime ?? 0u;
			}
			set
			{
				this._lastRefreshTime = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool lastRefreshTimeSpecified
		{
			get
			{
				return this._lastRefreshTime != null;
			}
			set
			{
				bool flag = value == (this._lastRefreshTime == null);
				if (flag)
				{
					this._lastRefreshTime = (value ? new uint?(this.lastRefreshTime) : null);
				}
			}
		}

		private bool ShouldSerializelastRefreshTime()
		{
			return this.lastRefreshTimeSpecified;
		}

		private void ResetlastRefreshTime()
		{
			this.lastRefreshTimeSpecified = false;
		}

		/// <summary>
		/// DataFormat.Default writes each entry as its own length-delimited sub-message under tag
		/// 3; null entries cannot be encoded.
		/// </summary>
		[ProtoMember(3, DataFormat=DataFormat.Default, Name="entryList")]
		public List<MiscWorldRankEntry> entryList
		{
			get
			{
				return this._entryList;
			}
		}

		/// <summary>
		/// Declared after entryList yet on tag 4; protobuf-net orders output by tag number, not by
		/// declaration order.
		/// </summary>
		[ProtoMember(4, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="rankClass")]
		public uint rankClass
		{
			get
			{
				return this._rankClass ?? 0u;
			}
			set
			{
				this._rankClass = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool rankClassSpecified
		{
			get
			{
				return this._rankClass != null;
			}
			set
			{
				bool flag = value == (this._rankClass == null);
				if (flag)
				{
					this._rankClass = (value ? new uint?(this.rankClass) : null);
				}
			}
		}

		private bool ShouldSerializerankClass()
		{
			return this.rankClassSpecified;
		}

		private void ResetrankClass()
		{
			this.rankClassSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Per-role statistic record: an optional 64-bit roleId, an optional uint count and a list of
	/// 64-bit target ids.
	/// </summary>
	[Serializable, ProtoContract(Name="MiscRankRoleStatData")]
	public class MiscRankRoleStatData : IExtensible
	{
		private ulong? _roleId;

		private uint? _myWorshipCount;

		/// <summary>
		/// Not deduplicated: adding the same id twice stores and serializes it twice.
		/// </summary>
		private readonly List<ulong> _worshipTargets = new List<ulong>();

		[ProtoMember(1, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="roleId")]
		public ulong roleId
		{
			get
			{
				return this._roleId ?? 0uL;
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
				return this._roleId != null;
			}
			set
			{
				bool flag = value == (this._roleId == null);
				if (flag)
				{
					// Setting roleIdSpecified true on an unset roleId stores 0uL through the
					// getter, not any earlier value.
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

		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="myWorshipCount")]
		public uint myWorshipCount
		{
			get
			{
				return this._myWorshipCount ?? 0u;
			}
			set
			{
				this._myWorshipCount = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool myWorshipCountSpecified
		{
			get
			{
				return this._myWorshipCount != null;
			}
			set
			{
				bool flag = value == (this._myWorshipCount == null);
				if (flag)
				{
					this._myWorshipCount = (value ? new uint?(this.myWorshipCount) : null);
				}
			}
		}

		private bool ShouldSerializemyWorshipCount()
		{
			return this.myWorshipCountSpecified;
		}

		private void ResetmyWorshipCount()
		{
			this.myWorshipCountSpecified = false;
		}

		/// <summary>
		/// Each ulong becomes its own tagged varint under tag 3, since IsPacked is not set.
		/// </summary>
		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, Name="worshipTargets")]
		public List<ulong> worshipTargets
		{
			get
			{
				return this._worshipTargets;
			}
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
