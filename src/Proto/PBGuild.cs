/*
 * Declares protobuf-net message contracts for guild instance and guild manor traffic, and each
 * class maps its properties to numbered protobuf fields. Every optional scalar is held in a
 * nullable backing field so that "never set" is kept apart from "set to zero". The public getter
 * turns an unset value into the type's default, and the matching Specified property reports and
 * toggles presence. The private ShouldSerialize and Reset methods, which protobuf-net finds by
 * name, let the serializer write only the fields that were set. GuildManor travels inside
 * CmdGuildManorDataNtf as a repeated field, and every class implements IExtensible to keep unknown
 * fields in an extension object made on demand.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
	/// <summary>
	/// Three optional fields at tags 1 to 3. A new instance has all three absent, so serializing it
	/// untouched writes no field bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildInstanceSetDefiniteTimeReq")]
	public class CmdGuildInstanceSetDefiniteTimeReq : IExtensible
	{
		/// <summary>
		/// Null means the field is absent from the message, which keeps an explicit 0 distinct from
		/// an unset value.
		/// </summary>
		private int? _actId = null;

		private uint? _definiteTime = null;

		private uint? _definiteMode = null;

		private IExtension extensionObject = null;

		/// <summary>
		/// TwosComplement writes a plain varint, so a negative actId such as -1 takes ten bytes on
		/// the wire while 300 takes two.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "actId", DataFormat = DataFormat.TwosComplement)]
		public int actId
		{
			get
			{
				int? actId = this._actId;
				// An absent value reads back as 0, so the getter alone cannot tell unset from an
				// explicit 0; check actIdSpecified for that.
				if (actId == null)
				{
					return 0;
				}
				return actId == null ? default(int) : actId.GetValueOrDefault();
			}
			set
			{
				// Any assignment, including 0, marks the field present and makes it serialize.
				this._actId = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool actIdSpecified
		{
			get
			{
				return this._actId != null;
			}
			set
			{
				// This acts only when the request changes presence. Setting true on an absent
				// field stores the getter's 0 as an explicit value, and setting false on a present
				// field drops it. Setting true on a present field leaves its value alone, so actId
				// = 7 followed by actIdSpecified = true still holds 7.
				if (value == (this._actId == null))
				{
					this._actId = ((!value) ? new int?() : new int?(this.actId));
				}
			}
		}

		/// <summary>
		/// protobuf-net calls this by name before writing tag 1 and skips the field when it returns
		/// false.
		/// </summary>
		private bool ShouldSerializeactId()
		{
			return this.actIdSpecified;
		}

		/// <summary>
		/// protobuf-net calls this by name to return the field to absent, with the same effect as
		/// setting actIdSpecified to false.
		/// </summary>
		private void ResetactId()
		{
			this.actIdSpecified = false;
		}

		/// <summary>
		/// For a uint, TwosComplement is an ordinary varint: values 0 to 127 fit in one byte, and
		/// the largest values need five.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "definiteTime", DataFormat = DataFormat.TwosComplement)]
		public uint definiteTime
		{
			get
			{
				uint? definiteTime = this._definiteTime;
				if (definiteTime == null)
				{
					return 0u;
				}
				return definiteTime == null ? default(uint) : definiteTime.GetValueOrDefault();
			}
			set
			{
				this._definiteTime = new uint?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool definiteTimeSpecified
		{
			get
			{
				return this._definiteTime != null;
			}
			set
			{
				// The same presence toggle as actIdSpecified: it only changes state, and turning
				// it on without a prior set stores an explicit 0.
				if (value == (this._definiteTime == null))
				{
					this._definiteTime = ((!value) ? new uint?() : new uint?(this.definiteTime));
				}
			}
		}

		/// <summary>
		/// Keeps an unset definiteTime off the wire, while an explicit 0 is still written as tag 2.
		/// </summary>
		private bool ShouldSerializedefiniteTime()
		{
			return this.definiteTimeSpecified;
		}

		private void ResetdefiniteTime()
		{
			this.definiteTimeSpecified = false;
		}

		/// <summary>
		/// definiteMode is unsigned, so a negative value cannot be carried at tag 3.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "definiteMode", DataFormat = DataFormat.TwosComplement)]
		public uint definiteMode
		{
			get
			{
				uint? definiteMode = this._definiteMode;
				if (definiteMode == null)
				{
					return 0u;
				}
				return definiteMode == null ? default(uint) : definiteMode.GetValueOrDefault();
			}
			set
			{
				this._definiteMode = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool definiteModeSpecified
		{
			get
			{
				return this._definiteMode != null;
			}
			set
			{
				if (value == (this._definiteMode == null))
				{
					this._definiteMode = ((!value) ? new uint?() : new uint?(this.definiteMode));
				}
			}
		}

		private bool ShouldSerializedefiniteMode()
		{
			return this.definiteModeSpecified;
		}

		private void ResetdefiniteMode()
		{
			this.definiteModeSpecified = false;
		}

		/// <summary>
		/// Hands protobuf-net the holder for fields it has no property for. With createIfMissing
		/// false, the result can be null when nothing was ever stored.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two optional unsigned fields at tags 1 and 2 that follow the same presence pattern as the
	/// class above.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildInstanceStatInfoNtf")]
	public class CmdGuildInstanceStatInfoNtf : IExtensible
	{
		private uint? _prizeExp = null;

		private uint? _prizeContri = null;

		private IExtension extensionObject = null;

		[ProtoMember(1, IsRequired = false, Name = "prizeExp", DataFormat = DataFormat.TwosComplement)]
		public uint prizeExp
		{
			get
			{
				uint? prizeExp = this._prizeExp;
				if (prizeExp == null)
				{
					// An unset prizeExp reads as 0, the same as a sent 0.
					return 0u;
				}
				return prizeExp == null ? default(uint) : prizeExp.GetValueOrDefault();
			}
			set
			{
				this._prizeExp = new uint?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool prizeExpSpecified
		{
			get
			{
				return this._prizeExp != null;
			}
			set
			{
				if (value == (this._prizeExp == null))
				{
					// Example: if prizeExp was never set, prizeExpSpecified = true stores 0
					// explicitly, so the next write emits tag 1 with value 0.
					this._prizeExp = ((!value) ? new uint?() : new uint?(this.prizeExp));
				}
			}
		}

		private bool ShouldSerializeprizeExp()
		{
			return this.prizeExpSpecified;
		}

		private void ResetprizeExp()
		{
			this.prizeExpSpecified = false;
		}

		/// <summary>
		/// prizeContri is independent of prizeExp, and either can be present without the other.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "prizeContri", DataFormat = DataFormat.TwosComplement)]
		public uint prizeContri
		{
			get
			{
				uint? prizeContri = this._prizeContri;
				if (prizeContri == null)
				{
					return 0u;
				}
				return prizeContri == null ? default(uint) : prizeContri.GetValueOrDefault();
			}
			set
			{
				this._prizeContri = new uint?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool prizeContriSpecified
		{
			get
			{
				return this._prizeContri != null;
			}
			set
			{
				if (value == (this._prizeContri == null))
				{
					this._prizeContri = ((!value) ? new uint?() : new uint?(this.prizeContri));
				}
			}
		}

		/// <summary>
		/// protobuf-net calls this by name to decide whether tag 2 is written.
		/// </summary>
		private bool ShouldSerializeprizeContri()
		{
			return this.prizeContriSpecified;
		}

		private void ResetprizeContri()
		{
			this.prizeContriSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields of its own, so a fresh instance serializes to an empty message; any bytes it
	/// carries come only from the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildManorDataReq")]
	public class CmdGuildManorDataReq : IExtensible
	{
		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One entry of the manor list, with four optional fields at tags 1 to 4.
	/// </summary>
	[Serializable, ProtoContract(Name="GuildManor")]
	public class GuildManor : IExtensible
	{
		private int? _infoId = null;

		/// <summary>
		/// A nullable ulong, so presence is tracked in the same way as for the int fields.
		/// </summary>
		private ulong? _guildUid = null;

		/// <summary>
		/// A byte array is a reference type, so null alone marks absence and no nullable wrapper is
		/// needed.
		/// </summary>
		private byte[] _guildName = null;

		private int? _declareGuildCount = null;

		private IExtension extensionObject = null;

		[ProtoMember(1, IsRequired = false, Name = "infoId", DataFormat = DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? infoId = this._infoId;
				if (infoId == null)
				{
					return 0;
				}
				return infoId == null ? default(int) : infoId.GetValueOrDefault();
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
				return this._infoId != null;
			}
			set
			{
				if (value == (this._infoId == null))
				{
					this._infoId = ((!value) ? new int?() : new int?(this.infoId));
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
		/// In varint form a ulong takes up to ten bytes, for example when the top bit is set.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "guildUid", DataFormat = DataFormat.TwosComplement)]
		public ulong guildUid
		{
			get
			{
				ulong? guildUid = this._guildUid;
				if (guildUid == null)
				{
					return 0uL;
				}
				return guildUid == null ? default(ulong) : guildUid.GetValueOrDefault();
			}
			set
			{
				this._guildUid = new ulong?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool guildUidSpecified
		{
			get
			{
				return this._guildUid != null;
			}
			set
			{
				if (value == (this._guildUid == null))
				{
					this._guildUid = ((!value) ? new ulong?() : new ulong?(this.guildUid));
				}
			}
		}

		private bool ShouldSerializeguildUid()
		{
			return this.guildUidSpecified;
		}

		private void ResetguildUid()
		{
			this.guildUidSpecified = false;
		}

		/// <summary>
		/// With DataFormat.Default a byte array is written as a length-prefixed field under tag 3.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "guildName", DataFormat = DataFormat.Default)]
		public byte[] guildName
		{
			get
			{
				byte[] result;
				// Returns the stored array itself, or null when absent. Unlike the numeric
				// getters, no default value is substituted.
				if ((result = this._guildName) == null)
				{
					result = null;
				}
				return result;
			}
			set
			{
				// Keeps the caller's array reference without copying it, so later changes to that
				// array show up in the next serialization; assigning null makes the field absent.
				this._guildName = value;
			}
		}

		[Browsable(false), XmlIgnore]
		public bool guildNameSpecified
		{
			get
			{
				return this._guildName != null;
			}
			set
			{
				// Setting true while the array is null leaves it null, because the getter returns
				// that same null, so presence is gained only by assigning an array. Setting false
				// discards the array.
				bool flag = value == (this._guildName == null);
				if (flag)
				{
					this._guildName = (value ? this.guildName : null);
				}
			}
		}

		/// <summary>
		/// An empty, non-null array still counts as present and is written as a zero-length field.
		/// </summary>
		private bool ShouldSerializeguildName()
		{
			return this.guildNameSpecified;
		}

		private void ResetguildName()
		{
			this.guildNameSpecified = false;
		}

		/// <summary>
		/// A signed count in plain varint form, so a negative value would cost ten bytes.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "declareGuildCount", DataFormat = DataFormat.TwosComplement)]
		public int declareGuildCount
		{
			get
			{
				int? declareGuildCount = this._declareGuildCount;
				if (declareGuildCount == null)
				{
					return 0;
				}
				return declareGuildCount == null ? default(int) : declareGuildCount.GetValueOrDefault();
			}
			set
			{
				this._declareGuildCount = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool declareGuildCountSpecified
		{
			get
			{
				return this._declareGuildCount != null;
			}
			set
			{
				if (value == (this._declareGuildCount == null))
				{
					this._declareGuildCount = ((!value) ? new int?() : new int?(this.declareGuildCount));
				}
			}
		}

		private bool ShouldSerializedeclareGuildCount()
		{
			return this.declareGuildCountSpecified;
		}

		private void ResetdeclareGuildCount()
		{
			this.declareGuildCountSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries a repeated list of GuildManor entries plus five optional scalars at tags 2 to 6.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildManorDataNtf")]
	public class CmdGuildManorDataNtf : IExtensible
	{
		/// <summary>
		/// Readonly and created with the object, so manors is never null. Because there is no
		/// setter, entries are added to this same list rather than replaced.
		/// </summary>
		private readonly List<GuildManor> _manors = new List<GuildManor>();

		private int? _declareManorId = null;

		private int? _holdManorId = null;

		private bool? _openUnlock = null;

		private int? _openDay = null;

		private int? _serverOpenDay = null;

		private IExtension extensionObject = null;

		/// <summary>
		/// Has no IsRequired flag or ShouldSerialize method: a repeated field writes one tag-1
		/// entry per element, so an empty list writes nothing.
		/// </summary>
		[ProtoMember(1, Name = "manors", DataFormat = DataFormat.Default)]
		public List<GuildManor> manors
		{
			get
			{
				return this._manors;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "declareManorId", DataFormat = DataFormat.TwosComplement)]
		public int declareManorId
		{
			get
			{
				int? declareManorId = this._declareManorId;
				// An absent declareManorId reads as 0, so code that reads it should check
				// declareManorIdSpecified when 0 could be a real id.
				if (declareManorId == null)
				{
					return 0;
				}
				return declareManorId == null ? default(int) : declareManorId.GetValueOrDefault();
			}
			set
			{
				this._declareManorId = new int?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool declareManorIdSpecified
		{
			get
			{
				return this._declareManorId != null;
			}
			set
			{
				if (value == (this._declareManorId == null))
				{
					this._declareManorId = ((!value) ? new int?() : new int?(this.declareManorId));
				}
			}
		}

		private bool ShouldSerializedeclareManorId()
		{
			return this.declareManorIdSpecified;
		}

		private void ResetdeclareManorId()
		{
			this.declareManorIdSpecified = false;
		}

		/// <summary>
		/// Tracked separately from declareManorId, and either can be present without the other.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "holdManorId", DataFormat = DataFormat.TwosComplement)]
		public int holdManorId
		{
			get
			{
				int? holdManorId = this._holdManorId;
				if (holdManorId == null)
				{
					return 0;
				}
				return holdManorId == null ? default(int) : holdManorId.GetValueOrDefault();
			}
			set
			{
				this._holdManorId = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool holdManorIdSpecified
		{
			get
			{
				return this._holdManorId != null;
			}
			set
			{
				if (value == (this._holdManorId == null))
				{
					this._holdManorId = ((!value) ? new int?() : new int?(this.holdManorId));
				}
			}
		}

		private bool ShouldSerializeholdManorId()
		{
			return this.holdManorIdSpecified;
		}

		private void ResetholdManorId()
		{
			this.holdManorIdSpecified = false;
		}

		[ProtoMember(4, IsRequired = false, Name = "openUnlock", DataFormat = DataFormat.Default)]
		public bool openUnlock
		{
			get
			{
				bool? openUnlock = this._openUnlock;
				// An absent openUnlock reads as false, the same as an explicit false;
				// openUnlockSpecified tells the two apart.
				return openUnlock != null && openUnlock.GetValueOrDefault();
			}
			set
			{
				this._openUnlock = new bool?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool openUnlockSpecified
		{
			get
			{
				return this._openUnlock != null;
			}
			set
			{
				// Turning presence on while unset stores false explicitly, so the next write emits
				// tag 4 with a false value.
				if (value == (this._openUnlock == null))
				{
					this._openUnlock = ((!value) ? new bool?() : new bool?(this.openUnlock));
				}
			}
		}

		private bool ShouldSerializeopenUnlock()
		{
			return this.openUnlockSpecified;
		}

		private void ResetopenUnlock()
		{
			this.openUnlockSpecified = false;
		}

		/// <summary>
		/// A signed int in varint form at tag 5 that follows the same presence rules as the other
		/// ints.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "openDay", DataFormat = DataFormat.TwosComplement)]
		public int openDay
		{
			get
			{
				int? openDay = this._openDay;
				if (openDay == null)
				{
					return 0;
				}
				return openDay == null ? default(int) : openDay.GetValueOrDefault();
			}
			set
			{
				this._openDay = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool openDaySpecified
		{
			get
			{
				return this._openDay != null;
			}
			set
			{
				if (value == (this._openDay == null))
				{
					this._openDay = ((!value) ? new int?() : new int?(this.openDay));
				}
			}
		}

		private bool ShouldSerializeopenDay()
		{
			return this.openDaySpecified;
		}

		private void ResetopenDay()
		{
			this.openDaySpecified = false;
		}

		/// <summary>
		/// serverOpenDay at tag 6 is independent of openDay at tag 5, and each carries its own
		/// presence flag.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = "serverOpenDay", DataFormat = DataFormat.TwosComplement)]
		public int serverOpenDay
		{
			get
			{
				int? serverOpenDay = this._serverOpenDay;
				if (serverOpenDay == null)
				{
					return 0;
				}
				return serverOpenDay == null ? default(int) : serverOpenDay.GetValueOrDefault();
			}
			set
			{
				this._serverOpenDay = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool serverOpenDaySpecified
		{
			get
			{
				return this._serverOpenDay != null;
			}
			set
			{
				if (value == (this._serverOpenDay == null))
				{
					this._serverOpenDay = ((!value) ? new int?() : new int?(this.serverOpenDay));
				}
			}
		}

		/// <summary>
		/// protobuf-net calls this by name so that an unset serverOpenDay is left out of the
		/// message.
		/// </summary>
		private bool ShouldSerializeserverOpenDay()
		{
			return this.serverOpenDaySpecified;
		}

		private void ResetserverOpenDay()
		{
			this.serverOpenDaySpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Holds one optional int at tag 1. The response type below has the same single field, so both
	/// produce the same wire layout for the same value.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildManorDeclareWarReq")]
	public class CmdGuildManorDeclareWarReq : IExtensible
	{
		private int? _infoId = null;

		private IExtension extensionObject = null;

		[ProtoMember(1, IsRequired = false, Name = "infoId", DataFormat = DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? infoId = this._infoId;
				if (infoId == null)
				{
					return 0;
				}
				return infoId == null ? default(int) : infoId.GetValueOrDefault();
			}
			// Setting infoId, even to 0, is what makes tag 1 appear in the request.
			set
			{
				this._infoId = new int?(value);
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
				if (value == (this._infoId == null))
				{
					this._infoId = ((!value) ? new int?() : new int?(this.infoId));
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Mirrors the request's single field at tag 1. An absent infoId reads as 0 here too.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildManorDeclareWarRes")]
	public class CmdGuildManorDeclareWarRes : IExtensible
	{
		private int? _infoId = null;

		private IExtension extensionObject = null;

		[ProtoMember(1, IsRequired = false, Name = "infoId", DataFormat = DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? infoId = this._infoId;
				if (infoId == null)
				{
					return 0;
				}
				return infoId == null ? default(int) : infoId.GetValueOrDefault();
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
				return this._infoId != null;
			}
			set
			{
				if (value == (this._infoId == null))
				{
					this._infoId = ((!value) ? new int?() : new int?(this.infoId));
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields, like CmdGuildManorDataReq, so a fresh instance serializes to an empty
	/// message.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildManorJoinWarReq")]
	public class CmdGuildManorJoinWarReq : IExtensible
	{
		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two optional fields: a signed infoId at tag 1 and an unsigned createTime at tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildManorInstanceEnterNtf")]
	public class CmdGuildManorInstanceEnterNtf : IExtensible
	{
		private int? _infoId = null;

		private uint? _createTime = null;

		private IExtension extensionObject = null;

		[ProtoMember(1, IsRequired = false, Name = "infoId", DataFormat = DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? infoId = this._infoId;
				if (infoId == null)
				{
					return 0;
				}
				return infoId == null ? default(int) : infoId.GetValueOrDefault();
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
				return this._infoId != null;
			}
			set
			{
				if (value == (this._infoId == null))
				{
					this._infoId = ((!value) ? new int?() : new int?(this.infoId));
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
		/// createTime is unsigned, so it holds 0 through 4294967295. An absent value reads as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "createTime", DataFormat = DataFormat.TwosComplement)]
		public uint createTime
		{
			get
			{
				uint? createTime = this._createTime;
				if (createTime == null)
				{
					return 0u;
				}
				return createTime == null ? default(uint) : createTime.GetValueOrDefault();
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
				return this._createTime != null;
			}
			set
			{
				// This acts only when presence changes; turning it on while unset records 0 as a
				// real value.
				if (value == (this._createTime == null))
				{
					this._createTime = ((!value) ? new uint?() : new uint?(this.createTime));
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// An item id and a count at tags 1 and 2, each optional and read as 0 when absent.
	/// </summary>
	[Serializable, ProtoContract(Name="ManorPrizeItem")]
	public class ManorPrizeItem : IExtensible
	{
		private int? _itemId = null;

		private int? _num = null;

		private IExtension extensionObject = null;

		[ProtoMember(1, IsRequired = false, Name = "itemId", DataFormat = DataFormat.TwosComplement)]
		public int itemId
		{
			get
			{
				int? itemId = this._itemId;
				if (itemId == null)
				{
					return 0;
				}
				return itemId == null ? default(int) : itemId.GetValueOrDefault();
			}
			set
			{
				this._itemId = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool itemIdSpecified
		{
			get
			{
				return this._itemId != null;
			}
			set
			{
				if (value == (this._itemId == null))
				{
					this._itemId = ((!value) ? new int?() : new int?(this.itemId));
				}
			}
		}

		private bool ShouldSerializeitemId()
		{
			return this.itemIdSpecified;
		}

		private void ResetitemId()
		{
			this.itemIdSpecified = false;
		}

		/// <summary>
		/// num is signed, so nothing here prevents a negative count from being sent or received.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get
			{
				int? num = this._num;
				if (num == null)
				{
					return 0;
				}
				return num == null ? default(int) : num.GetValueOrDefault();
			}
			set
			{
				this._num = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool numSpecified
		{
			get
			{
				return this._num != null;
			}
			set
			{
				// Example: after num = 5, setting numSpecified = false clears it, so the getter
				// returns 0 and tag 2 is no longer written.
				if (value == (this._num == null))
				{
					this._num = ((!value) ? new int?() : new int?(this.num));
				}
			}
		}

		private bool ShouldSerializenum()
		{
			return this.numSpecified;
		}

		/// <summary>
		/// protobuf-net calls this by name to clear num back to absent.
		/// </summary>
		private void Resetnum()
		{
			this.numSpecified = false;
		}

		/// <summary>
		/// Lets protobuf-net keep unknown fields of this item so they are written again on the next
		/// serialization.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
