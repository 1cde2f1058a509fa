/*
 * Describes one protobuf message with seven optional unsigned values (tags 1–5, 7 and 8) and a
 * repeated list of unsigned ids (tag 6). Every optional value follows the same pattern: a nullable
 * backing field records presence, the public property reads 0 when absent, and the Specified
 * property exposes or toggles presence. The private ShouldSerialize/Reset pair lets protobuf-net
 * and component-model tools skip or clear that value. Tags this class does not list are kept in
 * the extension object for round-tripping.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BodyPositionData")]
	public class BodyPositionData : global::ProtoBuf.IExtensible
	{
		public BodyPositionData() {}
		
		/// <summary>
		/// Null means the value never arrived or was reset. Any assignment, including 0, makes it
		/// present, so it is then written on serialization.
		/// </summary>
		private uint? _enhanceLucky;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"enhanceLucky", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint enhanceLucky
		{
			get { return _enhanceLucky ?? default(uint); }
			set { _enhanceLucky = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool enhanceLuckySpecified
		{
			get { return _enhanceLucky != null; }
			// The guard acts only when the requested state differs from the current one. Setting
			// true on an absent value stores the getter's fallback (0), setting false on a present
			// value nulls it, and setting true on a present value changes nothing. Example: after
			// enhanceLucky = 7, enhanceLuckySpecified = true leaves 7 in place, and
			// enhanceLuckySpecified = false then reads back 0.
			set { if (value == (_enhanceLucky == null)) _enhanceLucky = value ? this.enhanceLucky : (uint?)null; }
		}
		/// <summary>
		/// It is found through its name prefix rather than called directly. Returning false keeps
		/// tag 1 off the wire.
		/// </summary>
		private bool ShouldSerializeenhanceLucky() { return enhanceLuckySpecified; }
		/// <summary>
		/// Clears presence through the Specified setter, so the getter falls back to 0.
		/// </summary>
		private void ResetenhanceLucky() { enhanceLuckySpecified = false; }
		
		private uint? _enhancelvl;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"enhancelvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint enhancelvl
		{
			get { return _enhancelvl ?? default(uint); }
			set { _enhancelvl = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool enhancelvlSpecified
		{
			get { return _enhancelvl != null; }
			set { if (value == (_enhancelvl == null)) _enhancelvl = value ? this.enhancelvl : (uint?)null; }
		}
		private bool ShouldSerializeenhancelvl() { return enhancelvlSpecified; }
		private void Resetenhancelvl() { enhancelvlSpecified = false; }
		
		private uint? _powerOnlvl;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"powerOnlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint powerOnlvl
		{
			get { return _powerOnlvl ?? default(uint); }
			set { _powerOnlvl = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool powerOnlvlSpecified
		{
			get { return _powerOnlvl != null; }
			set { if (value == (_powerOnlvl == null)) _powerOnlvl = value ? this.powerOnlvl : (uint?)null; }
		}
		private bool ShouldSerializepowerOnlvl() { return powerOnlvlSpecified; }
		private void ResetpowerOnlvl() { powerOnlvlSpecified = false; }
		
		private uint? _bodyPos;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"bodyPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint bodyPos
		{
			get { return _bodyPos ?? default(uint); }
			set { _bodyPos = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool bodyPosSpecified
		{
			get { return _bodyPos != null; }
			set { if (value == (_bodyPos == null)) _bodyPos = value ? this.bodyPos : (uint?)null; }
		}
		private bool ShouldSerializebodyPos() { return bodyPosSpecified; }
		private void ResetbodyPos() { bodyPosSpecified = false; }
		
		private uint? _enhanceStep;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"enhanceStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint enhanceStep
		{
			get { return _enhanceStep ?? default(uint); }
			set { _enhanceStep = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool enhanceStepSpecified
		{
			get { return _enhanceStep != null; }
			set { if (value == (_enhanceStep == null)) _enhanceStep = value ? this.enhanceStep : (uint?)null; }
		}
		private bool ShouldSerializeenhanceStep() { return enhanceStepSpecified; }
		private void ResetenhanceStep() { enhanceStepSpecified = false; }
		
		/// <summary>
		/// A repeated field has no presence flag, and an empty list writes nothing. IsPacked is not
		/// set, so each id is written with its own tag. The list is never replaced, so decoded ids
		/// are appended to whatever it already holds.
		/// </summary>
		private readonly List<uint> _gemInfoId = new List<uint>();
		[global::ProtoBuf.ProtoMemberAttribute(6, Name=@"gemInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> gemInfoId
		{
			get { return _gemInfoId; }
		}
		
		private uint? _attrlvl;
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"attrlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint attrlvl
		{
			get { return _attrlvl ?? default(uint); }
			set { _attrlvl = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attrlvlSpecified
		{
			get { return _attrlvl != null; }
			set { if (value == (_attrlvl == null)) _attrlvl = value ? this.attrlvl : (uint?)null; }
		}
		private bool ShouldSerializeattrlvl() { return attrlvlSpecified; }
		private void Resetattrlvl() { attrlvlSpecified = false; }
		
		private uint? _endtime;
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint endtime
		{
			get { return _endtime ?? default(uint); }
			set { _endtime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool endtimeSpecified
		{
			get { return _endtime != null; }
			// Uses the same presence toggle as the other optional fields. Values are encoded as
			// plain varints, so large values up to uint.MaxValue take five bytes.
			set { if (value == (_endtime == null)) _endtime = value ? this.endtime : (uint?)null; }
		}
		private bool ShouldSerializeendtime() { return endtimeSpecified; }
		private void Resetendtime() { endtimeSpecified = false; }
		/// <summary>
		/// Extensible.GetExtensionObject creates this lazily, and only when createIfMissing is
		/// true. It holds any fields whose tags this class does not map.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
