/*
 * Describes the protobuf-net message "ItemAttr", made of three optional unsigned fields: type,
 * value and attrLevel. Each field sits in a nullable backing field. Its getter returns 0 when
 * unset, its setter marks it present, and its XxxSpecified, ShouldSerializeXxx and ResetXxx
 * members report or clear that presence. Unrecognised wire fields are kept in the extension object
 * for round-tripping.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
	[Serializable]
	[ProtoContract(Name = "ItemAttr")]
	public class ItemAttr : IExtensible
	{
		private uint? _type;

		private uint? _value;

		private uint? _attrLevel;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
		public uint type
		{
			get
			{
				return this._type ?? 0u;
			}
			set
			{
				this._type = new uint?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool typeSpecified
		{
			get
			{
				return this._type != null;
			}
			set
			{
				bool flag = value == (this._type == null);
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

		/// <summary>
		/// Inside this property's setter, the bare word value is the setter's parameter. In
		/// valueSpecified's setter, value is the bool parameter and this.value is this property, so
		/// the this. prefix must stay.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "value", DataFormat = DataFormat.TwosComplement)]
		public uint value
		{
			get
			{
				return this._value ?? 0u;
			}
			set
			{
				this._value = new uint?(value);
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool valueSpecified
		{
			get
			{
				return this._value != null;
			}
			set
			{
				bool flag = value == (this._value == null);
				if (flag)
				{
					this._value = (value ? new uint?(this.value) : null);
				}
			}
		}

		private bool ShouldSerializevalue()
		{
			return this.valueSpecified;
		}

		private void Resetvalue()
		{
			this.valueSpecified = false;
		}

		/// <summary>
		/// Tag 5 follows tag 2. The field numbers, not the declaration order, decide how data
		/// already stored is read, so changing any of them breaks existing data.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "attrLevel", DataFormat = DataFormat.TwosComplement)]
		public uint attrLevel
		{
			get
			{
				return this._attrLevel ?? 0u;
			}
			set
			{
				this._attrLevel = new uint?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool attrLevelSpecified
		{
			get
			{
				return this._attrLevel != null;
			}
			set
			{
				bool flag = value == (this._attrLevel == null);
				if (flag)
				{
					this._attrLevel = (value ? new uint?(this.attrLevel) : null);
				}
			}
		}

		private bool ShouldSerializeattrLevel()
		{
			return this.attrLevelSpecified;
		}

		private void ResetattrLevel()
		{
			this.attrLevelSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
