/*
 * Protobuf message describing one team member's details: a 64-bit role id, a raw-byte name, and
 * unsigned level, occupation and dmg values, in fields 1 to 5. Each field is optional. Numeric
 * fields use nullable backing values, and the name uses a nullable array, with a Specified flag
 * and ShouldSerialize/Reset hooks deciding what protobuf-net writes. Lists of these entries arrive
 * in the member-info response.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="TeamInstanceMemberInfo")]
	[Serializable]
	public class TeamInstanceMemberInfo : IExtensible
	{
		/// <summary>
		/// Null in any backing field means unset. The numeric getters then return 0, and roleName
		/// returns null.
		/// </summary>
		private ulong? _roleId;
		/// <summary>
		/// Stored as raw bytes. No text encoding is applied here, so callers choose how to turn
		/// them into a string.
		/// </summary>
		private byte[] _roleName;
		private uint? _level;
		private uint? _occupation;
		private uint? _dmg;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? _roleId2 = _roleId;
				return (!_roleId2.HasValue) ? default(ulong) : _roleId2.GetValueOrDefault();
			}
			set
			{
				_roleId = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return _roleId != null;
			}
			set
			{
				// Example: on a new instance, roleIdSpecified = true stores 0 and field 1 is
				// written. False then clears it back to null.
				if (value == (_roleId == null))
				{
					_roleId = (value ? new ulong?(roleId) : ((ulong?)null));
				}
			}
		}

		private bool ShouldSerializeroleId()
		{
			return roleIdSpecified;
		}

		private void ResetroleId()
		{
			roleIdSpecified = false;
		}

		/// <summary>
		/// Written as a length-delimited field. Assigning null removes it from the message.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="roleName", DataFormat=DataFormat.Default)]
		public byte[] roleName
		{
			get
			{
				byte[] roleNameValue;
				if ((roleNameValue = _roleName) == null)
				{
					roleNameValue = (_roleName = null);
				}
				return roleNameValue;
			}
			set
			{
				_roleName = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleNameSpecified
		{
			get
			{
				// Non-null means specified. An empty array therefore counts as present and is
				// written as a zero-length field.
				return _roleName != null;
			}
			set
			{
				if (value == (_roleName == null))
				{
					_roleName = (value ? this.roleName : null);
				}
			}
		}

		private bool ShouldSerializeroleName()
		{
			// Returns false while _roleName is null, so no field 2 is written.
			return roleNameSpecified;
		}

		private void ResetroleName()
		{
			roleNameSpecified = false;
		}

		[ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public uint level
		{
			get
			{
				uint? _level2 = _level;
				return (!_level2.HasValue) ? default(global::System.UInt32) : _level2.GetValueOrDefault();
			}
			set
			{
				// Any assignment, including 0, marks level as specified and causes field 3 to be
				// written.
				_level = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool levelSpecified
		{
			get
			{
				return _level != null;
			}
			set
			{
				if (value == (_level == null))
				{
					_level = (value ? new uint?(level) : ((uint?)null));
				}
			}
		}

		private bool ShouldSerializelevel()
		{
			return levelSpecified;
		}

		private void Resetlevel()
		{
			levelSpecified = false;
		}

		[ProtoMember(4, IsRequired=false, Name="occupation", DataFormat=DataFormat.TwosComplement)]
		public uint occupation
		{
			get
			{
				uint? _occupation2 = _occupation;
				return (!_occupation2.HasValue) ? default(global::System.UInt32) : _occupation2.GetValueOrDefault();
			}
			set
			{
				_occupation = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool occupationSpecified
		{
			get
			{
				return _occupation != null;
			}
			set
			{
				// Changes the field only when the flag would flip. Setting true on an unset
				// occupation stores 0.
				if (value == (_occupation == null))
				{
					_occupation = (value ? new uint?(occupation) : ((uint?)null));
				}
			}
		}

		private bool ShouldSerializeoccupation()
		{
			return occupationSpecified;
		}

		private void Resetoccupation()
		{
			occupationSpecified = false;
		}

		/// <summary>
		/// Unsigned varint. An unset dmg reads as 0, so check dmgSpecified to tell a sent 0 from an
		/// absent one.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name="dmg", DataFormat=DataFormat.TwosComplement)]
		public uint dmg
		{
			get
			{
				uint? _dmg2 = _dmg;
				return (!_dmg2.HasValue) ? default(global::System.UInt32) : _dmg2.GetValueOrDefault();
			}
			set
			{
				_dmg = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool dmgSpecified
		{
			get
			{
				return _dmg != null;
			}
			set
			{
				if (value == (_dmg == null))
				{
					_dmg = (value ? new uint?(dmg) : ((uint?)null));
				}
			}
		}

		private bool ShouldSerializedmg()
		{
			return dmgSpecified;
		}

		/// <summary>
		/// Clears dmg through its Specified setter, so the getter returns 0 and field 5 is skipped
		/// on the next write.
		/// </summary>
		private void Resetdmg()
		{
			dmgSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Creates the store of unknown fields only when it is missing and createIfMissing is
			// true.
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
