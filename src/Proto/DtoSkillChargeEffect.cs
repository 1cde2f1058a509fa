/*
 * Holds an optional wire message of two floats, three unsigned integers and a flag for
 * protobuf-net. Each value sits in a nullable slot, so an absent field can be told apart from a
 * written zero, and its getter returns 0 or false while absent. The serializer writes only present
 * fields through the ShouldSerialize methods. Specified reads or toggles presence, and Reset
 * clears it through Specified. Tags the message does not define are kept in the extension object.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable, ProtoContract(Name="DtoSkillChargeEffect")]
	public class DtoSkillChargeEffect : IExtensible
	{
		/// <summary>
		/// Null means the field was never set or was cleared. Any assignment, even 0, makes it
		/// present, so it gets written.
		/// </summary>
		private float? _posx;
		private float? _posy;
		private uint? _hardTime;
		private uint? _moveTime;
		private uint? _showTime;
		private bool? _backAct;
		private IExtension extensionObject;

		/// <summary>
		/// FixedSize writes the float as a 4-byte fixed32 value. Tag 1 must match the peer's
		/// schema.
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

		/// <summary>
		/// Setting true on an absent field stores the getter's default, so posx becomes present
		/// with 0. Setting false drops it to null.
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
				// This is true only when the requested state differs from the current one, for
				// example value true while _posx is null. A matching request changes nothing.
				if (value == (this._posx == null))
				{
					this._posx = (value ? new float?(this.posx) : null);
				}
			}
		}

		/// <summary>
		/// protobuf-net finds this method by its name pattern and skips tag 1 when it returns
		/// false.
		/// </summary>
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
		/// TwosComplement encodes the uint as a varint, so small values take fewer bytes than large
		/// ones.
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

		[XmlIgnore, Browsable(false)]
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
		/// Tag 7 is used here and the message has no tag 6. Changing the number would stop stored
		/// or sent data from decoding into this field.
		/// </summary>
		[ProtoMember(7, IsRequired=false, Name="backAct", DataFormat=DataFormat.Default)]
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
		/// The extension store is built only on a request with createIfMissing true. Otherwise a
		/// message that never saw unknown tags carries none.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
