/*
 * Defines a smaller protobuf-net message carrying four optional scalars, using the same nullable
 * backing fields, Specified flags and ShouldSerialize/Reset hooks as RedPacketData. Unset values
 * read as 0 and are skipped when writing, and unknown tags are kept in the extension object.
 */
namespace DB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPacketSmpData")]
	public class RedPacketSmpData : global::ProtoBuf.IExtensible
	{
		public RedPacketSmpData() {}
		
		/// <summary>
		/// Tags 1 and 2 match RedPacketData, so those two fields would decode from either message.
		/// The later fields do not line up.
		/// </summary>
		private ulong? _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong uid
		{
			get { return _uid ?? default(ulong); }
			set { _uid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return _uid != null; }
			set { if (value == (_uid == null)) _uid = value ? this.uid : default(ulong?); }
		}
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
		
		/// <summary>
		/// createTime is tag 3 here but tag 8 in RedPacketData, so bytes of one message cannot be
		/// decoded as the other and still keep this field.
		/// </summary>
		private uint? _createTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		
		/// <summary>
		/// Tag 4 here carries an int, while tag 4 in RedPacketData carries the guildUid ulong,
		/// which is another reason the two encodings are not interchangeable.
		/// </summary>
		private int? _param;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int param
		{
			get { return _param ?? default(int); }
			set { _param = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool paramSpecified
		{
			get { return _param != null; }
			// Setting true on an empty field stores 0 so that it gets written. Setting false on a
			// set field clears it, and asking for the current state changes nothing.
			set { if (value == (_param == null)) _param = value ? this.param : default(int?); }
		}
		private bool ShouldSerializeparam() { return paramSpecified; }
		private void Resetparam() { paramSpecified = false; }
		/// <summary>
		/// Keeps unrecognized wire fields, for example extra tags from a larger message decoded as
		/// this type, so they are written back out unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
