/*
 * Declares CmdSevenAchieveGetReq and CmdSevenAchieveGetRes, two protobuf-net messages of identical
 * shape: optional uint day at field 1 and optional uint type at field 2. Because the shapes match,
 * the bytes of either parse as the other. Each optional value sits in a nullable field that its
 * getter, setter, Specified property, ShouldSerialize method and Reset method all read or change.
 * The serializer writes a value only after something has set it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdSevenAchieveGetReq")]
	public class CmdSevenAchieveGetReq : IExtensible
	{
		/// <summary>
		/// Null means day was never set. The getter still returns 0 then, so only daySpecified
		/// tells a missing day from day 0.
		/// </summary>
		private uint? _day;
		[ProtoMember(1, IsRequired=false, Name="day", DataFormat=DataFormat.TwosComplement)]
		public uint day
		{
			get
			{
				uint? nullable = this._day;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				// Any assignment, 0 included, marks the field set. So day = 0 is sent, while an
				// untouched day is left out.
				this._day = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool daySpecified
		{
			get
			{
				return this._day.HasValue;
			}
			set
			{
				bool flag = value == !this._day.HasValue;
				if (flag)
				{
					this._day = (value ? new uint?(this.day) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds ShouldSerializeday and Resetday by name through reflection, so
		/// renaming either one breaks that link, even though nothing in this class calls them.
		/// </summary>
		private bool ShouldSerializeday()
		{
			return this.daySpecified;
		}
		private void Resetday()
		{
			this.daySpecified = false;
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
					// Turning typeSpecified on keeps the getter's current result. That result is 0
					// when type was unset, so the flag alone sends type as 0.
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

	[Serializable, ProtoContract(Name="CmdSevenAchieveGetRes")]
	public class CmdSevenAchieveGetRes : IExtensible
	{
		private uint? _day;
		[ProtoMember(1, IsRequired=false, Name="day", DataFormat=DataFormat.TwosComplement)]
		public uint day
		{
			get
			{
				uint? nullable = this._day;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._day = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool daySpecified
		{
			get
			{
				return this._day.HasValue;
			}
			set
			{
				bool flag = value == !this._day.HasValue;
				if (flag)
				{
					this._day = (value ? new uint?(this.day) : null);
				}
			}
		}
		private bool ShouldSerializeday()
		{
			return this.daySpecified;
		}
		private void Resetday()
		{
			this.daySpecified = false;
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
				// Setting typeSpecified to the state it already has does nothing, so a stored type
				// survives a second true.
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
}
