/*
 * Carries a protobuf request with two optional fields: name as raw bytes under field 1, and
 * occupation as an unsigned varint under field 2. A field is absent when its backing field is
 * null. The public property reads or writes the value, and its Specified flag reports or clears
 * presence. protobuf-net calls ShouldSerialize to skip absent fields when writing. Unknown fields
 * met while reading are kept in the extension object so they are written back later.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleCreateReq")]
	public class CmdRoleCreateReq : IExtensible
	{
		/// <summary>
		/// Null means field 1 is absent; an empty array counts as present and is written as a
		/// zero-length field.
		/// </summary>
		private byte[] _name;

		private uint? _occupation;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public byte[] name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool nameSpecified
		{
			get
			{
				return this._name != null;
			}
			set
			{
				// Acts only when the requested presence differs from the current one. Setting true
				// while name is null stores name itself, which is still null, so presence cannot
				// be switched on this way; assign name instead.
				bool flag = value == (this._name == null);
				if (flag)
				{
					this._name = (value ? this.name : null);
				}
			}
		}

		private bool ShouldSerializename()
		{
			return this.nameSpecified;
		}

		private void Resetname()
		{
			this.nameSpecified = false;
		}

		[ProtoMember(2, IsRequired=false, Name="occupation", DataFormat=DataFormat.TwosComplement)]
		public uint occupation
		{
			get
			{
				uint? occupation = this._occupation;
				// Returns 0 when absent, so a 0 read here may mean unset; occupationSpecified
				// tells the two apart.
				return occupation.GetValueOrDefault();
			}
			set
			{
				this._occupation = new uint?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool occupationSpecified
		{
			get
			{
				return this._occupation != null;
			}
			set
			{
				bool flag = value == (this._occupation == null);
				if (flag)
				{
					CmdRoleCreateReq message = this;
					uint? occupation;
					if (!value)
					{
						uint? num = null;
						occupation = num;
					}
					else
					{
						// Turning presence on while absent stores the getter's default. So
						// occupationSpecified = true on a fresh object makes occupation 0, which
						// is written as key 0x10 followed by value byte 0x00.
						occupation = new uint?(this.occupation);
					}
					message._occupation = occupation;
				}
			}
		}

		private bool ShouldSerializeoccupation()
		{
			return this.occupationSpecified;
		}

		private void Resetoccupation()
		{
			this.occupationSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
