/*
 * Holds the protobuf-net message named "BodyData": seven optional unsigned fields and a repeated
 * list of uint values called gems. Each optional field is kept in a nullable backing field, so the
 * class can tell "never set" apart from "set to 0". Each field has the same four parts. The getter
 * returns 0 when unset, the setter marks the field present, the XxxSpecified flag exposes or
 * clears that presence, and ShouldSerializeXxx and ResetXxx let serializers and designers query
 * and clear it. Unknown fields read from the wire are kept in the extension object, so they
 * survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
	[Serializable, ProtoContract(Name = "BodyData")]
	public class BodyData : IExtensible
	{
		/// <summary>
		/// The list is created once and is readonly, with no setter. Deserialization and callers
		/// therefore fill this same instance rather than replacing it, and gems is never null.
		/// </summary>
		private readonly List<uint> _gems = new List<uint>();

		private uint? _enhanceLucky;

		private uint? _enhancelvl;

		private uint? _poweronlvl;

		private uint? _enhanceStep;

		private uint? _addSuccRate;

		private uint? _level;

		private uint? _endtime;

		/// <summary>
		/// This starts as null and is only created by GetExtensionObject when a caller asks for it
		/// with createIfMissing set to true.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// The setter always marks the field present, even for 0. Only a field marked present is
		/// written, so assigning 0 and never assigning produce different messages even though the
		/// getter returns 0 for both.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "enhanceLucky", DataFormat = DataFormat.TwosComplement)]
		public uint enhanceLucky
		{
			get
			{
				return this._enhanceLucky ?? 0u;
			}
			set
			{
				this._enhanceLucky = new uint?(value);
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool enhanceLuckySpecified
		{
			get
			{
				return this._enhanceLucky != null;
			}
			set
			{
				// The flag is true only when the requested state differs from the current one. If
				// the field is null and you set Specified to true, it becomes 0. If it holds 5 and
				// you set true, nothing changes. If it holds 5 and you set false, it becomes null
				// and the getter falls back to 0.
				bool flag = value == (this._enhanceLucky == null);
				if (flag)
				{
					this._enhanceLucky = (value ? new uint?(this.enhanceLucky) : null);
				}
			}
		}

		/// <summary>
		/// protobuf-net and ComponentModel find this private method by its name pattern, so
		/// renaming the property without renaming this method stops the presence check from being
		/// used.
		/// </summary>
		private bool ShouldSerializeenhanceLucky()
		{
			return this.enhanceLuckySpecified;
		}

		private void ResetenhanceLucky()
		{
			this.enhanceLuckySpecified = false;
		}

		[ProtoMember(2, IsRequired = false, Name = "enhancelvl", DataFormat = DataFormat.TwosComplement)]
		public uint enhancelvl
		{
			get
			{
				return this._enhancelvl ?? 0u;
			}
			set
			{
				this._enhancelvl = new uint?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool enhancelvlSpecified
		{
			get
			{
				return this._enhancelvl != null;
			}
			set
			{
				bool flag = value == (this._enhancelvl == null);
				if (flag)
				{
					this._enhancelvl = (value ? new uint?(this.enhancelvl) : null);
				}
			}
		}

		private bool ShouldSerializeenhancelvl()
		{
			return this.enhancelvlSpecified;
		}

		private void Resetenhancelvl()
		{
			this.enhancelvlSpecified = false;
		}

		[ProtoMember(3, IsRequired = false, Name = "poweronlvl", DataFormat = DataFormat.TwosComplement)]
		public uint poweronlvl
		{
			get
			{
				return this._poweronlvl ?? 0u;
			}
			set
			{
				this._poweronlvl = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool poweronlvlSpecified
		{
			get
			{
				return this._poweronlvl != null;
			}
			set
			{
				bool flag = value == (this._poweronlvl == null);
				if (flag)
				{
					this._poweronlvl = (value ? new uint?(this.poweronlvl) : null);
				}
			}
		}

		private bool ShouldSerializepoweronlvl()
		{
			return this.poweronlvlSpecified;
		}

		private void Resetpoweronlvl()
		{
			this.poweronlvlSpecified = false;
		}

		[ProtoMember(4, IsRequired = false, Name = "enhanceStep", DataFormat = DataFormat.TwosComplement)]
		public uint enhanceStep
		{
			get
			{
				return this._enhanceStep ?? 0u;
			}
			set
			{
				this._enhanceStep = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool enhanceStepSpecified
		{
			get
			{
				return this._enhanceStep != null;
			}
			set
			{
				bool flag = value == (this._enhanceStep == null);
				if (flag)
				{
					this._enhanceStep = (value ? new uint?(this.enhanceStep) : null);
				}
			}
		}

		private bool ShouldSerializeenhanceStep()
		{
			return this.enhanceStepSpecified;
		}

		private void ResetenhanceStep()
		{
			this.enhanceStepSpecified = false;
		}

		[ProtoMember(5, IsRequired = false, Name = "addSuccRate", DataFormat = DataFormat.TwosComplement)]
		public uint addSuccRate
		{
			get
			{
				return this._addSuccRate ?? 0u;
			}
			set
			{
				this._addSuccRate = new uint?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool addSuccRateSpecified
		{
			get
			{
				return this._addSuccRate != null;
			}
			set
			{
				bool flag = value == (this._addSuccRate == null);
				if (flag)
				{
					this._addSuccRate = (value ? new uint?(this.addSuccRate) : null);
				}
			}
		}

		private bool ShouldSerializeaddSuccRate()
		{
			return this.addSuccRateSpecified;
		}

		private void ResetaddSuccRate()
		{
			this.addSuccRateSpecified = false;
		}

		/// <summary>
		/// Each element is written as its own varint under tag 6. A gems list left empty adds
		/// nothing to the message.
		/// </summary>
		[ProtoMember(6, DataFormat = DataFormat.TwosComplement, Name = "gems")]
		public List<uint> gems
		{
			get
			{
				return this._gems;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
		public uint level
		{
			get
			{
				return this._level ?? 0u;
			}
			set
			{
				this._level = new uint?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool levelSpecified
		{
			get
			{
				return this._level != null;
			}
			set
			{
				bool flag = value == (this._level == null);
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

		[ProtoMember(8, IsRequired = false, Name = "endtime", DataFormat = DataFormat.TwosComplement)]
		public uint endtime
		{
			get
			{
				return this._endtime ?? 0u;
			}
			set
			{
				this._endtime = new uint?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool endtimeSpecified
		{
			get
			{
				return this._endtime != null;
			}
			set
			{
				bool flag = value == (this._endtime == null);
				if (flag)
				{
					this._endtime = (value ? new uint?(this.endtime) : null);
				}
			}
		}

		private bool ShouldSerializeendtime()
		{
			return this.endtimeSpecified;
		}

		private void Resetendtime()
		{
			this.endtimeSpecified = false;
		}

		/// <summary>
		/// Delegates to protobuf-net's helper, which passes the field by reference so it can create
		/// and store the extension on first use.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
