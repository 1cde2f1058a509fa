/*
 * Defines the protobuf-net message for one entry in RedPacketData.openedInfos. It uses the same
 * nullable-backed optional fields, Specified flags and ShouldSerialize/Reset hooks as the parent
 * message, so unset values read as 0 or null and are not written. Its tags start again at 1
 * because a nested message has its own numbering. Unrecognized fields are kept in its own
 * extension object.
 */
namespace DB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPacketOpenedInfo")]
	public class RedPacketOpenedInfo : global::ProtoBuf.IExtensible
	{
		public RedPacketOpenedInfo() {}
		
		/// <summary>
		/// Tag 1 here is independent of roleId's tag 3 in RedPacketData. Renumbering either field
		/// changes the bytes expected for that message only.
		/// </summary>
		private ulong? _roleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		
		private int? _gotValue;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gotValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gotValue
		{
			// A reader sees 0 both when the value is missing and when 0 was stored. Only
			// gotValueSpecified tells the two cases apart.
			get { return _gotValue ?? default(int); }
			set { _gotValue = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool gotValueSpecified
		{
			get { return _gotValue != null; }
			// If _gotValue is null, setting true stores 0 so that a zero is written. If _gotValue
			// holds 8, setting false clears it to null, while setting true keeps the 8.
			set { if (value == (_gotValue == null)) _gotValue = value ? this.gotValue : default(int?); }
		}
		private bool ShouldSerializegotValue() { return gotValueSpecified; }
		private void ResetgotValue() { gotValueSpecified = false; }
		
		/// <summary>
		/// The unsigned time value is encoded as a plain varint, and a stored value of 0 still
		/// counts as present.
		/// </summary>
		private uint? _openTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint openTime
		{
			get { return _openTime ?? default(uint); }
			set { _openTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool openTimeSpecified
		{
			get { return _openTime != null; }
			set { if (value == (_openTime == null)) _openTime = value ? this.openTime : default(uint?); }
		}
		private bool ShouldSerializeopenTime() { return openTimeSpecified; }
		private void ResetopenTime() { openTimeSpecified = false; }
		
		/// <summary>
		/// Raw bytes with no decoding applied. An assigned empty array is non-null, so
		/// roleNameSpecified reports it as present and it is serialized with length zero.
		/// </summary>
		private byte[] _roleName;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] roleName
		{
			get { return _roleName ?? default(byte[]); }
			set { _roleName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleNameSpecified
		{
			get { return _roleName != null; }
			set { if (value == (_roleName == null)) _roleName = value ? this.roleName : default(byte[]); }
		}
		private bool ShouldSerializeroleName() { return roleNameSpecified; }
		private void ResetroleName() { roleNameSpecified = false; }
		
		private int? _occupation;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		/// <summary>
		/// Holds tags this class does not declare, so unknown fields survive a read-then-write
		/// round trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
