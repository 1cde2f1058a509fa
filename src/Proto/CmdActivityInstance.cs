/*
 * Defines protobuf-net message contracts for activity-instance data: purchase counts and times,
 * daily pass and item-add counts, a train-shop buy request and reply, a train-instance status
 * notice with its shop stock list, and a server layer value. Each scalar field is an optional
 * protobuf field kept in a nullable backing field, so the wire form carries only values that were
 * set. Each such field has a Specified flag, a ShouldSerialize method and a Reset method, which
 * all read or write the same backing field. In this file, ActivityTrainShopInfo is used only as
 * the element type of CmdActivityInstanceTrainInstanceDataNtf.shopinfo. Each class also keeps an
 * extension object, so the serializer can hold fields it does not recognise.
 */
namespace Proto {
	
	/// <summary>
	/// The contract Name is the message name in the protobuf schema. The class has three optional
	/// varint fields at tags 1 to 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityInstanceBuyTimesRes")]
	public class CmdActivityInstanceBuyTimesRes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The empty parameterless constructor lets the serializer create an instance before it
		/// reads fields. All fields start absent.
		/// </summary>
		public CmdActivityInstanceBuyTimesRes() {}
		
		/// <summary>
		/// Null means the field was never set or was cleared. That differs from an explicit zero,
		/// even though the property reads 0 in both cases.
		/// </summary>
		private uint? _activityId;
		/// <summary>
		/// Tag 1 is the field's identity on the wire, so changing it breaks agreement with peers
		/// that use the same schema. TwosComplement writes a plain varint, so small unsigned values
		/// take one byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint activityId
		{
			// An absent field reads as 0, so callers must check activityIdSpecified to tell "not
			// sent" from "sent as 0".
			get { return _activityId ?? default(uint); }
			// Any assignment, including 0, marks the field present, so the value is written on
			// serialization.
			set { _activityId = value; }
		}
		/// <summary>
		/// XmlIgnore and Browsable(false) keep this flag out of XmlSerializer output and property
		/// grids. It serves the protobuf serializer and code that needs to know whether a value is
		/// present.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool activityIdSpecified
		{
			get { return _activityId != null; }
			// The body runs only when the requested state differs from the current one. Example:
			// with _activityId null, setting true stores this.activityId, which is 0, so the field
			// becomes present with value 0. With _activityId 7, setting true changes nothing and
			// keeps 7, while setting false clears it to null.
			set { if (value == (_activityId == null)) _activityId = value ? this.activityId : (uint?)null; }
		}
		/// <summary>
		/// The serializer's ShouldSerialize naming convention calls this to skip the field when it
		/// is absent, so an unset field adds no bytes.
		/// </summary>
		private bool ShouldSerializeactivityId() { return activityIdSpecified; }
		/// <summary>
		/// Reset clears presence rather than writing 0, following the ResetX naming convention used
		/// by ComponentModel.
		/// </summary>
		private void ResetactivityId() { activityIdSpecified = false; }
		
		/// <summary>
		/// Tag 2 follows the same nullable pattern as activityId. Its Specified, ShouldSerialize
		/// and Reset members below all act on _buyTimes.
		/// </summary>
		private uint? _buyTimes;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint buyTimes
		{
			get { return _buyTimes ?? default(uint); }
			set { _buyTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool buyTimesSpecified
		{
			get { return _buyTimes != null; }
			// Setting buyTimesSpecified to true on an absent field records 0. Setting it to false
			// discards any stored count.
			set { if (value == (_buyTimes == null)) _buyTimes = value ? this.buyTimes : (uint?)null; }
		}
		private bool ShouldSerializebuyTimes() { return buyTimesSpecified; }
		private void ResetbuyTimes() { buyTimesSpecified = false; }
		
		/// <summary>
		/// Tag 3 is stored as uint and encoded as a varint. The class carries the value without
		/// interpreting it.
		/// </summary>
		private uint? _lastBuyTime;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"lastBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastBuyTime
		{
			get { return _lastBuyTime ?? default(uint); }
			set { _lastBuyTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastBuyTimeSpecified
		{
			get { return _lastBuyTime != null; }
			set { if (value == (_lastBuyTime == null)) _lastBuyTime = value ? this.lastBuyTime : (uint?)null; }
		}
		private bool ShouldSerializelastBuyTime() { return lastBuyTimeSpecified; }
		private void ResetlastBuyTime() { lastBuyTimeSpecified = false; }
		
		/// <summary>
		/// Holds protobuf-net's store for fields whose tags this contract does not declare. It
		/// stays null until it is requested with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The field is passed by ref so the library helper can create and assign the store lazily,
		/// on first demand.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Unlike CmdActivityInstanceBuyTimesRes, activityId here is a signed int at the same tag 1,
	/// and buyTimes and lastBuyTime sit at tags 4 and 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdActivityInstanceDayTimesNtf")]
	public class CmdActivityInstanceDayTimesNtf : global::ProtoBuf.IExtensible
	{
		public CmdActivityInstanceDayTimesNtf() {}
		
		/// <summary>
		/// This field is signed. With TwosComplement varint encoding, a negative value is
		/// sign-extended and takes ten bytes on the wire. Values from 0 upward encode the same as
		/// in the uint form.
		/// </summary>
		private int? _activityId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId ?? default(int); }
			set { _activityId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool activityIdSpecified
		{
			get { return _activityId != null; }
			// The same presence rule as the other fields, with an int? cast: turning the flag on
			// stores 0, and turning it off stores null.
			set { if (value == (_activityId == null)) _activityId = value ? this.activityId : (int?)null; }
		}
		private bool ShouldSerializeactivityId() { return activityIdSpecified; }
		private void ResetactivityId() { activityIdSpecified = false; }
		
		/// <summary>
		/// passTimes and lastTime, at tags 2 and 3, share the nullable pattern. None of these
		/// setters checks range, so any uint value is accepted and sent.
		/// </summary>
		private uint? _passTimes;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"passTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint passTimes
		{
			get { return _passTimes ?? default(uint); }
			set { _passTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool passTimesSpecified
		{
			get { return _passTimes != null; }
			set { if (value == (_passTimes == null)) _passTimes = value ? this.passTimes : (uint?)null; }
		}
		private bool ShouldSerializepassTimes() { return passTimesSpecified; }
		private void ResetpassTimes() { passTimesSpecified = false; }
		
		private uint? _lastTime;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastTime
		{
			get { return _lastTime ?? default(uint); }
			set { _lastTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastTimeSpecified
		{
			get { return _lastTime != null; }
			set { if (value == (_lastTime == null)) _lastTime = value ? this.lastTime : (uint?)null; }
		}
		private bool ShouldSerializelastTime() { return lastTimeSpecified; }
		private void ResetlastTime() { lastTimeSpecified = false; }
		
		/// <summary>
		/// buyTimes and lastBuyTime have the same names as in CmdActivityInstanceBuyTimesRes but
		/// use tags 4 and 5. Decoding one message's bytes with the other contract would therefore
		/// put these values in different fields.
		/// </summary>
		private uint? _buyTimes;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint buyTimes
		{
			get { return _buyTimes ?? default(uint); }
			set { _buyTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool buyTimesSpecified
		{
			get { return _buyTimes != null; }
			set { if (value == (_buyTimes == null)) _buyTimes = value ? this.buyTimes : (uint?)null; }
		}
		private bool ShouldSerializebuyTimes() { return buyTimesSpecified; }
		private void ResetbuyTimes() { buyTimesSpecified = false; }
		
		private uint? _lastBuyTime;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"lastBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastBuyTime
		{
			get { return _lastBuyTime ?? default(uint); }
			set { _lastBuyTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastBuyTimeSpecified
		{
			get { return _lastBuyTime != null; }
			set { if (value == (_lastBuyTime == null)) _lastBuyTime = value ? this.lastBuyTime : (uint?)null; }
		}
		private bool ShouldSerializelastBuyTime() { return lastBuyTimeSpecified; }
		private void ResetlastBuyTime() { lastBuyTimeSpecified = false; }
		
		/// <summary>
		/// itemAddTimes and lastItemAddTime, at tags 6 and 7, follow the same pattern. Clearing one
		/// through its Specified flag leaves the other fields untouched.
		/// </summary>
		private uint? _itemAddTimes;
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"itemAddTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemAddTimes
		{
			get { return _itemAddTimes ?? default(uint); }
			set { _itemAddTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool itemAddTimesSpecified
		{
			get { return _itemAddTimes != null; }
			set { if (value == (_itemAddTimes == null)) _itemAddTimes = value ? this.itemAddTimes : (uint?)null; }
		}
		private bool ShouldSerializeitemAddTimes() { return itemAddTimesSpecified; }
		private void ResetitemAddTimes() { itemAddTimesSpecified = false; }
		
		private uint? _lastItemAddTime;
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"lastItemAddTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastItemAddTime
		{
			get { return _lastItemAddTime ?? default(uint); }
			set { _lastItemAddTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastItemAddTimeSpecified
		{
			get { return _lastItemAddTime != null; }
			set { if (value == (_lastItemAddTime == null)) _lastItemAddTime = value ? this.lastItemAddTime : (uint?)null; }
		}
		private bool ShouldSerializelastItemAddTime() { return lastItemAddTimeSpecified; }
		private void ResetlastItemAddTime() { lastItemAddTimeSpecified = false; }
		
		/// <summary>
		/// A per-instance store for undeclared fields, created lazily by the method below.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A request with a single optional id at tag 1. An unset id is not written, so the receiver
	/// gets no field 1 at all rather than a 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdActivityInstanceTrainShopBuyItemReq")]
	public class CmdActivityInstanceTrainShopBuyItemReq : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The serializer uses this constructor to create the message before reading id.
		/// </summary>
		public CmdActivityInstanceTrainShopBuyItemReq() {}
		
		private int? _id;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id ?? default(int); }
			set { _id = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			// Turning the flag on while id is absent stores 0. Turning it on while id is already
			// set keeps the current value.
			set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
		}
		private bool ShouldSerializeid() { return idSpecified; }
		private void Resetid() { idSpecified = false; }
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The reply has the same field layout as the request: one optional int id at tag 1 with varint
	/// encoding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdActivityInstanceTrainShopBuyItemRes")]
	public class CmdActivityInstanceTrainShopBuyItemRes : global::ProtoBuf.IExtensible
	{
		public CmdActivityInstanceTrainShopBuyItemRes() {}
		
		private int? _id;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id ?? default(int); }
			set { _id = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			// The same guard as the request's idSpecified setter: nothing changes when the
			// requested state already holds.
			set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
		}
		private bool ShouldSerializeid() { return idSpecified; }
		private void Resetid() { idSpecified = false; }
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The element type of the repeated shopinfo field. Each entry is a nested message with an
	/// optional itemid and count.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ActivityTrainShopInfo")]
	public class ActivityTrainShopInfo : global::ProtoBuf.IExtensible
	{
		public ActivityTrainShopInfo() {}
		
		/// <summary>
		/// Both fields read 0 when absent. An entry with neither field set is written as an empty
		/// nested message.
		/// </summary>
		private uint? _itemid;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid ?? default(uint); }
			set { _itemid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool itemidSpecified
		{
			get { return _itemid != null; }
			set { if (value == (_itemid == null)) _itemid = value ? this.itemid : (uint?)null; }
		}
		private bool ShouldSerializeitemid() { return itemidSpecified; }
		private void Resetitemid() { itemidSpecified = false; }
		
		/// <summary>
		/// count is unsigned, so it cannot go below 0. Any uint value is stored as given.
		/// </summary>
		private uint? _count;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint count
		{
			get { return _count ?? default(uint); }
			set { _count = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool countSpecified
		{
			get { return _count != null; }
			set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
		}
		private bool ShouldSerializecount() { return countSpecified; }
		private void Resetcount() { countSpecified = false; }
		
		/// <summary>
		/// Each list element keeps its own extension store, separate from the one held by the
		/// parent message.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A status notice with five optional scalar fields at tags 1 to 5 and a repeated shopinfo list
	/// at tag 6.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdActivityInstanceTrainInstanceDataNtf")]
	public class CmdActivityInstanceTrainInstanceDataNtf : global::ProtoBuf.IExtensible
	{
		public CmdActivityInstanceTrainInstanceDataNtf() {}
		
		/// <summary>
		/// infoId, layer and trainscore are plain carried values. Each reads 0 when the sender
		/// omitted it.
		/// </summary>
		private uint? _infoId;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint infoId
		{
			get { return _infoId ?? default(uint); }
			set { _infoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (uint?)null; }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
		
		private uint? _layer;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint layer
		{
			get { return _layer ?? default(uint); }
			set { _layer = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool layerSpecified
		{
			get { return _layer != null; }
			set { if (value == (_layer == null)) _layer = value ? this.layer : (uint?)null; }
		}
		private bool ShouldSerializelayer() { return layerSpecified; }
		private void Resetlayer() { layerSpecified = false; }
		
		private uint? _trainscore;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"trainscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint trainscore
		{
			get { return _trainscore ?? default(uint); }
			set { _trainscore = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool trainscoreSpecified
		{
			get { return _trainscore != null; }
			set { if (value == (_trainscore == null)) _trainscore = value ? this.trainscore : (uint?)null; }
		}
		private bool ShouldSerializetrainscore() { return trainscoreSpecified; }
		private void Resettrainscore() { trainscoreSpecified = false; }
		
		/// <summary>
		/// monsternum and maxmonsternum are independent fields. The class stores them separately
		/// and does not compare them.
		/// </summary>
		private uint? _monsternum;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"monsternum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint monsternum
		{
			get { return _monsternum ?? default(uint); }
			set { _monsternum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monsternumSpecified
		{
			get { return _monsternum != null; }
			set { if (value == (_monsternum == null)) _monsternum = value ? this.monsternum : (uint?)null; }
		}
		private bool ShouldSerializemonsternum() { return monsternumSpecified; }
		private void Resetmonsternum() { monsternumSpecified = false; }
		
		private uint? _maxmonsternum;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"maxmonsternum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint maxmonsternum
		{
			get { return _maxmonsternum ?? default(uint); }
			set { _maxmonsternum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxmonsternumSpecified
		{
			get { return _maxmonsternum != null; }
			set { if (value == (_maxmonsternum == null)) _maxmonsternum = value ? this.maxmonsternum : (uint?)null; }
		}
		private bool ShouldSerializemaxmonsternum() { return maxmonsternumSpecified; }
		private void Resetmaxmonsternum() { maxmonsternumSpecified = false; }
		
		/// <summary>
		/// The list is created with the instance and the field is readonly, so shopinfo is never
		/// null. Callers add or clear entries instead of replacing the list, and the deserializer
		/// appends to this same list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ActivityTrainShopInfo> _shopinfo = new global::System.Collections.Generic.List<ActivityTrainShopInfo>();
		/// <summary>
		/// There is no IsRequired or Specified member here, because a repeated field's presence is
		/// its entry count and an empty list writes nothing. DataFormat.Default encodes each entry
		/// as a length-prefixed nested message.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(6, Name=@"shopinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ActivityTrainShopInfo> shopinfo
		{
			get { return _shopinfo; }
		}
		
		/// <summary>
		/// The extension store for this notice, separate from the stores held by each shopinfo
		/// entry.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A notice holding one optional serverlayer value at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdActivityInstanceTrainInstanceServerLayerNtf")]
	public class CmdActivityInstanceTrainInstanceServerLayerNtf : global::ProtoBuf.IExtensible
	{
		public CmdActivityInstanceTrainInstanceServerLayerNtf() {}
		
		/// <summary>
		/// Reads 0 when absent. Check serverlayerSpecified to tell that apart from an explicit 0.
		/// </summary>
		private uint? _serverlayer;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"serverlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint serverlayer
		{
			get { return _serverlayer ?? default(uint); }
			set { _serverlayer = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool serverlayerSpecified
		{
			get { return _serverlayer != null; }
			set { if (value == (_serverlayer == null)) _serverlayer = value ? this.serverlayer : (uint?)null; }
		}
		private bool ShouldSerializeserverlayer() { return serverlayerSpecified; }
		private void Resetserverlayer() { serverlayerSpecified = false; }
		
		/// <summary>
		/// Created on first demand through GetExtensionObject, like the other messages' stores.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
