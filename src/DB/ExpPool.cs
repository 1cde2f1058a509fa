/*
 * Defines a protobuf-net message contract named ExpPool that holds a set of optional values:
 * unsigned counters and times, two flags, two floats, one signed id, and 64-bit variants of four
 * counters. Every field follows the same pattern. A nullable backing field records whether the
 * value was ever set. A public property reads it, falling back to the type's default when unset. A
 * companion Specified property reports or toggles that presence. Private ShouldSerialize and Reset
 * methods let serializers that look for those names skip unset fields. Wire tags run 1 to 11 and
 * then 13 to 27, and an extension object keeps any tags that have no member.
 */
using DB;
namespace DB
{
	/// <summary>
	/// Serializable allows runtime binary serialization. ProtoContract registers the type with
	/// protobuf-net under the contract name "ExpPool", which is independent of the CLR type name.
	/// </summary>
	[System.Serializable, ProtoBuf.ProtoContract(Name=@"ExpPool")]
	public class ExpPool : ProtoBuf.IExtensible
	{
		/// <summary>
		/// A public parameterless constructor lets serializers create an empty instance before
		/// filling it in. Every backing field starts as null, so a new object has no field
		/// specified.
		/// </summary>
		public ExpPool() {}
		
		/// <summary>
		/// Null here means "absent on the wire", which is distinct from an explicit zero. Every
		/// nullable backing field below relies on that difference.
		/// </summary>
		private uint? _curRemainExp = default(uint?);
		/// <summary>
		/// Tag 1 is optional, and TwosComplement writes the uint as a plain varint. For example,
		/// 300 takes two bytes and 0 takes one, but 0 is written only if the field was set.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="curRemainExp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint curRemainExp
		{
			// When unset, this returns 0, exactly as if 0 had been stored. Callers that must tell
			// the two apart need to check curRemainExpSpecified.
			get { return _curRemainExp ?? default(uint); }
			// Assigning any value, including 0, makes the field present, so it will be serialized
			// from then on.
			set { _curRemainExp = value; }
		}
		/// <summary>
		/// XmlIgnore keeps this flag out of XML output, and Browsable(false) hides it from property
		/// grids. Only the value property is exposed there.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool curRemainExpSpecified
		{
			// Presence is exactly "backing field is non-null"; no other state is consulted.
			get { return _curRemainExp != null; }
			// The body runs only when the requested state differs from the current one. Setting
			// true on an unset field stores this.curRemainExp, which is the getter's default 0, so
			// the field becomes present with value 0. Setting false on a set field clears it to
			// null. Setting true when already set keeps the stored value untouched.
			set { if (value == (_curRemainExp == null)) _curRemainExp = value ? this.curRemainExp : (uint?)null; }
		}
		/// <summary>
		/// Serializers that look for this name call it before writing and skip the field when it
		/// returns false. Unset fields therefore produce no bytes at all.
		/// </summary>
		private bool ShouldSerializecurRemainExp() { return curRemainExpSpecified; }
		/// <summary>
		/// Clears the field back to unset through the flag's setter, so a later read returns 0 and
		/// the field is no longer written.
		/// </summary>
		private void ResetcurRemainExp() { curRemainExpSpecified = false;}
		
		private uint? _lastSetOutExp = default(uint?);
		/// <summary>
		/// Tag 2, with the same optional varint encoding and null-means-absent rule as tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="lastSetOutExp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint lastSetOutExp
		{
			get { return _lastSetOutExp ?? default(uint); }
			set { _lastSetOutExp = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool lastSetOutExpSpecified
		{
			get { return _lastSetOutExp != null; }
			set { if (value == (_lastSetOutExp == null)) _lastSetOutExp = value ? this.lastSetOutExp : (uint?)null; }
		}
		private bool ShouldSerializelastSetOutExp() { return lastSetOutExpSpecified; }
		private void ResetlastSetOutExp() { lastSetOutExpSpecified = false;}
		
		private uint? _curPrizeExp = default(uint?);
		/// <summary>
		/// Tag 3. Its 64-bit variant is curPrizeExp64 at tag 25, and the two are stored separately.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="curPrizeExp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint curPrizeExp
		{
			get { return _curPrizeExp ?? default(uint); }
			set { _curPrizeExp = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool curPrizeExpSpecified
		{
			get { return _curPrizeExp != null; }
			set { if (value == (_curPrizeExp == null)) _curPrizeExp = value ? this.curPrizeExp : (uint?)null; }
		}
		private bool ShouldSerializecurPrizeExp() { return curPrizeExpSpecified; }
		private void ResetcurPrizeExp() { curPrizeExpSpecified = false;}
		
		private uint? _lastPrizeExpRefreshTime = default(uint?);
		/// <summary>
		/// Tag 4. It is stored as a uint like the other time-named fields, so its range is 0 to
		/// 4294967295.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="lastPrizeExpRefreshTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint lastPrizeExpRefreshTime
		{
			get { return _lastPrizeExpRefreshTime ?? default(uint); }
			set { _lastPrizeExpRefreshTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool lastPrizeExpRefreshTimeSpecified
		{
			get { return _lastPrizeExpRefreshTime != null; }
			set { if (value == (_lastPrizeExpRefreshTime == null)) _lastPrizeExpRefreshTime = value ? this.lastPrizeExpRefreshTime : (uint?)null; }
		}
		private bool ShouldSerializelastPrizeExpRefreshTime() { return lastPrizeExpRefreshTimeSpecified; }
		private void ResetlastPrizeExpRefreshTime() { lastPrizeExpRefreshTimeSpecified = false;}
		
		private uint? _curTotalPrizeTime = default(uint?);
		/// <summary>
		/// Tag 5, optional uint, unset reads as 0.
		/// </summary>
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="curTotalPrizeTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint curTotalPrizeTime
		{
			get { return _curTotalPrizeTime ?? default(uint); }
			set { _curTotalPrizeTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool curTotalPrizeTimeSpecified
		{
			get { return _curTotalPrizeTime != null; }
			set { if (value == (_curTotalPrizeTime == null)) _curTotalPrizeTime = value ? this.curTotalPrizeTime : (uint?)null; }
		}
		private bool ShouldSerializecurTotalPrizeTime() { return curTotalPrizeTimeSpecified; }
		private void ResetcurTotalPrizeTime() { curTotalPrizeTimeSpecified = false;}
		
		private uint? _curPrizeEndTime = default(uint?);
		/// <summary>
		/// Tag 6, optional uint.
		/// </summary>
		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="curPrizeEndTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint curPrizeEndTime
		{
			get { return _curPrizeEndTime ?? default(uint); }
			set { _curPrizeEndTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool curPrizeEndTimeSpecified
		{
			get { return _curPrizeEndTime != null; }
			set { if (value == (_curPrizeEndTime == null)) _curPrizeEndTime = value ? this.curPrizeEndTime : (uint?)null; }
		}
		private bool ShouldSerializecurPrizeEndTime() { return curPrizeEndTimeSpecified; }
		private void ResetcurPrizeEndTime() { curPrizeEndTimeSpecified = false;}
		
		private uint? _prizeExpUseItemCount = default(uint?);
		/// <summary>
		/// Tag 7. A count stored as uint cannot go below 0 here; any decrement logic lives outside
		/// this class.
		/// </summary>
		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="prizeExpUseItemCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint prizeExpUseItemCount
		{
			get { return _prizeExpUseItemCount ?? default(uint); }
			set { _prizeExpUseItemCount = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool prizeExpUseItemCountSpecified
		{
			get { return _prizeExpUseItemCount != null; }
			set { if (value == (_prizeExpUseItemCount == null)) _prizeExpUseItemCount = value ? this.prizeExpUseItemCount : (uint?)null; }
		}
		private bool ShouldSerializeprizeExpUseItemCount() { return prizeExpUseItemCountSpecified; }
		private void ResetprizeExpUseItemCount() { prizeExpUseItemCountSpecified = false;}
		
		private uint? _prizeExpUseItemRefreshTime = default(uint?);
		/// <summary>
		/// Tag 8, optional uint.
		/// </summary>
		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="prizeExpUseItemRefreshTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint prizeExpUseItemRefreshTime
		{
			get { return _prizeExpUseItemRefreshTime ?? default(uint); }
			set { _prizeExpUseItemRefreshTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool prizeExpUseItemRefreshTimeSpecified
		{
			get { return _prizeExpUseItemRefreshTime != null; }
			set { if (value == (_prizeExpUseItemRefreshTime == null)) _prizeExpUseItemRefreshTime = value ? this.prizeExpUseItemRefreshTime : (uint?)null; }
		}
		private bool ShouldSerializeprizeExpUseItemRefreshTime() { return prizeExpUseItemRefreshTimeSpecified; }
		private void ResetprizeExpUseItemRefreshTime() { prizeExpUseItemRefreshTimeSpecified = false;}
		
		private uint? _totalOffTime = default(uint?);
		/// <summary>
		/// Tag 9. It shares the common pattern; nothing in this class ties it to maxOffTime or
		/// totalOffExp.
		/// </summary>
		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="totalOffTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint totalOffTime
		{
			get { return _totalOffTime ?? default(uint); }
			set { _totalOffTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool totalOffTimeSpecified
		{
			get { return _totalOffTime != null; }
			set { if (value == (_totalOffTime == null)) _totalOffTime = value ? this.totalOffTime : (uint?)null; }
		}
		private bool ShouldSerializetotalOffTime() { return totalOffTimeSpecified; }
		private void ResettotalOffTime() { totalOffTimeSpecified = false;}
		
		private uint? _totalOffExp = default(uint?);
		/// <summary>
		/// Tag 10. It is the 32-bit counterpart of totalOffExp64 at tag 26, with no link between
		/// them in this class.
		/// </summary>
		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="totalOffExp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint totalOffExp
		{
			get { return _totalOffExp ?? default(uint); }
			set { _totalOffExp = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool totalOffExpSpecified
		{
			get { return _totalOffExp != null; }
			set { if (value == (_totalOffExp == null)) _totalOffExp = value ? this.totalOffExp : (uint?)null; }
		}
		private bool ShouldSerializetotalOffExp() { return totalOffExpSpecified; }
		private void ResettotalOffExp() { totalOffExpSpecified = false;}
		
		private uint? _totalOffCoin = default(uint?);
		/// <summary>
		/// Tag 11 is the last tag before the numbering jumps to 13.
		/// </summary>
		[ProtoBuf.ProtoMember(11, IsRequired = false, Name="totalOffCoin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint totalOffCoin
		{
			get { return _totalOffCoin ?? default(uint); }
			set { _totalOffCoin = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool totalOffCoinSpecified
		{
			get { return _totalOffCoin != null; }
			set { if (value == (_totalOffCoin == null)) _totalOffCoin = value ? this.totalOffCoin : (uint?)null; }
		}
		private bool ShouldSerializetotalOffCoin() { return totalOffCoinSpecified; }
		private void ResettotalOffCoin() { totalOffCoinSpecified = false;}
		
		private uint? _lastPrizeRemainTime = default(uint?);
		/// <summary>
		/// Tag 13. Because tag numbers identify fields on the wire, members added later must not
		/// reuse any tag already listed in this class.
		/// </summary>
		[ProtoBuf.ProtoMember(13, IsRequired = false, Name="lastPrizeRemainTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint lastPrizeRemainTime
		{
			get { return _lastPrizeRemainTime ?? default(uint); }
			set { _lastPrizeRemainTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool lastPrizeRemainTimeSpecified
		{
			get { return _lastPrizeRemainTime != null; }
			set { if (value == (_lastPrizeRemainTime == null)) _lastPrizeRemainTime = value ? this.lastPrizeRemainTime : (uint?)null; }
		}
		private bool ShouldSerializelastPrizeRemainTime() { return lastPrizeRemainTimeSpecified; }
		private void ResetlastPrizeRemainTime() { lastPrizeRemainTimeSpecified = false;}
		
		private uint? _totalOffKillMon = default(uint?);
		/// <summary>
		/// Tag 14, optional uint.
		/// </summary>
		[ProtoBuf.ProtoMember(14, IsRequired = false, Name="totalOffKillMon", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint totalOffKillMon
		{
			get { return _totalOffKillMon ?? default(uint); }
			set { _totalOffKillMon = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool totalOffKillMonSpecified
		{
			get { return _totalOffKillMon != null; }
			set { if (value == (_totalOffKillMon == null)) _totalOffKillMon = value ? this.totalOffKillMon : (uint?)null; }
		}
		private bool ShouldSerializetotalOffKillMon() { return totalOffKillMonSpecified; }
		private void ResettotalOffKillMon() { totalOffKillMonSpecified = false;}
		
		private uint? _maxOffTime = default(uint?);
		/// <summary>
		/// Tag 15, optional uint. No code here checks that other time fields stay below this value.
		/// </summary>
		[ProtoBuf.ProtoMember(15, IsRequired = false, Name="maxOffTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint maxOffTime
		{
			get { return _maxOffTime ?? default(uint); }
			set { _maxOffTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool maxOffTimeSpecified
		{
			get { return _maxOffTime != null; }
			set { if (value == (_maxOffTime == null)) _maxOffTime = value ? this.maxOffTime : (uint?)null; }
		}
		private bool ShouldSerializemaxOffTime() { return maxOffTimeSpecified; }
		private void ResetmaxOffTime() { maxOffTimeSpecified = false;}
		
		private bool? _isOffHalfNote = default(bool?);
		/// <summary>
		/// A bool uses DataFormat.Default, which protobuf writes as a varint of 0 or 1. As with the
		/// numbers, false is written only if the field was explicitly set.
		/// </summary>
		[ProtoBuf.ProtoMember(16, IsRequired = false, Name="isOffHalfNote", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool isOffHalfNote
		{
			// When unset, this reads as false, which looks the same as an explicit false unless
			// isOffHalfNoteSpecified is checked.
			get { return _isOffHalfNote ?? default(bool); }
			set { _isOffHalfNote = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool isOffHalfNoteSpecified
		{
			get { return _isOffHalfNote != null; }
			// Setting the flag to true on an unset field stores false, the getter's default, and
			// marks it present.
			set { if (value == (_isOffHalfNote == null)) _isOffHalfNote = value ? this.isOffHalfNote : (bool?)null; }
		}
		private bool ShouldSerializeisOffHalfNote() { return isOffHalfNoteSpecified; }
		private void ResetisOffHalfNote() { isOffHalfNoteSpecified = false;}
		
		private uint? _maxOffAddTime = default(uint?);
		/// <summary>
		/// Tag 17, optional uint.
		/// </summary>
		[ProtoBuf.ProtoMember(17, IsRequired = false, Name="maxOffAddTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint maxOffAddTime
		{
			get { return _maxOffAddTime ?? default(uint); }
			set { _maxOffAddTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool maxOffAddTimeSpecified
		{
			get { return _maxOffAddTime != null; }
			set { if (value == (_maxOffAddTime == null)) _maxOffAddTime = value ? this.maxOffAddTime : (uint?)null; }
		}
		private bool ShouldSerializemaxOffAddTime() { return maxOffAddTimeSpecified; }
		private void ResetmaxOffAddTime() { maxOffAddTimeSpecified = false;}
		
		private bool? _offOpenFlag = default(bool?);
		/// <summary>
		/// Tag 18 is the second bool field. It has the same presence rules as isOffHalfNote.
		/// </summary>
		[ProtoBuf.ProtoMember(18, IsRequired = false, Name="offOpenFlag", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool offOpenFlag
		{
			get { return _offOpenFlag ?? default(bool); }
			set { _offOpenFlag = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool offOpenFlagSpecified
		{
			get { return _offOpenFlag != null; }
			set { if (value == (_offOpenFlag == null)) _offOpenFlag = value ? this.offOpenFlag : (bool?)null; }
		}
		private bool ShouldSerializeoffOpenFlag() { return offOpenFlagSpecified; }
		private void ResetoffOpenFlag() { offOpenFlagSpecified = false;}
		
		private uint? _lastPrizeExpUseItemMaxTime = default(uint?);
		/// <summary>
		/// Tag 19, optional uint.
		/// </summary>
		[ProtoBuf.ProtoMember(19, IsRequired = false, Name="lastPrizeExpUseItemMaxTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint lastPrizeExpUseItemMaxTime
		{
			get { return _lastPrizeExpUseItemMaxTime ?? default(uint); }
			set { _lastPrizeExpUseItemMaxTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool lastPrizeExpUseItemMaxTimeSpecified
		{
			get { return _lastPrizeExpUseItemMaxTime != null; }
			set { if (value == (_lastPrizeExpUseItemMaxTime == null)) _lastPrizeExpUseItemMaxTime = value ? this.lastPrizeExpUseItemMaxTime : (uint?)null; }
		}
		private bool ShouldSerializelastPrizeExpUseItemMaxTime() { return lastPrizeExpUseItemMaxTimeSpecified; }
		private void ResetlastPrizeExpUseItemMaxTime() { lastPrizeExpUseItemMaxTimeSpecified = false;}
		
		private uint? _curPrizeExpUseItemMax = default(uint?);
		/// <summary>
		/// Tag 20, optional uint.
		/// </summary>
		[ProtoBuf.ProtoMember(20, IsRequired = false, Name="curPrizeExpUseItemMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public uint curPrizeExpUseItemMax
		{
			get { return _curPrizeExpUseItemMax ?? default(uint); }
			set { _curPrizeExpUseItemMax = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool curPrizeExpUseItemMaxSpecified
		{
			get { return _curPrizeExpUseItemMax != null; }
			set { if (value == (_curPrizeExpUseItemMax == null)) _curPrizeExpUseItemMax = value ? this.curPrizeExpUseItemMax : (uint?)null; }
		}
		private bool ShouldSerializecurPrizeExpUseItemMax() { return curPrizeExpUseItemMaxSpecified; }
		private void ResetcurPrizeExpUseItemMax() { curPrizeExpUseItemMaxSpecified = false;}
		
		private float? _killMonEfficiency = default(float?);
		/// <summary>
		/// FixedSize writes this float as 4 raw little-endian bytes rather than a varint, so it
		/// always costs 4 bytes when present, whatever its value.
		/// </summary>
		[ProtoBuf.ProtoMember(21, IsRequired = false, Name="killMonEfficiency", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float killMonEfficiency
		{
			// Unset reads as 0f. The nullable holds any float, including NaN and infinities,
			// without any check.
			get { return _killMonEfficiency ?? default(float); }
			set { _killMonEfficiency = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool killMonEfficiencySpecified
		{
			get { return _killMonEfficiency != null; }
			// Setting the flag to true on an unset field stores 0f and marks it present.
			set { if (value == (_killMonEfficiency == null)) _killMonEfficiency = value ? this.killMonEfficiency : (float?)null; }
		}
		private bool ShouldSerializekillMonEfficiency() { return killMonEfficiencySpecified; }
		private void ResetkillMonEfficiency() { killMonEfficiencySpecified = false;}
		
		private int? _offPracId = default(int?);
		/// <summary>
		/// This is the only signed 32-bit field. With TwosComplement, a negative value such as -1
		/// is sign-extended and written as a 10-byte varint, while 0 to 127 take one byte.
		/// </summary>
		[ProtoBuf.ProtoMember(22, IsRequired = false, Name="offPracId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int offPracId
		{
			get { return _offPracId ?? default(int); }
			set { _offPracId = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool offPracIdSpecified
		{
			get { return _offPracId != null; }
			set { if (value == (_offPracId == null)) _offPracId = value ? this.offPracId : (int?)null; }
		}
		private bool ShouldSerializeoffPracId() { return offPracIdSpecified; }
		private void ResetoffPracId() { offPracIdSpecified = false;}
		
		/// <summary>
		/// Tag 23 is a 64-bit counterpart of curRemainExp. Both members exist side by side and are
		/// set, read and serialized independently; this class never copies one into the other.
		/// </summary>
		private ulong? _curRemainExp64 = default(ulong?);
		[ProtoBuf.ProtoMember(23, IsRequired = false, Name="curRemainExp64", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public ulong curRemainExp64
		{
			get { return _curRemainExp64 ?? default(ulong); }
			// Values above uint.MaxValue can only be held here, not in the 32-bit curRemainExp.
			set { _curRemainExp64 = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool curRemainExp64Specified
		{
			get { return _curRemainExp64 != null; }
			set { if (value == (_curRemainExp64 == null)) _curRemainExp64 = value ? this.curRemainExp64 : (ulong?)null; }
		}
		private bool ShouldSerializecurRemainExp64() { return curRemainExp64Specified; }
		private void ResetcurRemainExp64() { curRemainExp64Specified = false;}
		
		private ulong? _lastSetOutExp64 = default(ulong?);
		/// <summary>
		/// Tag 24 is the 64-bit counterpart of lastSetOutExp, with the same independence.
		/// </summary>
		[ProtoBuf.ProtoMember(24, IsRequired = false, Name="lastSetOutExp64", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public ulong lastSetOutExp64
		{
			get { return _lastSetOutExp64 ?? default(ulong); }
			set { _lastSetOutExp64 = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool lastSetOutExp64Specified
		{
			get { return _lastSetOutExp64 != null; }
			set { if (value == (_lastSetOutExp64 == null)) _lastSetOutExp64 = value ? this.lastSetOutExp64 : (ulong?)null; }
		}
		private bool ShouldSerializelastSetOutExp64() { return lastSetOutExp64Specified; }
		private void ResetlastSetOutExp64() { lastSetOutExp64Specified = false;}
		
		private ulong? _curPrizeExp64 = default(ulong?);
		/// <summary>
		/// Tag 25 is the 64-bit counterpart of curPrizeExp.
		/// </summary>
		[ProtoBuf.ProtoMember(25, IsRequired = false, Name="curPrizeExp64", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public ulong curPrizeExp64
		{
			get { return _curPrizeExp64 ?? default(ulong); }
			set { _curPrizeExp64 = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool curPrizeExp64Specified
		{
			get { return _curPrizeExp64 != null; }
			set { if (value == (_curPrizeExp64 == null)) _curPrizeExp64 = value ? this.curPrizeExp64 : (ulong?)null; }
		}
		private bool ShouldSerializecurPrizeExp64() { return curPrizeExp64Specified; }
		private void ResetcurPrizeExp64() { curPrizeExp64Specified = false;}
		
		private ulong? _totalOffExp64 = default(ulong?);
		/// <summary>
		/// Tag 26 is the 64-bit counterpart of totalOffExp. A large ulong can take up to 10 varint
		/// bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(26, IsRequired = false, Name="totalOffExp64", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public ulong totalOffExp64
		{
			get { return _totalOffExp64 ?? default(ulong); }
			set { _totalOffExp64 = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool totalOffExp64Specified
		{
			get { return _totalOffExp64 != null; }
			set { if (value == (_totalOffExp64 == null)) _totalOffExp64 = value ? this.totalOffExp64 : (ulong?)null; }
		}
		private bool ShouldSerializetotalOffExp64() { return totalOffExp64Specified; }
		private void ResettotalOffExp64() { totalOffExp64Specified = false;}
		
		private float? _expEfficiency = default(float?);
		/// <summary>
		/// Tag 27 is the second FixedSize float, encoded like killMonEfficiency.
		/// </summary>
		[ProtoBuf.ProtoMember(27, IsRequired = false, Name="expEfficiency", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float expEfficiency
		{
			get { return _expEfficiency ?? default(float); }
			set { _expEfficiency = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool expEfficiencySpecified
		{
			get { return _expEfficiency != null; }
			set { if (value == (_expEfficiency == null)) _expEfficiency = value ? this.expEfficiency : (float?)null; }
		}
		private bool ShouldSerializeexpEfficiency() { return expEfficiencySpecified; }
		private void ResetexpEfficiency() { expEfficiencySpecified = false;}
		/// <summary>
		/// This holds the bytes of any incoming tags that no member maps to, so they can be written
		/// back out. It stays null until something requests or stores an extension.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so it is reachable only through
		/// IExtensible. It delegates to protobuf-net's Extensible helper, which creates the store
		/// in extensionObject only when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
