/*
 * Four protobuf-net message contracts. CmdHolyVesselDataReq has no fields. CmdHolyVesselDataNtf,
 * CmdHolyVesselDataRes and CmdHolyVesselSwallowRes each carry the same two optional signed ints,
 * level as field 1 and exp as field 2. Each int sits in a nullable backing field, so an unset
 * value is left off the wire yet reads as 0. The Specified, ShouldSerialize and Reset members let
 * the serializer and callers test or clear that state, and each class keeps an extension object
 * for undeclared fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// This has the same wire layout as CmdHolyVesselDataRes and CmdHolyVesselSwallowRes, so bytes
	/// written by one parse as another. Only the contract name differs.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHolyVesselDataNtf")]
	public class CmdHolyVesselDataNtf : IExtensible
	{
		/// <summary>
		/// Null marks level as unset. The getter then returns 0, and field 1 is left out when
		/// writing.
		/// </summary>
		private int? _level;
		/// <summary>
		/// level 3 costs two bytes, tag 08 then 03. A negative level under TwosComplement costs ten
		/// bytes after the tag, for example -1.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				int? nullable = this._level;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._level = new int?(value);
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
				// Acts only when the requested state differs from HasValue. Setting true on an
				// unset level stores 0, and setting false on a set level clears it.
				bool flag = value == !this._level.HasValue;
				if (flag)
				{
					this._level = (value ? new int?(this.level) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this by name before writing field 1 and skips the field when it
		/// returns false.
		/// </summary>
		private bool ShouldSerializelevel()
		{
			return this.levelSpecified;
		}
		/// <summary>
		/// Goes through levelSpecified, so after a reset level reads 0 and is omitted.
		/// </summary>
		private void Resetlevel()
		{
			this.levelSpecified = false;
		}
		/// <summary>
		/// Field 2, tag byte 10, keeps the same distinction between unset and zero as level.
		/// </summary>
		private int? _exp;
		[ProtoMember(2, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public int exp
		{
			get
			{
				int? nullable = this._exp;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._exp = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool expSpecified
		{
			get
			{
				return this._exp.HasValue;
			}
			set
			{
				bool flag = value == !this._exp.HasValue;
				if (flag)
				{
					// Enabling presence on an unset exp stores 0, which will then be sent
					// explicitly.
					this._exp = (value ? new int?(this.exp) : null);
				}
			}
		}
		private bool ShouldSerializeexp()
		{
			return this.expSpecified;
		}
		private void Resetexp()
		{
			this.expSpecified = false;
		}
		/// <summary>
		/// Collects fields this contract does not declare, so they can be carried through a later
		/// write.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields, so it encodes to zero bytes apart from any undeclared fields kept in its
	/// extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdHolyVesselDataReq")]
	public class CmdHolyVesselDataReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdHolyVesselDataRes")]
	public class CmdHolyVesselDataRes : IExtensible
	{
		/// <summary>
		/// Assigning any value, 0 included, makes level present on the wire.
		/// </summary>
		private int? _level;
		[ProtoMember(1, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				int? nullable = this._level;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._level = new int?(value);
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
					this._level = (value ? new int?(this.level) : null);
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
		/// <summary>
		/// exp is signed, so a negative value round-trips but costs ten varint bytes.
		/// </summary>
		private int? _exp;
		[ProtoMember(2, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public int exp
		{
			get
			{
				int? nullable = this._exp;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._exp = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool expSpecified
		{
			get
			{
				return this._exp.HasValue;
			}
			set
			{
				bool flag = value == !this._exp.HasValue;
				// The guard fires only on a change of presence, so setting true twice keeps the
				// first stored exp.
				if (flag)
				{
					this._exp = (value ? new int?(this.exp) : null);
				}
			}
		}
		private bool ShouldSerializeexp()
		{
			return this.expSpecified;
		}
		private void Resetexp()
		{
			this.expSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdHolyVesselSwallowRes")]
	public class CmdHolyVesselSwallowRes : IExtensible
	{
		/// <summary>
		/// level and exp here use the same numbers and formats as in CmdHolyVesselDataRes.
		/// </summary>
		private int? _level;
		[ProtoMember(1, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				int? nullable = this._level;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._level = new int?(value);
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
					this._level = (value ? new int?(this.level) : null);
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
		private int? _exp;
		[ProtoMember(2, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public int exp
		{
			get
			{
				int? nullable = this._exp;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._exp = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool expSpecified
		{
			get
			{
				return this._exp.HasValue;
			}
			set
			{
				bool flag = value == !this._exp.HasValue;
				if (flag)
				{
					// Turning presence on for an unset exp stores 0. Turning it off discards the
					// value.
					this._exp = (value ? new int?(this.exp) : null);
				}
			}
		}
		private bool ShouldSerializeexp()
		{
			return this.expSpecified;
		}
		private void Resetexp()
		{
			this.expSpecified = false;
		}
		/// <summary>
		/// Keeps fields this contract does not declare, so they are written back out if the
		/// instance is serialized again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
