/*
 * Defines the protobuf-net message contracts for a turntable feature: an item entry, a
 * draw-history record, request/response pairs for info, drawing, refreshing and reading draw
 * records, and a VIP data request with no fields. Each scalar field is stored as a nullable
 * backing value, so the serializer can tell an unset field from one set to zero. The Specified
 * property, ShouldSerialize method and Reset method for a field all read or clear that same
 * backing value. Repeated fields are read-only lists that deserialization fills in place, and the
 * response types nest TurntableItems and TurntableDrawHistroyData. Each class also keeps an
 * extension object that holds fields it does not recognise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// Field numbers 1 to 7 below, not the property names, identify each value on the wire.
	/// Renumbering or reusing a number breaks compatibility with data written by the other side, so
	/// a new field needs an unused number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"TurntableItems")]
	[global::System.Serializable]
	public class TurntableItems : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null means the field was absent from the message or never assigned. Any assigned value,
		/// including 0, counts as present and will be written.
		/// </summary>
		private uint? _itemId;
		/// <summary>
		/// TwosComplement on an unsigned value writes a plain varint: 5 takes one byte, 300 takes
		/// two (0xAC 0x02), and values from 2^28 upward take five.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemId
		{
			// Reading an unset field yields 0, so a caller that must tell absent from zero has to
			// check itemIdSpecified rather than the value.
			get { return _itemId ?? default(uint); }
			set { _itemId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool itemIdSpecified
		{
			get { return _itemId != null; }
			// Acts only when the requested state differs from the current one. With _itemId null,
			// setting true stores the current getter result, 0, making the field present with
			// value 0. Setting true again leaves an existing value untouched, and setting false
			// drops it back to null.
			set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (uint?)null; }
		}
		/// <summary>
		/// protobuf-net finds this method and the Reset method below by their name pattern;
		/// returning false here leaves field 1 out of the output entirely.
		/// </summary>
		private bool ShouldSerializeitemId() { return itemIdSpecified; }
		/// <summary>
		/// Clearing goes through the Specified setter, so after a reset the getter returns 0 and
		/// the field is not serialized.
		/// </summary>
		private void ResetitemId() { itemIdSpecified = false; }

		private uint? _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

		private uint? _index;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint index
		{
			get { return _index ?? default(uint); }
			set { _index = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool indexSpecified
		{
			get { return _index != null; }
			set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
		}
		private bool ShouldSerializeindex() { return indexSpecified; }
		private void Resetindex() { indexSpecified = false; }

		private uint? _IsShow;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"IsShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint IsShow
		{
			get { return _IsShow ?? default(uint); }
			set { _IsShow = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool IsShowSpecified
		{
			get { return _IsShow != null; }
			set { if (value == (_IsShow == null)) _IsShow = value ? this.IsShow : (uint?)null; }
		}
		private bool ShouldSerializeIsShow() { return IsShowSpecified; }
		private void ResetIsShow() { IsShowSpecified = false; }

		private uint? _WorldTips;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"WorldTips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint WorldTips
		{
			get { return _WorldTips ?? default(uint); }
			set { _WorldTips = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool WorldTipsSpecified
		{
			get { return _WorldTips != null; }
			set { if (value == (_WorldTips == null)) _WorldTips = value ? this.WorldTips : (uint?)null; }
		}
		private bool ShouldSerializeWorldTips() { return WorldTipsSpecified; }
		private void ResetWorldTips() { WorldTipsSpecified = false; }

		private uint? _shownum;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"shownum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint shownum
		{
			get { return _shownum ?? default(uint); }
			set { _shownum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool shownumSpecified
		{
			get { return _shownum != null; }
			set { if (value == (_shownum == null)) _shownum = value ? this.shownum : (uint?)null; }
		}
		private bool ShouldSerializeshownum() { return shownumSpecified; }
		private void Resetshownum() { shownumSpecified = false; }

		/// <summary>
		/// bound is the highest declared number, 7; an incoming field with a number not declared
		/// here lands in extensionObject rather than in any property.
		/// </summary>
		private uint? _bound;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"bound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint bound
		{
			get { return _bound ?? default(uint); }
			set { _bound = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool boundSpecified
		{
			get { return _bound != null; }
			set { if (value == (_bound == null)) _bound = value ? this.bound : (uint?)null; }
		}
		private bool ShouldSerializebound() { return boundSpecified; }
		private void Resetbound() { boundSpecified = false; }

		/// <summary>
		/// Holds the data for field numbers this contract does not declare, so a message decoded
		/// and re-encoded here keeps fields it does not know about instead of dropping them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation used by protobuf-net. With createIfMissing false it
		/// can return null when no unknown data has been stored; with true it allocates the store
		/// into extensionObject on first use.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A history entry: a role name carried as raw bytes, plus item id, item count and a time
	/// value, in field numbers 1 to 4.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"TurntableDrawHistroyData")]
	[global::System.Serializable]
	public class TurntableDrawHistroyData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the uint fields, presence here is the array reference itself, so assigning null
		/// through the RoleName setter also marks the field absent.
		/// </summary>
		private byte[] _RoleName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"RoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] RoleName
		{
			// The getter hands back the stored array itself, not a copy, and null when unset;
			// changing its bytes changes what this message will serialize.
			get { return _RoleName ?? default(byte[]); }
			set { _RoleName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool RoleNameSpecified
		{
			get { return _RoleName != null; }
			// Setting true while the array is null stores null again, because the getter yields
			// null. Unlike the numeric fields, this cannot make RoleName present; only assigning
			// an array can.
			set { if (value == (_RoleName == null)) _RoleName = value ? this.RoleName : (byte[])null; }
		}
		private bool ShouldSerializeRoleName() { return RoleNameSpecified; }
		private void ResetRoleName() { RoleNameSpecified = false; }

		private uint? _ItemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ItemId
		{
			get { return _ItemId ?? default(uint); }
			set { _ItemId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ItemIdSpecified
		{
			get { return _ItemId != null; }
			set { if (value == (_ItemId == null)) _ItemId = value ? this.ItemId : (uint?)null; }
		}
		private bool ShouldSerializeItemId() { return ItemIdSpecified; }
		private void ResetItemId() { ItemIdSpecified = false; }

		private uint? _ItemNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ItemNum
		{
			get { return _ItemNum ?? default(uint); }
			set { _ItemNum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ItemNumSpecified
		{
			get { return _ItemNum != null; }
			set { if (value == (_ItemNum == null)) _ItemNum = value ? this.ItemNum : (uint?)null; }
		}
		private bool ShouldSerializeItemNum() { return ItemNumSpecified; }
		private void ResetItemNum() { ItemNumSpecified = false; }

		/// <summary>
		/// Held as a uint, so the stored value must fit in 0 to 4294967295; this class gives it no
		/// unit.
		/// </summary>
		private uint? _time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint time
		{
			get { return _time ?? default(uint); }
			set { _time = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool timeSpecified
		{
			get { return _time != null; }
			set { if (value == (_time == null)) _time = value ? this.time : (uint?)null; }
		}
		private bool ShouldSerializetime() { return timeSpecified; }
		private void Resettime() { timeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries FreeTimes, the current item list, the draw history, RefreshTimes and LastResetTime
	/// in fields 1 to 5, reusing the two nested contracts above.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CmdTurntableInfoRes")]
	[global::System.Serializable]
	public class CmdTurntableInfoRes : global::ProtoBuf.IExtensible
	{
		private uint? _FreeTimes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"FreeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint FreeTimes
		{
			get { return _FreeTimes ?? default(uint); }
			set { _FreeTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool FreeTimesSpecified
		{
			get { return _FreeTimes != null; }
			set { if (value == (_FreeTimes == null)) _FreeTimes = value ? this.FreeTimes : (uint?)null; }
		}
		private bool ShouldSerializeFreeTimes() { return FreeTimesSpecified; }
		private void ResetFreeTimes() { FreeTimesSpecified = false; }

		/// <summary>
		/// Read-only and created with the instance, so items is never null. Deserialization appends
		/// each repeated entry to this list, and an empty list writes nothing for field 2.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TurntableItems> _items = new global::System.Collections.Generic.List<TurntableItems>();
		[global::ProtoBuf.ProtoMember(2, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TurntableItems> items
		{
			get { return _items; }
		}

		/// <summary>
		/// Filled in place like items, so deserializing into an instance that already holds entries
		/// adds to them rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TurntableDrawHistroyData> _Data = new global::System.Collections.Generic.List<TurntableDrawHistroyData>();
		[global::ProtoBuf.ProtoMember(3, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TurntableDrawHistroyData> Data
		{
			get { return _Data; }
		}

		private uint? _RefreshTimes;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"RefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint RefreshTimes
		{
			get { return _RefreshTimes ?? default(uint); }
			set { _RefreshTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool RefreshTimesSpecified
		{
			get { return _RefreshTimes != null; }
			set { if (value == (_RefreshTimes == null)) _RefreshTimes = value ? this.RefreshTimes : (uint?)null; }
		}
		private bool ShouldSerializeRefreshTimes() { return RefreshTimesSpecified; }
		private void ResetRefreshTimes() { RefreshTimesSpecified = false; }

		private uint? _LastResetTime;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"LastResetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint LastResetTime
		{
			get { return _LastResetTime ?? default(uint); }
			set { _LastResetTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool LastResetTimeSpecified
		{
			get { return _LastResetTime != null; }
			set { if (value == (_LastResetTime == null)) _LastResetTime = value ? this.LastResetTime : (uint?)null; }
		}
		private bool ShouldSerializeLastResetTime() { return LastResetTimeSpecified; }
		private void ResetLastResetTime() { LastResetTimeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request with an unsigned times in field 1 and a signed pos in field 2.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CmdTurntableDrawReq")]
	[global::System.Serializable]
	public class CmdTurntableDrawReq : global::ProtoBuf.IExtensible
	{
		private uint? _times;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint times
		{
			get { return _times ?? default(uint); }
			set { _times = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool timesSpecified
		{
			get { return _times != null; }
			set { if (value == (_times == null)) _times = value ? this.times : (uint?)null; }
		}
		private bool ShouldSerializetimes() { return timesSpecified; }
		private void Resettimes() { timesSpecified = false; }

		private int? _pos;
		/// <summary>
		/// With TwosComplement, a negative pos such as -1 is sign-extended to 64 bits and written
		/// as a ten-byte varint, while 0 to 127 take one byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos ?? default(int); }
			set { _pos = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posSpecified
		{
			get { return _pos != null; }
			// Same presence toggle as the uint fields, with the clearing branch cast to int? so
			// both branches share one type.
			set { if (value == (_pos == null)) _pos = value ? this.pos : (int?)null; }
		}
		private bool ShouldSerializepos() { return posSpecified; }
		private void Resetpos() { posSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Response for a draw: the resulting items in field 1, then FreeTimes, ExtraReward and
	/// LastResetTime. Here items is field 1, while CmdTurntableInfoRes puts it at field 2, because
	/// each contract numbers its own fields.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CmdTurntableDrawRes")]
	[global::System.Serializable]
	public class CmdTurntableDrawRes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// With no setter, callers fill or empty this list through the getter, for example with
		/// items.Add or items.Clear.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TurntableItems> _items = new global::System.Collections.Generic.List<TurntableItems>();
		[global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TurntableItems> items
		{
			get { return _items; }
		}

		private uint? _FreeTimes;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"FreeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint FreeTimes
		{
			get { return _FreeTimes ?? default(uint); }
			set { _FreeTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool FreeTimesSpecified
		{
			get { return _FreeTimes != null; }
			set { if (value == (_FreeTimes == null)) _FreeTimes = value ? this.FreeTimes : (uint?)null; }
		}
		private bool ShouldSerializeFreeTimes() { return FreeTimesSpecified; }
		private void ResetFreeTimes() { FreeTimesSpecified = false; }

		/// <summary>
		/// ExtraReward follows the same presence rules as FreeTimes: absent and zero both read as
		/// 0, and only ExtraRewardSpecified tells them apart.
		/// </summary>
		private uint? _ExtraReward;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ExtraReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ExtraReward
		{
			get { return _ExtraReward ?? default(uint); }
			set { _ExtraReward = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ExtraRewardSpecified
		{
			get { return _ExtraReward != null; }
			set { if (value == (_ExtraReward == null)) _ExtraReward = value ? this.ExtraReward : (uint?)null; }
		}
		private bool ShouldSerializeExtraReward() { return ExtraRewardSpecified; }
		private void ResetExtraReward() { ExtraRewardSpecified = false; }

		private uint? _LastResetTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"LastResetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint LastResetTime
		{
			get { return _LastResetTime ?? default(uint); }
			set { _LastResetTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool LastResetTimeSpecified
		{
			get { return _LastResetTime != null; }
			set { if (value == (_LastResetTime == null)) _LastResetTime = value ? this.LastResetTime : (uint?)null; }
		}
		private bool ShouldSerializeLastResetTime() { return LastResetTimeSpecified; }
		private void ResetLastResetTime() { LastResetTimeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no fields, so its body is empty unless unknown fields were captured in its extension
	/// object.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CmdTurntableRefreshReq")]
	[global::System.Serializable]
	public class CmdTurntableRefreshReq : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Returns the new item list in field 1 and RefreshTimes in field 2.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CmdTurntableRefreshRes")]
	[global::System.Serializable]
	public class CmdTurntableRefreshRes : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<TurntableItems> _items = new global::System.Collections.Generic.List<TurntableItems>();
		[global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TurntableItems> items
		{
			get { return _items; }
		}

		private uint? _RefreshTimes;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"RefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint RefreshTimes
		{
			get { return _RefreshTimes ?? default(uint); }
			set { _RefreshTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool RefreshTimesSpecified
		{
			get { return _RefreshTimes != null; }
			set { if (value == (_RefreshTimes == null)) _RefreshTimes = value ? this.RefreshTimes : (uint?)null; }
		}
		private bool ShouldSerializeRefreshTimes() { return RefreshTimesSpecified; }
		private void ResetRefreshTimes() { RefreshTimesSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Field-less request; its matching response below carries only the history list.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CmdTurntableDrawRecordReq")]
	[global::System.Serializable]
	public class CmdTurntableDrawRecordReq : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::ProtoBuf.ProtoContract(Name = @"CmdTurntableDrawRecordRes")]
	[global::System.Serializable]
	public class CmdTurntableDrawRecordRes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Field 1 here, while the same element type sits at field 3 in CmdTurntableInfoRes; the
		/// numbers belong to each message, not to the nested type.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TurntableDrawHistroyData> _Data = new global::System.Collections.Generic.List<TurntableDrawHistroyData>();
		[global::ProtoBuf.ProtoMember(1, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TurntableDrawHistroyData> Data
		{
			get { return _Data; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Field-less like the other requests in this file; an instance serializes to zero bytes while
	/// its extension store is empty.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CmdVipDataReq")]
	[global::System.Serializable]
	public class CmdVipDataReq : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Every contract in this file ends with this same field and method pair, which implements
		/// IExtensible for protobuf-net.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
