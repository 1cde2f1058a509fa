/*
 * Declares the PK request, response and notification messages as protobuf-net contracts.
 * CmdPKChangePKTypeReq carries one optional type field. CmdPKChangePKTypeRes has no fields, so it
 * encodes to zero bytes unless extension data was captured. The notifications carry optional
 * pkType, pkPoint, namecolor, type and roleId fields, each stored as a nullable with a Specified
 * flag, so a receiver can tell a field sent as 0 from one that was not sent. Each class keeps an
 * extension object that retains unknown tags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdPKChangePKTypeReq")]
	public class CmdPKChangePKTypeReq : IExtensible
	{
		/// <summary>
		/// Stays null until assigned or decoded, and the type getter maps that to 0. Read
		/// typeSpecified to learn whether a value was actually present.
		/// </summary>
		private uint? _type;
		[ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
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
				// Compares the requested flag with the inverse of HasValue. For example, value
				// true with _type null gives true == true, so the branch runs. Value true with
				// _type already 5 gives true == false, so the 5 is kept.
				bool flag = value == !this._type.HasValue;
				if (flag)
				{
					this._type = (value ? new uint?(this.type) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this through reflection because of its name, so renaming it breaks
		/// the link between the Specified flag and whether tag 1 is written.
		/// </summary>
		private bool ShouldSerializetype()
		{
			return this.typeSpecified;
		}
		private void Resettype()
		{
			this.typeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no members besides the extension slot, so an instance serialises to zero bytes unless
	/// unknown fields were captured during decoding.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPKChangePKTypeRes")]
	public class CmdPKChangePKTypeRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPKInfoNtf")]
	public class CmdPKInfoNtf : IExtensible
	{
		private uint? _pkType;
		/// <summary>
		/// Peers match fields by the tag number, not by the Name string, so tag 1 must stay unique
		/// within this message and unchanged.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="pkType", DataFormat=DataFormat.TwosComplement)]
		public uint pkType
		{
			get
			{
				uint? nullable = this._pkType;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pkType = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pkTypeSpecified
		{
			get
			{
				return this._pkType.HasValue;
			}
			set
			{
				bool flag = value == !this._pkType.HasValue;
				if (flag)
				{
					this._pkType = (value ? new uint?(this.pkType) : null);
				}
			}
		}
		private bool ShouldSerializepkType()
		{
			return this.pkTypeSpecified;
		}
		private void ResetpkType()
		{
			this.pkTypeSpecified = false;
		}
		/// <summary>
		/// Assigning 0 still sets this field, so pkPointSpecified turns true and tag 2 is written
		/// with value 0.
		/// </summary>
		private uint? _pkPoint;
		[ProtoMember(2, IsRequired=false, Name="pkPoint", DataFormat=DataFormat.TwosComplement)]
		public uint pkPoint
		{
			get
			{
				uint? nullable = this._pkPoint;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pkPoint = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pkPointSpecified
		{
			get
			{
				return this._pkPoint.HasValue;
			}
			set
			{
				bool flag = value == !this._pkPoint.HasValue;
				if (flag)
				{
					this._pkPoint = (value ? new uint?(this.pkPoint) : null);
				}
			}
		}
		private bool ShouldSerializepkPoint()
		{
			return this.pkPointSpecified;
		}
		private void ResetpkPoint()
		{
			this.pkPointSpecified = false;
		}
		private uint? _namecolor;
		/// <summary>
		/// namecolor is tag 3 here but tag 2 in CmdPKNameColorNtf. Tag numbers are scoped to each
		/// message, so the two fields are independent on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="namecolor", DataFormat=DataFormat.TwosComplement)]
		public uint namecolor
		{
			get
			{
				uint? nullable = this._namecolor;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._namecolor = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool namecolorSpecified
		{
			get
			{
				return this._namecolor.HasValue;
			}
			set
			{
				bool flag = value == !this._namecolor.HasValue;
				if (flag)
				{
					this._namecolor = (value ? new uint?(this.namecolor) : null);
				}
			}
		}
		private bool ShouldSerializenamecolor()
		{
			return this.namecolorSpecified;
		}
		private void Resetnamecolor()
		{
			// Clears namecolor back to null, so the field is no longer written and the getter
			// reads 0.
			this.namecolorSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPKNameColorNtf")]
	public class CmdPKNameColorNtf : IExtensible
	{
		/// <summary>
		/// A 64-bit value held as ulong?. As a varint it takes up to ten bytes, reaching ten once
		/// the value is at or above 2^63.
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
					// An absent roleId reads as 0uL, which callers cannot tell apart from a real
					// value of 0 without checking roleIdSpecified.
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
		private uint? _namecolor;
		[ProtoMember(2, IsRequired=false, Name="namecolor", DataFormat=DataFormat.TwosComplement)]
		public uint namecolor
		{
			get
			{
				uint? nullable = this._namecolor;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._namecolor = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool namecolorSpecified
		{
			get
			{
				return this._namecolor.HasValue;
			}
			set
			{
				bool flag = value == !this._namecolor.HasValue;
				if (flag)
				{
					this._namecolor = (value ? new uint?(this.namecolor) : null);
				}
			}
		}
		private bool ShouldSerializenamecolor()
		{
			return this.namecolorSpecified;
		}
		private void Resetnamecolor()
		{
			this.namecolorSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPKPKTypeNtf")]
	public class CmdPKPKTypeNtf : IExtensible
	{
		/// <summary>
		/// Same layout as CmdPKNameColorNtf: roleId at tag 1, then a uint at tag 2, except that
		/// here the second field is named type.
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
				// Only a change of presence enters the branch. Clearing the flag drops the stored
				// type, and setting it on an absent field stores 0.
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPKPointNtf")]
	public class CmdPKPointNtf : IExtensible
	{
		/// <summary>
		/// pkPoint is tag 1 here but tag 2 in CmdPKInfoNtf, so copying between the two messages
		/// must go through the properties, not through raw bytes.
		/// </summary>
		private uint? _pkPoint;
		[ProtoMember(1, IsRequired=false, Name="pkPoint", DataFormat=DataFormat.TwosComplement)]
		public uint pkPoint
		{
			get
			{
				uint? nullable = this._pkPoint;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pkPoint = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pkPointSpecified
		{
			get
			{
				return this._pkPoint.HasValue;
			}
			set
			{
				bool flag = value == !this._pkPoint.HasValue;
				if (flag)
				{
					this._pkPoint = (value ? new uint?(this.pkPoint) : null);
				}
			}
		}
		private bool ShouldSerializepkPoint()
		{
			return this.pkPointSpecified;
		}
		private void ResetpkPoint()
		{
			this.pkPointSpecified = false;
		}
		/// <summary>
		/// Starts null and stays null unless GetExtensionObject is called with createIfMissing true
		/// or the decoder stores unknown fields.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
