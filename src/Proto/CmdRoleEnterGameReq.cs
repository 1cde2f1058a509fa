/*
 * Defines a request whose only optional field is roleId, an unsigned 64-bit varint under field 1.
 * Presence is tracked by a nullable backing field, and unknown fields are kept in the extension
 * object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {

	#region A

	[Serializable]
	[ProtoContract(Name="CmdRoleEnterGameReq")]
	public class CmdRoleEnterGameReq : IExtensible
	{
		private ulong? _roleId;
		[ProtoMember(1, IsRequired = false, Name="roleId", DataFormat = DataFormat.TwosComplement)]
		public ulong roleId
		{
			// Absent reads as 0, the same as an explicit 0; roleIdSpecified tells them apart.
			get { return this._roleId ?? default(ulong);}
			set { this._roleId = value; }
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool roleIdSpecified
		{
			get { return this._roleId != null; }
			set
			{
				if (value == (this._roleId == null))
				{
					// Runs only when presence changes; switching it on from absent stores 0.
					this._roleId = value ? this.roleId : (ulong?)null;
				}
			}
		}
		private bool ShouldSerializeroleId() { return this.roleIdSpecified; }
		private void ResetroleId() { this.roleIdSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	#endregion

}
