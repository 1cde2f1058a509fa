/*
 * Response message with the same shape as the day-times notification: an optional unsigned target
 * in field 1 and a repeated Member list in field 2. The list is exposed through a getter only, so
 * readers and writers share the one instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceDayTimesRes")]
	[Serializable]
	public class CmdTeamInstanceDayTimesRes : IExtensible
	{
		/// <summary>
		/// Initialized once and readonly, so the property never returns null. Deserializing into an
		/// instance that already holds entries adds to them instead of replacing them.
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
