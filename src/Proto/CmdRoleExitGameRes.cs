/*
 * Defines a response with no declared fields, so only extension data it was read with can appear
 * in its output.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	#region A

	[Serializable]
	[ProtoContract(Name="CmdRoleExitGameRes")]
	public class CmdRoleExitGameRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	#endregion

}
