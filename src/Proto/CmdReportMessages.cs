/*
 * Declares two protobuf-net message contracts: a request with three optional fields (an unsigned
 * 64-bit number, an unsigned 32-bit number and a byte array) and a response with none. Optional
 * scalars live in nullable fields so an unset value can be told apart from zero. The Specified,
 * ShouldSerialize and Reset members built on them decide whether each field is written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdReportRoleReq")]
	public class CmdReportRoleReq : IExtensible
	{
		/// <summary>
		/// Null means field 1 is absent and is skipped on write; an explicitly set 0 is kept and
		/// written.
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
				// Changes state only when asked for the opposite of the current one. With _roleId
				// null, setting true stores the getter's 0 so field 1 will be written; setting
				// false on a set value clears it.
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
		private uint? _type;
		[ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public uint type
		{
			get
			{
				uint? nullable = this._type;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._type = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool typeSpecified
		{
			get
			{
				return this._type.HasValue;
			}
			set
			{
				bool flag = value == !this._type.HasValue;
				if (flag)
				{
					this._type = (value ? new uint?(this.type) : null);
				}
			}
		}
		private bool ShouldSerializetype()
		{
			return this.typeSpecified;
		}
		private void Resettype()
		{
			this.typeSpecified = false;
		}
		private byte[] _context;
		[ProtoMember(3, IsRequired=false, Name="context", DataFormat=DataFormat.Default)]
		public byte[] context
		{
			get
			{
				return this._context;
			}
			set
			{
				this._context = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool contextSpecified
		{
			get
			{
				return this._context != null;
			}
			set
			{
				// Presence here means a non-null reference, so an empty array still counts as
				// specified; setting false drops the array.
				bool flag = value == (this._context == null);
				if (flag)
				{
					this._context = (value ? this.context : null);
				}
			}
		}
		private bool ShouldSerializecontext()
		{
			return this.contextSpecified;
		}
		private void Resetcontext()
		{
			this.contextSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no declared fields, so an encoded instance carries only whatever unknown fields were
	/// kept in the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdReportRoleRes")]
	public class CmdReportRoleRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
