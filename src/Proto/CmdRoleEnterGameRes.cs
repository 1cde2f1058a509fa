/*
 * Defines a response holding one optional unsigned 32-bit value, reconnKey, as a varint under
 * field 1. A nullable backing field records whether it was set, and protobuf-net writes it only
 * when it was.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {

	#region A

	[Serializable]
	[ProtoContract(Name="CmdRoleEnterGameRes")]
	public class CmdRoleEnterGameRes : IExtensible
	{
		private uint? _reconnKey;
		[ProtoMember(1, IsRequired = false, Name="reconnKey", DataFormat = DataFormat.TwosComplement)]
		public uint reconnKey
		{
			get { return this._reconnKey ?? default(uint);}
			// Any assignment, 0 included, marks the field present so it is written.
			set { this._reconnKey = value; }
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool reconnKeySpecified
		{
			get { return this._reconnKey != null; }
			set
			{
				if (value == (this._reconnKey == null))
				{
					// Turning presence off drops the stored value; turning it on from absent
					// stores 0.
					this._reconnKey = value ? this.reconnKey : (uint?)null;
				}
			}
		}
		private bool ShouldSerializereconnKey() { return this.reconnKeySpecified; }
		private void ResetreconnKey() { this.reconnKeySpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	#endregion

}
