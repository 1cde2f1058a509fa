/*
 * Defines protobuf-net message contracts that carry optional integer fields, byte-array fields, a
 * repeated nested message and a single nested message. Each optional scalar sits in a nullable
 * backing field, where null means absent. The public getter turns null into 0, the paired
 * Specified property reports whether a value is present, and the private ShouldSerialize and Reset
 * methods let protobuf-net skip or clear absent fields. CmdGuildManorDetailInfoRes embeds a list
 * of DeclareGuildInfo, and CmdGuildPartyDataNtf wraps one GuildPartyData. Each instance keeps its
 * own state, with no sharing between objects.
 */
namespace Proto
{

	/// <summary>
	/// The contract Name fixes the message name used in schemas, and the ProtoMember numbers below
	/// fix the wire identity of each field. Renumbering a field breaks decoding of data written
	/// with the old number.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildManorOpenTimeInfoRes")]
	public class CmdGuildManorOpenTimeInfoRes : global::ProtoBuf.IExtensible
	{
		public CmdGuildManorOpenTimeInfoRes() {}
		
		/// <summary>
		/// Null means the field never arrived or was never set, which is how a sent 0 stays
		/// distinct from an absent value.
		/// </summary>
		private int? _openDay;
		/// <summary>
		/// TwosComplement writes a plain varint. A negative int is sign-extended to 64 bits, so it
		/// takes ten bytes on the wire, while small positive values take one or two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int openDay
		{
			// Callers reading only this getter cannot tell an absent field from a sent 0. Check
			// openDaySpecified when that difference matters.
			get { return _openDay ?? default(int); }
			set { _openDay = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool openDaySpecified
		{
			get { return _openDay != null; }
			// The assignment runs only when the request changes presence. Setting true while null
			// gives true == true, so the field stores this.openDay, which is 0 at that moment.
			// Setting true while it holds 5 gives true == false, so nothing happens and 5 stays.
			// Setting false while it holds 5 clears the field to null.
			set { if (value == (_openDay == null)) _openDay = value ? this.openDay : (int?)null; }
		}
		/// <summary>
		/// protobuf-net calls this by naming convention before writing field 1, so an absent value
		/// is left out of the output instead of being sent as 0.
		/// </summary>
		private bool ShouldSerializeopenDay() { return openDaySpecified; }
		/// <summary>
		/// Found by the same convention and used to clear the field back to absent, which routes
		/// through the Specified setter.
		/// </summary>
		private void ResetopenDay() { openDaySpecified = false; }
	
		private int? _serverOpenDay;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"serverOpenDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int serverOpenDay
		{
			get { return _serverOpenDay ?? default(int); }
			set { _serverOpenDay = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool serverOpenDaySpecified
		{
			get { return _serverOpenDay != null; }
			set { if (value == (_serverOpenDay == null)) _serverOpenDay = value ? this.serverOpenDay : (int?)null; }
		}
		private bool ShouldSerializeserverOpenDay() { return serverOpenDaySpecified; }
		private void ResetserverOpenDay() { serverOpenDaySpecified = false; }
	
	    /// <summary>
	    /// Holds fields read from the wire whose numbers match no member here, so they survive a
	    /// read-then-write round trip. It stays null until something asks for it.
	    /// </summary>
	    private global::ProtoBuf.IExtension extensionObject;
	    /// <summary>
	    /// Implements IExtensible explicitly. With createIfMissing true, the library allocates the
	    /// extension store into the field on first use. With false, a null field stays null.
	    /// </summary>
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Describes one entry of CmdGuildManorDetailInfoRes.declareList, with an optional unsigned id,
	/// name bytes and an int.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeclareGuildInfo")]
	public class DeclareGuildInfo : global::ProtoBuf.IExtensible
	{
		public DeclareGuildInfo() {}
		
		/// <summary>
		/// The ulong is written as an unsigned varint under TwosComplement. Values of 2^63 or more
		/// take the full ten bytes.
		/// </summary>
		private ulong? _guildUid;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong guildUid
		{
			get { return _guildUid ?? default(ulong); }
			set { _guildUid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildUidSpecified
		{
			get { return _guildUid != null; }
			set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : (ulong?)null; }
		}
		private bool ShouldSerializeguildUid() { return guildUidSpecified; }
		private void ResetguildUid() { guildUidSpecified = false; }
	
		/// <summary>
		/// The array is stored by reference as given, so later changes to the caller's array show
		/// up in this message and in what it writes.
		/// </summary>
		private byte[] _guildName;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] guildName
		{
			get { return _guildName; }
			set { _guildName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildNameSpecified
		{
			get { return _guildName != null; }
			// For a reference field, setting Specified to true while the array is null assigns
			// this.guildName, which is still null. The field therefore stays absent until an
			// actual array is assigned. Setting false drops the reference.
			set { if (value == (_guildName == null)) _guildName = value ? this.guildName : null; }
		}
		private bool ShouldSerializeguildName() { return guildNameSpecified; }
		private void ResetguildName() { guildNameSpecified = false; }
	
		private int? _power;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get { return _power ?? default(int); }
			set { _power = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool powerSpecified
		{
			get { return _power != null; }
			set { if (value == (_power == null)) _power = value ? this.power : (int?)null; }
		}
		private bool ShouldSerializepower() { return powerSpecified; }
		private void Resetpower() { powerSpecified = false; }
	
	    private global::ProtoBuf.IExtension extensionObject;
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a single optional int. When infoIdSpecified is false, the serialized form is empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildManorDetailInfoReq")]
	public class CmdGuildManorDetailInfoReq : global::ProtoBuf.IExtensible
	{
		public CmdGuildManorDetailInfoReq() {}
		
		private int? _infoId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int infoId
		{
			get { return _infoId ?? default(int); }
			set { _infoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
	
	    private global::ProtoBuf.IExtension extensionObject;
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Combines scalar fields, name bytes and a repeated DeclareGuildInfo field. The scalars follow
	/// the nullable pattern, and the list is always present.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildManorDetailInfoRes")]
	public class CmdGuildManorDetailInfoRes : global::ProtoBuf.IExtensible
	{
		public CmdGuildManorDetailInfoRes() {}
		
		private int? _infoId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int infoId
		{
			get { return _infoId ?? default(int); }
			set { _infoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
	
		private ulong? _guildUid;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong guildUid
		{
			get { return _guildUid ?? default(ulong); }
			set { _guildUid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildUidSpecified
		{
			get { return _guildUid != null; }
			set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : (ulong?)null; }
		}
		private bool ShouldSerializeguildUid() { return guildUidSpecified; }
		private void ResetguildUid() { guildUidSpecified = false; }
	
		private byte[] _guildName;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] guildName
		{
			get { return _guildName; }
			set { _guildName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildNameSpecified
		{
			get { return _guildName != null; }
			set { if (value == (_guildName == null)) _guildName = value ? this.guildName : null; }
		}
		private bool ShouldSerializeguildName() { return guildNameSpecified; }
		private void ResetguildName() { guildNameSpecified = false; }
	
		/// <summary>
		/// The field is readonly and created with the object, so declareList is never null.
		/// protobuf-net adds each decoded DeclareGuildInfo to this same instance during a read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::Proto.DeclareGuildInfo> _declareList = new global::System.Collections.Generic.List<global::Proto.DeclareGuildInfo>();
		/// <summary>
		/// Field 4 repeats once per list element in list order. An empty list writes nothing, which
		/// is why the list needs no Specified or ShouldSerialize pair.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(4, Name=@"declareList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::Proto.DeclareGuildInfo> declareList
		{
			// There is no setter, so callers fill or clear the existing list instead of replacing
			// it.
			get { return _declareList; }
		}
	
		private int? _myGuildRankNum;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"myGuildRankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int myGuildRankNum
		{
			get { return _myGuildRankNum ?? default(int); }
			set { _myGuildRankNum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool myGuildRankNumSpecified
		{
			get { return _myGuildRankNum != null; }
			set { if (value == (_myGuildRankNum == null)) _myGuildRankNum = value ? this.myGuildRankNum : (int?)null; }
		}
		private bool ShouldSerializemyGuildRankNum() { return myGuildRankNumSpecified; }
		private void ResetmyGuildRankNum() { myGuildRankNumSpecified = false; }
	
		/// <summary>
		/// This count is a separate field and is not derived from declareList.Count, so the two can
		/// disagree unless the sender keeps them in step.
		/// </summary>
		private int? _declareGuildCount;
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"declareGuildCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int declareGuildCount
		{
			get { return _declareGuildCount ?? default(int); }
			set { _declareGuildCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool declareGuildCountSpecified
		{
			get { return _declareGuildCount != null; }
			set { if (value == (_declareGuildCount == null)) _declareGuildCount = value ? this.declareGuildCount : (int?)null; }
		}
		private bool ShouldSerializedeclareGuildCount() { return declareGuildCountSpecified; }
		private void ResetdeclareGuildCount() { declareGuildCountSpecified = false; }
	
		private int? _myGuildWorldRankNum;
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"myGuildWorldRankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int myGuildWorldRankNum
		{
			get { return _myGuildWorldRankNum ?? default(int); }
			set { _myGuildWorldRankNum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool myGuildWorldRankNumSpecified
		{
			get { return _myGuildWorldRankNum != null; }
			set { if (value == (_myGuildWorldRankNum == null)) _myGuildWorldRankNum = value ? this.myGuildWorldRankNum : (int?)null; }
		}
		private bool ShouldSerializemyGuildWorldRankNum() { return myGuildWorldRankNumSpecified; }
		private void ResetmyGuildWorldRankNum() { myGuildWorldRankNumSpecified = false; }
	
	    private global::ProtoBuf.IExtension extensionObject;
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds one entry with an unsigned id, name bytes, an int and a uint, each independently
	/// optional.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPartyMember")]
	public class GuildPartyMember : global::ProtoBuf.IExtensible
	{
		public GuildPartyMember() {}
		
		private ulong? _roleId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleId
		{
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
		}
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		private void ResetroleId() { roleIdSpecified = false; }
	
		/// <summary>
		/// Arrives as length-delimited raw bytes. No text decoding is applied here.
		/// </summary>
		private byte[] _roleName;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleNameSpecified
		{
			get { return _roleName != null; }
			set { if (value == (_roleName == null)) _roleName = value ? this.roleName : null; }
		}
		private bool ShouldSerializeroleName() { return roleNameSpecified; }
		private void ResetroleName() { roleNameSpecified = false; }
	
		private int? _quizeOkNum;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"quizeOkNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int quizeOkNum
		{
			get { return _quizeOkNum ?? default(int); }
			set { _quizeOkNum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool quizeOkNumSpecified
		{
			get { return _quizeOkNum != null; }
			set { if (value == (_quizeOkNum == null)) _quizeOkNum = value ? this.quizeOkNum : (int?)null; }
		}
		private bool ShouldSerializequizeOkNum() { return quizeOkNumSpecified; }
		private void ResetquizeOkNum() { quizeOkNumSpecified = false; }
	
		/// <summary>
		/// As a uint varint, this never carries a sign, and values of 2^28 or more take five bytes.
		/// </summary>
		private uint? _quizeTime;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"quizeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint quizeTime
		{
			get { return _quizeTime ?? default(uint); }
			set { _quizeTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool quizeTimeSpecified
		{
			get { return _quizeTime != null; }
			set { if (value == (_quizeTime == null)) _quizeTime = value ? this.quizeTime : (uint?)null; }
		}
		private bool ShouldSerializequizeTime() { return quizeTimeSpecified; }
		private void ResetquizeTime() { quizeTimeSpecified = false; }
	
	    private global::ProtoBuf.IExtension extensionObject;
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs an unsigned id with an int count. Both are optional, so a reader must check
	/// infoIdSpecified and numSpecified to tell absence from 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPartyItem")]
	public class GuildPartyItem : global::ProtoBuf.IExtensible
	{
		public GuildPartyItem() {}
		
		/// <summary>
		/// This infoId is a uint, unlike the int infoId of the two Cmd classes above, so negative
		/// values cannot be expressed here.
		/// </summary>
		private uint? _infoId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint infoId
		{
			get { return _infoId ?? default(uint); }
			set { _infoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (uint?)null; }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
	
		private int? _num;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return _num ?? default(int); }
			set { _num = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool numSpecified
		{
			get { return _num != null; }
			set { if (value == (_num == null)) _num = value ? this.num : (int?)null; }
		}
		private bool ShouldSerializenum() { return numSpecified; }
		private void Resetnum() { numSpecified = false; }
	
	    private global::ProtoBuf.IExtension extensionObject;
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds two optional uint values. A default instance writes zero bytes, since neither field is
	/// present until set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPartyData")]
	public class GuildPartyData : global::ProtoBuf.IExtensible
	{
		public GuildPartyData() {}
		
		private uint? _state;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint state
		{
			get { return _state ?? default(uint); }
			set { _state = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool stateSpecified
		{
			get { return _state != null; }
			set { if (value == (_state == null)) _state = value ? this.state : (uint?)null; }
		}
		private bool ShouldSerializestate() { return stateSpecified; }
		private void Resetstate() { stateSpecified = false; }
	
		/// <summary>
		/// The getter yields 0 when absent, so code comparing this against a clock should test
		/// startTimeSpecified first.
		/// </summary>
		private uint? _startTime;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint startTime
		{
			get { return _startTime ?? default(uint); }
			set { _startTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool startTimeSpecified
		{
			get { return _startTime != null; }
			set { if (value == (_startTime == null)) _startTime = value ? this.startTime : (uint?)null; }
		}
		private bool ShouldSerializestartTime() { return startTimeSpecified; }
		private void ResetstartTime() { startTimeSpecified = false; }
	
	    private global::ProtoBuf.IExtension extensionObject;
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps exactly one optional GuildPartyData as field 1, with no scalar fields of its own.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildPartyDataNtf")]
	public class CmdGuildPartyDataNtf : global::ProtoBuf.IExtensible
	{
		public CmdGuildPartyDataNtf() {}
		
		/// <summary>
		/// Unlike the scalar fields, presence here is simply non-null. There is no Specified
		/// property, and a null data is not written.
		/// </summary>
		private global::Proto.GuildPartyData _data = null;
		/// <summary>
		/// DefaultValue(null) marks null as the default, matching the initializer, so a null
		/// reference is treated as absent instead of as an empty nested message.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::Proto.GuildPartyData data
		{
			// Returns the stored reference. Changes made through it alter this notification's
			// content directly.
			get { return _data; }
			set { _data = value; }
		}
	    /// <summary>
	    /// Works like the extension store in the other classes: unknown fields from the wire are
	    /// kept here rather than dropped.
	    /// </summary>
	    private global::ProtoBuf.IExtension extensionObject;
	    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
