/*
 * Defines a response with the same layout as the removal request. roleId is an optional unsigned
 * 64-bit varint under field 1, presence is carried by the nullable backing field, and unknown
 * fields are held in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleRemoveRes")]
	public class CmdRoleRemoveRes : IExtensible
	{
		private ulong? _roleId;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? roleId = this._roleId;
				// Absent and 0 both read as 0; roleIdSpecified distinguishes them.
				return roleId.GetValueOrDefault();
			}
			set
			{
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
				// Runs only when the requested presence differs from the current one: false clears
				// roleId, and true from absent stores 0.
				bool flag = value == (this._roleId == null);
				if (flag)
				{
					CmdRoleRemoveRes message = this;
					ulong? roleId;
					if (!value)
					{
						ulong? num = null;
						roleId = num;
					}
					else
					{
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
