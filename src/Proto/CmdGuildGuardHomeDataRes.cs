/*
 * Response message carrying one optional nested GuildGuardHomeData as field 1, plus an extension
 * slot for unrecognised fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
	[Serializable]
	[ProtoContract(Name = "CmdGuildGuardHomeDataRes")]
	public class CmdGuildGuardHomeDataRes : IExtensible
	{
		private GuildGuardHomeData _data;

		private IExtension extensionObject;

		/// <summary>
		/// Null is the default and marks absent data, so readers must check it before use.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name = "data", DataFormat = DataFormat.Default)]
		public GuildGuardHomeData data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
