/*
 * Declares a protobuf-net response contract whose only content is a repeated list of messages
 * under field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleListRes")]
	public class CmdRoleListRes : IExtensible
	{
		/// <summary>
		/// Read-only and never null; decoding appends entries, and an empty list emits no bytes.
		/// </summary>
		private readonly List<RoleBase> _roles = new List<RoleBase>();
		[ProtoMember(1, Name="roles", DataFormat=DataFormat.Default)]
		public List<RoleBase> roles
		{
			get
			{
				return this._roles;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
