/*
 * Defines protobuf-net message contracts for setting two integer percentages, reporting amounts
 * added to pools, and buying for a pool, each as an IExtensible class. Every optional scalar
 * follows one pattern. A nullable backing field records whether the value was set, and the public
 * property reads 0 or false when it was not. A matching Specified flag, plus ShouldSerialize and
 * Reset methods, lets the serializer write only the fields that were set. Unrecognized fields read
 * from the wire are kept in a per-instance extension object, so they are not lost on read.
 */
using System;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// Request that carries hpPer in field 1 and mpPer in field 2; the field numbers, not the
	/// names, identify values on the wire, so renumbering breaks compatibility with the peer.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdMedicineSetPerReq")]
	public class CmdMedicineSetPerReq : IExtensible
	{
		/// <summary>
		/// Null means the field was never set or was absent from the received message; the property
		/// alone cannot tell an explicit 0 from absence, only hpPerSpecified can.
		/// </summary>
		private int? _hpPer;
		[ProtoMember(1, IsRequired = false, Name=@"hpPer", DataFormat = DataFormat.TwosComplement)]
		public int hpPer
		{
			// Falls back to 0 when unset, so reading a message without field 1 yields 0 rather
			// than throwing.
			get { return _hpPer ?? default(int); }
			// Any assignment, including 0, marks the field present so it will be serialized.
			set { _hpPer = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hpPerSpecified
		{
			get { return _hpPer != null; }
			// Acts only when the flag changes. True on an unset field stores the current getter
			// value, 0, so the field is then written as 0. False on a set field clears it to null.
			// Setting the state it already has does nothing.
			set { if (value == (_hpPer == null)) _hpPer = value ? this.hpPer : (int?)null; }
		}
		/// <summary>
		/// protobuf-net finds this method by naming convention to decide whether to emit field 1;
		/// with hpPer left unset nothing is written for it.
		/// </summary>
		private bool ShouldSerializehpPer() { return hpPerSpecified; }
		private void ResethpPer() { hpPerSpecified = false; }

		private int? _mpPer;
		[ProtoMember(2, IsRequired = false, Name=@"mpPer", DataFormat = DataFormat.TwosComplement)]
		public int mpPer
		{
			get { return _mpPer ?? default(int); }
			set { _mpPer = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool mpPerSpecified
		{
			get { return _mpPer != null; }
			set { if (value == (_mpPer == null)) _mpPer = value ? this.mpPer : (int?)null; }
		}
		private bool ShouldSerializempPer() { return mpPerSpecified; }
		private void ResetmpPer() { mpPerSpecified = false; }
		
		/// <summary>
		/// Holds fields whose numbers this class does not declare; it stays null until something
		/// asks for it with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Response with the same field numbers and layout as the request, so both carry hpPer in field
	/// 1 and mpPer in field 2.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdMedicineSetPerRes")]
	public class CmdMedicineSetPerRes : IExtensible
	{
		private int? _hpPer;
		[ProtoMember(1, IsRequired = false, Name=@"hpPer", DataFormat = DataFormat.TwosComplement)]
		public int hpPer
		{
			get { return _hpPer ?? default(int); }
			set { _hpPer = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hpPerSpecified
		{
			get { return _hpPer != null; }
			set { if (value == (_hpPer == null)) _hpPer = value ? this.hpPer : (int?)null; }
		}
		private bool ShouldSerializehpPer() { return hpPerSpecified; }
		private void ResethpPer() { hpPerSpecified = false; }

		private int? _mpPer;
		[ProtoMember(2, IsRequired = false, Name=@"mpPer", DataFormat = DataFormat.TwosComplement)]
		public int mpPer
		{
			get { return _mpPer ?? default(int); }
			set { _mpPer = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
		public bool mpPerSpecified
		{
			get { return _mpPer != null; }
			set { if (value == (_mpPer == null)) _mpPer = value ? this.mpPer : (int?)null; }
		}
		private bool ShouldSerializempPer() { return mpPerSpecified; }
		private void ResetmpPer() { mpPerSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Notification with three independent optional integers in fields 1 to 3; any subset may be
	/// present, and each absent one reads 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdMedicineFillNtf")]
	public class CmdMedicineFillNtf : IExtensible
	{
		private int? _hpPoolAdd;
		[ProtoMember(1, IsRequired = false, Name=@"hpPoolAdd", DataFormat = DataFormat.TwosComplement)]
		public int hpPoolAdd
		{
			// TwosComplement writes an int as a plain varint, so a negative amount costs ten bytes
			// on the wire while a small positive one takes one.
			get { return _hpPoolAdd ?? default(int); }
			set { _hpPoolAdd = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hpPoolAddSpecified
		{
			get { return _hpPoolAdd != null; }
			set { if (value == (_hpPoolAdd == null)) _hpPoolAdd = value ? this.hpPoolAdd : (int?)null; }
		}
		private bool ShouldSerializehpPoolAdd() { return hpPoolAddSpecified; }
		private void ResethpPoolAdd() { hpPoolAddSpecified = false; }

		private int? _mpPoolAdd;
		[ProtoMember(2, IsRequired = false, Name=@"mpPoolAdd", DataFormat = DataFormat.TwosComplement)]
		public int mpPoolAdd
		{
			get { return _mpPoolAdd ?? default(int); }
			set { _mpPoolAdd = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool mpPoolAddSpecified
		{
			get { return _mpPoolAdd != null; }
			set { if (value == (_mpPoolAdd == null)) _mpPoolAdd = value ? this.mpPoolAdd : (int?)null; }
		}
		private bool ShouldSerializempPoolAdd() { return mpPoolAddSpecified; }
		private void ResetmpPoolAdd() { mpPoolAddSpecified = false; }

		private int? _firstAidAdd;
		[ProtoMember(3, IsRequired = false, Name=@"firstAidAdd", DataFormat = DataFormat.TwosComplement)]
		public int firstAidAdd
		{
			get { return _firstAidAdd ?? default(int); }
			set { _firstAidAdd = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool firstAidAddSpecified
		{
			get { return _firstAidAdd != null; }
			set { if (value == (_firstAidAdd == null)) _firstAidAdd = value ? this.firstAidAdd : (int?)null; }
		}
		private bool ShouldSerializefirstAidAdd() { return firstAidAddSpecified; }
		private void ResetfirstAidAdd() { firstAidAddSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// 请求hp or mp恢复药剂池剩余量，参数(1)是否恢复hp(0:mp恢复)
	[Serializable, ProtoContract(Name=@"CmdMedicinePoolBuyReq")]
	public class CmdMedicinePoolBuyReq : IExtensible
	{
		/// <summary>
		/// Single optional bool in field 1; unset reads false, the same as an explicit false, so
		/// hpPoolBuySpecified is the only way to tell a missing choice from a false one.
		/// </summary>
		private bool? _hpPoolBuy;
		[ProtoMember(1, IsRequired = false, Name=@"hpPoolBuy", DataFormat = DataFormat.Default)]
		public bool hpPoolBuy
		{
			get { return _hpPoolBuy ?? default(bool); }
			set { _hpPoolBuy = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
		public bool hpPoolBuySpecified
		{
			get { return _hpPoolBuy != null; }
			set { if (value == (_hpPoolBuy == null)) _hpPoolBuy = value ? this.hpPoolBuy : (bool?)null; }
		}
		private bool ShouldSerializehpPoolBuy() { return hpPoolBuySpecified; }
		private void ResethpPoolBuy() { hpPoolBuySpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
