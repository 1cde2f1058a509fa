/*
 * Defines a response with no declared fields; only unknown fields read into its extension object
 * can appear in its output.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	#region A

	[Serializable]
	[ProtoContract(Name="CmdRoleReturnLobbyRes")]
	public class CmdRoleReturnLobbyRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	#endregion

}
