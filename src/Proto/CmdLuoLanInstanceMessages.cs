/*
 * Declares protobuf-net message contracts that only hold values and do no work on them. Each
 * optional scalar is kept in a nullable backing field. Its public property reads absence as zero
 * or false. Its Specified flag and the ShouldSerialize method, which protobuf-net finds by name,
 * decide whether the tag is written. Repeated values live in a read-only list that the serializer
 * fills in place, and a null byte array counts as absent. Each class keeps an extension object so
 * that undeclared tags survive a read and a re-write. No state is shared between classes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Summary message with seven tags: tags 1 to 6 are optional scalars or bytes and tag 7 is a
	/// repeated list. A fresh instance with nothing assigned therefore encodes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceEndNtf")]
	public class CmdLuoLanInstanceEndNtf : IExtensible
	{
		/// <summary>
		/// Null means tag 1 was neither read nor assigned. Presence depends on this null, not on
		/// the value 0.
		/// </summary>
		private int? _infoId;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative infoId takes ten bytes on the wire
		/// while small positive values take one.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			// Absence and an explicit 0 both read back as 0 here, so check infoIdSpecified to tell
			// them apart.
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
				// Any assignment marks the field present, including 0, so tag 1 will be written
				// afterwards.
				this._infoId = new int?(value);
			}
		}
		/// <summary>
		/// XmlIgnore and Browsable(false) keep this flag from appearing as a data member of its own
		/// in XML output or property grids.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				// flag is true only when the requested state differs from the current one, so
				// setting the current state again does nothing.
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					// Turning the flag on stores whatever the getter returns, which is 0 when
					// absent, so an unset field becomes an explicit 0. Turning it off drops any
					// stored value.
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this by name before writing tag 1 and skips the tag when it returns
		/// false.
		/// </summary>
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		/// <summary>
		/// Clears through the flag setter, so _infoId ends up null and not 0, and the tag stops
		/// being written.
		/// </summary>
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		/// <summary>
		/// Uses the same nullable scheme as _infoId. false is both the absent reading and a value
		/// that can be sent explicitly.
		/// </summary>
		private bool? _result;
		/// <summary>
		/// Written as a varint of 0 or 1 under tag 2.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
		public bool result
		{
			get
			{
				bool? nullable = this._result;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._result = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool resultSpecified
		{
			get
			{
				return this._result.HasValue;
			}
			set
			{
				bool flag = value == !this._result.HasValue;
				if (flag)
				{
					this._result = (value ? new bool?(this.result) : null);
				}
			}
		}
		private bool ShouldSerializeresult()
		{
			return this.resultSpecified;
		}
		private void Resetresult()
		{
			this.resultSpecified = false;
		}
		/// <summary>
		/// There is no nullable wrapper here: null is the absent state, and any array counts as
		/// present, even an empty one.
		/// </summary>
		private byte[] _winGuildName;
		/// <summary>
		/// Written as a length-delimited block under tag 3. An empty array still writes the tag
		/// with length 0.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="winGuildName", DataFormat=DataFormat.Default)]
		public byte[] winGuildName
		{
			get
			{
				return this._winGuildName;
			}
			set
			{
				this._winGuildName = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool winGuildNameSpecified
		{
			get
			{
				return this._winGuildName != null;
			}
			set
			{
				// Setting true while the array is null copies that same null back, so the field
				// stays absent. Only assigning an array through winGuildName makes tag 3 present.
				// Setting false drops the array.
				bool flag = value == (this._winGuildName == null);
				if (flag)
				{
					this._winGuildName = (value ? this.winGuildName : null);
				}
			}
		}
		private bool ShouldSerializewinGuildName()
		{
			return this.winGuildNameSpecified;
		}
		private void ResetwinGuildName()
		{
			this.winGuildNameSpecified = false;
		}
		private int? _score;
		/// <summary>
		/// Tag 4 holds a signed int; negative values are accepted and cost ten bytes as varints.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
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
		private uint? _rank;
		/// <summary>
		/// The value is unsigned, so TwosComplement here is a plain varint with no sign handling.
		/// Absent reads as 0u.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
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
		private ulong? _totalExp;
		/// <summary>
		/// A 64-bit unsigned value at tag 6. Values above 2^63 still encode, as a ten-byte varint.
		/// </summary>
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
		/// The list is readonly and created with the object, so items is never null and cannot be
		/// replaced. Deserialization appends each tag-7 element to it, and callers fill it with
		/// Add.
		/// </summary>
		private readonly List<ItemBase> _items = new List<ItemBase>();
		/// <summary>
		/// There is no Specified flag: an empty list writes nothing and reads back empty, so "no
		/// items" and "absent" are the same. Each element is written as its own tag-7 entry.
		/// </summary>
		[ProtoMember(7, Name="items", DataFormat=DataFormat.Default)]
		public List<ItemBase> items
		{
			get
			{
				return this._items;
			}
		}
		/// <summary>
		/// Holds tags this class does not declare, so they are kept when the message is written
		/// again.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface member reached through IExtensible. When createIfMissing is false and
		/// no unknown tags were read, the result can be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields, so its encoding is empty apart from any unknown tags kept in extensionObject.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceEnterReq")]
	public class CmdLuoLanInstanceEnterReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Single optional 64-bit unsigned value at tag 1. As elsewhere in this file, 0 is written only
	/// if it was assigned or its flag was set.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceExpNtf")]
	public class CmdLuoLanInstanceExpNtf : IExtensible
	{
		private ulong? _totalExp;
		[ProtoMember(1, IsRequired=false, Name="totalExp", DataFormat=DataFormat.TwosComplement)]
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
				// Example: with _totalExp = 500, setting false gives flag = (false == false),
				// which is true, so null is stored. Setting false again gives flag = (false ==
				// true), which is false, and nothing changes.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three independent optional ints at tags 1 to 3. Nothing here checks that comboKill stays at
	/// or below maxComboKill, or that the counts are non-negative.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceKillNtf")]
	public class CmdLuoLanInstanceKillNtf : IExtensible
	{
		private int? _killCount;
		[ProtoMember(1, IsRequired=false, Name="killCount", DataFormat=DataFormat.TwosComplement)]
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
				// Assigning 0 still marks killCount present.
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
		[ProtoMember(2, IsRequired=false, Name="comboKill", DataFormat=DataFormat.TwosComplement)]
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
		/// <summary>
		/// Tag 3 accepts any int from int.MinValue to int.MaxValue.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="maxComboKill", DataFormat=DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request carrying one optional int at tag 1; when unset it sends nothing, and the receiver's
	/// getter reads 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceMarkReq")]
	public class CmdLuoLanInstanceMarkReq : IExtensible
	{
		private int? _mark;
		[ProtoMember(1, IsRequired=false, Name="mark", DataFormat=DataFormat.TwosComplement)]
		public int mark
		{
			get
			{
				int? nullable = this._mark;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._mark = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool markSpecified
		{
			get
			{
				return this._mark.HasValue;
			}
			set
			{
				bool flag = value == !this._mark.HasValue;
				if (flag)
				{
					this._mark = (value ? new int?(this.mark) : null);
				}
			}
		}
		private bool ShouldSerializemark()
		{
			return this.markSpecified;
		}
		private void Resetmark()
		{
			this.markSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same single int at tag 1 as CmdLuoLanInstanceMarkReq, so both encode to identical bytes for
	/// the same mark. Only the type chosen at read time tells them apart.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceMarkRes")]
	public class CmdLuoLanInstanceMarkRes : IExtensible
	{
		private int? _mark;
		[ProtoMember(1, IsRequired=false, Name="mark", DataFormat=DataFormat.TwosComplement)]
		public int mark
		{
			get
			{
				int? nullable = this._mark;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._mark = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool markSpecified
		{
			get
			{
				return this._mark.HasValue;
			}
			set
			{
				bool flag = value == !this._mark.HasValue;
				if (flag)
				{
					this._mark = (value ? new int?(this.mark) : null);
				}
			}
		}
		private bool ShouldSerializemark()
		{
			return this.markSpecified;
		}
		private void Resetmark()
		{
			this.markSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields; the type alone is the message.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceMiniInfoReq")]
	public class CmdLuoLanInstanceMiniInfoReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two optional ints: doorFlag at tag 1 and mark at tag 2. mark sits at tag 2 here but at tag 1
	/// in the mark request and response, so the bytes are not interchangeable.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceMiniInfoRes")]
	public class CmdLuoLanInstanceMiniInfoRes : IExtensible
	{
		/// <summary>
		/// Stored as a full int; nothing here limits it to 0 or 1 or reads it as bits.
		/// </summary>
		private int? _doorFlag;
		[ProtoMember(1, IsRequired=false, Name="doorFlag", DataFormat=DataFormat.TwosComplement)]
		public int doorFlag
		{
			get
			{
				int? nullable = this._doorFlag;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._doorFlag = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool doorFlagSpecified
		{
			get
			{
				return this._doorFlag.HasValue;
			}
			set
			{
				bool flag = value == !this._doorFlag.HasValue;
				if (flag)
				{
					this._doorFlag = (value ? new int?(this.doorFlag) : null);
				}
			}
		}
		private bool ShouldSerializedoorFlag()
		{
			return this.doorFlagSpecified;
		}
		private void ResetdoorFlag()
		{
			this.doorFlagSpecified = false;
		}
		private int? _mark;
		[ProtoMember(2, IsRequired=false, Name="mark", DataFormat=DataFormat.TwosComplement)]
		public int mark
		{
			get
			{
				int? nullable = this._mark;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._mark = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool markSpecified
		{
			get
			{
				return this._mark.HasValue;
			}
			set
			{
				bool flag = value == !this._mark.HasValue;
				if (flag)
				{
					this._mark = (value ? new int?(this.mark) : null);
				}
			}
		}
		private bool ShouldSerializemark()
		{
			return this.markSpecified;
		}
		private void Resetmark()
		{
			this.markSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Empty request whose encoding holds only unknown tags, if any.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceRankReq")]
	public class CmdLuoLanInstanceRankReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One optional int score at tag 1, whereas CmdLuoLanInstanceEndNtf carries its score at tag 4.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdLuoLanInstanceScoreNtf")]
	public class CmdLuoLanInstanceScoreNtf : IExtensible
	{
		private int? _score;
		[ProtoMember(1, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
