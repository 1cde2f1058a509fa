/*
 * Defines protobuf-net message contracts for guild requests, notifications and contribution
 * exchanges. The classes do not call one another; they only nest the GuildMemberInfo, GuildSmpInfo
 * and GuildContributionInfo element types. Numeric and boolean fields sit in nullable backing
 * fields, so an unset field differs from one set to zero. The serializer finds the private
 * ShouldSerializeX and ResetX pairs by name and uses them to skip unset fields when writing and to
 * clear them. List fields are readonly and created with the object, so deserialization fills them
 * in place. Every class also holds an extension object through IExtensible, which lets
 * protobuf-net keep fields it does not recognise.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Carries one generic guild operation with four optional fields on tags 1 to 4; only fields
	/// whose backing value is non-null are written.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildOperateReq")]
	public class CmdGuildOperateReq : IExtensible
	{
		/// <summary>
		/// Null means the field was never set or was cleared by ResetoptType; the property getter
		/// hides this by returning 0.
		/// </summary>
		private int?  _optType;
		private ulong?  _targetId;
		private ulong?  _intVal;
		private byte[]  _strVal;
		private IExtension extensionObject;
		public CmdGuildOperateReq(){}
		
		[ProtoMember(1, IsRequired = false, Name="optType", DataFormat = DataFormat.TwosComplement)]
		public int optType
		{
			// An unset field reads as 0, so a reader must check optTypeSpecified to tell "absent"
			// from an explicit 0.
			get { return this._optType ?? default(int); }
			set { this._optType = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool optTypeSpecified
		{
			get { return null != this._optType; }
			// Acts only when the requested state differs from the current one. For example, if the
			// field is unset, setting true stores optType, which is 0 from the getter, so the
			// field becomes present with value 0. Setting false on a present field nulls it.
			// Setting true on a field that is already present keeps its value.
			set {if(value == (null== this._optType))this._optType = value ? this.optType : (int?) null;}
		}
		/// <summary>
		/// protobuf-net matches this method by its name pattern, so renaming either the method or
		/// the property stops unset fields from being skipped on write.
		/// </summary>
		private bool ShouldSerializeoptType() {return optTypeSpecified; }
		/// <summary>
		/// Clears the field back to null through the Specified setter rather than writing the
		/// backing field directly.
		/// </summary>
		private void ResetoptType() {optTypeSpecified = false; }
		
		/// <summary>
		/// TwosComplement on an unsigned type writes a plain varint, so small ids cost one byte and
		/// the largest ulong costs ten.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name="targetId", DataFormat = DataFormat.TwosComplement)]
		public ulong targetId
		{
			get { return this._targetId ?? default(ulong); }
			set { this._targetId = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool targetIdSpecified
		{
			get { return null != this._targetId; }
			set {if(value == (null== this._targetId))this._targetId = value ? this.targetId : (ulong?) null;}
		}
		private bool ShouldSerializetargetId() {return targetIdSpecified; }
		private void ResettargetId() {targetIdSpecified = false; }
		
		[ProtoMember(3, IsRequired = false, Name="intVal", DataFormat = DataFormat.TwosComplement)]
		public ulong intVal
		{
			get { return this._intVal ?? default(ulong); }
			set { this._intVal = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool intValSpecified
		{
			get { return null != this._intVal; }
			set {if(value == (null== this._intVal))this._intVal = value ? this.intVal : (ulong?) null;}
		}
		private bool ShouldSerializeintVal() {return intValSpecified; }
		private void ResetintVal() {intValSpecified = false; }
		
		/// <summary>
		/// Raw bytes are used rather than a string, so any text encoding is left to whoever fills
		/// or reads the array; DataFormat.Default writes it length-prefixed.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name="strVal", DataFormat = DataFormat.Default)]
		public byte[] strVal
		{
			// Returns the stored array reference itself, so changing its bytes changes what will
			// be serialized.
			get { return this._strVal ?? null; }
			set { this._strVal = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool strValSpecified
		{
			get { return null != this._strVal; }
			// Presence follows only whether an array reference is held; setting false drops the
			// array so tag 4 is not written.
			set {if(value == (null== this._strVal))this._strVal = value ? strVal : (byte[]) null;}
		}
		private bool ShouldSerializestrVal() {return strValSpecified; }
		private void ResetstrVal() {strValSpecified = false; }
		
		/// <summary>
		/// Hands the extension slot to protobuf-net's helper. With createIfMissing false it can
		/// return null when no unknown fields were read.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Notifies a change to one guild attribute, identified by attrId, with either an integer or
	/// byte payload and a source type; the fields use tags 1, 3, 4 and 5.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildAttrUpdateNtf")]
	public class CmdGuildAttrUpdateNtf : IExtensible
	{
		private int?  _attrId;
		private ulong?  _intVal;
		private byte[]  _strVal;
		private int?  _sourceType;
		private IExtension extensionObject;
		public CmdGuildAttrUpdateNtf(){}
		
		[ProtoMember(1, IsRequired = false, Name="attrId", DataFormat = DataFormat.TwosComplement)]
		public int attrId
		{
			get { return this._attrId ?? default(int); }
			set { this._attrId = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attrIdSpecified
		{
			get { return null != this._attrId; }
			set {if(value == (null== this._attrId))this._attrId = value ? this.attrId : (int?) null;}
		}
		private bool ShouldSerializeattrId() {return attrIdSpecified; }
		private void ResetattrId() {attrIdSpecified = false; }
		
		/// <summary>
		/// intVal and strVal keep the same tag numbers and types as in CmdGuildOperateReq, so the
		/// payload fields are laid out identically on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name="intVal", DataFormat = DataFormat.TwosComplement)]
		public ulong intVal
		{
			get { return this._intVal ?? default(ulong); }
			set { this._intVal = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool intValSpecified
		{
			get { return null != this._intVal; }
			set {if(value == (null== this._intVal))this._intVal = value ? this.intVal : (ulong?) null;}
		}
		private bool ShouldSerializeintVal() {return intValSpecified; }
		private void ResetintVal() {intValSpecified = false; }
		
		[ProtoMember(4, IsRequired = false, Name="strVal", DataFormat = DataFormat.Default)]
		public byte[] strVal
		{
			get { return this._strVal ?? null; }
			set { this._strVal = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool strValSpecified
		{
			get { return null != this._strVal; }
			set {if(value == (null== this._strVal))this._strVal = value ? strVal : (byte[]) null;}
		}
		private bool ShouldSerializestrVal() {return strValSpecified; }
		private void ResetstrVal() {strValSpecified = false; }
		
		/// <summary>
		/// sourceType follows the same unset-reads-as-0 rule, so sourceTypeSpecified must be
		/// checked before treating 0 as a real source.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name="sourceType", DataFormat = DataFormat.TwosComplement)]
		public int sourceType
		{
			get { return this._sourceType ?? default(int); }
			set { this._sourceType = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool sourceTypeSpecified
		{
			get { return null != this._sourceType; }
			set {if(value == (null== this._sourceType))this._sourceType = value ? this.sourceType : (int?) null;}
		}
		private bool ShouldSerializesourceType() {return sourceTypeSpecified; }
		private void ResetsourceType() {sourceTypeSpecified = false; }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sends the guild member list as one whole snapshot under repeated tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildMemberUpdateWholeNtf")]
	public class CmdGuildMemberUpdateWholeNtf : IExtensible
	{
		private IExtension extensionObject;
		public CmdGuildMemberUpdateWholeNtf(){}
		
		/// <summary>
		/// There is no setter, so callers replace contents with Clear and Add. Deserializing into
		/// an existing instance appends to whatever is already in the list. An empty list writes
		/// nothing, and each element is written as its own tag 1 entry.
		/// </summary>
		private readonly List<GuildMemberInfo> _memList = new List<GuildMemberInfo>();
		[ProtoMember(1, Name="memList", DataFormat = DataFormat.Default)]
		public List<GuildMemberInfo> memList
		{
			get{ return _memList; }
		}
  
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Lists the guilds the receiver has asked to join, as GuildSmpInfo entries under repeated tag
	/// 1.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildMyRequestJoinGuildNtf")]
	public class CmdGuildMyRequestJoinGuildNtf : IExtensible
	{
		private IExtension extensionObject;
		public CmdGuildMyRequestJoinGuildNtf(){}
		
		/// <summary>
		/// Same readonly in-place list rule as memList; a received empty message leaves the list
		/// empty, never null.
		/// </summary>
		private readonly List<GuildSmpInfo> _guildInfoList = new List<GuildSmpInfo>();
		[ProtoMember(1, Name="guildInfoList", DataFormat = DataFormat.Default)]
		public List<GuildSmpInfo> guildInfoList
		{
			get{ return _guildInfoList; }
		}
  
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Adds a single guild summary to the receiver's pending join requests.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildMyRequestjoinGuildAddNtf")]
	public class CmdGuildMyRequestjoinGuildAddNtf : IExtensible
	{
		private GuildSmpInfo  _guildInfo;
		private IExtension extensionObject;
		public CmdGuildMyRequestjoinGuildAddNtf(){}
		
		/// <summary>
		/// A null guildInfo matches the declared default and is not written; on read, an absent tag
		/// leaves it null, so handlers must check for null.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="guildInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public GuildSmpInfo guildInfo
		{
			get { return _guildInfo; }
			set { _guildInfo = value; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Removes one pending join request, identified only by guildUid.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildMyRequestjoinGuildDelNtf")]
	public class CmdGuildMyRequestjoinGuildDelNtf : IExtensible
	{
		private ulong?  _guildUid;
		private IExtension extensionObject;
		public CmdGuildMyRequestjoinGuildDelNtf(){}
		
		[ProtoMember(1, IsRequired = false, Name="guildUid", DataFormat = DataFormat.TwosComplement)]
		public ulong guildUid
		{
			// An unset uid reads as 0, so guildUidSpecified is the only way to tell a missing uid
			// from uid 0.
			get { return this._guildUid ?? default(ulong); }
			set { this._guildUid = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildUidSpecified
		{
			get { return null != this._guildUid; }
			set {if(value == (null== this._guildUid))this._guildUid = value ? this.guildUid : (ulong?) null;}
		}
		private bool ShouldSerializeguildUid() {return guildUidSpecified; }
		private void ResetguildUid() {guildUidSpecified = false; }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Asks to withdraw a join request; it has the same single-uid layout on tag 1 as the delete
	/// notification, so the same bytes decode into either class.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildCancelRequestJoinReq")]
	public class CmdGuildCancelRequestJoinReq : IExtensible
	{
		private ulong?  _guildUid;
		private IExtension extensionObject;
		public CmdGuildCancelRequestJoinReq(){}
		
		[ProtoMember(1, IsRequired = false, Name="guildUid", DataFormat = DataFormat.TwosComplement)]
		public ulong guildUid
		{
			get { return this._guildUid ?? default(ulong); }
			set { this._guildUid = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildUidSpecified
		{
			get { return null != this._guildUid; }
			set {if(value == (null== this._guildUid))this._guildUid = value ? this.guildUid : (ulong?) null;}
		}
		private bool ShouldSerializeguildUid() {return guildUidSpecified; }
		private void ResetguildUid() {guildUidSpecified = false; }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Announces leaving the guild given by guildUid; same tag 1 layout as the other uid-only
	/// messages.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildLeaveGuildNtf")]
	public class CmdGuildLeaveGuildNtf : IExtensible
	{
		private ulong?  _guildUid;
		private IExtension extensionObject;
		public CmdGuildLeaveGuildNtf(){}
		
		[ProtoMember(1, IsRequired = false, Name="guildUid", DataFormat = DataFormat.TwosComplement)]
		public ulong guildUid
		{
			get { return this._guildUid ?? default(ulong); }
			set { this._guildUid = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildUidSpecified
		{
			get { return null != this._guildUid; }
			set {if(value == (null== this._guildUid))this._guildUid = value ? this.guildUid : (ulong?) null;}
		}
		private bool ShouldSerializeguildUid() {return guildUidSpecified; }
		private void ResetguildUid() {guildUidSpecified = false; }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Announces joining the guild given by guildUid; same tag 1 layout as the other uid-only
	/// messages.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildJoinGuildNtf")]
	public class CmdGuildJoinGuildNtf : IExtensible
	{
		private ulong?  _guildUid;
		private IExtension extensionObject;
		public CmdGuildJoinGuildNtf(){}
		
		[ProtoMember(1, IsRequired = false, Name="guildUid", DataFormat = DataFormat.TwosComplement)]
		public ulong guildUid
		{
			get { return this._guildUid ?? default(ulong); }
			set { this._guildUid = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildUidSpecified
		{
			get { return null != this._guildUid; }
			set {if(value == (null== this._guildUid))this._guildUid = value ? this.guildUid : (ulong?) null;}
		}
		private bool ShouldSerializeguildUid() {return guildUidSpecified; }
		private void ResetguildUid() {guildUidSpecified = false; }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Requests a contribution: conID selects what is contributed and count how many, both optional
	/// unsigned fields on tags 1 and 2.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildContributeReq")]
	public class CmdGuildContributeReq : IExtensible
	{
		private uint?  _conID;
		private uint?  _count;
		private IExtension extensionObject;
		public CmdGuildContributeReq(){}
		
		/// <summary>
		/// Unsigned values go out as varints. For example, conID 300 encodes as the two bytes 0xAC
		/// 0x02 after the tag byte.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="conID", DataFormat = DataFormat.TwosComplement)]
		public uint conID
		{
			get { return this._conID ?? default(uint); }
			set { this._conID = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool conIDSpecified
		{
			get { return null != this._conID; }
			set {if(value == (null== this._conID))this._conID = value ? this.conID : (uint?) null;}
		}
		private bool ShouldSerializeconID() {return conIDSpecified; }
		private void ResetconID() {conIDSpecified = false; }
		
		/// <summary>
		/// An unset count reads as 0, the same as an explicit zero; countSpecified separates the
		/// two cases.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name="count", DataFormat = DataFormat.TwosComplement)]
		public uint count
		{
			get { return this._count ?? default(uint); }
			set { this._count = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool countSpecified
		{
			get { return null != this._count; }
			set {if(value == (null== this._count))this._count = value ? this.count : (uint?) null;}
		}
		private bool ShouldSerializecount() {return countSpecified; }
		private void Resetcount() {countSpecified = false; }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Success reply with the same conID and count tags and types as CmdGuildContributeReq, so a
	/// request's bytes also parse as this reply.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildContributeSucRes")]
	public class CmdGuildContributeSucRes : IExtensible
	{
		private uint?  _conID;
		private uint?  _count;
		private IExtension extensionObject;
		public CmdGuildContributeSucRes(){}
		
		[ProtoMember(1, IsRequired = false, Name="conID", DataFormat = DataFormat.TwosComplement)]
		public uint conID
		{
			get { return this._conID ?? default(uint); }
			set { this._conID = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool conIDSpecified
		{
			get { return null != this._conID; }
			set {if(value == (null== this._conID))this._conID = value ? this.conID : (uint?) null;}
		}
		private bool ShouldSerializeconID() {return conIDSpecified; }
		private void ResetconID() {conIDSpecified = false; }
		
		[ProtoMember(2, IsRequired = false, Name="count", DataFormat = DataFormat.TwosComplement)]
		public uint count
		{
			get { return this._count ?? default(uint); }
			set { this._count = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool countSpecified
		{
			get { return null != this._count; }
			set {if(value == (null== this._count))this._count = value ? this.count : (uint?) null;}
		}
		private bool ShouldSerializecount() {return countSpecified; }
		private void Resetcount() {countSpecified = false; }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pushes contribution state: the current total on tag 1, a repeated list of
	/// GuildContributionInfo on tag 2 and a flag on tag 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildContributeDataNtf")]
	public class CmdGuildContributeDataNtf : IExtensible
	{
		private uint?  _curContribution;
		private bool?  _first;
		private IExtension extensionObject;
		public CmdGuildContributeDataNtf(){}
		
		[ProtoMember(1, IsRequired = false, Name="curContribution", DataFormat = DataFormat.TwosComplement)]
		public uint curContribution
		{
			// An unset total reads as 0, so a handler cannot tell an absent total from an empty
			// one without curContributionSpecified.
			get { return this._curContribution ?? default(uint); }
			set { this._curContribution = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool curContributionSpecified
		{
			get { return null != this._curContribution; }
			set {if(value == (null== this._curContribution))this._curContribution = value ? this.curContribution : (uint?) null;}
		}
		private bool ShouldSerializecurContribution() {return curContributionSpecified; }
		private void ResetcurContribution() {curContributionSpecified = false; }
		
		/// <summary>
		/// Readonly and created with the object, so it is never null; elements received on tag 2
		/// are appended in wire order.
		/// </summary>
		private readonly List<GuildContributionInfo> _contrInfo = new List<GuildContributionInfo>();
		[ProtoMember(2, Name="contrInfo", DataFormat = DataFormat.Default)]
		public List<GuildContributionInfo> contrInfo
		{
			get{ return _contrInfo; }
		}
  
		/// <summary>
		/// Encoded as a varint 0 or 1. An absent flag and an explicit false both read as false, so
		/// only firstSpecified separates them.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name="first", DataFormat = DataFormat.Default)]
		public bool first
		{
			get { return this._first ?? default(bool); }
			set { this._first = value; }
		}
		[XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool firstSpecified
		{
			get { return null != this._first; }
			// The same toggle rule as the other Specified setters applies: switching an unset flag
			// to present stores false.
			set {if(value == (null== this._first))this._first = value ? this.first : (bool?) null;}
		}
		private bool ShouldSerializefirst() {return firstSpecified; }
		private void Resetfirst() {firstSpecified = false; }
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
