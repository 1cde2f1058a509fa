/*
 * Protobuf message for one team member entry with four optional numeric fields: roleid (64-bit
 * unsigned), times, viplevel and killcount. It is used inside the day-times request and
 * notification lists. Each field keeps its own nullable backing value, a Specified flag and
 * ShouldSerialize/Reset hooks, so only fields that were assigned are written. Unknown fields
 * survive in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="Member")]
	[Serializable]
	public class Member : IExtensible
	{
		/// <summary>
		/// All four backing fields are nullable so that unset can be told apart from 0. The public
		/// getters hide this and return 0 when unset.
		/// </summary>
		private ulong? _roleid;
		private uint? _times;
		private uint? _viplevel;
		private uint? _killcount;
		/// <summary>
		/// Encoded as a varint, so a large 64-bit id can take up to 10 bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="roleid", DataFormat=DataFormat.TwosComplement)]
		public ulong roleid
		{
			get
			{
				ulong? _roleid2 = _roleid;
				return (!_roleid2.HasValue) ? default(ulong) : _roleid2.GetValueOrDefault();
			}
			set
			{
				_roleid = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleidSpecified
		{
			get
			{
				return _roleid != null;
			}
			set
			{
				// Example: on a new Member, roleidSpecified = true makes roleid hold 0 and be
				// serialized. roleidSpecified = false drops it again. Setting true when it is
				// already set changes nothing.
				if (value == (_roleid == null))
				{
					_roleid = (value ? new ulong?(roleid) : ((ulong?)null));
				}
			}
		}

		private bool ShouldSerializeroleid()
		{
			return roleidSpecified;
		}

		private void Resetroleid()
		{
			roleidSpecified = false;
		}

		[ProtoMember(2, IsRequired=false, Name="times", DataFormat=DataFormat.TwosComplement)]
		public uint times
		{
			get
			{
				uint? _times2 = _times;
				return (!_times2.HasValue) ? default(global::System.UInt32) : _times2.GetValueOrDefault();
			}
			// Assigning any value, including 0, marks times as specified, so the value is then
			// written as field 2.
			set
			{
				_times = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool timesSpecified
		{
			get
			{
				return _times != null;
			}
			set
			{
				if (value == (_times == null))
				{
					_times = (value ? new uint?(times) : ((uint?)null));
				}
			}
		}

		/// <summary>
		/// Read by protobuf-net through the name pattern before writing field 2. It returns false
		/// while _times is null.
		/// </summary>
		private bool ShouldSerializetimes()
		{
			return timesSpecified;
		}

		private void Resettimes()
		{
			timesSpecified = false;
		}

		[ProtoMember(3, IsRequired=false, Name="viplevel", DataFormat=DataFormat.TwosComplement)]
		public uint viplevel
		{
			get
			{
				uint? _viplevel2 = _viplevel;
				return (!_viplevel2.HasValue) ? default(global::System.UInt32) : _viplevel2.GetValueOrDefault();
			}
			set
			{
				_viplevel = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool viplevelSpecified
		{
			get
			{
				return _viplevel != null;
			}
			set
			{
				if (value == (_viplevel == null))
				{
					_viplevel = (value ? new uint?(viplevel) : ((uint?)null));
				}
			}
		}

		private bool ShouldSerializeviplevel()
		{
			return viplevelSpecified;
		}

		/// <summary>
		/// Clears viplevel through its Specified setter, so the backing field becomes null and
		/// field 3 is skipped on the next write.
		/// </summary>
		private void Resetviplevel()
		{
			viplevelSpecified = false;
		}

		[ProtoMember(4, IsRequired=false, Name="killcount", DataFormat=DataFormat.TwosComplement)]
		public uint killcount
		{
			get
			{
				uint? _killcount2 = _killcount;
				return (!_killcount2.HasValue) ? default(global::System.UInt32) : _killcount2.GetValueOrDefault();
			}
			set
			{
				_killcount = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool killcountSpecified
		{
			get
			{
				return _killcount != null;
			}
			set
			{
				// The condition holds only when the flag would change state. Repeated true or
				// false assignments leave killcount's current value untouched.
				if (value == (_killcount == null))
				{
					_killcount = (value ? new uint?(killcount) : ((uint?)null));
				}
			}
		}

		private bool ShouldSerializekillcount()
		{
			return killcountSpecified;
		}

		private void Resetkillcount()
		{
			killcountSpecified = false;
		}

		private IExtension extensionObject;

		/// <summary>
		/// Returns the store of unrecognized fields. It creates the store only when createIfMissing
		/// is true and none exists yet.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
