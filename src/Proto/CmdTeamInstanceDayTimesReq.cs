/*
 * Request message with one optional unsigned target as protobuf field 1. The nullable backing
 * field, the Specified flag and the ShouldSerialize hook together keep an unset target off the
 * wire.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceDayTimesReq")]
	[Serializable]
	public class CmdTeamInstanceDayTimesReq : IExtensible
	{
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
				// Acts only when the flag would change. True on an unset field stores the getter's
				// current value, 0. False on a set field clears it.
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
