/*
 * Declares protobuf-net contracts for several messages with no fields, a notification with two
 * optional ints, and a request with eleven optional ints and byte arrays. It also declares a
 * response with one unsigned number and a notification pairing a 64-bit id with a byte array. Each
 * optional field has a nullable or nullable-reference backing field and a getter that maps absence
 * to 0 or null. A Specified property reads and toggles that presence, and ShouldSerialize and
 * Reset hooks let the serializer skip or clear it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Carries no fields; its encoded form is empty unless unknown fields were kept in the
	/// extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRoleListReq")]
	public class CmdRoleListReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRoleLoginQueueNtf")]
	public class CmdRoleLoginQueueNtf : IExtensible
	{
		/// <summary>
		/// Null until assigned; num reads 0 in that case but is left out of the output, whereas
		/// assigning 0 makes it present.
		/// </summary>
		private int? _num;
		[ProtoMember(1, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
		public int num
		{
			get
			{
				int? nullable = this._num;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._num = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool numSpecified
		{
			get
			{
				return this._num.HasValue;
			}
			set
			{
				// Example: _num holds 5 and numSpecified is set false, so flag is (false == false)
				// and _num becomes null; num then reads 0.
				bool flag = value == !this._num.HasValue;
				if (flag)
				{
					this._num = (value ? new int?(this.num) : null);
				}
			}
		}
		private bool ShouldSerializenum()
		{
			return this.numSpecified;
		}
		private void Resetnum()
		{
			this.numSpecified = false;
		}
		/// <summary>
		/// Encoded with TwosComplement, so a negative time costs ten bytes on the wire while small
		/// positives cost one or two.
		/// </summary>
		private int? _time;
		[ProtoMember(2, IsRequired=false, Name="time", DataFormat=DataFormat.TwosComplement)]
		public int time
		{
			get
			{
				int? nullable = this._time;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._time = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool timeSpecified
		{
			get
			{
				return this._time.HasValue;
			}
			set
			{
				bool flag = value == !this._time.HasValue;
				if (flag)
				{
					this._time = (value ? new int?(this.time) : null);
				}
			}
		}
		private bool ShouldSerializetime()
		{
			return this.timeSpecified;
		}
		/// <summary>
		/// Used by the serializer's Reset convention; it leaves time reading 0 and absent.
		/// </summary>
		private void Resettime()
		{
			this.timeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no members beyond extension storage, so a default instance serializes to zero
	/// bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRoleLoginQueueReq")]
	public class CmdRoleLoginQueueReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Fields 1 to 11 are all optional and none is written until assigned, so a freshly built
	/// request serializes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRoleLoginReq")]
	public class CmdRoleLoginReq : IExtensible
	{
		/// <summary>
		/// The key byte for this field is (1 &lt;&lt; 3) | 0 = 0x08; with accountType set to 2 the
		/// field encodes as 0x08 0x02.
		/// </summary>
		private int? _accountType;
		[ProtoMember(1, IsRequired=false, Name="accountType", DataFormat=DataFormat.TwosComplement)]
		public int accountType
		{
			get
			{
				int? nullable = this._accountType;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._accountType = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool accountTypeSpecified
		{
			get
			{
				return this._accountType.HasValue;
			}
			set
			{
				bool flag = value == !this._accountType.HasValue;
				if (flag)
				{
					this._accountType = (value ? new int?(this.accountType) : null);
				}
			}
		}
		private bool ShouldSerializeaccountType()
		{
			return this.accountTypeSpecified;
		}
		private void ResetaccountType()
		{
			this.accountTypeSpecified = false;
		}
		/// <summary>
		/// Byte arrays are written length-delimited: a 4-byte array under tag 2 becomes key 0x12,
		/// length 0x04, then the 4 bytes.
		/// </summary>
		private byte[] _varifyKey;
		[ProtoMember(2, IsRequired=false, Name="varifyKey", DataFormat=DataFormat.Default)]
		public byte[] varifyKey
		{
			get
			{
				return this._varifyKey;
			}
			set
			{
				this._varifyKey = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool varifyKeySpecified
		{
			get
			{
				return this._varifyKey != null;
			}
			set
			{
				// Presence is just a non-null reference. Setting false while an array is held sets
				// it to null so field 2 is omitted; when it is already null nothing changes.
				bool flag = value == (this._varifyKey == null);
				if (flag)
				{
					this._varifyKey = (value ? this.varifyKey : null);
				}
			}
		}
		/// <summary>
		/// Returning false here omits tag 2 entirely rather than sending an empty value.
		/// </summary>
		private bool ShouldSerializevarifyKey()
		{
			return this.varifyKeySpecified;
		}
		private void ResetvarifyKey()
		{
			this.varifyKeySpecified = false;
		}
		/// <summary>
		/// An empty array is non-null, so it still counts as specified.
		/// </summary>
		private byte[] _account;
		[ProtoMember(3, IsRequired=false, Name="account", DataFormat=DataFormat.Default)]
		public byte[] account
		{
			get
			{
				return this._account;
			}
			set
			{
				this._account = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool accountSpecified
		{
			get
			{
				return this._account != null;
			}
			set
			{
				bool flag = value == (this._account == null);
				if (flag)
				{
					this._account = (value ? this.account : null);
				}
			}
		}
		private bool ShouldSerializeaccount()
		{
			return this.accountSpecified;
		}
		private void Resetaccount()
		{
			this.accountSpecified = false;
		}
		/// <summary>
		/// Tag 4 is declared before tag 5, but readers match fields by number, not by position in
		/// the stream.
		/// </summary>
		private int? _versionMinor;
		[ProtoMember(4, IsRequired=false, Name="versionMinor", DataFormat=DataFormat.TwosComplement)]
		public int versionMinor
		{
			get
			{
				int? nullable = this._versionMinor;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._versionMinor = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool versionMinorSpecified
		{
			get
			{
				return this._versionMinor.HasValue;
			}
			set
			{
				bool flag = value == !this._versionMinor.HasValue;
				if (flag)
				{
					this._versionMinor = (value ? new int?(this.versionMinor) : null);
				}
			}
		}
		private bool ShouldSerializeversionMinor()
		{
			return this.versionMinorSpecified;
		}
		private void ResetversionMinor()
		{
			this.versionMinorSpecified = false;
		}
		/// <summary>
		/// Reads 0 when absent, so callers cannot tell an unsent major version from a sent 0
		/// without checking versionMajorSpecified.
		/// </summary>
		private int? _versionMajor;
		[ProtoMember(5, IsRequired=false, Name="versionMajor", DataFormat=DataFormat.TwosComplement)]
		public int versionMajor
		{
			get
			{
				int? nullable = this._versionMajor;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._versionMajor = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool versionMajorSpecified
		{
			get
			{
				return this._versionMajor.HasValue;
			}
			set
			{
				bool flag = value == !this._versionMajor.HasValue;
				if (flag)
				{
					this._versionMajor = (value ? new int?(this.versionMajor) : null);
				}
			}
		}
		private bool ShouldSerializeversionMajor()
		{
			return this.versionMajorSpecified;
		}
		private void ResetversionMajor()
		{
			this.versionMajorSpecified = false;
		}
		/// <summary>
		/// Plain varint int: any negative svrid costs ten bytes, and a value under 128 costs one.
		/// </summary>
		private int? _svrid;
		[ProtoMember(6, IsRequired=false, Name="svrid", DataFormat=DataFormat.TwosComplement)]
		public int svrid
		{
			get
			{
				int? nullable = this._svrid;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._svrid = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool svridSpecified
		{
			get
			{
				return this._svrid.HasValue;
			}
			set
			{
				// The write is skipped when the state already matches, which keeps an existing
				// value intact; setting true on a set svrid does not reset it to 0.
				bool flag = value == !this._svrid.HasValue;
				if (flag)
				{
					this._svrid = (value ? new int?(this.svrid) : null);
				}
			}
		}
		private bool ShouldSerializesvrid()
		{
			return this.svridSpecified;
		}
		private void Resetsvrid()
		{
			this.svridSpecified = false;
		}
		/// <summary>
		/// Stored by reference: the caller's array is kept, not copied, so changing it afterwards
		/// changes what gets serialized.
		/// </summary>
		private byte[] _imei;
		[ProtoMember(7, IsRequired=false, Name="imei", DataFormat=DataFormat.Default)]
		public byte[] imei
		{
			get
			{
				return this._imei;
			}
			set
			{
				this._imei = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool imeiSpecified
		{
			get
			{
				return this._imei != null;
			}
			set
			{
				bool flag = value == (this._imei == null);
				if (flag)
				{
					this._imei = (value ? this.imei : null);
				}
			}
		}
		private bool ShouldSerializeimei()
		{
			return this.imeiSpecified;
		}
		private void Resetimei()
		{
			this.imeiSpecified = false;
		}
		/// <summary>
		/// The tag 8 key byte is (8 &lt;&lt; 3) | 0 = 0x40.
		/// </summary>
		private int? _gameId;
		[ProtoMember(8, IsRequired=false, Name="gameId", DataFormat=DataFormat.TwosComplement)]
		public int gameId
		{
			get
			{
				int? nullable = this._gameId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._gameId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool gameIdSpecified
		{
			get
			{
				return this._gameId.HasValue;
			}
			set
			{
				bool flag = value == !this._gameId.HasValue;
				if (flag)
				{
					this._gameId = (value ? new int?(this.gameId) : null);
				}
			}
		}
		private bool ShouldSerializegameId()
		{
			return this.gameIdSpecified;
		}
		private void ResetgameId()
		{
			this.gameIdSpecified = false;
		}
		/// <summary>
		/// The tag 9 length-delimited key is (9 &lt;&lt; 3) | 2 = 0x4A.
		/// </summary>
		private byte[] _device;
		[ProtoMember(9, IsRequired=false, Name="device", DataFormat=DataFormat.Default)]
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
		/// <summary>
		/// The tag 10 key byte is (10 &lt;&lt; 3) | 2 = 0x52.
		/// </summary>
		private byte[] _OS;
		[ProtoMember(10, IsRequired=false, Name="OS", DataFormat=DataFormat.Default)]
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
		/// <summary>
		/// Tag 11 is the highest number in this request; tags up to 15 fit the key in a single
		/// byte, so this key is (11 &lt;&lt; 3) | 2 = 0x5A.
		/// </summary>
		private byte[] _MAC;
		[ProtoMember(11, IsRequired=false, Name="MAC", DataFormat=DataFormat.Default)]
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
		/// Unknown fields received with this request are kept here. The object is created only when
		/// createIfMissing is true, so a round trip preserves them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRoleLoginRes")]
	public class CmdRoleLoginRes : IExtensible
	{
		/// <summary>
		/// Unsigned 32-bit, so any value up to 4294967295 fits; it reads 0 when field 1 was absent.
		/// </summary>
		private uint? _serverTime;
		[ProtoMember(1, IsRequired=false, Name="serverTime", DataFormat=DataFormat.TwosComplement)]
		public uint serverTime
		{
			get
			{
				uint? nullable = this._serverTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._serverTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool serverTimeSpecified
		{
			get
			{
				return this._serverTime.HasValue;
			}
			set
			{
				// Setting serverTimeSpecified true on an absent value stores 0, which from then on
				// is written explicitly.
				bool flag = value == !this._serverTime.HasValue;
				if (flag)
				{
					this._serverTime = (value ? new uint?(this.serverTime) : null);
				}
			}
		}
		private bool ShouldSerializeserverTime()
		{
			return this.serverTimeSpecified;
		}
		private void ResetserverTime()
		{
			this.serverTimeSpecified = false;
		}
		/// <summary>
		/// Created lazily; fields this contract does not declare survive a decode and re-encode.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRoleRenameNtf")]
	public class CmdRoleRenameNtf : IExtensible
	{
		/// <summary>
		/// A 64-bit unsigned id written as a varint; values at or above 2^63 take all ten bytes.
		/// </summary>
		private ulong? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				bool flag = value == !this._roleId.HasValue;
				// Example: roleId was set to 42 and roleIdSpecified is set true; HasValue is true,
				// so flag is false and 42 stays.
				if (flag)
				{
					this._roleId = (value ? new ulong?(this.roleId) : null);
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
		/// <summary>
		/// The new name travels as raw bytes; this class applies no text encoding.
		/// </summary>
		private byte[] _newName;
		[ProtoMember(2, IsRequired=false, Name="newName", DataFormat=DataFormat.Default)]
		public byte[] newName
		{
			get
			{
				return this._newName;
			}
			set
			{
				this._newName = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool newNameSpecified
		{
			get
			{
				return this._newName != null;
			}
			set
			{
				// Same presence rule as the other byte arrays: only a change from non-null to
				// false clears the reference.
				bool flag = value == (this._newName == null);
				if (flag)
				{
					this._newName = (value ? this.newName : null);
				}
			}
		}
		private bool ShouldSerializenewName()
		{
			return this.newNameSpecified;
		}
		private void ResetnewName()
		{
			// Clears newName to null through the Specified setter, so tag 2 is skipped on the next
			// write.
			this.newNameSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields; an instance encodes to zero bytes unless extension data was kept.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRoleTasksReq")]
	public class CmdRoleTasksReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
