/*
 * Defines an optional wire message with seven fields on tags 1 to 7 in order: two varint unsigned
 * integers, three fixed32 floats, one more unsigned integer and a flag. Each field's presence
 * lives in its own nullable slot. The getter turns an absent field into 0 or false, and the setter
 * marks it present. ShouldSerialize reports presence so protobuf-net writes only the set fields,
 * and Reset clears presence through the Specified setter. An extension object keeps any tags this
 * class does not declare.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable, ProtoContract(Name="DtoSkillSummonEffect")]
	public class DtoSkillSummonEffect : IExtensible
	{
		/// <summary>
		/// The slot is null until summonId is assigned or read from tag 1. Until then summonId
		/// reads as 0, the same as a stored 0.
		/// </summary>
		private uint? _summonId;
		private uint? _confId;
		private float? _summonPosX;
		private float? _summonPosY;
		private float? _summonAngle;
		private uint? _showTime;
		private bool? _backAct;
		private IExtension extensionObject;

		/// <summary>
		/// This uint goes on the wire as a varint at tag 1.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="summonId", DataFormat=DataFormat.TwosComplement)]
		public uint summonId
		{
			get
			{
				return (uint)(this._summonId ?? 0u);
			}
			set
			{
				this._summonId = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool summonIdSpecified
		{
			get
			{
				return this._summonId.HasValue;
			}
			set
			{
				// Example: with _summonId null and value true, (null == null) is true and equals
				// value, so the field becomes present holding 0. With value false, nothing
				// changes.
				if (value == (this._summonId == null))
				{
					this._summonId = (value ? new uint?(this.summonId) : null);
				}
			}
		}

		private bool ShouldSerializesummonId()
		{
			return this.summonIdSpecified;
		}

		/// <summary>
		/// Routing through the Specified setter means an absent field stays untouched and a present
		/// one is nulled.
		/// </summary>
		private void ResetsummonId()
		{
			this.summonIdSpecified = false;
		}

		[ProtoMember(2, IsRequired=false, Name="confId", DataFormat=DataFormat.TwosComplement)]
		public uint confId
		{
			get
			{
				return (uint)(this._confId ?? 0u);
			}
			set
			{
				this._confId = value;
			}
		}

		[Browsable(false), XmlIgnore]
		public bool confIdSpecified
		{
			get
			{
				return this._confId.HasValue;
			}
			set
			{
				if (value == (this._confId == null))
				{
					this._confId = (value ? new uint?(this.confId) : null);
				}
			}
		}

		private bool ShouldSerializeconfId()
		{
			return this.confIdSpecified;
		}

		private void ResetconfId()
		{
			this.confIdSpecified = false;
		}

		/// <summary>
		/// summonPosX, summonPosY and summonAngle are each written as a 4-byte fixed32 float at
		/// tags 3, 4 and 5.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="summonPosX", DataFormat=DataFormat.FixedSize)]
		public float summonPosX
		{
			get
			{
				return this._summonPosX ?? 0f;
			}
			set
			{
				this._summonPosX = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool summonPosXSpecified
		{
			get
			{
				return this._summonPosX.HasValue;
			}
			set
			{
				// Turning presence on reuses the getter, which gives 0 here because the slot was
				// null.
				if (value == (this._summonPosX == null))
				{
					this._summonPosX = (value ? new float?(this.summonPosX) : null);
				}
			}
		}

		private bool ShouldSerializesummonPosX()
		{
			return this.summonPosXSpecified;
		}

		private void ResetsummonPosX()
		{
			this.summonPosXSpecified = false;
		}

		[ProtoMember(4, IsRequired=false, Name="summonPosY", DataFormat=DataFormat.FixedSize)]
		public float summonPosY
		{
			get
			{
				return this._summonPosY ?? 0f;
			}
			set
			{
				this._summonPosY = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool summonPosYSpecified
		{
			get
			{
				return this._summonPosY.HasValue;
			}
			set
			{
				if (value == (this._summonPosY == null))
				{
					this._summonPosY = (value ? new float?(this.summonPosY) : null);
				}
			}
		}

		private bool ShouldSerializesummonPosY()
		{
			return this.summonPosYSpecified;
		}

		private void ResetsummonPosY()
		{
			this.summonPosYSpecified = false;
		}

		[ProtoMember(5, IsRequired=false, Name="summonAngle", DataFormat=DataFormat.FixedSize)]
		public float summonAngle
		{
			get
			{
				return this._summonAngle ?? 0f;
			}
			set
			{
				this._summonAngle = value;
			}
		}

		[Browsable(false), XmlIgnore]
		public bool summonAngleSpecified
		{
			get
			{
				return this._summonAngle.HasValue;
			}
			set
			{
				if (value == (this._summonAngle == null))
				{
					this._summonAngle = (value ? new float?(this.summonAngle) : null);
				}
			}
		}

		private bool ShouldSerializesummonAngle()
		{
			return this.summonAngleSpecified;
		}

		private void ResetsummonAngle()
		{
			this.summonAngleSpecified = false;
		}

		/// <summary>
		/// showTime is tag 6 here, not tag 5 as in the other messages. Each class follows its own
		/// schema numbering.
		/// </summary>
		[ProtoMember(6, IsRequired=false, Name="showTime", DataFormat=DataFormat.TwosComplement)]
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

		[Browsable(false), XmlIgnore]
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

		/// <summary>
		/// False means tag 7 is omitted, and a reader then sees backAct as false.
		/// </summary>
		private bool ShouldSerializebackAct()
		{
			return this.backActSpecified;
		}

		private void ResetbackAct()
		{
			this.backActSpecified = false;
		}

		/// <summary>
		/// The ref argument lets Extensible create the store in this object's own field on the
		/// first request with createIfMissing true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
