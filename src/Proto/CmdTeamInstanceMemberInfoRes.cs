/*
 * Response message whose only content is a repeated TeamInstanceMemberInfo list under protobuf
 * field 2. The list is readonly, never null, and filled by appending during deserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceMemberInfoRes")]
	[Serializable]
	public class CmdTeamInstanceMemberInfoRes : IExtensible
	{
		private readonly List<TeamInstanceMemberInfo> _memInfos = new List<TeamInstanceMemberInfo>();

		private IExtension extensionObject;
		/// <summary>
		/// The wire uses the field number, not the member's position, so 2 must match the peer's
		/// schema even with no field 1 here.
		/// </summary>
		[ProtoMember(2, Name="memInfos", DataFormat=DataFormat.Default)]
		public List<TeamInstanceMemberInfo> memInfos
		{
			get
			{
				return this._memInfos;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
