/*
 * Defines a request with one optional unsigned 64-bit roleId under field 1. A null backing field
 * marks it unset, and protobuf-net checks ShouldSerializeroleId and writes the field only when it
 * is set.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleRemoveReq")]
	public class CmdRoleRemoveReq : IExtensible
	{
		private ulong? _roleId;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? roleId = this._roleId;
				return roleId.GetValueOrDefault();
			}
			set
			{
				// Any assignment marks the field present, so roleId = 0 is written as key 0x08
				// then value 0x00.
				this._roleId = new ulong?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId != null;
			}
			set
			{
				bool flag = value == (this._roleId == null);
				if (flag)
				{
					CmdRoleRemoveReq message = this;
					ulong? roleId;
					if (!value)
					{
						ulong? num = null;
						roleId = num;
					}
					else
					{
						// Switching presence on from absent stores 0.
						roleId = new ulong?(this.roleId);
					}
					message._roleId = roleId;
				}
			}
		}

		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}

		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
