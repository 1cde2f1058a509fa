/*
 * Defines the protobuf-net message for one red packet record, which holds scalar fields, a
 * repeated list of opened-entry messages and a repeated list of ints. Each optional scalar keeps a
 * nullable backing field, so "never set" can be told apart from "set to zero". The public property
 * reads through that field and returns the type's default when it is empty. A companion Specified
 * property, plus the ShouldSerialize and Reset methods, expose presence to protobuf-net, so only
 * fields that were assigned or decoded are written back out. Unknown fields read from the wire are
 * kept in the extension object and are not dropped.
 */
using System.Collections.Generic;
namespace DB
{
	/// <summary>
	/// Serializable permits formatter-based copying, and the ProtoContract name is the message name
	/// protobuf-net uses when it generates a schema.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPacketData")]
	public class RedPacketData : global::ProtoBuf.IExtensible
	{
		public RedPacketData() {}
		
		/// <summary>
		/// A null value means the field was absent on the wire and has not been assigned since.
		/// Every optional scalar below follows this same pattern.
		/// </summary>
		private ulong? _uid;
		/// <summary>
		/// The tag number, not the property name, identifies the field in encoded bytes.
		/// Renumbering a member makes previously stored data decode into the wrong field or be
		/// skipped.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong uid
		{
			// A fresh instance returns 0 here while uidSpecified is still false. After uid = 0 is
			// assigned, uidSpecified becomes true and the 0 is serialized.
			get { return _uid ?? default(ulong); }
			set { _uid = value; }
		}
		/// <summary>
		/// XmlIgnore keeps the presence flag out of XML output, and Browsable(false) hides it from
		/// property grids. Only the value property is meant to be edited.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return _uid != null; }
			// The assignment runs only when the requested state differs from the current one. With
			// _uid = 5, setting false gives false == false, so _uid becomes null. Setting true
			// leaves the 5 untouched. Setting true while empty stores default(ulong), which is 0.
			set { if (value == (_uid == null)) _uid = value ? this.uid : default(ulong?); }
		}
		/// <summary>
		/// protobuf-net finds ShouldSerializeX and ResetX by name. Returning false skips the field
		/// on write, and Reset clears it back to absent.
		/// </summary>
		private bool ShouldSerializeuid() { return uidSpecified; }
		private void Resetuid() { uidSpecified = false; }
		
		private int? _infoId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int infoId
		{
			get { return _infoId ?? default(int); }
			set { _infoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : default(int?); }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
		
		private ulong? _roleId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleId
		{
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			set { if (value == (_roleId == null)) _roleId = value ? this.roleId : default(ulong?); }
		}
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		private void ResetroleId() { roleIdSpecified = false; }
		
		private ulong? _guildUid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong guildUid
		{
			get { return _guildUid ?? default(ulong); }
			set { _guildUid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildUidSpecified
		{
			get { return _guildUid != null; }
			set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : default(ulong?); }
		}
		private bool ShouldSerializeguildUid() { return guildUidSpecified; }
		private void ResetguildUid() { guildUidSpecified = false; }
		
		private int? _moneyType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"moneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int moneyType
		{
			get { return _moneyType ?? default(int); }
			set { _moneyType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool moneyTypeSpecified
		{
			get { return _moneyType != null; }
			set { if (value == (_moneyType == null)) _moneyType = value ? this.moneyType : default(int?); }
		}
		private bool ShouldSerializemoneyType() { return moneyTypeSpecified; }
		private void ResetmoneyType() { moneyTypeSpecified = false; }
		
		private int? _totalValue;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"totalValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalValue
		{
			get { return _totalValue ?? default(int); }
			set { _totalValue = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool totalValueSpecified
		{
			get { return _totalValue != null; }
			set { if (value == (_totalValue == null)) _totalValue = value ? this.totalValue : default(int?); }
		}
		private bool ShouldSerializetotalValue() { return totalValueSpecified; }
		private void ResettotalValue() { totalValueSpecified = false; }
		
		private int? _totalCount;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"totalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalCount
		{
			get { return _totalCount ?? default(int); }
			set { _totalCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool totalCountSpecified
		{
			get { return _totalCount != null; }
			set { if (value == (_totalCount == null)) _totalCount = value ? this.totalCount : default(int?); }
		}
		private bool ShouldSerializetotalCount() { return totalCountSpecified; }
		private void ResettotalCount() { totalCountSpecified = false; }
		
		/// <summary>
		/// The unsigned time values use TwosComplement, which for unsigned types is a plain varint.
		/// Small values take fewer bytes, and zero is still written once the field has been
		/// assigned.
		/// </summary>
		private uint? _createTime;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint createTime
		{
			get { return _createTime ?? default(uint); }
			set { _createTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool createTimeSpecified
		{
			get { return _createTime != null; }
			set { if (value == (_createTime == null)) _createTime = value ? this.createTime : default(uint?); }
		}
		private bool ShouldSerializecreateTime() { return createTimeSpecified; }
		private void ResetcreateTime() { createTimeSpecified = false; }
		
		private uint? _giveOutTime;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"giveOutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint giveOutTime
		{
			get { return _giveOutTime ?? default(uint); }
			set { _giveOutTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool giveOutTimeSpecified
		{
			get { return _giveOutTime != null; }
			set { if (value == (_giveOutTime == null)) _giveOutTime = value ? this.giveOutTime : default(uint?); }
		}
		private bool ShouldSerializegiveOutTime() { return giveOutTimeSpecified; }
		private void ResetgiveOutTime() { giveOutTimeSpecified = false; }
		
		private uint? _endTime;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint endTime
		{
			get { return _endTime ?? default(uint); }
			set { _endTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool endTimeSpecified
		{
			get { return _endTime != null; }
			set { if (value == (_endTime == null)) _endTime = value ? this.endTime : default(uint?); }
		}
		private bool ShouldSerializeendTime() { return endTimeSpecified; }
		private void ResetendTime() { endTimeSpecified = false; }
		
		/// <summary>
		/// The list is created with the object and has no setter, so decoding appends entries to it
		/// and does not replace it. A repeated field has no presence flag, and an empty list writes
		/// nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::DB.RedPacketOpenedInfo> _openedInfos = new global::System.Collections.Generic.List<global::DB.RedPacketOpenedInfo>();
		/// <summary>
		/// Each element is a nested RedPacketOpenedInfo message, encoded as a length-delimited
		/// field under tag 11.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, Name=@"openedInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::DB.RedPacketOpenedInfo> openedInfos
		{
			get { return _openedInfos; }
		}
		
		/// <summary>
		/// The field is not marked packed, so each int is written with its own tag. Under
		/// TwosComplement, a negative int takes ten bytes because it is sign-extended to 64 bits.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _values = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(12, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> values
		{
			get { return _values; }
		}
	
		/// <summary>
		/// The name is kept as raw bytes, not as a string, so any text encoding is the caller's
		/// concern. The ?? default in the getter still yields null when the field is unset.
		/// </summary>
		private byte[] _roleName;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] roleName
		{
			get { return _roleName ?? default(byte[]); }
			set { _roleName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleNameSpecified
		{
			// Presence means a non-null array. An assigned empty array counts as present and is
			// written as a zero-length field.
			get { return _roleName != null; }
			set { if (value == (_roleName == null)) _roleName = value ? this.roleName : default(byte[]); }
		}
		private bool ShouldSerializeroleName() { return roleNameSpecified; }
		private void ResetroleName() { roleNameSpecified = false; }
		
		private int? _occupation;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int occupation
		{
			get { return _occupation ?? default(int); }
			set { _occupation = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool occupationSpecified
		{
			get { return _occupation != null; }
			set { if (value == (_occupation == null)) _occupation = value ? this.occupation : default(int?); }
		}
		private bool ShouldSerializeoccupation() { return occupationSpecified; }
		private void Resetoccupation() { occupationSpecified = false; }
		
		private int? _headIcon;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int headIcon
		{
			get { return _headIcon ?? default(int); }
			set { _headIcon = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool headIconSpecified
		{
			get { return _headIcon != null; }
			set { if (value == (_headIcon == null)) _headIcon = value ? this.headIcon : default(int?); }
		}
		private bool ShouldSerializeheadIcon() { return headIconSpecified; }
		private void ResetheadIcon() { headIconSpecified = false; }
		
		private int? _stat;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"stat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int stat
		{
			get { return _stat ?? default(int); }
			set { _stat = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool statSpecified
		{
			get { return _stat != null; }
			set { if (value == (_stat == null)) _stat = value ? this.stat : default(int?); }
		}
		private bool ShouldSerializestat() { return statSpecified; }
		private void Resetstat() { statSpecified = false; }
		/// <summary>
		/// protobuf-net stores fields it does not recognize here, so a record read and rewritten
		/// keeps tags outside 1 to 16.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so it is reached only through IExtensible.
		/// When createIfMissing is false and nothing has been stored, the library helper is asked
		/// not to allocate.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
