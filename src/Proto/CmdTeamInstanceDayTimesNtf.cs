/*
 * Notification message that pairs an optional unsigned target (field 1) with a repeated list of
 * Member entries (field 2). target uses the nullable-plus-Specified pattern. The list is created
 * once and has no setter, so deserialization appends into it and callers fill it with Add.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceDayTimesNtf")]
	[Serializable]
	public class CmdTeamInstanceDayTimesNtf : IExtensible
	{
		/// <summary>
		/// Readonly and created here, so team_members is never null. An empty list writes no field
		/// 2 entries at all.
		/// </summary>
		private readonly List<Member> _team_members = new List<Member>();

		private uint? _target;

		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=false, Name="target", DataFormat=DataFormat.TwosComplement)]
		public uint target
		{
			get
			{
				uint? _target2 = _target;
				return (!_target2.HasValue) ? default(global::System.UInt32) : _target2.GetValueOrDefault();
			}
			set
			{
				_target = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool targetSpecified
		{
			get
			{
				return _target != null;
			}
			set
			{
				if (value == (_target == null))
				{
					_target = (value ? new uint?(target) : ((uint?)null));
				}
			}
		}

		private bool ShouldSerializetarget()
		{
			return targetSpecified;
		}

		private void Resettarget()
		{
			targetSpecified = false;
		}

		[ProtoMember(2, Name="team_members", DataFormat=DataFormat.Default)]
		public List<Member> team_members
		{
			get
			{
				return this._team_members;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
