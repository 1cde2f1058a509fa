/*
 * A protobuf-net message for the role creation request. Field 1 carries the role name as raw
 * bytes, and field 2 carries the occupation as an unsigned varint; both fields are optional.
 */
namespace Proto
{
  //角色创建请求协议
  	[global::ProtoBuf.ProtoContract()]
	public partial class CmdRoleCreateReq : global::ProtoBuf.IExtensible
	{
	
		private byte[] _name;
		//角色名称UTF-8
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] name
		{
			get { return _name; }
			set { _name = value; }
		}
		private uint _occupation;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint occupation
		{
			get { return _occupation; }
			set { _occupation = value; }
		}
		/// <summary>
		/// Keeps extension data for fields this class does not declare; protobuf-net creates it
		/// when asked.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
