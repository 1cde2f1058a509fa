/*
 * Defines a protobuf-net response holding a repeated list of CmdRankRole entries as field 1; the
 * list is created once, never replaced or null, and filled in place when a message is read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdKDBossGetRoleListRes")]
	public class CmdKDBossGetRoleListRes : IExtensible
	{
		private readonly List<CmdRankRole> _roles = new List<CmdRankRole>();
		[ProtoMember(1, Name="roles", DataFormat=DataFormat.Default)]
		public List<CmdRankRole> roles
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
