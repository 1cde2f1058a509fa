/*
 * Defines protobuf-net contracts for relive messages: a data notification with three optional
 * unsigned counters, a death notification carrying a role id, a request carrying a relive type,
 * and a response carrying a role id and a ticket count. Each scalar uses a nullable backing field,
 * so unset and zero differ on the wire even though both read back as 0. Each class implements
 * IExtensible, which keeps fields it does not declare for re-serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdReliveDataNtf")]
	public class CmdReliveDataNtf : IExtensible
	{
		/// <summary>
		/// Null means tag 1 was neither set nor received. The getter then reports 0.
		/// </summary>
		private uint? _reliveTimes;
		/// <summary>
		/// For uint, TwosComplement is an ordinary varint. For example, 300 is written as two
		/// bytes, and 0 is still written once reliveTimesSpecified is true.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="reliveTimes", DataFormat=DataFormat.TwosComplement)]
		public uint reliveTimes
		{
			get
			{
				uint? nullable = this._reliveTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._reliveTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool reliveTimesSpecified
		{
			get
			{
				return this._reliveTimes.HasValue;
			}
			set
			{
				// The setter changes storage only when value differs from the current presence.
				// Turning it on with nothing stored pins the default 0, so the field is then
				// serialized explicitly.
				bool flag = value == !this._reliveTimes.HasValue;
				if (flag)
				{
					this._reliveTimes = (value ? new uint?(this.reliveTimes) : null);
				}
			}
		}
		private bool ShouldSerializereliveTimes()
		{
			return this.reliveTimesSpecified;
		}
		private void ResetreliveTimes()
		{
			this.reliveTimesSpecified = false;
		}
		/// <summary>
		/// freeReliveTimes at tag 2 and freeReliveTime at tag 3 are separate members whose names
		/// differ by one letter. Assigning to the wrong one puts the value under the other tag.
		/// </summary>
		private uint? _freeReliveTimes;
		[ProtoMember(2, IsRequired=false, Name="freeReliveTimes", DataFormat=DataFormat.TwosComplement)]
		public uint freeReliveTimes
		{
			get
			{
				uint? nullable = this._freeReliveTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._freeReliveTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool freeReliveTimesSpecified
		{
			get
			{
				return this._freeReliveTimes.HasValue;
			}
			set
			{
				bool flag = value == !this._freeReliveTimes.HasValue;
				if (flag)
				{
					this._freeReliveTimes = (value ? new uint?(this.freeReliveTimes) : null);
				}
			}
		}
		private bool ShouldSerializefreeReliveTimes()
		{
			return this.freeReliveTimesSpecified;
		}
		private void ResetfreeReliveTimes()
		{
			this.freeReliveTimesSpecified = false;
		}
		/// <summary>
		/// Tag 3 is independent of tags 1 and 2. Any subset of the three may be present in one
		/// message.
		/// </summary>
		private uint? _freeReliveTime;
		[ProtoMember(3, IsRequired=false, Name="freeReliveTime", DataFormat=DataFormat.TwosComplement)]
		public uint freeReliveTime
		{
			get
			{
				uint? nullable = this._freeReliveTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._freeReliveTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool freeReliveTimeSpecified
		{
			get
			{
				return this._freeReliveTime.HasValue;
			}
			set
			{
				bool flag = value == !this._freeReliveTime.HasValue;
				if (flag)
				{
					this._freeReliveTime = (value ? new uint?(this.freeReliveTime) : null);
				}
			}
		}
		private bool ShouldSerializefreeReliveTime()
		{
			return this.freeReliveTimeSpecified;
		}
		private void ResetfreeReliveTime()
		{
			this.freeReliveTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdReliveDeadNtf")]
	public class CmdReliveDeadNtf : IExtensible
	{
		/// <summary>
		/// roleId here is a 32-bit unsigned value at tag 1.
		/// </summary>
		private uint? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public uint roleId
		{
			get
			{
				uint? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new uint?(value);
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
				if (flag)
				{
					this._roleId = (value ? new uint?(this.roleId) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdReliveReq")]
	public class CmdReliveReq : IExtensible
	{
		/// <summary>
		/// The request body is just this optional value. An unset reliveType is omitted, and a
		/// reader sees 0.
		/// </summary>
		private uint? _reliveType;
		[ProtoMember(1, IsRequired=false, Name="reliveType", DataFormat=DataFormat.TwosComplement)]
		public uint reliveType
		{
			get
			{
				uint? nullable = this._reliveType;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._reliveType = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool reliveTypeSpecified
		{
			get
			{
				return this._reliveType.HasValue;
			}
			set
			{
				bool flag = value == !this._reliveType.HasValue;
				if (flag)
				{
					this._reliveType = (value ? new uint?(this.reliveType) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this by name. When it returns false, tag 1 is absent from the encoded
		/// request.
		/// </summary>
		private bool ShouldSerializereliveType()
		{
			return this.reliveTypeSpecified;
		}
		private void ResetreliveType()
		{
			this.reliveTypeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdReliveRes")]
	public class CmdReliveRes : IExtensible
	{
		/// <summary>
		/// In CmdReliveRes roleId is ulong, while CmdReliveDeadNtf declares roleId as uint. Each
		/// class reads its own tag 1 at its own width.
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
		/// Tag 2 of the response. It is written only when useTicketNumSpecified is true, so a
		/// response may carry roleId alone.
		/// </summary>
		private uint? _useTicketNum;
		[ProtoMember(2, IsRequired=false, Name="useTicketNum", DataFormat=DataFormat.TwosComplement)]
		public uint useTicketNum
		{
			get
			{
				uint? nullable = this._useTicketNum;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._useTicketNum = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool useTicketNumSpecified
		{
			get
			{
				return this._useTicketNum.HasValue;
			}
			set
			{
				bool flag = value == !this._useTicketNum.HasValue;
				if (flag)
				{
					// Example: if useTicketNum was never set, setting useTicketNumSpecified to
					// true stores 0. The response then carries tag 2 with value 0 instead of
					// omitting it.
					this._useTicketNum = (value ? new uint?(this.useTicketNum) : null);
				}
			}
		}
		private bool ShouldSerializeuseTicketNum()
		{
			return this.useTicketNumSpecified;
		}
		/// <summary>
		/// Clears useTicketNum back to null through the Specified setter. The getter then returns 0
		/// and tag 2 is dropped from output.
		/// </summary>
		private void ResetuseTicketNum()
		{
			this.useTicketNumSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
