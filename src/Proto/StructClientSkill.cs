/*
 * Declares four protobuf-net message contracts that carry skill effect data. All four carry an
 * optional x/y position as floats, and three of them add optional uint timings and a bool flag.
 * Each optional field is stored in a nullable backing field: null means absent, and a non-null
 * value means present. Around that field, a value property, a Specified property and
 * ShouldSerialize/Reset methods expose the same state to protobuf-net, XmlSerializer, Json.NET and
 * the component model. Every class also keeps an extension object, so fields it does not declare
 * can survive a read-and-write round trip.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO.Compression;
using Newtonsoft.Json;
namespace Proto
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DtoSkillHitBackEffect")]
	public partial class DtoSkillHitBackEffect : ProtoBuf.IExtensible
	{
		public DtoSkillHitBackEffect() {}
		
		/// <summary>
		/// Null means the field was never set or was cleared. A non-null value, even 0f, means the
		/// field is present and will be written.
		/// </summary>
		private float? _posx;
		/// <summary>
		/// FixedSize writes the float as a 4-byte fixed32 value. Every present posx costs the same
		/// number of bytes whatever its value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posx
		{
			// An absent field reads as 0f, so a caller cannot tell "unset" from "set to zero"
			// without checking posxSpecified.
			get { return _posx ?? default(float); }
			set { _posx = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posxSpecified
		{
			get { return _posx != null; }
			// The assignment only runs when the requested state differs from the current one.
			// Setting true on an absent field stores posx's default 0f and marks it present.
			// Setting false on a present field nulls it. Setting true when already present is a
			// no-op, so an existing value such as 3.5f is kept.
			set { if (value == (_posx == null)) _posx = value ? this.posx : (float?)null; }
		}
		/// <summary>
		/// protobuf-net calls this convention method before writing. An absent posx is left out of
		/// the output entirely, instead of being written as 0.
		/// </summary>
		private bool ShouldSerializeposx() { return posxSpecified; }
		/// <summary>
		/// Clearing through posxSpecified makes a reset return the field to absent, not to a stored
		/// zero.
		/// </summary>
		private void Resetposx() { posxSpecified = false; }
		
		private float? _posy;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posy
		{
			get { return _posy ?? default(float); }
			set { _posy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posySpecified
		{
			get { return _posy != null; }
			set { if (value == (_posy == null)) _posy = value ? this.posy : (float?)null; }
		}
		private bool ShouldSerializeposy() { return posySpecified; }
		private void Resetposy() { posySpecified = false; }
		
		private uint? _hardTime;
		/// <summary>
		/// TwosComplement encodes the uint as a varint, so small values are short: 100 takes one
		/// byte and 300 takes two.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"hardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hardTime
		{
			get { return _hardTime ?? default(uint); }
			set { _hardTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hardTimeSpecified
		{
			get { return _hardTime != null; }
			// Same toggle rule as posxSpecified. Marking an absent hardTime as specified stores
			// 0u.
			set { if (value == (_hardTime == null)) _hardTime = value ? this.hardTime : (uint?)null; }
		}
		private bool ShouldSerializehardTime() { return hardTimeSpecified; }
		private void ResethardTime() { hardTimeSpecified = false; }
		
		private uint? _moveTime;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"moveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint moveTime
		{
			get { return _moveTime ?? default(uint); }
			set { _moveTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool moveTimeSpecified
		{
			get { return _moveTime != null; }
			set { if (value == (_moveTime == null)) _moveTime = value ? this.moveTime : (uint?)null; }
		}
		private bool ShouldSerializemoveTime() { return moveTimeSpecified; }
		private void ResetmoveTime() { moveTimeSpecified = false; }
		
		private uint? _showTime;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint showTime
		{
			get { return _showTime ?? default(uint); }
			set { _showTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool showTimeSpecified
		{
			get { return _showTime != null; }
			set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
		}
		private bool ShouldSerializeshowTime() { return showTimeSpecified; }
		private void ResetshowTime() { showTimeSpecified = false; }
		
		private bool? _backAct;
		/// <summary>
		/// Default format writes the bool as a varint of 0 or 1. Only a non-null _backAct is
		/// written, so an explicit false still appears on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"backAct", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool backAct
		{
			get { return _backAct ?? default(bool); }
			set { _backAct = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool backActSpecified
		{
			get { return _backAct != null; }
			// Setting backActSpecified to true on an absent field stores false and marks it
			// present. It does not set the flag to true.
			set { if (value == (_backAct == null)) _backAct = value ? this.backAct : (bool?)null; }
		}
		private bool ShouldSerializebackAct() { return backActSpecified; }
		private void ResetbackAct() { backActSpecified = false; }
		
		/// <summary>
		/// Implements IExtensible for protobuf-net. Extensible.GetExtensionObject works on
		/// extensionObject by ref, creating it only when createIfMissing is true, so messages
		/// without unknown fields never allocate one.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Holds fields with tags this class does not declare, read during deserialization. They
		/// can be written back out unchanged.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
	}
	
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DtoSkillHitBackNoBreakEffect")]
	public partial class DtoSkillHitBackNoBreakEffect : ProtoBuf.IExtensible
	{
		public DtoSkillHitBackNoBreakEffect() {}
		
		private float? _posx;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posx
		{
			get { return _posx ?? default(float); }
			set { _posx = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posxSpecified
		{
			get { return _posx != null; }
			// Same presence toggle as the other posxSpecified setters. true on an absent field
			// stores 0f, and false clears the field to null.
			set { if (value == (_posx == null)) _posx = value ? this.posx : (float?)null; }
		}
		private bool ShouldSerializeposx() { return posxSpecified; }
		private void Resetposx() { posxSpecified = false; }
		
		private float? _posy;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posy
		{
			get { return _posy ?? default(float); }
			set { _posy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posySpecified
		{
			get { return _posy != null; }
			set { if (value == (_posy == null)) _posy = value ? this.posy : (float?)null; }
		}
		private bool ShouldSerializeposy() { return posySpecified; }
		private void Resetposy() { posySpecified = false; }
		
		private uint? _moveTime;
		/// <summary>
		/// Tag 3 here, whereas the six-field classes use 4 for moveTime and 3 for hardTime.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"moveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint moveTime
		{
			get { return _moveTime ?? default(uint); }
			set { _moveTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool moveTimeSpecified
		{
			get { return _moveTime != null; }
			set { if (value == (_moveTime == null)) _moveTime = value ? this.moveTime : (uint?)null; }
		}
		private bool ShouldSerializemoveTime() { return moveTimeSpecified; }
		private void ResetmoveTime() { moveTimeSpecified = false; }
		
		private uint? _showTime;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint showTime
		{
			get { return _showTime ?? default(uint); }
			set { _showTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool showTimeSpecified
		{
			get { return _showTime != null; }
			set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
		}
		private bool ShouldSerializeshowTime() { return showTimeSpecified; }
		private void ResetshowTime() { showTimeSpecified = false; }
		
		private bool? _backAct;
		/// <summary>
		/// backAct is tag 5 in this class and tag 6 in the six-field classes.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"backAct", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool backAct
		{
			get { return _backAct ?? default(bool); }
			set { _backAct = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool backActSpecified
		{
			get { return _backAct != null; }
			set { if (value == (_backAct == null)) _backAct = value ? this.backAct : (bool?)null; }
		}
		private bool ShouldSerializebackAct() { return backActSpecified; }
		private void ResetbackAct() { backActSpecified = false; }
		
		/// <summary>
		/// Lazily created extension storage, handled the same way as in the other classes.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private ProtoBuf.IExtension extensionObject;
	}
	
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DtoSkillMonsterTeleportEffect")]
	public partial class DtoSkillMonsterTeleportEffect : ProtoBuf.IExtensible
	{
		public DtoSkillMonsterTeleportEffect() {}
		
		private float? _posx;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posx
		{
			get { return _posx ?? default(float); }
			set { _posx = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posxSpecified
		{
			get { return _posx != null; }
			set { if (value == (_posx == null)) _posx = value ? this.posx : (float?)null; }
		}
		private bool ShouldSerializeposx() { return posxSpecified; }
		private void Resetposx() { posxSpecified = false; }
		
		private float? _posy;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posy
		{
			get { return _posy ?? default(float); }
			set { _posy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posySpecified
		{
			get { return _posy != null; }
			// Turning posySpecified on for an absent field stores 0f. Turning it off discards the
			// current value.
			set { if (value == (_posy == null)) _posy = value ? this.posy : (float?)null; }
		}
		private bool ShouldSerializeposy() { return posySpecified; }
		private void Resetposy() { posySpecified = false; }
		/// <summary>
		/// Same lazy extension lookup. Unknown tags read into this message are kept in
		/// extensionObject.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private ProtoBuf.IExtension extensionObject;
	}
	
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DtoSkillHitDownEffect")]
	public partial class DtoSkillHitDownEffect : ProtoBuf.IExtensible
	{
		public DtoSkillHitDownEffect() {}
		
		private float? _posx;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posx
		{
			get { return _posx ?? default(float); }
			set { _posx = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posxSpecified
		{
			get { return _posx != null; }
			set { if (value == (_posx == null)) _posx = value ? this.posx : (float?)null; }
		}
		private bool ShouldSerializeposx() { return posxSpecified; }
		private void Resetposx() { posxSpecified = false; }
		
		private float? _posy;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posy
		{
			get { return _posy ?? default(float); }
			set { _posy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posySpecified
		{
			get { return _posy != null; }
			set { if (value == (_posy == null)) _posy = value ? this.posy : (float?)null; }
		}
		private bool ShouldSerializeposy() { return posySpecified; }
		private void Resetposy() { posySpecified = false; }
		
		private uint? _hardTime;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"hardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hardTime
		{
			// Returns 0u while the field is absent. hardTimeSpecified separates that case from an
			// explicit zero.
			get { return _hardTime ?? default(uint); }
			set { _hardTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hardTimeSpecified
		{
			get { return _hardTime != null; }
			// Clearing hardTimeSpecified sets the field back to null, and ShouldSerializehardTime
			// then omits it from the output.
			set { if (value == (_hardTime == null)) _hardTime = value ? this.hardTime : (uint?)null; }
		}
		private bool ShouldSerializehardTime() { return hardTimeSpecified; }
		private void ResethardTime() { hardTimeSpecified = false; }
		
		private uint? _moveTime;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"moveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint moveTime
		{
			get { return _moveTime ?? default(uint); }
			set { _moveTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool moveTimeSpecified
		{
			get { return _moveTime != null; }
			set { if (value == (_moveTime == null)) _moveTime = value ? this.moveTime : (uint?)null; }
		}
		private bool ShouldSerializemoveTime() { return moveTimeSpecified; }
		private void ResetmoveTime() { moveTimeSpecified = false; }
		
		private uint? _showTime;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint showTime
		{
			// An absent showTime reads as 0u. Callers that treat 0 as meaningful need to check
			// showTimeSpecified first.
			get { return _showTime ?? default(uint); }
			set { _showTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool showTimeSpecified
		{
			get { return _showTime != null; }
			set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
		}
		private bool ShouldSerializeshowTime() { return showTimeSpecified; }
		private void ResetshowTime() { showTimeSpecified = false; }
		
		private bool? _backAct;
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"backAct", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool backAct
		{
			get { return _backAct ?? default(bool); }
			set { _backAct = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool backActSpecified
		{
			get { return _backAct != null; }
			// Only a change of state takes effect. Setting false on an already absent field leaves
			// it null.
			set { if (value == (_backAct == null)) _backAct = value ? this.backAct : (bool?)null; }
		}
		private bool ShouldSerializebackAct() { return backActSpecified; }
		private void ResetbackAct() { backActSpecified = false; }
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Stays null until protobuf-net asks for it with createIfMissing true, for example when
		/// reading unknown fields.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
	}
	
}
