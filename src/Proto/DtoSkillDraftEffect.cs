/*
 * Defines an optional wire message of two fixed32 floats, two varint unsigned integers and a flag,
 * at tags 1, 2, 4, 5 and 6. Every field keeps a nullable slot. A set value marks the field present
 * and gets written, while an unset one reads back as 0 or false and is left out. Presence is read
 * or toggled through the Specified properties, which the ShouldSerialize and Reset methods call.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable, ProtoContract(Name="DtoSkillDraftEffect")]
	public class DtoSkillDraftEffect : IExtensible
	{
		/// <summary>
		/// Null marks the field absent, so the getter yields 0 and the field is not serialized.
		/// </summary>
		private float? _posx;
		private float? _posy;
		private uint? _moveTime;
		private uint? _showTime;
		private bool? _backAct;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="posx", DataFormat=DataFormat.FixedSize)]
		public float posx
		{
			get
			{
				return this._posx ?? 0f;
			}
			set
			{
				this._posx = value;
			}
		}

		/// <summary>
		/// XmlIgnore keeps this flag out of XML output, and Browsable(false) hides it from property
		/// grids. Only the value property is shown.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public bool posxSpecified
		{
			get
			{
				return this._posx.HasValue;
			}
			set
			{
				// This runs only on a real change. Setting true on an absent field stores 0, and
				// setting false on a present field discards its value.
				if (value == (this._posx == null))
				{
					this._posx = (value ? new float?(this.posx) : null);
				}
			}
		}

		private bool ShouldSerializeposx()
		{
			return this.posxSpecified;
		}

		private void Resetposx()
		{
			this.posxSpecified = false;
		}

		[ProtoMember(2, IsRequired=false, Name="posy", DataFormat=DataFormat.FixedSize)]
		public float posy
		{
			get
			{
				return this._posy ?? 0f;
			}
			set
			{
				this._posy = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool posySpecified
		{
			get
			{
				return this._posy.HasValue;
			}
			set
			{
				if (value == (this._posy == null))
				{
					this._posy = (value ? new float?(this.posy) : null);
				}
			}
		}

		private bool ShouldSerializeposy()
		{
			return this.posySpecified;
		}

		private void Resetposy()
		{
			this.posySpecified = false;
		}

		/// <summary>
		/// moveTime takes tag 4 and no tag 3 is declared in this message. The number must not shift
		/// to 3, or it would no longer match the data that others write.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="moveTime", DataFormat=DataFormat.TwosComplement)]
		public uint moveTime
		{
			get
			{
				return (uint)(this._moveTime ?? 0u);
			}
			set
			{
				this._moveTime = value;
			}
		}

		[Browsable(false), XmlIgnore]
		public bool moveTimeSpecified
		{
			get
			{
				return this._moveTime.HasValue;
			}
			set
			{
				if (value == (this._moveTime == null))
				{
					this._moveTime = (value ? new uint?(this.moveTime) : null);
				}
			}
		}

		/// <summary>
		/// The serializer omits tag 4 when this returns false, so an unset moveTime never reaches
		/// the wire.
		/// </summary>
		private bool ShouldSerializemoveTime()
		{
			return this.moveTimeSpecified;
		}

		private void ResetmoveTime()
		{
			this.moveTimeSpecified = false;
		}

		[ProtoMember(5, IsRequired=false, Name="showTime", DataFormat=DataFormat.TwosComplement)]
		public uint showTime
		{
			get
			{
				return (uint)(this._showTime ?? 0u);
			}
			set
			{
				this._showTime = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool showTimeSpecified
		{
			get
			{
				return this._showTime.HasValue;
			}
			set
			{
				if (value == (this._showTime == null))
				{
					this._showTime = (value ? new uint?(this.showTime) : null);
				}
			}
		}

		private bool ShouldSerializeshowTime()
		{
			return this.showTimeSpecified;
		}

		private void ResetshowTime()
		{
			this.showTimeSpecified = false;
		}

		/// <summary>
		/// The bool is written as a varint at tag 6, and only while backActSpecified is true.
		/// </summary>
		[ProtoMember(6, IsRequired=false, Name="backAct", DataFormat=DataFormat.Default)]
		public bool backAct
		{
			get
			{
				return this._backAct ?? false;
			}
			set
			{
				this._backAct = value;
			}
		}

		[Browsable(false), XmlIgnore]
		public bool backActSpecified
		{
			get
			{
				return this._backAct.HasValue;
			}
			set
			{
				if (value == (this._backAct == null))
				{
					this._backAct = (value ? new bool?(this.backAct) : null);
				}
			}
		}

		private bool ShouldSerializebackAct()
		{
			return this.backActSpecified;
		}

		private void ResetbackAct()
		{
			this.backActSpecified = false;
		}

		/// <summary>
		/// Tags that are unknown to this class are kept here on read and can be written back on
		/// output.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
