/*
 * Defines a request message with no declared fields; it writes nothing unless extension data was
 * kept from an earlier read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	#region A

	[Serializable]
	[ProtoContract(Name="CmdRoleReturnLobbyReq")]
	public class CmdRoleReturnLobbyReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	#endregion

}
