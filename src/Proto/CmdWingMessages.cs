/*
 * Five protobuf-net message contracts. Four carry a signed int id. Of those, one adds an unsigned
 * part, one adds a bool flag, and one adds a 64-bit role id and an unsigned level. The fifth
 * declares no fields. Every scalar sits in a nullable backing field whose getter falls back to 0
 * or false, and a Specified property reports and toggles whether it is set. Before writing a
 * field, the serializer consults the ShouldSerialize method of the same name. Each class keeps
 * wire fields it does not declare in an extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdWingActiveReq")]
	public class CmdWingActiveReq : IExtensible
	{
		/// <summary>
		/// id is signed and encoded with TwosComplement, so a negative value is sign-extended. id =
		/// -1 costs ten varint bytes after tag 0x08, while id = 1 costs one.
		/// </summary>
		private int? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				int? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				// The comparison is true only when the request changes presence. Example:
				// idSpecified = true on a fresh object stores 0 explicitly, so field 1 is then
				// written as 08 00.
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new int?(this.id) : null);
				}
			}
		}
		/// <summary>
		/// Returning false leaves field 1 out of the output entirely, which is how an unset id
		/// differs from id = 0.
		/// </summary>
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		/// <summary>
		/// Clears presence through the Specified setter, which sets _id back to null; the getter
		/// then reports 0 again.
		/// </summary>
		private void Resetid()
		{
			this.idSpecified = false;
		}
		private uint? _part;
		/// <summary>
		/// part is unsigned field 2 with tag byte 0x10; part = 3 is written as 10 03.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="part", DataFormat=DataFormat.TwosComplement)]
		public uint part
		{
			get
			{
				uint? nullable = this._part;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._part = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool partSpecified
		{
			get
			{
				return this._part.HasValue;
			}
			set
			{
				bool flag = value == !this._part.HasValue;
				// Same presence toggle as for id: turning it on stores 0, turning it off drops any
				// value, and a no-change request does nothing.
				if (flag)
				{
					this._part = (value ? new uint?(this.part) : null);
				}
			}
		}
		private bool ShouldSerializepart()
		{
			return this.partSpecified;
		}
		private void Resetpart()
		{
			this.partSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A single optional signed id in field 1, with the same encoding and presence rules as id in
	/// CmdWingActiveReq.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdWingAdvanceReq")]
	public class CmdWingAdvanceReq : IExtensible
	{
		private int? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				int? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new int?(this.id) : null);
				}
			}
		}
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			this.idSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields, so an instance serializes to zero bytes, and anything received for it is
	/// held only in the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdWingAdvanceRes")]
	public class CmdWingAdvanceRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdWingEnhanceReq")]
	public class CmdWingEnhanceReq : IExtensible
	{
		private int? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				int? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new int?(this.id) : null);
				}
			}
		}
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			this.idSpecified = false;
		}
		/// <summary>
		/// The bool is written as a varint 0 or 1 under tag 0x10. An unset flag is skipped
		/// entirely, while useTicket = false after an explicit set is written as 10 00.
		/// </summary>
		private bool? _useTicket;
		[ProtoMember(2, IsRequired=false, Name="useTicket", DataFormat=DataFormat.Default)]
		public bool useTicket
		{
			get
			{
				bool? nullable = this._useTicket;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._useTicket = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool useTicketSpecified
		{
			get
			{
				return this._useTicket.HasValue;
			}
			set
			{
				bool flag = value == !this._useTicket.HasValue;
				// Setting useTicketSpecified = true on an unset flag stores false explicitly, so
				// the field starts being written.
				if (flag)
				{
					this._useTicket = (value ? new bool?(this.useTicket) : null);
				}
			}
		}
		private bool ShouldSerializeuseTicket()
		{
			return this.useTicketSpecified;
		}
		private void ResetuseTicket()
		{
			this.useTicketSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdWingUpdateNtf")]
	public class CmdWingUpdateNtf : IExtensible
	{
		/// <summary>
		/// Written as an unsigned 64-bit varint under tag 0x08. Values up to 127 take one byte, and
		/// the largest ulong takes ten.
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
		/// Field 2 with tag 0x10; level = 0 counts as set only after an explicit assignment or a
		/// Specified toggle.
		/// </summary>
		private uint? _level;
		[ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public uint level
		{
			get
			{
				uint? nullable = this._level;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._level = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool levelSpecified
		{
			get
			{
				return this._level.HasValue;
			}
			set
			{
				bool flag = value == !this._level.HasValue;
				if (flag)
				{
					this._level = (value ? new uint?(this.level) : null);
				}
			}
		}
		private bool ShouldSerializelevel()
		{
			return this.levelSpecified;
		}
		private void Resetlevel()
		{
			this.levelSpecified = false;
		}
		private int? _id;
		/// <summary>
		/// Here id is field 3 with tag 0x18, not field 1 as in the other classes of this file, so
		/// readers must use the matching contract.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				int? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new int?(this.id) : null);
				}
			}
		}
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			this.idSpecified = false;
		}
		/// <summary>
		/// Keeps unknown fields from the wire so that a round trip through this class does not drop
		/// them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
