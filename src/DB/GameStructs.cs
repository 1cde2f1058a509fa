/*
 * Defines protobuf-net message contracts for a role's guild state, its per-activity guild instance
 * records, and sweep award entries. Each one is serialized by field number. Every optional scalar
 * is held in a nullable backing field, so an unset value can be told apart from an explicitly set
 * zero or false. The public property reads the default when unset, the matching Specified property
 * reports and toggles presence, and the ShouldSerialize methods let the serializer skip unset
 * fields. Repeated fields are get-only lists created with the object, so callers and the
 * deserializer add to them rather than replace them. Each class also keeps an extension object for
 * wire fields it does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DB
{
	/// <summary>
	/// Holds one role's guild-related values: a contribution total, several uint fields, a signed
	/// leave reason, a bool flag and a list of contribution records. The numbers in the ProtoMember
	/// attributes are the wire tags and must stay stable for stored data to read back correctly.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleGuildData")]
	public class RoleGuildData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null means the field was never set or was cleared; this is what keeps an explicit 0
		/// distinct from an absent value on the wire.
		/// </summary>
		private uint? _contribution;
		/// <summary>
		/// Tag 1 with varint encoding; the tag, not the property name, identifies the field in
		/// stored bytes, so renumbering it makes existing data load into the wrong member or be
		/// skipped.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint contribution
		{
			// Reads as 0 when unset, so code that needs to know whether a value was actually
			// stored must check contributionSpecified instead.
			get { return _contribution ?? default(uint); }
			// Any assignment, including 0, marks the field present, so it will be written out on
			// the next serialization.
			set { _contribution = value; }
		}
		/// <summary>
		/// Hidden from XML serialization and property browsers so the presence flag is not treated
		/// as a data member of its own.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool contributionSpecified
		{
			get { return _contribution != null; }
			// Acts only when the requested state differs from the current one. For example, with
			// the field null, setting true stores this.contribution, which is 0 at that moment;
			// with the field holding 5, setting true leaves 5 untouched, and setting false nulls
			// it so the value drops out of the output.
			set { if (value == (_contribution == null)) _contribution = value ? this.contribution : (uint?)null; }
		}
		/// <summary>
		/// Serializers that follow the ShouldSerialize naming pattern call this to decide whether
		/// to write tag 1, so an unset value produces no bytes.
		/// </summary>
		private bool ShouldSerializecontribution() { return contributionSpecified; }
		/// <summary>
		/// Clearing goes through the Specified setter, which resets the backing field to null.
		/// </summary>
		private void Resetcontribution() { contributionSpecified = false; }

		private uint? _lastLeaveGuildTime;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"lastLeaveGuildTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastLeaveGuildTime
		{
			get { return _lastLeaveGuildTime ?? default(uint); }
			set { _lastLeaveGuildTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastLeaveGuildTimeSpecified
		{
			get { return _lastLeaveGuildTime != null; }
			set { if (value == (_lastLeaveGuildTime == null)) _lastLeaveGuildTime = value ? this.lastLeaveGuildTime : (uint?)null; }
		}
		private bool ShouldSerializelastLeaveGuildTime() { return lastLeaveGuildTimeSpecified; }
		private void ResetlastLeaveGuildTime() { lastLeaveGuildTimeSpecified = false; }

		/// <summary>
		/// Created once and never replaced, since the property has no setter; the deserializer and
		/// callers append entries to this instance. Being repeated, it has no presence flag: an
		/// empty list writes nothing and reads back empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RoleGuildContrData> _contrData = new global::System.Collections.Generic.List<RoleGuildContrData>();
		[global::ProtoBuf.ProtoMemberAttribute(3, Name=@"contrData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RoleGuildContrData> contrData
		{
			get { return _contrData; }
		}

		private uint? _lastActStatTime;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"lastActStatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastActStatTime
		{
			get { return _lastActStatTime ?? default(uint); }
			set { _lastActStatTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastActStatTimeSpecified
		{
			get { return _lastActStatTime != null; }
			set { if (value == (_lastActStatTime == null)) _lastActStatTime = value ? this.lastActStatTime : (uint?)null; }
		}
		private bool ShouldSerializelastActStatTime() { return lastActStatTimeSpecified; }
		private void ResetlastActStatTime() { lastActStatTimeSpecified = false; }

		private uint? _lastGuardHomeRewardTime;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"lastGuardHomeRewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastGuardHomeRewardTime
		{
			get { return _lastGuardHomeRewardTime ?? default(uint); }
			set { _lastGuardHomeRewardTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastGuardHomeRewardTimeSpecified
		{
			get { return _lastGuardHomeRewardTime != null; }
			set { if (value == (_lastGuardHomeRewardTime == null)) _lastGuardHomeRewardTime = value ? this.lastGuardHomeRewardTime : (uint?)null; }
		}
		private bool ShouldSerializelastGuardHomeRewardTime() { return lastGuardHomeRewardTimeSpecified; }
		private void ResetlastGuardHomeRewardTime() { lastGuardHomeRewardTimeSpecified = false; }

		/// <summary>
		/// Signed, unlike the other scalars here; with TwosComplement a negative value is written
		/// as a ten-byte varint, while non-negative values take the same space as an unsigned one.
		/// </summary>
		private int? _lastLeaveGuildReason;
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"lastLeaveGuildReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lastLeaveGuildReason
		{
			get { return _lastLeaveGuildReason ?? default(int); }
			set { _lastLeaveGuildReason = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastLeaveGuildReasonSpecified
		{
			get { return _lastLeaveGuildReason != null; }
			// Same toggle rule as contributionSpecified: turning presence on from unset stores 0,
			// and turning it off discards the stored reason.
			set { if (value == (_lastLeaveGuildReason == null)) _lastLeaveGuildReason = value ? this.lastLeaveGuildReason : (int?)null; }
		}
		private bool ShouldSerializelastLeaveGuildReason() { return lastLeaveGuildReasonSpecified; }
		private void ResetlastLeaveGuildReason() { lastLeaveGuildReasonSpecified = false; }

		private uint? _contriPrizeGainFlag;
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"contriPrizeGainFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint contriPrizeGainFlag
		{
			get { return _contriPrizeGainFlag ?? default(uint); }
			set { _contriPrizeGainFlag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool contriPrizeGainFlagSpecified
		{
			get { return _contriPrizeGainFlag != null; }
			set { if (value == (_contriPrizeGainFlag == null)) _contriPrizeGainFlag = value ? this.contriPrizeGainFlag : (uint?)null; }
		}
		private bool ShouldSerializecontriPrizeGainFlag() { return contriPrizeGainFlagSpecified; }
		private void ResetcontriPrizeGainFlag() { contriPrizeGainFlagSpecified = false; }

		private uint? _lastContriPrizeGainTime;
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"lastContriPrizeGainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastContriPrizeGainTime
		{
			get { return _lastContriPrizeGainTime ?? default(uint); }
			set { _lastContriPrizeGainTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastContriPrizeGainTimeSpecified
		{
			get { return _lastContriPrizeGainTime != null; }
			set { if (value == (_lastContriPrizeGainTime == null)) _lastContriPrizeGainTime = value ? this.lastContriPrizeGainTime : (uint?)null; }
		}
		private bool ShouldSerializelastContriPrizeGainTime() { return lastContriPrizeGainTimeSpecified; }
		private void ResetlastContriPrizeGainTime() { lastContriPrizeGainTimeSpecified = false; }

		private uint? _lastJoinGuildPartyTime;
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"lastJoinGuildPartyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastJoinGuildPartyTime
		{
			get { return _lastJoinGuildPartyTime ?? default(uint); }
			set { _lastJoinGuildPartyTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastJoinGuildPartyTimeSpecified
		{
			get { return _lastJoinGuildPartyTime != null; }
			set { if (value == (_lastJoinGuildPartyTime == null)) _lastJoinGuildPartyTime = value ? this.lastJoinGuildPartyTime : (uint?)null; }
		}
		private bool ShouldSerializelastJoinGuildPartyTime() { return lastJoinGuildPartyTimeSpecified; }
		private void ResetlastJoinGuildPartyTime() { lastJoinGuildPartyTimeSpecified = false; }

		/// <summary>
		/// Uses the default format, a varint of 0 or 1; the nullable lets an explicit false be
		/// written, which an unset field would not be.
		/// </summary>
		private bool? _firstEquipMakingFlag;
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"firstEquipMakingFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool firstEquipMakingFlag
		{
			get { return _firstEquipMakingFlag ?? default(bool); }
			set { _firstEquipMakingFlag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool firstEquipMakingFlagSpecified
		{
			get { return _firstEquipMakingFlag != null; }
			set { if (value == (_firstEquipMakingFlag == null)) _firstEquipMakingFlag = value ? this.firstEquipMakingFlag : (bool?)null; }
		}
		private bool ShouldSerializefirstEquipMakingFlag() { return firstEquipMakingFlagSpecified; }
		private void ResetfirstEquipMakingFlag() { firstEquipMakingFlagSpecified = false; }
		/// <summary>
		/// Holds fields read from the wire that this class does not declare, so they can be written
		/// back out instead of being lost on a read-modify-write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation; the library helper creates the extension store on
		/// demand only when createIfMissing is true, otherwise it may return null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One record pairing an actId with a lastLeaveTime value; both fields follow the same nullable
	/// presence pattern as RoleGuildData.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleGuildInstanceRecord")]
	public class RoleGuildInstanceRecord : global::ProtoBuf.IExtensible
	{
		private uint? _actId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint actId
		{
			get { return _actId ?? default(uint); }
			set { _actId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool actIdSpecified
		{
			get { return _actId != null; }
			set { if (value == (_actId == null)) _actId = value ? this.actId : (uint?)null; }
		}
		private bool ShouldSerializeactId() { return actIdSpecified; }
		private void ResetactId() { actIdSpecified = false; }

		private uint? _lastLeaveTime;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"lastLeaveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastLeaveTime
		{
			get { return _lastLeaveTime ?? default(uint); }
			set { _lastLeaveTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastLeaveTimeSpecified
		{
			get { return _lastLeaveTime != null; }
			set { if (value == (_lastLeaveTime == null)) _lastLeaveTime = value ? this.lastLeaveTime : (uint?)null; }
		}
		private bool ShouldSerializelastLeaveTime() { return lastLeaveTimeSpecified; }
		private void ResetlastLeaveTime() { lastLeaveTimeSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps the repeated records list as a single message so the whole set can be stored or sent
	/// together. The list accepts duplicate actId values, and no uniqueness is enforced here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleGuildInstance")]
	public class RoleGuildInstance : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Read-only reference, so deserializing into an existing instance adds to the records
		/// already present rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RoleGuildInstanceRecord> _records = new global::System.Collections.Generic.List<RoleGuildInstanceRecord>();
		[global::ProtoBuf.ProtoMemberAttribute(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RoleGuildInstanceRecord> records
		{
			get { return _records; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a tollGate value with a list of ItemBase entries; ItemBase must itself be a
	/// protobuf-net contract for tag 2 to serialize.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SweepAwardItem")]
	public class SweepAwardItem : global::ProtoBuf.IExtensible
	{
		private uint? _tollGate;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"tollGate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tollGate
		{
			get { return _tollGate ?? default(uint); }
			set { _tollGate = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool tollGateSpecified
		{
			get { return _tollGate != null; }
			set { if (value == (_tollGate == null)) _tollGate = value ? this.tollGate : (uint?)null; }
		}
		private bool ShouldSerializetollGate() { return tollGateSpecified; }
		private void ResettollGate() { tollGateSpecified = false; }

		/// <summary>
		/// Each ItemBase is written as a length-prefixed nested message under tag 2, one entry per
		/// item, in list order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemBase> _awardItems = new global::System.Collections.Generic.List<ItemBase>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ItemBase> awardItems
		{
			get { return _awardItems; }
		}
		/// <summary>
		/// Same unknown-field store as in the other contracts, kept per instance.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
