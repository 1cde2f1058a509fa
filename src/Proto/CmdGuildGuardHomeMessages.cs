/*
 * Two guild guard-home messages serialized with protobuf-net: a notice with two optional unsigned
 * values and a request with one. Each value sits in a nullable field, so "absent" and an explicit
 * 0 stay distinct. Its Specified flag drives the ShouldSerialize method that protobuf-net checks
 * by name before writing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdGuildGuardHomeDefiniteTimeNtf")]
	public class CmdGuildGuardHomeDefiniteTimeNtf : IExtensible
	{
		/// <summary>
		/// Null when not received; the getter then returns 0u, so use definiteTimeSpecified to tell
		/// absence from a sent 0.
		/// </summary>
		private uint? _definiteTime;
		[ProtoMember(1, IsRequired=false, Name="definiteTime", DataFormat=DataFormat.TwosComplement)]
		public uint definiteTime
		{
			get
			{
				uint? nullable = this._definiteTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._definiteTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool definiteTimeSpecified
		{
			get
			{
				return this._definiteTime.HasValue;
			}
			set
			{
				// True only when the requested presence differs from the current one. Example: the
				// value is 120 and the flag is set false, so it is cleared to null. With no value
				// and the flag set true, it becomes 0u.
				bool flag = value == !this._definiteTime.HasValue;
				if (flag)
				{
					this._definiteTime = (value ? new uint?(this.definiteTime) : null);
				}
			}
		}
		private bool ShouldSerializedefiniteTime()
		{
			return this.definiteTimeSpecified;
		}
		private void ResetdefiniteTime()
		{
			this.definiteTimeSpecified = false;
		}
		/// <summary>
		/// Uses tag 2, so it is independent of definiteTime; either one may be present without the
		/// other.
		/// </summary>
		private uint? _curDefiniteTime;
		[ProtoMember(2, IsRequired=false, Name="curDefiniteTime", DataFormat=DataFormat.TwosComplement)]
		public uint curDefiniteTime
		{
			get
			{
				uint? nullable = this._curDefiniteTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._curDefiniteTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool curDefiniteTimeSpecified
		{
			get
			{
				return this._curDefiniteTime.HasValue;
			}
			set
			{
				bool flag = value == !this._curDefiniteTime.HasValue;
				if (flag)
				{
					this._curDefiniteTime = (value ? new uint?(this.curDefiniteTime) : null);
				}
			}
		}
		private bool ShouldSerializecurDefiniteTime()
		{
			return this.curDefiniteTimeSpecified;
		}
		private void ResetcurDefiniteTime()
		{
			this.curDefiniteTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Sends one optional unsigned value; if it is never set, the request serializes to an empty
	/// body.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildGuardHomeSetDefiniteTimeReq")]
	public class CmdGuildGuardHomeSetDefiniteTimeReq : IExtensible
	{
		private uint? _definiteTime;
		[ProtoMember(1, IsRequired=false, Name="definiteTime", DataFormat=DataFormat.TwosComplement)]
		public uint definiteTime
		{
			get
			{
				uint? nullable = this._definiteTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._definiteTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool definiteTimeSpecified
		{
			get
			{
				return this._definiteTime.HasValue;
			}
			set
			{
				bool flag = value == !this._definiteTime.HasValue;
				if (flag)
				{
					this._definiteTime = (value ? new uint?(this.definiteTime) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this by name and writes tag 1 only when a value is present.
		/// </summary>
		private bool ShouldSerializedefiniteTime()
		{
			return this.definiteTimeSpecified;
		}
		private void ResetdefiniteTime()
		{
			this.definiteTimeSpecified = false;
		}
		/// <summary>
		/// Keeps fields from unknown tags so they are written back unchanged.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
