/*
 * Defines a notification with two optional fields: serverTime as an unsigned 32-bit varint under
 * field 1, and syncType as a signed 32-bit varint under field 2. Each uses a nullable backing
 * field for presence, so either may be sent without the other. protobuf-net writes only the
 * present ones and keeps unknown fields in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleServerTimeNtf")]
	public class CmdRoleServerTimeNtf : IExtensible
	{
		private uint? _serverTime;

		private int? _syncType;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="serverTime", DataFormat=DataFormat.TwosComplement)]
		public uint serverTime
		{
			get
			{
				uint? serverTime = this._serverTime;
				// Returns 0 when serverTime is absent; check serverTimeSpecified before treating 0
				// as a real value.
				return serverTime.GetValueOrDefault();
			}
			set
			{
				this._serverTime = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool serverTimeSpecified
		{
			get
			{
				return this._serverTime != null;
			}
			set
			{
				// Acts only on a change of presence; turning it on from absent stores 0.
				bool flag = value == (this._serverTime == null);
				if (flag)
				{
					CmdRoleServerTimeNtf message = this;
					uint? serverTime;
					if (!value)
					{
						uint? num = null;
						serverTime = num;
					}
					else
					{
						serverTime = new uint?(this.serverTime);
					}
					message._serverTime = serverTime;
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
		/// Field 2 uses key byte 0x10, and under TwosComplement a negative syncType takes ten
		/// varint bytes.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="syncType", DataFormat=DataFormat.TwosComplement)]
		public int syncType
		{
			get
			{
				int? syncType = this._syncType;
				return syncType.GetValueOrDefault();
			}
			set
			{
				this._syncType = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool syncTypeSpecified
		{
			get
			{
				return this._syncType != null;
			}
			set
			{
				bool flag = value == (this._syncType == null);
				if (flag)
				{
					CmdRoleServerTimeNtf message = this;
					int? syncType;
					if (!value)
					{
						int? num = null;
						syncType = num;
					}
					else
					{
						syncType = new int?(this.syncType);
					}
					message._syncType = syncType;
				}
			}
		}

		private bool ShouldSerializesyncType()
		{
			return this.syncTypeSpecified;
		}

		private void ResetsyncType()
		{
			this.syncTypeSpecified = false;
		}

		/// <summary>
		/// Extension data read with this message is written back on the next serialize.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
