/*
 * Defines an optional wire message with the same six fields as the message above: floats at tags 1
 * and 2, unsigned integers at tags 3 to 5, and a flag at tag 6. A nullable backing slot per field
 * records whether it was set or read, and the getter falls back to 0 or false when it is null.
 * ShouldSerialize, Specified and Reset for each field all act on that one slot, so they always
 * agree about presence.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable, ProtoContract(Name="DtoSkillDownDraftEffect")]
	public class DtoSkillDownDraftEffect : IExtensible
	{
		/// <summary>
		/// Reading a message that lacks tag 1 leaves this null, and posx then reads as 0.
		/// </summary>
		private float? _posx;
		private float? _posy;
		private uint? _hardTime;
		private uint? _moveTime;
		private uint? _showTime;
		private bool? _backAct;
		private IExtension extensionObject;

		/// <summary>
		/// The float goes out as a 4-byte fixed32 value, whatever its size.
		/// </summary>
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

		[XmlIgnore, Browsable(false)]
		public bool posxSpecified
		{
			get
			{
				return this._posx.HasValue;
			}
			set
			{
				// Trace with _posx at 3.5 and value false: (3.5 == null) is false, it equals
				// value, so the field becomes null. With value true, nothing changes.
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

		/// <summary>
		/// This clears presence only; a later read of posx gives 0.
		/// </summary>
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

		[Browsable(false), XmlIgnore]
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
		/// This is a varint-encoded uint at tag 3. A stored 0 is still written while
		/// hardTimeSpecified is true.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="hardTime", DataFormat=DataFormat.TwosComplement)]
		public uint hardTime
		{
			get
			{
				return (uint)(this._hardTime ?? 0u);
			}
			set
			{
				this._hardTime = value;
			}
		}

		[Browsable(false), XmlIgnore]
		public bool hardTimeSpecified
		{
			get
			{
				return this._hardTime.HasValue;
			}
			set
			{
				if (value == (this._hardTime == null))
				{
					this._hardTime = (value ? new uint?(this.hardTime) : null);
				}
			}
		}

		private bool ShouldSerializehardTime()
		{
			return this.hardTimeSpecified;
		}

		private void ResethardTime()
		{
			this.hardTimeSpecified = false;
		}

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

		[XmlIgnore, Browsable(false)]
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
		/// The flag uses tag 6 here, while the message above puts it at tag 7. Each class must
		/// match its own peer schema.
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
		/// This hands the extension slot to Extensible by reference, so the store it creates stays
		/// on this object.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
