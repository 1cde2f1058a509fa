/*
 * Three protobuf-net contracts: CmdPetLearnNewSkillReq with optional itemId (ulong), petId and pos
 * (uint); CmdPetLearnNewSkillRes with no declared fields; and CmdPetUpdateLevelNtf with optional
 * id, exp and level. Every scalar uses the same presence pattern: a nullable backing field, a
 * getter that reads null as 0, a Specified property that reports and toggles presence, and private
 * ShouldSerialize/Reset hooks that protobuf-net finds by name. Each class keeps an IExtension so
 * undeclared fields are not lost on a read-write round trip.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdPetLearnNewSkillReq")]
	public class CmdPetLearnNewSkillReq : IExtensible
	{
		/// <summary>
		/// Null until assigned. Reading an unset itemId yields 0uL, so test itemIdSpecified rather
		/// than comparing with zero.
		/// </summary>
		private ulong? _itemId;
		[ProtoMember(1, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public ulong itemId
		{
			get
			{
				ulong? nullable = this._itemId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool itemIdSpecified
		{
			get
			{
				return this._itemId.HasValue;
			}
			set
			{
				// Trace: itemId never set, then itemIdSpecified = true, so (true == !false) holds
				// and _itemId becomes the getter's 0uL. A 0 now goes on the wire.
				bool flag = value == !this._itemId.HasValue;
				if (flag)
				{
					this._itemId = (value ? new ulong?(this.itemId) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this by name before writing field 1; an explicitly stored 0 still
		/// returns true and is written.
		/// </summary>
		private bool ShouldSerializeitemId()
		{
			return this.itemIdSpecified;
		}
		private void ResetitemId()
		{
			this.itemIdSpecified = false;
		}
		private uint? _petId;
		/// <summary>
		/// For uint, TwosComplement is the ordinary unsigned varint: petId 300 takes two bytes.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="petId", DataFormat=DataFormat.TwosComplement)]
		public uint petId
		{
			get
			{
				uint? nullable = this._petId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._petId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool petIdSpecified
		{
			get
			{
				return this._petId.HasValue;
			}
			set
			{
				bool flag = value == !this._petId.HasValue;
				if (flag)
				{
					this._petId = (value ? new uint?(this.petId) : null);
				}
			}
		}
		private bool ShouldSerializepetId()
		{
			return this.petIdSpecified;
		}
		/// <summary>
		/// Routes through petIdSpecified, so it is a no-op when the field is already absent.
		/// </summary>
		private void ResetpetId()
		{
			this.petIdSpecified = false;
		}
		private uint? _pos;
		[ProtoMember(3, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
		public uint pos
		{
			get
			{
				uint? nullable = this._pos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool posSpecified
		{
			get
			{
				return this._pos.HasValue;
			}
			set
			{
				bool flag = value == !this._pos.HasValue;
				if (flag)
				{
					this._pos = (value ? new uint?(this.pos) : null);
				}
			}
		}
		private bool ShouldSerializepos()
		{
			return this.posSpecified;
		}
		private void Resetpos()
		{
			this.posSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields: a fresh instance serializes to an empty payload, and whatever fields
	/// arrive are held only in the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdPetLearnNewSkillRes")]
	public class CmdPetLearnNewSkillRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdPetUpdateLevelNtf")]
	public class CmdPetUpdateLevelNtf : IExtensible
	{
		/// <summary>
		/// Field layout: id 1 (uint), exp 2 (ulong), level 3 (uint); each is optional and
		/// independent of the others.
		/// </summary>
		private uint? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public uint id
		{
			get
			{
				uint? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new uint?(value);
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
					this._id = (value ? new uint?(this.id) : null);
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
		private ulong? _exp;
		/// <summary>
		/// exp is a full 64-bit value, and a varint carries seven bits per byte, so 5,000,000,000
		/// needs five bytes.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public ulong exp
		{
			get
			{
				ulong? nullable = this._exp;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._exp = new ulong?(value);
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
				// Trace: exp holds a value, then expSpecified = false, so (false == !true) holds,
				// _exp is nulled and field 2 is dropped from the next write.
				bool flag = value == !this._exp.HasValue;
				if (flag)
				{
					this._exp = (value ? new ulong?(this.exp) : null);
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
		private uint? _level;
		[ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
