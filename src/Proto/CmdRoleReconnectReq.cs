/*
 * Defines a request with five optional fields. key is an unsigned 32-bit varint under field 1 and
 * roleId an unsigned 64-bit varint under field 2. device, OS and MAC are length-delimited byte
 * arrays under fields 3 to 5. Numeric fields track presence through nullable backing fields, and
 * byte arrays through null references. protobuf-net calls each field's ShouldSerialize method
 * before writing and its Reset method to clear it; both go through the Specified property.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleReconnectReq")]
	public class CmdRoleReconnectReq : IExtensible
	{
		private uint? _key;

		private ulong? _roleId;

		/// <summary>
		/// The byte setters store the array reference passed in, so later changes to that array
		/// show up when the message is serialized.
		/// </summary>
		private byte[] _device;

		private byte[] _OS;

		private byte[] _MAC;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="key", DataFormat=DataFormat.TwosComplement)]
		public uint key
		{
			get
			{
				uint? key = this._key;
				// A key of 0 and no key read the same here; keySpecified distinguishes them.
				return key.GetValueOrDefault();
			}
			set
			{
				this._key = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool keySpecified
		{
			get
			{
				return this._key != null;
			}
			set
			{
				// The body runs only when presence would change, so setting true on a present key
				// keeps its value.
				bool flag = value == (this._key == null);
				if (flag)
				{
					CmdRoleReconnectReq message = this;
					uint? key;
					if (!value)
					{
						uint? num = null;
						key = num;
					}
					else
					{
						key = new uint?(this.key);
					}
					message._key = key;
				}
			}
		}

		private bool ShouldSerializekey()
		{
			return this.keySpecified;
		}

		private void Resetkey()
		{
			this.keySpecified = false;
		}

		[ProtoMember(2, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? roleId = this._roleId;
				return roleId.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId != null;
			}
			set
			{
				bool flag = value == (this._roleId == null);
				if (flag)
				{
					CmdRoleReconnectReq message = this;
					ulong? roleId;
					if (!value)
					{
						ulong? num = null;
						roleId = num;
					}
					else
					{
						// Switching presence on from absent stores roleId's default of 0, which is
						// then written as key byte 0x10 and value byte 0x00.
						roleId = new ulong?(this.roleId);
					}
					message._roleId = roleId;
				}
			}
		}

		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}

		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}

		[ProtoMember(3, IsRequired=false, Name="device", DataFormat=DataFormat.Default)]
		public byte[] device
		{
			get
			{
				return this._device;
			}
			set
			{
				this._device = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool deviceSpecified
		{
			get
			{
				return this._device != null;
			}
			set
			{
				bool flag = value == (this._device == null);
				if (flag)
				{
					// Setting deviceSpecified to true while device is null leaves it null, because
					// the stored value is the current one; only assigning device makes field 3
					// present.
					this._device = (value ? this.device : null);
				}
			}
		}

		private bool ShouldSerializedevice()
		{
			return this.deviceSpecified;
		}

		private void Resetdevice()
		{
			this.deviceSpecified = false;
		}

		[ProtoMember(4, IsRequired=false, Name="OS", DataFormat=DataFormat.Default)]
		public byte[] OS
		{
			get
			{
				return this._OS;
			}
			set
			{
				this._OS = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool OSSpecified
		{
			get
			{
				return this._OS != null;
			}
			set
			{
				bool flag = value == (this._OS == null);
				if (flag)
				{
					// Only a false value while OS is set changes anything: it clears OS.
					this._OS = (value ? this.OS : null);
				}
			}
		}

		private bool ShouldSerializeOS()
		{
			return this.OSSpecified;
		}

		private void ResetOS()
		{
			this.OSSpecified = false;
		}

		[ProtoMember(5, IsRequired=false, Name="MAC", DataFormat=DataFormat.Default)]
		public byte[] MAC
		{
			get
			{
				return this._MAC;
			}
			set
			{
				this._MAC = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool MACSpecified
		{
			get
			{
				return this._MAC != null;
			}
			set
			{
				bool flag = value == (this._MAC == null);
				if (flag)
				{
					// As with device and OS, true cannot create a MAC value; false drops the
					// stored reference.
					this._MAC = (value ? this.MAC : null);
				}
			}
		}

		private bool ShouldSerializeMAC()
		{
			return this.MACSpecified;
		}

		private void ResetMAC()
		{
			this.MACSpecified = false;
		}

		/// <summary>
		/// With createIfMissing true the extension object is created on first need; otherwise a
		/// missing one stays absent.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
