/*
 * Declares protobuf-net message contracts for an error reply, PVP instance records, a notification
 * that carries a list of them, and per-role PVP stats. Each optional scalar sits in a nullable
 * backing field, so an unset value can be told apart from an explicit zero. Each public property
 * reads back the type's default when the field is unset. Its companion Specified flag,
 * ShouldSerialize and Reset members report and clear presence, and protobuf-net uses them by
 * naming convention to skip absent fields when writing. Every class also keeps an extension object
 * through IExtensible, so fields with tags it does not map can be kept.
 */
namespace Proto
{
	/// <summary>
	/// Wire contract with optional fields at tags 1, 2, 4, 11 and 12. Fields at any other tag are
	/// not read into properties and can go to the extension object instead.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ErrorMsg")]
	public class ErrorMsg : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A fresh instance has every field unset and no extension object, so it serializes to zero
		/// bytes until a property is assigned.
		/// </summary>
		public ErrorMsg() {}
		
		/// <summary>
		/// Null means the field was absent on the wire or never assigned. Any assigned value,
		/// including 0, counts as present and is written.
		/// </summary>
		private int? _err;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative value such as -1 is sign-extended to
		/// ten bytes, while a value such as 5 takes one byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int err
		{
			// An unset field reads as 0 instead of failing, so check errSpecified where "absent"
			// and "zero" must be told apart.
			get { return _err?? default(int); }
			set { _err = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool errSpecified
		{
			get { return _err != null; }
			// The assignment runs only when the requested state differs from the current one. With
			// _err null, setting true stores this.err, which is 0, so 0 is then written. With _err
			// at 5, setting false clears it to null. Setting true at 5 changes nothing.
			set { if (value == (_err == null)) _err = value ? this.err : (int?)null; }
		}
		/// <summary>
		/// protobuf-net finds ShouldSerialize and Reset methods by name, so renaming the property
		/// means renaming these two as well.
		/// </summary>
		private bool ShouldSerializeerr() { return errSpecified; }
		/// <summary>
		/// Reset clears presence through the flag, which nulls the backing field.
		/// </summary>
		private void Reseterr() { errSpecified = false; }
		
		private int? _reqMsgType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reqMsgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reqMsgType
		{
			get { return _reqMsgType?? default(int); }
			set { _reqMsgType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool reqMsgTypeSpecified
		{
			get { return _reqMsgType != null; }
			set { if (value == (_reqMsgType == null)) _reqMsgType = value ? this.reqMsgType : (int?)null; }
		}
		private bool ShouldSerializereqMsgType() { return reqMsgTypeSpecified; }
		private void ResetreqMsgType() { reqMsgTypeSpecified = false; }
		
		/// <summary>
		/// Presence of a byte array depends on null alone, so an empty array still counts as
		/// specified and is written as a zero-length field.
		/// </summary>
		private byte[] _reqData;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] reqData
		{
			get { return _reqData; }
			set { _reqData = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool reqDataSpecified
		{
			get { return _reqData != null; }
			// Setting the flag false drops the stored array reference, so reqData reads null
			// afterwards.
			set { if (value == (_reqData == null)) _reqData = value ? this.reqData : null; }
		}
		private bool ShouldSerializereqData() { return reqDataSpecified; }
		private void ResetreqData() { reqDataSpecified = false; }
		
		/// <summary>
		/// On an unsigned type TwosComplement is an ordinary varint, so any uint value takes at
		/// most five bytes.
		/// </summary>
		private uint? _bannedLoginEndTime;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"bannedLoginEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint bannedLoginEndTime
		{
			get { return _bannedLoginEndTime?? default(uint); }
			set { _bannedLoginEndTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool bannedLoginEndTimeSpecified
		{
			get { return _bannedLoginEndTime != null; }
			set { if (value == (_bannedLoginEndTime == null)) _bannedLoginEndTime = value ? this.bannedLoginEndTime : (uint?)null; }
		}
		private bool ShouldSerializebannedLoginEndTime() { return bannedLoginEndTimeSpecified; }
		private void ResetbannedLoginEndTime() { bannedLoginEndTimeSpecified = false; }
		
		private uint? _bannedChatEndTime;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"bannedChatEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint bannedChatEndTime
		{
			get { return _bannedChatEndTime?? default(uint); }
			set { _bannedChatEndTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool bannedChatEndTimeSpecified
		{
			get { return _bannedChatEndTime != null; }
			set { if (value == (_bannedChatEndTime == null)) _bannedChatEndTime = value ? this.bannedChatEndTime : (uint?)null; }
		}
		private bool ShouldSerializebannedChatEndTime() { return bannedChatEndTimeSpecified; }
		private void ResetbannedChatEndTime() { bannedChatEndTimeSpecified = false; }
		/// <summary>
		/// Holds fields that could not be mapped to a property. It stays null until protobuf-net
		/// requests it with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so the method is reachable only through an
		/// IExtensible reference. Extensible.GetExtensionObject fills the field by reference when
		/// it first creates the object and returns the same object afterwards.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Record with five optional fields at tags 1 to 5, all following the nullable-presence pattern
	/// used by ErrorMsg.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPInstance")]
	public class PVPInstance : global::ProtoBuf.IExtensible
	{
		public PVPInstance() {}
		
		/// <summary>
		/// insInfoId is signed, unlike the four uint fields of this record, so a negative id costs
		/// ten bytes on the wire.
		/// </summary>
		private int? _insInfoId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int insInfoId
		{
			get { return _insInfoId?? default(int); }
			set { _insInfoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool insInfoIdSpecified
		{
			get { return _insInfoId != null; }
			// Turning the flag on for an unset id stores 0 and makes that 0 a written value.
			set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
		}
		private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
		private void ResetinsInfoId() { insInfoIdSpecified = false; }
		
		/// <summary>
		/// An unset lastJoinTime reads as 0, which can be told apart from an explicit 0 only
		/// through lastJoinTimeSpecified.
		/// </summary>
		private uint? _lastJoinTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastJoinTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastJoinTime
		{
			get { return _lastJoinTime?? default(uint); }
			set { _lastJoinTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastJoinTimeSpecified
		{
			get { return _lastJoinTime != null; }
			set { if (value == (_lastJoinTime == null)) _lastJoinTime = value ? this.lastJoinTime : (uint?)null; }
		}
		private bool ShouldSerializelastJoinTime() { return lastJoinTimeSpecified; }
		private void ResetlastJoinTime() { lastJoinTimeSpecified = false; }
		
		/// <summary>
		/// Assigning through the property always marks the field present. So joinTimes++ on an
		/// unset record reads 0, stores 1 and starts serializing the field.
		/// </summary>
		private uint? _joinTimes;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"joinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint joinTimes
		{
			get { return _joinTimes?? default(uint); }
			set { _joinTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool joinTimesSpecified
		{
			get { return _joinTimes != null; }
			set { if (value == (_joinTimes == null)) _joinTimes = value ? this.joinTimes : (uint?)null; }
		}
		private bool ShouldSerializejoinTimes() { return joinTimesSpecified; }
		private void ResetjoinTimes() { joinTimesSpecified = false; }
		
		private uint? _lastUseItemTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastUseItemTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastUseItemTime
		{
			get { return _lastUseItemTime?? default(uint); }
			set { _lastUseItemTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastUseItemTimeSpecified
		{
			get { return _lastUseItemTime != null; }
			set { if (value == (_lastUseItemTime == null)) _lastUseItemTime = value ? this.lastUseItemTime : (uint?)null; }
		}
		private bool ShouldSerializelastUseItemTime() { return lastUseItemTimeSpecified; }
		private void ResetlastUseItemTime() { lastUseItemTimeSpecified = false; }
		
		/// <summary>
		/// Like joinTimes, reading an unset useItemCount gives 0. Writing any result back, even 0,
		/// makes the field present.
		/// </summary>
		private uint? _useItemCount;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"useItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint useItemCount
		{
			get { return _useItemCount?? default(uint); }
			set { _useItemCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool useItemCountSpecified
		{
			get { return _useItemCount != null; }
			set { if (value == (_useItemCount == null)) _useItemCount = value ? this.useItemCount : (uint?)null; }
		}
		private bool ShouldSerializeuseItemCount() { return useItemCountSpecified; }
		private void ResetuseItemCount() { useItemCountSpecified = false; }
		/// <summary>
		/// Each instance has its own extension slot, so unmapped data read into one record does not
		/// reach another.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Notification message whose only field is a repeated PVPInstance list at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPVPInstanceDataNtf")]
	public class CmdPVPInstanceDataNtf : global::ProtoBuf.IExtensible
	{
		public CmdPVPInstanceDataNtf() {}
		
		/// <summary>
		/// The list is readonly and created with the object, so pvpInsList is never null.
		/// Deserializing into an existing instance appends the decoded items instead of replacing
		/// them. Each item is written as its own length-delimited entry, and an empty list writes
		/// nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Proto.PVPInstance> _pvpInsList = new global::System.Collections.Generic.List<Proto.PVPInstance>();
		/// <summary>
		/// There are no IsRequired or Specified members here; whether the repeated field is present
		/// depends only on the list's count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"pvpInsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Proto.PVPInstance> pvpInsList
		{
			get { return _pvpInsList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Per-role record with eight optional fields at tags 1 to 8.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPRoleInfo")]
	public class PVPRoleInfo : global::ProtoBuf.IExtensible
	{
		public PVPRoleInfo() {}
		
		/// <summary>
		/// Because roleId is a ulong, ids above long.MaxValue still round-trip. As a varint, large
		/// ids take up to ten bytes.
		/// </summary>
		private ulong? _roleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleId
		{
			get { return _roleId?? default(ulong); }
			set { _roleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
		}
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		private void ResetroleId() { roleIdSpecified = false; }
		
		private uint? _occupation;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint occupation
		{
			get { return _occupation?? default(uint); }
			set { _occupation = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool occupationSpecified
		{
			get { return _occupation != null; }
			set { if (value == (_occupation == null)) _occupation = value ? this.occupation : (uint?)null; }
		}
		private bool ShouldSerializeoccupation() { return occupationSpecified; }
		private void Resetoccupation() { occupationSpecified = false; }
		
		/// <summary>
		/// name is carried as raw bytes rather than a string, so no text decoding happens in this
		/// contract. Callers must apply whatever encoding they expect.
		/// </summary>
		private byte[] _name;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] name
		{
			get { return _name; }
			set { _name = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool nameSpecified
		{
			get { return _name != null; }
			set { if (value == (_name == null)) _name = value ? this.name : null; }
		}
		private bool ShouldSerializename() { return nameSpecified; }
		private void Resetname() { nameSpecified = false; }
		
		/// <summary>
		/// camp is a signed int. An unset camp reads as 0, so campSpecified is the only way to tell
		/// "no camp sent" from camp 0.
		/// </summary>
		private int? _camp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int camp
		{
			get { return _camp?? default(int); }
			set { _camp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool campSpecified
		{
			get { return _camp != null; }
			set { if (value == (_camp == null)) _camp = value ? this.camp : (int?)null; }
		}
		private bool ShouldSerializecamp() { return campSpecified; }
		private void Resetcamp() { campSpecified = false; }
		
		/// <summary>
		/// A score such as -3 is accepted as is and encodes in ten bytes under TwosComplement.
		/// </summary>
		private int? _score;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score?? default(int); }
			set { _score = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool scoreSpecified
		{
			get { return _score != null; }
			set { if (value == (_score == null)) _score = value ? this.score : (int?)null; }
		}
		private bool ShouldSerializescore() { return scoreSpecified; }
		private void Resetscore() { scoreSpecified = false; }
		
		/// <summary>
		/// killCount, comKillCount and maxComKillCount are independent fields. The contract does
		/// not keep comKillCount at or below maxComKillCount, so any such rule rests with the code
		/// that fills them.
		/// </summary>
		private int? _killCount;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int killCount
		{
			get { return _killCount?? default(int); }
			set { _killCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool killCountSpecified
		{
			get { return _killCount != null; }
			set { if (value == (_killCount == null)) _killCount = value ? this.killCount : (int?)null; }
		}
		private bool ShouldSerializekillCount() { return killCountSpecified; }
		private void ResetkillCount() { killCountSpecified = false; }
		
		private int? _comKillCount;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"comKillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int comKillCount
		{
			get { return _comKillCount?? default(int); }
			set { _comKillCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool comKillCountSpecified
		{
			get { return _comKillCount != null; }
			set { if (value == (_comKillCount == null)) _comKillCount = value ? this.comKillCount : (int?)null; }
		}
		private bool ShouldSerializecomKillCount() { return comKillCountSpecified; }
		private void ResetcomKillCount() { comKillCountSpecified = false; }
		
		private int? _maxComKillCount;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxComKillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxComKillCount
		{
			get { return _maxComKillCount?? default(int); }
			set { _maxComKillCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxComKillCountSpecified
		{
			get { return _maxComKillCount != null; }
			set { if (value == (_maxComKillCount == null)) _maxComKillCount = value ? this.maxComKillCount : (int?)null; }
		}
		private bool ShouldSerializemaxComKillCount() { return maxComKillCountSpecified; }
		private void ResetmaxComKillCount() { maxComKillCountSpecified = false; }
		/// <summary>
		/// Holds unmapped fields for this record and is created lazily, like the slots in the other
		/// contracts.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
