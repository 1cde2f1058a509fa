/*
 * Defines a request message with no declared fields. It serializes to zero bytes unless its
 * extension object holds unknown fields read earlier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	#region A

	[Serializable]
	[ProtoContract(Name="CmdRoleExitGameReq")]
	public class CmdRoleExitGameReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	#endregion

}
